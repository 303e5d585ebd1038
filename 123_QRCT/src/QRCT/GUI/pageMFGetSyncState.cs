/*
 * Builds a page with one button tied to a single action that takes no inputs and has one string
 * output. The returned synth lock state is shown in a read-only box, which is registered in
 * ctrlTable as "SynthState".
 */
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
	public class pageMFGetSyncState : genericTestApi
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button bnGetSyncState;
		private System.Windows.Forms.TextBox txtSyncState;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageMFGetSyncState()
		{
			InitializeComponent();
			testApiTitle = "Get Synth State";
			// The rename comes before ctrlTable.Add, so the table key is "SynthState" rather than
			// the designer name "txtSyncState".
			txtSyncState.Name = "SynthState";
			ctrlTable.Add(txtSyncState.Name,txtSyncState);
			ftmAction actSyncState = new ftmAction(this);
			// FTM_STRING makes the output text rather than a number, which matches the As_String
			// form of the named test call.
			ftmCtrlData syncState = new ftmCtrlData(txtSyncState,FTMDATASIZE.FTM_STRING);
			actSyncState.addOutput(syncState);			
			actSyncState.apiTestName = "QLIB_FTM_MF_SYNTH_LOCK_As_String";
			actSyncState.testBriefDesp = "Get the lock state of the synthesizer.";
			ArrayList actions = new ArrayList();
			actions.Add(actSyncState);
			Actions2Button(actions, bnGetSyncState);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bnGetSyncState = new System.Windows.Forms.Button();
			this.txtSyncState = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bnGetSyncState
			// 
			this.bnGetSyncState.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnGetSyncState.Location = new System.Drawing.Point(8, 32);
			this.bnGetSyncState.Name = "bnGetSyncState";
			this.bnGetSyncState.Size = new System.Drawing.Size(110, 20);
			this.bnGetSyncState.TabIndex = 1;
			this.bnGetSyncState.Text = "Get Synth State";
			// 
			// txtSyncState
			// 
			this.txtSyncState.Location = new System.Drawing.Point(8, 8);
			this.txtSyncState.Name = "txtSyncState";
			this.txtSyncState.ReadOnly = true;
			this.txtSyncState.TabIndex = 0;
			this.txtSyncState.Text = "";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(114, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Synth State";
			// 
			// pageMFGetSyncState
			// 
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtSyncState);
			this.Controls.Add(this.bnGetSyncState);
			this.Name = "pageMFGetSyncState";
			this.Size = new System.Drawing.Size(184, 56);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
