/*
 * A user control page whose button runs two FTM actions in order: set the mode ID, then read the
 * RF synthesizer lock state into a read-only text box. AddActions must be called after the
 * constructor, because it uses controls built by InitializeComponent and registers the text box in
 * ctrlTable under "SynthState".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageTDSCDMARFFreq : QRCT.GUI.genericTestApi
	{
		private System.Windows.Forms.TextBox txtSyncState;
		private System.Windows.Forms.Button bnGetSynth;		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pageTDSCDMARFFreq()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, String title)
		{
			// No separator is added, so the caller supplies any trailing space; for example
			// "TDSCDMA " gives "TDSCDMA RF State".
			testApiTitle = title + "RF State";

			// The designer name is replaced before Name is used as the ctrlTable key.
			txtSyncState.Name = "SynthState";
			ctrlTable.Add(txtSyncState.Name, txtSyncState);

			ftmValueData setModeID = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction actSetModeID = new ftmAction(this);
			actSetModeID.addInput(setModeID);
			actSetModeID.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction actGetSynthState = new ftmAction(this);
			apiToolTip.SetToolTip(txtSyncState, "0: one or more out of lock, 1: all in lock");			
			ftmCtrlData dataSynthState = new ftmCtrlData(txtSyncState,FTMDATASIZE.FTM_STRING);
			actGetSynthState.addOutput(dataSynthState);			
			actGetSynthState.apiTestName = "QLIB_FTM_GET_SYNTH_STATE";
			actGetSynthState.testBriefDesp = "Get the lock state of the RF synthesizers";

			// The set-mode action is listed ahead of the synth-state read, and both are bound to
			// the one button.
			ArrayList alGetSyncState = new ArrayList();
			alGetSyncState.Add(actSetModeID);
			alGetSyncState.Add(actGetSynthState);
			
			Actions2Button(alGetSyncState, bnGetSynth);
		}

		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bnGetSynth = new System.Windows.Forms.Button();
			this.txtSyncState = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// bnGetSynth
			// 
			this.bnGetSynth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnGetSynth.Location = new System.Drawing.Point(112, 32);
			this.bnGetSynth.Name = "bnGetSynth";
			this.bnGetSynth.Size = new System.Drawing.Size(110, 20);
			this.bnGetSynth.TabIndex = 3;
			this.bnGetSynth.Text = "Get Synth State";
			// 
			// txtSyncState
			// 
			this.txtSyncState.BackColor = System.Drawing.SystemColors.Info;
			this.txtSyncState.Location = new System.Drawing.Point(8, 32);
			this.txtSyncState.Name = "txtSyncState";
			this.txtSyncState.ReadOnly = true;
			this.txtSyncState.TabIndex = 1;
			this.txtSyncState.TabStop = false;
			this.txtSyncState.Text = "";
			// 
			// pageTDSCDMARFFreq
			// 
			this.Controls.Add(this.txtSyncState);
			this.Controls.Add(this.bnGetSynth);
			this.Name = "pageTDSCDMARFFreq";
			this.Size = new System.Drawing.Size(232, 64);
			this.ResumeLayout(false);

		}
		#endregion		
	}
}
