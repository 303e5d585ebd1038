using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageMFUBMGetRSSI : genericTestApi
	{
		private System.Windows.Forms.Button bnGetRSSI;
		private System.Windows.Forms.TextBox txtRSSI;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtValidity;
        private System.ComponentModel.IContainer components;

		#region constructor
		public pageMFUBMGetRSSI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.testApiTitle = "Get RSSI";

			this.txtValidity.Name = "Validity";
			this.txtRSSI.Name = "RSSI";

			//Control Name List
			ctrlTable.Add(this.txtValidity.Name, this.txtValidity);
			ctrlTable.Add(this.txtRSSI.Name, this.txtRSSI);

			//Test action
			ftmAction fa1sFet = new ftmAction(this);

            ftmCtrlData Validity = new ftmCtrlData(txtValidity, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData RSSI = new ftmCtrlData(txtRSSI, FTMDATASIZE.FTM_SHORT);

            fa1sFet.addOutput(Validity);
			fa1sFet.addOutput(RSSI);
			fa1sFet.apiTestName = "QLIB_FTM_UBM_MF_GET_RSSI";
			fa1sFet.testBriefDesp = "Get a receiver signal strength indicator (RSSI) value";

			ArrayList alActions = new ArrayList();
			alActions.Add(fa1sFet);
			this.Actions2Button(alActions, bnGetRSSI);

		}

		#endregion

		#region dispose function
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region init function
		#region Container, Designer support
		private void InitializeComponent()
		{
			this.bnGetRSSI = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRSSI = new System.Windows.Forms.TextBox();
            this.txtValidity = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bnGetRSSI
            // 
            this.bnGetRSSI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetRSSI.Location = new System.Drawing.Point(8, 56);
            this.bnGetRSSI.Name = "bnGetRSSI";
            this.bnGetRSSI.Size = new System.Drawing.Size(110, 20);
            this.bnGetRSSI.TabIndex = 1;
            this.bnGetRSSI.Text = "Get RSSI";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "RSSI (100x dBm)";
            // 
            // txtRSSI
            // 
            this.txtRSSI.Location = new System.Drawing.Point(8, 32);
            this.txtRSSI.Name = "txtRSSI";
            this.txtRSSI.ReadOnly = true;
            this.txtRSSI.TabIndex = 0;
            this.txtRSSI.Text = "";
            // 
            // txtValidity
            // 
            this.txtValidity.Location = new System.Drawing.Point(8, 8);
            this.txtValidity.Name = "txtValidity";
            this.txtValidity.ReadOnly = true;
            this.txtValidity.TabIndex = 3;
            this.txtValidity.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Validity";
            // 
            // pageMFUBMGetRSSI
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtValidity);
            this.Controls.Add(this.txtRSSI);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnGetRSSI);
            this.Name = "pageMFUBMGetRSSI";
            this.Size = new System.Drawing.Size(200, 80);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
