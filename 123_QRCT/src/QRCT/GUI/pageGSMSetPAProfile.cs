/*
 * Builds a panel for picking a PA profile text file and passing its name as an FTM_STRING input to
 * QLIB_FTM_SET_PA_PROFILE, bound to the Set PA Profile button. The "..." button uses the shared
 * OpenExistFile_OnClick handler, configured through a struct in its Tag. Edit File opens the named
 * file in Notepad. Both of these buttons work only from the text in txtPAProfileName.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageGSMSetPAProfile : genericTestApi
	{
		private System.Windows.Forms.TextBox txtPAProfileName;
		private System.Windows.Forms.Button bnPAProfileOpen;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnEditFile;
		private System.Windows.Forms.Button bnSetPAProfile;


		public pageGSMSetPAProfile()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.testApiTitle = "Set PA Profile";

			ctrlTable.Add(txtPAProfileName.Name, txtPAProfileName);

			ftmAction action1 = new ftmAction(this);
			action1.apiTestName = "QLIB_FTM_SET_PA_PROFILE";

			// create ctrlData 
			ftmCtrlData ctrlFileName = new ftmCtrlData(txtPAProfileName, FTMDATASIZE.FTM_STRING);

			action1.addInput(ctrlFileName);
			action1.testBriefDesp = "Set PA profile and update the PA ramp offset tables";

			ArrayList actions = new ArrayList();
			actions.Add(action1);

			Actions2Button(actions, this.bnSetPAProfile);

			// The struct is stored in the button's Tag so the shared OpenExistFile_OnClick handler
			// can reach it through the sender. The handler receives no other per-page settings.
			genericTestApi.OPEN_EXIST_FILE_STRUCT openExistFileStruct = new genericTestApi.OPEN_EXIST_FILE_STRUCT();
			// Set to true here, where the sweep file generator page sets it false for the file it
			// is about to create.
			openExistFileStruct.checkFileExists = true;
			openExistFileStruct.txtBox = this.txtPAProfileName;
			openExistFileStruct.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
			openExistFileStruct.path = "..\\Databases\\QRCTSampleFiles";
			this.bnPAProfileOpen.Tag = openExistFileStruct;
			this.bnPAProfileOpen.Click += new System.EventHandler(this.OpenExistFile_OnClick);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.txtPAProfileName = new System.Windows.Forms.TextBox();
			this.bnSetPAProfile = new System.Windows.Forms.Button();
			this.bnPAProfileOpen = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.bnEditFile = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtPAProfileName
			// 
			this.txtPAProfileName.Location = new System.Drawing.Point(0, 24);
			this.txtPAProfileName.Name = "txtPAProfileName";
			this.txtPAProfileName.Size = new System.Drawing.Size(200, 20);
			this.txtPAProfileName.TabIndex = 1;
			this.txtPAProfileName.Text = "";
			// 
			// bnSetPAProfile
			// 
			this.bnSetPAProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetPAProfile.Location = new System.Drawing.Point(0, 48);
			this.bnSetPAProfile.Name = "bnSetPAProfile";
			this.bnSetPAProfile.Size = new System.Drawing.Size(110, 20);
			this.bnSetPAProfile.TabIndex = 3;
			this.bnSetPAProfile.Text = "Set PA Profile";
			// 
			// bnPAProfileOpen
			// 
			this.bnPAProfileOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnPAProfileOpen.Location = new System.Drawing.Point(200, 23);
			this.bnPAProfileOpen.Name = "bnPAProfileOpen";
			this.bnPAProfileOpen.Size = new System.Drawing.Size(24, 23);
			this.bnPAProfileOpen.TabIndex = 2;
			this.bnPAProfileOpen.Text = "...";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Profile File Name";
			// 
			// bnEditFile
			// 
			this.bnEditFile.Location = new System.Drawing.Point(120, 48);
			this.bnEditFile.Name = "bnEditFile";
			this.bnEditFile.Size = new System.Drawing.Size(110, 20);
			this.bnEditFile.TabIndex = 4;
			this.bnEditFile.Text = "Edit File";
			this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
			// 
			// pageGSMSetPAProfile
			// 
			this.Controls.Add(this.bnEditFile);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bnPAProfileOpen);
			this.Controls.Add(this.bnSetPAProfile);
			this.Controls.Add(this.txtPAProfileName);
			this.Name = "pageGSMSetPAProfile";
			this.Size = new System.Drawing.Size(232, 72);
			this.ResumeLayout(false);

		}
		#endregion

		private void bnEditFile_Click(object sender, System.EventArgs e)
		{
			// Launches Notepad with the text box contents as its argument and returns without
			// waiting for Notepad to close. This button belongs to no ftmAction.
			System.Diagnostics.Process.Start("notepad", this.txtPAProfileName.Text);
		}
	}
}
