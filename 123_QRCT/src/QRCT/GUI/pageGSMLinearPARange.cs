using System.Collections;

namespace QRCT.GUI
{
	/// <summary>
	/// Written from its caller (basicViewGSMLinear, the "Linear PA Range" box): the PA range of the linear
	/// GSM transmitter, picked in a combo box and sent with QLIB_FTM_SET_PA_RANGE after the FTM mode, as
	/// pageSetTxPARange sends it.
	/// </summary>
	public class pageGSMLinearPARange : genericTestApi
	{
		private System.Windows.Forms.ComboBox cboPARange;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnSetPARange;

		private void InitializeComponent()
		{
			this.cboPARange = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.bnSetPARange = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cboPARange
			// 
			this.cboPARange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPARange.Location = new System.Drawing.Point(8, 8);
			this.cboPARange.Name = "cboPARange";
			this.cboPARange.Size = new System.Drawing.Size(100, 21);
			this.cboPARange.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(116, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "PA Range";
			// 
			// bnSetPARange
			// 
			this.bnSetPARange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetPARange.Location = new System.Drawing.Point(8, 40);
			this.bnSetPARange.Name = "bnSetPARange";
			this.bnSetPARange.Size = new System.Drawing.Size(110, 20);
			this.bnSetPARange.TabIndex = 2;
			this.bnSetPARange.Text = "Set PA Range";
			// 
			// pageGSMLinearPARange
			// 
			this.Controls.Add(this.bnSetPARange);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboPARange);
			this.Name = "pageGSMLinearPARange";
			this.Size = new System.Drawing.Size(216, 80);
			this.ResumeLayout(false);
		}

		public pageGSMLinearPARange()
		{
			InitializeComponent();
		}

		public void AddAction(QMSL_FTM_MODE_ID modeID)
		{
			testApiTitle = "Linear PA Range";
			ctrlTable.Add(cboPARange.Name, cboPARange);

			// the PA ranges 0 to 3 (picked: the four ranges of pageSetTxPARange)
			ArrayList ranges = new ArrayList();
			for (int range = 0; range < 4; range++)
				ranges.Add(new CFtmDataPair(range.ToString(), range));
			ComboDataBind(cboPARange, ranges);
			cboPARange.Tag = 0;

			ftmValueData mode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeAction = new ftmAction(this);
			modeAction.addInput(mode);
			modeAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction rangeAction = new ftmAction(this);
			rangeAction.apiTestName = "QLIB_FTM_SET_PA_RANGE";
			rangeAction.addInput(new ftmCtrlData(cboPARange, FTMDATASIZE.FTM_USHORT));
			rangeAction.testBriefDesp = "Set the linear PA range";

			ArrayList actions = new ArrayList();
			actions.Add(modeAction);
			actions.Add(rangeAction);
			Actions2Button(actions, bnSetPARange);
			loadDefaultValues();
		}
	}
}
