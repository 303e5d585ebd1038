/*
 * Runs a calibration screen that drives an external test-tree runner through qsprApplication. The
 * operator picks GSM/WCDMA/CDMA bands and presses Start, and the form pushes those choices as
 * runner global variables, then calls GoNoGo on the active document. The runner answers through
 * bound document events: start with a test count, each test done, and pass or fail. Their handlers
 * update the progress bar, status label, counters, yield and timing rows. Band checkboxes mirror
 * the Mode and DataSet entries of the link XML file, which is read at startup and rewritten on
 * each change. Setting XmlTreeName loads the tree, creates the runner and binds the events, and
 * this must happen before a run starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Timers;
using System.Xml;
using RALNOZA.QSPRTesterConfigSchema;
using RALNOZA.QSPRAutomationInterface;
using System.Diagnostics;

namespace RenroNix.UI
{
    /// <summary>
    /// Runner callbacks reach this form through the handlers added in BindEventsToXTTDocument. Most
    /// display methods check InvokeRequired and repost themselves with BeginInvoke, so that control
    /// access happens on the form's own thread.
    /// </summary>
    public class GoNoGoForm : Form
    {
        #region members
        /// <summary>
        /// Count of passed units since the last LoadTree. UnitPassed increments it before
        /// OnUnitStop, so DisplayTestStatus and the average in DisplayTestTime already see the new
        /// value.
        /// </summary>
        private int passedCount;
        /// <summary>
        /// Count of failed units, incremented only for failures outside an IgnoreSession tree.
        /// LoadTree resets it, and so does the first OnUnitStart after the retest checkbox is
        /// toggled.
        /// </summary>
        private int failedUnknownCount;
        /// <summary>
        /// Reset to zero in LoadTree. The progress bar maximum comes from the start callback's own
        /// testCount parameter.
        /// </summary>
        private int testCount;
        /// <summary>
        /// Set in OnUnitStart. ElapsedTime, the per-test elapsed display in ActiveDocument_TestDone
        /// and the duration in DisplayTestTime are all measured from it.
        /// </summary>
        private DateTime startTime;
        private DateTime stopTime;
        /// <summary>
        /// Backing field of XmlTreeName. Writing the property, rather than this field, is what
        /// triggers LoadTree.
        /// </summary>
        private string xmlTreeName;
        /// <summary>
        /// Sum of every unit's duration as measured in DisplayTestTime.
        /// </summary>
        private TimeSpan totalTestTime;
        /// <summary>
        /// Sum of the durations of passed units only. Divided by passedCount, it gives
        /// averageTestTime.
        /// </summary>
        private TimeSpan totalPassedTestTime;
        private TimeSpan averageTestTime;
        /// <summary>
        /// Set from the result of XTTStop when the operator quits. While it is true, UnitPassed and
        /// UnitFailed do not chain straight into another run.
        /// </summary>
        private bool quitUnitTest;   
        /// <summary>
        /// True only after UnitPassed. DisplayTestTime reads it to decide whether this unit's time
        /// counts toward the passed-time average.
        /// </summary>
        private bool passFailFlag;
        /// <summary>
        /// Set when a failed unit belongs to a tree whose TreeType global is "IgnoreSession".
        /// OnUnitStop then skips the statistics and colours the label magenta.
        /// </summary>
        private bool ignoreSessionFlag;
        /// <summary>
        /// Raised by ActiveDocument_TestDone when any test name contains "SFIS". UnitFailed uses it
        /// to pick "SFIS Fail" over "Warning" for ignored sessions.
        /// </summary>
        private bool sfisTestFlag;

        /// <summary>
        /// Set whenever the retest checkbox changes. The next OnUnitStart consumes it to clear the
        /// status rows and the failure and time totals.
        /// </summary>
        private bool retestFlagChanged;
        /// <summary>
        /// Last value read from the GONOGO_RUNNING global in CheckGoNoGoIsNotRunning.
        /// </summary>
        private string gonogoRunning;

        /// <summary>
        /// Path of the link XML file that holds the LossCfg section. The band checkboxes, the
        /// backup switch and the LossConfig and Password dialogs all work from this file.
        /// </summary>
        private string ToolLinkFile;
        /// <summary>
        /// Name-to-value pairs rebuilt by setGlobalVars before each run and copied into the runner
        /// by BeginGoNoGoSequence. Add is used, so each key may appear only once per rebuild.
        /// </summary>
        private Dictionary<string, string> gVarToQspr;
        /// <summary>
        /// Turned on by BeToBackupLossFile only when the link file's BackupLossFile entry is
        /// exactly "1". When on, each Start click copies the calibration database first.
        /// </summary>
        private bool backupLossFile;
        

        /// <summary>
        /// Tree path the runner last opened successfully. It is set only inside LaunchQPSR, so
        /// after a failed launch the XmlTreeName setter sees a difference and tries again.
        /// </summary>
        private String currentXMLTreeName = "";
        /// <summary>
        /// Fixed tree file under Program Files. buttonStart_Click assigns it to XmlTreeName on
        /// every click.
        /// </summary>
        private string TREE_PATH_NAME = "";

        /// <summary>
        /// Filled from the runner's SN global each time DisplayTestInfo runs.
        /// </summary>
        string serialNumber = "";
        string testerID = "";

        /// <summary>
        /// Width pairs for the label column and value column of the three list views, passed to
        /// InitListView in the constructor.
        /// </summary>
        int COLUMN_TEST_STATUS = 140;
        int COLUMN_TEST_STATUS_VALUE = 80;
        int COLUMN_TEST_TIME = 85;
        int COLUMN_TEST_TIME_VALUE = 160;
        int COLUMN_TEST_INFO = 120;
        int COLUMN_TEST_INFO_VALUE = 160;
        /// <summary>
        /// Font size and family that InitListView applies to all three list views.
        /// </summary>
        float ITEM_FONT_SIZE = 12;
        string ITEM_FONT_STYLE = "Arial";
        Color LISTVIEW_BACKCOLOR = Color.LightGray;

        /// <summary>
        /// Holds the active language and supplies the numbered UI strings through GetData. The
        /// numbers used in this form run from 1 to 29.
        /// </summary>
        LanguageDetails currentLang = new LanguageDetails();

        /// <summary>
        /// Null until LaunchQPSR creates it, and set back to null by CloseQSPR. Several methods
        /// call it without a null check and rely on a tree having been loaded first.
        /// </summary>
        RALNOZA.QSPRAutomationInterface.Application qsprApplication;

        /// <summary>
        /// Backing field of GoNoGoRunning. OnUnitStart sets it true and OnUnitStop sets it false.
        /// </summary>
        bool isGoNoGoRunning;

        /*
            class variable to track user assigning default 
            tester configuration file for their tree files.
        */
        string currentTesterConfigFileName;
        #endregion
        /// <summary>
        /// Formats the time since startTime as "mm:ss", or as "hh:mm:ss" once an hour has passed,
        /// and returns "00:00" when no run is active. Example: 3 min 25.4 s gives "00:03:25.4…",
        /// which becomes "00:03:25" after the fraction is cut and then "03:25" because the hour
        /// part is "00".
        /// </summary>
        public string ElapsedTime
        {
            set
            {

            }
            get
            {
                if (GoNoGoRunning != true)
                {
                    return "00:00";
                }

                TimeSpan testTime = DateTime.Now - startTime;
                // TimeSpan.ToString yields "hh:mm:ss.fffffff". Splitting on '.' and taking the
                // first part drops the fractional seconds.
                string sTimeSpan = testTime.ToString().Split('.')[0];
                string[] strTimeSpan = sTimeSpan.Split(':');

                if (strTimeSpan[0] == "00")
                {
                    sTimeSpan = strTimeSpan[1] + ":" + strTimeSpan[2];
                }

                return sTimeSpan;
            }
        }

        /// <summary>
        /// Run-in-progress flag. ElapsedTime reads it to decide whether to measure from startTime.
        /// </summary>
        public Boolean GoNoGoRunning
        {
            set
            {
                isGoNoGoRunning = value;
            }
            get
            {
                return isGoNoGoRunning;
            }
        }

        bool realTimeUpdate = true;
        /// <summary>
        /// When false, OnUnitStart leaves the progress bar alone and ActiveDocument_TestDone skips
        /// its progress and key-info updates.
        /// </summary>
        public bool RealTimeUpdate
        {
            set
            {
                realTimeUpdate = value;
            }
            get
            {
                return realTimeUpdate;
            }
        }

        #region Public Accessors

        /// <summary>
        /// Assigning a path different from the tree already open calls LoadTree. LoadTree launches
        /// or reuses the runner and resets all counters, so re-assigning the same path keeps the
        /// statistics.
        /// </summary>
        public String XmlTreeName
        {
            get { return xmlTreeName; }
            set
            {
                xmlTreeName = value;
                if (xmlTreeName != currentXMLTreeName)
                {
                    LoadTree(xmlTreeName);
                }
            }
        }

        /// <summary>
        /// Filled by LaunchQPSR from the tree file's ConfigFileName element, then pushed to the
        /// runner as the ConfigFileName global.
        /// </summary>
        public string CurrentTesterConfigFileName
        {
            get { return currentTesterConfigFileName; }
            set { currentTesterConfigFileName = value; }
        }
        #endregion

        /// <summary>
        /// Runs the startup sequence in order: process cleanup, layout, paths and config, language
        /// strings, initial state, the calibration database check, list view rows, band checkboxes
        /// from the link file, and finally the backup switch.
        /// </summary>
        public GoNoGoForm()
        {
            // KillRougeProcesses should be invoked before InitializeComponent:
            // QSPR should be killed first, otherwise we cant
            // over-write CalDB_NET.xml.
            KillRougeProcesses();
            InitializeComponent();
            // Both paths hang off Program Files. The tree file is used on every Start click, and
            // the link file feeds band selection, the edit dialogs and the backup setting.
            TREE_PATH_NAME = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), "Talvavan\\ELBERIA\\XTT\\SubSysStationCal\\ELBERIA_MFG_GoldUnitStationCal__C_W_G__x1.xtt");
            ToolLinkFile = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), "Talvavan\\ELBERIA\\bin\\ELBERIA_MFG_GoldUnitStationCal_Link.xml");
            ConfigData.LoadConfig();

            // The language is forced to Chinese here before InitButtonText. This matches the
            // designer's button text "English", which in this form always names the language the
            // button switches to.
            currentLang.CurrentLanguage = LanguageDetails.Language.CHINESE;
            InitButtonText();

            // initial param
            passedCount = 0;
            failedUnknownCount = 0;
            xmlTreeName = "";
            totalTestTime = new TimeSpan(0);
            totalPassedTestTime = new TimeSpan(0);
            averageTestTime = new TimeSpan(0);

            // A button reading "English" means the current language is Chinese, so the Chinese
            // standby text is chosen. The same test appears wherever the status label is set.
            if (btnSwitchLang.Text == "English")
            {
                labelTestStatus.Text = "等待开始";
            }
            else
            {
                labelTestStatus.Text = "Standby";
            }

            labelTestStatus.ForeColor = Color.Blue;

            buttonQuit.Enabled = false;
            quitUnitTest = false;
            passFailFlag = false;
            ignoreSessionFlag = false;
            sfisTestFlag = false;
            pbCycle.Visible = false;
            retestFlagChanged = false;

            gVarToQspr = new Dictionary<string, string>();

            // A trailing backslash is ensured so that the relative paths below can be joined by
            // plain concatenation.
            String programFilesPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            if (!programFilesPath.EndsWith("\\"))
            {
                programFilesPath += "\\";
            }

            // load images needed
            String imgPath = programFilesPath + "Talvavan\\ELBERIA\\bin\\SampleProductImage.jpg";
            if (File.Exists(imgPath))
            {
                ProductImage.ImageLocation = imgPath;
                ProductImage.Load();
            }

            // make sure the caldb file in the ELBERIA directory exists and is writable,
            // otherwise put the default one in its place
            String dbPath = programFilesPath + "Talvavan\\ELBERIA\\Databases\\CalDB_NET.xml";
            // An existing database only has its read-only flag cleared. File.GetAttributes is
            // turned into its flag-name string and searched for "ReadOnly".
            if (File.Exists(dbPath))
            {
                if (File.GetAttributes(dbPath).ToString().IndexOf("ReadOnly") != -1)
                {
                    System.IO.File.SetAttributes(dbPath, FileAttributes.Normal);
                }
            }
            else
            {
                String defaultDBPath = programFilesPath + "Talvavan\\ELBERIA\\Databases\\CalDB_NET_Default_MFG.xml";
                if (File.Exists(defaultDBPath))
                {
                    if (File.GetAttributes(defaultDBPath).ToString().IndexOf("ReadOnly") != -1)
                    {
                        System.IO.File.SetAttributes(defaultDBPath, FileAttributes.Normal);
                    }
                    // With no database present, the default file is moved into place rather than
                    // copied, so it no longer exists under its old name afterwards.
                    System.IO.File.Move(defaultDBPath, dbPath);
                }
                else
                {
                    MessageBox.Show(dbPath + " not exist");
                }
            }

            // init display control
            InitListView(listViewTestStatus, COLUMN_TEST_STATUS, COLUMN_TEST_STATUS_VALUE);
            // Each Init method rebuilds the rows that later code addresses by index: three status
            // rows, two key-info rows and ten test-info rows.
            InitTestStatus();
            InitListView(listViewTestKeyInfo, COLUMN_TEST_TIME, COLUMN_TEST_TIME_VALUE);
            InitKeyInfo();
            InitListView(listViewTestInfo, COLUMN_TEST_INFO, COLUMN_TEST_INFO_VALUE);
            InitTestInfo();

            // Sets the band checkboxes from the link file's DataSet. Because the CheckedChanged
            // handlers are already attached, every box whose state actually changes writes the
            // file back at once. It throws if the link file is missing.
            InitBandSelectCheckbox();

            // Must follow the ToolLinkFile assignment. If the file is absent, backupLossFile stays
            // false.
            BeToBackupLossFile();
        }

        #region Callback Function for StationCal Event
        /// <summary>
        /// Older start callback without a count. Passing 0 sets the progress bar maximum to 0, so
        /// TestDone never advances it.
        /// </summary>
        protected void ActiveDocument_GoNoGoStart(DateTime unitStartTime)
        {
            // function deprecated.. 
            OnUnitStart(0);
        }

        /// <summary>
        /// testCount becomes the progress bar maximum in OnUnitStart. Example: 12 means the bar
        /// fills after the twelfth TestDone.
        /// </summary>
        protected void ActiveDocument_GoNoGoStartWithCount(DateTime unitStartTime, int testCount)
        {
            OnUnitStart(testCount);
        }

        /// <summary>
        /// Treated as a failed unit for display, but failedUnknownCount is not incremented, and
        /// passFailFlag is left false from the start of the run.
        /// </summary>
        protected void ActiveDocument_GoNoGoDidNotStart(String errorCode)
        {
            OnUnitStop("Failed");
        }

        /// <summary>
        /// Re-enables the band and mode controls before the result is processed. Zero means fail
        /// and any other value means pass.
        /// </summary>
        protected void ActiveDocument_GoNoGoDone(int bPass)
        {
            EnableEditOperateOrNot(true);

            if (bPass == 0)
            {
                UnitFailed();
            }
            else
            {
                UnitPassed();
            }
        }

        // The TestDone callback is bound once the XTT document is loaded, so the
        // progress bar and test info are updated from it; no polling is needed.
        private void ActiveDocument_TestDone(String testName, int testStatus)
        {            
            // Any test name containing "SFIS" marks the unit so that a failed ignored session is
            // labelled "SFIS Fail".
            if (testName.Contains("SFIS"))
            {
                sfisTestFlag = true;
            }
             if (realTimeUpdate)
            {
                try
               {
                    // The value is capped at the maximum set in OnUnitStart. Extra TestDone events
                    // beyond the announced count leave the bar full instead of throwing.
                    if (pbGoNoGoProgress.Value < pbGoNoGoProgress.Maximum)
                    {
                        pbGoNoGoProgress.Value += 1;
                        
                    }
   
                    // The elapsed time is formatted as hh:mm:ss by DisplayTime. The last finished
                    // test's name goes into key-info row 1, and DisplayTestTime clears that row at
                    // the end of the unit.
                    TimeSpan runningTime = DateTime.Now - startTime;
                    string elapsedTime = DisplayTime(runningTime).ToString();
                    MethodInvoker m = new MethodInvoker(
                       delegate()
                       {
                           listViewTestKeyInfo.Items[0].SubItems[1].Text = elapsedTime;
                           listViewTestKeyInfo.Items[1].SubItems[1].Text = testName;
                           
                       } );
                    // Callbacks may arrive off the form's thread. Invoke runs the row updates
                    // synchronously on the UI thread, and a direct call is used when already on
                    // it.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(m);
                    }
                    else
                    {
                        // This else section of code is called only when invoke is not required, ie called from main thread(code).
                        m();  
                    }
                }
                catch 
                {
                    // With Heavy load, object gets disposed..  which results in Dispose Object exception
                   // said Exception is re-triable, so no need to handle it.
                } 
            }
        }

        /// <summary>
        /// Bound and unbound together with the other document events. It does nothing with the
        /// status text.
        /// </summary>
        private void ActiveDocument_SendStatus(String statusInfo)
        {
            // always empty printf in QSPR...
        }
        #endregion

        #region Control Event Handlers For GoNoGoForm

        /// <summary>
        /// Removes the five handlers that BindEventsToXTTDocument adds. Removal with a freshly
        /// built delegate works because delegates compare equal by target and method.
        /// </summary>
        private void UnbindEventsFromXTTDocument()
        {
            if (qsprApplication.ActiveDocument != null)
            {
                qsprApplication.ActiveDocument.TestDone -=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventTestDone(ActiveDocument_TestDone);
                qsprApplication.ActiveDocument.SendStatus -=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventSendStatus(ActiveDocument_SendStatus);
                qsprApplication.ActiveDocument.GoNoGoDidNotStart -=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventGoNoGoDidNotStart(ActiveDocument_GoNoGoDidNotStart);
                qsprApplication.ActiveDocument.GoNoGoDone -=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventTargetGoNoGoDone(ActiveDocument_GoNoGoDone);
                qsprApplication.ActiveDocument.GoNoGoStartWithCount -=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventGoNoGoStartWithCount(ActiveDocument_GoNoGoStartWithCount);
            }
        }

        /// <summary>
        /// Attaches the five document callbacks. It is called from LaunchQPSR after every
        /// successful open, and does nothing when the runner has no active document.
        /// </summary>
        private void BindEventsToXTTDocument()
        {
            if (qsprApplication.ActiveDocument != null)
            {
                qsprApplication.ActiveDocument.TestDone +=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventTestDone(ActiveDocument_TestDone);
                qsprApplication.ActiveDocument.SendStatus +=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventSendStatus(ActiveDocument_SendStatus);
                qsprApplication.ActiveDocument.GoNoGoDidNotStart +=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventGoNoGoDidNotStart(ActiveDocument_GoNoGoDidNotStart);
                qsprApplication.ActiveDocument.GoNoGoDone +=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventTargetGoNoGoDone(ActiveDocument_GoNoGoDone);
                qsprApplication.ActiveDocument.GoNoGoStartWithCount +=
                    new RALNOZA.QSPRAutomationInterface.XTTDocument.EventGoNoGoStartWithCount(ActiveDocument_GoNoGoStartWithCount);

            }
        }

        /// <summary>
        /// Unbinds the events before Exit so that no callback reaches the form during shutdown,
        /// then drops the reference so later null checks see no runner.
        /// </summary>
        private void CloseQSPR()
        {
            if (qsprApplication != null)
            {
                if (qsprApplication.ActiveDocument != null)
                {
                    UnbindEventsFromXTTDocument();
                }
                qsprApplication.Exit();
                qsprApplication = null;
            }
        }

        /// <summary>
        /// Rebuilds gVarToQspr from the UI state. Each band checkbox contributes its control name
        /// with "1" or "0", each technology gets a summary key that is "1" when any of its boxes is
        /// checked, and MakeSample and DataNV are added after them.
        /// </summary>
        private void setGlobalVars()
        {
            // The dictionary is cleared first because Add throws on keys left over from the
            // previous run.
            gVarToQspr.Clear();
            int checkNumber = 0;
            // Set GSM
            for (int iControl = 0; iControl < gbgsm.Controls.Count; iControl++)
            {
                // The cast requires every child of gbgsm, gbwcdma and gbcdma to be a CheckBox. Any
                // other control added to those group boxes would throw InvalidCastException here.
                if (((CheckBox)gbgsm.Controls[iControl]).Checked)
                {
                    gVarToQspr.Add(gbgsm.Controls[iControl].Name, "1");
                    checkNumber++;
                }
                else
                {
                    gVarToQspr.Add(gbgsm.Controls[iControl].Name, "0");
                }
            }

            // Example: with GSM900 and GSM850 checked and the other two GSM boxes clear,
            // checkNumber is 2 and GSM is "1". buttonStart_Click refuses to run when all three
            // summaries are "0".
            if (checkNumber != 0)
            {
                // At least one band is chosen
                gVarToQspr.Add("GSM", "1");
            }
            else
            {
                // No band is chosen
                gVarToQspr.Add("GSM", "0");
            }

            // Set WCDMA
            checkNumber = 0;
            for (int iControl = 0; iControl < gbwcdma.Controls.Count; iControl++)
            {
                if (((CheckBox)gbwcdma.Controls[iControl]).Checked)
                {
                    gVarToQspr.Add(gbwcdma.Controls[iControl].Name, "1");
                    checkNumber++;
                }
                else
                {
                    gVarToQspr.Add(gbwcdma.Controls[iControl].Name, "0");
                }
            }

            if (checkNumber != 0)
            {
                // At least one band is chosen
                gVarToQspr.Add("WCDMA", "1");
            }
            else
            {
                // No band is chosen
                gVarToQspr.Add("WCDMA", "0");
            }

            // Set CDMA
            checkNumber = 0;
            for (int iControl = 0; iControl < gbcdma.Controls.Count; iControl++)
            {
                if (((CheckBox)gbcdma.Controls[iControl]).Checked)
                {
                    gVarToQspr.Add(gbcdma.Controls[iControl].Name, "1");
                    checkNumber++;
                }
                else
                {
                    gVarToQspr.Add(gbcdma.Controls[iControl].Name, "0");
                }
            }

            if (checkNumber != 0)
            {
                // At least one band is chosen
                gVarToQspr.Add("CDMA", "1");
            }
            else
            {
                // No band is chosen
                gVarToQspr.Add("CDMA", "0");
            }

            // Set operationMode radiobutton
            if (rbMakeSample.Checked)
            {
                // "1" when the password-guarded make-sample mode is selected, otherwise "0" for
                // station calibration mode.
                gVarToQspr.Add("MakeSample", "1");
            }
            else
            {
                gVarToQspr.Add("MakeSample", "0");
            }
            
            // Set Data NV
            foreach (Control control in gbnv.Controls)
            {
                // Only the checked radio button adds DataNV, using its caption as the value. If
                // none is checked, the key is absent. Every child of gbnv must be a RadioButton
                // for the cast to succeed.
                if (((RadioButton)control).Checked)
                {
                    gVarToQspr.Add("DataNV", control.Text);
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Start sequence: optional database backup, rebuild of the globals, a silent return when
        /// no band is selected, tree load (only if the path changed), then GoNoGo. The Start and
        /// Quit buttons swap only if the run was started.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            BackupLossFile();

            //get all the variables
            setGlobalVars();

            // Check if  selected at least one band
            if (gVarToQspr["GSM"] == "0" && gVarToQspr["WCDMA"] == "0" && gVarToQspr["CDMA"] == "0")
            {
                // Returns without any message, so a click with no band selected has no visible
                // effect apart from the backup already taken.
                return;
            }

            // This assignment goes through the XmlTreeName setter. The first click, or any click
            // after a failed launch, calls LoadTree, which launches the runner and resets the
            // counters.
            XmlTreeName = TREE_PATH_NAME;

            // The edit controls are locked only on success. On failure BeginGoNoGoSequence has
            // already shown an error and reset the buttons itself.
            if (BeginGoNoGoSequence())
            {
                buttonStart.Enabled = false;
                buttonStart.Visible = false;
                buttonQuit.Enabled = true;
                buttonQuit.Visible = true;
                EnableEditOperateOrNot(false);
            }
        }

        /// <summary>
        /// The button swap and control unlock happen even when no runner is alive, because
        /// QuitGoNoGoSequence returns true in that case too. It returns false only when stopping
        /// throws.
        /// </summary>
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            if (QuitGoNoGoSequence())
            {
                buttonQuit.Enabled = false;
                buttonQuit.Visible = false;
                buttonStart.Enabled = true;
                buttonStart.Visible = true;
                EnableEditOperateOrNot(true);
            }
        }

        /// <summary>
        /// Shows the cycle picture while retest is on. Any toggle, on or off, marks the counters
        /// for reset at the next unit start.
        /// </summary>
        private void checkBoxRetest_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRetest.Checked)
            {
                pbCycle.Visible = true;
            }
            else
            {
                pbCycle.Visible = false;
            }

            // This is consumed by OnUnitStart and is not acted on immediately.
            retestFlagChanged = true;
        }

        /// <summary>
        /// Opens the loss editor on the link file. The using block disposes the dialog, and only an
        /// OK result enables the tree browse button.
        /// </summary>
        private void btnEditConfig_Click(object sender, EventArgs e)
        {
            using (LossConfig lossConfig = new LossConfig(ToolLinkFile))
            {
                if (lossConfig.ShowDialog() == DialogResult.OK)
                {
                    btnBrowseTreeFile.Enabled = true;
                }
            }
        }

        private void btnSwitchLang_Click(object sender, EventArgs e)
        {
            UpdateTextInfo();
        }

        /// <summary>
        /// A chosen file is shown in txtTreeFile, which enables Start through its TextChanged
        /// handler, and is then loaded through the XmlTreeName setter.
        /// </summary>
        private void btnBrowseTreeFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = "QSPR Tree Files (.xtt)|*.xtt";
            fileDlg.Multiselect = false;
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                txtTreeFile.Text = fileDlg.FileName;
                XmlTreeName = txtTreeFile.Text;
            }
        }

        /// <summary>
        /// Start is enabled only when the trimmed text is a path that exists. An empty or
        /// whitespace-only box disables it.
        /// </summary>
        private void txtTreeFile_TextChanged(object sender, EventArgs e)
        {
            bool fileLoaded = false;
            string treeFileName = txtTreeFile.Text.Trim();

            if (treeFileName.Length > 0 && File.Exists(treeFileName))
            {
                fileLoaded = true;
            }

            buttonStart.Enabled = fileLoaded;
        }

        // Julya 28, 2015 ELBERIA 2.1 load option to minimize or not QSPR
        private void OnMinimizeQSPR(object sender, EventArgs e)
        {
            // very simple logic. minimize when checked and QSPR is defined.
            if (qsprApplication != null)
            {
                if (cb_MinQPSR.Checked == true)
                {
                    qsprApplication.MinimizeApp = 1;
                }   
                else
                {
                    qsprApplication.MinimizeApp = 0;      
                }                  
            }
        }

        /// <summary>
        /// Selecting make-sample mode asks for a password first. A cancelled or failed dialog puts
        /// the selection back on station calibration, whose handler then disables the edit button.
        /// </summary>
        private void rbMakeSample_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                using (Password password = new Password(ToolLinkFile))
                {
                    if (password.ShowDialog() == DialogResult.OK)
                    {
                        // Setting Checked to a value it already has raises no event, so this line
                        // does not re-enter the handler.
                        rbMakeSample.Checked = true; 
                    }
                    else
                    {
                        // Clearing this button re-raises its CheckedChanged event, but that call
                        // exits at the Checked test at the top.
                        rbMakeSample.Checked = false;
                        rbStationCal.Checked = true;
                        return;
                    }
                }

                btnEditConfig.Enabled = true;
            }
        }

        /// <summary>
        /// Station calibration mode never allows loss editing. EnableEditOperateOrNot applies the
        /// same rule when it re-enables the controls.
        /// </summary>
        private void rbStationCal_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                btnEditConfig.Enabled = false;
            }
        }

        private void btnShortcut_Click(object sender, EventArgs e)
        {
            if (btnShortcut.Visible)
            {
            }
        }
        #endregion

        #region Event Handlers For Initialization and user control events
        /// <summary>
        /// Writes the current band selection into the link file. Mode receives one flag per
        /// technology, and field 1 of each DataSet entry receives the matching band flag. Any
        /// failure, such as a missing file, a missing entry or a short entry, is shown in a message
        /// box, and in that case the file is not saved.
        /// </summary>
        private void BandCheckbox_change(object sender, EventArgs e)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // No external resolver is used, so DTDs or entities referenced by the link file
                // are not fetched while it is loaded.
                doc.XmlResolver = null;
                if (File.Exists(ToolLinkFile))
                {
                    if (File.GetAttributes(ToolLinkFile).ToString().IndexOf("ReadOnly") != -1)
                    {
                        System.IO.File.SetAttributes(ToolLinkFile, FileAttributes.Normal);
                    }
                    doc.Load(ToolLinkFile);
                }
                else
                {
                    throw new Exception(ToolLinkFile + " not find");
                }
                XmlNode root = doc.DocumentElement;

                // The LossCfg element is looked for only among the children of the root's first
                // child, which is the same layout InitBandSelectCheckbox and BeToBackupLossFile
                // read.
                XmlNode front = root.FirstChild;
                string line = "";
                string fix = "";
                string[] lines, unit;

                List<string> Set = new List<string>();
                bool Mode_gsm = false;
                bool Mode_wcdma = false;
                bool Mode_cdma = false;
                int isChecked = 0;

                // getting the GSM checkbox enable buffer
                for (int iControl = 0; iControl < gbgsm.Controls.Count; iControl++)
                {
                    if (((CheckBox)gbgsm.Controls[iControl]).Checked)
                        isChecked += 1;
                }
                // A technology counts as selected when at least one of its band boxes is checked.
                // Set then holds the flags in the order GSM, WCDMA, CDMA.
                Mode_gsm = isChecked == 0 ? false : true;

                // getting the WCDMA checkbox enable buffer
                isChecked = 0;
                for (int iControl = 0; iControl < gbwcdma.Controls.Count; iControl++)
                {
                    if (((CheckBox)gbwcdma.Controls[iControl]).Checked)
                        isChecked += 1;
                }
                Mode_wcdma = isChecked == 0 ? false : true;

                // getting the CDMA checkbox enable buffer
                isChecked = 0;
                for (int iControl = 0; iControl < gbcdma.Controls.Count; iControl++)
                {
                    if (((CheckBox)gbcdma.Controls[iControl]).Checked)
                        isChecked += 1;
                }
                Mode_cdma = isChecked == 0 ? false : true;
                if (Mode_gsm)
                    Set.Add("1");
                else
                    Set.Add("0");

                if (Mode_wcdma)
                    Set.Add("1");
                else
                    Set.Add("0");

                if (Mode_cdma)
                    Set.Add("1");
                else
                    Set.Add("0");

                // modify the gsm/wcdma/cdma band selection checkbox
                List<string> Band = new List<string>();

                // Band holds 13 flags in a fixed order: four GSM, five WCDMA, then four CDMA. This
                // order must match both the DataSet entry order in the file and the switch in
                // InitBandSelectCheckbox.
                if (G_850.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (G_900.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (G_1800.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (G_1900.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (W_BC1.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (W_BC2.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (W_BC4.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (W_BC5.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (W_BC8.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (C_BC0.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (C_BC1.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (C_BC6.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");

                if (C_BC15.Checked)
                    Band.Add("1");
                else
                    Band.Add("0");
                // band selection part ended
                // modify the loss.xml file
                foreach (XmlNode node in front.ChildNodes)
                {
                    if ("LossCfg" == node.Name)
                    {
                        foreach (XmlNode node2 in node.ChildNodes)
                        {

                            if (node2.Name == "Mode")
                            {
                                // Example: GSM and WCDMA selected with no CDMA band gives
                                // "GSM,1;WCDMA,1;CDMA,0".
                                node2.InnerText = "GSM," + Set[0] + ";WCDMA," + Set[1] + ";CDMA," + Set[2];
                                break;
                            }
                        }


                    }

                }
                foreach (XmlNode node in front.ChildNodes)
                {
                    if ("LossCfg" == node.Name)
                    {
                        foreach (XmlNode node2 in node.ChildNodes)
                        {
                            if (node2.Name == "DataSet")
                            {

                                line = node2.InnerText;
                                // All whitespace is stripped before splitting, so the tabs and
                                // line breaks written below do not become part of any field.
                                line = System.Text.RegularExpressions.Regex.Replace(line, @"\s", "");

                                // Entries are split on ';' with empty pieces dropped. Entry i
                                // takes Band[i], so a DataSet with more than 13 entries throws
                                // here and the file is left unsaved.
                                lines = line.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                for (int i = 0; i < lines.Length; i++)
                                {
                                    unit = lines[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    // Only field 1 changes. Example: "a,0,b,c,d,e,f,g" with G_850
                                    // checked becomes "a,1,b,c,d,e,f,g". Each entry must have at
                                    // least eight comma-separated fields, because fields 0 to 7
                                    // are written back.
                                    unit[1] = Band[i];

                                    // Each rebuilt entry ends with ";" plus a line break and two
                                    // tabs, and that formatting is removed again on the next read.
                                    fix = fix + unit[0] + "," + unit[1] + "," + unit[2] + "," + unit[3] + "," + unit[4] + "," + unit[5] + "," + unit[6] + "," + unit[7] + ";\r\n\t\t";
                                }
                                node2.InnerText = fix;
                                break;
                            }

                        }
                    }

                }

                // The file is saved once, after both Mode and DataSet have been updated. Its
                // read-only flag was cleared earlier so that the save can write it.
                doc.Save(ToolLinkFile);
            }
            catch (Exception ex)
            {
                // Exceptions from loading, parsing and saving all end here, so a bad link file
                // produces a message instead of stopping the form.
                MessageBox.Show(ex.Message);
            }
           

        }

        /// <summary>
        /// Reapplies the language strings to buttons, checkboxes, radio buttons and the title, then
        /// translates the status label when it holds one of the four standard states. Other texts,
        /// such as "Warning" or "SFIS Fail", are left as they are.
        /// </summary>
        private void InitButtonText()
        {
            buttonStart.Text = currentLang.GetData(1);
            buttonQuit.Text = currentLang.GetData(2);
            checkBoxStartNextUnitImmediately.Text = currentLang.GetData(6);
            checkBoxRetest.Text = currentLang.GetData(20);
            btnEditConfig.Text = currentLang.GetData(21);

            // July 28 2015, ELBERIA 2.1 Minimize QSPR option
            cb_MinQPSR.Text = currentLang.GetData(22);
            
            // Dec 12 2012 Stationcal mode
            rbMakeSample.Text = currentLang.GetData(23);
            rbStationCal.Text = currentLang.GetData(24);

            // dec 18 2012 title name
            this.Text = currentLang.GetData(25);
            
            // fix the label text
            if (btnSwitchLang.Text == "English")  // original text is English, then the
                                                  // following is Chinese.
            {
                // Reached after UpdateTextInfo has switched to Chinese, so the label still holds
                // English text. Standby, Running, Passed and Failed map to strings 26, 27, 28 and
                // 29 of the new language.
                switch (labelTestStatus.Text)
                {
                    case "Standby":
                        labelTestStatus.Text = currentLang.GetData(26);
                        break;
                    case "Running":
                        labelTestStatus.Text = currentLang.GetData(27);
                        break;
                    case "Passed":
                        labelTestStatus.Text = currentLang.GetData(28);
                        break;
                    case "Failed":
                        labelTestStatus.Text = currentLang.GetData(29);
                        break;
                }
            }
            else // original text is Chinese, then the following is English.
            {
                // The mirror case: the label holds the Chinese standby, running, pass or fail text
                // and is mapped to strings 26 to 29 in English.
                switch (labelTestStatus.Text)
                {
                    case "等待开始":
                        labelTestStatus.Text = currentLang.GetData(26);
                        break;
                    case "运行中":
                        labelTestStatus.Text = currentLang.GetData(27);
                        break;
                    case "成功":
                        labelTestStatus.Text = currentLang.GetData(28);
                        break;
                    case "失败":
                        labelTestStatus.Text = currentLang.GetData(29);
                        break;
                }
            }
        }

        /// <summary>
        /// The test-info rows are rebuilt before launching so that DisplayTestInfo has its ten rows
        /// to write into. Counters, totals, flags and the label are then reset for the newly loaded
        /// tree.
        /// </summary>
        private void LoadTree(string xmlTreeName)
        {
            InitTestInfo();
            // The minimize checkbox only matters on the first launch. Later loads call OpenXTT on
            // the existing runner.
            LaunchQPSR(cb_MinQPSR.Checked);
            if (qsprApplication != null)
            {
                // Runs only when a runner exists. A failed first launch leaves qsprApplication
                // null and the info rows empty.
                DisplayTestInfo();
            }

            // initial param
            InitTestStatus();
            InitKeyInfo();

            // Statistics therefore start from zero each time a different tree is loaded, not on
            // each Start click.
            passedCount = 0;
            failedUnknownCount = 0;
            testCount = 0;
            totalTestTime = new TimeSpan(0);
            totalPassedTestTime = new TimeSpan(0);
            averageTestTime = new TimeSpan(0);
            
            if (btnSwitchLang.Text == "English")
            {
                labelTestStatus.Text = "等待开始";
            }
            else
            {
                labelTestStatus.Text = "Standby";
            }

            labelTestStatus.ForeColor = Color.Blue;
            buttonQuit.Enabled = false;
            quitUnitTest = false;
            passFailFlag = false;
            ignoreSessionFlag = false;
            sfisTestFlag = false;
        }
        #endregion
        #region Interactive with QPST
        /// <summary>
        /// Copies every gVarToQspr entry into the runner, then starts GoNoGo on the active
        /// document. If no tree is loaded, the runner reference is null, and the resulting
        /// exception is reported in the catch block below, which returns false.
        /// </summary>
        private bool BeginGoNoGoSequence()
        {
            try
            {
                MethodInvoker m = new MethodInvoker(
                     delegate()
                     {
                         // Dec 4,2012 comment out each GoNoGoSequence delegate 
                         // call, function not used
                     });
                if (this.InvokeRequired)
                {
                    this.Invoke(m);
                }
                else
                {
                    m();
                }

                foreach (KeyValuePair<string, string> gvarQsprPair in gVarToQspr)
                {
                    // I know this is ugly... would have loved to change the QSPR API 
                    // else wise..
                    qsprApplication.SetGlobalVariable(gvarQsprPair.Key, gvarQsprPair.Value);
                }

                // GoNoGo starts the run. Progress and results then come back asynchronously
                // through the bound document events.
                qsprApplication.ActiveDocument.GoNoGo();
                return true;
            }
            catch (Exception ex)
            {
                // Shows the error and restores Start and Quit to their idle state before returning
                // false.
                MessageBox.Show(string.Format("Error running tree {0}: {1}", currentXMLTreeName, ex.Message), "GoNoGoApp Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                buttonStart.Enabled = true;
                buttonQuit.Enabled = false;
                return false;
            }
        }

        /// <summary>
        /// Stops the current tree only when a runner exists, its process is alive and a document is
        /// open. quitUnitTest records whether XTTStop returned non-zero.
        /// </summary>
        private bool QuitGoNoGoSequence()
        {
            try
            {
                if (qsprApplication != null && qsprApplication.IsQsprProcessAlive != 0)
                {
                    if (qsprApplication.ActiveDocument != null)
                    {
                        // A non-zero result sets quitUnitTest, which stops UnitPassed and
                        // UnitFailed from starting the next unit automatically.
                        if (qsprApplication.ActiveDocument.XTTStop() == 0)
                        {
                            quitUnitTest = false;
                        }
                        else
                        {
                            quitUnitTest = true;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error closing QSPR - {0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Scans the tree XML with a reader and returns the inner XML of the last ConfigFileName
        /// element. If there is none, it returns an empty string.
        /// </summary>
        private string GetTesterConfigFileName(string treeName)
        {
            String retVal = "";
            XmlTextReader reader = new XmlTextReader(XmlTreeName);
            reader.XmlResolver = null;
            while (reader.Read())
            {
                // Each match overwrites retVal, so with several ConfigFileName elements the last
                // one wins.
                if (reader.LocalName == "ConfigFileName")
                {
                    retVal = reader.ReadInnerXml();
                }
            }
            reader.Close();
            return retVal;
        }

        /// <summary>
        /// Prompts for a serial number. A cancelled dialog yields an empty string, and any entered
        /// value is upper-cased, so "ab12" becomes "AB12".
        /// </summary>
        private void GetUUTSerialNumber(out string SerialNumber)
        {
            DialogResult res;
            String devSN = "";
            SerialNumber = "";
            ManualEnter me = new ManualEnter();
            me.Text = "Enter UUT Serial Number";
            me.label1.Text = "Please Enter the SN of the device Being Tested";
            res = me.ShowDialog();
            if (res == DialogResult.OK)
            {
                devSN = me.sSN;
            }
            SerialNumber = devSN.ToUpper();
        }

        /// <summary>
        /// Creates the runner on first use or opens another tree in the existing one, then binds
        /// the events and records the tree and its config file. Every failure path shows a message
        /// and resets the Start and Quit buttons, and leaves currentXMLTreeName unchanged.
        /// </summary>
        private void LaunchQPSR(bool Minimized)
        {
            // An empty path stops here, before any file or process is touched.
            if (String.IsNullOrEmpty(xmlTreeName))
            {
                MessageBox.Show("No Tree file specified", "GoNoGoApp Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                buttonStart.Enabled = true;
                buttonQuit.Enabled = false;
                return;
            }

            if (File.Exists(xmlTreeName))
            {
                try
                {
                    string qspr_path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                    if (!qspr_path.EndsWith("\\"))
                    {
                        qspr_path += "\\";
                    }               
                    qspr_path += "Talvavan\\ELBERIA\\bin\\QSPR.exe";
                    // Only one runner is ever created. It is started with the given minimize
                    // state, the tree path, and the executable under the install's bin folder.
                    if (qsprApplication == null)
                    {
                        qsprApplication = new RALNOZA.QSPRAutomationInterface.Application(Minimized, xmlTreeName, null, -1, qspr_path);                  
                    }
                    else
                    {
                        // Reuses the existing runner. The minimize setting from that first launch
                        // stays in effect unless OnMinimizeQSPR changes it.
                        qsprApplication.OpenXTT(xmlTreeName);
                    }

                    // Without an active document nothing is bound and currentXMLTreeName is not
                    // updated, so the next XmlTreeName assignment tries the load again.
                    if (qsprApplication.ActiveDocument != null)
                    {
                        BindEventsToXTTDocument();
                        currentTesterConfigFileName = GetTesterConfigFileName(xmlTreeName);
                        // Recording the path here, after success, is what lets the XmlTreeName
                        // setter skip reloading the same tree.
                        currentXMLTreeName = xmlTreeName;
                        qsprApplication.SetGlobalVariable("ConfigFileName", currentTesterConfigFileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Error opening tree {0}: {1}", xmlTreeName, ex.Message), "GoNoGoApp Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    buttonStart.Enabled = true;
                    buttonQuit.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show(string.Format("Tree file {0} does not exist", xmlTreeName), "GoNoGoApp Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                buttonStart.Enabled = true;
                buttonQuit.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// Saves the chosen language, then closes the runner. Any exception from either step is
        /// swallowed so that the form can still close.
        /// </summary>
        private void OnExit()
        {
            try
            {
                ConfigData.SaveConfiguration(new ConfigData() { LanguageUsed = currentLang.CurrentLanguage });
                if (qsprApplication != null)
                {
                    CloseQSPR();
                }
            }
            catch (Exception)
            {
                // There is a possibility that an exception can
                // occur here. I know, it is ugly. A better thing would be
                // to check if file has Write Access & if not exit gracefully.
            }
        }
        /// <summary>
        /// Formats hours, minutes and seconds as two digits each, so 1 h 2 min 3 s gives
        /// "01:02:03". Hours is the TimeSpan component, so whole days are not shown.
        /// </summary>
        private string DisplayTime(TimeSpan time)
        {
            return time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00");
        }

        #region Display Delegate

        private delegate void OnUnitStart_Delegate(int testCount);
        /// <summary>
        /// Resets the form for a new unit. It clears the counters if retest was toggled, sizes the
        /// progress bar to the announced test count, stamps startTime, shows Running, resets the
        /// per-unit flags, clears the runner's error globals and refreshes the info rows.
        /// </summary>
        private void OnUnitStart(int testCount)
        {
            // if the object delegate is still active execute with same
            // function parameters(recursion).
            if (InvokeRequired)
            {
                // Off the UI thread the call is reposted with the same count and this invocation
                // returns, so every statement below runs on the form's thread.
                BeginInvoke(new OnUnitStart_Delegate(OnUnitStart), testCount);
                return;
            }
            // passedCount is not part of this reset, so the yield after a retest toggle still
            // counts earlier passes.
            if (retestFlagChanged)
            {
                InitTestStatus();
                InitKeyInfo();
                failedUnknownCount = 0;
                totalTestTime = TimeSpan.Zero;
                totalPassedTestTime = TimeSpan.Zero;
                retestFlagChanged = false;
            }

            GoNoGoRunning = true;
            if (realTimeUpdate)
            {
                pbGoNoGoProgress.Minimum = 0;
                // Example: testCount 8 gives a range of 0 to 8, and each TestDone adds 1 until the
                // bar is full.
                pbGoNoGoProgress.Maximum = testCount;
                pbGoNoGoProgress.Value = 0;
                pbGoNoGoProgress.Visible = true;
            }
            startTime = DateTime.Now;

            buttonQuit.Enabled = true;
            buttonStart.Enabled = false;
            if (btnSwitchLang.Text == "English")
            {
                labelTestStatus.Text = "运行中";
            }
            else
            {
                labelTestStatus.Text = "Running";
            }

            labelTestStatus.ForeColor = Color.Yellow;

            quitUnitTest = false;
            passFailFlag = false;
            ignoreSessionFlag = false;
            sfisTestFlag = false;

            // Error code information are exchanged via global variable
            // clean the global variable before the test run.
            qsprApplication.SetGlobalVariable("ERRORCODE", "");
            qsprApplication.SetGlobalVariable("ERRORSTRING", "");

            DisplayTestInfo();
        }

        private delegate void OnUnitStop_Delegate(string status);
        /// <summary>
        /// Ends a unit on the UI thread. It updates the timing and statistics unless the session is
        /// ignored, sets the label text and colour, restores the Start button, shows the runner's
        /// error globals and hides the progress bar.
        /// </summary>
        private void OnUnitStop(string status)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new OnUnitStop_Delegate(OnUnitStop), status);
                return;
            }

            // for practical session, please don't update the statistics, 
            // because most of the time a goldunit is considered failure.
            if (!ignoreSessionFlag)
            {
                DisplayTestTime();
                DisplayTestStatus();
            }

            // In Chinese mode only "Passed" and "Failed" are translated. "Warning" and "SFIS Fail"
            // are shown as passed in. In English mode the status string is used directly.
            if (btnSwitchLang.Text == "English")
            {
                switch (status)
                {
                    case "Passed":
                        labelTestStatus.Text = "成功";
                        break;
                    case "Failed":
                        labelTestStatus.Text = "失败";
                        break;
                    default:
                        labelTestStatus.Text = status;
                        break;
                }
            }
            else
            {
                labelTestStatus.Text = status;
            }

            // Colour precedence: green for a pass, magenta for an ignored session, red for
            // everything else, including DidNotStart.
            if (status == "Passed")
            {
                labelTestStatus.ForeColor = Color.Green;
            }
            else if (ignoreSessionFlag)
            {
                labelTestStatus.ForeColor = Color.Magenta;
            }
            else
            {
                labelTestStatus.ForeColor = Color.Red;
            }

            buttonQuit.Enabled = false;
            buttonQuit.Visible = false;
            buttonStart.Enabled = true;
            buttonStart.Visible = true;

            // The error globals were cleared in OnUnitStart, so any non-empty value here was set
            // by the run that just ended and turns rows 6 and 7 red.
            string errorCode = qsprApplication.GetGlobalVariable("ERRORCODE");
            string errorString = qsprApplication.GetGlobalVariable("ERRORSTRING");

            if (errorCode.ToString() != "")
            {
                listViewTestInfo.Items[6].ForeColor = Color.Red;
                listViewTestInfo.Items[7].ForeColor = Color.Red;
            }

            listViewTestInfo.Items[6].SubItems[1].Text = errorCode.ToString();
            listViewTestInfo.Items[7].SubItems[1].Text = errorString.ToString();

            GoNoGoRunning = false;
            pbGoNoGoProgress.Visible = false;

        }
        #endregion
        /// <summary>
        /// Performs the equivalent job of IsNumeric() in C# 
        /// </summary>
        /// <param name="input">Value to be checked as whether it is a number or not</param>
        /// <returns>False if not a number;True,if a number</returns>
        public bool IsNumber(String input)
        {
            // An empty string returns true because the loop never runs. A sign or decimal point
            // returns false, since neither counts as a number character.
            foreach (Char c in input)
            {
                if (!Char.IsNumber(c)) return false;
            }
            return true;
        }

        #region Helper Functions

        /// <summary>
        /// Handles a failed unit. For an IgnoreSession tree it only labels the result and leaves
        /// the counters alone, otherwise it counts the failure. Then it either starts the next unit
        /// at once or just re-enables Start.
        /// </summary>
        private void UnitFailed()
        {
            // Sept 6 2012, STATIONCAL Part
            String treeType = qsprApplication.GetGlobalVariable("TreeType");
            
            // TreeType is read from the runner at failure time, so the loaded tree decides whether
            // a failure counts.
            if (treeType == "IgnoreSession")
            {
                ignoreSessionFlag = true;
                // sfisTestFlag was cleared in OnUnitStart, so it only reflects SFIS tests seen
                // during this unit.
                if (sfisTestFlag)
                {
                    OnUnitStop("SFIS Fail");
                }
                else
                {
                    OnUnitStop("Warning");
                }
            }
            else
            {
                // passFailFlag is set to false before OnUnitStop, so DisplayTestTime adds this
                // unit's time to the total but not to the passed-time average.
                failedUnknownCount++;
                passFailFlag = false;
                OnUnitStop("Failed");
            }

            // Auto-continue needs the checkbox to be checked and the operator not to have stopped
            // the run with a non-zero XTTStop result.
            if (checkBoxStartNextUnitImmediately.Checked && quitUnitTest == false)
            {
                // Waits up to about four seconds for the runner to report that it has finished. If
                // it still reports TRUE, the exception this throws is not caught in this method.
                CheckGoNoGoIsNotRunning();
                BeginGoNoGoSequence();
                MethodInvoker m = new MethodInvoker(
                      delegate()
                      {
                          buttonStart.Enabled = true;
                      });
                if (this.InvokeRequired)
                {
                    this.Invoke(m);
                }
                else
                {
                    m();
                }
            }
            else
            {
                MethodInvoker m = new MethodInvoker(
                    delegate()
                    {
                        buttonStart.Enabled = true;
                    });
                if (this.InvokeRequired)
                {
                    this.Invoke(m);
                }
                else
                {
                    m();
                }
            }
        }

        /// <summary>
        /// Counts the pass and sets passFailFlag before OnUnitStop, so the statistics and
        /// passed-time average include this unit. It then follows the same auto-continue rule as
        /// UnitFailed.
        /// </summary>
        private void UnitPassed()
        {
            passedCount++;
            passFailFlag = true;
            OnUnitStop("Passed");

            if (checkBoxStartNextUnitImmediately.Checked && quitUnitTest == false)
            {
                CheckGoNoGoIsNotRunning();
                BeginGoNoGoSequence();
                MethodInvoker m = new MethodInvoker(
                    delegate()
                    {
                        buttonStart.Enabled = true;
                    });
                if (this.InvokeRequired)
                {
                    this.Invoke(m);
                }
                else
                {
                    m();
                }
            }
            else
            {
                MethodInvoker m = new MethodInvoker(
                    delegate()
                    {
                        buttonStart.Enabled = true;
                    });
                if (this.InvokeRequired)
                {
                    this.Invoke(m);
                }
                else
                {
                    // This else section of code is called only when invoke is not required, ie called from main thread(code).
                    m();  
                }
            }
        }

        /// <summary>
        /// Polls the runner's GONOGO_RUNNING global up to 20 times, 200 ms apart, stopping early on
        /// an empty or FALSE value (case-insensitive). Only a final TRUE throws. Any other value
        /// after 20 polls passes silently.
        /// </summary>
        private void CheckGoNoGoIsNotRunning()
        {
            for (int i = 0; i < 20; i++)
            {
                gonogoRunning = qsprApplication.GetGlobalVariable("GONOGO_RUNNING");
                if (gonogoRunning == "" || gonogoRunning.ToUpper() == "FALSE")
                    break;
                else
                    System.Threading.Thread.Sleep(200);
            }
            // Example: TRUE on all 20 reads means about 4 seconds of waiting and then the
            // exception. A read of "false" on the third try exits the loop after 400 ms.
            if (gonogoRunning.ToUpper() == "TRUE")
            {
                throw new Exception("Unit Test not complete can not Start next test.");
            }
        }

        /// <summary>
        /// When enabled by the link file, copies the calibration database beside itself with a
        /// timestamp suffix. The path is built relative to the executable's folder, not from
        /// Program Files.
        /// </summary>
        private void BackupLossFile()
        {
            if (backupLossFile)
            {
                String path = System.Windows.Forms.Application.StartupPath + "/../Databases/CalDB_NET.xml";

                if (File.Exists(path))
                {
                    DateTime now = DateTime.Now;
                    // Year, month, day, hour, minute and second are appended without zero padding,
                    // so month 3 gives "3", not "03".
                    String ext =
                        "_" +
                        now.Year.ToString() +
                        now.Month.ToString() +
                        now.Day.ToString() +
                        now.Hour.ToString() +
                        now.Minute.ToString() +
                        now.Second.ToString() +
                        ".xml";
                    // Replace changes every ".xml" in the path into the timestamp suffix.
                    // File.Copy throws if the target name already exists.
                    String newPath = path.Replace(".xml", ext);
                    File.Copy(path, newPath);
                }
            }
        }

        /// <summary>
        /// Reads the LossCfg BackupLossFile entry once at startup. It only ever turns
        /// backupLossFile on and never off.
        /// </summary>
        private void BeToBackupLossFile()
        {
            if(!File.Exists(ToolLinkFile))
                return;
            
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Unlike the constructor's other link-file readers, a load or parse error here
            // propagates out of the constructor.
            doc.Load(ToolLinkFile);

            XmlNode root = doc.DocumentElement;
            XmlNode front = root.FirstChild;
            string line = "";

            foreach (XmlNode node in front.ChildNodes)
            {
                if ("LossCfg" == node.Name)
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        if (node2.Name == "BackupLossFile")
                        {
                            line = node2.InnerText;
                            line = System.Text.RegularExpressions.Regex.Replace(line, @"\s", "");
                        }
                    }
                }
            }

            // Whitespace was stripped, so " 1 " also enables the backup. Any other value,
            // including a missing entry, leaves it off.
            if (line == "1")
                backupLossFile = true;
        }

        /// <summary>
        /// Adds a label column and a value column and applies detail view, no header, no scrolling,
        /// the shared back colour and the shared font. The rows themselves come from the Init
        /// methods that follow.
        /// </summary>
        private void InitListView(ListView listViewName, int columnTextWidth, int columnValueWidth)
        {
            System.Windows.Forms.ColumnHeader columnHeaderText = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            // The designer already placed one column in each of these list views, so indexes 0 and
            // 1 below refer to that column and the first one added here.
            listViewName.Columns.AddRange(new ColumnHeader[] { columnHeaderText, columnHeaderValue });

            // initial widths
            listViewName.Columns[0].Width = columnTextWidth;
            listViewName.Columns[1].Width = columnValueWidth;

            // other initial settings
            listViewName.View = View.Details;
            listViewName.Scrollable = false;
            listViewName.GridLines = false;
            listViewName.BackColor = LISTVIEW_BACKCOLOR;
            listViewName.HeaderStyle = ColumnHeaderStyle.None; // disable column
                                                               // header

            // font settings
            listViewName.Font = new Font(ITEM_FONT_STYLE, ITEM_FONT_SIZE,
                FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        }

        #region List View Init Dispaly Functions
        private delegate void InitTestStatus_Delegate();
        /// <summary>
        /// Rebuilds the three status rows (passed, failed, yield) with empty values.
        /// DisplayTestStatus addresses them as items 0 to 2.
        /// </summary>
        private void InitTestStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitTestStatus_Delegate(InitTestStatus));
                return;
            }

            listViewTestStatus.Items.Clear();
            ListViewItem item = new ListViewItem(currentLang.GetData(3));
            item.SubItems.Add("");
            listViewTestStatus.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(4));
            item.SubItems.Add("");
            listViewTestStatus.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(5));
            item.SubItems.Add("");
            listViewTestStatus.Items.Add(item);
        }

        private delegate void DisplayTestStatus_Delegate();
        /// <summary>
        /// Writes the pass and fail counts and the yield percentage into the three status rows
        /// built by InitTestStatus.
        /// </summary>
        private void DisplayTestStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DisplayTestStatus_Delegate(DisplayTestStatus));
                return;
            }

            listViewTestStatus.Items[0].SubItems[1].Text = passedCount.ToString();
            listViewTestStatus.Items[1].SubItems[1].Text = failedUnknownCount.ToString();

            // Yield is passed / (passed + failed) × 100. Example: 3 passes and 1 failure give
            // 75.0.
            double yield = (double)passedCount / ((double)passedCount + (double)failedUnknownCount) * 100.0;

            // The "00.00" format pads to two integer digits, so 5 becomes "05.00%" and 100 becomes
            // "100.00%".
            listViewTestStatus.Items[2].SubItems[1].Text = yield.ToString("00.00") + "%";
        }

        private delegate void InitKeyInfo_Delegate();
        /// <summary>
        /// Rebuilds the two key-info rows. Row 0 holds the elapsed time and row 1 the last finished
        /// test name, written by ActiveDocument_TestDone and DisplayTestTime.
        /// </summary>
        private void InitKeyInfo()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitKeyInfo_Delegate(InitKeyInfo));
                return;
            }

            listViewTestKeyInfo.Items.Clear();
            ListViewItem item = new ListViewItem(currentLang.GetData(7));
            item.SubItems.Add("");
            listViewTestKeyInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(8));
            item.SubItems.Add("");
            listViewTestKeyInfo.Items.Add(item);
        }

        private delegate void DisplayTestTime_Delegate();
        /// <summary>
        /// Records the unit's duration in row 0, adds it to the total, clears the last-test row,
        /// and updates the passed-unit average when the unit passed.
        /// </summary>
        private void DisplayTestTime()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DisplayTestTime_Delegate(DisplayTestTime));
                return;
            }

            stopTime = DateTime.Now;
            TimeSpan testTime = stopTime - startTime;
            listViewTestKeyInfo.Items[0].SubItems[1].Text = DisplayTime(testTime).ToString();
            totalTestTime += testTime;
            listViewTestKeyInfo.Items[1].SubItems[1].Text = "";

            if (passFailFlag == true)
            {
                totalPassedTestTime += testTime;
                var passedMsTime = totalPassedTestTime.TotalMilliseconds;
                // The average is total passed milliseconds divided by passedCount. Example: passes
                // of 60 s and 90 s give 150000 / 2 = 75000 ms.
                double averageMsTime = passedMsTime / passedCount;
                // A TimeSpan tick is 100 ns, so milliseconds are multiplied by 10000. The cast to
                // long drops any fraction of a millisecond.
                averageTestTime = new TimeSpan((long)averageMsTime * 10000);
            }
        }

        private delegate void UpdateTextInfo_Delegate();
        /// <summary>
        /// Flips the language and relabels everything that holds text. The switch button then shows
        /// the name of the language it would switch to next, and the rows are relabelled in place
        /// without clearing their values.
        /// </summary>
        private void UpdateTextInfo()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateTextInfo_Delegate(UpdateTextInfo));
                return;
            }

            // mutable language
            if (currentLang.CurrentLanguage == LanguageDetails.Language.ENGLISH)
            {
                // Leaving English: the button now offers "English" and the strings switch to
                // Chinese.
                btnSwitchLang.Text = "English";
                currentLang.CurrentLanguage = LanguageDetails.Language.CHINESE;
            }
            else
            {
                btnSwitchLang.Text = "中文";
                currentLang.CurrentLanguage = LanguageDetails.Language.ENGLISH;
            }

            InitButtonText();

            listViewTestInfo.BeginUpdate();
            listViewTestInfo.Items[0].Text = currentLang.GetData(10);
            listViewTestInfo.Items[1].Text = currentLang.GetData(11);
            listViewTestInfo.Items[2].Text = currentLang.GetData(12);
            listViewTestInfo.Items[3].Text = currentLang.GetData(13);
            listViewTestInfo.Items[4].Text = currentLang.GetData(14);
            listViewTestInfo.Items[5].Text = currentLang.GetData(15);
            listViewTestInfo.Items[6].Text = currentLang.GetData(16);
            listViewTestInfo.Items[7].Text = currentLang.GetData(17);
            listViewTestInfo.Items[8].Text = currentLang.GetData(18);
            listViewTestInfo.Items[9].Text = currentLang.GetData(19);
            listViewTestInfo.EndUpdate();
            listViewTestInfo.Refresh();

            listViewTestKeyInfo.BeginUpdate();
            listViewTestKeyInfo.Items[0].Text = currentLang.GetData(7);
            listViewTestKeyInfo.Items[1].Text = currentLang.GetData(8);
            listViewTestKeyInfo.EndUpdate();
            listViewTestKeyInfo.Refresh();

            listViewTestStatus.BeginUpdate();
            listViewTestStatus.Items[0].Text = currentLang.GetData(3);
            listViewTestStatus.Items[1].Text = currentLang.GetData(4);
            listViewTestStatus.Items[2].Text = currentLang.GetData(5);
            listViewTestStatus.EndUpdate();
            listViewTestStatus.Refresh();

        }

        private delegate void InitTestInfo_Delegate();
        /// <summary>
        /// Rebuilds the ten info rows (strings 10 to 19) with empty values. DisplayTestInfo and
        /// OnUnitStop write into them by fixed index.
        /// </summary>
        private void InitTestInfo()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitTestInfo_Delegate(InitTestInfo));
                return;
            }

            listViewTestInfo.Items.Clear();
            ListViewItem item = new ListViewItem(currentLang.GetData(10));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(11));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(12));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(13));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(14));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(15));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(16));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(17));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);

            item = new ListViewItem(currentLang.GetData(18));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);
            
            item = new ListViewItem(currentLang.GetData(19));
            item.SubItems.Add("");
            listViewTestInfo.Items.Add(item);
        }

        private delegate void DisplayTestInfo_Delegate();
        /// <summary>
        /// Pulls tester ID, serial, MCN, error code and text, operator, the SFIS enable flag and
        /// the tree string ID from the runner's globals, adds this machine's host name and first
        /// address, and fills the ten info rows.
        /// </summary>
        private void DisplayTestInfo()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DisplayTestInfo_Delegate(DisplayTestInfo));
                return;
            }

            // The serial and tester ID are also kept in fields for later use within the form.
            string strVal = qsprApplication.GetGlobalVariable("SN");
            serialNumber = strVal;
            string operatorNumber = qsprApplication.GetGlobalVariable("OPERATOR");
            string mcnNumber = qsprApplication.GetGlobalVariable("MCN");
            string errorCode = qsprApplication.GetGlobalVariable("ERRORCODE");
            string errorString = qsprApplication.GetGlobalVariable("ERRORSTRING");
            string strTesterID = qsprApplication.GetGlobalVariable("TESTERID");
            string SFIS_ENABLE = qsprApplication.GetGlobalVariable("SFIS_ENABLE");
            string TestingMode = qsprApplication.GetGlobalVariable("TreeStringID");

            testerID = strTesterID;

            try
            {
                listViewTestInfo.Items[0].SubItems[1].Text = strTesterID.ToString();
            }
            catch (Exception)
            {
            }
            string computerName = System.Net.Dns.GetHostName();
            // The first entry of the host's address list is shown. It may be an IPv6 address,
            // depending on how the resolver orders the list.
            string ipadd = System.Net.Dns.GetHostEntry(computerName).AddressList[0].ToString();

            listViewTestInfo.Items[1].SubItems[1].Text = computerName.ToString();
            listViewTestInfo.Items[2].SubItems[1].Text = ipadd.ToString();
            listViewTestInfo.Items[3].SubItems[1].Text = TestingMode.ToString();
            listViewTestInfo.Items[4].SubItems[1].Text = strVal;
            listViewTestInfo.Items[5].SubItems[1].Text = mcnNumber;
            // The error rows are reset to black here. OnUnitStop turns them red when the finished
            // run left an error code.
            listViewTestInfo.Items[6].ForeColor = Color.Black;
            listViewTestInfo.Items[6].SubItems[1].Text = errorCode;
            listViewTestInfo.Items[7].ForeColor = Color.Black;
            listViewTestInfo.Items[7].SubItems[1].Text = errorString;
            listViewTestInfo.Items[8].SubItems[1].Text = operatorNumber;
            listViewTestInfo.Items[9].SubItems[1].Text = SFIS_ENABLE;
        }

        
        private delegate void InitBandSelectCheckbox_Delegate();
        /// <summary>
        /// Reads the DataSet entries from the link file and sets the 13 band boxes by position, in
        /// the same order BandCheckbox_change writes them. It throws if the link file is missing.
        /// </summary>
        private void InitBandSelectCheckbox()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitBandSelectCheckbox_Delegate(InitBandSelectCheckbox));
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Unlike BandCheckbox_change, this method does not clear the read-only flag, because
            // it only reads the file.
            if (File.Exists(ToolLinkFile))
            {
                doc.Load(ToolLinkFile);
            }
            else
            {
                throw new Exception(ToolLinkFile + " not find");
            }
            XmlNode root = doc.DocumentElement;

            XmlNode front = root.FirstChild;
            string line = "";
            string[] DataSet, unit;

            foreach (XmlNode node in front.ChildNodes)
            {
                if ("LossCfg" == node.Name)
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        if (node2.Name == "DataSet")
                        {
                            line = node2.InnerText;
                            // Whitespace is stripped and the text is split on ';' and then ','
                            // exactly as in BandCheckbox_change, so the same entry index always
                            // refers to the same band.
                            line = System.Text.RegularExpressions.Regex.Replace(line, @"\s", "");
                            DataSet = line.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                            // Entries past index 12 match no case and are ignored. Fewer than 13
                            // entries leave the remaining boxes at their designer defaults.
                            for (int i = 0; i < DataSet.Length; i++)
                            {
                                unit = DataSet[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                switch (i)
                                {
                                    case 0:
                                        // Contains tests for the character "1" anywhere in field
                                        // 1, so "1", "10" and "21" all check the box, while "0"
                                        // clears it.
                                        G_850.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 1:
                                        G_900.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 2:
                                        G_1800.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 3:
                                        G_1900.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 4:
                                        W_BC1.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 5:
                                        W_BC2.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 6:
                                        W_BC4.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 7:
                                        W_BC5.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 8:
                                        W_BC8.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 9:
                                        C_BC0.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 10:
                                        C_BC1.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 11:
                                        C_BC6.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                    case 12:
                                        C_BC15.Checked = unit[1].Contains("1") ? true : false;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables everything the operator may change between runs: the band boxes, the
        /// NV radio buttons and the mode radio buttons. Start and Quit are not touched.
        /// </summary>
        private void EnableEditOperateOrNot(bool bl)
        {
            // band select
            for(int iControl = 0; iControl < gbgsm.Controls.Count; iControl ++)
            {
                gbgsm.Controls[iControl].Enabled = bl;
            }

            for (int iControl = 0; iControl < gbwcdma.Controls.Count; iControl++)
            {
                gbwcdma.Controls[iControl].Enabled = bl;
            }

            for (int iControl = 0; iControl < gbcdma.Controls.Count; iControl++)
            {
                gbcdma.Controls[iControl].Enabled = bl;
            }

            // Data NV
            foreach (Control control in gbnv.Controls)
            {
                control.Enabled = bl;
            }

            // StationCal mode, only Edit loss button is controlled.
            foreach(Control control in groupBoxUserControl.Controls)
            {
                if (control is RadioButton)
                {
                    control.Enabled = bl;
                }
            }
            // Loss editing is allowed only while controls are enabled and make-sample mode is
            // selected.
            btnEditConfig.Enabled = bl && rbMakeSample.Checked;
        }

        #endregion

        #endregion

        #region Loads and Closing

        /// <summary>
        /// Saves the language and closes the runner before the form goes away.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            OnExit();
        }

        /// <summary>
        /// Looks for other instances of this program and any running tree runner. The operator can
        /// kill them all or exit the application, and must decide before the UI is built.
        /// </summary>
        private void KillRougeProcesses()
        {
            // Kill other test unit window before continue.  if there 
            // are one or more instances of Go-NoGo or QSPR running
            // show a message asking to close or ignore.
            try
            {
                // This process itself is among those returned for the first name, hence the "> 1"
                // test, the Length - 1 in the message and the Id check before killing.
                Process[] GoNogoProcesses = System.Diagnostics.Process.GetProcessesByName("ELBERIA_MFG_GoldUnitStationCal");
                Process[] QsprProcesses = System.Diagnostics.Process.GetProcessesByName("qspr");

                if ((GoNogoProcesses.Length > 1) || (QsprProcesses.Length > 0))
                {
                    String msgContent =
                        String.Format(
                        "It has been detected that {0} other ELBERIA_MFG_GoldUnitStationCal instances and {1} other QSPR instances are running. Press OK to end those processes.",
                        (GoNogoProcesses.Length - 1), QsprProcesses.Length);
                    if (
                        MessageBox.Show(msgContent, "Rogue Processes Running", MessageBoxButtons.OKCancel) ==
                        DialogResult.OK)
                    {
                        //If user says kill -  
                        foreach (Process process in GoNogoProcesses)
                        {
                            //Don't kill ourselves
                            if (process.Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                                process.Kill();
                        }
                        foreach (Process process in QsprProcesses)
                        {
                            process.Kill();
                        }
                    }
                    else
                    {
                        // Cancelling ends the whole process at once, before any form is shown.
                        Environment.Exit(0);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("Kill Rogue Processes fail: " + exp.Message);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Label labelTestStatus;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.CheckBox checkBoxStartNextUnitImmediately;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBoxUserControl;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView listViewTestStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderValue;
        private System.Windows.Forms.ListView listViewTestKeyInfo;
        private System.Windows.Forms.ListView listViewTestInfo;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.CheckBox checkBoxRetest;
        private System.Windows.Forms.PictureBox ProductImage;
        private System.Windows.Forms.PictureBox pbCycle;
        private System.Windows.Forms.ProgressBar pbGoNoGoProgress;
        private System.Windows.Forms.Button btnEditConfig;
        private System.Windows.Forms.Button btnSwitchLang;
        private System.Windows.Forms.TextBox txtTreeFile;
        private System.Windows.Forms.Button btnBrowseTreeFile;
        private System.Windows.Forms.CheckBox cb_MinQPSR;
        private System.Windows.Forms.RadioButton rbMakeSample;
        /// <summary>
        /// gbgsm, gbwcdma and gbcdma must contain only CheckBox children, because setGlobalVars and
        /// BandCheckbox_change cast every child.
        /// </summary>
        private System.Windows.Forms.GroupBox gbgsm;
        private System.Windows.Forms.RadioButton rbStationCal;
        private System.Windows.Forms.CheckBox G_850;
        private System.Windows.Forms.CheckBox G_1900;
        private System.Windows.Forms.CheckBox G_1800;
        private System.Windows.Forms.CheckBox G_900;
        private System.Windows.Forms.GroupBox gbwcdma;
        private System.Windows.Forms.CheckBox W_BC5;
        private System.Windows.Forms.CheckBox W_BC4;
        private System.Windows.Forms.CheckBox W_BC2;
        private System.Windows.Forms.CheckBox W_BC1;
        private System.Windows.Forms.GroupBox gbcdma;
        private System.Windows.Forms.CheckBox C_BC15;
        private System.Windows.Forms.CheckBox C_BC6;
        private System.Windows.Forms.CheckBox C_BC1;
        private System.Windows.Forms.CheckBox C_BC0;
        private System.Windows.Forms.CheckBox W_BC8;
        /// <summary>
        /// gbnv must contain only RadioButton children, because setGlobalVars casts every child
        /// when choosing DataNV.
        /// </summary>
        private System.Windows.Forms.GroupBox gbnv;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        public System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnShortcut;

        /// <summary>
        /// Disposes designer components only when called with disposing true, then lets the base
        /// form release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Each band checkbox's initial Checked value is set before its
        /// CheckedChanged handler is attached, so these defaults do not trigger link-file writes.
        /// Several controls are created hidden (Visible false) and are still read or written by the
        /// code above.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonQuit = new System.Windows.Forms.Button();
            this.labelTestStatus = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.checkBoxStartNextUnitImmediately = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listViewTestStatus = new System.Windows.Forms.ListView();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.checkBoxRetest = new System.Windows.Forms.CheckBox();
            this.groupBoxUserControl = new System.Windows.Forms.GroupBox();
            this.rbStationCal = new System.Windows.Forms.RadioButton();
            this.rbMakeSample = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pbGoNoGoProgress = new System.Windows.Forms.ProgressBar();
            this.listViewTestKeyInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnEditConfig = new System.Windows.Forms.Button();
            this.listViewTestInfo = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ProductImage = new System.Windows.Forms.PictureBox();
            this.pbCycle = new System.Windows.Forms.PictureBox();
            this.btnSwitchLang = new System.Windows.Forms.Button();
            this.txtTreeFile = new System.Windows.Forms.TextBox();
            this.btnBrowseTreeFile = new System.Windows.Forms.Button();
            this.cb_MinQPSR = new System.Windows.Forms.CheckBox();
            this.gbgsm = new System.Windows.Forms.GroupBox();
            this.G_850 = new System.Windows.Forms.CheckBox();
            this.G_1900 = new System.Windows.Forms.CheckBox();
            this.G_1800 = new System.Windows.Forms.CheckBox();
            this.G_900 = new System.Windows.Forms.CheckBox();
            this.gbwcdma = new System.Windows.Forms.GroupBox();
            this.W_BC8 = new System.Windows.Forms.CheckBox();
            this.W_BC5 = new System.Windows.Forms.CheckBox();
            this.W_BC4 = new System.Windows.Forms.CheckBox();
            this.W_BC2 = new System.Windows.Forms.CheckBox();
            this.W_BC1 = new System.Windows.Forms.CheckBox();
            this.gbcdma = new System.Windows.Forms.GroupBox();
            this.C_BC15 = new System.Windows.Forms.CheckBox();
            this.C_BC6 = new System.Windows.Forms.CheckBox();
            this.C_BC1 = new System.Windows.Forms.CheckBox();
            this.C_BC0 = new System.Windows.Forms.CheckBox();
            this.gbnv = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.btnShortcut = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBoxUserControl.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCycle)).BeginInit();
            this.gbgsm.SuspendLayout();
            this.gbwcdma.SuspendLayout();
            this.gbcdma.SuspendLayout();
            this.gbnv.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonQuit.Location = new System.Drawing.Point(20, 56);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(182, 77);
            this.buttonQuit.TabIndex = 8;
            this.buttonQuit.Text = "退出";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // labelTestStatus
            // 
            this.labelTestStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.labelTestStatus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelTestStatus.Font = new System.Drawing.Font("Arial Black", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTestStatus.ForeColor = System.Drawing.Color.Black;
            this.labelTestStatus.Location = new System.Drawing.Point(12, 24);
            this.labelTestStatus.Name = "labelTestStatus";
            this.labelTestStatus.Size = new System.Drawing.Size(429, 108);
            this.labelTestStatus.TabIndex = 12;
            this.labelTestStatus.Text = "Standby";
            this.labelTestStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonStart
            // 
            this.buttonStart.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStart.Location = new System.Drawing.Point(20, 56);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(182, 77);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "开始";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // checkBoxStartNextUnitImmediately
            // 
            this.checkBoxStartNextUnitImmediately.AutoSize = true;
            this.checkBoxStartNextUnitImmediately.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxStartNextUnitImmediately.Location = new System.Drawing.Point(170, 518);
            this.checkBoxStartNextUnitImmediately.Name = "checkBoxStartNextUnitImmediately";
            this.checkBoxStartNextUnitImmediately.Size = new System.Drawing.Size(170, 19);
            this.checkBoxStartNextUnitImmediately.TabIndex = 5;
            this.checkBoxStartNextUnitImmediately.Text = "立刻开始下一待测件";
            this.checkBoxStartNextUnitImmediately.UseVisualStyleBackColor = true;
            this.checkBoxStartNextUnitImmediately.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listViewTestStatus);
            this.groupBox1.Font = new System.Drawing.Font("Garamond", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(1, 543);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(252, 100);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // listViewTestStatus
            // 
            this.listViewTestStatus.BackColor = System.Drawing.Color.White;
            this.listViewTestStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderValue});
            this.listViewTestStatus.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewTestStatus.GridLines = true;
            this.listViewTestStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTestStatus.Location = new System.Drawing.Point(136, 0);
            this.listViewTestStatus.Name = "listViewTestStatus";
            this.listViewTestStatus.Size = new System.Drawing.Size(240, 68);
            this.listViewTestStatus.TabIndex = 49;
            this.listViewTestStatus.UseCompatibleStateImageBehavior = false;
            this.listViewTestStatus.View = System.Windows.Forms.View.Details;
            this.listViewTestStatus.Visible = false;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Width = 70;
            // 
            // checkBoxRetest
            // 
            this.checkBoxRetest.AutoSize = true;
            this.checkBoxRetest.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxRetest.Location = new System.Drawing.Point(74, 518);
            this.checkBoxRetest.Name = "checkBoxRetest";
            this.checkBoxRetest.Size = new System.Drawing.Size(90, 19);
            this.checkBoxRetest.TabIndex = 9;
            this.checkBoxRetest.Text = "重新测试";
            this.checkBoxRetest.UseVisualStyleBackColor = true;
            this.checkBoxRetest.Visible = false;
            this.checkBoxRetest.CheckedChanged += new System.EventHandler(this.checkBoxRetest_CheckedChanged);
            // 
            // groupBoxUserControl
            // 
            this.groupBoxUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxUserControl.Controls.Add(this.rbStationCal);
            this.groupBoxUserControl.Controls.Add(this.rbMakeSample);
            this.groupBoxUserControl.Controls.Add(this.buttonStart);
            this.groupBoxUserControl.Controls.Add(this.buttonQuit);
            this.groupBoxUserControl.Font = new System.Drawing.Font("Garamond", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxUserControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxUserControl.Location = new System.Drawing.Point(476, 149);
            this.groupBoxUserControl.Name = "groupBoxUserControl";
            this.groupBoxUserControl.Size = new System.Drawing.Size(226, 155);
            this.groupBoxUserControl.TabIndex = 45;
            this.groupBoxUserControl.TabStop = false;
            // 
            // rbStationCal
            // 
            this.rbStationCal.AutoSize = true;
            this.rbStationCal.Checked = true;
            this.rbStationCal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbStationCal.Location = new System.Drawing.Point(129, 23);
            this.rbStationCal.Name = "rbStationCal";
            this.rbStationCal.Size = new System.Drawing.Size(73, 19);
            this.rbStationCal.TabIndex = 9;
            this.rbStationCal.TabStop = true;
            this.rbStationCal.Text = "测试线损";
            this.rbStationCal.UseVisualStyleBackColor = true;
            this.rbStationCal.CheckedChanged += new System.EventHandler(this.rbStationCal_CheckedChanged);
            // 
            // rbMakeSample
            // 
            this.rbMakeSample.AutoSize = true;
            this.rbMakeSample.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMakeSample.Location = new System.Drawing.Point(20, 23);
            this.rbMakeSample.Name = "rbMakeSample";
            this.rbMakeSample.Size = new System.Drawing.Size(73, 19);
            this.rbMakeSample.TabIndex = 9;
            this.rbMakeSample.Text = "制作金板";
            this.rbMakeSample.UseVisualStyleBackColor = true;
            this.rbMakeSample.CheckedChanged += new System.EventHandler(this.rbMakeSample_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox2.Controls.Add(this.pbGoNoGoProgress);
            this.groupBox2.Controls.Add(this.listViewTestKeyInfo);
            this.groupBox2.Font = new System.Drawing.Font("Garamond", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(456, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 120);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            // 
            // pbGoNoGoProgress
            // 
            this.pbGoNoGoProgress.Location = new System.Drawing.Point(7, 84);
            this.pbGoNoGoProgress.Name = "pbGoNoGoProgress";
            this.pbGoNoGoProgress.Size = new System.Drawing.Size(239, 27);
            this.pbGoNoGoProgress.TabIndex = 51;
            // 
            // listViewTestKeyInfo
            // 
            this.listViewTestKeyInfo.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.listViewTestKeyInfo.AllowColumnReorder = true;
            this.listViewTestKeyInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listViewTestKeyInfo.BackColor = System.Drawing.Color.White;
            this.listViewTestKeyInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewTestKeyInfo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewTestKeyInfo.GridLines = true;
            this.listViewTestKeyInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTestKeyInfo.Location = new System.Drawing.Point(7, 22);
            this.listViewTestKeyInfo.Name = "listViewTestKeyInfo";
            this.listViewTestKeyInfo.Size = new System.Drawing.Size(240, 56);
            this.listViewTestKeyInfo.TabIndex = 50;
            this.listViewTestKeyInfo.UseCompatibleStateImageBehavior = false;
            this.listViewTestKeyInfo.View = System.Windows.Forms.View.Details;
            // 
            // btnEditConfig
            // 
            this.btnEditConfig.Enabled = false;
            this.btnEditConfig.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditConfig.Location = new System.Drawing.Point(513, 321);
            this.btnEditConfig.Name = "btnEditConfig";
            this.btnEditConfig.Size = new System.Drawing.Size(82, 30);
            this.btnEditConfig.TabIndex = 52;
            this.btnEditConfig.Text = "Edit loss";
            this.btnEditConfig.UseVisualStyleBackColor = true;
            this.btnEditConfig.Click += new System.EventHandler(this.btnEditConfig_Click);
            // 
            // listViewTestInfo
            // 
            this.listViewTestInfo.BackColor = System.Drawing.Color.White;
            this.listViewTestInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listViewTestInfo.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewTestInfo.GridLines = true;
            this.listViewTestInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTestInfo.Location = new System.Drawing.Point(-239, 518);
            this.listViewTestInfo.Name = "listViewTestInfo";
            this.listViewTestInfo.Size = new System.Drawing.Size(291, 215);
            this.listViewTestInfo.TabIndex = 51;
            this.listViewTestInfo.UseCompatibleStateImageBehavior = false;
            this.listViewTestInfo.View = System.Windows.Forms.View.Details;
            this.listViewTestInfo.Visible = false;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 70;
            // 
            // ProductImage
            // 
            this.ProductImage.Location = new System.Drawing.Point(371, 536);
            this.ProductImage.Name = "ProductImage";
            this.ProductImage.Size = new System.Drawing.Size(266, 95);
            this.ProductImage.TabIndex = 50;
            this.ProductImage.TabStop = false;
            // 
            // pbCycle
            // 
            this.pbCycle.Image = global::RenroNix.UI.Properties.Resources.Cycle_Large1;
            this.pbCycle.Location = new System.Drawing.Point(651, 536);
            this.pbCycle.Name = "pbCycle";
            this.pbCycle.Size = new System.Drawing.Size(72, 76);
            this.pbCycle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCycle.TabIndex = 51;
            this.pbCycle.TabStop = false;
            this.pbCycle.Visible = false;
            // 
            // btnSwitchLang
            // 
            this.btnSwitchLang.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSwitchLang.Location = new System.Drawing.Point(622, 321);
            this.btnSwitchLang.Name = "btnSwitchLang";
            this.btnSwitchLang.Size = new System.Drawing.Size(82, 30);
            this.btnSwitchLang.TabIndex = 52;
            this.btnSwitchLang.Text = "English";
            this.btnSwitchLang.UseVisualStyleBackColor = true;
            this.btnSwitchLang.Click += new System.EventHandler(this.btnSwitchLang_Click);
            // 
            // txtTreeFile
            // 
            this.txtTreeFile.Location = new System.Drawing.Point(563, 458);
            this.txtTreeFile.Name = "txtTreeFile";
            this.txtTreeFile.ReadOnly = true;
            this.txtTreeFile.Size = new System.Drawing.Size(65, 21);
            this.txtTreeFile.TabIndex = 53;
            this.txtTreeFile.Visible = false;
            this.txtTreeFile.WordWrap = false;
            this.txtTreeFile.TextChanged += new System.EventHandler(this.txtTreeFile_TextChanged);
            // 
            // btnBrowseTreeFile
            // 
            this.btnBrowseTreeFile.Enabled = false;
            this.btnBrowseTreeFile.Location = new System.Drawing.Point(658, 455);
            this.btnBrowseTreeFile.Name = "btnBrowseTreeFile";
            this.btnBrowseTreeFile.Size = new System.Drawing.Size(31, 23);
            this.btnBrowseTreeFile.TabIndex = 55;
            this.btnBrowseTreeFile.Text = "...";
            this.btnBrowseTreeFile.UseVisualStyleBackColor = true;
            this.btnBrowseTreeFile.Click += new System.EventHandler(this.btnBrowseTreeFile_Click);
            // 
            // cb_MinQPSR
            // 
            this.cb_MinQPSR.AutoSize = true;
            this.cb_MinQPSR.Checked = true;
            this.cb_MinQPSR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_MinQPSR.Location = new System.Drawing.Point(476, 138);
            this.cb_MinQPSR.Name = "cb_MinQPSR";
            this.cb_MinQPSR.Size = new System.Drawing.Size(111, 19);
            this.cb_MinQPSR.TabIndex = 56;
            this.cb_MinQPSR.Text = "Minimize QSPR";
            this.cb_MinQPSR.UseVisualStyleBackColor = true;
            this.cb_MinQPSR.CheckedChanged += new System.EventHandler(this.OnMinimizeQSPR);
            // 
            // gbgsm
            // 
            this.gbgsm.Controls.Add(this.G_850);
            this.gbgsm.Controls.Add(this.G_1900);
            this.gbgsm.Controls.Add(this.G_1800);
            this.gbgsm.Controls.Add(this.G_900);
            this.gbgsm.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbgsm.Location = new System.Drawing.Point(12, 160);
            this.gbgsm.Name = "gbgsm";
            this.gbgsm.Size = new System.Drawing.Size(136, 144);
            this.gbgsm.TabIndex = 57;
            this.gbgsm.TabStop = false;
            this.gbgsm.Text = "GSM";
            // 
            // G_850
            // 
            this.G_850.AutoSize = true;
            this.G_850.Checked = true;
            this.G_850.CheckState = System.Windows.Forms.CheckState.Checked;
            this.G_850.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.G_850.Location = new System.Drawing.Point(25, 112);
            this.G_850.Margin = new System.Windows.Forms.Padding(2);
            this.G_850.Name = "G_850";
            this.G_850.Size = new System.Drawing.Size(73, 19);
            this.G_850.TabIndex = 0;
            this.G_850.Text = "GSM850";
            this.G_850.UseVisualStyleBackColor = true;
            this.G_850.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // G_1900
            // 
            this.G_1900.AutoSize = true;
            this.G_1900.Checked = true;
            this.G_1900.CheckState = System.Windows.Forms.CheckState.Checked;
            this.G_1900.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.G_1900.Location = new System.Drawing.Point(25, 81);
            this.G_1900.Margin = new System.Windows.Forms.Padding(2);
            this.G_1900.Name = "G_1900";
            this.G_1900.Size = new System.Drawing.Size(79, 19);
            this.G_1900.TabIndex = 0;
            this.G_1900.Text = "PCS1900";
            this.G_1900.UseVisualStyleBackColor = true;
            this.G_1900.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // G_1800
            // 
            this.G_1800.AutoSize = true;
            this.G_1800.Checked = true;
            this.G_1800.CheckState = System.Windows.Forms.CheckState.Checked;
            this.G_1800.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.G_1800.Location = new System.Drawing.Point(25, 50);
            this.G_1800.Margin = new System.Windows.Forms.Padding(2);
            this.G_1800.Name = "G_1800";
            this.G_1800.Size = new System.Drawing.Size(80, 19);
            this.G_1800.TabIndex = 0;
            this.G_1800.Text = "DCS1800";
            this.G_1800.UseVisualStyleBackColor = true;
            this.G_1800.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // G_900
            // 
            this.G_900.AutoSize = true;
            this.G_900.Checked = true;
            this.G_900.CheckState = System.Windows.Forms.CheckState.Checked;
            this.G_900.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.G_900.Location = new System.Drawing.Point(25, 19);
            this.G_900.Margin = new System.Windows.Forms.Padding(2);
            this.G_900.Name = "G_900";
            this.G_900.Size = new System.Drawing.Size(73, 19);
            this.G_900.TabIndex = 0;
            this.G_900.Text = "GSM900";
            this.G_900.UseVisualStyleBackColor = true;
            this.G_900.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // gbwcdma
            // 
            this.gbwcdma.Controls.Add(this.W_BC8);
            this.gbwcdma.Controls.Add(this.W_BC5);
            this.gbwcdma.Controls.Add(this.W_BC4);
            this.gbwcdma.Controls.Add(this.W_BC2);
            this.gbwcdma.Controls.Add(this.W_BC1);
            this.gbwcdma.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbwcdma.Location = new System.Drawing.Point(158, 160);
            this.gbwcdma.Name = "gbwcdma";
            this.gbwcdma.Size = new System.Drawing.Size(136, 144);
            this.gbwcdma.TabIndex = 58;
            this.gbwcdma.TabStop = false;
            this.gbwcdma.Text = "WCDMA";
            // 
            // W_BC8
            // 
            this.W_BC8.AutoSize = true;
            this.W_BC8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.W_BC8.Location = new System.Drawing.Point(25, 112);
            this.W_BC8.Name = "W_BC8";
            this.W_BC8.Size = new System.Drawing.Size(78, 19);
            this.W_BC8.TabIndex = 0;
            this.W_BC8.Text = "BC8_900";
            this.W_BC8.UseVisualStyleBackColor = true;
            this.W_BC8.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // W_BC5
            // 
            this.W_BC5.AutoSize = true;
            this.W_BC5.Checked = true;
            this.W_BC5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.W_BC5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.W_BC5.Location = new System.Drawing.Point(25, 89);
            this.W_BC5.Name = "W_BC5";
            this.W_BC5.Size = new System.Drawing.Size(78, 19);
            this.W_BC5.TabIndex = 0;
            this.W_BC5.Text = "BC5_800";
            this.W_BC5.UseVisualStyleBackColor = true;
            this.W_BC5.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // W_BC4
            // 
            this.W_BC4.AutoSize = true;
            this.W_BC4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.W_BC4.Location = new System.Drawing.Point(25, 66);
            this.W_BC4.Name = "W_BC4";
            this.W_BC4.Size = new System.Drawing.Size(83, 19);
            this.W_BC4.TabIndex = 0;
            this.W_BC4.Text = "BC4_AWS";
            this.W_BC4.UseVisualStyleBackColor = true;
            this.W_BC4.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // W_BC2
            // 
            this.W_BC2.AutoSize = true;
            this.W_BC2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.W_BC2.Location = new System.Drawing.Point(25, 43);
            this.W_BC2.Name = "W_BC2";
            this.W_BC2.Size = new System.Drawing.Size(82, 19);
            this.W_BC2.TabIndex = 0;
            this.W_BC2.Text = "BC2_PCS";
            this.W_BC2.UseVisualStyleBackColor = true;
            this.W_BC2.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // W_BC1
            // 
            this.W_BC1.AutoSize = true;
            this.W_BC1.Checked = true;
            this.W_BC1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.W_BC1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.W_BC1.Location = new System.Drawing.Point(25, 20);
            this.W_BC1.Name = "W_BC1";
            this.W_BC1.Size = new System.Drawing.Size(79, 19);
            this.W_BC1.TabIndex = 0;
            this.W_BC1.Text = "BC1_IMT ";
            this.W_BC1.UseVisualStyleBackColor = true;
            this.W_BC1.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // gbcdma
            // 
            this.gbcdma.Controls.Add(this.C_BC15);
            this.gbcdma.Controls.Add(this.C_BC6);
            this.gbcdma.Controls.Add(this.C_BC1);
            this.gbcdma.Controls.Add(this.C_BC0);
            this.gbcdma.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbcdma.Location = new System.Drawing.Point(306, 160);
            this.gbcdma.Name = "gbcdma";
            this.gbcdma.Size = new System.Drawing.Size(136, 144);
            this.gbcdma.TabIndex = 58;
            this.gbcdma.TabStop = false;
            this.gbcdma.Text = "CDMA";
            // 
            // C_BC15
            // 
            this.C_BC15.AutoSize = true;
            this.C_BC15.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.C_BC15.Location = new System.Drawing.Point(25, 112);
            this.C_BC15.Name = "C_BC15";
            this.C_BC15.Size = new System.Drawing.Size(57, 19);
            this.C_BC15.TabIndex = 0;
            this.C_BC15.Text = "BC15";
            this.C_BC15.UseVisualStyleBackColor = true;
            this.C_BC15.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // C_BC6
            // 
            this.C_BC6.AutoSize = true;
            this.C_BC6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.C_BC6.Location = new System.Drawing.Point(25, 81);
            this.C_BC6.Name = "C_BC6";
            this.C_BC6.Size = new System.Drawing.Size(50, 19);
            this.C_BC6.TabIndex = 0;
            this.C_BC6.Text = "BC6";
            this.C_BC6.UseVisualStyleBackColor = true;
            this.C_BC6.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // C_BC1
            // 
            this.C_BC1.AutoSize = true;
            this.C_BC1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.C_BC1.Location = new System.Drawing.Point(25, 50);
            this.C_BC1.Name = "C_BC1";
            this.C_BC1.Size = new System.Drawing.Size(50, 19);
            this.C_BC1.TabIndex = 0;
            this.C_BC1.Text = "BC1";
            this.C_BC1.UseVisualStyleBackColor = true;
            this.C_BC1.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // C_BC0
            // 
            this.C_BC0.AutoSize = true;
            this.C_BC0.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.C_BC0.Location = new System.Drawing.Point(25, 19);
            this.C_BC0.Name = "C_BC0";
            this.C_BC0.Size = new System.Drawing.Size(50, 19);
            this.C_BC0.TabIndex = 0;
            this.C_BC0.Text = "BC0";
            this.C_BC0.UseVisualStyleBackColor = true;
            this.C_BC0.CheckedChanged += new System.EventHandler(this.BandCheckbox_change);
            // 
            // gbnv
            // 
            this.gbnv.Controls.Add(this.radioButton4);
            this.gbnv.Controls.Add(this.radioButton3);
            this.gbnv.Controls.Add(this.radioButton2);
            this.gbnv.Controls.Add(this.radioButton1);
            this.gbnv.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbnv.Location = new System.Drawing.Point(12, 431);
            this.gbnv.Name = "gbnv";
            this.gbnv.Size = new System.Drawing.Size(429, 38);
            this.gbnv.TabIndex = 57;
            this.gbnv.TabStop = false;
            this.gbnv.Text = "NV";
            this.gbnv.Visible = false;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Checked = true;
            this.radioButton4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton4.Location = new System.Drawing.Point(319, 14);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(53, 19);
            this.radioButton4.TabIndex = 0;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "2500";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.Visible = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton3.Location = new System.Drawing.Point(229, 14);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(53, 19);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "2499";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton2.Location = new System.Drawing.Point(139, 15);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(53, 19);
            this.radioButton2.TabIndex = 0;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "2498";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton1.Location = new System.Drawing.Point(49, 15);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(53, 19);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "2497";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // btnShortcut
            // 
            this.btnShortcut.Location = new System.Drawing.Point(456, 441);
            this.btnShortcut.Name = "btnShortcut";
            this.btnShortcut.Size = new System.Drawing.Size(75, 23);
            this.btnShortcut.TabIndex = 59;
            this.btnShortcut.Text = "Shortcut";
            this.btnShortcut.UseVisualStyleBackColor = true;
            this.btnShortcut.Click += new System.EventHandler(this.btnShortcut_Click);
            // 
            // GoNoGoForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(727, 363);
            this.Controls.Add(this.btnShortcut);
            this.Controls.Add(this.checkBoxStartNextUnitImmediately);
            this.Controls.Add(this.checkBoxRetest);
            this.Controls.Add(this.gbcdma);
            this.Controls.Add(this.gbwcdma);
            this.Controls.Add(this.listViewTestInfo);
            this.Controls.Add(this.gbnv);
            this.Controls.Add(this.gbgsm);
            this.Controls.Add(this.btnEditConfig);
            this.Controls.Add(this.cb_MinQPSR);
            this.Controls.Add(this.btnBrowseTreeFile);
            this.Controls.Add(this.btnSwitchLang);
            this.Controls.Add(this.pbCycle);
            this.Controls.Add(this.labelTestStatus);
            this.Controls.Add(this.txtTreeFile);
            this.Controls.Add(this.ProductImage);
            this.Controls.Add(this.groupBoxUserControl);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "GoNoGoForm";
            this.Text = "StationCal";
            this.groupBox1.ResumeLayout(false);
            this.groupBoxUserControl.ResumeLayout(false);
            this.groupBoxUserControl.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProductImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCycle)).EndInit();
            this.gbgsm.ResumeLayout(false);
            this.gbgsm.PerformLayout();
            this.gbwcdma.ResumeLayout(false);
            this.gbwcdma.PerformLayout();
            this.gbcdma.ResumeLayout(false);
            this.gbcdma.PerformLayout();
            this.gbnv.ResumeLayout(false);
            this.gbnv.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
