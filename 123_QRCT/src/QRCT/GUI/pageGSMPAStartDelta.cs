/*
 * Builds the PA start delta panel: one text box, read as an FTM_SHORT input to
 * QLIB_FTM_SET_PA_START_DELTA, which is tied to its button through Actions2Button once
 * InitializeComponent has created both controls.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageGSMPAStartDelta : genericTestApi
	{
		private System.Windows.Forms.Button bnSetPAStartDelta;
		private System.Windows.Forms.TextBox txtPAStartDelta;

		public pageGSMPAStartDelta()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.testApiTitle = "Set PA Start Delta";

			// The key is the Name set in InitializeComponent, so renaming the control there also
			// changes the key ctrlTable holds it under.
			ctrlTable.Add(txtPAStartDelta.Name, txtPAStartDelta);

			ftmAction action1 = new ftmAction(this);
			action1.apiTestName = "QLIB_FTM_SET_PA_START_DELTA";

			// create ctrlData 
			ftmCtrlData ctrlStartDelta = new ftmCtrlData(txtPAStartDelta, FTMDATASIZE.FTM_SHORT);

			action1.addInput(ctrlStartDelta);
			action1.testBriefDesp = "Offset the PA ramp start time by the specified amount";

			ArrayList actions = new ArrayList();
			actions.Add(action1);

			Actions2Button(actions, this.bnSetPAStartDelta);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.bnSetPAStartDelta = new System.Windows.Forms.Button();
			this.txtPAStartDelta = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// bnSetPAStartDelta
			// 
			this.bnSetPAStartDelta.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetPAStartDelta.Location = new System.Drawing.Point(112, 8);
			this.bnSetPAStartDelta.Name = "bnSetPAStartDelta";
			this.bnSetPAStartDelta.Size = new System.Drawing.Size(110, 20);
			this.bnSetPAStartDelta.TabIndex = 1;
			this.bnSetPAStartDelta.Text = "PA Start Delta";
			// 
			// txtPAStartDelta
			// 
			this.txtPAStartDelta.Location = new System.Drawing.Point(8, 8);
			this.txtPAStartDelta.Name = "txtPAStartDelta";
			this.txtPAStartDelta.TabIndex = 0;
			this.txtPAStartDelta.Text = "";
			// 
			// pageGSMPAStartDelta
			// 
			this.Controls.Add(this.bnSetPAStartDelta);
			this.Controls.Add(this.txtPAStartDelta);
			this.Name = "pageGSMPAStartDelta";
			this.Size = new System.Drawing.Size(232, 40);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
