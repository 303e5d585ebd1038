using System.Collections;

namespace QRCT.GUI.pages.RF.commonPage
{
	/// <summary>
	/// Written from its callers (basicViewWCDMA, basicViewTDSCDMA, under the Tx AGC page): the Tx AGC set in
	/// one step, the PA range (QLIB_FTM_SET_PA_RANGE, as pageSetTxPARange) and the Tx AGC adjust PDM
	/// (QLIB_FTM_SET_PDM, as pageSetTxAGC), after the FTM mode.
	/// </summary>
	public class pageSetTxAGC_2 : genericTestApi
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboPARange;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPdm;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button bnSetTxAGC;

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboPARange = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPdm = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.bnSetTxAGC = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboPARange
			// 
			this.cboPARange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPARange.Location = new System.Drawing.Point(8, 16);
			this.cboPARange.Name = "cboPARange";
			this.cboPARange.Size = new System.Drawing.Size(56, 21);
			this.cboPARange.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(68, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "PA Range";
			// 
			// txtPdm
			// 
			this.txtPdm.Location = new System.Drawing.Point(140, 16);
			this.txtPdm.Name = "txtPdm";
			this.txtPdm.Size = new System.Drawing.Size(72, 20);
			this.txtPdm.TabIndex = 2;
			this.txtPdm.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(216, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Tx PDM";
			// 
			// bnSetTxAGC
			// 
			this.bnSetTxAGC.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetTxAGC.Location = new System.Drawing.Point(300, 16);
			this.bnSetTxAGC.Name = "bnSetTxAGC";
			this.bnSetTxAGC.Size = new System.Drawing.Size(110, 20);
			this.bnSetTxAGC.TabIndex = 4;
			this.bnSetTxAGC.Text = "Set Tx AGC";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cboPARange);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtPdm);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.bnSetTxAGC);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 44);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Set Tx AGC";
			// 
			// pageSetTxAGC_2
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pageSetTxAGC_2";
			this.Size = new System.Drawing.Size(448, 48);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public pageSetTxAGC_2()
		{
			InitializeComponent();
		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			testApiTitle = title + "Set Tx AGC";
			ctrlTable.Add(cboPARange.Name, cboPARange);
			ctrlTable.Add(txtPdm.Name, txtPdm);
			txtPdm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);

			// the PA ranges 0 to 3, as pageSetTxPARange's
			ArrayList ranges = new ArrayList();
			for (int range = 0; range < 4; range++)
				ranges.Add(new CFtmDataPair(range.ToString(), range));
			ComboDataBind(cboPARange, ranges);

			ftmValueData modeFTMData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeAction = new ftmAction(this);
			modeAction.addInput(modeFTMData);
			modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction rangeAction = new ftmAction(this);
			rangeAction.apiTestName = "QLIB_FTM_SET_PA_RANGE";
			rangeAction.addInput(new ftmCtrlData(cboPARange, FTMDATASIZE.FTM_USHORT));
			rangeAction.testBriefDesp = "Set PA Range";

			ftmAction pdmAction = new ftmAction(this);
			pdmAction.apiTestName = "QLIB_FTM_SET_PDM";
			pdmAction.addInput(new ftmValueData(FTM_PDM_TYPE.TX_AGC_ADJUST, FTMDATASIZE.FTM_USHORT));
			pdmAction.addInput(new ftmCtrlData(txtPdm, FTMDATASIZE.FTM_USHORT));
			pdmAction.testBriefDesp = "Set the value of Tx AGC Adjust PDM";

			ArrayList actions = new ArrayList();
			actions.Add(modeAction);
			actions.Add(rangeAction);
			actions.Add(pdmAction);
			Actions2Button(actions, bnSetTxAGC);
		}
	}
}
