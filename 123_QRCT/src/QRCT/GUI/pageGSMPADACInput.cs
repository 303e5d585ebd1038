/*
 * Builds a panel with one text box and one button for the QLIB_FTM_SET_PA_DAC_INPUT action. The
 * constructor registers the box in ctrlTable, reads it as an FTM_USHORT input, and passes the
 * one-action list with the button to Actions2Button. InitializeComponent must run first, because
 * every later step uses the controls it creates.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageGSMPADACInput : genericTestApi
	{
		private System.Windows.Forms.TextBox txtPADACInput;
		private System.Windows.Forms.Button bnSetDACInput;


		public pageGSMPADACInput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.testApiTitle = "Set PA DAC Input";

			ctrlTable.Add(txtPADACInput.Name, txtPADACInput);
			// Of the PA pages, only this one attaches digitOnly_KeyPress. The start and stop delta
			// boxes, read as FTM_SHORT, attach no key handler.
			txtPADACInput.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			ftmAction action1 = new ftmAction(this);
			action1.apiTestName = "QLIB_FTM_SET_PA_DAC_INPUT";

			// create ctrlData 
			ftmCtrlData ctrlDACInput = new ftmCtrlData(txtPADACInput, FTMDATASIZE.FTM_USHORT);

			action1.addInput(ctrlDACInput);
			action1.testBriefDesp = "Specify the DAC input to generate a PA ramp profile with the PA ramp offset table";

			ArrayList actions = new ArrayList();
			actions.Add(action1);

			Actions2Button(actions, this.bnSetDACInput);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.txtPADACInput = new System.Windows.Forms.TextBox();
			this.bnSetDACInput = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtPADACInput
			// 
			this.txtPADACInput.Location = new System.Drawing.Point(8, 8);
			this.txtPADACInput.Name = "txtPADACInput";
			this.txtPADACInput.TabIndex = 0;
			this.txtPADACInput.Text = "";
			// 
			// bnSetDACInput
			// 
			this.bnSetDACInput.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetDACInput.Location = new System.Drawing.Point(112, 8);
			this.bnSetDACInput.Name = "bnSetDACInput";
			this.bnSetDACInput.Size = new System.Drawing.Size(110, 20);
			this.bnSetDACInput.TabIndex = 1;
			this.bnSetDACInput.Text = "PA DAC Input";
			// 
			// pageGSMPADACInput
			// 
			this.Controls.Add(this.bnSetDACInput);
			this.Controls.Add(this.txtPADACInput);
			this.Name = "pageGSMPADACInput";
			this.Size = new System.Drawing.Size(232, 40);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
