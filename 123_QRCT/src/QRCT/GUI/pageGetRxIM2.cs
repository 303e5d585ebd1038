/*
 * Shows three read-only boxes for the I, Q and G results of an IM2 query, and a button that runs
 * the query; the tooltip calls G the transconductance value. AddActions renames the boxes to the
 * short keys "I", "Q" and "gM" and registers them in ctrlTable. It then builds a two-step list:
 * the FTM mode set from modeID, followed by the IM2 query. That list is handed to Actions2Button
 * with the button.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QRCT.GUI;

namespace QRCT.GUI
{
	public class pageGetRxIM2 : genericTestApi
	{
		private System.Windows.Forms.TextBox txtIparam;
		private System.Windows.Forms.Button bnGetIM2;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtGparam;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtQparam;
        private System.ComponentModel.IContainer components;

		public pageGetRxIM2()
		{
			InitializeComponent();
		}
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
        {
            testApiTitle = title + "Get IM2";   //set test item name when click
            // These names become the ctrlTable keys below, so they must be set before the Add
            // calls; note that the G box is keyed "gM", not "G".
            txtGparam.Name = "gM";
            txtIparam.Name = "I";
			txtQparam.Name = "Q";

            //add to testApi table for test results update / resfesh
            this.ctrlTable.Add(txtGparam.Name, txtGparam);
            this.ctrlTable.Add(txtIparam.Name, txtIparam);
			this.ctrlTable.Add(txtQparam.Name, txtQparam);

			this.apiToolTip.SetToolTip(this.txtGparam, "The transconductance Value");
			
            ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction modeAction = new ftmAction(this);
            modeAction.addInput(modeFTMData);
            modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction getIM2Action = new ftmAction(this);
			getIM2Action.apiTestName = "QLIB_FTM_GET_CDMA_IM2";

			// Outputs are registered in the order I, Q, then G, each as FTM_UCHAR. This order, not
			// the screen layout (G below I, Q to the right of I), is their order in the action's
			// output list.
			getIM2Action.addOutput(new ftmCtrlData(this.txtIparam, FTMDATASIZE.FTM_UCHAR));
			getIM2Action.addOutput(new ftmCtrlData(this.txtQparam, FTMDATASIZE.FTM_UCHAR));
			getIM2Action.addOutput(new ftmCtrlData(this.txtGparam, FTMDATASIZE.FTM_UCHAR));
			getIM2Action.testBriefDesp = "Get the optimum IM2 value. Note: Rx input required.";

            // The mode step is added ahead of the IM2 query.
            ArrayList testsToPerform = new ArrayList();
            testsToPerform.Add(modeAction);
            testsToPerform.Add(getIM2Action);

			Actions2Button(testsToPerform, this.bnGetIM2);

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
            this.txtIparam = new System.Windows.Forms.TextBox();
            this.bnGetIM2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtGparam = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtQparam = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtIparam
            // 
            this.txtIparam.BackColor = System.Drawing.SystemColors.Info;
            this.txtIparam.Location = new System.Drawing.Point(20, 4);
            this.txtIparam.Name = "txtIparam";
            this.txtIparam.ReadOnly = true;
            this.txtIparam.Size = new System.Drawing.Size(50, 20);
            this.txtIparam.TabIndex = 0;
            this.txtIparam.TabStop = false;
            this.txtIparam.Text = "";
            // 
            // bnGetIM2
            // 
            this.bnGetIM2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetIM2.Location = new System.Drawing.Point(20, 52);
            this.bnGetIM2.Name = "bnGetIM2";
            this.bnGetIM2.Size = new System.Drawing.Size(110, 20);
            this.bnGetIM2.TabIndex = 3;
            this.bnGetIM2.Text = "Get IM2";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(8, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "I";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(6, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(8, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "G";
            // 
            // txtGparam
            // 
            this.txtGparam.BackColor = System.Drawing.SystemColors.Info;
            this.txtGparam.Location = new System.Drawing.Point(20, 28);
            this.txtGparam.Name = "txtGparam";
            this.txtGparam.ReadOnly = true;
            this.txtGparam.Size = new System.Drawing.Size(50, 20);
            this.txtGparam.TabIndex = 1;
            this.txtGparam.TabStop = false;
            this.txtGparam.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(85, 8);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(8, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Q";
            // 
            // txtQparam
            // 
            this.txtQparam.BackColor = System.Drawing.SystemColors.Info;
            this.txtQparam.Location = new System.Drawing.Point(100, 4);
            this.txtQparam.Name = "txtQparam";
            this.txtQparam.ReadOnly = true;
            this.txtQparam.Size = new System.Drawing.Size(50, 20);
            this.txtQparam.TabIndex = 2;
            this.txtQparam.TabStop = false;
            this.txtQparam.Text = "";
            // 
            // pageGetRxIM2
            // 
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtQparam);
            this.Controls.Add(this.txtGparam);
            this.Controls.Add(this.txtIparam);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnGetIM2);
            this.Name = "pageGetRxIM2";
            this.Size = new System.Drawing.Size(156, 75);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
