using System.Collections;

namespace QRCT.GUI.pages.RF.PageTDSCDMA
{
	/// <summary>
	/// Written from its caller (basicViewTDSCDMA, the strip under the "Tx Controls" box): the TD-SCDMA transmitter's
	/// output power set in dBm (tenths), enabled or not, after the FTM mode, with QLIB_FTM_SET_TX_POWER_DBM
	/// as the common pageSetTxPower sends it (picked: what the strip holds is not in the first commit).
	/// </summary>
	public class pageTDSCDMAFTMRF : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox ckBoxTxPowerEnable;
		private System.Windows.Forms.TextBox txtTxPower;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnSetTxPower;

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ckBoxTxPowerEnable = new System.Windows.Forms.CheckBox();
			this.txtTxPower = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.bnSetTxPower = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ckBoxTxPowerEnable
			// 
			this.ckBoxTxPowerEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckBoxTxPowerEnable.Location = new System.Drawing.Point(16, 16);
			this.ckBoxTxPowerEnable.Name = "ckBoxTxPowerEnable";
			this.ckBoxTxPowerEnable.Size = new System.Drawing.Size(60, 24);
			this.ckBoxTxPowerEnable.TabIndex = 0;
			this.ckBoxTxPowerEnable.Text = "Enable";
			// 
			// txtTxPower
			// 
			this.txtTxPower.Location = new System.Drawing.Point(80, 18);
			this.txtTxPower.Name = "txtTxPower";
			this.txtTxPower.Size = new System.Drawing.Size(72, 20);
			this.txtTxPower.TabIndex = 1;
			this.txtTxPower.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(160, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 20);
			this.label1.TabIndex = 2;
			this.label1.Text = "dBm*10";
			// 
			// bnSetTxPower
			// 
			this.bnSetTxPower.Location = new System.Drawing.Point(232, 18);
			this.bnSetTxPower.Name = "bnSetTxPower";
			this.bnSetTxPower.Size = new System.Drawing.Size(88, 20);
			this.bnSetTxPower.TabIndex = 3;
			this.bnSetTxPower.Text = "Set Tx Power";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ckBoxTxPowerEnable);
			this.groupBox1.Controls.Add(this.txtTxPower);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.bnSetTxPower);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 48);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "FTM RF Tx Power";
			// 
			// pageTDSCDMAFTMRF
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageTDSCDMAFTMRF";
			this.Size = new System.Drawing.Size(880, 120);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public pageTDSCDMAFTMRF()
		{
			InitializeComponent();
		}

		protected virtual string systemName => "TD-SCDMA";
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = title + systemName + " FTM RF Tx Power";
			ctrlTable.Add(txtTxPower.Name, txtTxPower);

			ftmValueData dataMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeAction = new ftmAction(this);
			modeAction.addInput(dataMode);
			modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction powerAction = new ftmAction(this);
			powerAction.apiTestName = "QLIB_FTM_SET_TX_POWER_DBM";
			powerAction.addInput(new ftmCtrlData(ckBoxTxPowerEnable, FTMDATASIZE.FTM_UCHAR));
			powerAction.addInput(new ftmCtrlData(txtTxPower, FTMDATASIZE.FTM_SHORT));
			powerAction.testBriefDesp = "Set Tx Power";

			ArrayList actions = new ArrayList();
			actions.Add(modeAction);
			actions.Add(powerAction);
			Actions2Button(actions, bnSetTxPower);
		}
	}
}
