// Written for the build: Form1, ConfigPanelCollection and Scheduler are built on ConfigPanel, which
// the first commit lacks. One station slot: a TestPanel view, the slot's expected ports, its unit
// programmer and its yield statistics.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using RALNOZA.QUATETRA;
using Talvavan.GUI.Controls;

namespace RALNOZA.QMSCT
{
    public class ConfigPanel : UserControl
    {
        public delegate void ModifyXttTimeout(string timeout);
        public delegate void ZoomSelect(bool isSelected, int panelNumber);
        public delegate void UnitConnected(object obj, bool connected);
        public delegate void ExecutionCompleted(object obj);

        public event ModifyXttTimeout OnModifyXttTimeout;
        public event ZoomSelect OnZoomSelect;
        public event UnitConnected OnUnitConnected;
        public event ExecutionCompleted OnExecutionCompleted;

        public QSPRUnitProgrammer qsprProgrammer;
        public bool uutConnected;

        private TestPanel testPanel = new TestPanel();
        private PanelStat panelStat = new PanelStat();
        private ContextMenuStrip contextMenu = new ContextMenuStrip();
        private bool runRoundRobinScheduling;
        private bool testRunning;
        private bool testCompleted;

        public ConfigPanel()
        {
            testPanel.Dock = DockStyle.Fill;
            testPanel.OnSerialNumberEntered += testPanel_OnSerialNumberEntered;
            testPanel.OnStopButtonPressed += testPanel_OnStopButtonPressed;
            testPanel.OnZoomSelect += (isSelected, panelNumber) => { if (OnZoomSelect != null) OnZoomSelect(isSelected, panelNumber); };
            this.Controls.Add(testPanel);
            contextMenu.Items.Add("Show QSPR", null, (s, e) => ShowQspr());
            contextMenu.Items.Add("Hide QSPR", null, (s, e) => HideQspr());
            testPanel.ContextMenuStrip = contextMenu;
        }

        public TestPanel TestPanel { get { return testPanel; } }
        public RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger.Language CurrentLanguage { get; set; }
        public DetectionInstance DetectionInstanceValue { get; set; }
        public string ExpectedPhysicalAddress { get; set; }
        public int ExpectedCOMPortAtStart { get; set; }
        public int ExpectedCOMPortAfterPowerCycle { get; set; }
        public bool SNProvidedByTestTree { get; set; }
        public string WaitingForInfoTag { get; set; } = "Serial Number";
        public bool TestRunning { get { return testRunning; } }
        public bool TestCompleted { get { return testCompleted; } }
        public bool UUTConnected { get { return uutConnected; } }

        public int PanelNumber
        {
            get { return testPanel.PanelNumber; }
            set { testPanel.PanelNumber = value; }
        }

        public bool ReadOnly
        {
            get { return testPanel.ReadOnly; }
            set { testPanel.ReadOnly = value; }
        }

        public string Title
        {
            get { return testPanel.TextStatus; }
            set { testPanel.TextStatus = value; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; testPanel.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; testPanel.ForeColor = value; }
        }

        public void UpdateAnimations(uint counter)
        {
            testPanel.UpdateAnimations(counter);
        }

        public void UpdateTestPanelLanguage()
        {
            testPanel.UpdateLanguage();
        }

