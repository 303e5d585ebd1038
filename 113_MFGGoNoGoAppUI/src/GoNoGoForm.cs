/*
 * Runs a Windows Forms front end that drives an external automated test application through its
 * automation Application object. The operator picks an .xtt tree file; the form launches the
 * application or reuses it, binds to events of its active document, asks for a unit serial number
 * and starts a GoNoGo run. Document events flow back into OnUnitStart, ActiveDocument_TestDone and
 * ActiveDocument_GoNoGoDone, which update a large status label and three list views of counts,
 * times and unit information. Handlers may arrive off the UI thread, so most display methods
 * re-post themselves with BeginInvoke. Counters, times and flags are form fields shared by these
 * handlers and reset whenever a new tree loads.
 */
namespace MFG_GoNoGoApp.UI
{
    using RALNOZA.QSPRAutomationInterface;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Net;
	using System.Threading;
	using System.Xml;
	using System.Windows.Forms;
	using System.IO;
    using RenroNix.UI;
	


	public class GoNoGoForm : Form
	{
		private IContainer components;
		private Button buttonQuit;
		private Label labelTestStatus;
        /// <summary>
        /// Path of the tree that was last opened with an active document. XmlTreeName compares
        /// against it to decide whether a reload is needed.
        /// </summary>
        private string currentXMLTreeName = "";
        /// <summary>
        /// Filled from the serial number dialog in BeginGoNoGoSequence, and again from the SN
        /// global variable in DisplayTestInfo.
        /// </summary>
        private string serialNumber = "";
        private string testerID = "";
        /// <summary>
        /// Pixel widths of the label column and the value column that InitListView gives each of
        /// the three list views.
        /// </summary>
        private int COLUMN_TEST_STATUS = 140;
        private int COLUMN_TEST_STATUS_VALUE = 80;
        private int COLUMN_TEST_TIME = 140;
        private int COLUMN_TEST_TIME_VALUE = 80;
        private int COLUMN_TEST_INFO = 120;
        private int COLUMN_TEST_INFO_VALUE = 160;
        /// <summary>
        /// Font size and family that InitListView applies to every list view.
        /// </summary>
        private float ITEM_FONT_SIZE = 12F;
        private string ITEM_FONT_STYLE = "Times New Roman";
        private Color LISTVIEW_BACKCOLOR = Color.LightGray;
        /// <summary>
        /// Holds the current display language. Every caption and row label is looked up through
        /// GetData on this object, and UpdateTextInfo toggles it.
        /// </summary>
        private LanguageDetails currentLang = new LanguageDetails();

        // This boolean allows control to performing realtime updates.  When services
		// are created for this app it can be set to true or false.
        private bool realTimeUpdate = true;

        /// <summary>
        /// Time since startTime while a run is active, otherwise 00:00. The fraction is cut at the
        /// dot, and the hours part is dropped when it is "00". For example, 1 minute 5.3 seconds
        /// formats as "00:01:05.3000000", which becomes "00:01:05" and then "01:05". The setter
        /// discards its value.
        /// </summary>
        public string ElapsedTime
        {
            get
            {
                if (!GoNoGoRunning)
                    return "00:00";
                TimeSpan aTime = DateTime.Now - startTime;
                string aString = aTime.ToString().Split('.')[0];
                string[] aArr = aString.Split(':');
                if (aArr[0] == "00")
                {
                    aString = aArr[1] + ":" + aArr[2];
                }
                return aString;
            }
            set { }
        }

        /// <summary>
        /// Set true by OnUnitStart and false at the end of OnUnitStop. ElapsedTime reads it.
        /// </summary>
        public bool GoNoGoRunning
        {
            get
            {
                return this.isGoNoGoRunning;
            }
            set
            {
                this.isGoNoGoRunning = value;
            }
        }

        private Button buttonStart;
        private CheckBox checkBoxStartNextUnitImmediately;
        private GroupBox groupBox1;
        private GroupBox groupBoxUserControl;
        private GroupBox groupBox2;
        private GroupBox groupBoxTestInformation;
        private ListView listViewTestStatus;
        private ColumnHeader columnHeaderValue;
        private ListView listViewTestTime;
        private ColumnHeader columnHeader1;
        private ListView listViewTestInfo;
        private ColumnHeader columnHeader2;
        private CheckBox checkBoxRetest;
        private PictureBox ProductImage;

        /// <summary>
        /// Pass and fail counters for the current tree. LoadTree resets them, and so does the first
        /// unit start after the retest box is toggled. DisplayTestStatus shows them together with
        /// the pass rate.
        /// </summary>
        private int passedCount;
        private int failedUnknownCount;
		
		private int testCount;

		/// <summary>
		/// startTime is stamped by OnUnitStart. stopTime is stamped by DisplayTestTime when the
		/// unit ends.
		/// </summary>
		private DateTime startTime;
		private DateTime stopTime;
		
		private string xmlTreeName;

		/// <summary>
		/// totalTestTime sums every unit that DisplayTestTime measures, while totalPassedTestTime
		/// sums only passing units. averageTestTime is derived from the passed total and
		/// passedCount.
		/// </summary>
		private TimeSpan totalTestTime;
		private TimeSpan totalPassedTestTime;
		private TimeSpan averageTestTime;

		/// <summary>
		/// Set by QuitGoNoGoSequence from the XTTStop result. While it is true, UnitPassed and
		/// UnitFailed do not start the next unit automatically.
		/// </summary>
		private bool quitUnitTest;
		/// <summary>
		/// True only for a unit that passed, so that DisplayTestTime adds that unit's time to the
		/// passed total and the average.
		/// </summary>
		private bool passFailFlag;
        /// <summary>
        /// Set when a failure comes from a tree whose TreeType is IgnoreSession. OnUnitStop then
        /// skips the time and count updates and shows the status in magenta.
        /// </summary>
        private bool ignoreSessionFlag;
		/// <summary>
		/// Set when any finished test name contains "SFIS". It makes an IgnoreSession failure show
		/// "SFIS Fail" instead of "Warning".
		/// </summary>
		private bool sfisTestFlag;
        /// <summary>
        /// Set whenever the retest box is toggled. The next OnUnitStart clears all statistics once
        /// and resets this flag.
        /// </summary>
        private bool retestFlagChanged;
		private ProgressBar pbGoNoGoProgress;
    	/// <summary>
    	/// Last value of the GONOGO_RUNNING global variable read by CheckGoNoGoIsNotRunning, kept
    	/// so the check after its polling loop can see it.
    	/// </summary>
    	private string gonogoRunning;

        //Qsprautomation
        private RALNOZA.QSPRAutomationInterface.Application qsprApplication;

        private bool isGoNoGoRunning;
        /// <summary>
        /// Read from the tree file by GetTesterConfigFileName after each successful open. It stays
        /// null until a tree has opened, which btnEditConfig_Click checks for.
        /// </summary>
        private string currentTesterConfigFileName;
        private PictureBox pbCycle;
        private Button btnEditConfig;
        private Button btnSwitchLang;
        private TextBox txtTreeFile;
        private Label lblTreeFile;
        private Button btnBrowseTreeFile;
        private CheckBox cb_MinQPSR;

        /// <summary>
        /// Delegate types that let each display method re-post itself to the UI thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void DisplayTestInfo_Delegate();
        private delegate void DisplayTestStatus_Delegate();
        private delegate void DisplayTestTime_Delegate();
        private delegate void InitTestInfo_Delegate();
        private delegate void InitTestStatus_Delegate();
        private delegate void InitTestTime_Delegate();
        private delegate void OnUnitStart_Delegate(int testCount);
        private delegate void OnUnitStop_Delegate(string status);
        private delegate void UpdateTextInfo_Delegate();
        
        //Properties
        
