/*
 * Shows a Windows Forms panel with the pass/fail state, counts, yield, timing and unit details of
 * test runs driven by a host test executive. The host sends batches of messages to OnMsg, and
 * ProcessMessage routes unit-start, unit-end and per-test results to handlers. Those handlers move
 * onto the UI thread with BeginInvoke, using the delegate types declared at the end of the class.
 * Unit data such as the serial number, error codes and tester ID is read from the host's global
 * variables. Start, Quit and auto-restart call back into the host through OnTTDPluginHandler with
 * "Run Tree" and "Stop Tree" keys. Counters and running totals are kept in fields and are reset
 * when a different tree is loaded or Retest is toggled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using System.Xml;
using System.IO;
using QTMDotNetKernelInterface = RALNOZA.QTMDotNetKernelInterface;
using QTMSecurity = RALNOZA.QTMSecurity;

using System.Net;
using MFG_GoNoGoPlugIn.Properties;
using RenroNix.UI;
namespace MFG_GoNoGoPlugIn
{
    /// <summary>
    /// Three list views have fixed row layouts built by InitTestStatus, InitTestTime and
    /// InitTestInfo. Other methods write to them by row index, so adding or reordering rows means
    /// updating every indexed access as well.
    /// </summary>
    public class GoNoGoUserControl : TTDPlugIn
    {
        //private variables
        private string currentXMLTreeName = "";
        private System.Collections.Queue messageQueue = new System.Collections.Queue();
        private System.Threading.Mutex mutMessageQueue = new System.Threading.Mutex(false);
        private int pluginLoaded;

        /// <summary>
        /// Number of units that ended with a Passed result since the last reset. It is both the
        /// numerator of the yield and the divisor of the average passed-unit time.
        /// </summary>
        private int passedCount;
        /// <summary>
        /// Number of units counted as failed. Units ended under an "IgnoreSession" tree are not
        /// counted here.
        /// </summary>
        private int failedUnknownCount;
        /// <summary>
        /// Set at each unit start. OnTestResult, ElapsedTime and DisplayTestTime all measure from
        /// this value.
        /// </summary>
        private DateTime startTime;
        private DateTime stopTime;
        private string xmlTreeName;
        /// <summary>
        /// Sum of the durations of every counted unit, passed or failed.
        /// </summary>
        private TimeSpan totalTestTime;
        /// <summary>
        /// Sum of the durations of passed units only. Dividing it by passedCount gives
        /// averageTestTime.
        /// </summary>
        private TimeSpan totalPassedTestTime;
        private TimeSpan averageTestTime;
        /// <summary>
        /// Set by Quit or StopTree and cleared at the next unit start. While set, it stops
        /// UnitPassed and UnitFailed from starting the next unit automatically.
        /// </summary>
        private bool quitUnitTest;
        /// <summary>
        /// True only after UnitPassed. DisplayTestTime reads it to decide whether the finished
        /// unit's time goes into the passed-time average.
        /// </summary>
        private bool passFailFlag;
        /// <summary>
        /// Set by UnitFailed for "IgnoreSession" trees. While set, OnUnitStop skips the time and
        /// count displays and colours the status magenta.
        /// </summary>
        private bool ignoreSessionFlag;
        /// <summary>
        /// Set when a test path mentions SFIS, SendPreData or ValidateIMEI. For an ignored session
        /// it chooses between the "SFIS Fail" and "Warning" labels.
        /// </summary>
        private bool sfisTestFlag;
        /// <summary>
        /// Set whenever the Retest box changes. The next OnUnitStart clears all statistics and then
        /// clears this flag.
        /// </summary>
        private bool retestFlagChanged;
        private bool updateUnitCount;
        private System.Windows.Forms.Label labelTestStatus;
        /// <summary>
        /// Last value polled from the GONOGO_RUNNING global variable by checkGoNoGoIsNotRunning.
        /// </summary>
        private string gonogoRunning;

        //Serial Number
        private string serialNumber = "";

        //Error Code
        private string errorCode = "";
        private string subErrorCode = "";

        //Tester ID
        private string testerID = "";

        //Operator ID
        private string operatorID = "";

        //SFIS status
        private string sfisStatus = "FALSE";

        private System.Resources.ResourceManager currentResource;
        private string currentTesterConfigFileName;

        /// <summary>
        /// Raised at unit start and cleared at unit stop. ElapsedTime returns "00:00" while it is
        /// false.
        /// </summary>
        private bool isGoNoGoRunning;

        //private constant for columns widths
        private int COLUMN_TEST_STATUS = 140;
        private int COLUMN_TEST_STATUS_VALUE = 80;
        private int COLUMN_TEST_TIME = 140;
        private int COLUMN_TEST_TIME_VALUE = 80;
        private int COLUMN_TEST_INFO = 120;
        private int COLUMN_TEST_INFO_VALUE = 250;
        /// <summary>
        /// The long literal 12L is converted to the float 12.
        /// </summary>
        private float ITEM_FONT_SIZE = 12L;
        private string ITEM_FONT_STYLE = "Times New Roman";
        private Color LISTVIEW_BACKCOLOR = Color.LightGray;
        LanguageDetails currentLang = new LanguageDetails();
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnValue;
        private Button buttonQuit;
        private Button buttonStart;
        private CheckBox checkBoxStartNextUnitImmediately;
        private GroupBox groupBox1;
        private ListView listViewTestStatus;
        private ColumnHeader columnHeaderValue;
        private GroupBox groupBoxUserControl;
        private GroupBox groupBox2;
        private CheckBox checkBoxRetest;
        private GroupBox groupBoxTestInformation;
        private ListView listViewTestInfo;
        private ColumnHeader columnHeader2;
        private ProgressBar pbGoNoGoProgress;
        private ListView listViewTestTime;
        private ColumnHeader columnHeader1;
        private Button btnEditConfig;
        private PictureBox ProductImage;
        /// <summary>
        /// When false, the progress bar and the live elapsed-time row are not updated during a
        /// unit.
        /// </summary>
        private bool realTimeUpdate = true;
        private PictureBox pbCycle;
        private Button btnSwitchLang;

        /// <summary>
        /// Builds the controls first, because every step after it touches controls created by
        /// InitializeComponent.
        /// </summary>
        public GoNoGoUserControl()
        {
            InitializeComponent();

            // The saved configuration supplies the language, and it must be set before
            // InitButtonText and the Init routines read any localized strings.
            ConfigData currentConfig = ConfigData.LoadConfig();
            currentLang.CurrentLanguage = currentConfig.LanguageUsed;
            InitButtonText();

            //initialize the global variables
            passedCount = 0;
            failedUnknownCount = 0;
            xmlTreeName = "";
            totalTestTime = new TimeSpan(0L);
            totalPassedTestTime = new TimeSpan(0L);
            averageTestTime = new TimeSpan(0L);
            labelTestStatus.Text = "Standby";
            labelTestStatus.ForeColor = System.Drawing.Color.Blue;
            buttonQuit.Enabled = false;
            this.quitUnitTest = false;
            this.passFailFlag = false;
            this.ignoreSessionFlag = false;
            this.sfisTestFlag = false;
            this.pbCycle.Visible = false;
            this.retestFlagChanged = false;

            // The product picture is optional, and it is loaded only when the fixed image file
            // exists.
            if (System.IO.File.Exists(@"C:\Program Files\Talvavan\QRD\images\SampleProductImage.jpg"))
            {
                ProductImage.ImageLocation = @"C:\Program Files\Talvavan\QRD\images\SampleProductImage.jpg";
                ProductImage.Load();
            }

            //initialize the list view
            InitListView(listViewTestStatus, COLUMN_TEST_STATUS, COLUMN_TEST_STATUS_VALUE);
            InitTestStatus();
            InitListView(listViewTestTime, COLUMN_TEST_TIME, COLUMN_TEST_TIME_VALUE);
            InitTestTime();
            InitListView(listViewTestInfo, COLUMN_TEST_INFO, COLUMN_TEST_INFO_VALUE);
            InitTestInfo();

            // Subscribes to host security changes for the lifetime of this control.
            QTMSecurity.QSecurity.UserAccessLevelChanged += new QTMSecurity.UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);
        }

        /// <summary>
        /// Applies the localized captions by string id to the Start, Quit, auto-start, Retest and
        /// Edit Config controls. It is called again after a language switch.
        /// </summary>
        private void InitButtonText()
        {
            buttonStart.Text = currentLang.GetData(1);
            buttonQuit.Text = currentLang.GetData(2);
            checkBoxStartNextUnitImmediately.Text = currentLang.GetData(6);
            checkBoxRetest.Text = currentLang.GetData(20);
            btnEditConfig.Text = currentLang.GetData(21);
        }

        private void QSecurity_UserAccessLevelChanged(object sender, QTMSecurity.UserAccessLevelChangedEventArgs e)
        {
            if (e.UserAccessLevel == QTMSecurity.AccessLevel.Engineer)
                return;
        }

        public override string Caption
        {
            get { return "Go/NoGo"; }
        }

        /// <summary>
        /// Handles messages one at a time in list order. Each element is cast to MsgData by the
        /// foreach, so an element of any other type throws InvalidCastException.
        /// </summary>
        public override void OnMsg(ArrayList messages)
        {
            foreach (RALNOZA.QTMInterface.MsgData msg in messages)
            {
                ProcessMessage(msg);
            }
        }

        /// <summary>
        /// Setting a new tree path resets every counter and display and then scans the tree file
        /// for its configuration file name. Setting the same path again has no effect.
        /// </summary>
        public override string XmlTreeName
        {
            get
            {
                return xmlTreeName;
            }
            set
            {
                xmlTreeName = value;

                //initialize only for new trees
                if (xmlTreeName != currentXMLTreeName)
                {
                    InitTestInfo();
                    DisplayTestInfo();
                    InitTestStatus();
                    InitTestTime();
                    passedCount = 0;
                    failedUnknownCount = 0;
                    totalTestTime = new System.TimeSpan(0);
                    totalPassedTestTime = new System.TimeSpan(0);
                    averageTestTime = new System.TimeSpan(0);
                    labelTestStatus.Text = "Standby";
                    this.labelTestStatus.ForeColor = System.Drawing.Color.Blue;
                    buttonQuit.Enabled = false;
                    this.quitUnitTest = false;
                    this.passFailFlag = false;
                    this.ignoreSessionFlag = false;
                    this.sfisTestFlag = false;
                    this.currentXMLTreeName = xmlTreeName;

                    // If the file does not exist, the displays are still reset but no
                    // ConfigFileName global variable is set.
                    if (File.Exists(XmlTreeName))
                    {
                        XmlTextReader reader = new XmlTextReader(xmlTreeName);
                        // With no resolver, external references such as DTDs are not fetched while
                        // reading the tree file.
                        reader.XmlResolver = null;

                        string configFileName = "";
                        while (reader.Read())
                        {
                            XmlNodeType nType = reader.NodeType;

                            // Set a global variable that gives the location of the configuration file
                            // being used.
                            if (nType == XmlNodeType.Element)
                            {
                                // On an element named ConfigFileName, the next Read moves to its
                                // text node, and that value is stored in the host global variable.
                                // If the element appears more than once, the last one wins.
                                if (reader.Name.ToString() == "ConfigFileName")
                                {
                                    reader.Read();
                                    QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("ConfigFileName", reader.Value.ToString());
                                    QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("ConfigFileName", out configFileName);
                                }
                            }
                        }
                        reader.Close();
                    }
                }

            }

        }


        public string CurrentTesterConfigFileName
        {
            get { return currentTesterConfigFileName; }
            set { currentTesterConfigFileName = value; }
        }

        /// <summary>
        /// Setting the serial number also writes it to row 4 of the test information list, so the
        /// list must already hold its twelve rows.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
                listViewTestInfo.Items[4].SubItems[1].Text = serialNumber;//DUT-SN
            }
        }

        /// <summary>
        /// Reads the file named by XmlTreeName and returns the inner XML of the last ConfigFileName
        /// element, or "" when there is none. ReadInnerXml advances the reader past the element.
        /// </summary>
        private string GetTesterConfigFileName(string treeName)
        {
            string tempConfigFileName = "";
            XmlTextReader reader = new XmlTextReader(XmlTreeName);
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.LocalName == "ConfigFileName")
                {
                    tempConfigFileName = reader.ReadInnerXml();
                }
            }
            reader.Close();
            return tempConfigFileName;
        }

        /// <summary>
        /// "New" clears the remembered configuration file, "Open" reloads it from the current tree,
        /// and "Exit" saves the language setting. Every message, including unknown ones, is then
        /// passed to the base class.
        /// </summary>
        public override bool MenuMessages(string MenuMessage)
        {

            switch (MenuMessage)
            {
                case "New":
                    {
                        CurrentTesterConfigFileName = "";
                        break;
                    }
                case "Open":
                    {
                        CurrentTesterConfigFileName = GetTesterConfigFileName(XmlTreeName);
                        break;
                    }
                case "Exit":
                    {
                        OnExit();
                        break;
                    }
            }
            return base.MenuMessages(MenuMessage);
        }

        #region "Events"

        /// <summary>
        /// Saves a fresh ConfigData with only LanguageUsed set, so any other settings in it keep
        /// their default values.
        /// </summary>
        private void OnExit()
        {

            ConfigData currentConfig = new ConfigData();
            currentConfig.LanguageUsed = currentLang.CurrentLanguage;

            ConfigData.SaveConfiguration(currentConfig);
        }

        /// <summary>
        /// Returns the time since the unit started, as "mm:ss" when under an hour or "hh:mm:ss"
        /// otherwise.
        /// </summary>
        public string ElapsedTime
        {
            get
            {
                // If there are no tests runing, no need to get the elapsed Time.
                if (!GoNoGoRunning)
                {
                    return "00:00";
                }

                string elapsedTime;

                // Get the current time and find the difference from the start time
                TimeSpan currentTimeSpan = DateTime.Now - startTime;
                // Worked example: 83.456 s becomes "00:01:23.4560000"; splitting on '.' keeps
                // "00:01:23", and the zero hour part is dropped, giving "01:23".
                elapsedTime = currentTimeSpan.ToString();

                // format the elapsed timespan in mm:ss and remove the milliseconds from the timespan
                elapsedTime = elapsedTime.Split('.')[0];
                string[] splitString = elapsedTime.Split(':');
                if (splitString[0] == "00")
                {
                    elapsedTime = splitString[1] + ":" + splitString[2];
                }
                // return the elapsed time
                return elapsedTime;
            }
            set
            {
            }
        }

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
        /// Runs on the UI thread; calls from another thread are re-posted with BeginInvoke, and the
        /// posted call takes the else branch.
        /// </summary>
        private void OnUnitStart(MsgData msgData)
        {

            if (this.InvokeRequired)
            {
                OnUnitStart_Delegate d = new OnUnitStart_Delegate(OnUnitStart);
                this.BeginInvoke(d, new object[] { msgData });

            }
            else
            {
                // Ticking or unticking Retest resets the passed and failed counts, the average and
                // the time totals at the start of the next unit.
                if (this.retestFlagChanged)
                {
                    InitTestStatus();
                    InitTestTime();
                    passedCount = 0;
                    failedUnknownCount = 0;
                    averageTestTime = TimeSpan.Zero;
                    totalTestTime = TimeSpan.Zero;
                    totalPassedTestTime = TimeSpan.Zero;
                    this.retestFlagChanged = false;
                }
                // To Avoid the multiple click issue
                GoNoGoRunning = true;

                // Start the gauge only if real time update is enabled in the preferences 
                if (realTimeUpdate)
                {
                    // Progress bar dynamically gets updated for each test 
                    pbGoNoGoProgress.Minimum = 0;
                    RALNOZA.QTMInterface.PhoneStart phonestart = (RALNOZA.QTMInterface.PhoneStart)msgData.ParamResult;
                    pbGoNoGoProgress.Maximum = (int)phonestart.count;
                    pbGoNoGoProgress.Value = 0;
                    pbGoNoGoProgress.Visible = true;

                }

                startTime = DateTime.Now;
                buttonQuit.Enabled = true;
                buttonStart.Enabled = false;
                labelTestStatus.Text = "Running";
                this.labelTestStatus.ForeColor = System.Drawing.Color.Yellow;
                this.quitUnitTest = false;
                this.passFailFlag = false;
                this.ignoreSessionFlag = false;
                this.sfisTestFlag = false;

                // Clears the previous unit's error globals before DisplayTestInfo reads them, so
                // rows 6 to 9 start blank instead of showing old codes.
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("ERRORCODE", "");
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("ERRORSTRING", "");
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("SUBERRORCODE", "");
                QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable("SUBERRORSTRING", "");

                DisplayTestInfo();

            }
        }

        /// <summary>
        /// Shows the final status and the error details for the finished unit. Time and count
        /// displays are skipped for ignored sessions, so those units leave the statistics
        /// unchanged.
        /// </summary>
        private void OnUnitStop(string status)
        {
            if (this.InvokeRequired)
            {
                OnUnitStop_Delegate d = new OnUnitStop_Delegate(OnUnitStop);
                this.BeginInvoke(d, new object[] { status });
                return;
            }
            else
            {
                if (!ignoreSessionFlag)
                {
                    DisplayTestTime();
                    DisplayTestStatus();
                }
                labelTestStatus.Text = status;
                // Only the exact string "Passed" turns green. "Failed" is red, while "Warning" and
                // "SFIS Fail" from an ignored session are magenta.
                if (status == "Passed")
                {
                    this.labelTestStatus.ForeColor = System.Drawing.Color.Green;
                }
                else
                {
                    if (ignoreSessionFlag)
                    {
                        this.labelTestStatus.ForeColor = Color.Magenta;
                    }
                    else
                    {
                        this.labelTestStatus.ForeColor = System.Drawing.Color.Red;
                    }
                }

                // Swaps the buttons back so a new unit can be started and Quit is disabled.
                buttonQuit.Enabled = false;
                buttonStart.Enabled = true;

                string errorCode = null;
                string errorString = null;
                string subErrorCode = null;
                string subErrorString = null;

                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("ERRORCODE", out errorCode);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("ERRORSTRING", out errorString);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("SUBERRORCODE", out subErrorCode);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("SUBERRORSTRING", out subErrorString);

                // A non-empty error code colours rows 6 to 9 red. DisplayTestInfo sets them back
                // to black at the next unit start.
                if (errorCode.ToString() != "")
                {
                    listViewTestInfo.Items[6].ForeColor = System.Drawing.Color.Red;
                    listViewTestInfo.Items[7].ForeColor = System.Drawing.Color.Red;
                    listViewTestInfo.Items[8].ForeColor = System.Drawing.Color.Red;
                    listViewTestInfo.Items[9].ForeColor = System.Drawing.Color.Red;
                }

                listViewTestInfo.Items[6].SubItems[1].Text = errorCode.ToString();
                listViewTestInfo.Items[7].SubItems[1].Text = errorString.ToString();
                listViewTestInfo.Items[8].SubItems[1].Text = subErrorCode.ToString();
                listViewTestInfo.Items[9].SubItems[1].Text = subErrorString.ToString();

                GoNoGoRunning = false;

                // Make the gauge invisible once the process is complete
                pbGoNoGoProgress.Visible = false;
            }
        }

        /// <summary>
        /// Called once per test step. It records the serial number, notes SFIS-related steps, and
        /// advances the live progress displays.
        /// </summary>
        private void OnTestResult(MsgData msgData)
        {

            if (this.InvokeRequired)
            {
                OnTestResult_Delegate d = new OnTestResult_Delegate(OnTestResult);
                this.BeginInvoke(d, new object[] { msgData });
                return;
            }
            else
            {
                SerialNumber = msgData.SerialNumber;

                // The match is a substring check on the full test path, so any step whose path
                // contains one of these words sets the flag for the rest of the unit.
                if (msgData.TestFullPath.Contains("SFIS") || msgData.TestFullPath.Contains("SendPreData") ||
                    msgData.TestFullPath.Contains("ValidateIMEI"))
                {
                    sfisTestFlag = true;
                }

                if (this.realTimeUpdate)
                {
                    try
                    {
                        // The bar stops at Maximum, so more results than the announced count do
                        // not push Value out of range.
                        if (pbGoNoGoProgress.Value < pbGoNoGoProgress.Maximum)
                        {
                            pbGoNoGoProgress.Value += 1;
                        }
                        TimeSpan elapsed = (DateTime.Now - startTime);
                        listViewTestTime.Items[0].SubItems[1].Text = DisplayTime(elapsed).ToString();

                    }
                    catch
                    {
                    }

                }
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            RunTree();
        }

        /// <summary>
        /// Returns true only when every character is numeric by Char.IsNumber, which accepts
        /// Unicode numerals beyond 0-9 such as '½'. An empty string returns true.
        /// </summary>
        public bool IsNumber(String input)
        {
            bool isNum;
            string inputData = input;
            foreach (Char charValue in inputData)
            {

                if (!Char.IsNumber(charValue))
                {
                    isNum = false;
                    return isNum;

                }
            }
            return true;
        }

        /// <summary>
        /// Asks the host to stop the running tree, then marks the unit as quit so the automatic
        /// next-unit start is suppressed.
        /// </summary>
        private void buttonQuit_Click(object sender, System.EventArgs e)
        {
            TTDPluginEventArgs e2 = new TTDPluginEventArgs();
            e2.Key = "Stop Tree";
            OnTTDPluginHandler(this, e2);
            this.quitUnitTest = true;
        }

        #endregion "Events"

        /// <summary>
        /// Formats as "hh:mm:ss" from the Hours, Minutes and Seconds components. For example, 3725
        /// s gives "01:02:05"; whole days are not shown.
        /// </summary>
        private string DisplayTime(TimeSpan time)
        {
            return (time.Hours.ToString("00")+ ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00"));
        }

        /// <summary>
        /// Starts a unit with an empty UUT serial number. The serial number shown on screen is
        /// filled in later from test results and the SN global variable.
        /// </summary>
        private void RunTree()
        {
            RunTreeInfo runTreeInfo = new RALNOZA.QTMInterface.RunTreeInfo();
            runTreeInfo.UUT_SN = "";

            // The same event args are reused, so "Run Tree" also carries the menu-message category. The
            // status bar request is always sent first.
            TTDPluginEventArgs e2 = new TTDPluginEventArgs();
            e2.MessageCategory = CallbackCategory.MENU_MESSAGE;
            e2.Key = "Status Bar";
            OnTTDPluginHandler(this, e2);

            e2.Key = "Run Tree";
            e2.Message = runTreeInfo;
            OnTTDPluginHandler(this, e2);

        }

        /// <summary>
        /// Behaves the same as the Quit button: it requests "Stop Tree" and sets quitUnitTest.
        /// </summary>
        private void StopTree()
        {
            TTDPluginEventArgs e2 = new TTDPluginEventArgs();
            e2.Key = "Stop Tree";
            OnTTDPluginHandler(this, e2);
            this.quitUnitTest = true;
        }

        /// <summary>
        /// For "IgnoreSession" trees, the unit is labelled "SFIS Fail" or "Warning" and no counts
        /// change. Any other tree type increments the failure count.
        /// </summary>
        private void UnitFailed()
        {
            string treeType = null;
            QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("TreeType", out treeType);

            if (treeType == "IgnoreSession")
            {
                // Must be set before OnUnitStop, which reads it to skip the statistics and choose
                // the magenta colour.
                this.ignoreSessionFlag = true;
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
                failedUnknownCount++;
                passFailFlag = false;
                OnUnitStop("Failed");
            }

            // Auto-restart runs only when the box is ticked and Quit was not pressed. It waits for
            // the host to report that the previous unit is finished.
            if (this.checkBoxStartNextUnitImmediately.Checked && !this.quitUnitTest)
            {
                checkGoNoGoIsNotRunning();
                RunTree();
            }
        }

        private void UnitPassed()
        {
            // The count and flag are updated before OnUnitStop, because DisplayTestTime divides by
            // passedCount and checks passFailFlag.
            passedCount++;
            passFailFlag = true;
            OnUnitStop("Passed");

            if (this.checkBoxStartNextUnitImmediately.Checked && !this.quitUnitTest)
            {
                checkGoNoGoIsNotRunning();
                RunTree();
            }
        }

        /// <summary>
        /// Polls GONOGO_RUNNING up to 20 times, 200 ms apart, so it waits at most about 4 s. An
        /// empty value writes a debug message and stops polling, and "FALSE" ends the wait early.
        /// </summary>
        private void checkGoNoGoIsNotRunning()
        {
            int count;
            for (count = 0; count < 20; count++)
            {
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("GONOGO_RUNNING", out this.gonogoRunning);
                if (this.gonogoRunning == "")
                {
                    QTMDotNetKernelInterface.DebugMessage.Write("Debug", "GONOGO_RUNNING GV Is not set can not check status use QTM 2.5.4 or greater");
                    break;
                }
                if (this.gonogoRunning.ToUpper() == "FALSE")
                {
                    break;
                }
                System.Threading.Thread.Sleep(200);
            }
            // If the host still reports "TRUE" after the polling, the exception propagates out of
            // UnitPassed or UnitFailed and RunTree is not called.
            if (this.gonogoRunning.ToUpper() == "TRUE")
            {                
                throw new System.Exception("Unit Test not complete can not Start next test.");
            }

        }

        /// <summary>
        /// A unit end with any result other than Passed is treated as a failure. Message types
        /// other than the three listed are ignored.
        /// </summary>
        private void ProcessMessage(MsgData msgData)
        {
            switch (msgData.msgType)
            {

                case RALNOZA.QTMInterface.TestMsgType.OnUnitStart:
                    OnUnitStart(msgData);
                    break;
                case RALNOZA.QTMInterface.TestMsgType.OnUnitEnd:
                    if (msgData.Result == RALNOZA.QTMInterface.TestResult.Passed)
                        UnitPassed();
                    else
                        UnitFailed();
                    break;
                case RALNOZA.QTMInterface.TestMsgType.OnTestResult:
                    OnTestResult(msgData);
                    break;
            }

        }

        #region Display Routines

        /// <summary>
        /// The designer has already added one column to each list view, so after the two new
        /// headers are added, Columns[0] is the designer's column and Columns[1] is columnName.
        /// Those two columns hold the row label and its value.
        /// </summary>
        private void InitListView(ListView listViewName, int columnTextWidth, int columnValueWidth)
        {
            // The columnName and columnValue fields are replaced on every call, so after the
            // constructor they hold the test information list's headers.
            columnName = new System.Windows.Forms.ColumnHeader();
            columnValue = new System.Windows.Forms.ColumnHeader();

            listViewName.Columns.AddRange(new ColumnHeader[] {
            this.columnName,
            this.columnValue});
            listViewName.Columns[0].Width = columnTextWidth;
            listViewName.Columns[1].Width = columnValueWidth;
            listViewName.View = System.Windows.Forms.View.Details;
            // These settings override the designer's white background, grid lines and 9.75pt font
            // for all three lists.
            listViewName.Scrollable = false;
            listViewName.GridLines = false;
            listViewName.BackColor = LISTVIEW_BACKCOLOR;
            listViewName.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewName.Font = new System.Drawing.Font(ITEM_FONT_STYLE, ITEM_FONT_SIZE, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }

        /// <summary>
        /// Rebuilds the three status rows with empty values: passed count, failed count and yield,
        /// in that order, which DisplayTestStatus relies on.
        /// </summary>
        private void InitTestStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitTestStatus_Delegate(InitTestStatus));
                return;
            }
            else
            {
                listViewTestStatus.Items.Clear();

                ListViewItem listItem = new ListViewItem(currentLang.GetData(3));
                listItem.SubItems.Add("");
                listViewTestStatus.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(4));
                listItem.SubItems.Add("");
                listViewTestStatus.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(5));
                listItem.SubItems.Add("");
                listViewTestStatus.Items.Add(listItem);
            }
        }

        private void DisplayTestStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DisplayTestStatus_Delegate(DisplayTestStatus));
                return;
            }
            else
            {
                listViewTestStatus.Items[0].SubItems[1].Text = passedCount.ToString();
                listViewTestStatus.Items[1].SubItems[1].Text = failedUnknownCount.ToString();
                // Yield is passed / (passed + failed) × 100. For example, 3 passed and 1 failed
                // gives 75, shown as "75.00%"; 5 gives "05.00%".
                double yieldPercentage = (passedCount / (double)(passedCount + failedUnknownCount)) * 100;
                listViewTestStatus.Items[2].SubItems[1].Text = yieldPercentage.ToString("00.00") + "%";
            }

        }

        /// <summary>
        /// Rebuilds the time rows: current unit, total and average passed time, in the order
        /// DisplayTestTime and OnTestResult write them.
        /// </summary>
        private void InitTestTime()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitTestTime_Delegate(InitTestTime));
                return;
            }
            else
            {
                listViewTestTime.Items.Clear();

                ListViewItem testTimeItem = new ListViewItem(currentLang.GetData(7));
                testTimeItem.SubItems.Add("");
                listViewTestTime.Items.Add(testTimeItem);

                testTimeItem = new ListViewItem(currentLang.GetData(8));
                testTimeItem.SubItems.Add("");
                listViewTestTime.Items.Add(testTimeItem);

                testTimeItem = new ListViewItem(currentLang.GetData(9));
                testTimeItem.SubItems.Add("");
                listViewTestTime.Items.Add(testTimeItem);
            }

        }

        private void DisplayTestTime()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DisplayTestTime_Delegate(DisplayTestTime));
                return;
            }
            else
            {
                stopTime = DateTime.Now;

                // The unit's duration is counted in the total whether it passed or failed.
                TimeSpan testTimeSpan = stopTime - startTime;
                listViewTestTime.Items[0].SubItems[1].Text = DisplayTime(testTimeSpan).ToString();

                totalTestTime += testTimeSpan;
                listViewTestTime.Items[1].SubItems[1].Text = DisplayTime(totalTestTime).ToString();

                // The average covers passed units only. Failed units change the total but leave
                // the previous average in place.
                if (passFailFlag)
                {
                    totalPassedTestTime += testTimeSpan;
                    double totalTime = totalPassedTestTime.TotalMilliseconds;
                    double averageTime = (totalTime / passedCount);
                    // The average is in milliseconds and is converted to ticks, where 1 ms is
                    // 10,000 ticks, after the cast drops the fraction. For example, two passes
                    // totalling 90,500 ms give 45,250 ms, or 452,500,000 ticks, shown as
                    // "00:00:45".
                    averageTestTime = new TimeSpan((long)averageTime * 10000);
                }
                listViewTestTime.Items[2].SubItems[1].Text = DisplayTime(averageTestTime).ToString();

            }


        }

        /// <summary>
        /// Switches between English and Chinese. The switch button then shows the other language's
        /// name as its caption.
        /// </summary>
        void UpdateTextInfo()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateTextInfo_Delegate(UpdateTextInfo));
                return;
            }
            else
            {
                if (currentLang.CurrentLanguage == LanguageDetails.Language.ENGLISH)
                {
                    currentLang.CurrentLanguage = LanguageDetails.Language.CHINESE;
                    this.btnSwitchLang.Text = "English";
                }
                else
                {
                    currentLang.CurrentLanguage = LanguageDetails.Language.ENGLISH;
                    this.btnSwitchLang.Text = "中国";
                }

                // Only the row labels are relabelled, with the same string ids the Init routines
                // use. The value cells keep their current contents.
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
                listViewTestInfo.Items[8].Text = currentLang.GetData(22);
                listViewTestInfo.Items[9].Text = currentLang.GetData(23);
                listViewTestInfo.Items[10].Text = currentLang.GetData(18);
                listViewTestInfo.Items[11].Text = currentLang.GetData(19);

                listViewTestInfo.EndUpdate();
                listViewTestInfo.Refresh();

                listViewTestTime.BeginUpdate();
                listViewTestTime.Items[0].Text = currentLang.GetData(7);
                listViewTestTime.Items[1].Text = currentLang.GetData(8);
                listViewTestTime.Items[2].Text = currentLang.GetData(9);

                listViewTestTime.EndUpdate();
                listViewTestTime.Refresh();

                listViewTestStatus.BeginUpdate();
                listViewTestStatus.Items[0].Text = currentLang.GetData(3);
                listViewTestStatus.Items[1].Text = currentLang.GetData(4);
                listViewTestStatus.Items[2].Text = currentLang.GetData(5);
                      
                listViewTestStatus.EndUpdate();
                listViewTestStatus.Refresh();
            }

        }

        /// <summary>
        /// Creates the twelve information rows in index order: tester ID, host name, host address,
        /// tree ID, serial number, MCN, error code, error string, sub error code, sub error string,
        /// operator and SFIS enable state. The string ids for the last four labels are 22, 23, 18
        /// and 19.
        /// </summary>
        private void InitTestInfo()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitTestInfo_Delegate(InitTestInfo));
                return;
            }
            else
            {
                listViewTestInfo.Items.Clear();

                ListViewItem listItem = new ListViewItem(currentLang.GetData(10));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(11));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(12));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(13));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(14));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(15));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(16));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(17));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(22));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(23));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(18));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);

                listItem = new ListViewItem(currentLang.GetData(19));
                listItem.SubItems.Add("");
                listViewTestInfo.Items.Add(listItem);
            }
        }

        /// <summary>
        /// Fills the information rows from host global variables and the local DNS lookup. The
        /// locals errorCode, subErrorCode, testerID and sfisStatus shadow the fields of the same
        /// names, so of those fields only testerID and serialNumber are updated here.
        /// </summary>
        private void DisplayTestInfo()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DisplayTestInfo_Delegate(DisplayTestInfo));
                return;
            }
            else
            {
                string tempSerialNumber = null;
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("SN", out tempSerialNumber);
                serialNumber = tempSerialNumber;

                string mcn = null;
                string errorCode = null;
                string errorStr = null;
                string subErrorCode = null;
                string subErrorStr = null;
                string operatorId = null;

                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("OPERATOR", out operatorId);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("MCN", out mcn);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("ERRORCODE", out errorCode);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("ERRORSTRING", out errorStr);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("SUBERRORCODE", out subErrorCode);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("SUBERRORSTRING", out subErrorStr);

                string testerID = null;
                string sfisStatus = null;

                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("TESTERID", out testerID);
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("SFIS_ENABLE", out sfisStatus);

                string tempTreeId = null;
                QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("TreeStringID", out tempTreeId);

                this.testerID = testerID;

                listViewTestInfo.Items[0].SubItems[1].Text = testerID.ToString();

                string ipString = Dns.GetHostName();
                // Takes the first address that DNS resolution returns for the local host name,
                // which may be IPv4 or IPv6.
                string IpHost = Dns.GetHostEntry(ipString).AddressList[0].ToString();
                listViewTestInfo.Items[1].SubItems[1].Text = ipString.ToString();
                listViewTestInfo.Items[2].SubItems[1].Text = IpHost.ToString();
                listViewTestInfo.Items[3].SubItems[1].Text = tempTreeId.ToString();
                listViewTestInfo.Items[4].SubItems[1].Text = tempSerialNumber;
                listViewTestInfo.Items[5].SubItems[1].Text = mcn;
                // Resets rows 6 to 9 to black, undoing the red colour OnUnitStop applies when an
                // error code is present.
                listViewTestInfo.Items[6].ForeColor = System.Drawing.Color.Black;
                listViewTestInfo.Items[6].SubItems[1].Text = errorCode;
                listViewTestInfo.Items[7].ForeColor = System.Drawing.Color.Black;
                listViewTestInfo.Items[7].SubItems[1].Text = errorStr;
                listViewTestInfo.Items[8].ForeColor = System.Drawing.Color.Black;
                listViewTestInfo.Items[8].SubItems[1].Text = subErrorCode;
                listViewTestInfo.Items[9].ForeColor = System.Drawing.Color.Black;
                listViewTestInfo.Items[9].SubItems[1].Text = subErrorStr;
                listViewTestInfo.Items[10].SubItems[1].Text = operatorId;
                listViewTestInfo.Items[11].SubItems[1].Text = sfisStatus;

            }

        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Shows the loop picture while Retest is ticked. Any change, including ticking and then
        /// unticking, makes the next unit start clear the statistics.
        /// </summary>
        private void checkBoxRetest_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRetest.Checked == false)
            {
                pbCycle.Visible = false;
            }
            else
            {
                pbCycle.Visible = true;
            }
            retestFlagChanged = true;
        }

        /// <summary>
        /// Opens the configuration editor only when a file name is known and the file exists.
        /// Otherwise it explains why in a message box.
        /// </summary>
        private void btnEditConfig_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CurrentTesterConfigFileName) || CurrentTesterConfigFileName.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("No Tester Config File present for this tree ");
                return;
            }
            if (!System.IO.File.Exists(CurrentTesterConfigFileName))
            {
                System.Windows.Forms.MessageBox.Show("The Configuration file " + CurrentTesterConfigFileName + " doesn't exist. \n If this is not the right file name, reload the Test tree and try again. ");
                return;
            }

            // The editor is modal, and the using block disposes it once the dialog closes.
            using (EditConfig editConfigForm = new EditConfig(CurrentTesterConfigFileName))
            {
                editConfigForm.ShowDialog();
            }
        }

        private void btnSwitchLang_Click(object sender, EventArgs e)
        {
            UpdateTextInfo();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.buttonQuit = new System.Windows.Forms.Button();
            this.labelTestStatus = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.checkBoxStartNextUnitImmediately = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listViewTestStatus = new System.Windows.Forms.ListView();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.groupBoxUserControl = new System.Windows.Forms.GroupBox();
            this.checkBoxRetest = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pbGoNoGoProgress = new System.Windows.Forms.ProgressBar();
            this.listViewTestTime = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxTestInformation = new System.Windows.Forms.GroupBox();
            this.btnEditConfig = new System.Windows.Forms.Button();
            this.listViewTestInfo = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ProductImage = new System.Windows.Forms.PictureBox();
            this.pbCycle = new System.Windows.Forms.PictureBox();
            this.btnSwitchLang = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBoxUserControl.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxTestInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProductImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCycle)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonQuit.Location = new System.Drawing.Point(147, 21);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(139, 35);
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
            this.labelTestStatus.Location = new System.Drawing.Point(3, 97);
            this.labelTestStatus.Name = "labelTestStatus";
            this.labelTestStatus.Size = new System.Drawing.Size(608, 90);
            this.labelTestStatus.TabIndex = 12;
            this.labelTestStatus.Text = "等待开始";
            this.labelTestStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonStart
            // 
            this.buttonStart.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStart.Location = new System.Drawing.Point(6, 21);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(135, 35);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "开始";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // checkBoxStartNextUnitImmediately
            // 
            this.checkBoxStartNextUnitImmediately.AutoSize = true;
            this.checkBoxStartNextUnitImmediately.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxStartNextUnitImmediately.Location = new System.Drawing.Point(6, 62);
            this.checkBoxStartNextUnitImmediately.Name = "checkBoxStartNextUnitImmediately";
            this.checkBoxStartNextUnitImmediately.Size = new System.Drawing.Size(134, 19);
            this.checkBoxStartNextUnitImmediately.TabIndex = 5;
            this.checkBoxStartNextUnitImmediately.Text = "立刻开始下一待测件";
            this.checkBoxStartNextUnitImmediately.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listViewTestStatus);
            this.groupBox1.Font = new System.Drawing.Font("Garamond", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(437, 326);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(252, 100);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            // 
            // listViewTestStatus
            // 
            this.listViewTestStatus.BackColor = System.Drawing.Color.White;
            this.listViewTestStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderValue});
            this.listViewTestStatus.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewTestStatus.GridLines = true;
            this.listViewTestStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTestStatus.Location = new System.Drawing.Point(6, 21);
            this.listViewTestStatus.Name = "listViewTestStatus";
            this.listViewTestStatus.Size = new System.Drawing.Size(240, 68);
            this.listViewTestStatus.TabIndex = 49;
            this.listViewTestStatus.UseCompatibleStateImageBehavior = false;
            this.listViewTestStatus.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Width = 70;
            // 
            // groupBoxUserControl
            // 
            this.groupBoxUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxUserControl.Controls.Add(this.checkBoxRetest);
            this.groupBoxUserControl.Controls.Add(this.buttonStart);
            this.groupBoxUserControl.Controls.Add(this.buttonQuit);
            this.groupBoxUserControl.Controls.Add(this.checkBoxStartNextUnitImmediately);
            this.groupBoxUserControl.Font = new System.Drawing.Font("Garamond", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxUserControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxUserControl.Location = new System.Drawing.Point(3, 0);
            this.groupBoxUserControl.Name = "groupBoxUserControl";
            this.groupBoxUserControl.Size = new System.Drawing.Size(292, 89);
            this.groupBoxUserControl.TabIndex = 45;
            this.groupBoxUserControl.TabStop = false;
            // 
            // checkBoxRetest
            // 
            this.checkBoxRetest.AutoSize = true;
            this.checkBoxRetest.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxRetest.Location = new System.Drawing.Point(183, 61);
            this.checkBoxRetest.Name = "checkBoxRetest";
            this.checkBoxRetest.Size = new System.Drawing.Size(74, 19);
            this.checkBoxRetest.TabIndex = 9;
            this.checkBoxRetest.Text = "重新测试";
            this.checkBoxRetest.UseVisualStyleBackColor = true;
            this.checkBoxRetest.CheckedChanged += new System.EventHandler(this.checkBoxRetest_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox2.Controls.Add(this.pbGoNoGoProgress);
            this.groupBox2.Controls.Add(this.listViewTestTime);
            this.groupBox2.Font = new System.Drawing.Font("Garamond", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(437, 200);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 120);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            // 
            // pbGoNoGoProgress
            // 
            this.pbGoNoGoProgress.Location = new System.Drawing.Point(7, 96);
            this.pbGoNoGoProgress.Name = "pbGoNoGoProgress";
            this.pbGoNoGoProgress.Size = new System.Drawing.Size(239, 18);
            this.pbGoNoGoProgress.TabIndex = 51;
            this.pbGoNoGoProgress.Visible = false;
            // 
            // listViewTestTime
            // 
            this.listViewTestTime.BackColor = System.Drawing.Color.White;
            this.listViewTestTime.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewTestTime.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewTestTime.GridLines = true;
            this.listViewTestTime.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTestTime.Location = new System.Drawing.Point(6, 21);
            this.listViewTestTime.Name = "listViewTestTime";
            this.listViewTestTime.Size = new System.Drawing.Size(240, 68);
            this.listViewTestTime.TabIndex = 50;
            this.listViewTestTime.UseCompatibleStateImageBehavior = false;
            this.listViewTestTime.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 70;
            // 
            // groupBoxTestInformation
            // 
            this.groupBoxTestInformation.Controls.Add(this.btnEditConfig);
            this.groupBoxTestInformation.Controls.Add(this.listViewTestInfo);
            this.groupBoxTestInformation.Font = new System.Drawing.Font("Garamond", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTestInformation.Location = new System.Drawing.Point(3, 200);
            this.groupBoxTestInformation.Name = "groupBoxTestInformation";
            this.groupBoxTestInformation.Size = new System.Drawing.Size(428, 332);
            this.groupBoxTestInformation.TabIndex = 47;
            this.groupBoxTestInformation.TabStop = false;
            // 
            // btnEditConfig
            // 
            this.btnEditConfig.Location = new System.Drawing.Point(82, 283);
            this.btnEditConfig.Name = "btnEditConfig";
            this.btnEditConfig.Size = new System.Drawing.Size(141, 34);
            this.btnEditConfig.TabIndex = 52;
            this.btnEditConfig.Text = "Edit Config...";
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
            this.listViewTestInfo.Location = new System.Drawing.Point(6, 21);
            this.listViewTestInfo.Name = "listViewTestInfo";
            this.listViewTestInfo.Size = new System.Drawing.Size(416, 256);
            this.listViewTestInfo.TabIndex = 51;
            this.listViewTestInfo.UseCompatibleStateImageBehavior = false;
            this.listViewTestInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 70;
            // 
            // ProductImage
            // 
            this.ProductImage.Location = new System.Drawing.Point(324, 2);
            this.ProductImage.Name = "ProductImage";
            this.ProductImage.Size = new System.Drawing.Size(266, 95);
            this.ProductImage.TabIndex = 50;
            this.ProductImage.TabStop = false;
            // 
            // pbCycle
            // 
            this.pbCycle.Image = global::MFG_GoNoGoPlugIn.Properties.Resources.loop;
            this.pbCycle.Location = new System.Drawing.Point(617, 4);
            this.pbCycle.Name = "pbCycle";
            this.pbCycle.Size = new System.Drawing.Size(72, 76);
            this.pbCycle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCycle.TabIndex = 51;
            this.pbCycle.TabStop = false;
            // 
            // btnSwitchLang
            // 
            this.btnSwitchLang.Location = new System.Drawing.Point(617, 125);
            this.btnSwitchLang.Name = "btnSwitchLang";
            this.btnSwitchLang.Size = new System.Drawing.Size(75, 23);
            this.btnSwitchLang.TabIndex = 52;
            this.btnSwitchLang.Text = "Chinese";
            this.btnSwitchLang.UseVisualStyleBackColor = true;
            this.btnSwitchLang.Click += new System.EventHandler(this.btnSwitchLang_Click);
            // 
            // GoNoGoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.btnSwitchLang);
            this.Controls.Add(this.pbCycle);
            this.Controls.Add(this.labelTestStatus);
            this.Controls.Add(this.ProductImage);
            this.Controls.Add(this.groupBoxUserControl);
            this.Controls.Add(this.groupBoxTestInformation);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "GoNoGoUserControl";
            this.Size = new System.Drawing.Size(705, 532);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxUserControl.ResumeLayout(false);
            this.groupBoxUserControl.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBoxTestInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProductImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCycle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        /// <summary>
        /// These delegates let the display and message routines re-post themselves to the UI thread
        /// through BeginInvoke when called from another thread.
        /// </summary>
        private delegate void InitTestTime_Delegate();
        private delegate void DisplayTestTime_Delegate();
        private delegate void InitTestStatus_Delegate();
        private delegate void DisplayTestStatus_Delegate();
        private delegate void InitTestInfo_Delegate();
        private delegate void DisplayTestInfo_Delegate();
        private delegate void OnUnitStart_Delegate(MsgData msgData);
        private delegate void OnUnitStop_Delegate(string status);
        private delegate void OnTestResult_Delegate(MsgData msgData);
        private delegate void UpdateTextInfo_Delegate();
    }
}
