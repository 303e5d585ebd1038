/*
 * Builds the panel that reads the synthesizer lock state as text, with one button and one
 * read-only box. After InitializeComponent, the box is renamed and registered in ctrlTable. It
 * then becomes the only output of an ftmAction that has no inputs, and Actions2Button binds that
 * action to the button.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageMFUBMGetSynthLock : QRCT.GUI.genericTestApi
	{
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bnGetSyncState;
        private System.Windows.Forms.TextBox txtSynthLock;
        private System.ComponentModel.IContainer components;

		public pageMFUBMGetSynthLock()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Update the default API title
            testApiTitle = "Get Synth Lock";

            // Set the control names
            this.txtSynthLock.Name = "SynthLock";

            // The key is "SynthLock", the name set just above, not "txtSynthLock"; the rename must
            // come first.
            ctrlTable.Add(this.txtSynthLock.Name, this.txtSynthLock);
                       
            ftmAction actGetSyncState = new ftmAction(this);
            // FTM_STRING makes the output text rather than a fixed-width number, matching the
            // As_String call named below.
            ftmCtrlData txtSync = new ftmCtrlData(this.txtSynthLock, FTMDATASIZE.FTM_STRING);
            actGetSyncState.addOutput(txtSync);
            actGetSyncState.apiTestName = "QLIB_FTM_UBM_MF_SYNTH_LOCK_As_String";
            actGetSyncState.testBriefDesp = "Get the lock state of the synthesizer.";
			
            ArrayList qrctActions = new ArrayList();
            qrctActions.Add(actGetSyncState);

            Actions2Button(qrctActions, this.bnGetSyncState);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            this.txtSynthLock = new System.Windows.Forms.TextBox();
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
            this.bnGetSyncState.Text = "Get Synth Lock";
            // 
            // txtSynthLock
            // 
            this.txtSynthLock.Location = new System.Drawing.Point(8, 8);
            this.txtSynthLock.Name = "txtSynthLock";
            this.txtSynthLock.ReadOnly = true;
            this.txtSynthLock.TabIndex = 0;
            this.txtSynthLock.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(114, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Synth Lock";
            // 
            // pageMFUBMGetSynthLock
            // 
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSynthLock);
            this.Controls.Add(this.bnGetSyncState);
            this.Name = "pageMFUBMGetSynthLock";
            this.Size = new System.Drawing.Size(184, 56);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