        public string CurrentTesterConfigFileName
        {
            get { return currentTesterConfigFileName; }
            set { currentTesterConfigFileName = value; }
        }

        
		/// <summary>
		/// Setting a path that differs from currentXMLTreeName loads the tree. currentXMLTreeName
		/// changes only after a document opens, so after a failed open, setting the same path again
		/// retries the load.
		/// </summary>
		public string XmlTreeName
		{
			set
			{
				this.xmlTreeName = value;
                if (xmlTreeName != currentXMLTreeName)
                {
                    LoadTree(xmlTreeName);
                }
			}
			get
			{
				return this.xmlTreeName;
			}
		}

        //Properties
        public bool RealTimeUpdate
        {
            get
            {
                return this.realTimeUpdate;
            }
            set
            {
                this.realTimeUpdate = value;
            }
        }

		/// <summary>
		/// Reads the saved language before InitButtonText so captions appear in that language. Then
		/// it resets counters and flags, shows an optional product image, and builds the three list
		/// views, styling each one before filling its rows.
		/// </summary>
		public GoNoGoForm()
		{
			InitializeComponent();

            // In case upgrade from 2010.04 got the wrong default value from config file,
            // need to pass in participate language.
            ConfigData config = ConfigData.LoadConfig();
            currentLang.CurrentLanguage = config.LanguageUsed;
            InitButtonText();

			this.passedCount = 0;
			this.failedUnknownCount = 0;
			this.xmlTreeName = "";
			this.totalTestTime = new TimeSpan(0);
			this.totalPassedTestTime = new TimeSpan(0);
			this.averageTestTime = new TimeSpan(0);
            
            this.labelTestStatus.Text = "Standby";

			this.labelTestStatus.ForeColor = Color.Blue;
			this.buttonQuit.Enabled = false;
			this.quitUnitTest = false;
            this.passFailFlag = false;
            this.ignoreSessionFlag = false;
            this.sfisTestFlag = false;
            this.pbCycle.Visible = false;
            this.retestFlagChanged = false;

            //Display Logo
            string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // Adds a trailing backslash so that the concatenation below yields a well-formed path
            // whether or not the folder path already ends in one.
            if (!programFilesPath.EndsWith(@"\"))
            {
                programFilesPath += @"\";
            }
            string commonFilesPath = programFilesPath + @"Talvavan\ELBERIA\bin\SampleProductImage.jpg";
            // The product image is optional; if the file is missing, the picture box stays empty.
            if (File.Exists(commonFilesPath))
            {
                this.ProductImage.ImageLocation = commonFilesPath;
                this.ProductImage.Load();
            }

			InitListView(this.listViewTestStatus, COLUMN_TEST_STATUS, COLUMN_TEST_STATUS_VALUE);
			InitTestStatus();

			InitListView(this.listViewTestTime, COLUMN_TEST_TIME, COLUMN_TEST_TIME_VALUE);
			InitTestTime();

			InitListView(this.listViewTestInfo, COLUMN_TEST_INFO, COLUMN_TEST_INFO_VALUE);
			InitTestInfo();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out every control and wires its event handlers. Start begins disabled and is
        /// enabled by txtTreeFile_TextChanged only once the chosen tree file exists. cb_MinQPSR
        /// begins checked, so the first launch is minimized. The constructor replaces most captions
        /// set here through InitButtonText.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonQuit = new Button();
            this.labelTestStatus = new Label();
            this.buttonStart = new Button();
            this.checkBoxStartNextUnitImmediately = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.listViewTestStatus = new ListView();
            this.columnHeaderValue = new ColumnHeader();
            this.groupBoxUserControl = new GroupBox();
            this.checkBoxRetest = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.pbGoNoGoProgress = new ProgressBar();
            this.listViewTestTime = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.groupBoxTestInformation = new GroupBox();
            this.btnEditConfig = new Button();
            this.listViewTestInfo = new ListView();
            this.columnHeader2 = new ColumnHeader();
            this.ProductImage = new PictureBox();
            this.pbCycle = new PictureBox();
            this.btnSwitchLang = new Button();
            this.txtTreeFile = new TextBox();
            this.lblTreeFile = new Label();
            this.btnBrowseTreeFile = new Button();
            this.cb_MinQPSR = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBoxUserControl.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxTestInformation.SuspendLayout();
            ((ISupportInitialize)(this.ProductImage)).BeginInit();
            ((ISupportInitialize)(this.pbCycle)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Font = new Font("Arial Black", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonQuit.Location = new Point(147, 21);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new Size(139, 35);
            this.buttonQuit.TabIndex = 8;
            this.buttonQuit.Text = "退出";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);
            // 
            // labelTestStatus
            // 
            this.labelTestStatus.BackColor = Color.FromArgb(192, 192, 255);
            this.labelTestStatus.FlatStyle = FlatStyle.Popup;
            this.labelTestStatus.Font = new Font("Arial Black", 48F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelTestStatus.ForeColor = Color.Black;
            this.labelTestStatus.Location = new Point(3, 97);
            this.labelTestStatus.Name = "labelTestStatus";
            this.labelTestStatus.Size = new Size(608, 90);
            this.labelTestStatus.TabIndex = 12;
            this.labelTestStatus.Text = "等待开始";
            this.labelTestStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonStart
            // 
            this.buttonStart.Enabled = false;
            this.buttonStart.Font = new Font("Arial Black", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonStart.Location = new Point(6, 21);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(135, 35);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "开始";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            // 
            // checkBoxStartNextUnitImmediately
            // 
            this.checkBoxStartNextUnitImmediately.AutoSize = true;
            this.checkBoxStartNextUnitImmediately.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxStartNextUnitImmediately.Location = new Point(6, 62);
            this.checkBoxStartNextUnitImmediately.Name = "checkBoxStartNextUnitImmediately";
            this.checkBoxStartNextUnitImmediately.Size = new Size(134, 19);
            this.checkBoxStartNextUnitImmediately.TabIndex = 5;
            this.checkBoxStartNextUnitImmediately.Text = "立刻开始下一待测件";
            this.checkBoxStartNextUnitImmediately.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listViewTestStatus);
            this.groupBox1.Font = new Font("Garamond", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new Point(324, 356);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(252, 100);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            // 
            // listViewTestStatus
            // 
            this.listViewTestStatus.BackColor = Color.White;
            this.listViewTestStatus.Columns.AddRange(new ColumnHeader[] { this.columnHeaderValue });
            this.listViewTestStatus.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.listViewTestStatus.GridLines = true;
            this.listViewTestStatus.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewTestStatus.Location = new Point(6, 21);
            this.listViewTestStatus.Name = "listViewTestStatus";
            this.listViewTestStatus.Size = new Size(240, 68);
            this.listViewTestStatus.TabIndex = 49;
            this.listViewTestStatus.UseCompatibleStateImageBehavior = false;
            this.listViewTestStatus.View = View.Details;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Width = 70;
            // 
            // groupBoxUserControl
            // 
            this.groupBoxUserControl.BackColor = SystemColors.ControlLightLight;
            this.groupBoxUserControl.Controls.Add(this.checkBoxRetest);
            this.groupBoxUserControl.Controls.Add(this.buttonStart);
            this.groupBoxUserControl.Controls.Add(this.buttonQuit);
            this.groupBoxUserControl.Controls.Add(this.checkBoxStartNextUnitImmediately);
            this.groupBoxUserControl.Font = new Font("Garamond", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxUserControl.ForeColor = SystemColors.ControlText;
            this.groupBoxUserControl.Location = new Point(3, 0);
            this.groupBoxUserControl.Name = "groupBoxUserControl";
            this.groupBoxUserControl.Size = new Size(292, 89);
            this.groupBoxUserControl.TabIndex = 45;
            this.groupBoxUserControl.TabStop = false;
            // 
            // checkBoxRetest
            // 
            this.checkBoxRetest.AutoSize = true;
            this.checkBoxRetest.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxRetest.Location = new Point(183, 61);
            this.checkBoxRetest.Name = "checkBoxRetest";
            this.checkBoxRetest.Size = new Size(74, 19);
            this.checkBoxRetest.TabIndex = 9;
            this.checkBoxRetest.Text = "重新测试";
            this.checkBoxRetest.UseVisualStyleBackColor = true;
            this.checkBoxRetest.CheckedChanged += new EventHandler(this.checkBoxRetest_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = SystemColors.ControlLightLight;
            this.groupBox2.Controls.Add(this.pbGoNoGoProgress);
            this.groupBox2.Controls.Add(this.listViewTestTime);
            this.groupBox2.Font = new Font("Garamond", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new Point(324, 230);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(252, 120);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            // 
            // pbGoNoGoProgress
            // 
            this.pbGoNoGoProgress.Location = new Point(7, 96);
            this.pbGoNoGoProgress.Name = "pbGoNoGoProgress";
            this.pbGoNoGoProgress.Size = new Size(239, 18);
            this.pbGoNoGoProgress.TabIndex = 51;
            this.pbGoNoGoProgress.Visible = false;
            // 
            // listViewTestTime
            // 
            this.listViewTestTime.BackColor = Color.White;
            this.listViewTestTime.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.listViewTestTime.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.listViewTestTime.GridLines = true;
            this.listViewTestTime.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewTestTime.Location = new Point(6, 21);
            this.listViewTestTime.Name = "listViewTestTime";
            this.listViewTestTime.Size = new Size(240, 68);
            this.listViewTestTime.TabIndex = 50;
            this.listViewTestTime.UseCompatibleStateImageBehavior = false;
            this.listViewTestTime.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 70;
            // 
            // groupBoxTestInformation
            // 
            this.groupBoxTestInformation.Controls.Add(this.btnEditConfig);
            this.groupBoxTestInformation.Controls.Add(this.listViewTestInfo);
            this.groupBoxTestInformation.Font = new Font("Garamond", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTestInformation.Location = new Point(3, 230);
            this.groupBoxTestInformation.Name = "groupBoxTestInformation";
            this.groupBoxTestInformation.Size = new Size(306, 282);
            this.groupBoxTestInformation.TabIndex = 47;
            this.groupBoxTestInformation.TabStop = false;
            // 
            // btnEditConfig
            // 
            this.btnEditConfig.Location = new Point(83, 242);
            this.btnEditConfig.Name = "btnEditConfig";
            this.btnEditConfig.Size = new Size(141, 34);
            this.btnEditConfig.TabIndex = 52;
            this.btnEditConfig.Text = "Edit Config...";
            this.btnEditConfig.UseVisualStyleBackColor = true;
            this.btnEditConfig.Click += new EventHandler(this.btnEditConfig_Click);
            // 
            // listViewTestInfo
            // 
            this.listViewTestInfo.BackColor = Color.White;
            this.listViewTestInfo.Columns.AddRange(new ColumnHeader[] { this.columnHeader2 });
            this.listViewTestInfo.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.listViewTestInfo.GridLines = true;
            this.listViewTestInfo.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewTestInfo.Location = new Point(6, 21);
            this.listViewTestInfo.Name = "listViewTestInfo";
            this.listViewTestInfo.Size = new Size(291, 215);
            this.listViewTestInfo.TabIndex = 51;
            this.listViewTestInfo.UseCompatibleStateImageBehavior = false;
            this.listViewTestInfo.View = View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 70;
            // 
            // ProductImage
            // 
            this.ProductImage.Location = new Point(324, 2);
            this.ProductImage.Name = "ProductImage";
            this.ProductImage.Size = new Size(266, 95);
            this.ProductImage.TabIndex = 50;
            this.ProductImage.TabStop = false;
            // 
            // pbCycle
            // 
            this.pbCycle.Image = Properties.Resources.Cycle_Large1;
            this.pbCycle.Location = new Point(617, 4);
            this.pbCycle.Name = "pbCycle";
            this.pbCycle.Size = new Size(72, 76);
            this.pbCycle.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbCycle.TabIndex = 51;
            this.pbCycle.TabStop = false;
            // 
            // btnSwitchLang
            // 
            this.btnSwitchLang.Location = new Point(617, 125);
            this.btnSwitchLang.Name = "btnSwitchLang";
            this.btnSwitchLang.Size = new Size(75, 23);
            this.btnSwitchLang.TabIndex = 52;
            this.btnSwitchLang.Text = "Chinese";
            this.btnSwitchLang.UseVisualStyleBackColor = true;
            this.btnSwitchLang.Click += new EventHandler(this.btnSwitchLang_Click);
            // 
            // txtTreeFile
            // 
            this.txtTreeFile.Location = new Point(105, 199);
            this.txtTreeFile.Name = "txtTreeFile";
            this.txtTreeFile.ReadOnly = true;
            this.txtTreeFile.Size = new Size(323, 20);
            this.txtTreeFile.TabIndex = 53;
            this.txtTreeFile.TextChanged += new EventHandler(this.txtTreeFile_TextChanged);
            // 
            // lblTreeFile
            // 
            this.lblTreeFile.Location = new Point(15, 201);
            this.lblTreeFile.Name = "lblTreeFile";
            this.lblTreeFile.Size = new Size(100, 17);
            this.lblTreeFile.TabIndex = 54;
            this.lblTreeFile.Text = "QSPR Tree File:";
            // 
            // btnBrowseTreeFile
            // 
            this.btnBrowseTreeFile.Location = new Point(443, 197);
            this.btnBrowseTreeFile.Name = "btnBrowseTreeFile";
            this.btnBrowseTreeFile.Size = new Size(31, 23);
            this.btnBrowseTreeFile.TabIndex = 55;
            this.btnBrowseTreeFile.Text = "...";
            this.btnBrowseTreeFile.UseVisualStyleBackColor = true;
            this.btnBrowseTreeFile.Click += new EventHandler(this.btnBrowseTreeFile_Click);
            // 
            // cb_MinQPSR
            // 
            this.cb_MinQPSR.AutoSize = true;
            this.cb_MinQPSR.Checked = true;
            this.cb_MinQPSR.CheckState = CheckState.Checked;
            this.cb_MinQPSR.Location = new Point(530, 494);
            this.cb_MinQPSR.Name = "cb_MinQPSR";
            this.cb_MinQPSR.Size = new Size(99, 17);
            this.cb_MinQPSR.TabIndex = 56;
            this.cb_MinQPSR.Text = "Minimize QPSR";
            this.cb_MinQPSR.UseVisualStyleBackColor = true;
            this.cb_MinQPSR.CheckedChanged += new EventHandler(this.OnMinimizeQSPR);
            // 
            // GoNoGoForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(727, 551);
            this.Controls.Add(this.cb_MinQPSR);
            this.Controls.Add(this.btnBrowseTreeFile);
            this.Controls.Add(this.btnSwitchLang);
            this.Controls.Add(this.pbCycle);
            this.Controls.Add(this.labelTestStatus);
            this.Controls.Add(this.txtTreeFile);
            this.Controls.Add(this.lblTreeFile);
            this.Controls.Add(this.ProductImage);
            this.Controls.Add(this.groupBoxUserControl);
            this.Controls.Add(this.groupBoxTestInformation);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "GoNoGoForm";
            this.Text = "Go/NoGo";
            this.groupBox1.ResumeLayout(false);
            this.groupBoxUserControl.ResumeLayout(false);
            this.groupBoxUserControl.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBoxTestInformation.ResumeLayout(false);
            ((ISupportInitialize)(this.ProductImage)).EndInit();
            ((ISupportInitialize)(this.pbCycle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Starts the unit display with a test count of zero, so the progress bar gets a maximum of
        /// zero.
        /// </summary>
        protected void ActiveDocument_GoNoGoStart(DateTime unitStartTime)
		{
		    OnUnitStart(0);
		}

        /// <summary>
        /// Bound to the document's start event. testCount becomes the progress bar maximum used by
        /// ActiveDocument_TestDone.
        /// </summary>
        protected void ActiveDocument_GoNoGoStartWithCount(DateTime unitStartTime, int testCount)
        {
            OnUnitStart(testCount);
        }

        /// <summary>
        /// Shows a run that could not start as Failed. Neither counter is incremented, but the
        /// times and counts are still redisplayed.
        /// </summary>
        protected void ActiveDocument_GoNoGoDidNotStart(string errorCode)
        {
            OnUnitStop("Failed");
        }

        /// <summary>
        /// The document reports the result as an int: zero means fail and any other value means
        /// pass.
        /// </summary>
        protected void ActiveDocument_GoNoGoDone(int bPass)
        {
            if (bPass == 0)
            {
                UnitFailed();
            }
            else
            {
                UnitPassed();
            }
        }

        /// <summary>
        /// Runs once for each finished test in the tree. A name containing "SFIS" marks the unit
        /// for UnitFailed. With realTimeUpdate on, it advances the progress bar and writes the
        /// elapsed time into the current-test row. Exceptions are swallowed so that a display error
        /// does not escape into the event source.
        /// </summary>
        private void ActiveDocument_TestDone(string testName, int testStatus)
        {
            if (testName.Contains("SFIS"))
                sfisTestFlag = true;

            if (realTimeUpdate == true)
            {
                try
                {
                    // Stops at Maximum because ProgressBar rejects a Value above it. A tree that
                    // reports more tests than its announced count would otherwise throw here.
                    if (this.pbGoNoGoProgress.Value < this.pbGoNoGoProgress.Maximum)
                    {
                        this.pbGoNoGoProgress.Value += 1;
                    }

                    TimeSpan testTime = DateTime.Now - startTime;
                    string strSpan = DisplayTime(testTime);

                    // The row is written through Invoke when the event arrives on another thread,
                    // because controls must be touched on the thread that created them.
                    MethodInvoker updateStatus = delegate { listViewTestTime.Items[0].SubItems[1].Text = strSpan; };
                    if (this.InvokeRequired)
                    {
                        this.Invoke(updateStatus);
                    }
                    else
                    {
                        updateStatus();
                    }
                }
                catch
                {
                }
            }// if (realTimeUpdate == true)

        }//ActiveDocument_TestDone

        private void ActiveDocument_SendStatus(string statusInfo)
        {
        }


        /// <summary>
        /// Mirrors BindEventsToXTTDocument, removing the same five handlers from the active
        /// document. CloseQSPR calls it before the application exits.
        /// </summary>
        private void UnbindEventsFromXTTDocument()
        {
            if (this.qsprApplication.ActiveDocument != null)
            {
                this.qsprApplication.ActiveDocument.TestDone -= new RALNOZA.QSPRAutomationInterface.XTTDocument.EventTestDone(this.ActiveDocument_TestDone);
                this.qsprApplication.ActiveDocument.SendStatus -= new RALNOZA.QSPRAutomationInterface.XTTDocument.EventSendStatus(this.ActiveDocument_SendStatus);
                this.qsprApplication.ActiveDocument.GoNoGoDidNotStart -= new RALNOZA.QSPRAutomationInterface.XTTDocument.EventGoNoGoDidNotStart(this.ActiveDocument_GoNoGoDidNotStart);
                this.qsprApplication.ActiveDocument.GoNoGoDone -= new RALNOZA.QSPRAutomationInterface.XTTDocument.EventTargetGoNoGoDone(this.ActiveDocument_GoNoGoDone);
                this.qsprApplication.ActiveDocument.GoNoGoStartWithCount -= new RALNOZA.QSPRAutomationInterface.XTTDocument.EventGoNoGoStartWithCount(this.ActiveDocument_GoNoGoStartWithCount);

            }
        }

        /// <summary>
        /// Subscribes the form to the active document's per-test completion, status text, failure
        /// to start, final result and start-with-count events. LaunchQPSR calls it after each tree
        /// open that yields an active document.
        /// </summary>
        private void BindEventsToXTTDocument()
        {
            if (this.qsprApplication.ActiveDocument != null)
            {
                this.qsprApplication.ActiveDocument.TestDone += new RALNOZA.QSPRAutomationInterface.XTTDocument.EventTestDone(this.ActiveDocument_TestDone);
                this.qsprApplication.ActiveDocument.SendStatus += new RALNOZA.QSPRAutomationInterface.XTTDocument.EventSendStatus(this.ActiveDocument_SendStatus);
                this.qsprApplication.ActiveDocument.GoNoGoDidNotStart += new RALNOZA.QSPRAutomationInterface.XTTDocument.EventGoNoGoDidNotStart(this.ActiveDocument_GoNoGoDidNotStart);
                this.qsprApplication.ActiveDocument.GoNoGoDone += new RALNOZA.QSPRAutomationInterface.XTTDocument.EventTargetGoNoGoDone(this.ActiveDocument_GoNoGoDone);
                this.qsprApplication.ActiveDocument.GoNoGoStartWithCount += new RALNOZA.QSPRAutomationInterface.XTTDocument.EventGoNoGoStartWithCount(this.ActiveDocument_GoNoGoStartWithCount);
            }
        }

        /// <summary>
        /// Detaches the handlers, asks the application to exit and drops the reference. A later
        /// LaunchQPSR would then create a new instance.
        /// </summary>
        private void CloseQSPR()
        {
            if (this.qsprApplication != null)
            {
                if (this.qsprApplication.ActiveDocument != null)
                {
                    UnbindEventsFromXTTDocument();
                }
                this.qsprApplication.Exit();
                this.qsprApplication = null;
            }
        }


		/// <summary>
		/// The buttons swap only when a run was actually requested. A cancelled or empty serial
		/// number leaves them unchanged, and on an exception BeginGoNoGoSequence resets them
		/// itself.
		/// </summary>
		private void buttonStart_Click(object sender, EventArgs e)
		{
			if (BeginGoNoGoSequence())
			{
				this.buttonStart.Enabled = false;
				this.buttonQuit.Enabled = true;
			}
		}

		/// <summary>
		/// Quit stays enabled if stopping raised an error, so the operator can try again.
		/// </summary>
		private void buttonQuit_Click(object sender, EventArgs e)
		{
			if (this.QuitGoNoGoSequence())
			{
				this.buttonQuit.Enabled = false;
			}
		}

        /// <summary>
        /// Shows the cycle picture while retest is checked and records that statistics must be
        /// cleared at the next unit start.
        /// </summary>
        private void checkBoxRetest_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRetest.Checked == true)
                pbCycle.Visible = true;
            else
                pbCycle.Visible = false;

            retestFlagChanged = true;
        }

        /// <summary>
        /// Checks, in order, that a config file name has been read from a tree, that it is not
        /// blank and that the file exists. Only then does it open the editor modally; the using
        /// block disposes the dialog once it closes.
        /// </summary>
        private void btnEditConfig_Click(object sender, EventArgs e)
        {
            if (CurrentTesterConfigFileName == null)
            {
                MessageBox.Show("No Tester Config File present or tree not loaded yet.  \nPlease ensure a tree is loaded first.  ");
                return;
            }
            if (CurrentTesterConfigFileName.Trim() == "")
            {
                MessageBox.Show("No Tester Config File present for this tree ");
                return;
            }
            //check if the file exists
            if (File.Exists(CurrentTesterConfigFileName) == false)
            {
                MessageBox.Show("The Configuration file " + CurrentTesterConfigFileName + " doesn't exist. \n If this is not the right file name, reload the Test tree and try again. ");
                return;
            }
            using (EditConfig editConfig = new EditConfig(CurrentTesterConfigFileName))
            {
                editConfig.ShowDialog();
            }
            


        }

        /// <summary>
        /// Toggles between the two languages and relabels every control and list row.
        /// </summary>
        private void btnSwitchLang_Click(object sender, EventArgs e)
        {
            UpdateTextInfo();
        }
        
        /// <summary>
        /// Writing the text box first lets its TextChanged handler enable Start when the file
        /// exists. Assigning XmlTreeName afterwards loads the tree if it differs from the one
        /// already loaded.
        /// </summary>
        private void btnBrowseTreeFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openTreeFile = new OpenFileDialog();
            openTreeFile.Filter = "QSPR Tree Files (.xtt)|*.xtt";
            openTreeFile.Multiselect = false;
            if (openTreeFile.ShowDialog() == DialogResult.OK)
            {
                txtTreeFile.Text = openTreeFile.FileName;
                XmlTreeName = txtTreeFile.Text;
            }

        }

        /// <summary>
        /// Start is enabled only for a non-blank path to an existing file. The text box is
        /// read-only, so its text changes only through the browse button.
        /// </summary>
        private void txtTreeFile_TextChanged(object sender, EventArgs e)
        {
            bool enableButtonStart = false;

            string treeFile = txtTreeFile.Text.Trim();

            if (treeFile.Length > 0)
            {
                if (File.Exists(treeFile))
                {
                    enableButtonStart = true;
                }
            }

            buttonStart.Enabled = enableButtonStart;

        }

        /// <summary>
        /// Forwards the checkbox to a running application as 1 to minimize it and 0 to display it
        /// normally. Before any launch, the box's state only matters when LoadTree launches the
        /// application.
        /// </summary>
        private void OnMinimizeQSPR(object sender, EventArgs e)
        {
            if (this.qsprApplication == null)
                return;

            if (cb_MinQPSR.Checked == false)
                this.qsprApplication.MinimizeApp = 0; //Display QSPR normally
            else
                this.qsprApplication.MinimizeApp = 1; //Minimize QSPR
        }


        // Update the button text for language change or initial
        private void InitButtonText()
        {
            buttonStart.Text = currentLang.GetData((int)LanguageDetails.TextIndex.BUTTON_START);
            buttonQuit.Text = currentLang.GetData((int)LanguageDetails.TextIndex.BUTTON_QUIT);
            checkBoxStartNextUnitImmediately.Text = currentLang.GetData((int)LanguageDetails.TextIndex.CHECKBOX_IMMEDIATELY);
            checkBoxRetest.Text = currentLang.GetData((int)LanguageDetails.TextIndex.CHECKBOX_RETEST);
            btnEditConfig.Text = currentLang.GetData((int)LanguageDetails.TextIndex.BUTTON_CONFIG);
            cb_MinQPSR.Text = currentLang.GetData((int)LanguageDetails.TextIndex.CHECKBOX_MIN_QPSR);
        }

		/// <summary>
		/// Clears the information rows and launches or reuses the application with the tree. When
		/// an application exists, it fills the rows from the application's global variables. It
		/// then resets every counter, time and flag so statistics start fresh for this tree.
		/// LaunchQPSR reads the field rather than this parameter, and XmlTreeName assigns the field
		/// before calling here, so the two agree.
		/// </summary>
		private void LoadTree(string xmlTreeName)
		{
			InitTestInfo();

            LaunchQPSR(cb_MinQPSR.Checked);
			
			if (this.qsprApplication != null)
			{
				DisplayTestInfo();
			}

			InitTestStatus();
			InitTestTime();
			this.passedCount = 0;
			this.failedUnknownCount = 0;
			this.testCount = 0;
			this.totalTestTime = new TimeSpan(0);
			this.totalPassedTestTime = new TimeSpan(0);
			this.averageTestTime = new TimeSpan(0);

            this.labelTestStatus.Text = "Standby";

			this.labelTestStatus.ForeColor = Color.Blue;
			this.buttonQuit.Enabled = false;
			this.quitUnitTest = false;
            this.passFailFlag = false;
			this.ignoreSessionFlag = false;
			this.sfisTestFlag = false;
		}

		/// <summary>
		/// Gets the serial number on the UI thread, publishes it as the SN global variable and
		/// starts the active document's GoNoGo run. It returns false when no serial number was
		/// given. Any exception, including one raised because no application or document exists
		/// yet, is shown to the operator, and Start is restored.
		/// </summary>
		private bool BeginGoNoGoSequence()
		{
			try
			{
				//Get serial number
                MethodInvoker start = delegate { GetUUTSerialNumber(out serialNumber); };

                //All controls are created in a UI thread. But this is a different
                //thread (the thread that we create to launch QSPR and run the tree).
                //Howewer we want to access the form controls that were created in the 
                //UI thread ... the main form thread. Hence we want to "Invoke" this call
                //so that the code is executed by the same thread that created the controls
               
                if (this.InvokeRequired)
                {
                    this.Invoke(start);
                       
                }
                
                //This else clause is a virtually useless. The form is always initialized
                //from the main form. 
                else
                {
                    //not likely initially
                    start();
                }

                // An empty string means the dialog was cancelled or nothing was typed, so the run
                // is not started.
                if (serialNumber == "")
                {
                    return false;
                }
                
                // SN must be set before GoNoGo so that the tree can read the serial number during
                // the run.
                qsprApplication.SetGlobalVariable("SN", serialNumber);
                qsprApplication.ActiveDocument.GoNoGo();

                return true;

			}
			catch (Exception e)
			{
				MessageBox.Show(string.Format("Error running tree {0}: {1}", this.currentXMLTreeName, e.Message), "GoNoGoApp Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.buttonStart.Enabled = true;
				this.buttonQuit.Enabled = false;
                return false;
			}
		}

		/// <summary>
		/// Stops the tree only when the application exists, its process is alive and a document is
		/// open; otherwise it does nothing and still returns true. quitUnitTest records whether
		/// XTTStop returned nonzero. It returns false only when an exception occurs, after showing
		/// the message.
		/// </summary>
		private bool QuitGoNoGoSequence()
		{
			try
			{
				if (this.qsprApplication != null)
				{
					if (this.qsprApplication.IsQsprProcessAlive != 0)
					{
						if (this.qsprApplication.ActiveDocument != null)
						{
							if (this.qsprApplication.ActiveDocument.XTTStop() == 0)
							{
								this.quitUnitTest = false;
							}
							// sometime XTT stop does not return TRUE 
							else
							{
								this.quitUnitTest = true;
							}
						}
					}
				}
				return true;
			}
			catch (Exception exception)
			{
				MessageBox.Show(string.Format("Error closing QSPR - {0}", exception.Message));
				return false;
			}
		}

        /// <summary>
        /// Reads through the whole tree file and returns the inner XML of the last element named
        /// ConfigFileName, or an empty string when there is none. It opens the file named by
        /// XmlTreeName. Clearing XmlResolver keeps external references in the file from being
        /// resolved.
        /// </summary>
        private string GetTesterConfigFileName(string treeName)
        {
            string configFileName = "";
            XmlTextReader xtr = new XmlTextReader(XmlTreeName);
            xtr.XmlResolver = null;
            while (xtr.Read())
            {
                //parse for the ConfigFileName element
                if( xtr.LocalName == "ConfigFileName")
                {
                    configFileName = xtr.ReadInnerXml();
                } //parse for ConfigFileName
            }//while
            xtr.Close();
            return configFileName;
        } //GetTesterConfigFileName


		/// <summary>
		/// Shows the serial number dialog modally. It returns the typed value in upper case, for
		/// example "ab12" becomes "AB12", or an empty string when the dialog is not closed with OK.
		/// </summary>
		private void GetUUTSerialNumber(out string SerialNumber)
		{
            DialogResult diaResult;
			string retVal = "";
			SerialNumber = "";

			ManualEnter manualEnter = new ManualEnter();
            manualEnter.Text = "Enter UUT Serial Number";
            manualEnter.label1.Text = "Please Enter the SN of the device Being Tested";

            diaResult = manualEnter.ShowDialog();
            if (diaResult == DialogResult.OK)
            {
                retVal = manualEnter.sSN;
            }
			SerialNumber = retVal.ToUpper();
		}

		/// <summary>
		/// Validates the tree path, then creates the application for the tree on first use or asks
		/// the existing one to open it. Minimized only matters on creation; afterwards
		/// OnMinimizeQSPR controls the window. Every failure path shows a message and leaves Start
		/// enabled and Quit disabled.
		/// </summary>
		private void LaunchQPSR(bool Minimized)
		{

			//Check to see if a test tree has been selected yet
			// if it has not then display an error message to the user
			if (string.IsNullOrEmpty(xmlTreeName))
			{
                MessageBox.Show("No Tree file specified", "GoNoGoApp Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.buttonStart.Enabled = true;
				this.buttonQuit.Enabled = false;
				return;
			}

			//Check to see if the file selected exists - if so then launch QSPR
			// if it does not then display an error message to the user
			if (File.Exists(xmlTreeName))
			{
				try
				{
                    //When we create the QSPR instance we also pass in the location
                    // of the QSPR Executable.

                    string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                    if (!programFilesPath.EndsWith(@"\"))
                    {
                        programFilesPath += @"\";
                    }
                    // Location of the executable under Program Files, passed to the Application
                    // constructor when no instance exists yet.
                    string commonFilesPath = programFilesPath + @"Talvavan\ELBERIA\bin\QSPR.exe";
                    

                    if (this.qsprApplication == null)
                    {
                        this.qsprApplication = new RALNOZA.QSPRAutomationInterface.Application(Minimized, xmlTreeName, null, -1,commonFilesPath);
                    }
                    else
                    {
                        this.qsprApplication.OpenXTT(xmlTreeName);
                    }
					if (this.qsprApplication.ActiveDocument != null)
					{
						BindEventsToXTTDocument();
                        // Becomes an empty string when the tree has no ConfigFileName element,
                        // which btnEditConfig_Click reports as no config file for this tree.
                        currentTesterConfigFileName = GetTesterConfigFileName(xmlTreeName);
                        currentXMLTreeName = xmlTreeName;
                        //Set the config file path  as global variable for the tree. 
                        qsprApplication.SetGlobalVariable("ConfigFileName", currentTesterConfigFileName);
					}
				}
				catch (Exception exception)
				{
					MessageBox.Show(string.Format("Error opening tree {0}: {1}", xmlTreeName, exception.Message), "GoNoGoApp Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.buttonStart.Enabled = true;
					this.buttonQuit.Enabled = false;
				}
			}
			else
			{
				MessageBox.Show(string.Format("Tree file {0} does not exist", xmlTreeName), "GoNoGoApp Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.buttonStart.Enabled = true;
				this.buttonQuit.Enabled = false;
			}
		}

		

        /// <summary>
        /// Saves the current language so the next start opens in it, then shuts down the
        /// application. Any exception is swallowed so that an error here does not stop the form
        /// from closing.
        /// </summary>
        private void OnExit()
        {
            try
            {
                ConfigData config = new ConfigData();
                config.LanguageUsed = currentLang.CurrentLanguage;

                ConfigData.SaveConfiguration(config);

                if (qsprApplication != null)
                {                    
                    CloseQSPR();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs the exit steps each time the form begins closing.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            OnExit();
        }

        /// <summary>
        /// Formats hours, minutes and seconds with two digits each, leaving days out. For example,
        /// 1 day 2 h 3 min 4 s appears as 02:03:04.
        /// </summary>
        private string DisplayTime(TimeSpan time)
        {
            return time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00");
        }

		/// <summary>
		/// Marshals to the UI thread, then prepares the display for a new unit. It clears
		/// statistics once after a retest toggle, sizes the progress bar to testCount, stamps
		/// startTime, sets the buttons and the Running label, and resets the per-unit flags before
		/// refreshing the information rows.
		/// </summary>
		private void OnUnitStart(int testCount)
		{
            if (this.InvokeRequired)
            {
                // BeginInvoke returns at once and the call runs later on the UI thread. The return
                // keeps the calling thread from touching controls.
                BeginInvoke(new OnUnitStart_Delegate(OnUnitStart), new object[] { testCount });
                return;
            }

            //This implies that we are starting for the first time and we over-reported but hope to get the correct
            //information this time around
            if (this.retestFlagChanged)
            {
                this.InitTestStatus();
                this.InitTestTime();
                this.passedCount = 0;
                this.failedUnknownCount = 0;
                this.totalTestTime = TimeSpan.Zero;
                this.totalPassedTestTime = TimeSpan.Zero;
                this.retestFlagChanged = false;
            }

            GoNoGoRunning = true;
            
            if (realTimeUpdate == true)
            {
                this.pbGoNoGoProgress.Minimum = 0;
                this.pbGoNoGoProgress.Maximum = testCount;
                this.pbGoNoGoProgress.Value = 0;
                this.pbGoNoGoProgress.Visible = true;
            }
			this.startTime = DateTime.Now;
			this.buttonQuit.Enabled = true;
			this.buttonStart.Enabled = false;
            this.labelTestStatus.Text = "Running";
			this.labelTestStatus.ForeColor = Color.Yellow;
			this.quitUnitTest = false;
            this.passFailFlag = false;
			this.ignoreSessionFlag = false;
			this.sfisTestFlag = false;
            // Clearing these first means that DisplayTestInfo, and later OnUnitStop, show only
            // errors raised by this unit.
            qsprApplication.SetGlobalVariable("ERRORCODE", "");
            qsprApplication.SetGlobalVariable("ERRORSTRING", "");
			DisplayTestInfo();
		}

		/// <summary>
		/// On the UI thread, updates times and counts unless the unit was an ignored session. It
		/// then shows the status in green for Passed, magenta for an ignored session and red
		/// otherwise, and resets the buttons. Last, it copies ERRORCODE and ERRORSTRING into their
		/// rows.
		/// </summary>
		private void OnUnitStop(string status)
		{
            if (this.InvokeRequired)
            {
                BeginInvoke(new OnUnitStop_Delegate(OnUnitStop), new object[] { status });
                return;
            }
            
            //This if looks for that special condition - where we are ignoring the session.. 
            //In this case the test is not really done, we just had a Warning
            if (!ignoreSessionFlag)
            {
                DisplayTestTime();
                DisplayTestStatus();
            }
            
            this.labelTestStatus.Text = status;
            
				if (status == "Passed")
				{
					this.labelTestStatus.ForeColor = Color.Green;
				}
                else
				if (ignoreSessionFlag == true)
				{
					this.labelTestStatus.ForeColor = Color.Magenta;
				}
				else
				{
					this.labelTestStatus.ForeColor = Color.Red;
				}
            
            this.buttonQuit.Enabled = false;
            this.buttonStart.Enabled = true;
            

            // Rows 6 and 7 are the error code and error string rows created by InitTestInfo. They
            // turn red only when a code is set, and DisplayTestInfo sets them back to black at the
            // next start.
            string err_str = qsprApplication.GetGlobalVariable("ERRORCODE");
            string err_msg = qsprApplication.GetGlobalVariable("ERRORSTRING");
            if (err_str.ToString() != "")
            {
                this.listViewTestInfo.Items[6].ForeColor = Color.Red;
                this.listViewTestInfo.Items[7].ForeColor = Color.Red;
            }
            this.listViewTestInfo.Items[6].SubItems[1].Text = err_str.ToString();
            this.listViewTestInfo.Items[7].SubItems[1].Text = err_msg.ToString();

            // From here on, ElapsedTime reports 00:00.
            GoNoGoRunning = false;
            pbGoNoGoProgress.Visible = false;
        } //OnUnitStop


        /// <summary>
        /// Returns true when every character is a Unicode number character. "123" gives true and
        /// "12a" gives false; an empty string gives true because the loop never runs.
        /// </summary>
        public bool IsNumber(string input)
        {
            foreach (char c in input)
            {
                if (!Char.IsNumber(c))
                    return false;
            }
            return true;

        }


        /// <summary>
        /// Reads the tree's TreeType global variable. IgnoreSession turns the failure into an
        /// uncounted "Warning", or "SFIS Fail" when an SFIS test ran; any other type counts a
        /// failure. When auto-start is checked and no quit was requested, it waits for the run to
        /// end and starts the next unit. Start is then enabled on the UI thread.
        /// </summary>
        private void UnitFailed()
		{
            string treeType = qsprApplication.GetGlobalVariable("TreeType");
            //"Passed" "Failed" "Aborted" "Warning"
            if (treeType == "IgnoreSession")
            {
                this.ignoreSessionFlag = true;
                if (sfisTestFlag == true)
                    OnUnitStop("SFIS Fail");
                else
                    OnUnitStop("Warning");
            }
            else
            {
                this.failedUnknownCount++;
                this.passFailFlag = false;
                OnUnitStop("Failed");
            }
            

            // CheckGoNoGoIsNotRunning throws when the tree still reports running. That exception
            // propagates out of this method, so the next unit is not started.
            if (this.checkBoxStartNextUnitImmediately.Checked && (!this.quitUnitTest))
            {
                CheckGoNoGoIsNotRunning();
                this.BeginGoNoGoSequence();
            }
            //All controls are created in a UI thread. But this is a different
            //thread (the thread that we create to launch QSPR and run the tree).
            //Howewer we want to access the form controls that were created in the 
            //UI thread ... the main form thread. Hence we want to "Invoke" this call
            //so that the code is executed by the same thread that created the controls
            MethodInvoker start = delegate { this.buttonStart.Enabled = true; };

            if (this.InvokeRequired)
            {
                this.Invoke(start);
            }
            else
            {
                start();
            }
        }

		/// <summary>
		/// Counts the pass and sets passFailFlag before OnUnitStop, so that DisplayTestTime adds
		/// this unit to the passed total and recomputes the average. It then applies the same
		/// auto-start and Start-button steps as UnitFailed.
		/// </summary>
		private void UnitPassed()
		{
			this.passedCount++;
            passFailFlag = true;
			OnUnitStop("Passed");
            if (this.checkBoxStartNextUnitImmediately.Checked && (!this.quitUnitTest))
            {
                CheckGoNoGoIsNotRunning();
                this.BeginGoNoGoSequence();
            }
      
            MethodInvoker start = delegate { this.buttonStart.Enabled = true; };

            if (this.InvokeRequired)
            {
                this.Invoke(start);
            }
            else
            {
                start();
            }
        } //unitpassed

        /// <summary>
        /// Polls GONOGO_RUNNING up to 20 times, 200 ms apart, about 4 s in all. It stops early on
        /// an empty or FALSE value, in any letter case. A value still TRUE afterwards throws, so
        /// that no new unit starts on top of a running one. Any other value waits the full time and
        /// returns without throwing.
        /// </summary>
        private void CheckGoNoGoIsNotRunning() 
        {

            for (int i = 0; i < 20; i++)
            {
                gonogoRunning = qsprApplication.GetGlobalVariable("GONOGO_RUNNING");
                if (gonogoRunning == "" || gonogoRunning.ToUpper() == "FALSE")
                {
                    break;
                }
                Thread.Sleep(200);
            }

            // test can not stop
            if (gonogoRunning.ToUpper() == "TRUE")
            {
                throw new Exception("Unit Test not complete can not Start next test.");
            }
        }

        /// <summary>
        /// Appends two columns sized to the given label and value widths. It also applies the
        /// shared grey background and bold font, hides the header and turns scrolling off. Each
        /// call adds two more columns; the constructor calls it once per list view.
        /// </summary>
        private void InitListView(ListView listViewName, int columnTextWidth, int columnValueWidth)
		{
            ColumnHeader column1 = new ColumnHeader();
            ColumnHeader column2 = new ColumnHeader();
			listViewName.Columns.AddRange(new ColumnHeader[] { column1,  column2});
			listViewName.Columns[0].Width = columnTextWidth;
			listViewName.Columns[1].Width = columnValueWidth;

			listViewName.View = View.Details;
			listViewName.Scrollable = false;
			listViewName.GridLines = false;
			listViewName.BackColor = LISTVIEW_BACKCOLOR;
			listViewName.HeaderStyle = ColumnHeaderStyle.None;
			listViewName.Font = new Font(ITEM_FONT_STYLE, ITEM_FONT_SIZE, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        }

        /// <summary>
        /// Rebuilds the passed, failed-or-unknown and pass-rate rows with empty values.
        /// DisplayTestStatus and UpdateTextInfo address rows 0 to 2 by index, so this order must
        /// match theirs.
        /// </summary>
        private void InitTestStatus()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InitTestStatus_Delegate(InitTestStatus));
                return;
            }

            this.listViewTestStatus.Items.Clear();
            ListViewItem item3 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_STATUS_PASS));
            item3.SubItems.Add("");
            this.listViewTestStatus.Items.Add(item3);
            ListViewItem item4 = new ListViewItem(currentLang.GetData(((int)LanguageDetails.TextIndex.TEST_STATUS_FAILUNKNOWN)));
            item4.SubItems.Add("");
            this.listViewTestStatus.Items.Add(item4);
            ListViewItem item5 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_STATUS_PASSRATE));

            item5.SubItems.Add("");
            this.listViewTestStatus.Items.Add(item5);
        } //InitTestStatus

        /// <summary>
        /// Writes both counters and the pass rate, computed as passed divided by passed plus
        /// failed, times 100. For example, 3 passed and 1 failed give 75, shown as "75.00%"; 1 and
        /// 2 give 33.333, shown as "33.33%".
        /// </summary>
        private void DisplayTestStatus()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new DisplayTestStatus_Delegate(DisplayTestStatus));
                return;
            }

            this.listViewTestStatus.Items[0].SubItems[1].Text = this.passedCount.ToString();
            this.listViewTestStatus.Items[1].SubItems[1].Text = this.failedUnknownCount.ToString();
            double passCount = (((double)this.passedCount) / (((double)this.passedCount) + ((double)this.failedUnknownCount))) * 100.0;
            this.listViewTestStatus.Items[2].SubItems[1].Text = passCount.ToString("00.00") + "%";
            return;
        } //DisplayTestStatus

        /// <summary>
        /// Rebuilds the current, total and average-pass time rows with empty values, in the index
        /// order that DisplayTestTime and UpdateTextInfo use.
        /// </summary>
        private void InitTestTime()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InitTestTime_Delegate(InitTestTime));
                return;
            }

            this.listViewTestTime.Items.Clear();
            ListViewItem item3 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TIME_CURRENTTEST));
            item3.SubItems.Add("");
            this.listViewTestTime.Items.Add(item3);
            ListViewItem item4 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TIME_TOTALTEST));
            item4.SubItems.Add("");
            this.listViewTestTime.Items.Add(item4);
            ListViewItem item5 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TIME_AVERAGETESTPASS));
            item5.SubItems.Add("");
            this.listViewTestTime.Items.Add(item5);
        } //InitTestTime

