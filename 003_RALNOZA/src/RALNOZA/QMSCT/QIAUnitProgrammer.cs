/*
 * Drives a test plan through an in-process QSPRScheduler. Start creates the scheduler once,
 * reopens the test tree from TechnicalSetup.TestPlanFilePath and pushes GlobalVbles into the
 * scheduler. RunTest then runs that tree, so Start must come first. Scheduler and tree events are
 * forwarded to the base class hooks (SetStatus, TestItemStarted, TestItemDone, ProcessDone,
 * ProcessGlobalVariableModfied). Close unhooks everything and releases both objects, so a later
 * Start rebuilds the scheduler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QSPRSchedulerWrapper;

namespace RALNOZA.QMSCT
{
    public class QIAUnitProgrammer : QSPRUnitProgrammer
    {
        /// <summary>
        /// Created lazily by Start and kept across Starts, then cleared by Close.
        /// </summary>
        private QSPRScheduler qsprScheduler;
        /// <summary>
        /// Replaced on every Start, and its RunTreeDone handler is moved along with it.
        /// </summary>
        private QSPRTestTree qsprTestTree;

        public QIAUnitProgrammer() : base()
        {
            EngineName = "QIA";
        }

        /// <summary>
        /// Only checks that the plan file exists. Any exception from the check, for example from a
        /// malformed path, is reported as an invalid tree instead of being thrown.
        /// </summary>
        public override bool IsTestTreeValid
        {
            get
            {
                try
                {
                    return File.Exists(TechnicalSetup.TestPlanFilePath);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// This engine runs in-process and has no separate process to watch, so the property is
        /// constantly false.
        /// </summary>
        public override bool IsProcessAlive
        {
            get
            {
                return false;
            }
        }

        public override void Start()
        {
            // Builds the scheduler and hooks its events just once; repeated Starts reuse it and
            // its subscriptions.
            if (qsprScheduler == null)
            {
                qsprScheduler = new QSPRScheduler();
                BindToQsprSchedulerEvents();
            }
            // The previous tree's handler is detached before the field is overwritten, so the old
            // tree can no longer call testTree_RunTreeDone.
            if (qsprTestTree != null)
            {
                UnbindQsprTestTreeEvents();
            }
            qsprTestTree = qsprScheduler.OpenXTT(TechnicalSetup.TestPlanFilePath);
            BindToQsprTestTreeEvents();

            // Global variables are set after the tree is opened, and they are set on every Start.
            foreach (KeyValuePair<string, string> vble in GlobalVbles)
            {
                qsprScheduler.SetGlobalVariable(vble.Key, vble.Value);
            }
        }

        /// <summary>
        /// Throws NullReferenceException if Start has not opened a tree.
        /// </summary>
        public override void RunTest()
        {
            qsprTestTree.RunTree();
        }

        /// <summary>
        /// The tree is dropped first. Then the scheduler is closed before its handlers are removed,
        /// and both fields are nulled so Start rebuilds from scratch.
        /// </summary>
        public override void Close()
        {
            if (qsprTestTree != null)
            {
                UnbindQsprTestTreeEvents();
                qsprTestTree = null;
            }

            if (qsprScheduler != null)
            {
                qsprScheduler.Close();
                UnbindQsprSchedulerEvents();
                qsprScheduler = null;
            }
        }

        /// <summary>
        /// Reads ERRORCODE from the scheduler. Any failure, including a null scheduler before Start
        /// or after Close, yields an empty string.
        /// </summary>
        protected override string GetErrorCode()
        {
            string ErrorCode = "";
            try
            {
                qsprScheduler.GetGlobalVariable(CONSTGV.ERROR_CODE, ref ErrorCode);
            }
            catch
            {

            }
            return ErrorCode;
        }
        /// <summary>
        /// Same pattern as GetErrorCode for SUBERRORCODE, with an empty string on any failure.
        /// </summary>
        protected override string GetSubErrorCode()
        {
            string ErrorCode = "";
            try
            {
                qsprScheduler.GetGlobalVariable(CONSTGV.SUB_ERROR_CODE, ref ErrorCode);
            }
            catch
            {

            }
            return ErrorCode;
        }

        #region Events binding methods

        private void BindToQsprSchedulerEvents()
        {
            qsprScheduler.OnDebugMessage += new QSPRScheduler.OnDebugMessageEventHandler(scheduler_OnDebugMessage);
            qsprScheduler.OnGlobalVariableChanged += new QSPRScheduler.OnGlobalVariableChangedEventHandler(scheduler_OnGlobalVariableChanged);
            qsprScheduler.OnTestMessage += new QSPRScheduler.OnTestMessageEventHandler(scheduler_OnTestMessage);
        }

        private void BindToQsprTestTreeEvents()
        {
            qsprTestTree.RunTreeDone += new QSPRTestTree.RunTreeDoneEventHandler(testTree_RunTreeDone);
        }

        private void UnbindQsprSchedulerEvents()
        {
            // A newly constructed delegate still unsubscribes the original, because delegate
            // equality compares the target and the method.
            qsprScheduler.OnDebugMessage -= new QSPRScheduler.OnDebugMessageEventHandler(scheduler_OnDebugMessage);
            qsprScheduler.OnGlobalVariableChanged -= new QSPRScheduler.OnGlobalVariableChangedEventHandler(scheduler_OnGlobalVariableChanged);
            qsprScheduler.OnTestMessage -= new QSPRScheduler.OnTestMessageEventHandler(scheduler_OnTestMessage);
        }

        private void UnbindQsprTestTreeEvents()
        {
            qsprTestTree.RunTreeDone -= new QSPRTestTree.RunTreeDoneEventHandler(testTree_RunTreeDone);
        }

        #endregion Events binding methods

        #region Events handler methods

        void scheduler_OnGlobalVariableChanged(string gvName, string gvValue)
        {
            ProcessGlobalVariableModfied(gvName, gvValue);
        }

        void scheduler_OnDebugMessage(string strWin, string strText, int traceLevel, bool NoEndOfLine)
        {
            SetStatus(strWin, strText, traceLevel);
        }

        /// <summary>
        /// messageType is cast to TestMsgTypes, and values outside the four handled cases are
        /// silently ignored.
        /// </summary>
        void scheduler_OnTestMessage(int messageType, QSPRTestMessage messageData)
        {
            switch ((TestMsgTypes)messageType)
            {
                case TestMsgTypes.Run_Tests_Start:
                    {
                        DateTime unitStartTime = DateTime.Now;
                        if (GenericSetup.ShowStartStopMessages)
                            AppendToLog("Test tree started at " + unitStartTime.ToString());
                        DisplayStatus("Test tree started" + unitStartTime.ToString());
                    }
                    break;

                case TestMsgTypes.Run_Tests_End:
                    {
                        // Enum.Parse requires testResult to name a TestResult member, such as
                        // "Passed", or to be a number. Otherwise it throws ArgumentException
                        // inside the event handler.
                        string errorCode = messageData.GetValue("ErrorCode");
                        string testResult = messageData.GetValue("TestResult");
                        TestResult res = (TestResult)Enum.Parse(typeof(TestResult), testResult);
                        if (GenericSetup.ShowStartStopMessages)
                            AppendToLog("Test tree ended at " + DateTime.Now.ToString());
                        DisplayStatus("Test tree ended at " + DateTime.Now.ToString());
                        // Reports the tree-level outcome through the same ProcessDone used by
                        // testTree_RunTreeDone.
                        ProcessDone(res);
                    }
                    break;

                case TestMsgTypes.Test_Start:
                    {
                        string testName = messageData.GetValue("TestName");
                        if (GenericSetup.ShowStartStopMessages)
                            AppendToLog("Run: " + testName);
                        TestItemStarted(testName);
                    }
                    break;

                case TestMsgTypes.Test_End:
                    {
                        string testName = messageData.GetValue("TestName");
                        string resultString = messageData.GetValue("TestResult");
                        // Same parsing rule as Run_Tests_End. Only Passed is logged as PASS; every
                        // other result, including Exception, is logged as FAIL.
                        TestResult TestResult = (TestResult)Enum.Parse(typeof(TestResult), resultString);
                        string Status = (TestResult == TestResult.Passed) ? "PASS" : "FAIL";

                        if (GenericSetup.ShowStartStopMessages)
                            AppendToLog(Status + ": " + testName);
                        TestItemDone(testName, TestResult);
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps the boolean outcome to Passed or Failed and hands it to ProcessDone.
        /// </summary>
        void testTree_RunTreeDone(bool treePassed)
        {
            if (GenericSetup.ShowStartStopMessages)
                AppendToLog("Test done");

            if (!treePassed)
            {
                ProcessDone(TestResult.Failed);
                return;
            }
            ProcessDone(TestResult.Passed);
        }

        #endregion Events handler methods
    }
}
