/*
 * Builds a panel that runs a GSM calibration command taking a single file name. Its Execute Cal
 * button first sets the FTM mode, then sends the path in txtFileName as a string. The "..." button
 * opens a file browser configured by a struct stored in its Tag, and Edit File opens the named
 * file in Notepad. The title, command name and description are virtual properties, so a derived
 * page can override just those three and reuse this layout and wiring. AddAction must be called
 * after construction before the cal and browse buttons do anything; Edit File is wired in
 * InitializeComponent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace QRCT.GUI
{

    public class pageGSMTxDACal : genericTestApi
    {

        private System.Windows.Forms.Button bnEditFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnFileOpen;
        private System.Windows.Forms.Button bnGSMTxDACal;
        private System.Windows.Forms.TextBox txtFileName;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public pageGSMTxDACal()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }


        /// <summary>
        /// These are read only inside AddAction, so an override takes effect when AddAction runs.
        /// </summary>
        protected virtual string calTitle => "GSM Tx DA Cal";
        protected virtual string calCommand => "QLIB_FTM_DA_CAL";
        protected virtual string calDescription => "Performs GSM Tx DA Calibration";

        public void AddAction(QMSL_FTM_MODE_ID modeID)
        {
            // Set FTM mode
            ftmValueData mode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction attachSetFtmAction = new ftmAction(this);
            attachSetFtmAction.addInput(mode);
            attachSetFtmAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

            this.testApiTitle = calTitle;

            //
            // Set Key input filed
            //
            ctrlTable.Add(txtFileName.Name, txtFileName);



            //
            // Set Execute GSM Cal Process
            //
            ftmAction exGSMCalAction = new ftmAction(this);
            exGSMCalAction.apiTestName = calCommand;

            // The path is the cal action's single input, packed as FTM_STRING.
            ftmCtrlData filename = new ftmCtrlData(this.txtFileName, FTMDATASIZE.FTM_STRING);
            exGSMCalAction.addInput(filename);
            exGSMCalAction.testBriefDesp = calDescription;

            //
            // Add Action to button
            //
            System.Collections.ArrayList ftmActionList = new System.Collections.ArrayList();
            ftmActionList.Add(attachSetFtmAction);
            ftmActionList.Add(exGSMCalAction);


            // The mode action is listed before the cal action handed to Actions2Button.
            Actions2Button(ftmActionList, this.bnGSMTxDACal);


            // Add Open Existing File Button 
            // First set BrowserWindowType
            OPEN_EXIST_FILE_STRUCT BrowserWindowType = new OPEN_EXIST_FILE_STRUCT();

            BrowserWindowType.checkFileExists = true;
            BrowserWindowType.txtBox = txtFileName;
            // The filter lists label|pattern pairs in OpenFileDialog style: text files first, then
            // all files.
            BrowserWindowType.filter = "Text files (*.txt)|*.txt|All files(*.*)|*.*";
            // This is a relative path, so where it points depends on the process's current
            // directory.
            BrowserWindowType.path = "..\\Databases\\QRCTSampleFiles";
            // Secondly, use tag to send variable to event handler
            bnFileOpen.Tag = BrowserWindowType;
            // This button's handler is subscribed here rather than in InitializeComponent, so
            // browsing does nothing until AddAction has run.
            bnFileOpen.Click += new System.EventHandler(this.OpenExistFile_OnClick);


        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnEditFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bnFileOpen = new System.Windows.Forms.Button();
            this.bnGSMTxDACal = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnEditFile
            // 
            this.bnEditFile.Location = new System.Drawing.Point(128, 56);
            this.bnEditFile.Name = "bnEditFile";
            this.bnEditFile.Size = new System.Drawing.Size(110, 20);
            this.bnEditFile.TabIndex = 9;
            this.bnEditFile.Text = "Edit File";
            this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "File Name";
            // 
            // bnFileOpen
            // 
            this.bnFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnFileOpen.Location = new System.Drawing.Point(216, 23);
            this.bnFileOpen.Name = "bnFileOpen";
            this.bnFileOpen.Size = new System.Drawing.Size(24, 23);
            this.bnFileOpen.TabIndex = 7;
            this.bnFileOpen.Text = "...";
            // 
            // bnGSMTxDACal
            // 
            this.bnGSMTxDACal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGSMTxDACal.Location = new System.Drawing.Point(8, 56);
            this.bnGSMTxDACal.Name = "bnGSMTxDACal";
            this.bnGSMTxDACal.Size = new System.Drawing.Size(110, 20);
            this.bnGSMTxDACal.TabIndex = 8;
            this.bnGSMTxDACal.Text = "Execute Cal";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(8, 24);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(200, 20);
            this.txtFileName.TabIndex = 6;
            this.txtFileName.Text = "";
            // 
            // pageGSMTxDACal
            // 
            this.Controls.Add(this.bnEditFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnFileOpen);
            this.Controls.Add(this.bnGSMTxDACal);
            this.Controls.Add(this.txtFileName);
            this.Name = "pageGSMTxDACal";
            this.Size = new System.Drawing.Size(248, 80);
            this.ResumeLayout(false);

        }
        #endregion

        private void bnEditFile_Click(object sender, System.EventArgs e)
        {
            // The path is wrapped in double quotes so one containing spaces reaches Notepad as a
            // single argument. The text is passed as typed, with no check that the file exists.
            System.Diagnostics.Process.Start("notepad", "\"" + this.txtFileName.Text + "\"");
        }
    }
}
