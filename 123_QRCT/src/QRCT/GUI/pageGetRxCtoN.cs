/*
 * Builds a small panel with a read-only result box and a button that queries the carrier-to-noise
 * ratio. AddActions must run after the constructor, because it uses the controls that
 * InitializeComponent creates. It registers the result box in ctrlTable under the key "RxCtoN". It
 * then gives the button a two-step list: first the FTM mode set from modeID, then the CtoN query,
 * whose single FTM_LONG output is tied to the box.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QRCT.GUI;

namespace QRCT.GUI
{
	public class pageGetRxCtoN : genericTestApi
	{
		private System.Windows.Forms.TextBox txtRXCtoN;
        private System.Windows.Forms.Button bnGetCtoN;
        private System.ComponentModel.IContainer components;

		public pageGetRxCtoN()
		{
			InitializeComponent();
		}
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = title + "Get CtoN";   //set test item name when click
            // The box is renamed before the Add below, so the table key is "RxCtoN" and not the
            // designer name "txtRXCtoN"; moving this line after the Add would change the key.
            txtRXCtoN.Name = "RxCtoN";

            //add to testApi table for test results update / resfesh
            this.ctrlTable.Add(txtRXCtoN.Name, txtRXCtoN);

            ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeFTMData);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction getCtoNAction = new ftmAction(this);
            getCtoNAction.addOutput(new ftmCtrlData(this.txtRXCtoN, FTMDATASIZE.FTM_LONG));
            getCtoNAction.apiTestName = "QLIB_FTM_GET_CTON";
            getCtoNAction.testBriefDesp = "Get the carrier-to-noise ratio in dB";

            // The mode-ID step is listed before the CtoN query, so it comes first in the list
            // handed to Actions2Button together with the button.
            ArrayList testsToPerform = new ArrayList();
            testsToPerform.Add(modeAction);
            testsToPerform.Add(getCtoNAction);

            Actions2Button(testsToPerform, this.bnGetCtoN);

        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtRXCtoN = new System.Windows.Forms.TextBox();
            this.bnGetCtoN = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtRXCtoN
            // 
            this.txtRXCtoN.BackColor = System.Drawing.SystemColors.Info;
            this.txtRXCtoN.Location = new System.Drawing.Point(8, 8);
            this.txtRXCtoN.Name = "txtRXCtoN";
            this.txtRXCtoN.ReadOnly = true;
            this.txtRXCtoN.TabIndex = 21;
            this.txtRXCtoN.TabStop = false;
            this.txtRXCtoN.Text = "";
            // 
            // bnGetCtoN
            // 
            this.bnGetCtoN.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetCtoN.Location = new System.Drawing.Point(112, 8);
            this.bnGetCtoN.Name = "bnGetCtoN";
            this.bnGetCtoN.Size = new System.Drawing.Size(110, 20);
            this.bnGetCtoN.TabIndex = 0;
            this.bnGetCtoN.Text = "Get CtoN";
            // 
            // pageGetRxCtoN
            // 
            this.Controls.Add(this.txtRXCtoN);
            this.Controls.Add(this.bnGetCtoN);
            this.Name = "pageGetRxCtoN";
            this.Size = new System.Drawing.Size(232, 40);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
