/*
 * Runs an operator-guided setup that links each test panel to the COM port or ports its device
 * shows up on, and keeps that panel-to-port map in a grid owned by PortSetupData. Start either
 * begins detection at once or first launches QSPR and begins when QSPR reports it has started.
 * USBPortNotification then reports each connection change as a port string. NonTreeExecution
 * resolves that string by matching WMI device descriptions against a keyword; ExecuteTest instead
 * hands it to a test tree, whose results come back through the port-info and done events. Each
 * resolved panel stores its ports and moves currentPanelToSetup on, and the last one ends the run.
 * UpdateAndSave writes the map, raises OnApply, and on a failed save restores the snapshot taken
 * by SaveOriginalSetting.
 */
using System;
using RALNOZA.QUATETRA;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;

namespace RALNOZA.QMSCT
{
    /// <summary>
    /// Holds the state of one setup run: the 1-based panel counter, partial two-port results, the
    /// chosen detection mode and the timing used for the connection timeout prompt.
    /// </summary>
    public class DeviceSetup : UserControl
    {
        #region Constants

        private const string CONNECT_THE_DEVICE = "Connect The Device For Panel:";

        private const string SETUP_COMPLETED = "Setup Completed!";
        private const string SETUP_ABORTED = "Setup Aborted!";
        private const int WAIT_FOR_DEVICE_MANAGER_TO_CATCHUP = 5000;

        /// <summary>
        /// Names that the test tree uses in OnReceiveConnectedPortInfo reports; only reports with
        /// these exact names, or CONNECTED_PORT_INFO, are stored.
        /// </summary>
        private const string COMPORT_AT_START = "COMPORT_AT_START";
        private const string COMPORT_AFTER_POWERCYCLE = "COMPORT_AFTER_POWERCYCLE";
        /// <summary>
        /// StartUnitProgrammer checks for this test tree file first and ends the run with a message
        /// when it is absent.
        /// </summary>
        private const string IDENTIFY_DEVICE_TEST_TREE_FILENAME = @"C:\Program Files\TALVAVAN\ELBERIA\Databases\QMSCTSetup\IdentifyDevicePort.xtt";
        #endregion Constants

        #region Delegates and Events
        /// <summary>
        /// Raised by ApplyCurrentSetting with the apply data generated from the current grid, after
        /// a save succeeds.
        /// </summary>
        public delegate void ApplyUnitDetector(PortApplyData portApplyData);
        public event ApplyUnitDetector OnApply;

        /// <summary>
        /// Raised from qsprProgrammer_OnSetStatus with the panel being set up and the non-empty
        /// status text.
        /// </summary>
        public delegate void PanelStatusUpdate(int panelNumber, string statusInformation);
        public event PanelStatusUpdate OnPanelStatusUpdate;

        /// <summary>
        /// Raised with true at the end of StartDeviceSetupProcess and with false from
        /// PortSetupProcessCompleted, so listeners can lock other UI while a run is active.
        /// </summary>
        public delegate void DeviceSetupInProgress(bool started);
        public event DeviceSetupInProgress OnDeviceSetupInProgress;

        public delegate void DeviceSetupAborted();
        public event DeviceSetupAborted OnDeviceSetupAborted;
        #endregion Delegates and Events

        #region Variables
        /// <summary>
        /// Filled from QmsctSettings in Initialize. IsItCorrectPort looks for these words in a
        /// port's WMI description to tell the emergency download port from the diagnostic port.
        /// </summary>
        private string EMERGENCY_DOWNLOAD_KEY = "";
        private string DIAGNOSTIC_DOWNLOAD_KEY = "";

        private int panelsToSetup;
        /// <summary>
        /// Upper bound of currentPanelToSetup; a run ends once a port is recorded for this panel
        /// number.
        /// </summary>
        private int totalNumberOfPanelsToManage;
        /// <summary>
        /// 1-based panel being set up. SetGuiToStopState sets it back to 1, and the Next and
        /// Previous buttons keep it within 1 to totalNumberOfPanelsToManage.
        /// </summary>
        private int currentPanelToSetup = 1;

        /// <summary>
        /// Started while waiting for a device and stopped as soon as a change arrives, so that one
        /// connection is handled at a time.
        /// </summary>
        private USBPortNotification deviceNotification = new USBPortNotification();
        /// <summary>
        /// Set by PortSetupProcessCompleted. ResumeDeviceSetupProcess reads it so the finally block
        /// of NonTreeExecution does not restart detection after the last panel or an abort.
        /// </summary>
        private bool setupCompleted = false;
        /// <summary>
        /// Chooses between WMI description matching (true) and the QSPR test tree (false) for
        /// Start, Abort and every connection notification.
        /// </summary>
        private bool nonTreeExecution = true;
        /// <summary>
        /// Mirrors the radio buttons. When true, each panel needs two ports found in order: the
        /// download port first, then the diagnostic port.
        /// </summary>
        private bool twoPortSolution = true;
        private bool duplicatePortsExist = false;
        /// <summary>
        /// Set through SetPhyAddrModeOption. In physical address mode, a finished run leaves the
        /// radio buttons and the manual checkbox disabled.
        /// </summary>
        private DetectionInstance detectionInstance = DetectionInstance.DETECT_QPST_DIAG_SERIAL;

        private Dictionary<int, string> panelPortMap = new Dictionary<int, string>();
        /// <summary>
        /// Set in Initialize. The station file name is the default save target, and
        /// StartUnitProgrammer refuses to run while either object is null.
        /// </summary>
        private StationConfiguration qmsctStationSetup = null;
        private ProductConfigManager qmsctProductSetup = null;

        /// <summary>
        /// Owns the grid and the panel-to-PortValues map that detection, manual edits, saving and
        /// the modification check all work on.
        /// </summary>
        private PortSetupData portDataManager = new PortSetupData();

        /// <summary>
        /// One-second timer with two handlers: one blinks the panel number and the other checks the
        /// connection timeout.
        /// </summary>
        System.Timers.Timer timer_DisplayPanelConnect = new System.Timers.Timer();

        /// <summary>
        /// Switched off by PauseDeviceSetupProcess and on again by ResumeDeviceSetupProcess.
        /// </summary>
        System.Timers.Timer timer_DeviceConnectTimeoutNotification = new System.Timers.Timer();

        /// <summary>
        /// Blink phase of the panel number label; each tick flips it.
        /// </summary>
        bool currentlyVisible = true;
        /// <summary>
        /// Latest port text from the test tree. qsprProgrammer_OnDone parses it as one port, or as
        /// two ports separated by a comma.
        /// </summary>
        private string portReceived = "";

        // For testTree-based setup operation
        QSPRUnitProgrammer qsprProgrammer = null;
        private string comportAtStart = "";
        private string comportAfterPowerCycle = "";

        /// <summary>
        /// Progress of two-port detection for the current panel; 0 means not found yet. Both are
        /// cleared after the pair is stored, when the panel changes and when a run starts.
        /// </summary>
        private int firstPort = 0;
        private int secondPort = 0;

        /// <summary>
        /// Set while the timeout prompt is open, so later timer ticks do not open a second prompt
        /// on top of it.
        /// </summary>
        private bool timeExpiredMessageBeenDisplayed = false;
        private object notificationLock = new object();
        private object lockUserNotification = new object();

        /// <summary>
        /// Start point for the connection timeout; reset at Start and on every pause or resume.
        /// </summary>
        DateTime startTime;

        private StringBuilder strStatus = new StringBuilder();
        private StringBuilder strSetStatus = new StringBuilder();

        /// <summary>
        /// Snapshot of the grid values and of the physical address checkbox, taken after Initialize
        /// and after each good save, and restored when a save fails.
        /// </summary>
        Dictionary<int, PortValues> originalPortMapValues = new Dictionary<int, PortValues>();
        bool originalDetectionInstanceCheckboxState = false;
        /// <summary>
        /// True while keystrokes should extend the value already in the selected grid cell; false
        /// means the next digit starts a new value.
        /// </summary>
        bool workingOnSameCell = false;

        #endregion

        /// <summary>
        /// Default constructor for the Device Setup User Control
        /// </summary>
        public DeviceSetup()
        {
            // Controls must exist before the handlers and EnablePrevNextAbortButtons below touch
            // them.
            InitializeComponent();
            this.deviceNotification.OnDeviceConnectionChange +=
            new USBPortNotification.DeviceConnectionChangeDetected(deviceNotification_OnDeviceConnectionChange);

            EnablePrevNextAbortButtons(false);

            // Both handlers run on the same timer, so every tick blinks the label and also tests
            // the timeout.
            this.timer_DisplayPanelConnect.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            this.timer_DisplayPanelConnect.Interval = 1000;
            this.timer_DisplayPanelConnect.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_DisplayPanelConnect_Elapsed);
            this.timer_DisplayPanelConnect.Interval = 1000;
        }

        /// <summary>
        /// Property to retrieve the Total number of panels to setup
        /// </summary>
        public int TotalNumberOfPanelsToManage
        {
            set
            {
                this.totalNumberOfPanelsToManage = value;
            }
            get
            {
                return totalNumberOfPanelsToManage;
            }
        }

        /// <summary>
        /// Property to retrieve the current panel number
        /// </summary>
        public int PanelsToSetup
        {
            set
            {
                this.panelsToSetup = value;
            }
            get
            {
                return this.panelsToSetup;
            }
        }

