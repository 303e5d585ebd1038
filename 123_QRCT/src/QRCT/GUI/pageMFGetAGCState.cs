/*
 * Turns one hardware test call into a page with a button and two read-only result boxes. The
 * constructor builds the controls, renames the two boxes and registers them in ctrlTable under
 * those names. It then binds one action to the button, and the call's outputs fill the gain state
 * box and the DVGA box.
 */
#define _SaveAndRestoreExtendedState

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageMFGetAGCState.
	/// </summary>
	public class pageMFGetAGCState : genericTestApi
	{
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnGetAGCState;
        private System.Windows.Forms.TextBox txtGainState;
        private System.Windows.Forms.TextBox txtDVGA;
		private System.ComponentModel.IContainer components = null;

		#region constructor
		/// <summary>
		/// Get AGC State Api page constructor.
		/// </summary>
		public pageMFGetAGCState()
		{
			InitializeComponent();

            testApiTitle = "Get AGC State";

            // This runs after InitializeComponent, which set Name to the designer names. "DVGA"
            // and "GainState" therefore become the ctrlTable keys below.
            txtDVGA.Name = "DVGA";
            txtGainState.Name = "GainState";

            ctrlTable.Add(txtGainState.Name, txtGainState);
            ctrlTable.Add(txtDVGA.Name, txtDVGA);

			{
				ftmAction action0=new ftmAction(this);
				// Gain state is read as an unsigned 16-bit value and DVGA as a 15-bit signed
				// value. The action holds its outputs in the order they are added, gain state
				// first.
				ftmCtrlData outputData0 = new ftmCtrlData(txtGainState, FTMDATASIZE.FTM_USHORT);
                ftmCtrlData outputData1 = new ftmCtrlData(txtDVGA, FTMDATASIZE.FTM_15BITSIGNED);
				action0.addOutput(outputData0);
                action0.addOutput(outputData1);

				action0.apiTestName="QLIB_FTM_MF_GET_AGC_STATE";
                action0.testBriefDesp = "Get the current gain state and 15-bit signed DVGA accumulator value.";
				ArrayList actions=new ArrayList();
				actions.Add(action0);
				Actions2Button(actions, this.bnGetAGCState);
			}
		}
		#endregion constructor

		#region dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit Dispose, not from a
			// finalizer; the base class is disposed in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion dispose

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bnGetAGCState = new System.Windows.Forms.Button();
            this.txtGainState = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDVGA = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnGetAGCState
            // 
            this.bnGetAGCState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetAGCState.Location = new System.Drawing.Point(8, 56);
            this.bnGetAGCState.Name = "bnGetAGCState";
            this.bnGetAGCState.Size = new System.Drawing.Size(110, 20);
            this.bnGetAGCState.TabIndex = 2;
            this.bnGetAGCState.Text = "Get AGC State";
            // 
            // txtGainState
            // 
            this.txtGainState.Location = new System.Drawing.Point(8, 8);
            this.txtGainState.Name = "txtGainState";
            this.txtGainState.ReadOnly = true;
            this.txtGainState.TabIndex = 0;
            this.txtGainState.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "Gain State";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "DVGA";
            // 
            // txtDVGA
            // 
            this.txtDVGA.Location = new System.Drawing.Point(8, 32);
            this.txtDVGA.Name = "txtDVGA";
            this.txtDVGA.ReadOnly = true;
            this.txtDVGA.TabIndex = 1;
            this.txtDVGA.Text = "";
            // 
            // pageMFGetAGCState
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDVGA);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtGainState);
            this.Controls.Add(this.bnGetAGCState);
            this.Name = "pageMFGetAGCState";
            this.Size = new System.Drawing.Size(176, 80);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
