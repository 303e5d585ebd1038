/*
 * Mirrors test-run progress onto named panels of an Infragistics status bar. HandleTestMessage is
 * the entry point: it switches on the message type and drives the text properties, the progress
 * count and the elapsed-time flag. Each text property keeps a backing field and writes the same
 * text to its panel when set. NoOfTests starts a run's progress, OnTestDone advances it, and
 * OnAllTestsDone pushes it to 100% before resetting the bar. Elapsed times are computed on each
 * read from start times stored by the handler, and read "00:00" while no run is active.
 */
using System;
using RALNOZA.QsprCommon;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QTMInterface;
using QsprMiscShared.Utilities;
using Infragistics.Win.UltraWinStatusBar;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    ///     QTMStatusBar
    /// </summary>
    public class QTMStatusBar
    {
        private const string DEFAULT_DEBUG_MSG = "Debug Messages Appear here";
        private string strTestMsg = "No tests running...";
        private string strLoopMsg = "";
        private string strUnitMsg = "";
        private string strDebugMsg = "";
        private string strPluginMsg = "";
        /// <summary>
        /// Count of finished tests in the current run, compared against the progress bar's Maximum
        /// in OnTestDone and reset to zero by NoOfTests.
        /// </summary>
        private int iTotalTestsSoFar;
        /// <summary>
        /// Planned number of tests for the run, used as the progress bar's Maximum.
        /// </summary>
        private int iMax;
        /// <summary>
        /// Start of the current run or unit, restamped by OnStartOfDebugTesting and OnUnitStart and
        /// read by ElapsedTime.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        /// <summary>
        /// Set from the OnTestStart message's parameter and read by CurrentTestElapsedTime.
        /// </summary>
        private DateTime currTestStartTime;
        /// <summary>
        /// Gates both elapsed-time properties; set on run or unit start and cleared on run or unit
        /// end.
        /// </summary>
        private bool showElapsedTime;
        private UltraStatusBar statusBar;
        private QSPRMainWindow mainWindow;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="statusBar"></param>
        /// <param name="window"></param>
        public QTMStatusBar(UltraStatusBar statusBar, QSPRMainWindow window)
        {
            iTotalTestsSoFar = 0;
            this.statusBar = statusBar;
            mainWindow = window;
        }

        /// <summary>
        ///     TestMessage
        /// </summary>
        public string TestMessage
        {
            get
            {
                return strTestMsg;
            }

            set
            {
                strTestMsg = value;
                statusBar.Panels["testName"].Text = strTestMsg;
            }
        }

        /// <summary>
        /// ElapsedTime
        /// </summary>
        public string ElapsedTime
        {
            get
            {
                // Between runs a fixed "00:00" is returned instead of time since the last start.
                if (!showElapsedTime)
                {
                    return "00:00";
                }

                return GetElapsedTime(startTime);
            }

            set
            {
            }
        }

        /// <summary>
        /// CurrentTestElapsedTime
        /// </summary>
        public string CurrentTestElapsedTime
        {
            get
            {
                if (!showElapsedTime)
                {
                    return "00:00";
                }
                return GetElapsedTime(currTestStartTime);
            }
            set
            {
            }
        }

        /// <summary>
        /// GetElapsedTime
        /// </summary>
        private string GetElapsedTime(DateTime startingTime)
        {
            // The format depends on the span's size: 2 days 3 hours gives "2.03:00:00", 1h 5m 3s
            // gives "01:05:03" and 4m 7s gives "04:07".
            TimeSpan elapsedTime = DateTime.Now - startingTime;
            string elapsedTimeString = "";

            if (elapsedTime.Days > 0)
            {
                elapsedTimeString = (elapsedTime.ToString(@"d\.hh\:mm\:ss"));
            }
            else if (elapsedTime.Hours > 0)
            {
                elapsedTimeString = (elapsedTime.ToString(@"hh\:mm\:ss"));
            }
            else
            {
                elapsedTimeString = (elapsedTime.ToString(@"mm\:ss"));
            }

            return elapsedTimeString;
        }

        /// <summary>
        ///     DebugMessage
        /// </summary>
        public string DebugMessage
        {
            get
            {
                return strDebugMsg;
            }

            set
            {
                strDebugMsg = value;
                statusBar.Panels["debug"].Text = strDebugMsg;
            }
        }

        /// <summary>
        ///     LoopMessage
        /// </summary>
        public string LoopMessage
        {
            get
            {
                return strLoopMsg;
            }

            set
            {
                strLoopMsg = value;
                statusBar.Panels["loop"].Text = strLoopMsg;
            }
        }

        /// <summary>
        /// PluginMessage
        /// </summary>
        public string PluginMessage
        {
            get
            {
                return strPluginMsg;
            }

            set
            {
                strPluginMsg = value;
                statusBar.Panels["PluginStatus"].Text = strPluginMsg;
            }
        }

        /// <summary>
        ///     UnitMessage
        /// </summary>
        public string UnitMessage
        {
            get
            {
                return strUnitMsg;
            }

            set
            {
                strUnitMsg = value;
                statusBar.Panels["unitName"].Text = strUnitMsg;
            }
        }

        /// <summary>
        ///     NoOfTests
        /// </summary>
        public int NoOfTests
        {
            get
            {
                return iMax;
            }

            set
            {
                // Setting a new total resets the finished count, the percentage text and the bar
                // value, so a new run starts at 0%.
                this.iMax = value;
                this.iTotalTestsSoFar = 0;
                ProgressBarInfo progress = statusBar.Panels["Progress"].ProgressBarInfo;
                statusBar.Panels["Progress"].Text = "0%";
                progress.Maximum = iMax;
                progress.Value = 0;
                // Only a positive total shows the panel; zero leaves visibility unchanged, which
                // is why OnAllTestsDone hides the panel itself.
                if (iMax > 0)
                {
                    statusBar.Panels["Progress"].Visible = true;
                }

                // Starting or resetting a run also clears the debug panel and its backing field.
                DebugMessage = "";
            }
        }

        /// <summary>
        ///     OnAllTestsDone
        /// </summary>
        public void OnAllTestsDone()
        {
            try
            {
                // One short of the total, so the increment in OnTestDone lands exactly on iMax and
                // the bar shows 100% even if results were missed: with iMax 10 and 4 done, the
                // count becomes 9, then 10, giving "100%".
                iTotalTestsSoFar = iMax - 1;
                OnTestDone();
                statusBar.Panels["loop"].Text = "";
                statusBar.Panels["debug"].Text = "";
                statusBar.Panels["Progress"].Text = "0%";
                TestMessage = "No tests running...";
                // This has to follow OnTestDone, since it zeroes the count and the maximum that
                // the final percentage is computed from.
                NoOfTests = 0;
                statusBar.Panels["Progress"].Visible = false;
                // Any exception in this sequence is swallowed, leaving the remaining reset steps
                // undone.
                PluginMessage = "";
            }
            catch
            {
            }
        }

        /// <summary>
        ///     OnTestDone
        /// </summary>
        public void OnTestDone()
        {
            // The count advances before the try, so it still increases when panel access throws.
            iTotalTestsSoFar++;
            try
            {
                ProgressBarInfo progress = statusBar.Panels["Progress"].ProgressBarInfo;
                // Results beyond the planned maximum leave the bar at its last value; with a
                // maximum of 0 this check fails, so no division by zero occurs.
                if (progress.Maximum >= iTotalTestsSoFar)
                {
                    progress.Value = iTotalTestsSoFar;
                    // Integer division truncates the percentage: 3 of 8 gives 300 / 8 = 37%.
                    statusBar.Panels["Progress"].Text = string.Format("{0}%", (int)(100 * iTotalTestsSoFar / progress.Maximum));
                }

                // The panel is written directly rather than through TestMessage, so strTestMsg
                // keeps the finished test's name.
                statusBar.Panels["testName"].Text = "";//Status bar will not be updated after the test is finished.
            }
            catch (Exception e)
            {
                string message = e.Message;
            }
        }

        /// <summary>
        ///     HandleTestRunnerMessages
        /// </summary>
        /// <param name="strMsg"></param>
        public void HandleTestMessage(TestMsgType msgType, string strMsg, string testIndex, TestResult Result, object Param, string serialNumber)
        {
            try
            {
                // Handle messages based on message Type
                switch (msgType)
                {
                    case TestMsgType.PauseSchedulerStart:
                        TestMessage = "Tree is paused";
                        break;

                    case TestMsgType.OnStartOfDebugTesting:
                        // Param must be a boxed int; any other type throws InvalidCastException,
                        // which the catch below traces.
                        NoOfTests = (int)Param;

                        // Show elapsedtime
                        this.startTime = DateTime.Now;
                        showElapsedTime = true;
                        break;

                    case TestMsgType.OnEndOfDebugTesting:
                        // Hide the elapsedtime
                        showElapsedTime = false;
                        OnAllTestsDone();
                        break;

                    case TestMsgType.OnUnitStart:
                        // Show elapsedtime
                        showElapsedTime = true;
                        this.startTime = DateTime.Now;
                        UnitMessage = strMsg;
                        // For a unit start, Param is a PhoneStart, and its count becomes the run's
                        // test total.
                        var test = (PhoneStart)Param;
                        NoOfTests = (int)test.count;
                        break;
                    case TestMsgType.OnUnitEnd:
                        // Hide the elapsedtime
                        showElapsedTime = false;
                        UnitMessage = strMsg;
                        OnAllTestsDone();
                        break;


                    case TestMsgType.OnLoopStart:
                        LoopMessage = GlobalStatus.LoopDetails;
                        break;

                    case TestMsgType.LoopSame:
                        LoopMessage = GlobalStatus.LoopDetails;
                        break;
                    
                    case TestMsgType.OnTestStart:
                        TestMessage = strMsg;
                        LoopMessage = GlobalStatus.LoopDetails;
                        // Param must be a boxed DateTime here; CurrentTestElapsedTime measures
                        // from it.
                        this.currTestStartTime = (DateTime)Param;
                        break;
                    
                    case TestMsgType.OnTestResult:
                        // A result puts the serial number in the unit panel and then advances the
                        // progress bar by one.
                        UnitMessage = serialNumber;
                        OnTestDone();
                        break;
                    
                    case TestMsgType.OnDebugMsg:
                        DebugMessage = strMsg;
                        break;
                    
                    case TestMsgType.RunningTestDone:
                        OnAllTestsDone();
                        break;
                    
                    case TestMsgType.ResultMessage:
                        UnitMessage = strMsg;
                        break;
                    
                    // These message types leave the status bar unchanged.
                    case TestMsgType.TimeoutOccurred:
                        break;
                    case TestMsgType.TestMessage:
                        break;

                    case TestMsgType.Error:
                        break;

                    case TestMsgType.ErrorNoReboot:
                        break;
                    
                    case TestMsgType.OnAbort:
                        UnitMessage = strMsg;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are traced as errors with this object's string as the source, and the
                // bar keeps whatever was set before the failure.
                TraceMessage.Write(ToString(), "OnTestMessages " + ex.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        ///     Clear
        /// </summary>
        public void Clear()
        {
            // Writing the loop and debug panels directly leaves strLoopMsg and strDebugMsg holding
            // their old values; the progress count and elapsed-time flag are also untouched.
            statusBar.Panels["loop"].Text = "";
            statusBar.Panels["debug"].Text = "";
            statusBar.Panels["Progress"].Visible = false;
            // This reset text begins with a space, unlike the one OnAllTestsDone writes.
            TestMessage = " No tests running...";
            UnitMessage = "";
        }
    }
}
