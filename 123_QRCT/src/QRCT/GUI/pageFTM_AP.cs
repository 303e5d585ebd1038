/*
 * Builds a WinForms test page that ties groups of text boxes, list boxes and buttons to named FTM
 * AP test-API calls for file transfer, directory and test listings, sequence selection and test
 * execution. The constructor lays out the controls, then each configure method builds one
 * ftmAction: it names the API, binds controls as inputs or outputs with a fixed FTM data size, and
 * hands the action to Actions2Button together with its button. Selection handlers on the two list
 * boxes copy a chosen entry into the text boxes that later actions read, so the result of one call
 * becomes the input of the next. A separate button converts a local results file to XML, renders
 * it to HTML through an XSL stylesheet under tempDirectory, and opens the output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QRCT.GUI.pages.FTM_AP;
using QRCT.IntfLayers;
using RALNOZA.QRCT.Technologies.MMI.Common;
using FTM_API_GENERIC = RALNOZA.QRCT.UI.Logs;
using System.IO;

using System.Diagnostics;
using System.Xml;

using System.Linq;

namespace QRCT.GUI
{
    /// <summary>
    /// Page layer over genericTestApi; every FTM call button on it is set up through the inherited
    /// Actions2Button, and only the list boxes and the view and convert buttons have handlers
    /// written here.
    /// </summary>
    public class pageFTM_AP : QRCT.GUI.genericTestApi
    {
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtFailCount;
        private System.Windows.Forms.TextBox textIsExecuting;
        private System.Windows.Forms.TextBox textFTMErrorCode;
        private System.Windows.Forms.Button bnSequencerStatus;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtWriteFileLocalName;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button bnWriteFile;
        private System.Windows.Forms.TextBox txtFTMAPWriteErrorCode;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button bnSaveSequence;
        private System.Windows.Forms.TextBox txtSaveSequenceError;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSaveSequeneFileName;
        private System.Windows.Forms.TextBox txtSaveSequenceFileFormatVer;
        private System.Windows.Forms.TextBox txtSaveSequenceFileUserVersion;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtWriteFileRemoteName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtReadFileRemote;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button bnReadFile;
        private System.Windows.Forms.TextBox txtFTMAPReadErrorCode;
        private System.Windows.Forms.TextBox txtReadFileLocal;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button bnFTMAPExecuteAllTests;
        private System.Windows.Forms.ListBox listAPDirectory;
        private System.Windows.Forms.Button bnDirListing;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtFTMAPClearErrorCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button bnFTMAPClearResult;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button bnFTMAPEraseFiles;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFTMAPEraseFilesErrorCode;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button bnFTMAPTestListToFile;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtFTMAPTestListToFileErrorCode;
        private System.Windows.Forms.TextBox txtFTMExeAllTestErrorCode;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtFTMAPSingleTestCase;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtFTMAPExeSingleTestErrorCode;
        private System.Windows.Forms.Button bnFTMAPExeSingleTest;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtFTMAPSelectSequenceFileErrorCode;
        private System.Windows.Forms.Button bnFTMAPSelectSequence;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtFTMAPSelectSequenceFile;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtFTMAPSelectSequenceNumTest;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListBox listTestList;
        private System.Windows.Forms.Button bnCopyToReadFile;
        private System.Windows.Forms.Button bnViewLocal;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtFTMAPSingleTestCaseWithWaitTimeOutOcurred;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtFTMAPSingleTestCaseWithWaitTestStatus;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtFTMAPSingleTestCaseWithWaitTimeOut;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtFTMAPSingleTestCaseWithWait;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtFTMAPExeSingleTestWithWaitErrorCode;
        private System.Windows.Forms.Button bnFTMAPExeSingleTestWithWait;

        /// <summary>
        /// Designer container; Dispose releases it only when it was created and disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Fixed local folder path, ending in a backslash, that is joined by plain concatenation to
        /// remote file names to form local read targets and the XML and HTML outputs of the .res
        /// conversion.
        /// </summary>
        private String tempDirectory = "c:\\Talvavan\\ELBERIA\\QRCT\\";

        /// <summary>
        /// InitializeComponent must run first: every configure method passes control fields to
        /// ftmCtrlData, and those fields are null until the designer code creates them.
        /// </summary>
        public pageFTM_AP()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            configureWriteFileToTarget();
            configureReadFileFromTarget();

            configureEraseFTMAPFiles();
            configureDirListingToFile();
            configureTestListToFile();
            configureExecuteAllTests();
            configureExecuteSingleTest();
            configureExecuteSingleTestWithWait();
            configureClearResult();
            configureQueryStatus();

            // Select-sequence setup runs last; none of the configure methods depends on another,
            // so their relative order has no effect on the bindings.
            configureSelectSequence();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if disposing managed resources; otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.bnSequencerStatus = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFailCount = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textIsExecuting = new System.Windows.Forms.TextBox();
            this.textFTMErrorCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtWriteFileRemoteName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.bnWriteFile = new System.Windows.Forms.Button();
            this.txtFTMAPWriteErrorCode = new System.Windows.Forms.TextBox();
            this.txtWriteFileLocalName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtSaveSequenceFileUserVersion = new System.Windows.Forms.TextBox();
            this.txtSaveSequenceFileFormatVer = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.bnSaveSequence = new System.Windows.Forms.Button();
            this.txtSaveSequenceError = new System.Windows.Forms.TextBox();
            this.txtSaveSequeneFileName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bnViewLocal = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtReadFileRemote = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.bnReadFile = new System.Windows.Forms.Button();
            this.txtFTMAPReadErrorCode = new System.Windows.Forms.TextBox();
            this.txtReadFileLocal = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.bnFTMAPExecuteAllTests = new System.Windows.Forms.Button();
            this.listAPDirectory = new System.Windows.Forms.ListBox();
            this.bnDirListing = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bnCopyToReadFile = new System.Windows.Forms.Button();
            this.txtFTMAPClearErrorCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.bnFTMAPClearResult = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.bnFTMAPEraseFiles = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFTMAPEraseFilesErrorCode = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.listTestList = new System.Windows.Forms.ListBox();
            this.bnFTMAPTestListToFile = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFTMAPTestListToFileErrorCode = new System.Windows.Forms.TextBox();
            this.txtFTMExeAllTestErrorCode = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtFTMAPSingleTestCase = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtFTMAPExeSingleTestErrorCode = new System.Windows.Forms.TextBox();
            this.bnFTMAPExeSingleTest = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtFTMAPSelectSequenceNumTest = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtFTMAPSelectSequenceFile = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtFTMAPSelectSequenceFileErrorCode = new System.Windows.Forms.TextBox();
            this.bnFTMAPSelectSequence = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtFTMAPSingleTestCaseWithWaitTimeOutOcurred = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtFTMAPSingleTestCaseWithWaitTestStatus = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtFTMAPSingleTestCaseWithWaitTimeOut = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtFTMAPSingleTestCaseWithWait = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtFTMAPExeSingleTestWithWaitErrorCode = new System.Windows.Forms.TextBox();
            this.bnFTMAPExeSingleTestWithWait = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnSequencerStatus
            // 
            this.bnSequencerStatus.Location = new System.Drawing.Point(16, 98);
            this.bnSequencerStatus.Name = "bnSequencerStatus";
            this.bnSequencerStatus.Size = new System.Drawing.Size(75, 23);
            this.bnSequencerStatus.TabIndex = 6;
            this.bnSequencerStatus.Text = "Get";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(128, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Error Code";
            // 
            // txtFailCount
            // 
            this.txtFailCount.Location = new System.Drawing.Point(16, 48);
            this.txtFailCount.Name = "txtFailCount";
            this.txtFailCount.ReadOnly = true;
            this.txtFailCount.Size = new System.Drawing.Size(100, 20);
            this.txtFailCount.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(128, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 3;
            this.label3.Text = "Fail Count";
            // 
            // textIsExecuting
            // 
            this.textIsExecuting.Location = new System.Drawing.Point(16, 72);
            this.textIsExecuting.Name = "textIsExecuting";
            this.textIsExecuting.ReadOnly = true;
            this.textIsExecuting.Size = new System.Drawing.Size(100, 20);
            this.textIsExecuting.TabIndex = 4;
            // 
            // textFTMErrorCode
            // 
            this.textFTMErrorCode.Location = new System.Drawing.Point(16, 24);
            this.textFTMErrorCode.Name = "textFTMErrorCode";
            this.textFTMErrorCode.ReadOnly = true;
            this.textFTMErrorCode.Size = new System.Drawing.Size(100, 20);
            this.textFTMErrorCode.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(128, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 5;
            this.label4.Text = "State";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bnSequencerStatus);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtFailCount);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textIsExecuting);
            this.groupBox2.Controls.Add(this.textFTMErrorCode);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(309, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(251, 140);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "MMI App Status";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label1);
            this.groupBox8.Controls.Add(this.txtWriteFileRemoteName);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Controls.Add(this.bnWriteFile);
            this.groupBox8.Controls.Add(this.txtFTMAPWriteErrorCode);
            this.groupBox8.Controls.Add(this.txtWriteFileLocalName);
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Location = new System.Drawing.Point(24, 179);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(264, 119);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Write File";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(184, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "Remote";
            // 
            // txtWriteFileRemoteName
            // 
            this.txtWriteFileRemoteName.Location = new System.Drawing.Point(24, 50);
            this.txtWriteFileRemoteName.Name = "txtWriteFileRemoteName";
            this.txtWriteFileRemoteName.Size = new System.Drawing.Size(152, 20);
            this.txtWriteFileRemoteName.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(184, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 23);
            this.label12.TabIndex = 1;
            this.label12.Text = "Local";
            // 
            // bnWriteFile
            // 
            this.bnWriteFile.Location = new System.Drawing.Point(176, 73);
            this.bnWriteFile.Name = "bnWriteFile";
            this.bnWriteFile.Size = new System.Drawing.Size(72, 24);
            this.bnWriteFile.TabIndex = 6;
            this.bnWriteFile.Text = "Write";
            // 
            // txtFTMAPWriteErrorCode
            // 
            this.txtFTMAPWriteErrorCode.Location = new System.Drawing.Point(24, 76);
            this.txtFTMAPWriteErrorCode.Name = "txtFTMAPWriteErrorCode";
            this.txtFTMAPWriteErrorCode.ReadOnly = true;
            this.txtFTMAPWriteErrorCode.Size = new System.Drawing.Size(72, 20);
            this.txtFTMAPWriteErrorCode.TabIndex = 4;
            // 
            // txtWriteFileLocalName
            // 
            this.txtWriteFileLocalName.Location = new System.Drawing.Point(24, 24);
            this.txtWriteFileLocalName.Name = "txtWriteFileLocalName";
            this.txtWriteFileLocalName.Size = new System.Drawing.Size(152, 20);
            this.txtWriteFileLocalName.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(104, 76);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 16);
            this.label13.TabIndex = 5;
            this.label13.Text = "Error Code";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(192, 40);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 32);
            this.label19.TabIndex = 44;
            this.label19.Text = "User Ver";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(72, 40);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(64, 24);
            this.label18.TabIndex = 43;
            this.label18.Text = "Format Ver";
            // 
            // txtSaveSequenceFileUserVersion
            // 
            this.txtSaveSequenceFileUserVersion.Location = new System.Drawing.Point(144, 42);
            this.txtSaveSequenceFileUserVersion.Name = "txtSaveSequenceFileUserVersion";
            this.txtSaveSequenceFileUserVersion.Size = new System.Drawing.Size(48, 20);
            this.txtSaveSequenceFileUserVersion.TabIndex = 42;
            // 
            // txtSaveSequenceFileFormatVer
            // 
            this.txtSaveSequenceFileFormatVer.Location = new System.Drawing.Point(24, 40);
            this.txtSaveSequenceFileFormatVer.Name = "txtSaveSequenceFileFormatVer";
            this.txtSaveSequenceFileFormatVer.Size = new System.Drawing.Size(40, 20);
            this.txtSaveSequenceFileFormatVer.TabIndex = 41;
            this.txtSaveSequenceFileFormatVer.Text = "1";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(184, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 23);
            this.label14.TabIndex = 36;
            this.label14.Text = "FileName";
            // 
            // bnSaveSequence
            // 
            this.bnSaveSequence.Location = new System.Drawing.Point(176, 72);
            this.bnSaveSequence.Name = "bnSaveSequence";
            this.bnSaveSequence.Size = new System.Drawing.Size(72, 24);
            this.bnSaveSequence.TabIndex = 34;
            this.bnSaveSequence.Text = "Save";
            // 
            // txtSaveSequenceError
            // 
            this.txtSaveSequenceError.Location = new System.Drawing.Point(24, 72);
            this.txtSaveSequenceError.Name = "txtSaveSequenceError";
            this.txtSaveSequenceError.ReadOnly = true;
            this.txtSaveSequenceError.Size = new System.Drawing.Size(72, 20);
            this.txtSaveSequenceError.TabIndex = 35;
            // 
            // txtSaveSequeneFileName
            // 
            this.txtSaveSequeneFileName.Location = new System.Drawing.Point(24, 16);
            this.txtSaveSequeneFileName.Name = "txtSaveSequeneFileName";
            this.txtSaveSequeneFileName.Size = new System.Drawing.Size(152, 20);
            this.txtSaveSequeneFileName.TabIndex = 33;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(104, 72);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 16);
            this.label15.TabIndex = 40;
            this.label15.Text = "Error Code";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnViewLocal);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtReadFileRemote);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.bnReadFile);
            this.groupBox1.Controls.Add(this.txtFTMAPReadErrorCode);
            this.groupBox1.Controls.Add(this.txtReadFileLocal);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new System.Drawing.Point(24, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 140);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Read File";
            // 
            // bnViewLocal
            // 
            this.bnViewLocal.Location = new System.Drawing.Point(69, 102);
            this.bnViewLocal.Name = "bnViewLocal";
            this.bnViewLocal.Size = new System.Drawing.Size(75, 23);
            this.bnViewLocal.TabIndex = 8;
            this.bnViewLocal.Text = "View Local";
            this.bnViewLocal.UseVisualStyleBackColor = true;
            this.bnViewLocal.Click += new System.EventHandler(this.bnViewLocal_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(150, 102);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(98, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = ".res to HTML";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ResToHTML_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(182, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 20);
            this.label7.TabIndex = 3;
            this.label7.Text = "Remote";
            // 
            // txtReadFileRemote
            // 
            this.txtReadFileRemote.Location = new System.Drawing.Point(24, 51);
            this.txtReadFileRemote.Name = "txtReadFileRemote";
            this.txtReadFileRemote.Size = new System.Drawing.Size(152, 20);
            this.txtReadFileRemote.TabIndex = 2;
            this.txtReadFileRemote.TextChanged += new System.EventHandler(this.txtReadFileRemote_TextChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(184, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 23);
            this.label8.TabIndex = 1;
            this.label8.Text = "Local";
            // 
            // bnReadFile
            // 
            this.bnReadFile.Location = new System.Drawing.Point(176, 72);
            this.bnReadFile.Name = "bnReadFile";
            this.bnReadFile.Size = new System.Drawing.Size(72, 24);
            this.bnReadFile.TabIndex = 6;
            this.bnReadFile.Text = "Read";
            // 
            // txtFTMAPReadErrorCode
            // 
            this.txtFTMAPReadErrorCode.Location = new System.Drawing.Point(24, 77);
            this.txtFTMAPReadErrorCode.Name = "txtFTMAPReadErrorCode";
            this.txtFTMAPReadErrorCode.ReadOnly = true;
            this.txtFTMAPReadErrorCode.Size = new System.Drawing.Size(72, 20);
            this.txtFTMAPReadErrorCode.TabIndex = 4;
            // 
            // txtReadFileLocal
            // 
            this.txtReadFileLocal.Location = new System.Drawing.Point(24, 24);
            this.txtReadFileLocal.Name = "txtReadFileLocal";
            this.txtReadFileLocal.Size = new System.Drawing.Size(152, 20);
            this.txtReadFileLocal.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(102, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 16);
            this.label9.TabIndex = 5;
            this.label9.Text = "Error Code";
            // 
            // bnFTMAPExecuteAllTests
            // 
            this.bnFTMAPExecuteAllTests.Location = new System.Drawing.Point(17, 24);
            this.bnFTMAPExecuteAllTests.Name = "bnFTMAPExecuteAllTests";
            this.bnFTMAPExecuteAllTests.Size = new System.Drawing.Size(75, 23);
            this.bnFTMAPExecuteAllTests.TabIndex = 3;
            this.bnFTMAPExecuteAllTests.Text = "Execute";
            this.bnFTMAPExecuteAllTests.UseVisualStyleBackColor = true;
            // 
            // listAPDirectory
            // 
            this.listAPDirectory.FormattingEnabled = true;
            this.listAPDirectory.Location = new System.Drawing.Point(24, 24);
            this.listAPDirectory.Name = "listAPDirectory";
            this.listAPDirectory.Size = new System.Drawing.Size(224, 134);
            this.listAPDirectory.TabIndex = 4;
            this.listAPDirectory.SelectedIndexChanged += new System.EventHandler(this.listAPDirectory_SelectedIndexChanged);
            // 
            // bnDirListing
            // 
            this.bnDirListing.Location = new System.Drawing.Point(26, 166);
            this.bnDirListing.Name = "bnDirListing";
            this.bnDirListing.Size = new System.Drawing.Size(75, 23);
            this.bnDirListing.TabIndex = 5;
            this.bnDirListing.Text = "Display";
            this.bnDirListing.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bnCopyToReadFile);
            this.groupBox3.Controls.Add(this.bnDirListing);
            this.groupBox3.Controls.Add(this.listAPDirectory);
            this.groupBox3.Location = new System.Drawing.Point(24, 362);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(264, 198);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "FTM AP Dir Listing";
            // 
            // bnCopyToReadFile
            // 
            this.bnCopyToReadFile.Location = new System.Drawing.Point(119, 166);
            this.bnCopyToReadFile.Name = "bnCopyToReadFile";
            this.bnCopyToReadFile.Size = new System.Drawing.Size(99, 23);
            this.bnCopyToReadFile.TabIndex = 6;
            this.bnCopyToReadFile.Text = "Copy to Seq";
            this.bnCopyToReadFile.UseVisualStyleBackColor = true;
            this.bnCopyToReadFile.Click += new System.EventHandler(this.bnCopyToReadFile_Click);
            // 
            // txtFTMAPClearErrorCode
            // 
            this.txtFTMAPClearErrorCode.Location = new System.Drawing.Point(107, 16);
            this.txtFTMAPClearErrorCode.Name = "txtFTMAPClearErrorCode";
            this.txtFTMAPClearErrorCode.ReadOnly = true;
            this.txtFTMAPClearErrorCode.Size = new System.Drawing.Size(60, 20);
            this.txtFTMAPClearErrorCode.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(173, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Error Code";
            // 
            // bnFTMAPClearResult
            // 
            this.bnFTMAPClearResult.Location = new System.Drawing.Point(16, 16);
            this.bnFTMAPClearResult.Name = "bnFTMAPClearResult";
            this.bnFTMAPClearResult.Size = new System.Drawing.Size(75, 23);
            this.bnFTMAPClearResult.TabIndex = 9;
            this.bnFTMAPClearResult.Text = "Clear";
            this.bnFTMAPClearResult.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.bnFTMAPClearResult);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.txtFTMAPClearErrorCode);
            this.groupBox4.Location = new System.Drawing.Point(309, 348);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(251, 50);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Clear Results";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.bnFTMAPEraseFiles);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.txtFTMAPEraseFilesErrorCode);
            this.groupBox5.Location = new System.Drawing.Point(24, 303);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(264, 53);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Erase All Files";
            // 
            // bnFTMAPEraseFiles
            // 
            this.bnFTMAPEraseFiles.Location = new System.Drawing.Point(24, 16);
            this.bnFTMAPEraseFiles.Name = "bnFTMAPEraseFiles";
            this.bnFTMAPEraseFiles.Size = new System.Drawing.Size(75, 23);
            this.bnFTMAPEraseFiles.TabIndex = 9;
            this.bnFTMAPEraseFiles.Text = "Erase";
            this.bnFTMAPEraseFiles.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(173, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 16);
            this.label6.TabIndex = 8;
            this.label6.Text = "Error Code";
            // 
            // txtFTMAPEraseFilesErrorCode
            // 
            this.txtFTMAPEraseFilesErrorCode.Location = new System.Drawing.Point(107, 19);
            this.txtFTMAPEraseFilesErrorCode.Name = "txtFTMAPEraseFilesErrorCode";
            this.txtFTMAPEraseFilesErrorCode.ReadOnly = true;
            this.txtFTMAPEraseFilesErrorCode.Size = new System.Drawing.Size(60, 20);
            this.txtFTMAPEraseFilesErrorCode.TabIndex = 7;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.listTestList);
            this.groupBox6.Controls.Add(this.bnFTMAPTestListToFile);
            this.groupBox6.Controls.Add(this.label10);
            this.groupBox6.Controls.Add(this.txtFTMAPTestListToFileErrorCode);
            this.groupBox6.Location = new System.Drawing.Point(584, 26);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(251, 223);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Test List To File";
            // 
            // listTestList
            // 
            this.listTestList.FormattingEnabled = true;
            this.listTestList.Location = new System.Drawing.Point(22, 24);
            this.listTestList.Name = "listTestList";
            this.listTestList.Size = new System.Drawing.Size(214, 147);
            this.listTestList.TabIndex = 10;
            this.listTestList.SelectedValueChanged += new System.EventHandler(this.listTestList_SelectedValueChanged);
            // 
            // bnFTMAPTestListToFile
            // 
            this.bnFTMAPTestListToFile.Location = new System.Drawing.Point(22, 177);
            this.bnFTMAPTestListToFile.Name = "bnFTMAPTestListToFile";
            this.bnFTMAPTestListToFile.Size = new System.Drawing.Size(75, 23);
            this.bnFTMAPTestListToFile.TabIndex = 9;
            this.bnFTMAPTestListToFile.Text = "Test List";
            this.bnFTMAPTestListToFile.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(179, 183);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 16);
            this.label10.TabIndex = 8;
            this.label10.Text = "Error Code";
            // 
            // txtFTMAPTestListToFileErrorCode
            // 
            this.txtFTMAPTestListToFileErrorCode.Location = new System.Drawing.Point(113, 180);
            this.txtFTMAPTestListToFileErrorCode.Name = "txtFTMAPTestListToFileErrorCode";
            this.txtFTMAPTestListToFileErrorCode.ReadOnly = true;
            this.txtFTMAPTestListToFileErrorCode.Size = new System.Drawing.Size(60, 20);
            this.txtFTMAPTestListToFileErrorCode.TabIndex = 7;
            // 
            // txtFTMExeAllTestErrorCode
            // 
            this.txtFTMExeAllTestErrorCode.Location = new System.Drawing.Point(108, 24);
            this.txtFTMExeAllTestErrorCode.Name = "txtFTMExeAllTestErrorCode";
            this.txtFTMExeAllTestErrorCode.ReadOnly = true;
            this.txtFTMExeAllTestErrorCode.Size = new System.Drawing.Size(60, 20);
            this.txtFTMExeAllTestErrorCode.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(174, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 16);
            this.label11.TabIndex = 14;
            this.label11.Text = "Error Code";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label11);
            this.groupBox7.Controls.Add(this.txtFTMExeAllTestErrorCode);
            this.groupBox7.Controls.Add(this.bnFTMAPExecuteAllTests);
            this.groupBox7.Location = new System.Drawing.Point(309, 188);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(251, 61);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "All Tests";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label20);
            this.groupBox9.Controls.Add(this.txtFTMAPSingleTestCase);
            this.groupBox9.Controls.Add(this.label16);
            this.groupBox9.Controls.Add(this.txtFTMAPExeSingleTestErrorCode);
            this.groupBox9.Controls.Add(this.bnFTMAPExeSingleTest);
            this.groupBox9.Location = new System.Drawing.Point(309, 260);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(251, 82);
            this.groupBox9.TabIndex = 16;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Single Test";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(174, 22);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(64, 16);
            this.label20.TabIndex = 16;
            this.label20.Text = "Test Case";
            // 
            // txtFTMAPSingleTestCase
            // 
            this.txtFTMAPSingleTestCase.Location = new System.Drawing.Point(17, 19);
            this.txtFTMAPSingleTestCase.Name = "txtFTMAPSingleTestCase";
            this.txtFTMAPSingleTestCase.Size = new System.Drawing.Size(151, 20);
            this.txtFTMAPSingleTestCase.TabIndex = 15;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(174, 50);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 16);
            this.label16.TabIndex = 14;
            this.label16.Text = "Error Code";
            // 
            // txtFTMAPExeSingleTestErrorCode
            // 
            this.txtFTMAPExeSingleTestErrorCode.Location = new System.Drawing.Point(108, 48);
            this.txtFTMAPExeSingleTestErrorCode.Name = "txtFTMAPExeSingleTestErrorCode";
            this.txtFTMAPExeSingleTestErrorCode.ReadOnly = true;
            this.txtFTMAPExeSingleTestErrorCode.Size = new System.Drawing.Size(60, 20);
            this.txtFTMAPExeSingleTestErrorCode.TabIndex = 13;
            // 
            // bnFTMAPExeSingleTest
            // 
            this.bnFTMAPExeSingleTest.Location = new System.Drawing.Point(17, 45);
            this.bnFTMAPExeSingleTest.Name = "bnFTMAPExeSingleTest";
            this.bnFTMAPExeSingleTest.Size = new System.Drawing.Size(75, 23);
            this.bnFTMAPExeSingleTest.TabIndex = 3;
            this.bnFTMAPExeSingleTest.Text = "Execute";
            this.bnFTMAPExeSingleTest.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label22);
            this.groupBox10.Controls.Add(this.txtFTMAPSelectSequenceNumTest);
            this.groupBox10.Controls.Add(this.label21);
            this.groupBox10.Controls.Add(this.txtFTMAPSelectSequenceFile);
            this.groupBox10.Controls.Add(this.label17);
            this.groupBox10.Controls.Add(this.txtFTMAPSelectSequenceFileErrorCode);
            this.groupBox10.Controls.Add(this.bnFTMAPSelectSequence);
            this.groupBox10.Location = new System.Drawing.Point(309, 411);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(251, 140);
            this.groupBox10.TabIndex = 17;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Select Sequence";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(82, 99);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(64, 16);
            this.label22.TabIndex = 19;
            this.label22.Text = "Num Test";
            // 
            // txtFTMAPSelectSequenceNumTest
            // 
            this.txtFTMAPSelectSequenceNumTest.Location = new System.Drawing.Point(16, 99);
            this.txtFTMAPSelectSequenceNumTest.Name = "txtFTMAPSelectSequenceNumTest";
            this.txtFTMAPSelectSequenceNumTest.ReadOnly = true;
            this.txtFTMAPSelectSequenceNumTest.Size = new System.Drawing.Size(60, 20);
            this.txtFTMAPSelectSequenceNumTest.TabIndex = 18;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(173, 18);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 16);
            this.label21.TabIndex = 17;
            this.label21.Text = "Seq File";
            // 
            // txtFTMAPSelectSequenceFile
            // 
            this.txtFTMAPSelectSequenceFile.Location = new System.Drawing.Point(16, 18);
            this.txtFTMAPSelectSequenceFile.Name = "txtFTMAPSelectSequenceFile";
            this.txtFTMAPSelectSequenceFile.Size = new System.Drawing.Size(151, 20);
            this.txtFTMAPSelectSequenceFile.TabIndex = 15;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(82, 73);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(64, 16);
            this.label17.TabIndex = 14;
            this.label17.Text = "Error Code";
            // 
            // txtFTMAPSelectSequenceFileErrorCode
            // 
            this.txtFTMAPSelectSequenceFileErrorCode.Location = new System.Drawing.Point(16, 73);
            this.txtFTMAPSelectSequenceFileErrorCode.Name = "txtFTMAPSelectSequenceFileErrorCode";
            this.txtFTMAPSelectSequenceFileErrorCode.ReadOnly = true;
            this.txtFTMAPSelectSequenceFileErrorCode.Size = new System.Drawing.Size(60, 20);
            this.txtFTMAPSelectSequenceFileErrorCode.TabIndex = 13;
            // 
            // bnFTMAPSelectSequence
            // 
            this.bnFTMAPSelectSequence.Location = new System.Drawing.Point(16, 44);
            this.bnFTMAPSelectSequence.Name = "bnFTMAPSelectSequence";
            this.bnFTMAPSelectSequence.Size = new System.Drawing.Size(75, 23);
            this.bnFTMAPSelectSequence.TabIndex = 3;
            this.bnFTMAPSelectSequence.Text = "Select";
            this.bnFTMAPSelectSequence.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label27);
            this.groupBox11.Controls.Add(this.txtFTMAPSingleTestCaseWithWaitTimeOutOcurred);
            this.groupBox11.Controls.Add(this.label26);
            this.groupBox11.Controls.Add(this.txtFTMAPSingleTestCaseWithWaitTestStatus);
            this.groupBox11.Controls.Add(this.label25);
            this.groupBox11.Controls.Add(this.txtFTMAPSingleTestCaseWithWaitTimeOut);
            this.groupBox11.Controls.Add(this.label23);
            this.groupBox11.Controls.Add(this.txtFTMAPSingleTestCaseWithWait);
            this.groupBox11.Controls.Add(this.label24);
            this.groupBox11.Controls.Add(this.txtFTMAPExeSingleTestWithWaitErrorCode);
            this.groupBox11.Controls.Add(this.bnFTMAPExeSingleTestWithWait);
            this.groupBox11.Location = new System.Drawing.Point(584, 260);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(251, 218);
            this.groupBox11.TabIndex = 18;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Single Test With Wait";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(105, 137);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(64, 16);
            this.label27.TabIndex = 22;
            this.label27.Text = "Time out";
            // 
            // txtFTMAPSingleTestCaseWithWaitTimeOutOcurred
            // 
            this.txtFTMAPSingleTestCaseWithWaitTimeOutOcurred.Location = new System.Drawing.Point(17, 133);
            this.txtFTMAPSingleTestCaseWithWaitTimeOutOcurred.Name = "txtFTMAPSingleTestCaseWithWaitTimeOutOcurred";
            this.txtFTMAPSingleTestCaseWithWaitTimeOutOcurred.ReadOnly = true;
            this.txtFTMAPSingleTestCaseWithWaitTimeOutOcurred.Size = new System.Drawing.Size(80, 20);
            this.txtFTMAPSingleTestCaseWithWaitTimeOutOcurred.TabIndex = 21;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(105, 111);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(64, 16);
            this.label26.TabIndex = 20;
            this.label26.Text = "Test Status";
            // 
            // txtFTMAPSingleTestCaseWithWaitTestStatus
            // 
            this.txtFTMAPSingleTestCaseWithWaitTestStatus.Location = new System.Drawing.Point(17, 107);
            this.txtFTMAPSingleTestCaseWithWaitTestStatus.Name = "txtFTMAPSingleTestCaseWithWaitTestStatus";
            this.txtFTMAPSingleTestCaseWithWaitTestStatus.ReadOnly = true;
            this.txtFTMAPSingleTestCaseWithWaitTestStatus.Size = new System.Drawing.Size(80, 20);
            this.txtFTMAPSingleTestCaseWithWaitTestStatus.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(105, 81);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(64, 16);
            this.label25.TabIndex = 18;
            this.label25.Text = "Timeout (s)";
            // 
            // txtFTMAPSingleTestCaseWithWaitTimeOut
            // 
            this.txtFTMAPSingleTestCaseWithWaitTimeOut.Location = new System.Drawing.Point(17, 77);
            this.txtFTMAPSingleTestCaseWithWaitTimeOut.Name = "txtFTMAPSingleTestCaseWithWaitTimeOut";
            this.txtFTMAPSingleTestCaseWithWaitTimeOut.Size = new System.Drawing.Size(80, 20);
            this.txtFTMAPSingleTestCaseWithWaitTimeOut.TabIndex = 17;
            this.txtFTMAPSingleTestCaseWithWaitTimeOut.Text = "10";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(174, 22);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(64, 16);
            this.label23.TabIndex = 16;
            this.label23.Text = "Test Case";
            // 
            // txtFTMAPSingleTestCaseWithWait
            // 
            this.txtFTMAPSingleTestCaseWithWait.Location = new System.Drawing.Point(17, 19);
            this.txtFTMAPSingleTestCaseWithWait.Name = "txtFTMAPSingleTestCaseWithWait";
            this.txtFTMAPSingleTestCaseWithWait.Size = new System.Drawing.Size(151, 20);
            this.txtFTMAPSingleTestCaseWithWait.TabIndex = 15;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(174, 50);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(64, 16);
            this.label24.TabIndex = 14;
            this.label24.Text = "Error Code";
            // 
            // txtFTMAPExeSingleTestWithWaitErrorCode
            // 
            this.txtFTMAPExeSingleTestWithWaitErrorCode.Location = new System.Drawing.Point(108, 48);
            this.txtFTMAPExeSingleTestWithWaitErrorCode.Name = "txtFTMAPExeSingleTestWithWaitErrorCode";
            this.txtFTMAPExeSingleTestWithWaitErrorCode.ReadOnly = true;
            this.txtFTMAPExeSingleTestWithWaitErrorCode.Size = new System.Drawing.Size(60, 20);
            this.txtFTMAPExeSingleTestWithWaitErrorCode.TabIndex = 13;
            // 
            // bnFTMAPExeSingleTestWithWait
            // 
            this.bnFTMAPExeSingleTestWithWait.Location = new System.Drawing.Point(17, 48);
            this.bnFTMAPExeSingleTestWithWait.Name = "bnFTMAPExeSingleTestWithWait";
            this.bnFTMAPExeSingleTestWithWait.Size = new System.Drawing.Size(75, 23);
            this.bnFTMAPExeSingleTestWithWait.TabIndex = 3;
            this.bnFTMAPExeSingleTestWithWait.Text = "Execute";
            this.bnFTMAPExeSingleTestWithWait.UseVisualStyleBackColor = true;
            // 
            // pageFTM_AP
            // 
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox2);
            this.Name = "pageFTM_AP";
            this.Size = new System.Drawing.Size(835, 656);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Binds the Get button to the app status query, which has no inputs and three outputs:
        /// error code, execution state and fail count.
        /// </summary>
        private void configureQueryStatus()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_TEST_APP_STATUS";
            action.testBriefDesp = "MMI App Status";

            // Output sizes differ per field: a 16-bit unsigned error code, an 8-bit state flag and
            // a 32-bit unsigned fail count, shown in the three read-only boxes in that order.
            ftmCtrlData errorCode = new ftmCtrlData(textFTMErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);
            ftmCtrlData IsExecuting = new ftmCtrlData(textIsExecuting, FTM_API_GENERIC.FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData failCount = new ftmCtrlData(txtFailCount, FTM_API_GENERIC.FTMDATASIZE.FTM_UINT);

            action.addOutput(errorCode);
            action.addOutput(IsExecuting);
            action.addOutput(failCount);

            ArrayList actions = new ArrayList();
            actions.Add(action);
            // bnSequencerStatus gets no Click handler in InitializeComponent; this call is the
            // only place in the class that connects it to an action.
            Actions2Button(actions, bnSequencerStatus);
        }

        /// <summary>
        /// Sends a local file to the target; both file names are taken as strings from the text
        /// boxes and the returned error code is shown as a 16-bit value.
        /// </summary>
        private void configureWriteFileToTarget()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_WRITE_FILE";
            action.testBriefDesp = "Write File to target";

            // Inputs are added remote name first, then local name, the reverse of the on-screen
            // order where the local box sits above the remote one.
            ftmCtrlData input1 = new ftmCtrlData(txtWriteFileRemoteName, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            ftmCtrlData input2 = new ftmCtrlData(txtWriteFileLocalName, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            ftmCtrlData output1 = new ftmCtrlData(txtFTMAPWriteErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);

            action.addInput(input1);
            action.addInput(input2);
            action.addOutput(output1);

            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnWriteFile);
        }

        /// <summary>
        /// Copies a file from the target to the local path; the two name boxes are usually filled
        /// by listAPDirectory_SelectedIndexChanged, and the resulting local file is what View Local
        /// and the .res conversion open.
        /// </summary>
        private void configureReadFileFromTarget()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_READ_FILE";
            action.testBriefDesp = "Read file from target";

            // Same remote-then-local input order as the write action.
            ftmCtrlData input1 = new ftmCtrlData(txtReadFileRemote, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            ftmCtrlData input2 = new ftmCtrlData(txtReadFileLocal, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            ftmCtrlData output1 = new ftmCtrlData(txtFTMAPReadErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);

            action.addInput(input1);
            action.addInput(input2);
            action.addOutput(output1);

            ArrayList actions = new ArrayList();
            actions.Add(action);
            Actions2Button(actions, bnReadFile);
        }

        /// <summary>
        /// No inputs: the call runs whatever the target runs for all tests, and only its 16-bit
        /// error code comes back.
        /// </summary>
        private void configureExecuteAllTests()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_EXECUTE_ALL_TESTS";
            action.testBriefDesp = "Execute All Tests";

            ftmCtrlData output1 = new ftmCtrlData(txtFTMExeAllTestErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);
            action.addOutput(output1);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            Actions2Button(actions, bnFTMAPExecuteAllTests);
        }


        /// <summary>
        /// Runs one named test case taken from txtFTMAPSingleTestCase, which
        /// listTestList_SelectedValueChanged fills when a test is picked from the test list.
        /// </summary>
        private void configureExecuteSingleTest()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_EXECUTE_SINGLE_TEST";
            action.testBriefDesp = "Execute Single Test";

            ftmCtrlData input1 = new ftmCtrlData(txtFTMAPSingleTestCase, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            ftmCtrlData output1 = new ftmCtrlData(txtFTMAPExeSingleTestErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);

            action.addInput(input1);
            action.addOutput(output1);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            this.Actions2Button(actions, bnFTMAPExeSingleTest);
        }

        /// <summary>
        /// Like the single-test action, but with a timeout input and two extra outputs: test status
        /// and a timeout-occurred flag.
        /// </summary>
        private void configureExecuteSingleTestWithWait()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_EXECUTE_SINGLE_TEST_WithWait";
            action.testBriefDesp = "Execute Single Test With Wait";

            ftmCtrlData input1 = new ftmCtrlData(txtFTMAPSingleTestCaseWithWait, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            // The timeout box defaults to "10" and is labelled in seconds; it is sent as a 16-bit
            // unsigned value, so its text must fit that range.
            ftmCtrlData input2 = new ftmCtrlData(txtFTMAPSingleTestCaseWithWaitTimeOut, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);
            ftmCtrlData output1 = new ftmCtrlData(txtFTMAPExeSingleTestWithWaitErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);
            // Outputs are bound in order: error code (16-bit), test status (unsigned long) and
            // timeout-occurred flag (8-bit).
            ftmCtrlData output2 = new ftmCtrlData(txtFTMAPSingleTestCaseWithWaitTestStatus, FTM_API_GENERIC.FTMDATASIZE.FTM_ULONG);
            ftmCtrlData output3 = new ftmCtrlData(txtFTMAPSingleTestCaseWithWaitTimeOutOcurred, FTM_API_GENERIC.FTMDATASIZE.FTM_UCHAR);

            action.addInput(input1);
            action.addInput(input2);
            action.addOutput(output1);
            action.addOutput(output2);
            action.addOutput(output3);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            this.Actions2Button(actions, bnFTMAPExeSingleTestWithWait);
        }

        /// <summary>
        /// Clears stored test results on the target; only the 16-bit error code is shown.
        /// </summary>
        private void configureClearResult()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_CLEAR_RESULTS";
            action.testBriefDesp = "Clear Result";

            ftmCtrlData output1 = new ftmCtrlData(txtFTMAPClearErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);
            action.addOutput(output1);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            Actions2Button(actions, bnFTMAPClearResult);
        }

        /// <summary>
        /// The single output is bound to listTestList instead of a text box, so the returned string
        /// data lands in the list whose selection feeds both single-test case boxes.
        /// </summary>
        private void configureTestListToFile()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_TEST_LIST_TO_FILE";
            action.testBriefDesp = "Test List To File";

            ftmCtrlData output1 = new ftmCtrlData(listTestList, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            action.addOutput(output1);

            ArrayList actions = new ArrayList();
            actions.Add(action);
           
            Actions2Button(actions, bnFTMAPTestListToFile);
        }

        /// <summary>
        /// Output goes to listAPDirectory; its entries then drive the read-file names through the
        /// selection handler and the Select Sequence box through Copy to Seq.
        /// </summary>
        private void configureDirListingToFile()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_DIR_TO_FILE";
            action.testBriefDesp = "MMI App Status";

            ftmCtrlData output1 = new ftmCtrlData(listAPDirectory, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            action.addOutput(output1);

            ArrayList actions = new ArrayList();
            actions.Add(action);
          
            Actions2Button(actions, bnDirListing);
        }

        /// <summary>
        /// Takes no inputs; the brief description states that it erases every file in the FTM_AP
        /// directory, and only a 16-bit error code comes back.
        /// </summary>
        private void configureEraseFTMAPFiles()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_ERASE_ALL_FILES";
            action.testBriefDesp = "Erase all files in FTM_AP directory";

            ftmCtrlData output1 = new ftmCtrlData(txtFTMAPEraseFilesErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);
            action.addOutput(output1);

            ArrayList actions = new ArrayList();
            actions.Add(action);
          
            Actions2Button(actions, bnFTMAPEraseFiles);
        }

        /// <summary>
        /// Selects a sequence file by name and returns both an error code and the number of tests,
        /// each as a 16-bit unsigned value.
        /// </summary>
        private void configureSelectSequence()
        {
            ftmAction action = new ftmAction(this);

            action.apiTestName = "QLIB_FTM_AP_SELECT_SEQUENCE";
            action.testBriefDesp = "Execute Single Test";

            ftmCtrlData input1 = new ftmCtrlData(txtFTMAPSelectSequenceFile, FTM_API_GENERIC.FTMDATASIZE.FTM_STRING);
            ftmCtrlData output1 = new ftmCtrlData(txtFTMAPSelectSequenceFileErrorCode, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);
            ftmCtrlData output2 = new ftmCtrlData(txtFTMAPSelectSequenceNumTest, FTM_API_GENERIC.FTMDATASIZE.FTM_USHORT);
            action.addInput(input1);
            action.addOutput(output1);
            action.addOutput(output2);

            ArrayList actions = new ArrayList();
            actions.Add(action);

            Actions2Button(actions, bnFTMAPSelectSequence);
        }

        /// <summary>
        /// Turns the read-back local results file into HTML in three steps: a ResToSUITEXml
        /// transform to suite XML, an XSLT pass over that XML, then opening the HTML.
        /// </summary>
        private void ResToHTML_Click(object sender, System.EventArgs e)
        {
            // Checked first so that neither output path is built nor a file written when the local
            // source is absent; the handler shows a message and returns.
            if (!File.Exists(txtReadFileLocal.Text))
            {
                MessageBox.Show(txtReadFileLocal.Text + " can't be found!");
                return;
            }

            ResToSUITEXml transformer = new ResToSUITEXml();
            // Output names come from the remote name, not the local one: for a remote name "r.res"
            // the files are tempDirectory + "r.res.xml" and tempDirectory + "r.res.html".
            string suite_xml = tempDirectory + txtReadFileRemote.Text + ".xml";
            string outputFile = tempDirectory + txtReadFileRemote.Text + ".html";

            // The intermediate XML is written before the stylesheet check below, so a missing
            // stylesheet still leaves that XML file in tempDirectory.
            transformer.Transform_MMIResIni_To_SuiteXML(txtReadFileLocal.Text, suite_xml);
            // The stylesheet is found in a databases folder beside the folder the application
            // started from, via the ".." step.
            string ssFile = Application.StartupPath + "\\..\\databases\\HTML_ELBERIA_Combined.xsl";

            if (!File.Exists(ssFile))
            {
                MessageBox.Show(ssFile + " can't be found!");
                return;
            }
            // The compiled transform reads suite_xml from disk, so it relies on the conversion
            // above having written it at that exact path.
            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();

            //Load the style sheet.
            xslt.Load(ssFile);

            //Execute the transform and output the results to a file.
            xslt.Transform(suite_xml, outputFile);

            //Open the html file in the default browser
            ViewFile(outputFile);
        }

        /// <summary>
        /// Opens a file by starting a process on its name alone; what program shows it depends on
        /// how the system starts that file type. An empty name skips the start.
        /// </summary>
        private void ViewFile(String fileName)
        {
            if (fileName.Length > 0)
            {
                Process explore = new Process();
                explore.StartInfo.FileName = fileName;
                explore.Start();
            }
        }

        /// <summary>
        /// Despite the name, copies the selected directory entry into the Select Sequence file box,
        /// not the read-file boxes; nothing happens when no item is selected (index -1).
        /// </summary>
        private void bnCopyToReadFile_Click(object sender, System.EventArgs e)
        {
            if (this.listAPDirectory.SelectedIndex != -1)
            {
                this.txtFTMAPSelectSequenceFile.Text = this.listAPDirectory.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Fills both the plain and with-wait single-test case boxes from one selection, so either
        /// Execute button runs the picked test.
        /// </summary>
        private void listTestList_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (this.listTestList.SelectedIndex != -1)
            {
                this.txtFTMAPSingleTestCase.Text = this.listTestList.SelectedItem.ToString();
                this.txtFTMAPSingleTestCaseWithWait.Text = this.listTestList.SelectedItem.ToString();
            }
        }
        /// <summary>
        /// Selecting a directory entry prepares a read: the remote box gets the entry and the local
        /// box becomes tempDirectory followed by that same name.
        /// </summary>
        private void listAPDirectory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listAPDirectory.SelectedIndex != -1)
            {
                this.txtReadFileRemote.Text = this.listAPDirectory.SelectedItem.ToString();
                // The local box is set to the folder first and then appended to, instead of being
                // built in one step; the final text is the same concatenation.
                this.txtReadFileLocal.Text = tempDirectory;
                this.txtReadFileLocal.Text += this.txtReadFileRemote.Text;
            }
        }

        /// <summary>
        /// Opens whatever path is in the local read box, typically the file just read back; an
        /// empty box does nothing.
        /// </summary>
        private void bnViewLocal_Click(object sender, System.EventArgs e)
        {
            ViewFile(this.txtReadFileLocal.Text);
        }
        private void txtReadFileRemote_TextChanged(object sender, System.EventArgs e)
        {

        }
    }
}
