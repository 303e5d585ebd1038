using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageCameraGetEntirePicture.
	/// </summary>
	public class pageCameraGetEntirePicture : genericTestApi
	{
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtTransferSize;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button bnGetPicture;
		private System.Windows.Forms.TextBox txtDataSize;
		private System.Windows.Forms.Button bnFileSelect;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pageCameraGetEntirePicture()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Add the following controls to the control table
			ctrlTable.Add(this.txtFileName.Name,this.txtFileName);
			// The Automated page looks up this box by the key "txtDataSize", so keep the control's
			// Name.
			ctrlTable.Add(this.txtDataSize.Name,this.txtDataSize);
			ctrlTable.Add(this.txtTransferSize.Name,this.txtTransferSize);

			// Intialize default values
			this.txtTransferSize.Tag = "512";

			// The following line declares and initializes the variable that associates the ftmAction (FTM_CAMERA_GetEntirePicture)
			// To its listing of parameters (ftmCtrlData).
			ftmAction act2 = new ftmAction(this);

			// The following lines link a control (TextBox) to the ftmCtrlData which is used by the ftmAction
			// To execute the command (FTM_CAMERA_GetEntirePicture)
			ftmCtrlData ctrl3a = new ftmCtrlData(txtFileName, FTMDATASIZE.FTM_STRING);
			// The data size is usually filled from the Automated page after its sequence runs, and
			// it tells how many bytes to fetch in total.
			ftmCtrlData ctrl3b = new ftmCtrlData(txtDataSize, FTMDATASIZE.FTM_ULONG);
			// The transfer size is the block size for each fetch; with the default 512, a data
			// size of 2048 takes four blocks.
			ftmCtrlData ctrl3c = new ftmCtrlData(txtTransferSize, FTMDATASIZE.FTM_USHORT);

			// The next three lines of code add the appropriate parameters (ftmCtrlData) to the ftmAction (FTM_CAMERA_GetEntirePicture)
			act2.addInput(ctrl3a);
			act2.addInput(ctrl3b);
			act2.addInput(ctrl3c);

			// The following two lines store the ftm Command information into the ftmAction.parameters
			act2.apiTestName = "QLIB_FTM_CAMERA_GetEntirePicture";
			act2.testBriefDesp = "Calls the FTM_CAMERA_GET_PICTURE function as many times as necessary to retreive the entire picture from the phone. Writes the data retreived from the phone to a file.";

			// The following lines are to create an association between
			// (The Button Control (bnGetPicture)
			// To (The ftmAction (act2))
			// To be hooked up by the genericTestApi function (Actions2Button)
			ArrayList act_list2 = new ArrayList();
			act_list2.Add(act2);
			this.Actions2Button(act_list2, this.bnGetPicture);
			this.bnFileSelect.Click += new EventHandler(this.OpenExistFile_OnClick);
			Load += new EventHandler(this.loadDefaultValues_Load);
			// The file dialog settings are kept in the button's Tag for the shared
			// OpenExistFile_OnClick handler to read.
			OPEN_EXIST_FILE_STRUCT fileStruct1 = new OPEN_EXIST_FILE_STRUCT();
			// The check for an existing file is off because the picture is written to a file that
			// may not exist yet.
			fileStruct1.checkFileExists = false;
			fileStruct1.txtBox = this.txtFileName;
			fileStruct1.filter = "JPEG Files(*.jpg)|*.jpg";
			fileStruct1.path = Application.StartupPath;
			this.bnFileSelect.Tag = fileStruct1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.label11 = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtTransferSize = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtDataSize = new System.Windows.Forms.TextBox();
			this.bnGetPicture = new System.Windows.Forms.Button();
			this.bnFileSelect = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(104, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "File Name";
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(8, 24);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(304, 20);
			this.txtFileName.TabIndex = 1;
			this.txtFileName.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(112, 74);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.TabIndex = 6;
			this.label9.Text = "Transfer Size";
			// 
			// txtTransferSize
			// 
			this.txtTransferSize.Location = new System.Drawing.Point(8, 72);
			this.txtTransferSize.Name = "txtTransferSize";
			this.txtTransferSize.TabIndex = 3;
			this.txtTransferSize.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(112, 50);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 5;
			this.label10.Text = "Data Size";
			// 
			// txtDataSize
			// 
			this.txtDataSize.Location = new System.Drawing.Point(8, 48);
			this.txtDataSize.Name = "txtDataSize";
			this.txtDataSize.TabIndex = 2;
			this.txtDataSize.Text = "";
			// 
			// bnGetPicture
			// 
			this.bnGetPicture.Location = new System.Drawing.Point(8, 104);
			this.bnGetPicture.Name = "bnGetPicture";
			this.bnGetPicture.Size = new System.Drawing.Size(110, 20);
			this.bnGetPicture.TabIndex = 4;
			this.bnGetPicture.Text = "Get Picture";
			// 
			// bnFileSelect
			// 
			this.bnFileSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnFileSelect.Location = new System.Drawing.Point(312, 23);
			this.bnFileSelect.Name = "bnFileSelect";
			this.bnFileSelect.Size = new System.Drawing.Size(24, 23);
			this.bnFileSelect.TabIndex = 7;
			this.bnFileSelect.Text = "...";
			// 
			// pageCameraGetEntirePicture
			// 
			this.Controls.Add(this.bnFileSelect);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtTransferSize);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtDataSize);
			this.Controls.Add(this.bnGetPicture);
			this.Name = "pageCameraGetEntirePicture";
			this.Size = new System.Drawing.Size(344, 136);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
