using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageMFUBMGetAGCState : genericTestApi
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnGetAGCState;
		private System.Windows.Forms.TextBox txtGainState;
		private System.Windows.Forms.TextBox txtDVGA;
		private System.ComponentModel.IContainer components;

		#region constructor
		public pageMFUBMGetAGCState()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.testApiTitle = "Get AGC State";

			this.txtDVGA.Name = "DVGA";
			this.txtGainState.Name = "GainState";

			//Control Name List
			ctrlTable.Add(this.txtGainState.Name, this.txtGainState);
			ctrlTable.Add(this.txtDVGA.Name, this.txtDVGA);

			//Test action
			ftmAction fa1sFet = new ftmAction(this);

			ftmCtrlData DVGA = new ftmCtrlData(txtDVGA, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData GainState = new ftmCtrlData(txtGainState, FTMDATASIZE.FTM_UCHAR);

			fa1sFet.addOutput(DVGA);
			fa1sFet.addOutput(GainState);
			fa1sFet.apiTestName = "QLIB_FTM_UBM_MF_GET_AGC_STATE";
			fa1sFet.testBriefDesp = "Get the current gain state and the DVGA accumulator value.";

			ArrayList alActions = new ArrayList();
			alActions.Add(fa1sFet);
			this.Actions2Button(alActions, bnGetAGCState);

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
			// pageMFUBMGetAGCState
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtDVGA);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtGainState);
			this.Controls.Add(this.bnGetAGCState);
			this.Name = "pageMFUBMGetAGCState";
			this.Size = new System.Drawing.Size(176, 80);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
