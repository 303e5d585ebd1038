/*
 * Reads the received signal level and shows it in two read-only boxes inside a group box.
 * AddActions queues the FTM mode set from modeID, then the Rx-level query. The query's two
 * FTM_SHORT outputs are tied to the Rx AGC box and the power box. Both steps are handed to
 * Actions2Button with the "Get" button.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QRCT.GUI;

namespace QRCT.GUI.pages.RF.commonPage
{
	public class pageGetRxLeveldBm : genericTestApi
	{
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtPowerLeveldBm10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRxAGC;
        private System.Windows.Forms.Button bnGetRxLevel;

        private System.ComponentModel.IContainer components;

		public pageGetRxLeveldBm()
		{
			InitializeComponent();
		}
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
			testApiTitle = title + "Get Rx Level"; //set test item name when clicked

            ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeFTMData);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction getRxLevelAction = new ftmAction(this);
            getRxLevelAction.apiTestName = "QLIB_FTM_GET_RX_LEVEL_DBM";

            // add output data
            ftmCtrlData RxAGCData = new ftmCtrlData(this.txtRxAGC, FTMDATASIZE.FTM_SHORT);
            // Rx AGC is registered first, then power level, matching the left-to-right layout. Per
            // the "dBm*10" label, power is in tenths of a dBm: a returned -753 shows as -753 and
            // means -75.3 dBm. As an FTM_SHORT the value can be negative.
            ftmCtrlData powerLevel10 = new ftmCtrlData(this.txtPowerLeveldBm10, FTMDATASIZE.FTM_SHORT);
            getRxLevelAction.addOutput(RxAGCData);
            getRxLevelAction.addOutput(powerLevel10);
            getRxLevelAction.testBriefDesp = "Get Rx Level";
            
            ArrayList testsToPerform = new ArrayList();
            testsToPerform.Add(modeAction);
            testsToPerform.Add(getRxLevelAction);
            
            Actions2Button(testsToPerform, this.bnGetRxLevel);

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
            // base.Dispose is reached whether or not disposing is true, after any local container
            // has been released.
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label13 = new System.Windows.Forms.Label();
            this.txtPowerLeveldBm10 = new System.Windows.Forms.TextBox();
            this.bnGetRxLevel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRxAGC = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(216, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 24);
            this.label13.TabIndex = 40;
            this.label13.Text = "dBm*10";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPowerLeveldBm10
            // 
            this.txtPowerLeveldBm10.Location = new System.Drawing.Point(152, 16);
            this.txtPowerLeveldBm10.Name = "txtPowerLeveldBm10";
            this.txtPowerLeveldBm10.ReadOnly = true;
            this.txtPowerLeveldBm10.Size = new System.Drawing.Size(56, 20);
            this.txtPowerLeveldBm10.TabIndex = 41;
            this.txtPowerLeveldBm10.Text = "";
            // 
            // bnGetRxLevel
            // 
            this.bnGetRxLevel.Location = new System.Drawing.Point(272, 16);
            this.bnGetRxLevel.Name = "bnGetRxLevel";
            this.bnGetRxLevel.Size = new System.Drawing.Size(48, 20);
            this.bnGetRxLevel.TabIndex = 42;
            this.bnGetRxLevel.Text = "Get";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtRxAGC);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtPowerLeveldBm10);
            this.groupBox1.Controls.Add(this.bnGetRxLevel);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 48);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Get Rx Level (dBm*10)";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(88, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 24);
            this.label1.TabIndex = 43;
            this.label1.Text = "Rx AGC";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRxAGC
            // 
            this.txtRxAGC.Location = new System.Drawing.Point(24, 16);
            this.txtRxAGC.Name = "txtRxAGC";
            this.txtRxAGC.ReadOnly = true;
            this.txtRxAGC.Size = new System.Drawing.Size(56, 20);
            this.txtRxAGC.TabIndex = 44;
            this.txtRxAGC.Text = "";
            // 
            // pageGetRxLeveldBm
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageGetRxLeveldBm";
            this.Size = new System.Drawing.Size(336, 56);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
