using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace QRCT.GUI
{	
	public class pageGSMTxRsbDcSweepFileGenerator: genericTestApi
	{
		private System.Windows.Forms.Button bnEditFile;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Button bnFileOpenDialog;
		private System.Windows.Forms.TextBox txtPhImbMin;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPhImbStep;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtIDcCorStep;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtIDcCorMin;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtQDcCorStep;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtQDcCorMin;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button bnGenerateFile;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtSegmentLength;
		private System.Windows.Forms.TextBox txtPhImbNumSegments;
		private System.Windows.Forms.Label label10;

		public pageGSMTxRsbDcSweepFileGenerator()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.testApiTitle = "Generate Tx RSB DC Sweep File";

			// All nine controls that later become action inputs are registered here, the file name
			// box included.
			ctrlTable.Add(txtPhImbMin.Name, txtPhImbMin);
			ctrlTable.Add(txtPhImbNumSegments.Name, txtPhImbNumSegments);
			ctrlTable.Add(txtPhImbStep.Name, txtPhImbStep);
			ctrlTable.Add(txtIDcCorMin.Name, txtIDcCorMin);
			ctrlTable.Add(txtIDcCorStep.Name, txtIDcCorStep);
			ctrlTable.Add(txtQDcCorMin.Name, txtQDcCorMin);
			ctrlTable.Add(txtQDcCorStep.Name, txtQDcCorStep);
			ctrlTable.Add(txtSegmentLength.Name, txtSegmentLength);
            ctrlTable.Add(txtFileName.Name, txtFileName);

			ftmAction action1 = new ftmAction(this);
			action1.apiTestName = "QMCC_Generate_TX_RSB_DC_Sweep_File";

			// Six values are read as FTM_DOUBLE. The segment count and segment length are read as
			// FTM_USHORT, and the file name as FTM_STRING.
			ftmCtrlData ctrlPhImbMin = new ftmCtrlData(txtPhImbMin, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData ctrlPhImbNumSegments = new ftmCtrlData(txtPhImbNumSegments, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlPhImbStep = new ftmCtrlData(txtPhImbStep, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData ctrlIDcCorMin = new ftmCtrlData(txtIDcCorMin, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData ctrlIDcCorStep = new ftmCtrlData(txtIDcCorStep, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData ctrlQDcCorMin = new ftmCtrlData(txtQDcCorMin, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData ctrlQDcCorStep = new ftmCtrlData(txtQDcCorStep, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData ctrlSegmentLength = new ftmCtrlData(txtSegmentLength, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrlFileName = new ftmCtrlData(txtFileName, FTMDATASIZE.FTM_STRING);

			action1.addInput(ctrlPhImbMin);
			action1.addInput(ctrlPhImbNumSegments);
			action1.addInput(ctrlPhImbStep);
			action1.addInput(ctrlIDcCorMin);
			action1.addInput(ctrlIDcCorStep);
			action1.addInput(ctrlQDcCorMin);
			action1.addInput(ctrlQDcCorStep);
			action1.addInput(ctrlSegmentLength);
			action1.addInput(ctrlFileName);

			action1.testBriefDesp = "Generates a file that can be used by the Tx RSB DC Sweep feature";

			ArrayList actions = new ArrayList();
			actions.Add(action1);
			// Generate File gets no Click handler of its own on this page. Its only binding comes
			// from Actions2Button.
			Actions2Button(actions, bnGenerateFile);	

			genericTestApi.OPEN_EXIST_FILE_STRUCT openExistFileStruct = new genericTestApi.OPEN_EXIST_FILE_STRUCT();
			// Set to false, unlike the profile page, because the chosen name is for a file that
			// may not exist yet.
			openExistFileStruct.checkFileExists = false;
			openExistFileStruct.txtBox = txtFileName;
			openExistFileStruct.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
			openExistFileStruct.path = "..\\Databases\\QRCTSampleFiles";
			
			// The dialog settings travel in the button's Tag, so the shared handler can find the
			// target text box, the filter and the relative start path from the sender.
			bnFileOpenDialog.Tag = openExistFileStruct;
			bnFileOpenDialog.Click += new System.EventHandler(this.OpenExistFile_OnClick);
		}

		#region Component Designer generated code

		/// <summary>
		/// Tab order follows TabIndex, not screen position. txtPhImbMin (0) comes before
		/// txtPhImbNumSegments (1), although the segment count box is drawn at the top.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.bnGenerateFile = new System.Windows.Forms.Button();
			this.bnFileOpenDialog = new System.Windows.Forms.Button();
			this.bnEditFile = new System.Windows.Forms.Button();
			this.txtPhImbMin = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPhImbNumSegments = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPhImbStep = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtIDcCorStep = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtIDcCorMin = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtQDcCorStep = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtQDcCorMin = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtSegmentLength = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(8, 184);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(200, 20);
			this.txtFileName.TabIndex = 10;
			this.txtFileName.Text = "";
			// 
			// bnGenerateFile
			// 
			this.bnGenerateFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnGenerateFile.Location = new System.Drawing.Point(48, 216);
			this.bnGenerateFile.Name = "bnGenerateFile";
			this.bnGenerateFile.Size = new System.Drawing.Size(110, 20);
			this.bnGenerateFile.TabIndex = 13;
			this.bnGenerateFile.Text = "Generate File";
			// 
			// bnFileOpenDialog
			// 
			this.bnFileOpenDialog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnFileOpenDialog.Location = new System.Drawing.Point(208, 184);
			this.bnFileOpenDialog.Name = "bnFileOpenDialog";
			this.bnFileOpenDialog.Size = new System.Drawing.Size(24, 23);
			this.bnFileOpenDialog.TabIndex = 11;
			this.bnFileOpenDialog.Text = "...";
			// 
			// bnEditFile
			// 
			this.bnEditFile.Location = new System.Drawing.Point(248, 184);
			this.bnEditFile.Name = "bnEditFile";
			this.bnEditFile.Size = new System.Drawing.Size(110, 20);
			this.bnEditFile.TabIndex = 12;
			this.bnEditFile.Text = "Edit File";
			this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
			// 
			// txtPhImbMin
			// 
			this.txtPhImbMin.BackColor = System.Drawing.SystemColors.Info;
			this.txtPhImbMin.Location = new System.Drawing.Point(8, 72);
			this.txtPhImbMin.Name = "txtPhImbMin";
			this.txtPhImbMin.TabIndex = 0;
			this.txtPhImbMin.Text = "";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(112, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "Phase Imbalance Start";
			// 
			// txtPhImbNumSegments
			// 
			this.txtPhImbNumSegments.BackColor = System.Drawing.SystemColors.Info;
			this.txtPhImbNumSegments.Location = new System.Drawing.Point(8, 8);
			this.txtPhImbNumSegments.Name = "txtPhImbNumSegments";
			this.txtPhImbNumSegments.TabIndex = 1;
			this.txtPhImbNumSegments.Text = "";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(112, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 15;
			this.label1.Text = "# Segments";
			// 
			// txtPhImbStep
			// 
			this.txtPhImbStep.BackColor = System.Drawing.SystemColors.Info;
			this.txtPhImbStep.Location = new System.Drawing.Point(8, 96);
			this.txtPhImbStep.Name = "txtPhImbStep";
			this.txtPhImbStep.TabIndex = 2;
			this.txtPhImbStep.Text = "";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(112, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 16;
			this.label2.Text = "Step Size";
			// 
			// txtIDcCorStep
			// 
			this.txtIDcCorStep.BackColor = System.Drawing.SystemColors.Info;
			this.txtIDcCorStep.Location = new System.Drawing.Point(240, 32);
			this.txtIDcCorStep.Name = "txtIDcCorStep";
			this.txtIDcCorStep.TabIndex = 5;
			this.txtIDcCorStep.Text = "";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(344, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 19;
			this.label3.Text = "I Step Size";
			// 
			// txtIDcCorMin
			// 
			this.txtIDcCorMin.BackColor = System.Drawing.SystemColors.Info;
			this.txtIDcCorMin.Location = new System.Drawing.Point(240, 8);
			this.txtIDcCorMin.Name = "txtIDcCorMin";
			this.txtIDcCorMin.TabIndex = 3;
			this.txtIDcCorMin.Text = "";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(344, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 16);
			this.label6.TabIndex = 17;
			this.label6.Text = "I DC Correction Start";
			// 
			// txtQDcCorStep
			// 
			this.txtQDcCorStep.BackColor = System.Drawing.SystemColors.Info;
			this.txtQDcCorStep.Location = new System.Drawing.Point(240, 96);
			this.txtQDcCorStep.Name = "txtQDcCorStep";
			this.txtQDcCorStep.TabIndex = 8;
			this.txtQDcCorStep.Text = "";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(344, 96);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(112, 16);
			this.label7.TabIndex = 22;
			this.label7.Text = "Q Step Size";
			// 
			// txtQDcCorMin
			// 
			this.txtQDcCorMin.BackColor = System.Drawing.SystemColors.Info;
			this.txtQDcCorMin.Location = new System.Drawing.Point(240, 72);
			this.txtQDcCorMin.Name = "txtQDcCorMin";
			this.txtQDcCorMin.TabIndex = 6;
			this.txtQDcCorMin.Text = "";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Location = new System.Drawing.Point(344, 72);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(112, 16);
			this.label9.TabIndex = 20;
			this.label9.Text = "Q DC Correction Start";
			// 
			// txtSegmentLength
			// 
			this.txtSegmentLength.BackColor = System.Drawing.SystemColors.Info;
			this.txtSegmentLength.Location = new System.Drawing.Point(240, 136);
			this.txtSegmentLength.Name = "txtSegmentLength";
			this.txtSegmentLength.TabIndex = 9;
			this.txtSegmentLength.Text = "";
			// 
			// label10
			// 
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Location = new System.Drawing.Point(344, 136);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(112, 16);
			this.label10.TabIndex = 23;
			this.label10.Text = "Segment Length";
			// 
			// label11
			// 
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label11.Location = new System.Drawing.Point(8, 168);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(112, 16);
			this.label11.TabIndex = 31;
			this.label11.Text = "Select File";
			// 
			// pageGSMTxRsbDcSweepFileGenerator
			// 
			this.Controls.Add(this.label11);
			this.Controls.Add(this.txtSegmentLength);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtQDcCorStep);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtQDcCorMin);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtIDcCorStep);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtIDcCorMin);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtPhImbStep);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtPhImbNumSegments);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtPhImbMin);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.bnEditFile);
			this.Controls.Add(this.bnFileOpenDialog);
			this.Controls.Add(this.bnGenerateFile);
			this.Controls.Add(this.txtFileName);
			this.Name = "pageGSMTxRsbDcSweepFileGenerator";
			this.Size = new System.Drawing.Size(464, 248);
			this.ResumeLayout(false);

		}
		#endregion

		private void bnEditFile_Click(object sender, System.EventArgs e)
		{
			// Launches Notepad with the file name text as its argument, without waiting for it to
			// exit. bnEditFile is wired to this handler in InitializeComponent and is not
			// registered in ctrlTable or any action.
			System.Diagnostics.Process.Start("notepad", this.txtFileName.Text);
		}
	}
}