        public void CreateUnitProgrammer(int basePortNumber, int connectDelayMs, int connectTries, string qsprExecutablePath,
            bool showQSPRStartStopMessages, string testTreeTitle, string testTreePath, int testTreeTimeoutSeconds,
            string binaryImageFolderPath, bool killQSPRImmediatelyOnTimeout, bool getSerialNumberFromQSPR,
            bool startQSPRAtStartOfQMSCT, bool showDebugMessagesFromQSPR, Dictionary<string, string> globalVbles,
            bool runRoundRobinScheduling)
        {
            QSPRUnitProgrammer.QSPRUnitProgrammerSetup setup = new QSPRUnitProgrammer.QSPRUnitProgrammerSetup();
            setup.Position = PanelNumber;
            setup.BasePortNumber = basePortNumber + PanelNumber;
            setup.backGroundColor = BackColor;
            setup.killQsprImmediatelyAfterTimeout = killQSPRImmediatelyOnTimeout;
            setup.RunWithOutSN = getSerialNumberFromQSPR;
            setup.StartAllTestServerAtInitialization = startQSPRAtStartOfQMSCT;
            this.runRoundRobinScheduling = runRoundRobinScheduling;
            SNProvidedByTestTree = getSerialNumberFromQSPR;
            qsprProgrammer = new QSPRUnitProgrammer(setup);
            qsprProgrammer.OnDone += qsprProgrammer_OnDone;
            qsprProgrammer.OnSetStatus += (s, e) => UIHelper.InvokeOnUIifRequired(this, () => testPanel.TextStatus = e.Text);
            qsprProgrammer.OnDisplayStatus += (s, e) => UIHelper.InvokeOnUIifRequired(this, () => testPanel.WriteLine(e.Text));
            qsprProgrammer.OnReceiveNumTests += (s, e) => UIHelper.InvokeOnUIifRequired(this, () => testPanel.SetEstimatedNumberOfTests(e.Data));
            qsprProgrammer.OnReceiveSN += (s, e) => UIHelper.InvokeOnUIifRequired(this, () => testPanel.TextSerialNumber = e.Text);
            qsprProgrammer.OnModifyXttTimeout += (s, timeout) => { if (OnModifyXttTimeout != null) OnModifyXttTimeout(timeout); };
            EditUnitProgrammer(ExpectedCOMPortAtStart, ExpectedCOMPortAfterPowerCycle,
                string.IsNullOrEmpty(binaryImageFolderPath) && globalVbles.ContainsKey("BINARY_IMAGE_FOLDER_PATH") ? globalVbles["BINARY_IMAGE_FOLDER_PATH"] : binaryImageFolderPath,
                qsprExecutablePath, testTreeTimeoutSeconds, startQSPRAtStartOfQMSCT, testTreeTitle, showDebugMessagesFromQSPR,
                connectDelayMs, connectTries, testTreePath, globalVbles);
            setup.ShowQSPRStartStopMessages = showQSPRStartStopMessages;
            if (startQSPRAtStartOfQMSCT)
            {
                try { qsprProgrammer.StartQSPR(); }
                catch (Exception ex) { testPanel.WriteLine(ex.Message); }
            }
        }

        public void EditUnitProgrammer(int comPortAtStart, int comPortAfterPowerCycle, string binaryImageFolderPath,
            string qsprExecutablePath, int testTreeTimeoutSeconds, bool startQSPRAtStartOfQMSCT, string testTreeTitle,
            bool showDebugMessagesFromQSPR, int connectDelayMs, int connectTries, string testTreePath,
            Dictionary<string, string> globalVbles)
        {
            QSPRUnitProgrammer.QSPRUnitProgrammerSetup setup = qsprProgrammer.QsprUnitProgrammerSetup;
            setup.QSPRExecutablePath = qsprExecutablePath;
            setup.testTreeTimeoutSeconds = testTreeTimeoutSeconds;
            setup.StartAllTestServerAtInitialization = startQSPRAtStartOfQMSCT;
            setup.testTreeTitle = testTreeTitle;
            setup.displayDebugMessagesFromQSPR = showDebugMessagesFromQSPR;
            setup.ConnectDelayMs = connectDelayMs;
            setup.ConnectTries = connectTries;
            setup.testTreepath = testTreePath;
            qsprProgrammer.CurrentTestTreeTimeoutSeconds = testTreeTimeoutSeconds;
            qsprProgrammer.COMPortAtStart = comPortAtStart;
            qsprProgrammer.COMPortAfterPowerCycle = comPortAfterPowerCycle;
            qsprProgrammer.BinaryImageFolderPath = binaryImageFolderPath;
            qsprProgrammer.GlobalVbles = globalVbles;
        }

        public bool UnitProgrammerExists()
        {
            return qsprProgrammer != null;
        }