        /// <summary>
        /// Dictionary of panel - port association
        /// </summary>
        public Dictionary<int, string> PanelPortMap
        {
            set
            {
                this.panelPortMap = value;
            }
            get
            {
                return panelPortMap;
            }
        }

        /// <summary>
        /// Property to retrieve duplicate ports exist in port setup.
        /// </summary>
        public bool DuplicatePortsExist
        {
            set
            {
                this.duplicatePortsExist = value;
            }
            get
            {
                return this.duplicatePortsExist;
            }
        }

        /// <summary>
        /// Update the number of devices to be just that. This essentially overrides the number configured in "station_*.xml",
        /// which is a little unintuitive
        /// </summary>
        /// <param name="numberOfDevices">Number of device/panels to be setup to be just that</param>
        public void NumberOfDevicesToSetup(int numberOfDevices)
        {
            // Sets the device count in the data manager and in this control before redrawing the
            // grid, so the grid rows and the panel counter limit agree.
            this.portDataManager.TotalNumberOfDevices = numberOfDevices;
            this.totalNumberOfPanelsToManage = numberOfDevices;
            if (this.portDataManager != null)
                this.portDataManager.UpdateGrid();
        }

        /// <summary>
        /// Initialize the Device setup UC - called in configUISwtImpl.cs
        /// </summary>
        /// <param name="stationsetup">Station setup details</param>
        /// <param name="productsetup">Product Setup details</param>
        public void Initialize(StationConfiguration stationsetup, ProductConfigManager productsetup)
        {
            // The grid and the data manager are set up before the options below are applied,
            // because the port mode and physical address mode reshape that grid.
            qmsctStationSetup = stationsetup;
            qmsctProductSetup = productsetup;
            UpdateLanguage();
            portDataManager.SetDataGridView(dataGridView_PanelPortMap);
            portDataManager.TotalNumberOfDevices = totalNumberOfPanelsToManage;
            portDataManager.SetDeviceConfigFile(stationsetup, productsetup);
            portDataManager.Initialize();

            EMERGENCY_DOWNLOAD_KEY = QmsctSettings.EDownloadKeyWord();
            DIAGNOSTIC_DOWNLOAD_KEY = QmsctSettings.DiagnosticKeyWord();

            comboBox_PortDetectionKeyWord.Items.Clear();
            // NonTreeExecution takes the text between the first "(" and the last ")" of the
            // selected item as the search keyword, so the items must keep this "Name (key)" form.
            comboBox_PortDetectionKeyWord.Items.AddRange(new object[] { "SwDownload (" + EMERGENCY_DOWNLOAD_KEY + ")", "SwUpgrade (" + DIAGNOSTIC_DOWNLOAD_KEY + ")" });
            comboBox_PortDetectionKeyWord.SelectedIndex = 0;

            // The mode is set before physical address mode is read, because
            // OncheckBox_PhysicalAddressMode_CheckedChanged depends on twoPortSolution.
            if (QmsctSettings.PortSetupSinglePort())
                SetSinglePortSolution();
            else
            {
                radioButton_TwoPortSetup.Checked = true;
                SetDualPortSolution();
            }

            if (stationsetup.DetectionInstanceValue == DetectionInstance.DETECT_OBTAIN_PORT_SPECIAL_ACTION)
                checkBox_PhysicalAddressMode.Checked = true;
            else
                checkBox_PhysicalAddressMode.Checked = false;

            // Setting Checked to its current value raises no CheckedChanged event, so the handler
            // is called directly to make sure dependent controls match the loaded state.
            OncheckBox_PhysicalAddressMode_CheckedChanged();

            if (checkBox_PhysicalAddressMode.Checked)
                checkBox_ManualPortSetup.Checked = false;
            else
                checkBox_ManualPortSetup.Checked = true;

            // Called directly for the same reason: the checkbox may already hold this value.
            OncheckBox_ManualPortSetup_CheckedChanged();

            // The snapshot is taken after all options are applied, so a failed save reverts to
            // this loaded state.
            SaveOriginalSetting();
        }

        /// <summary>
        /// Puts the controls back to idle without touching the grid data or the panel counter.
        /// </summary>
        public void ResetGuiState()
        {
            button_Start.Enabled = true;
            checkBox_ManualPortSetup.Checked = false;
            checkBox_ManualPortSetup.Enabled = true;
            EnablePrevNextAbortButtons(false);
            timer_DisplayPanelConnect.Enabled = false;
            textBox_Status.Text = "";
            label_PanelNumber.Text = "";
        }

        /// <summary>
        /// Handler to start the device setup UC
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void button_Start_Click(object sender, EventArgs e)
        {
            // The timeout clock starts here. The message box is modal, so detection begins only
            // after the operator has acknowledged the instruction to disconnect devices.
            ResetDeviceConnectionTime();
            ClearStatus();

            MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgDisconnectDevices);

