/*
 * Sends a Tx AGC adjust PDM value typed into a text box. The constructor builds the controls, and
 * SetButtonName can relabel the button from its default "Set Tx PDM Adj". AddActions registers the
 * box in ctrlTable and hooks digitOnly_KeyPress to its typing. It then gives the button two steps:
 * the FTM mode from modeID, then a PDM set with two FTM_USHORT inputs.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using QRCT.GUI;

namespace QRCT.GUI
{
	public class pageSetTxAGC : genericTestApi
	{
        private System.Windows.Forms.TextBox txtBoxAGC;
        private System.Windows.Forms.Button bnSetAGC;
        private void InitializeComponent()
        {
            this.txtBoxAGC = new System.Windows.Forms.TextBox();
            this.bnSetAGC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtBoxAGC
            // 
            this.txtBoxAGC.Location = new System.Drawing.Point(8, 8);
            this.txtBoxAGC.Name = "txtBoxAGC";
            this.txtBoxAGC.TabIndex = 0;
            this.txtBoxAGC.Text = "";
            // 
            // bnSetAGC
            // 
            this.bnSetAGC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetAGC.Location = new System.Drawing.Point(112, 8);
            this.bnSetAGC.Name = "bnSetAGC";
            this.bnSetAGC.Size = new System.Drawing.Size(110, 20);
            this.bnSetAGC.TabIndex = 1;
            this.bnSetAGC.Text = "Set Tx PDM Adj";
            // 
            // pageSetTxAGC
            // 
            this.Controls.Add(this.bnSetAGC);
            this.Controls.Add(this.txtBoxAGC);
            this.Name = "pageSetTxAGC";
            this.Size = new System.Drawing.Size(232, 40);
            this.ResumeLayout(false);

        }
		public pageSetTxAGC()
		{
            InitializeComponent();
		}
		public void SetButtonName(string bnName)
		{
			bnSetAGC.Text = bnName;
		}

        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = title + "Set Tx PDM";   //set test item name when click

            //add to testApi table for test results update / resfesh
            this.ctrlTable.Add(this.txtBoxAGC.Name, this.txtBoxAGC);

            // enabling only digits to be type into the textbox
            this.txtBoxAGC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.digitOnly_KeyPress);

            ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeFTMData);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction setAGCAction = new ftmAction(this);
            setAGCAction.apiTestName = "QLIB_FTM_SET_PDM";
            // The PDM set takes two inputs in this order: the fixed PDM type TX_AGC_ADJUST, then
            // the value from the text box; both are sent as FTM_USHORT.
            ftmValueData pdmType = new ftmValueData(FTM_PDM_TYPE.TX_AGC_ADJUST, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData pdmValue = new ftmCtrlData(this.txtBoxAGC, FTMDATASIZE.FTM_USHORT);
            setAGCAction.addInput(pdmType);
            setAGCAction.addInput(pdmValue);
            setAGCAction.testBriefDesp = "Set the value of Tx AGC Adjust PDM";

            ArrayList testsToPerform = new ArrayList();
            testsToPerform.Add(modeAction);
            testsToPerform.Add(setAGCAction);

            Actions2Button(testsToPerform, this.bnSetAGC);

        }
	}
}