        /// <summary>
        /// Measures the time from startTime to now as the current unit's time and adds it to the
        /// running total. For a passing unit it also adds the time to the passed total and
        /// recomputes the average. A failed unit leaves the average row showing its previous value.
        /// </summary>
        private void DisplayTestTime()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new DisplayTestTime_Delegate(DisplayTestTime));
                return;
            }

            this.stopTime = DateTime.Now;
            TimeSpan time = (TimeSpan)(this.stopTime - this.startTime);
            this.listViewTestTime.Items[0].SubItems[1].Text = DisplayTime(time).ToString();

            this.totalTestTime += time;
            this.listViewTestTime.Items[1].SubItems[1].Text = DisplayTime(this.totalTestTime).ToString();
            if (this.passFailFlag)
            {
                this.totalPassedTestTime += time;
                // For example, passes of 30 s and 50 s give 80000 ms over 2, which is 40000 ms. At
                // 10000 ticks per millisecond that is 400000000 ticks, shown as 00:00:40.
                double totalmillisecs = totalPassedTestTime.TotalMilliseconds;
                double avergaemillisecs = totalmillisecs / passedCount;
                this.averageTestTime = new TimeSpan((long)avergaemillisecs * 10000);

            }
            this.listViewTestTime.Items[2].SubItems[1].Text = DisplayTime(this.averageTestTime).ToString();
        } //DisplayTestTime

        /// <summary>
        /// Flips between English and Chinese and sets the switch button's caption to the other
        /// language. It then relabels the buttons and the first column of all three list views in
        /// place, leaving the values as they are. The row indexes must follow the order used by
        /// InitTestInfo, InitTestTime and InitTestStatus.
        /// </summary>
        private void UpdateTextInfo()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UpdateTextInfo_Delegate(UpdateTextInfo));
                return;
            }

            // Switch between 2 languages
            if (currentLang.CurrentLanguage == LanguageDetails.Language.ENGLISH)
            {
                currentLang.CurrentLanguage = LanguageDetails.Language.CHINESE;
                btnSwitchLang.Text = "English";
            }
            else
            {
                currentLang.CurrentLanguage = LanguageDetails.Language.ENGLISH;
                btnSwitchLang.Text = "中国";
            }

            InitButtonText();

            // Update table data
            this.listViewTestInfo.BeginUpdate();
            this.listViewTestInfo.Items[0].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_MCN);
            this.listViewTestInfo.Items[1].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_MACHINENAME);
            this.listViewTestInfo.Items[2].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_IPADDRESS);
            this.listViewTestInfo.Items[3].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_STRING);
            this.listViewTestInfo.Items[4].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_SERIALNO);
            this.listViewTestInfo.Items[5].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_SLIPID);
            this.listViewTestInfo.Items[6].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_ERRORCODE);
            this.listViewTestInfo.Items[7].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_ERRORSTRING);
            this.listViewTestInfo.Items[8].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_OPRESULT);
            this.listViewTestInfo.Items[9].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_TESTERID);
            this.listViewTestInfo.EndUpdate();
            this.listViewTestInfo.Refresh();

            this.listViewTestTime.BeginUpdate();
            this.listViewTestTime.Items[0].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TIME_CURRENTTEST);
            this.listViewTestTime.Items[1].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TIME_TOTALTEST);
            this.listViewTestTime.Items[2].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TIME_AVERAGETESTPASS);
            this.listViewTestTime.EndUpdate();
            this.listViewTestTime.Refresh();

            this.listViewTestStatus.BeginUpdate();
            this.listViewTestStatus.Items[0].Text = currentLang.GetData((int)LanguageDetails.TextIndex.TEST_STATUS_PASS);
            this.listViewTestStatus.Items[1].Text = currentLang.GetData(((int)LanguageDetails.TextIndex.TEST_STATUS_FAILUNKNOWN));
            this.listViewTestStatus.Items[2].Text = currentLang.GetData(((int)LanguageDetails.TextIndex.TEST_STATUS_PASSRATE));
            this.listViewTestStatus.EndUpdate();
            this.listViewTestStatus.Refresh();
        }

        /// <summary>
        /// Rebuilds the ten information rows with empty values in a fixed order. DisplayTestInfo,
        /// OnUnitStop and UpdateTextInfo address them by index 0 to 9, so the order must stay in
        /// step with those methods.
        /// </summary>
        private void InitTestInfo()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InitTestInfo_Delegate(InitTestInfo));
                return;
            }

            this.listViewTestInfo.Items.Clear();
            ListViewItem item3 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_MCN));
            item3.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item3);
            ListViewItem item4 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_MACHINENAME));
            item4.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item4);
            ListViewItem item5 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_IPADDRESS));
            item5.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item5);
            ListViewItem item6 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_STRING));
            item6.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item6);
            ListViewItem item7 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_SERIALNO));
            item7.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item7);
            ListViewItem item8 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_SLIPID));
            item8.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item8);
            ListViewItem item9 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_ERRORCODE));
            item9.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item9);
            ListViewItem item10 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_ERRORSTRING));
            item10.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item10);
            ListViewItem item11 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_OPRESULT));
            item11.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item11);
            ListViewItem item12 = new ListViewItem(currentLang.GetData((int)LanguageDetails.TextIndex.TEST_TESTERID));
            item12.SubItems.Add("");
            this.listViewTestInfo.Items.Add(item12);
        }

        /// <summary>
        /// Reads the tree's global variables into the value column and caches SN and TESTERID in
        /// fields. It also fills rows 1 and 2 with the host name and an address resolved for it.
        /// The error rows go back to black so that red from the previous unit does not carry over.
        /// </summary>
        private void DisplayTestInfo()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new DisplayTestInfo_Delegate(DisplayTestInfo));
                return;
            }

            string serialNumber = qsprApplication.GetGlobalVariable("SN");
            this.serialNumber = serialNumber;
            string operatorID = qsprApplication.GetGlobalVariable("OPERATOR");
            string manualConfigurationNumber = qsprApplication.GetGlobalVariable("MCN");
            string errorCode = qsprApplication.GetGlobalVariable("ERRORCODE");
            string errorMessage = qsprApplication.GetGlobalVariable("ERRORSTRING");
            string testerID = qsprApplication.GetGlobalVariable("TESTERID");
            string sfisState = qsprApplication.GetGlobalVariable("SFIS_ENABLE");
            string treeID = qsprApplication.GetGlobalVariable("TreeStringID");
            this.testerID = testerID;

            // A failure writing the first row is ignored, so the remaining rows are still filled.
            try
            {
                this.listViewTestInfo.Items[0].SubItems[1].Text = testerID.ToString();
            }
            catch (Exception ex)
            {
            }

            string hostName = Dns.GetHostName();
            // Takes whichever address the resolver lists first, which may be IPv4 or IPv6.
            string ipAddr = Dns.GetHostEntry(hostName).AddressList[0].ToString();

            this.listViewTestInfo.Items[1].SubItems[1].Text = hostName.ToString();
            this.listViewTestInfo.Items[2].SubItems[1].Text = ipAddr;
            this.listViewTestInfo.Items[3].SubItems[1].Text = treeID.ToString();
            this.listViewTestInfo.Items[4].SubItems[1].Text = serialNumber;
            this.listViewTestInfo.Items[5].SubItems[1].Text = manualConfigurationNumber;
            this.listViewTestInfo.Items[6].ForeColor = Color.Black;
            this.listViewTestInfo.Items[6].SubItems[1].Text = errorCode;
            this.listViewTestInfo.Items[7].ForeColor = Color.Black;
            this.listViewTestInfo.Items[7].SubItems[1].Text = errorMessage;
            this.listViewTestInfo.Items[8].SubItems[1].Text = operatorID;
            this.listViewTestInfo.Items[9].SubItems[1].Text = sfisState;
        }


	}
}