            // The tree path only launches QSPR here; qsprProgrammer_OnQSPRStarted starts detection
            // once QSPR reports it has started.
            if (nonTreeExecution)
                StartDeviceSetupProcess();
            else
                StartUnitProgrammer();
        }

        void button_AbortSetupProcess_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing changes unless the operator confirms. On Yes, the running tree is
                // stopped first and then the run ends as aborted.
                if(GetUserInputYesNo(MultiLanguageManger.CommonResource.BoxMsgAbortPortSetup, MultiLanguageManger.CommonResource.BoxTittleAbortPortSetup))
                {
                    if (nonTreeExecution == false)
                        qsprProgrammer.AbortTree();

                    PortSetupProcessCompleted(true);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Notifications stop before QSPR closes, so no new connection is sent to a programmer that
        /// is going away. The field is set to null so that a later tree Start builds a new one.
        /// </summary>
        private void DisposeQspr()
        {
            this.deviceNotification.Stop();
            if (null != qsprProgrammer)
            {
                qsprProgrammer.CloseQsprApplicationAndRemoveBindings();
                qsprProgrammer = null;
            }
        }

        /// <summary>
        /// End the device setup process after last panel connection is completed.
        /// </summary>
        public void DeviceUpdatedForCurrentPanel()
        {
            if (this.currentPanelToSetup < this.totalNumberOfPanelsToManage)
            {
                IncrementPanelCount();
                this.label_PanelNumber.Text = this.currentPanelToSetup.ToString();
                this.deviceNotification.Start();
            }
            else
            {
                PortSetupProcessCompleted();
            }
        }

        /// <summary>
        /// NonTreeExecution passes false because its finally block restarts detection through
        /// ResumeDeviceSetupProcess; restarting here too would start it twice.
        /// </summary>
        public void DeviceUpdatedForCurrentPanel(bool enableDeviceNotification)
        {
            if (this.currentPanelToSetup < this.totalNumberOfPanelsToManage)
            {
                IncrementPanelCount();
                this.label_PanelNumber.Text = this.currentPanelToSetup.ToString();
                if (enableDeviceNotification)
                    this.deviceNotification.Start();
            }
            else
            {
                PortSetupProcessCompleted();
            }
        }

        /// <summary>
        /// Ends a run, whether finished or aborted: setupCompleted blocks any later resume,
        /// notifications stop, QSPR is closed and the controls return to idle, with panel 1 ready
        /// for the next Start.
        /// </summary>
        private void PortSetupProcessCompleted(bool aborted = false)
        {
            this.setupCompleted = true;
            if (detectionInstance != DetectionInstance.DETECT_OBTAIN_PORT_SPECIAL_ACTION)
                enableRadioButtons(true);
            else
                enableRadioButtons(false);

            this.deviceNotification.Stop();
            label_PanelNumber.Text = (aborted ? MultiLanguageManger.CommonResource.SetupAborted : MultiLanguageManger.CommonResource.SetupCompleted);
            DisposeQspr();
            SetGuiToStopState();

            if (OnDeviceSetupInProgress != null)
                OnDeviceSetupInProgress(false);
        }

        /// <summary>
        /// No upper bound check here; callers first compare currentPanelToSetup with
        /// totalNumberOfPanelsToManage.
        /// </summary>
        private void IncrementPanelCount()
        {
            this.currentPanelToSetup++;
            this.portDataManager.SelectPanel(this.currentPanelToSetup);
        }

        /// <summary>
        /// Used when a failed test is skipped: the current panel gets an empty entry before the
        /// counter moves on. On the last panel it does nothing.
        /// </summary>
        private void IncrementPanelCountWithCheck()
        {
            if (this.currentPanelToSetup < this.totalNumberOfPanelsToManage)
            {
                this.portDataManager.AddEmptyPanel(this.currentPanelToSetup);
                this.currentPanelToSetup++;
                this.portDataManager.SelectPanel(this.currentPanelToSetup);
            }
        }

        /// <summary>
        /// No lower bound check; button_SkipToPrev only calls it when the counter is above 1.
        /// </summary>
        private void DecrementPanelCount()
        {
            this.currentPanelToSetup--;
            this.portDataManager.SelectPanel(this.currentPanelToSetup);
        }

        /// <summary>
        /// Resetting the counter to 1 makes the next Start begin again with the first panel.
        /// </summary>
        private void SetGuiToStopState()
        {
            this.timer_DisplayPanelConnect.Enabled = false;
            this.EnablePrevNextAbortButtons(false);
            if (detectionInstance != DetectionInstance.DETECT_OBTAIN_PORT_SPECIAL_ACTION)
                this.checkBox_ManualPortSetup.Enabled = true;
            else
                this.checkBox_ManualPortSetup.Enabled = false;

            this.button_Start.Enabled = true;
            this.label_PanelNumber.Text = "";
            this.currentPanelToSetup = 1;
        }

        /// <summary>
        /// Device connected notification handler implemented as handler to branch off to appropriate
        /// port detection mechanism
        /// </summary>
        /// <param name="connected">Device connection flag</param>
        /// <param name="portDiff">Detected port difference (integer)</param>
        private void deviceNotification_OnDeviceConnectionChange(bool connected, String portDiff)
        {
            // Stopping first means a second change cannot arrive while this one is being resolved;
            // the chosen path restarts detection when it is done.
            this.deviceNotification.Stop();

            //  Use either Non-Tree or Tree-based execution of Port Setup
            if (nonTreeExecution)
                NonTreeExecution(portDiff);
            else
                ExecuteTest(portDiff);
        }

        /// <summary>
        /// Event handler for skip to next panel button click event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event information</param>
        private void button_SkipToNext_Click(object sender, EventArgs e)
        {
            // Clearing firstPort and secondPort stops a download port found for the old panel from
            // being paired with a port found for the new one. On the last panel the click does
            // nothing.
            if (this.currentPanelToSetup < this.totalNumberOfPanelsToManage)
            {
                firstPort = secondPort = 0;
                IncrementPanelCount();
                this.label_PanelNumber.Text = this.currentPanelToSetup.ToString();
                this.deviceNotification.Start();
                this.Update();
            }
        }

        /// <summary>
        /// Event handler for skip to previous panel button click event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event information</param>
        private void button_SkipToPrev_Click(object sender, EventArgs e)
        {
            // Same reset as Next, so partial two-port progress never carries over to another
            // panel. On panel 1 the click does nothing.
            if (this.currentPanelToSetup > 1)
            {
                firstPort = secondPort = 0;
                DecrementPanelCount();
                this.label_PanelNumber.Text = this.currentPanelToSetup.ToString();
                this.deviceNotification.Start();
                this.Update();
            }
        }

        /// <summary>
        /// Event driven handler for the panel connect timer to flasg visible panel connect label
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event information</param>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // With the 1000 ms interval, the panel number shows for one second and is blank for
            // the next. The Enabled check makes a tick that arrives after the timer was stopped
            // leave the label alone.
            try
            {
                UIHelper.InvokeOnUIifRequired(this, (MethodInvoker)(
                    () => {
                        if ((this.currentPanelToSetup > 0) && ((System.Timers.Timer)sender).Enabled)
                        {
                            if (this.currentlyVisible)
                            {
                                this.currentlyVisible = false;
                                this.label_PanelNumber.Text = "";
                            }
                            else
                            {
                                this.currentlyVisible = true;
                                this.label_PanelNumber.Text = this.currentPanelToSetup.ToString();
                            }
                        }
                    }));
            }
            catch (Exception ex)
            {
                this.UpdateStatus(ex.Message);
            }
        }

        /// <summary>
        /// Event driven handler for the enabled timer displaying the connect device for panel
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event information</param>
        private void timer_DisplayPanelConnect_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Example: with PortDiagTimeout at 60, a tick 61 seconds after the last reset opens
            // the timeout prompt, and a tick at 60 seconds does not.
            try
            {
                UIHelper.InvokeOnUIifRequired(this, (MethodInvoker)(
                    () =>
                    {
                        if (((System.Timers.Timer)sender).Enabled && !IsDeviceConnectionTimeUnderLimit())
                            NotifyUserOfExpiredTime();
                    }));
            }
            catch (Exception ex)
            {
                this.UpdateStatus("timer_DisplayPanelConnect: " + ex.Message);
            }
        }

        /// <summary>
        /// Each entry is copied into a new PortValues, so later changes made through the data
        /// manager's map do not reach the snapshot.
        /// </summary>
        private void SaveOriginalSetting()
        {
            originalPortMapValues.Clear();
            foreach (KeyValuePair<int, PortValues> entry in portDataManager.PanelPortMap)
            {
                originalPortMapValues[entry.Key] = new PortValues();
                originalPortMapValues[entry.Key].PortAtStart = entry.Value.PortAtStart;
                originalPortMapValues[entry.Key].PortAfterPowerCycle = entry.Value.PortAfterPowerCycle;
                originalPortMapValues[entry.Key].PortPhysicalAddress = entry.Value.PortPhysicalAddress;
            }

            originalDetectionInstanceCheckboxState = this.checkBox_PhysicalAddressMode.Checked;
        }

        /// <summary>
        /// Writes back the start and after-power-cycle ports of each saved panel. Restoring the
        /// checkbox raises its handler when the value changes, which also restores the detection
        /// mode.
        /// </summary>
        private void RecallOriginalSetting()
        {
            foreach (KeyValuePair<int, PortValues> entry in originalPortMapValues)
                portDataManager.AddPanelPort(entry.Key, entry.Value.PortAtStart, entry.Value.PortAfterPowerCycle, true);

            checkBox_PhysicalAddressMode.Checked = originalDetectionInstanceCheckboxState;
        }

        /// <summary>
        /// Saves to the loaded station file unless another path is given. A good save is applied
        /// and becomes the new snapshot. A save that fails because of a duplicate port keeps the
        /// edits so the user can correct them; any other failure reverts to the snapshot.
        /// </summary>
        public bool UpdateAndSave(string stationConfigfile = null)
        {
            if (stationConfigfile == null)
                stationConfigfile = this.qmsctStationSetup.Filename;

            if (portDataManager.SaveData(stationConfigfile, totalNumberOfPanelsToManage))
            {
                ApplyCurrentSetting();
                SaveOriginalSetting();
                return true;
            }
            else
            {
                if (portDataManager.DuplicatePortExists == true)
                {
                    portDataManager.DuplicatePortExists = false;
                    return false;
                }

                RecallOriginalSetting();
                return false;
            }
        }

        /// <summary>
        /// Passes the data manager's generated apply data to the OnApply subscribers.
        /// </summary>
        public void ApplyCurrentSetting()
        {
            OnApply(portDataManager.GeneratePortApplyData);
        }

        public void SaveCurrentSettings()
        {
            this.UpdateAndSave();
        }

        /// <summary>
        /// Setup The Environment with additional information for QSPR  - pass;  qsprProgrammer.AdditionalInformation 
        /// And call qsprInterface.run;
        /// </summary>
        private void StartUnitProgrammer()
        {
            // The programmer is built only while qsprProgrammer is null, so a second Start during
            // a tree run starts nothing new. Any error, including a missing file or configuration,
            // is shown and the run is ended.
            string testTreePath = IDENTIFY_DEVICE_TEST_TREE_FILENAME;
            try
            {
                if (File.Exists(testTreePath) == false)
                {
                    throw new Exception("File " + testTreePath + " does not exists! Therefore can not continue with Setup Process");
                }

                if (null == qsprProgrammer)
                {
                    QSPRUnitProgrammer.QSPRUnitProgrammerSetup programmerSetup = new QSPRUnitProgrammer.QSPRUnitProgrammerSetup();
                    if ((null == this.qmsctStationSetup) || (null == this.qmsctProductSetup))
                    {
                        throw new Exception("Setup object is not assigned; therefore, can not create and run qspr");
                    }
                    programmerSetup.displayDebugMessagesFromQSPR = true;
                    programmerSetup.Position = 100;
                    programmerSetup.BasePortNumber = 1600;
                    programmerSetup.ConnectDelayMs = qmsctProductSetup.ConnectDelayMs;
                    programmerSetup.ConnectTries = qmsctProductSetup.ConnectTries;
                    programmerSetup.QSPRExecutablePath = qmsctProductSetup.QSPRExecutablePath;
                    programmerSetup.ShowQSPRStartStopMessages = qmsctProductSetup.ShowQSPRStartStopMessages;
                    programmerSetup.testTreepath = testTreePath;
                    programmerSetup.testTreeTimeoutSeconds = qmsctProductSetup.TestTreeTimeoutSeconds;
                    programmerSetup.killQsprImmediatelyAfterTimeout = this.qmsctProductSetup.KillQSPRImmediatelyOnTimeout;
                    programmerSetup.StartAllTestServerAtInitialization = false;
                    programmerSetup.backGroundColor = this.BackColor;

                    // Now Run the QSPR right now;
                    qsprProgrammer = new QSPRUnitProgrammer(programmerSetup);
                    // PORT_CANDIDATES starts out empty; ExecuteTest later places the detected
                    // ports in AdditionalInformation before each tree run.
                    Dictionary<string, string> globalVbles = new Dictionary<string, string>() { { "PORT_CANDIDATES", "" } };
                    qsprProgrammer.GlobalVbles = globalVbles;
                    // All handlers are attached before StartQSPR, so the started event and early
                    // status messages reach this control.
                    qsprProgrammer.OnSetStatus += new EventHandler<TextEventArgs>(this.qsprProgrammer_OnSetStatus);
                    qsprProgrammer.OnDisplayStatus += new EventHandler<TextEventArgs>(this.qsprProgrammer_OnDisplayStatus);

                    qsprProgrammer.OnReceiveConnectedPortInfo += new QSPRUnitProgrammer.ReceivedConnectedPortInfo(this.qsprProgrammer_OnReceiveConnectedPortInfo);
                    qsprProgrammer.OnDone += new ProgrammingComplete(qsprProgrammer_OnDone);
                    qsprProgrammer.OnQSPRStarted += new EventHandler(qsprProgrammer_OnQSPRStarted);
                    qsprProgrammer.StartQSPR();
                    this.Focus();
                    this.BringToFront();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                PortSetupProcessCompleted();
            }
        }

        /// <summary>
        /// Once the QSPR Started Event is received, move on to start the port detection process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qsprProgrammer_OnQSPRStarted(object sender, EventArgs e)
        {
            // The tree path joins the common detection start here, so both modes share the same
            // GUI state and counter handling.
            this.StartDeviceSetupProcess();
        }

        /// <summary>
        /// Device Setup process for device identification and port setup
        /// </summary>
        private void StartDeviceSetupProcess()
        {
            // Clears partial two-port results, selects the current panel in the grid, turns manual
            // editing off and locks it so keystrokes cannot change the grid during detection, and
            // only then starts listening for devices.
            ResetStateNonTreeState();
            this.setupCompleted = false;
            this.enableRadioButtons(false);
            this.portDataManager.SelectPanel(currentPanelToSetup);
            this.timer_DisplayPanelConnect.Enabled = true;
            this.EnablePrevNextAbortButtons(true);
            this.button_Start.Enabled = false;
            this.checkBox_ManualPortSetup.Checked = false;
            this.checkBox_ManualPortSetup.Enabled = false;
            this.label_PanelNumber.Text = this.currentPanelToSetup.ToString();
            this.deviceNotification.Start();

            if (OnDeviceSetupInProgress != null)
                OnDeviceSetupInProgress(true);
        }

        /// <summary>
        /// Device Detected notification handler
        /// Sets up the EnvData and calls the QSPR to Run in the QSPR thread.
        /// </summary>
        /// <param name="onPorts">Ports where device is found</param>
        public void ExecuteTest(string onPorts)
        {
            // Runs on the UI thread. The old PORT_CANDIDATES entry is removed before the new one
            // is added, so the tree sees only the ports from this connection.
            try
            {
                UIHelper.InvokeOnUIifRequired(this, (MethodInvoker)(
                      () =>
                      {
                          //  Clear out any existing port value and pass the string with new candidate ports
                          qsprProgrammer.AdditionalInformation.Remove("PORT_CANDIDATES");
                          qsprProgrammer.AdditionalInformation.Add("PORT_CANDIDATES", onPorts);
                          qsprProgrammer.ProgramUnit("NA");
                      }));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// This event is raised once the test tree query status of the device is available
        /// 
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="testResult"></param>
        /// <param name="resultMessage"></param>
        void qsprProgrammer_OnDone(string serialNumber, TestResult testResult, string resultMessage)
        {
            try
            {
                UIHelper.InvokeOnUIifRequired(this, (MethodInvoker)(
                      () =>
                      {
                          if (TestResult.Failed == testResult)
                          {
                              string message = "";
                              message = "Test Failed! would you like to Continue?";
                              bool stillContinue = GetUserInputYesNo(message, "Test Failed");
                              if (stillContinue)
                              {
                                  IncrementPanelCountWithCheck();
                                  deviceNotification.Start(); //Start the Device Notification
                              }
                              else
                              {
                                  qsprProgrammer.AbortTree();
                                  PortSetupProcessCompleted();
                              }
                          }
                          else if (TestResult.Passed == testResult)
                          {
                              if (portReceived.Length > 0)
                              {
                                  if (twoPortSolution == false)
                                  {
                                      // Convert.ToInt16 throws on text that is not a number or is
                                      // above 32767.
                                      portDataManager.AddPanelPort(this.currentPanelToSetup, (int)Convert.ToInt16(portReceived));
                                      DeviceUpdatedForCurrentPanel();
                                  }
                                  else
                                  {
                                      String[] ports = this.portReceived.Split(new char[] { ',' });
                                      if (ports.Length == 2)
                                      {
                                          portDataManager.AddPanelPort(this.currentPanelToSetup, (int)Convert.ToInt16(ports[0]), (int)Convert.ToInt16(ports[1]));
                                          DeviceUpdatedForCurrentPanel();
                                      }
                                      else
                                      {
                                          MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgFailedToGetDualPorts + " " + portReceived);
                                      }
                                  }
                              }
                              else
                              {
                                  MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgFailedToGetPortNum + " " + portReceived);
                              }
                          }
                      }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Receive connected port info from test tree query status
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="portName"></param>
        /// <param name="portValue"></param>
        void qsprProgrammer_OnReceiveConnectedPortInfo(object obj, string portName, string portValue)
        {
            try
            {
                if (0 == portName.CompareTo("CONNECTED_PORT_INFO"))
                    portReceived = portValue;
                if (0 == portName.CompareTo(COMPORT_AT_START))
                    portReceived = comportAtStart = portValue;
                if (0 == portName.CompareTo(COMPORT_AFTER_POWERCYCLE))
                    comportAfterPowerCycle = portValue;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Common method to add a registry entry IgnoreHWSerNum{vid}{pid} with value 1 in HKLM/System/CurrentControlSet/Control/UsbFlags/
        /// </summary>
        /// <param name="vid"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool SetupVidPidRegistryEntry(string vid, string pid)
        {
            // Writes IgnoreHWSerNum followed by the VID and PID, for example
            // IgnoreHWSerNum1234ABCD, which tells Windows to ignore hardware serial numbers for
            // that device type. Returns true only when the value was newly written; a value that
            // already exists or a missing key gives false. Writing under HKLM needs administrator
            // rights, and any failure shows a message and returns false.
            try
            {
                RegistryKey subKey = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Control\\UsbFlags\\", true);
                if (subKey != null)
                {
                    if (subKey.GetValue("IgnoreHWSerNum" + vid + pid) == null)
                    {
                        subKey.SetValue("IgnoreHWSerNum" + vid + pid, new byte[] { 0x01 }, RegistryValueKind.Binary);
                        return true;
                    }
                }
            }
            catch
            {
                // permission problems etc..
                MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgAddRegistryKeyFailed);
            }
            return false;
        }


        /// <summary>
        /// Retrieve the VID/PID of a device based on the provided
        /// COM port.
        /// </summary>
        /// <param name="virtualPort"></param>
        /// <param name="vid"></param>
        /// <param name="pid"></param>
        public void getVidPidFromRegistry(int virtualPort, out string vid, out string pid)
        {
            vid = "";
            pid = "";

            RegistryKey rkParent = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB");
            if (rkParent == null)
                return;

            foreach (string VID_PID in rkParent.GetSubKeyNames())
            {
                if ((VID_PID.Contains("&MI_") == true) && (VID_PID.Contains("&MI_00") == false))
                    continue;

                RegistryKey rkVID_PID = rkParent.OpenSubKey(VID_PID);
                foreach (string optionalSerialNumber in rkVID_PID.GetSubKeyNames())
                {
                    RegistryKey rkTemp = rkVID_PID.OpenSubKey(optionalSerialNumber);
                    RegistryKey deviceParamaters = rkTemp.OpenSubKey("Device Parameters");
                    if (deviceParamaters != null)
                    {
                        string comPort = (string)deviceParamaters.GetValue("PortName");
                        if ((comPort != null) && (comPort.Length > 3) && (Convert.ToInt32(comPort.Substring(3)) == virtualPort))
                        {
                            string[] substrings = VID_PID.Split(new char[] { '&' });
                            vid = substrings[0].Remove(0, 4);
                            pid = substrings[1].Remove(0, 4);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supporting function to make the device on the given port ignore its hardware serial number.
        /// </summary>
        /// <param name="virtualPort"></param>
        public void IgnoreAddressFromDevice(int virtualPort)
        {
            string vid;
            string pid = "";

            this.getVidPidFromRegistry(virtualPort, out vid, out pid);
            this.SetupVidPidRegistryEntry(vid, pid);
        }

        private void qsprProgrammer_OnDisplayStatus(object sender, TextEventArgs e)
        {
            UpdateStatus("OnDisplay Status: " + e.Text);
        }

        /// <summary>
        /// Non-empty status text is also passed on to panel listeners, tagged with the panel being
        /// set up when the text arrives.
        /// </summary>
        private void qsprProgrammer_OnSetStatus(object sender, TextEventArgs e)
        {
            if ((e.Text.Length > 0) && (null != OnPanelStatusUpdate))
                OnPanelStatusUpdate(currentPanelToSetup, e.Text);

            UpdateStatus("OnSetStatus: " + e.Text);
        }

        private void enableRadioButtons(bool enable)
        {
            this.radioButton_TwoPortSetup.Enabled = enable;
            this.radioButton_SinglePortSetup.Enabled = enable;
        }

        /// <summary>
        /// Can be called from any thread, since the update is marshalled to the UI. Each message is
        /// preceded by a line break, and the caret moves to the end so the newest line scrolls into
        /// view.
        /// </summary>
        public void UpdateStatus(string status)
        {
            try
            {
                UIHelper.InvokeOnUIifRequired(this, (MethodInvoker)(
                    () =>
                    {
                        string temp = this.textBox_Status.Text;
                        temp += "\r\n" + status;
                        this.textBox_Status.Text = temp;
                        this.textBox_Status.SelectionStart = this.textBox_Status.TextLength;
                        this.textBox_Status.ScrollToCaret();
                    }));
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        public void ClearStatus()
        {
            try
            {
                UIHelper.InvokeOnUIifRequired(this, (MethodInvoker)(
                    () =>
                    {
                        this.textBox_Status.Text = "";
                        this.textBox_Status.SelectionStart = this.textBox_Status.TextLength;
                        this.textBox_Status.ScrollToCaret();
                    }));
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Returns true when the panel count differs from the loaded station mapping. Panel keys
        /// are 1-based and index PortMapping at key - 1, so panel 1 is compared with
        /// PortMapping[0]. The after-power-cycle port counts only in two-port mode.
        /// </summary>
        public bool HasGUIBeenModified()
        {
            if (this.portDataManager.PanelPortMap.Count != this.qmsctStationSetup.PortMapping.Length)
            {
                return true;
            }

            foreach (KeyValuePair<int, PortValues> entry in this.portDataManager.PanelPortMap)
            {
                if (entry.Value.PortAtStart != this.qmsctStationSetup.PortMapping[entry.Key - 1].COMPortAtStart)
                {
                    return true;
                }

                if (this.radioButton_TwoPortSetup.Checked && (entry.Value.PortAfterPowerCycle != this.qmsctStationSetup.PortMapping[entry.Key - 1].COMPortAfterPowerCycle))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Acts only on a switch away from two-port mode. If the user declines, two-port is checked
        /// again; its handler then sees twoPortSolution still true and does nothing, so the prompts
        /// do not loop.
        /// </summary>
        private void radioButton_SinglePortSetup_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)(sender);
            if (button.Checked && this.twoPortSolution == true)
            {
                if (GetUserInputYesNo(MultiLanguageManger.CommonResource.BoxMsgSecondPortLost, MultiLanguageManger.CommonResource.BoxTittleSecondPortLost))
                {
                    SetSinglePortSolution();

                    if (checkBox_ManualPortSetup.Checked == false)
                        comboBox_PortDetectionKeyWord.Enabled = true;
                }
                else
                {
                    this.radioButton_TwoPortSetup.Checked = true; // Recalll
                }
            }
        }

        /// <summary>
        /// Acts only on a switch away from single-port mode. With manual setup off, the user must
        /// confirm; declining checks single-port again, whose handler sees twoPortSolution false
        /// and does nothing. With manual setup on, the mode changes with no prompt.
        /// </summary>
        private void radioButton_TwoPortSetup_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)(sender);
            if (button.Checked && this.twoPortSolution == false)
            {
                if (checkBox_ManualPortSetup.Checked == false)
                {
                    if (GetUserInputYesNo("Physical address data will be lost! Would you like to continue?", "Data Loss!"))
                    {
                        SetDualPortSolution();
                        comboBox_PortDetectionKeyWord.Enabled = true;
                    }
                    else
                        this.radioButton_SinglePortSetup.Checked = true; // Recalll
                }
                else
                {
                    SetDualPortSolution();
                }
            }
        }

        /// <summary>
        /// Updates the local flag, the stored setting (true means single port) and the grid layout
        /// together, so the three stay in step.
        /// </summary>
        private void SetSinglePortSolution()
        {
            this.twoPortSolution = false;
            QmsctSettings.SetPortSetupOption(true);
            this.portDataManager.SetSinglePortOption();
        }

        private void SetDualPortSolution()
        {
            this.twoPortSolution = true;
            QmsctSettings.SetPortSetupOption(false);
            this.portDataManager.SetDualPortOption();
        }

        /// <summary>
        /// Checked selects DETECT_OBTAIN_PORT_SPECIAL_ACTION and unchecked selects
        /// DETECT_QPST_DIAG_SERIAL; the data manager is told the same value.
        /// </summary>
        private void SetPhyAddrModeOption(bool isPhyAddrModeOptionChecked)
        {
            if (isPhyAddrModeOptionChecked)
                this.detectionInstance = DetectionInstance.DETECT_OBTAIN_PORT_SPECIAL_ACTION;
            else
                this.detectionInstance = DetectionInstance.DETECT_QPST_DIAG_SERIAL;
            this.portDataManager.SetPhyAddrModeOption(detectionInstance);
        }

        /// <summary>
        /// Next, Previous and Abort are enabled only while a run is active.
        /// </summary>
        public void EnablePrevNextAbortButtons(bool enable)
        {
            this.button_SkipToNext.Enabled = enable;
            this.button_SkipToPrev.Enabled = enable;
            this.button_AbortSetupProcess.Enabled = enable;
        }


        /// <summary>
        /// Is used by other class ConfigUISwtImpl to enable and disable the previous and next panel button 
        /// </summary>
        /// <param name="enable"></param>
        public void EnablePrevNextButton(bool enable)
        {
            this.button_SkipToNext.Enabled = enable;
            this.button_SkipToPrev.Enabled = enable;
        }


        /// <summary>
        /// Used the by other class to retreive total no of port
        /// </summary>
        public int TotalNumberOfPorts()
        {
            return (portDataManager.PortCount());
        }

        private bool IsSinglePortSetupMode()
        {
            return (this.radioButton_SinglePortSetup.Checked);
        }

        /// <summary>
        /// Modal box owned by this control; any answer other than Yes returns false.
        /// </summary>
        private bool GetUserInputYesNo(string message, string caption)
        {
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            // Displays the MessageBox.
            result = MessageBox.Show(this, message, caption, buttons);
            if (result == System.Windows.Forms.DialogResult.Yes)
                return true;

            return false;
        }

        /// <summary>
        /// Non Test Tree execution of the port deteciton method.
        /// Used strings instead of serialports as the Serialport connection consumed a lot of time and in addition not 
        /// all the devices were compatible with the detection algorithm
        /// </summary>
        /// <param name="onPorts">Ports where device is found (integer difference)</param>
        private void NonTreeExecution(String onPorts)
        {
            try
            {
                // Detection is paused and the configured stabilization time passes before WMI is
                // queried.
                PauseDeviceSetupProcess();
                Thread.Sleep(QmsctSettings.DeviceManager_Stabilization_Timeout());
                UIHelper.InvokeOnUIifRequired(this, (MethodInvoker)(
                () =>
                {
                    // The lock keeps the two-port progress fields consistent if two notifications
                    // reach this block at once.
                    lock (notificationLock)
                    {
                        UpdateStatus(string.Format("Port Info Received: {0}", onPorts));
                        if (twoPortSolution == true)
                        {
                            if (firstPort == 0)
                            {
                                // First Download Port
                                if (IsItCorrectPort(onPorts, EMERGENCY_DOWNLOAD_KEY))
                                {
                                    this.firstPort = (int)Convert.ToInt16(onPorts);
                                    UpdateStatus(string.Format("E Download Port detected to be {0}", firstPort));
                                    IgnoreAddressFromDevice(this.firstPort);
                                }
                                else
                                {
                                    MessageBox.Show(string.Format(MultiLanguageManger.CommonResource.BoxMsgEDLPortNotFound, EMERGENCY_DOWNLOAD_KEY, onPorts));
                                    firstPort = 0;
                                    secondPort = 0;
                                }
                            }
                            else if (secondPort == 0)
                            {
                                // Second Diag Port
                                String[] ports = onPorts.Split(new char[] { ',' });

                                bool found = false;
                                foreach (string port in ports)
                                {
                                    if (IsItCorrectPort(port, DIAGNOSTIC_DOWNLOAD_KEY))
                                    {
                                        this.secondPort = (int)Convert.ToInt16(port);
                                        UpdateStatus(string.Format("Diagnostic ({0}) Port detected to be {1}", DIAGNOSTIC_DOWNLOAD_KEY, secondPort));
                                        found = true;
                                        break;
                                    }
                                }

                                if (found == true)
                                {
                                    this.portDataManager.AddPanelPort(this.currentPanelToSetup, this.firstPort, this.secondPort);
                                    DeviceUpdatedForCurrentPanel(false);
                                    firstPort = 0;
                                    secondPort = 0;
                                }
                                else
                                {
                                    MessageBox.Show(string.Format(MultiLanguageManger.CommonResource.BoxMsgDiagPortNotFound, DIAGNOSTIC_DOWNLOAD_KEY));
                                }
                            }
                        }
                        else
                        {
                            string[] ports = onPorts.Split(new char[] { ',' });
                            int diagport = 0;
                            string diagPortString = Convert.ToString(comboBox_PortDetectionKeyWord.SelectedItem);
                            // Example: "SwUpgrade (KEY)" becomes "(KEY)" and then "KEY": Substring
                            // starts at 1 and takes LastIndexOf(")") - 1 characters.
                            diagPortString = diagPortString.Substring(diagPortString.IndexOf("("));
                            diagPortString = diagPortString.Substring(1, diagPortString.LastIndexOf(")") - 1);
                            foreach (string port in ports)
                            {
                                if (IsItCorrectPort(port, diagPortString))
                                {
                                    diagport = (int)Convert.ToInt16(port);
                                    this.portDataManager.AddPanelPort(this.currentPanelToSetup, diagport);
                                    UpdateStatus(string.Format("Diagnostic Port detected to be {0}", diagport));
                                    // The panel is recorded and the counter moved on first, and
                                    // the registry entry for the port is written afterwards below.
                                    DeviceUpdatedForCurrentPanel(false);
                                    break;
                                }
                            }

                            if (diagport == 0)
                            {
                                MessageBox.Show(string.Format(MultiLanguageManger.CommonResource.BoxMsgConfigDiagPortFailed, diagPortString, onPorts));
                            }
                            else
                            {
                                IgnoreAddressFromDevice(diagport); //Hide the Port Address
                            }
                        }
                    }
                }));
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            finally
            {
                // Runs even after an error, so detection resumes unless the run ended while this
                // notification was being handled.
                ResumeDeviceSetupProcess();
            }
        }

        /// <summary>
        /// Resetting the start time here keeps the wait for the connection out of the next timeout
        /// measure; resume resets it again.
        /// </summary>
        private void PauseDeviceSetupProcess()
        {
            this.ResetDeviceConnectionTime();
            this.timer_DeviceConnectTimeoutNotification.Enabled = false;
            this.deviceNotification.Stop();
        }

        private void ResumeDeviceSetupProcess()
        {
            if(setupCompleted == false)
            {
                this.ResetDeviceConnectionTime();
                this.deviceNotification.Start();
                this.timer_DeviceConnectTimeoutNotification.Enabled = true;
            }
        }

        /// <summary>
        /// Queries the WMI class and property named in the settings. It returns true for the first
        /// object whose text contains both "COM" plus the port and the key. Query errors are shown
        /// and count as no match.
        /// </summary>
        private bool IsItCorrectPort(string strPort, string key)
        {
            string COMPort = "COM" + strPort;

            try
            {
                string WmiDeviceFindClass = "";
                string WmiDeviceFindSearch = "";

                WmiDeviceFindClass = QmsctSettings.WmiDeviceFindClass();
                WmiDeviceFindSearch = QmsctSettings.WmiDeviceFindSearch();

                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM " + WmiDeviceFindClass);
                string description = "";
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    description = (string)queryObj[WmiDeviceFindSearch];
                    if ((description != null) && description.Contains(COMPort) && description.Contains(key))
                    {
                        return true;
                    }
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            return false;
        }

        private void ResetStateNonTreeState()
        {
            this.firstPort = 0;
            this.secondPort = 0;
        }

        /// <summary>
        /// A Monitor can be re-entered by the thread that already holds it, so on the UI thread it
        /// is the flag that stops another tick from opening a second prompt while one is shown. No
        /// ends the run; Yes asks for the device and resumes with a fresh start time.
        /// </summary>
        private void NotifyUserOfExpiredTime()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockUserNotification, ref lockTaken);
                if (timeExpiredMessageBeenDisplayed == false)
                {
                    timeExpiredMessageBeenDisplayed = true;
                    this.PauseDeviceSetupProcess();

                    if (GetUserInputYesNo(MultiLanguageManger.CommonResource.BoxMsgTimeExpired, MultiLanguageManger.CommonResource.BoxTittleTimeExpired) == false)
                    {
                        PortSetupProcessCompleted();
                    }
                    else
                    {
                        MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgConnectDevice);
                        ResumeDeviceSetupProcess();
                    }
                    timeExpiredMessageBeenDisplayed = false;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(lockUserNotification);
            }
        }

        private void ResetDeviceConnectionTime()
        {
            this.startTime = DateTime.Now;
        }

        /// <summary>
        /// The comparison is strict: with a limit of 30, 30 elapsed seconds still count as under
        /// the limit and 31 do not.
        /// </summary>
        private bool IsDeviceConnectionTimeUnderLimit()
        {
            bool bRtn = true;
            int timeoutLimit = QmsctSettings.PortDiagTimeout();
            int elapsedSeconds = GetTimePassedInSeconds();
            if (elapsedSeconds > timeoutLimit)
            {
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// Fractions are dropped, so 4.9 seconds becomes 4. A start time in the future, for example
        /// after the clock was set back, gives 0.
        /// </summary>
        private int GetTimePassedInSeconds()
        {
            DateTime current = DateTime.Now;
            TimeSpan interval = current.Subtract(this.startTime);

            if (interval.TotalSeconds > 0)
            {
                return (int)interval.TotalSeconds;
            }
            return 0;
        }

        /// <summary>
        /// Column 0 holds the panel number and cannot be edited; the row index plus 1 gives the
        /// 1-based panel. Only digits and backspace (8) act. Example: a cell holding 12 becomes 125
        /// after a 5 in the same cell, then 12 after a backspace. Backspace on a single digit gives
        /// 0. A first digit in a newly selected cell replaces the old value.
        /// </summary>
        private void dataGridView_PanelPortMap_KeyPress(object sender, KeyPressEventArgs e)
        {
            int colClicked = 0;
            int rowClicked = 0;
            int port = 0;

            colClicked = this.dataGridView_PanelPortMap.CurrentCellAddress.X;
            rowClicked = this.dataGridView_PanelPortMap.CurrentCellAddress.Y + 1;
            if (!(char.IsNumber(e.KeyChar) || (e.KeyChar == 8)))
                return;

            if ((colClicked != 0) && (checkBox_ManualPortSetup.Checked))
            {
                string oldPort = "";
                if (colClicked == 1)
                    oldPort = this.portDataManager.PanelPortMap[rowClicked].PortAtStart.ToString();
                else if (colClicked == 2)
                    oldPort = this.portDataManager.PanelPortMap[rowClicked].PortAfterPowerCycle.ToString();

                if (e.KeyChar == 8)
                {
                    if ((oldPort.Length > 1) && (workingOnSameCell == true))
                        port = Convert.ToInt32(oldPort.Substring(0, oldPort.Length - 1));
                    else
                        port = 0;
                }
                else
                {
                    if (workingOnSameCell == true)
                        port = Convert.ToInt32(oldPort + e.KeyChar.ToString());
                    else
                        port = Convert.ToInt32(e.KeyChar.ToString());

                    // Example: 25 followed by 7 gives 257, which is refused. workingOnSameCell is
                    // cleared, so the next digit starts a new value.
                    if (port > 256)
                    {
                        MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgMaxPortValue + " " + 256.ToString() + ".");
                        this.workingOnSameCell = false;
                        return;
                    }
                }

                // Column 1 sets the start port. Column 2 sets the after-power-cycle port and
                // passes the existing start port so it is kept.
                if (colClicked == 1)
                    portDataManager.AddPanelPort(rowClicked, port, false);
                else if (colClicked == 2)
                    portDataManager.AddPanelPort(rowClicked, portDataManager.PanelPortMap[rowClicked].PortAtStart, port, false);

                // Selecting the cell again keeps the focus on the cell being typed into after the
                // data manager has updated the grid.
                setSelectedDataGridViewCell(rowClicked, colClicked);
                workingOnSameCell = true;
            }
        }


        /// <summary>
        /// Any selection change ends appending, so typing in another cell starts a fresh value.
        /// </summary>
        private void dataGridView_PanelPortMap_SelectionChanged(object sender, EventArgs e)
        {
            workingOnSameCell = false;
        }

        /// <summary>
        /// Manual setup turns off automatic detection: Start and the keyword list are disabled.
        /// Unchecking it enables Start, and the keyword list only in single-port mode, the only
        /// mode that reads it.
        /// </summary>
        private void OncheckBox_ManualPortSetup_CheckedChanged()
        {
            if (this.checkBox_ManualPortSetup.Checked)
            {
                comboBox_PortDetectionKeyWord.Enabled = false;
                button_Start.Enabled = false;
            }
            else
            {
                if(this.radioButton_SinglePortSetup.Checked)
                    comboBox_PortDetectionKeyWord.Enabled = true;
                button_Start.Enabled = true;
            }
        }

        private void checkBox_ManualPortSetup_CheckedChanged(object sender, EventArgs e)
        {
            OncheckBox_ManualPortSetup_CheckedChanged();
        }

        /// <summary>
        /// Checking single-port raises its handler, which in two-port mode asks the user. Only if
        /// they agree does twoPortSolution become false, so physical address mode can take effect
        /// and lock the manual and port-mode controls. Otherwise the box unchecks itself, and that
        /// nested call restores the normal mode.
        /// </summary>
        private void OncheckBox_PhysicalAddressMode_CheckedChanged()
        {
            if (checkBox_PhysicalAddressMode.Checked)
            {
                checkBox_ManualPortSetup.Checked = false;
                this.radioButton_SinglePortSetup.Checked = true;
                if (twoPortSolution == false)
                {
                    checkBox_ManualPortSetup.Enabled = false;
                    this.radioButton_SinglePortSetup.Enabled = false;
                    this.radioButton_TwoPortSetup.Enabled = false;
                    SetPhyAddrModeOption(checkBox_PhysicalAddressMode.Checked);
                }
                else
                    checkBox_PhysicalAddressMode.Checked = false;
            }
            else
            {
                checkBox_ManualPortSetup.Enabled = true;
                this.radioButton_SinglePortSetup.Enabled = true;
                this.radioButton_TwoPortSetup.Enabled = true;
                SetPhyAddrModeOption(checkBox_PhysicalAddressMode.Checked);
            }
        }

        private void checkBox_PhysicalAddressMode_CheckedChanged(object sender, EventArgs e)
        {
            OncheckBox_PhysicalAddressMode_CheckedChanged();
        }

        /// <summary>
        /// Turns the 1-based panel row into the grid's 0-based row index.
        /// </summary>
        private void setSelectedDataGridViewCell(int row, int column)
        {
            dataGridView_PanelPortMap.CurrentCell = dataGridView_PanelPortMap[column, row - 1];
            dataGridView_PanelPortMap.CurrentCell.Selected = true;
        }

        /// <summary>
        /// Copies the current language resources into every caption.
        /// </summary>
        public void UpdateLanguage()
        {
            groupBox_StartProcess.Text = MultiLanguageManger.CommonResource.GroupBox_StartProcess;
            button_Start.Text = MultiLanguageManger.CommonResource.Button_Start;
            button_AbortSetupProcess.Text = MultiLanguageManger.CommonResource.Button_AbortSetupProcess;

            groupBox_SkipToPanel.Text = MultiLanguageManger.CommonResource.GroupBox_SkipToPanel;
            button_SkipToPrev.Text = MultiLanguageManger.CommonResource.Button_SkipToPrev;
            button_SkipToNext.Text = MultiLanguageManger.CommonResource.Button_SkipToNext;

            groupBox_PortSetupOptions.Text = MultiLanguageManger.CommonResource.GroupBox_PortSetupOptions;
            radioButton_SinglePortSetup.Text = MultiLanguageManger.CommonResource.RadioButton_SinglePortSetup;
            radioButton_TwoPortSetup.Text = MultiLanguageManger.CommonResource.RadioButton_TwoPortSetup;
            checkBox_ManualPortSetup.Text = MultiLanguageManger.CommonResource.CheckBox_ManualPortSetup;
            checkBox_PhysicalAddressMode.Text = MultiLanguageManger.CommonResource.CheckBox_PhyAddrMode;
            labelPortDetectionKeyWord.Text = MultiLanguageManger.CommonResource.LabelPortDetectionKeyWord;

            groupBox_Ports.Text = MultiLanguageManger.CommonResource.GroupBox_Ports;
            groupBox_Process.Text = MultiLanguageManger.CommonResource.GroupBox_Process;
            groupBox_Status.Text = MultiLanguageManger.CommonResource.GroupBox_Status;
        }

        #region Dispose and Initialize Component
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (null != this.qsprProgrammer)
            {
                this.qsprProgrammer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid is read-only and users cannot add rows, so port values change
        /// only through the KeyPress handler and the data manager. Single-port is the radio button
        /// checked at design time.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label_PanelNumber = new System.Windows.Forms.Label();
            this.groupBox_Ports = new System.Windows.Forms.GroupBox();
            this.dataGridView_PanelPortMap = new System.Windows.Forms.DataGridView();
            this.groupBox_Process = new System.Windows.Forms.GroupBox();
            this.groupBox_OptionsContainer = new System.Windows.Forms.GroupBox();
            this.groupBox_PortSetupOptions = new System.Windows.Forms.GroupBox();
            this.checkBox_PhysicalAddressMode = new System.Windows.Forms.CheckBox();
            this.comboBox_PortDetectionKeyWord = new System.Windows.Forms.ComboBox();
            this.labelPortDetectionKeyWord = new System.Windows.Forms.Label();
            this.checkBox_ManualPortSetup = new System.Windows.Forms.CheckBox();
            this.radioButton_TwoPortSetup = new System.Windows.Forms.RadioButton();
            this.radioButton_SinglePortSetup = new System.Windows.Forms.RadioButton();
            this.groupBox_StartProcess = new System.Windows.Forms.GroupBox();
            this.button_AbortSetupProcess = new System.Windows.Forms.Button();
            this.button_Start = new System.Windows.Forms.Button();
            this.groupBox_SkipToPanel = new System.Windows.Forms.GroupBox();
            this.button_SkipToPrev = new System.Windows.Forms.Button();
            this.button_SkipToNext = new System.Windows.Forms.Button();
            this.textBox_Status = new System.Windows.Forms.TextBox();
            this.groupBox_Status = new System.Windows.Forms.GroupBox();
            this.groupBox_Ports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PanelPortMap)).BeginInit();
            this.groupBox_Process.SuspendLayout();
            this.groupBox_OptionsContainer.SuspendLayout();
            this.groupBox_PortSetupOptions.SuspendLayout();
            this.groupBox_StartProcess.SuspendLayout();
            this.groupBox_SkipToPanel.SuspendLayout();
            this.groupBox_Status.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_PanelNumber
            // 
            this.label_PanelNumber.AutoSize = true;
            this.label_PanelNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_PanelNumber.Location = new System.Drawing.Point(748, -5);
            this.label_PanelNumber.Name = "label_PanelNumber";
            this.label_PanelNumber.Size = new System.Drawing.Size(0, 54);
            this.label_PanelNumber.TabIndex = 5;
            // 
            // groupBox_Ports
            // 
            this.groupBox_Ports.Controls.Add(this.dataGridView_PanelPortMap);
            this.groupBox_Ports.Location = new System.Drawing.Point(3, 22);
            this.groupBox_Ports.Name = "groupBox_Ports";
            this.groupBox_Ports.Size = new System.Drawing.Size(291, 239);
            this.groupBox_Ports.TabIndex = 19;
            this.groupBox_Ports.TabStop = false;
            this.groupBox_Ports.Text = "Ports";
            // 
            // dataGridView_PanelPortMap
            // 
            this.dataGridView_PanelPortMap.AllowUserToAddRows = false;
            this.dataGridView_PanelPortMap.AllowUserToResizeColumns = false;
            this.dataGridView_PanelPortMap.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            this.dataGridView_PanelPortMap.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_PanelPortMap.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_PanelPortMap.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_PanelPortMap.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_PanelPortMap.Location = new System.Drawing.Point(15, 19);
            this.dataGridView_PanelPortMap.Name = "dataGridView_PanelPortMap";
            this.dataGridView_PanelPortMap.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_PanelPortMap.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_PanelPortMap.RowHeadersVisible = false;
            this.dataGridView_PanelPortMap.Size = new System.Drawing.Size(255, 200);
            this.dataGridView_PanelPortMap.TabIndex = 19;
            this.dataGridView_PanelPortMap.SelectionChanged += new System.EventHandler(this.dataGridView_PanelPortMap_SelectionChanged);
            this.dataGridView_PanelPortMap.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView_PanelPortMap_KeyPress);
            // 
            // groupBox_Process
            // 
            this.groupBox_Process.Controls.Add(this.groupBox_OptionsContainer);
            this.groupBox_Process.Location = new System.Drawing.Point(326, 22);
            this.groupBox_Process.Name = "groupBox_Process";
            this.groupBox_Process.Size = new System.Drawing.Size(416, 239);
            this.groupBox_Process.TabIndex = 20;
            this.groupBox_Process.TabStop = false;
            this.groupBox_Process.Text = "Process";
            // 
            // groupBox_OptionsContainer
            // 
            this.groupBox_OptionsContainer.Controls.Add(this.groupBox_PortSetupOptions);
            this.groupBox_OptionsContainer.Controls.Add(this.groupBox_StartProcess);
            this.groupBox_OptionsContainer.Controls.Add(this.groupBox_SkipToPanel);
            this.groupBox_OptionsContainer.Location = new System.Drawing.Point(6, 19);
            this.groupBox_OptionsContainer.Name = "groupBox_OptionsContainer";
            this.groupBox_OptionsContainer.Size = new System.Drawing.Size(395, 210);
            this.groupBox_OptionsContainer.TabIndex = 16;
            this.groupBox_OptionsContainer.TabStop = false;
            // 
            // groupBox_PortSetupOptions
            // 
            this.groupBox_PortSetupOptions.Controls.Add(this.checkBox_PhysicalAddressMode);
            this.groupBox_PortSetupOptions.Controls.Add(this.comboBox_PortDetectionKeyWord);
            this.groupBox_PortSetupOptions.Controls.Add(this.labelPortDetectionKeyWord);
            this.groupBox_PortSetupOptions.Controls.Add(this.checkBox_ManualPortSetup);
            this.groupBox_PortSetupOptions.Controls.Add(this.radioButton_TwoPortSetup);
            this.groupBox_PortSetupOptions.Controls.Add(this.radioButton_SinglePortSetup);
            this.groupBox_PortSetupOptions.Location = new System.Drawing.Point(9, 122);
            this.groupBox_PortSetupOptions.Name = "groupBox_PortSetupOptions";
            this.groupBox_PortSetupOptions.Size = new System.Drawing.Size(380, 82);
            this.groupBox_PortSetupOptions.TabIndex = 12;
            this.groupBox_PortSetupOptions.TabStop = false;
            this.groupBox_PortSetupOptions.Text = "Port Setup Options";
            // 
            // checkBox_PhysicalAddressMode
            // 
            this.checkBox_PhysicalAddressMode.AutoSize = true;
            this.checkBox_PhysicalAddressMode.Location = new System.Drawing.Point(291, 20);
            this.checkBox_PhysicalAddressMode.Name = "checkBox_PhysicalAddressMode";
            this.checkBox_PhysicalAddressMode.Size = new System.Drawing.Size(72, 30);
            this.checkBox_PhysicalAddressMode.TabIndex = 8;
            this.checkBox_PhysicalAddressMode.Text = "Phy Addr \nMode";
            this.checkBox_PhysicalAddressMode.UseVisualStyleBackColor = true;
            this.checkBox_PhysicalAddressMode.CheckedChanged += new System.EventHandler(this.checkBox_PhysicalAddressMode_CheckedChanged);
            // 
            // comboBox_PortDetectionKeyWord
            // 
            this.comboBox_PortDetectionKeyWord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PortDetectionKeyWord.FormattingEnabled = true;
            this.comboBox_PortDetectionKeyWord.Location = new System.Drawing.Point(191, 57);
            this.comboBox_PortDetectionKeyWord.MaxDropDownItems = 2;
            this.comboBox_PortDetectionKeyWord.Name = "comboBox_PortDetectionKeyWord";
            this.comboBox_PortDetectionKeyWord.Size = new System.Drawing.Size(151, 21);
            this.comboBox_PortDetectionKeyWord.TabIndex = 7;
            // 
            // labelPortDetectionKeyWord
            // 
            this.labelPortDetectionKeyWord.AutoSize = true;
            this.labelPortDetectionKeyWord.Location = new System.Drawing.Point(6, 60);
            this.labelPortDetectionKeyWord.Name = "labelPortDetectionKeyWord";
            this.labelPortDetectionKeyWord.Size = new System.Drawing.Size(128, 13);
            this.labelPortDetectionKeyWord.TabIndex = 6;
            this.labelPortDetectionKeyWord.Text = "Port Detection Key Word:";
            // 
            // checkBox_ManualPortSetup
            // 
            this.checkBox_ManualPortSetup.AutoSize = true;
            this.checkBox_ManualPortSetup.Location = new System.Drawing.Point(191, 20);
            this.checkBox_ManualPortSetup.Name = "checkBox_ManualPortSetup";
            this.checkBox_ManualPortSetup.Size = new System.Drawing.Size(64, 30);
            this.checkBox_ManualPortSetup.TabIndex = 5;
            this.checkBox_ManualPortSetup.Text = "Manual \nSetup";
            this.checkBox_ManualPortSetup.UseVisualStyleBackColor = true;
            this.checkBox_ManualPortSetup.CheckedChanged += new System.EventHandler(this.checkBox_ManualPortSetup_CheckedChanged);
            // 
            // radioButton_TwoPortSetup
            // 
            this.radioButton_TwoPortSetup.AutoSize = true;
            this.radioButton_TwoPortSetup.Location = new System.Drawing.Point(97, 19);
            this.radioButton_TwoPortSetup.Name = "radioButton_TwoPortSetup";
            this.radioButton_TwoPortSetup.Size = new System.Drawing.Size(56, 30);
            this.radioButton_TwoPortSetup.TabIndex = 4;
            this.radioButton_TwoPortSetup.Text = "2 Port \nSetup";
            this.radioButton_TwoPortSetup.UseVisualStyleBackColor = true;
            this.radioButton_TwoPortSetup.CheckedChanged += new System.EventHandler(this.radioButton_TwoPortSetup_CheckedChanged);
            // 
            // radioButton_SinglePortSetup
            // 
            this.radioButton_SinglePortSetup.AutoSize = true;
            this.radioButton_SinglePortSetup.Checked = true;
            this.radioButton_SinglePortSetup.Location = new System.Drawing.Point(6, 19);
            this.radioButton_SinglePortSetup.Name = "radioButton_SinglePortSetup";
            this.radioButton_SinglePortSetup.Size = new System.Drawing.Size(56, 30);
            this.radioButton_SinglePortSetup.TabIndex = 3;
            this.radioButton_SinglePortSetup.TabStop = true;
            this.radioButton_SinglePortSetup.Text = "1 Port \nSetup";
            this.radioButton_SinglePortSetup.UseVisualStyleBackColor = true;
            this.radioButton_SinglePortSetup.CheckedChanged += new System.EventHandler(this.radioButton_SinglePortSetup_CheckedChanged);
            // 
            // groupBox_StartProcess
            // 
            this.groupBox_StartProcess.Controls.Add(this.button_AbortSetupProcess);
            this.groupBox_StartProcess.Controls.Add(this.button_Start);
            this.groupBox_StartProcess.Location = new System.Drawing.Point(9, 10);
            this.groupBox_StartProcess.Name = "groupBox_StartProcess";
            this.groupBox_StartProcess.Size = new System.Drawing.Size(381, 49);
            this.groupBox_StartProcess.TabIndex = 12;
            this.groupBox_StartProcess.TabStop = false;
            this.groupBox_StartProcess.Text = "SetupProcess";
            // 
            // button_AbortSetupProcess
            // 
            this.button_AbortSetupProcess.Location = new System.Drawing.Point(191, 19);
            this.button_AbortSetupProcess.Name = "button_AbortSetupProcess";
            this.button_AbortSetupProcess.Size = new System.Drawing.Size(124, 23);
            this.button_AbortSetupProcess.TabIndex = 13;
            this.button_AbortSetupProcess.Text = "Abort Setup Process";
            this.button_AbortSetupProcess.UseVisualStyleBackColor = true;
            this.button_AbortSetupProcess.Click += new System.EventHandler(this.button_AbortSetupProcess_Click);
            // 
            // button_Start
            // 
            this.button_Start.Location = new System.Drawing.Point(6, 19);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(147, 23);
            this.button_Start.TabIndex = 4;
            this.button_Start.Text = "Start Setup Process";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // groupBox_SkipToPanel
            // 
            this.groupBox_SkipToPanel.Controls.Add(this.button_SkipToPrev);
            this.groupBox_SkipToPanel.Controls.Add(this.button_SkipToNext);
            this.groupBox_SkipToPanel.Location = new System.Drawing.Point(9, 65);
            this.groupBox_SkipToPanel.Name = "groupBox_SkipToPanel";
            this.groupBox_SkipToPanel.Size = new System.Drawing.Size(381, 50);
            this.groupBox_SkipToPanel.TabIndex = 9;
            this.groupBox_SkipToPanel.TabStop = false;
            this.groupBox_SkipToPanel.Text = "Select Panel";
            // 
            // button_SkipToPrev
            // 
            this.button_SkipToPrev.Location = new System.Drawing.Point(6, 19);
            this.button_SkipToPrev.Name = "button_SkipToPrev";
            this.button_SkipToPrev.Size = new System.Drawing.Size(147, 23);
            this.button_SkipToPrev.TabIndex = 6;
            this.button_SkipToPrev.Text = "Previous Panel";
            this.button_SkipToPrev.UseVisualStyleBackColor = true;
            this.button_SkipToPrev.Click += new System.EventHandler(this.button_SkipToPrev_Click);
            // 
            // button_SkipToNext
            // 
            this.button_SkipToNext.Location = new System.Drawing.Point(191, 19);
            this.button_SkipToNext.Name = "button_SkipToNext";
            this.button_SkipToNext.Size = new System.Drawing.Size(124, 23);
            this.button_SkipToNext.TabIndex = 2;
            this.button_SkipToNext.Text = "Next Panel";
            this.button_SkipToNext.UseVisualStyleBackColor = true;
            this.button_SkipToNext.Click += new System.EventHandler(this.button_SkipToNext_Click);
            // 
            // textBox_Status
            // 
            this.textBox_Status.Location = new System.Drawing.Point(6, 19);
            this.textBox_Status.Multiline = true;
            this.textBox_Status.Name = "textBox_Status";
            this.textBox_Status.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_Status.Size = new System.Drawing.Size(188, 210);
            this.textBox_Status.TabIndex = 15;
            // 
            // groupBox_Status
            // 
            this.groupBox_Status.Controls.Add(this.textBox_Status);
            this.groupBox_Status.Location = new System.Drawing.Point(757, 22);
            this.groupBox_Status.Name = "groupBox_Status";
            this.groupBox_Status.Size = new System.Drawing.Size(200, 239);
            this.groupBox_Status.TabIndex = 21;
            this.groupBox_Status.TabStop = false;
            this.groupBox_Status.Text = "Status";
            // 
            // DeviceSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_Status);
            this.Controls.Add(this.groupBox_Process);
            this.Controls.Add(this.groupBox_Ports);
            this.Controls.Add(this.label_PanelNumber);
            this.Name = "DeviceSetup";
            this.Size = new System.Drawing.Size(996, 270);
            this.groupBox_Ports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PanelPortMap)).EndInit();
            this.groupBox_Process.ResumeLayout(false);
            this.groupBox_OptionsContainer.ResumeLayout(false);
            this.groupBox_PortSetupOptions.ResumeLayout(false);
            this.groupBox_PortSetupOptions.PerformLayout();
            this.groupBox_StartProcess.ResumeLayout(false);
            this.groupBox_SkipToPanel.ResumeLayout(false);
            this.groupBox_Status.ResumeLayout(false);
            this.groupBox_Status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_PanelNumber;
        private System.Windows.Forms.GroupBox groupBox_Ports;
        private System.Windows.Forms.DataGridView dataGridView_PanelPortMap;
        private System.Windows.Forms.GroupBox groupBox_Process;
        private System.Windows.Forms.GroupBox groupBox_OptionsContainer;
        private System.Windows.Forms.GroupBox groupBox_PortSetupOptions;
        private System.Windows.Forms.CheckBox checkBox_PhysicalAddressMode;
        private System.Windows.Forms.ComboBox comboBox_PortDetectionKeyWord;
        private System.Windows.Forms.Label labelPortDetectionKeyWord;
        private System.Windows.Forms.CheckBox checkBox_ManualPortSetup;
        private System.Windows.Forms.RadioButton radioButton_TwoPortSetup;
        private System.Windows.Forms.RadioButton radioButton_SinglePortSetup;
        private System.Windows.Forms.GroupBox groupBox_StartProcess;
        private System.Windows.Forms.Button button_AbortSetupProcess;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.GroupBox groupBox_SkipToPanel;
        private System.Windows.Forms.Button button_SkipToPrev;
        private System.Windows.Forms.Button button_SkipToNext;
        private System.Windows.Forms.TextBox textBox_Status;
        private System.Windows.Forms.GroupBox groupBox_Status;
        #endregion

    }
}