        /// <summary>
        /// A unit came to or left this slot. With the serial number from the test tree (or from
        /// the scheduler's turn) the run starts at once; otherwise the operator is asked to scan.
        /// </summary>
        public void unitDetectorOnChanged(bool connected, int portno)
        {
            UIHelper.InvokeOnUIifRequired(this, () =>
            {
                uutConnected = connected;
                if (connected)
                {
                    testCompleted = false;
                    testPanel.WriteLine("Unit connected on port " + portno);
                    if (runRoundRobinScheduling)
                    {
                        testPanel.UpdateStatus(TestPanel.PanelStatus.Queued);
                    }
                    else if (SNProvidedByTestTree)
                    {
                        StartTest("");
                    }
                    else
                    {
                        testPanel.UpdateStatus(TestPanel.PanelStatus.EnterSerialNumber);
                        testPanel.FocusSerialNumber();
                    }
                }
                else if (!testRunning)
                {
                    testCompleted = false;
                    testPanel.UpdateStatus(TestPanel.PanelStatus.ConnectAUnit);
                }
                if (runRoundRobinScheduling && OnUnitConnected != null)
                {
                    OnUnitConnected(this, connected);
                }
            });
        }

        public bool StartExecutionForRoundRobin()
        {
            if (!uutConnected || testRunning)
                return false;
            UIHelper.InvokeOnUIifRequired(this, () => StartTest(testPanel.TextSerialNumber));
            return true;
        }

        public void UpdateStatusPanelRoundRobin(int queuePosition)
        {
            UIHelper.InvokeOnUIifRequired(this, () => testPanel.UpdateStatus(TestPanel.PanelStatus.Queued, MultiLanguageManger.CommonResource.BtnStatusQueued + " " + queuePosition));
        }

        private void StartTest(string serialNumber)
        {
            if (qsprProgrammer == null || testRunning)
                return;
            testRunning = true;
            panelStat.DeviceStartedExecution();
            testPanel.UpdateStatus(TestPanel.PanelStatus.Running);
            qsprProgrammer.ProgramUnit(serialNumber);
        }

        private void testPanel_OnSerialNumberEntered(string serialNumber, int panelNumber)
        {
            if (uutConnected && !runRoundRobinScheduling)
                StartTest(serialNumber);
        }

        private void testPanel_OnStopButtonPressed(int panelNumber)
        {
            if (qsprProgrammer != null)
                qsprProgrammer.AbortTree();
        }

        private void qsprProgrammer_OnDone(string serialNumber, TestResult testResult, string resultMessage)
        {
            UIHelper.InvokeOnUIifRequired(this, () =>
            {
                testRunning = false;
                testCompleted = true;
                bool passed = testResult == TestResult.Passed;
                panelStat.DeviceCompleted(passed ? PanelStat.TestResult.Passed : PanelStat.TestResult.Failed);
                testPanel.UpdateStatus(passed ? TestPanel.PanelStatus.Passed
                    : testResult == TestResult.Failed ? TestPanel.PanelStatus.Failed : TestPanel.PanelStatus.Aborted,
                    passed ? null : resultMessage);
                testPanel.TestCompleted();
                UpdateStats();
                if (runRoundRobinScheduling && OnExecutionCompleted != null)
                {
                    OnExecutionCompleted(this);
                }
            });
        }

        private void UpdateStats()
        {
            double yield, mins, secs, avgMins, avgSecs, upHours, upMins;
            int passed, failed;
            panelStat.GetYieldStats(out yield, out passed, out failed);
            panelStat.GetTestTime(out mins, out secs);
            panelStat.GetAvgTestTime(out avgMins, out avgSecs);
            panelStat.GetTotalUpTime(out upHours, out upMins);
            testPanel.UpdateStats(yield, passed, failed, mins, secs, avgMins, avgSecs, upHours, upMins);
        }

        public void ShowQspr()
        {
            if (qsprProgrammer != null) qsprProgrammer.ShowQSPR();
        }

        public void HideQspr()
        {
            if (qsprProgrammer != null) qsprProgrammer.HideQSPR();
        }

        public void Security_EnableContextMenu(bool enable)
        {
            contextMenu.Enabled = enable;
        }

        public void SetSerialNumber_ReadOnly()
        {
            testPanel.ReadOnly_TextSerialNumber = true;
        }

        public void ResetLastCompletionTime()
        {
            panelStat.ResetLastCompletionTime();
        }

        public void ResetStationYield()
        {
            panelStat.ResetStats();
            testPanel.ResetStats();
        }
    }
}
