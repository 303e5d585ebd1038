/*
 * Builds the PA stop delta panel, mirroring the start delta page: one text box, read as an
 * FTM_SHORT input to QLIB_FTM_SET_PA_STOP_DELTA, bound to its button by Actions2Button.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageGSMPAStopDelta : genericTestApi
	{
		private System.Windows.Forms.TextBox txtPAStopDelta;
		private System.Windows.Forms.Button bnSetPAStopDelta;


		public pageGSMPAStopDelta()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.testApiTitle = "Set PA Stop Delta";

			ctrlTable.Add(txtPAStopDelta.Name, txtPAStopDelta);

			ftmAction action1 = new ftmAction(this);
			action1.apiTestName = "QLIB_FTM_SET_PA_STOP_DELTA";

			// create ctrlData 
			ftmCtrlData ctrlStopDelta = new ftmCtrlData(txtPAStopDelta, FTMDATASIZE.FTM_SHORT);

			action1.addInput(ctrlStopDelta);
			action1.testBriefDesp = "Offset the PA ramp stop time by the specified amount";

			ArrayList actions = new ArrayList();
			// A list is passed even for a single action, since Actions2Button takes an ArrayList
			// of actions.
			actions.Add(action1);

			Actions2Button(actions, this.bnSetPAStopDelta);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.txtPAStopDelta = new System.Windows.Forms.TextBox();
			this.bnSetPAStopDelta = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtPAStopDelta
			// 
			this.txtPAStopDelta.Location = new System.Drawing.Point(8, 8);
			this.txtPAStopDelta.Name = "txtPAStopDelta";
			this.txtPAStopDelta.TabIndex = 0;
			this.txtPAStopDelta.Text = "";
			// 
			// bnSetPAStopDelta
			// 
			this.bnSetPAStopDelta.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetPAStopDelta.Location = new System.Drawing.Point(112, 8);
			this.bnSetPAStopDelta.Name = "bnSetPAStopDelta";
			this.bnSetPAStopDelta.Size = new System.Drawing.Size(110, 20);
			this.bnSetPAStopDelta.TabIndex = 1;
			this.bnSetPAStopDelta.Text = "PA Stop Delta";
			// 
			// pageGSMPAStopDelta
			// 
			this.Controls.Add(this.bnSetPAStopDelta);
			this.Controls.Add(this.txtPAStopDelta);
			this.Name = "pageGSMPAStopDelta";
			this.Size = new System.Drawing.Size(232, 40);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
