/*
 * Schedules and runs test trees, either as one whole unit or as a queue of debug runs, and reports
 * every stage through a single message delegate. ScheduleTests resets runtime state and queues a
 * folder. It then calls RunUnitTests, which wraps the tree in StartOfUnitTesting and
 * EndOfUnitTesting, or RunDebugTests, which drains the queue one item at a time. LoopTest repeats
 * a folder per loop scenario, with HandleEachLoopCondition applying each row's parameter or
 * global-variable values, and CheckForPostConditions decides after each pass whether to stop.
 * Linked trees are wrapped in StartOfLinkedTesting and EndOfLinkedTesting, which swap tree name,
 * root name and tester configurations and restore saved global variables from a stack.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    public partial class Scheduler
    {
        //Global Variables --Section Start--
        public enum TestingType : int { GoNoGo, Debug, SetupTest };
        /// <summary>
        /// The numeric value of each level before None is used as an index into soundFiles by
        /// SetDebugMessage, so CRITICAL plays entry 0 and INFO and TESTFAIL play entries 1 and 2;
        /// None is never used as an index.
        /// </summary>
        public enum SoundLevel : int { CRITICAL, INFO, TESTFAIL, None };
        /// <summary>
        /// Receives every outgoing test message; set by SetMessageDelegate. Several senders below
        /// call it without a null check, so it has to be assigned before any test is scheduled.
        /// </summary>
        protected static MessageDelegate msgDelegate;
        /// <summary>
        /// Indexed by the numeric SoundLevel value, so it needs one entry for each level that comes
        /// before None.
        /// </summary>
        public static string[] soundFiles = {"bialarm.wav", "Notify.wav", "Notify.wav" }; 
        /// <summary>
        /// Holds folders waiting for a main run; ScheduleTests enqueues into it unless the
        /// secondary queue is running, and both RunUnitTests and RunDebugTests dequeue from it.
        /// </summary>
        private static Queue testQueue = new Queue();
        /// <summary>
        /// Used instead of testQueue while GlobalStatus.SecondaryQueueRunning is set, so a second
        /// batch of debug runs is kept apart from the main queue.
        /// </summary>
        private static Queue secondaryQueue = new Queue();
        /// <summary>
        /// The root of the unit run started by RunUnitTests; EndOfUnitTesting, OnTreeDone and
        /// GenerateTestMessage read it, so they rely on RunUnitTests having set it first.
        /// </summary>
        private static RootTest RootFolder;
        /// <summary>
        /// Carries the stop-on-error outcome from one queued debug run to the next; RunDebugTests
        /// reads it back after each run and resets it to None once both queues are empty.
        /// </summary>
        private static StopOnErrorTypes stopOnError = StopOnErrorTypes.None;
        /// <summary>
        /// Set after a unit run from the root's runtime attributes and cleared by ResetGlobals and
        /// ResetGlobalsForLinks; public so that callers can see the action requested by the
        /// finished run.
        /// </summary>
        public static PostConditionActions postConditionAction = PostConditionActions.None;
        /// <summary>
        /// Name and value of the current loop row on a link-root folder, set in
        /// HandleEachLoopCondition just before StartOfLinkedTesting, read by
        /// AddExtraLinkedTreeConfigs and cleared in EndOfLinkedTesting.
        /// </summary>
        private static string linkedLoopName = "";
        private static string linkedLoopValue = "";
        /// <summary>
        /// Tester configurations of the linked tree currently running. StartOfLinkedTesting
        /// replaces the list, AddExtraLinkedTreeConfigs appends to it, GetLinkedEndTesterConfigs
        /// merges it at link end and EndOfLinkedTesting clears it.
        /// </summary>
        private static ArrayList linkedTreeTesterConfigs = new ArrayList();
        /// <summary>
        /// Each StartOfLinkedTesting pushes the global-variable values returned by
        /// UpdateGlobalVbleForLinkedTree, and each EndOfLinkedTesting pops and writes them back, so
        /// nested links restore in last-in, first-out order.
        /// </summary>
        private static Stack gvInfoStack = new Stack();

        /// <summary>
        /// Imports the Windows multimedia PlaySound call; SetDebugMessage uses it with a file name
        /// and the asynchronous flag, so playing an alert does not block the caller.
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true)]
        public static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);
        /// <summary>
        /// Bit flags passed straight to PlaySound and combined with |; SetDebugMessage uses only
        /// SND_FILENAME and SND_ASYNC.
        /// </summary>
        [Flags]
        public enum SoundFlags
        {
            SND_SYNC = 0x0000,  /* play synchronously (default) */
            SND_ASYNC = 0x0001,  /* play asynchronously */
            SND_NODEFAULT = 0x0002,  /* silence (!default) if sound not found */
            SND_MEMORY = 0x0004,  /* pszSound points to a memory file */
            SND_LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
            SND_NOSTOP = 0x0010,  /* don't stop any currently playing sound */
            SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */
            SND_ALIAS = 0x00010000, /* name is a registry alias */
            SND_ALIAS_ID = 0x00110000, /* alias is a predefined ID */
            SND_FILENAME = 0x00020000, /* name is file name */
            SND_RESOURCE = 0x00040004  /* name is resource name or atom */
        }

        /// <summary>
        /// Read-only view of the loop name set for the current link-root loop row; it is empty
        /// outside a linked run.
        /// </summary>
        public static string LinkedLoopName
        {
            get { return linkedLoopName; }
        }

        public static string LinkedLoopValue
        {
            get { return linkedLoopValue; }
        }
        //Global Variables --Section End--

        public static bool RunUnitTests()
        {
            bool testResult = true;
            try
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "RunUnitTests", TraceMessageType.Trace);

                //to let the earlier thread to finish;otherwise a thread a will /could set the value for this property to true
                //in a rare but yet possible condition,where the current Abort may get lost if the thread a finishes after the
                //current thread makes this false
                GlobalStatus.EndOfUnitTestingHandled = false; 

                // Dequeue throws on an empty queue and the cast throws if the queued folder is not
                // a RootTest; either exception is only traced, and the method then returns true. A
                // GoNoGo run therefore needs a RootTest to be queued.
                RootFolder = (RootTest)testQueue.Dequeue();
                if (RootFolder != null)
                {
                    SetCommonGlobalVariables(RootFolder);
                    StartOfUnitTesting(RootFolder);
                    RootFolder.StartTest();
                    // Read before EndOfUnitTesting, because that method calls
                    // RuntimeAttributes.Reset on the root and the requested post-condition action
                    // would be lost after it.
                    postConditionAction = (PostConditionActions)RootFolder.RuntimeAttributes.PostConditionAction;
                    // false means this call is the normal end of the run and not a cleanup, so
                    // OnTreeDone is sent as well.
                    testResult = (EndOfUnitTesting(false));
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "RunUnitTests " + ex.Message, TraceMessageType.Exception);
            }
            return testResult;

        }

        /// <summary>
        /// Clears all per-run state before a unit run: passed result, error code, runtime and loop
        /// pass/fail states of every node, the pending post-condition action, and any global values
        /// saved for linked trees.
        /// </summary>
        public static void ResetGlobals(RootTest RootFolder)
        {
            GlobalStatus.GlobalTestResult = TestResult.Passed;
            GlobalVariableManager.QTMGlobalVariable.ResetErrorCode();
            ResetRuntimeStates(RootFolder);
            ResetLoopRuntimeStates(RootFolder);
            postConditionAction = PostConditionActions.None;
            gvInfoStack.Clear();
        }

        /// <summary>
        /// Same reset as ResetGlobals but limited to the linked folder, and gvInfoStack is kept,
        /// because an outer link's saved global variables must still be restored when that link
        /// ends.
        /// </summary>
        public static void ResetGlobalsForLinks(FolderTest LinkedFolder)
        {
            GlobalStatus.GlobalTestResult = TestResult.Passed;
            GlobalVariableManager.QTMGlobalVariable.ResetErrorCode();
            ResetRuntimeStates(LinkedFolder);
            ResetLoopRuntimeStates(LinkedFolder);
            postConditionAction = PostConditionActions.None;
        }

        /// <summary>
        /// Points the hive tree name and the RootName global variable at a linked tree before it
        /// runs. Two cases resolve the linked folder: the test itself is a link root, or its first
        /// child is a link node whose link root is looked up. Any other test leaves both values as
        /// they are.
        /// </summary>
        private static void PrepareForLinkStart(BaseTest test)
        {
            try
            {
                FolderTest linkedFolder = null;

                if (test is FolderTest && ((FolderTest)test).FolderProperties.LinkRoot)
                {
                    linkedFolder = (FolderTest)test;
                }
                else if (test is FolderTest && ((FolderTest)test).TestList.Count > 0 && ((BaseTest)((FolderTest)test).TestList[0]).Properties.LinkNode)
                {
                    // The first child decides the case; later children are not checked.
                    linkedFolder = ((BaseTest)((FolderTest)test).TestList[0]).GetLinkRootFolder();
                }

                if (linkedFolder != null)
                {
                    // The tree name is switched to the link location so that later hive lookups
                    // resolve against the linked tree file; ResetAtLinkEnd switches it back.
                    HiveTest.SetTreeName(linkedFolder.FolderProperties.LinkLocation);
                    QTM.theRegistry.SetGlobalVariable("RootName", linkedFolder.Properties.TestName);
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write("Scheduler", "PrepareForLinkStart failed, " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Sets the RootName global variable to the name of the root that owns the test. A root
        /// sets its own name; a folder uses the root of its first child, and an empty folder leaves
        /// RootName unchanged.
        /// </summary>
        private static void SetCommonGlobalVariables(BaseTest test)
        {
            try
            {
                if (test is RootTest)
                {
                    QTM.theRegistry.SetGlobalVariable("RootName", test.Properties.TestName);
                }
                else if ((test is FolderTest) && ((FolderTest)test).TestList.Count > 0)
                {
                    // The root is found from the first child and not from the folder itself.
                    BaseTest tempTest = (BaseTest)((FolderTest)test).TestList[0];

                    RootTest parentRootTest = tempTest.GetRootTest();
                    QTM.theRegistry.SetGlobalVariable("RootName", parentRootTest.Properties.TestName);
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write("Scheduler", "SetCommonGlobalVariables failed, " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Undoes PrepareForLinkStart: RootName goes back to the owning root's name and the tree
        /// name goes back to the main tree view's tree.
        /// </summary>
        private static void ResetAtLinkEnd(BaseTest test)
        {
            try
            {
                SetCommonGlobalVariables(test);

                // Restoring the tree name here means later hive lookups resolve against the main
                // tree again, even if the linked run threw.
                HiveTest.SetTreeName(TTDUltraTreeView.TreeName);
            }
            catch (Exception e)
            {
                TraceMessage.Write("Scheduler", "PrepareForLinkStart failed, " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Announces the start of a linked tree. It switches names, loads the linked tree's
        /// configurations while saving the values they replace, appends the extra entries, and
        /// sends OnLinkedTreeStart with the node count and configurations. Each call must be
        /// matched by EndOfLinkedTesting so that the pushed global values are popped.
        /// </summary>
        public static void StartOfLinkedTesting(FolderTest LinkedFolder)
        {
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "StartOfLinkedTesting", TraceMessageType.Trace);
            try
            {
                PrepareForLinkStart(LinkedFolder);
                
                string serialNumber = "";
                GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable("SN", out serialNumber);

                //Update the TTD configurations with the linked tree configurations
                Dictionary<string, string> retrievedValues;
                // Replaces linkedTreeTesterConfigs and returns, through retrievedValues, the
                // values to restore later; those are pushed on gvInfoStack on the next line.
                linkedTreeTesterConfigs = QTM.UpdateGlobalVbleForLinkedTree(LinkedFolder.FolderProperties.ConfigLocation, out retrievedValues);
                gvInfoStack.Push(retrievedValues);

                PhoneStart phoneStartData = new PhoneStart();
                phoneStartData.count = LinkedFolder.QueueTestCount(0, new ArrayList());
                // configInfo holds the same ArrayList that AddExtraLinkedTreeConfigs appends to
                // next, so the extra entries appear in the start message as well.
                phoneStartData.configInfo = linkedTreeTesterConfigs;
                AddExtraLinkedTreeConfigs(LinkedFolder);

                TestMessage message = new TestMessage();
                // The name and SaveAsNewSession flag are joined with "_;_", so a folder named
                // Power with the flag set gives "Power_;_True".
                message.Message = string.Format("{0}_;_{1}", LinkedFolder.Properties.TestName, LinkedFolder.FolderProperties.SaveAsNewSession);
                message.NodeRID = LinkedFolder.FolderProperties.LinkTreeID;
                message.Object = phoneStartData;
                message.Result = TestResult.Passed;
                message.TestIndex = LinkedFolder.Index;
                message.SerialNumber = serialNumber;
                message.IsLinkedRoot = LinkedFolder.FolderProperties.LinkRoot;
                msgDelegate(TestMsgType.OnLinkedTreeStart, message);
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "StartOfLinkedTesting " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Sends OnLinkedTreeEnd with the merged configurations and the given result, then restores
        /// the global variables saved at link start. It always returns true. The finally block
        /// clears the loop name and value and restores the tree and root names even when sending
        /// fails.
        /// </summary>
        public static bool EndOfLinkedTesting(FolderTest LinkedFolder, TestResult Result)
        {
            bool testResult = true;
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "EndOfLinkedTesting", TraceMessageType.Trace);
            try
            {
                try
                {
                    UnitEndData unitEndData = new UnitEndData();

                    string serialNumber = "";
                    GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable("SN", out serialNumber);
                    unitEndData.SerialNumber = serialNumber;
                    unitEndData.TesterConfiguration = GetLinkedEndTesterConfigs(LinkedFolder);

                    TestMessage message = new TestMessage();
                    message.Message = string.Format("{0}_;_{1}", LinkedFolder.Properties.TestName, LinkedFolder.FolderProperties.SaveAsNewSession);
                    message.NodeRID = LinkedFolder.FolderProperties.LinkTreeID;
                    message.Object = unitEndData;
                    message.Result = Result;
                    message.TestIndex = LinkedFolder.Index;
                    message.SerialNumber = serialNumber;
                    // The error code is read before the saved global variables are written back
                    // below, so it reflects the linked run.
                    message.ErrorCode = GlobalVariableManager.QTMGlobalVariable.GetErrorCode();
                    message.IsLinkedRoot = LinkedFolder.FolderProperties.LinkRoot;
                    msgDelegate(TestMsgType.OnLinkedTreeEnd, message);

                    //Update global variables saved before SaveAsNew tree link was run
                    linkedTreeTesterConfigs.Clear();
                    // The count check lets an end without a matching start go through without
                    // popping.
                    if (gvInfoStack.Count > 0)
                    {
                        // The values popped here were pushed by the matching StartOfLinkedTesting;
                        // each one is written back as a global variable.
                        Dictionary<string, string> retrievedValues = (Dictionary<string, string>)gvInfoStack.Pop();
                        foreach (KeyValuePair<string, string> keyValue in retrievedValues)
                        {
                            QTM.theRegistry.SetGlobalVariable(keyValue.Key, keyValue.Value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "EndOfLinkedTesting " + ex.Message, TraceMessageType.Exception);
                }
            }
            finally
            {
                // Cleared here so the next link start sees no leftover loop row unless
                // HandleEachLoopCondition sets one again.
                linkedLoopName = "";
                linkedLoopValue = "";
                ResetAtLinkEnd(LinkedFolder);
            }
            return testResult;
        }

        /// <summary>
        /// Adds additional tester configurations to linkedTreeTesterConfigs collection.
        /// </summary>
        private static void AddExtraLinkedTreeConfigs(FolderTest LinkedFolder)
        {
            TesterConfigurationInfo tInfo;

            //Update linkedTreeTesterConfigs with loop value so at end of testing we can update QTMTest table with appropriate info
            if (!string.IsNullOrEmpty(linkedLoopName) || !string.IsNullOrEmpty(linkedLoopValue))
            {
                // Added when either the loop name or the loop value is set, so a loop row on the
                // link root is recorded with the results.
                tInfo = new TesterConfigurationInfo();
                tInfo.Name = linkedLoopName;
                tInfo.Value = linkedLoopValue;
                tInfo.IncludeInTestResults = true;
                linkedTreeTesterConfigs.Add(tInfo);
            }

            tInfo = new TesterConfigurationInfo();
            tInfo.Name = "TreeFileName";
            tInfo.Value = LinkedFolder.FolderProperties.LinkLocation;
            tInfo.IncludeInTestResults = true;
            linkedTreeTesterConfigs.Add(tInfo);

            //Update linkedTreeTesterConfigs with up-to-date TreeType,Server and Database properties, because
            //these values are used in calls to QTMDBManager
            //These values are not updated in linkedTreeTesterConfigs by calls to QTM.UpdateGlobalVbleForLinkedTree
            //or TestMessage::UpdateSystemValues because LinkedTreeExceSourceType is "2" in these cases
            foreach (TesterConfigurationInfo tester in QTM.TesterConfigurationList)
            {
                if (tester.Name == "TreeType" || tester.Name == "Server" || tester.Name == "Database")
                {
                    linkedTreeTesterConfigs.Add(tester);
                }
            }
            
            // The site entries are added only for links whose string ID is not "-1".
            if (LinkedFolder.FolderProperties.LinkTreeStringID != "-1")
            {
                tInfo = new TesterConfigurationInfo();
                tInfo.IncludeInTestResults = false;
                tInfo.Name = "SiteTreeID";
                tInfo.Value = LinkedFolder.FolderProperties.LinkSiteTreeID;
                linkedTreeTesterConfigs.Add(tInfo);
                
                tInfo = new TesterConfigurationInfo();
                tInfo.IncludeInTestResults = false;
                tInfo.Name = "SiteKey";
                tInfo.Value = LinkedFolder.FolderProperties.LinkSiteKey;
                linkedTreeTesterConfigs.Add(tInfo);

                tInfo = new TesterConfigurationInfo();
                tInfo.IncludeInTestResults = false;
                tInfo.Name = "RegisteredMachine";
                tInfo.Value = LinkedFolder.FolderProperties.LinkRegisteredMachine;
                linkedTreeTesterConfigs.Add(tInfo);
            }
        }

        /// <summary>
        /// 1)Gets the top-level tester configurations of the tree which was linked.
        /// 2)Merges the tester conifgurations with those of the linked tree.Values in tree which is linked,takes precedence if any is present in both.
        /// NOTE: UpdateGlobalVbleForLinkedTree  uses TTDUltraTreeView to set registry value for TreeType at linked folder level. In the case of
        /// SaveAsNew, we need to use the registry value at linked folder level for SaveAsNew testing, and restore the original TreeType after 
        /// SaveAsNew is complete. TTDUltraTreeView generally retains the value of the TreeType at root level, so it doesn't seem to matter for
        /// the normal link case, but at the time of GetLinkedEndTesterConfigs below, TreeType is really correct (should be the value of TreeType
        /// at the linked folder level). We need to override the configuration values from GetLinkedEndTesterConfigs below in QTMApplication'sStart/EndOfLinkedTesting for the
        /// SaveAsNew case as the current tester config values don't correctly represent SaveAsNew.
        /// </summary>
        /// <param name="LinkedFolder"></param>
        /// <returns></returns>
        private static Hashtable GetLinkedEndTesterConfigs(FolderTest LinkedFolder)
        {
            // Keys are configuration names, and the first entry stored under a name is kept. The
            // four fixed entries go in first, then linked-tree entries, then the main tree's
            // entries, so the linked tree's value wins when a name appears in both lists.
            Hashtable topLevelConfigs = new Hashtable();
            try
            {
                //Merge configurations,talking highest precedence of the top-level tree values                
                ArrayList allConfigs = new ArrayList(linkedTreeTesterConfigs);
                // Linked entries come first in allConfigs, so for a name such as Station found in
                // both lists only the linked entry is stored.
                allConfigs.AddRange(QTM.TesterConfigurationList);
                
                TesterConfigurationInfo tester = new TesterConfigurationInfo();
                tester.Name = "TreeFileName";
                tester.Value = LinkedFolder.FolderProperties.LinkLocation;
                tester.IncludeInTestResults = true;
                topLevelConfigs[tester.Name] = tester;

                if (LinkedFolder.FolderProperties.LinkTreeStringID != "-1")
                {
                    TesterConfigurationInfo tInfo = new TesterConfigurationInfo();
                    tInfo.IncludeInTestResults = false;
                    tInfo.Name = "SiteTreeID";
                    tInfo.Value = LinkedFolder.FolderProperties.LinkSiteTreeID;
                    topLevelConfigs[tInfo.Name] = tInfo;

                    tInfo = new TesterConfigurationInfo();
                    tInfo.IncludeInTestResults = false;
                    tInfo.Name = "SiteKey";
                    tInfo.Value = LinkedFolder.FolderProperties.LinkSiteKey;
                    topLevelConfigs[tInfo.Name] = tInfo;

                    tInfo = new TesterConfigurationInfo();
                    tInfo.IncludeInTestResults = false;
                    tInfo.Name = "RegisteredMachine";
                    tInfo.Value = LinkedFolder.FolderProperties.LinkRegisteredMachine;
                    topLevelConfigs[tInfo.Name] = tInfo;
                }

                string value;
                foreach (TesterConfigurationInfo tInfo in allConfigs)
                {
                    // Only entries flagged for results are taken; the four fixed names are skipped
                    // so they cannot replace the values set above.
                    if (tInfo.IncludeInTestResults && !topLevelConfigs.ContainsKey(tInfo.Name) && tInfo.Name != "TreeFileName" &&
                        tInfo.Name != "SiteTreeID" && tInfo.Name != "SiteKey" && tInfo.Name != "RegisteredMachine")
                    {
                        value = "";
                        // The stored object's Value is overwritten with the current global
                        // variable when one exists, which also changes that object inside its
                        // source list.
                        if (GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(tInfo.Name, out value))
                            tInfo.Value = value;

                        topLevelConfigs[tInfo.Name] = tInfo;
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "GetLinkedEndTesterConfigs " + e.Message + e.InnerException, TraceMessageType.Exception);
            }
            return topLevelConfigs;
        }
         
        /// <summary>
        /// Prepares and announces a unit run. It resets state, marks the run as started, and sets
        /// the serial number and run flags as global variables. It then refreshes configurations,
        /// publishes the selected test names and sends OnUnitStart with the queued node count.
        /// </summary>
        private static void StartOfUnitTesting(RootTest RootFolder)
        {
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "StartOfUnitTesting", TraceMessageType.Trace);
            try
            {
                // Must run first so that results, error code and node states from a previous run
                // do not leak into this one.
                ResetGlobals(RootFolder);
                GlobalStatus.TestRunning = true;
                // The last serial number used becomes the SN global; EndOfUnitTesting reads SN
                // back and stores it as the next last-used value.
                QTM.theRegistry.SetGlobalVariable("SN", QTM.WConfig.LastUsedSerialNumber);

                QTM.theRegistry.SetGlobalVariable("CURRENT_UNIT_INDEX", "0");
                QTM.theRegistry.SetGlobalVariable("GONOGO_RUNNING", "True");
                // The flag becomes "1" or "0" depending on the EnableSUITEOutParam setting.
                QTM.theRegistry.SetGlobalVariable("COMBINED_SUITE_LOG", QTM.WConfig.EnableSUITEOutParam ? "1" : "0");

                // Called before the start message is built, so the tester configuration list sent
                // with OnUnitStart is up to date.
                QTM.UpdateGlobalVble(false);

                ArrayList testNames = new ArrayList();
                ArrayList realTestNames = new ArrayList();
                // Fills both lists by reference; they are then stored as global variables for use
                // during the run.
                RootFolder.GetSelectedTests(ref testNames, ref realTestNames);
                QTM.theRegistry.SetGlobalVariable("SelectedTestNames", testNames);
                QTM.theRegistry.SetGlobalVariable("SelectedRealTestNames", realTestNames);

                PhoneStart phoneStartData = new PhoneStart();
                // The count is also what QueueTests computed when the folder was queued, and it is
                // sent so the receiver knows how many nodes to expect.
                phoneStartData.count = RootFolder.QueueTestCount(0, new ArrayList());
                phoneStartData.configInfo = QTM.TesterConfigurationList;

                TestMessage message = new TestMessage();
                message.Message = QTM.WConfig.LastUsedSerialNumber;
                message.NodeRID = RootFolder.Properties.NodeRID;
                message.Object = phoneStartData;
                message.Result = TestResult.Passed;
                message.TestIndex = RootFolder.Index;
                // Test plans carry a version ID, plan name and approval flag; a plain root carries
                // only its test name.
                if (RootFolder.Properties is TestPlanProperties)
                {                  
                    message.TestCaseID = ((TestPlanProperties)RootFolder.Properties).TestPlanVersionID;
                    message.TestCaseName = ((TestPlanProperties)RootFolder.Properties).TestPlanName;
                    message.IsApprovedTestPlan = GetIsApprovedTestPlan(RootFolder.RootProperties);
                }
                else
                {
                    message.TestCaseName = ((RootTestProperties)RootFolder.Properties).TestName;                   
                }
                msgDelegate(TestMsgType.OnUnitStart, message);
                
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "StartOfUnitTesting " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Finishes a unit run and returns false when the global result is anything but Passed. It
        /// is called from two threads, so only the first call does the work; later calls return
        /// true at once. It clears running flags, settles the final result, sends OnUnitEnd, stores
        /// the serial number and sends the tree-done messages unless called from cleanup.
        /// </summary>
        public static bool EndOfUnitTesting(bool sentFromCleanup)
        {
            //EndOfUnitTesting is getting called from 2 threads....except for 1st occurence,this fn does nothing
            if (GlobalStatus.EndOfUnitTestingHandled)
                return true;
            // RunUnitTests sets this back to false before the next run, otherwise every later end
            // of run would be skipped.
            GlobalStatus.EndOfUnitTestingHandled = true;

            bool testResult = true;
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "EndOfUnitTesting", TraceMessageType.Trace);
            try
            {
                GlobalStatus.TestRunning = false;
                GlobalStatus.TestCaseRunning = false;
                // This reset clears the root's post-condition action, which is why RunUnitTests
                // reads it before calling here.
                RootFolder.RuntimeAttributes.Reset();
                QTM.theRegistry.SetGlobalVariable("GONOGO_RUNNING", "False");

                // A user stop overrides any result: ignoring of intermediate results is ended and
                // the global result becomes Stop, so the return value is false.
                if (GlobalStatus.Stop)
                {
                    if (msgDelegate != null)
                        msgDelegate(TestMsgType.StopIgnoringIntermediateResults, new TestMessage() { Result = TestResult.Stop });
                    GlobalStatus.GlobalTestResult = TestResult.Stop;
                }

                //if GlobalStatus.GlobalTestResult is Ignore then when TestRecord message processed,commit will be rolled back.
                TestResult globalTestResult = GlobalStatus.GlobalTestResult;
                // For example, a Failed, Stop or IgnoreSession result all make this method return
                // false; only Passed returns true.
                if (globalTestResult != TestResult.Passed)
                    testResult = false;
                // IgnoreSession and DVT mode are stored in the TreeType global before the end
                // message is built, so GetTesterConfig picks up the new TreeType.
                if (globalTestResult == TestResult.IgnoreSession)
                    GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("TreeType", "IgnoreSession");
                else if (GlobalStatus.DVTMode)
                {
                    //telling TreeType is DVT  at end of DVT session,so that next time it is used by fm as TreeType instead of RT.
                    GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("TreeType", TreeTypes.DVT.ToString());
                }

                TestMessage message = GenerateTestMessage(globalTestResult);
                msgDelegate(TestMsgType.OnUnitEnd, message);

                // The SN value, which may have changed during the run, becomes the default serial
                // number for the next StartOfUnitTesting.
                QTM.WConfig.LastUsedSerialNumber = GetSN();
                GlobalStatus.DVTMode = false;
                // Cleanup skips the OnSessionStop (tree done) message, so it is sent only when the run ends on its
                // own.
                if (!sentFromCleanup)
                    OnTreeDone();
                QTMUtility.WriteToEventLog("OnUnitEnd", "States has been reset. Test result is " + GlobalStatus.GlobalTestResult.ToString());
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "EndOfUnitTesting " + ex.Message, TraceMessageType.Exception);
            }
            return testResult;
        }

        /// <summary>
        /// Sends OnSessionStop and then OnAllLoggingDone with the same freshly built unit message;
        /// the order lets receivers finish session handling before logging is treated as done.
        /// </summary>
        public static void OnTreeDone()
        {
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "OnTreeDone", TraceMessageType.Trace);
            TestResult globalTestResult = GlobalStatus.GlobalTestResult;

            TestMessage message = GenerateTestMessage(globalTestResult);
            msgDelegate(TestMsgType.OnSessionStop, message);
            // The unit's messages have been handed to every result plug-in: its logging is done.
            msgDelegate(TestMsgType.OnAllLoggingDone, message);
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "OnTreeDone message sent", TraceMessageType.Trace);
        }

        /// <summary>
        /// Returns the SN global variable, or an empty string when it is not set.
        /// </summary>
        private static string GetSN()
        {
            string value = "";
            GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable("SN", out value);
            return value;
        }

        /// <summary>
        /// Builds the configuration table sent with end-of-unit messages, keyed by name. Each
        /// configuration flagged for results takes its current global variable value when one
        /// exists, and that value is also written into the shared configuration object. A non-zero
        /// sub error code is then added or replaced.
        /// </summary>
        public static Hashtable GetTesterConfig()
        {
            Hashtable testerConfiguration = new Hashtable();
            string value;
            foreach (TesterConfigurationInfo t in QTM.TesterConfigurationList)
            {
                if (t.IncludeInTestResults)
                {
                    value = "";
                    if (GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(t.Name, out value))
                        t.Value = value;
                    // Replacing TTD property bag values with their Registry values
                    testerConfiguration[t.Name] = t;
                }
            }

            // If tester configuration include suberror code, ignore suberr code = 0
            string suberrValue = "";
            GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable("SUBERRORCODE", out suberrValue);
            // A blank value or one that parses to zero adds nothing: "0" and "00" are skipped,
            // while "5" or a non-numeric value such as "E12" is added.
            if (IsSubErrorSet(suberrValue))
            {
                TesterConfigurationInfo t = new TesterConfigurationInfo("SUBERRORCODE", suberrValue);
                t.AddToSessionData = true;
                t.IncludeInTestResults = true;
                t.Description = "Sub Error Code";
                if (testerConfiguration.Contains("SUBERRORCODE"))
                {
                    testerConfiguration["SUBERRORCODE"] = t;
                }
                else
                {
                    testerConfiguration.Add("SUBERRORCODE", t);
                }
            }
            return testerConfiguration;
        }

        /// <summary>
        /// Builds the end-of-unit message for the root set by RunUnitTests. It carries the serial
        /// number, the current tester configurations, the error code, the approval flag and the
        /// result passed in.
        /// </summary>
        private static TestMessage GenerateTestMessage(TestResult Result)
        {
            UnitEndData unitEndData = new UnitEndData();

            string serialNumber = GetSN();
            unitEndData.SerialNumber = serialNumber;
            unitEndData.TesterConfiguration = GetTesterConfig();

            TestMessage message = new TestMessage();
            message.Message = serialNumber;
            message.NodeRID = RootFolder.Properties.NodeRID;
            message.Object = unitEndData;
            message.Result = Result;
            message.TestIndex = RootFolder.Index;
            message.SerialNumber = serialNumber;
            message.ErrorCode = GlobalVariableManager.QTMGlobalVariable.GetErrorCode();
            message.IsApprovedTestPlan = GetIsApprovedTestPlan(RootFolder.RootProperties);

            return message;
        }

        /// <summary>
        /// Returns true only for a test plan whose status is exactly "Approved" and whose tree view
        /// holds no draft test cases; a plain root is never approved.
        /// </summary>
        private static bool GetIsApprovedTestPlan(RootTestProperties properties)
        {
            if(properties is TestPlanProperties && ((TestPlanProperties)properties).Status == "Approved"
                && !TTDUltraTreeView.ContainsDraftTestCases(TTDUltraTreeView.TTDUltraRootNode))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Treats blank text as unset and any value that parses as the integer 0 as unset;
        /// everything else, including text that is not a number, counts as set.
        /// </summary>
        private static bool IsSubErrorSet(string errorCode)
        {
            int n = 0;
            if (String.IsNullOrWhiteSpace(errorCode))
            {
                return false;
            }
            if (int.TryParse(errorCode, out n) && n == 0)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Runs queued debug items one after another by calling itself. It returns the AND of every
        /// item's result, so runs returning true then false give false. The recursion goes one
        /// level deeper for each queued item, and the stop dialog is closed once the active queue
        /// is empty.
        /// </summary>
        private static bool RunDebugTests()
        {
            bool testResult = true;
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "RunDebugTests", TraceMessageType.Trace);
            try
            {
                FolderTest tests;
                // While the secondary queue is active its items are run even if a main test is
                // running; the main queue is left alone.
                if (GlobalStatus.SecondaryQueueRunning)
                    tests = (FolderTest)secondaryQueue.Dequeue();
                else
                {
                    // Returns true without dequeuing if a run is already in progress, so the
                    // queued folder waits.
                    if (GlobalStatus.TestRunning)
                        return testResult;
                    tests = (FolderTest)testQueue.Dequeue();
                }
                SetCommonGlobalVariables(tests);
                PrepareForLinkStart(tests);
                StartOfDebugTesting(tests);
                tests.RuntimeAttributes.RightClickTest = true;
                // Only the three stop-on-error outcomes that end a whole session are passed from
                // the previous item to the next one; weaker outcomes do not carry over.
                if (stopOnError == StopOnErrorTypes.CompleteStop
                    || stopOnError == StopOnErrorTypes.CompleteStopNoRetry || stopOnError == StopOnErrorTypes.IgnoreSession)
                    tests.RuntimeAttributes.StopOnError = stopOnError;
                testResult = tests.RunTestsOnce();
                EndOfDebugTesting();
                ResetAtLinkEnd(tests);
                // Stores this item's outcome so that the next item in the queue can inherit it.
                stopOnError = tests.RuntimeAttributes.StopOnError;

                // The recursion follows the queue that is active; when it is empty the carried
                // outcome is reset so that a later debug session starts clean.
                if (testQueue.Count > 0 && !GlobalStatus.SecondaryQueueRunning)
                    testResult &= RunDebugTests();
                else if (secondaryQueue.Count > 0 && GlobalStatus.SecondaryQueueRunning)
                    testResult &= RunDebugTests();
                else
                {
                    GlobalStatus.CloseStopDialog();
                    stopOnError = StopOnErrorTypes.None;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "RunDebugTests " + ex.Message, TraceMessageType.Exception);
            }
            return testResult;
        }

        /// <summary>
        /// Marks a test as running and sends OnStartOfDebugTesting with the node count as its
        /// object; it sends nothing if no delegate is set.
        /// </summary>
        private static void StartOfDebugTesting(FolderTest tests)
        {
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "StartOfDebugTesting", TraceMessageType.Trace);
            try
            {
                GlobalStatus.TestRunning = true;
                // The counting call receives an empty list and a starting count of 0, and its
                // return value is sent as the message object.
                Object count = tests.QueueTestCount(0, new ArrayList());
                TestMessage message = new TestMessage();
                message.Message = "";
                message.NodeRID = -1;
                message.Object = count;
                message.Result = TestResult.Passed;
                message.TestIndex = "";
                if (msgDelegate != null)
                    msgDelegate(TestMsgType.OnStartOfDebugTesting, message);
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "StartOfDebugTesting " + ex.Message, TraceMessageType.Exception);
            }
        }
        
        /// <summary>
        /// Clears both running flags before sending OnEndOfDebugTesting, so the next queued item,
        /// or a later ScheduleTests call, is not blocked by the TestRunning check.
        /// </summary>
        private static void EndOfDebugTesting()
        {
            TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "EndOfDebugTesting", TraceMessageType.Trace);
            try
            {
                GlobalStatus.TestRunning = false;
                GlobalStatus.TestCaseRunning = false;

                TestMessage message = new TestMessage();
                message.Message = "";
                message.NodeRID = -1;
                message.Object = null;
                message.Result = TestResult.Passed;
                message.TestIndex = "";
                if (msgDelegate != null)
                    msgDelegate(TestMsgType.OnEndOfDebugTesting, message);
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "EndOfDebugTesting " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Entry point for running a folder: it resets runtime state, then queues and runs the
        /// folder in Debug or GoNoGo mode. SetupTest has no case here, so for it the folder is not
        /// queued and false is returned.
        /// </summary>
        public static bool ScheduleTests(FolderTest tests, TestingType tType)
        {
            bool testResult = false;
            InitializeTesting(tests);
            switch (tType)
            {
                case TestingType.Debug:
                    // Debug mode is left unchanged while the secondary queue runs, so a secondary
                    // batch does not change the mode of the main run.
                    if (!GlobalStatus.SecondaryQueueRunning)
                        GlobalStatus.IsDebugMode = true;
                    foreach (BaseTest t in tests.TestList)
                    {
                        // Only direct child folders marked as tool tests are flagged as tools at
                        // run time.
                        if (t is FolderTest && t.Properties.ToolTest)
                            t.RuntimeAttributes.Tool = true;
                    }
                    QueueTests(tests);
                    testResult = RunDebugTests();
                    break;
                case TestingType.GoNoGo:
                    GlobalStatus.IsDebugMode = false;
                    QueueTests(tests);
                    // RunUnitTests dequeues and casts to RootTest, so a GoNoGo call needs a root
                    // folder.
                    testResult = RunUnitTests();
                    break;
            }
            return testResult;
        }


        /// <summary>
        /// Puts the folder on whichever queue is active, then counts its tests; the count's return
        /// value is not used here.
        /// </summary>
        public static void QueueTests(FolderTest tests)
        {
            if (GlobalStatus.SecondaryQueueRunning)
            {
                secondaryQueue.Enqueue(tests);
                tests.QueueTestCount(0, new ArrayList());
            }
            else
            {
                testQueue.Enqueue(tests);
                tests.QueueTestCount(0, new ArrayList());
            }
        }

        /// <summary>
        /// Resets runtime attributes of the folder and of every descendant, depth first. An
        /// exception is traced and stops the reset of the remaining nodes in that folder.
        /// </summary>
        public static void ResetRuntimeStates(FolderTest tests)
        {
            try
            {
                tests.RuntimeAttributes.Reset();
                foreach (BaseTest test in tests.TestList)
                {
                    if (test is FolderTest)
                        ResetRuntimeStates((FolderTest)test);
                    test.RuntimeAttributes.Reset();
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "ResetRuntimeStates : " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Clears only the has-passed and has-failed state of the folder and of every descendant,
        /// depth first, so pass/fail tracking starts fresh for loops.
        /// </summary>
        public static void ResetLoopRuntimeStates(FolderTest tests)
        {
            try
            {
                tests.RuntimeAttributes.ResetHasPassedFailedState();
                foreach (BaseTest test in tests.TestList)
                {
                    if (test is FolderTest)
                        ResetLoopRuntimeStates((FolderTest)test);
                    test.RuntimeAttributes.ResetHasPassedFailedState();
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "ResetLoopRuntimeStates : " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Resets state on the folder about to be scheduled. Global status is reset only when
        /// nothing is queued and no test is running, so scheduling during a run does not wipe that
        /// run's status.
        /// </summary>
        private static void InitializeTesting(FolderTest fTest)
        {
            try
            {
                ResetRuntimeStates(fTest);
                ResetLoopRuntimeStates(fTest);
                if (TestQueue.Count == 0 && !GlobalStatus.TestRunning)
                    GlobalStatus.Reset();
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "InitializeTesting : " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Must be called before scheduling, since several messages are sent through this delegate
        /// without checking it.
        /// </summary>
        public static void SetMessageDelegate(MessageDelegate SomeFunction)
        {
            msgDelegate = SomeFunction;
        }

        /// <summary>
        /// The setter replaces the queue object itself; code that kept the old reference would no
        /// longer see new items.
        /// </summary>
        public static Queue TestQueue
        {
            get { return testQueue; }
            set { testQueue = value; }
        }

        public static Queue SecondaryQueue
        {
            get { return secondaryQueue; }
            set { secondaryQueue = value; }
        }

        /// <summary>
        /// Runs the test recorded for branch-on-error as a debug run, wrapped in a temporary
        /// folder. Nothing is scheduled if no test matches that index.
        /// </summary>
        private static void RunBranchOnErrorTest()
        {
            BaseTest testNode = TTDUltraTreeView.GetTestFromIndex(GlobalStatus.BranchOnTestIndex);
            // Cleared before scheduling, because CheckForPostConditions ends any loop while this
            // flag is set and the branched test would stop after one pass.
            GlobalStatus.BranchOnError = false;
            if (testNode != null)
            {
                FolderTest dummyRoot = new FolderTest("DummyTest");
                dummyRoot.Add(testNode);
                ScheduleTests(dummyRoot, TestingType.Debug);
            }
        }

        /// <summary>
        /// Synchronises parameters for the folder and reports progress through debug messages. When
        /// sync fails only the first failing item is shown in the dialog, and an exception is
        /// reported with the INFO sound.
        /// </summary>
        public static void SyncTests(FolderTest tests)
        {
            try
            {
                SetDebugMessage("Synchronizing the tests.......", SoundLevel.None);
                ArrayList syncFailed = new ArrayList();
                if (!tests.SyncParameters(syncFailed))
                {
                    // A failed sync with an empty list shows no dialog.
                    if (syncFailed.Count > 0)
                        AppMessageDialog.Show("Synchronize Failed for " + syncFailed[0].ToString(), "QSPR - Message Center", MessageBoxButtons.OK,
                            MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                }
                SetDebugMessage("Synchronizing Done.", SoundLevel.None);
            }
            catch (Exception ex)
            {
                SetDebugMessage("Sync Test  " + ex.Message, SoundLevel.INFO);
            }
        }

        /// <summary>
        /// Repeats a folder according to its loop scenarios and returns the result of the last pass
        /// only. The first loop condition decides the mode: by count, by time, or one pass per
        /// checked scenario row. Before each pass HandleEachLoopCondition applies that row's
        /// values. After each pass, the folder's condition and CheckForPostConditions decide
        /// whether to stop.
        /// </summary>
        public static bool LoopTest(FolderTest ParentFolder)
        {
            bool testResult = true;

            // A folder with no scenarios is not looped and counts as passed.
            if (ParentFolder.FolderProperties.Scenarios == null)
                return true;

            bool bLoopingOnScenario = false;

            // If loop values are refreshed at loop start and the refresh throws, the loop does not
            // run and false is returned.
            try
            {
                //Set loop value to an empty string before looping on a folder,for every iteration
                if (ParentFolder.FolderProperties.RefreshLoopValuesAtLoopStart)
                    ParentFolder.UpdateLoopValues();
            }
            catch (Exception)
            {
                return false;
            }
            try
            {
                bool loopByCount = false;
                bool loopByTime = false;
                ArrayList cCheck = null;

                // Only the first loop condition decides the mode; further conditions are applied
                // per row by HandleEachLoopCondition.
                LoopCondition loop = (LoopCondition)ParentFolder.FolderProperties.Scenarios.LoopConditions[0];
                if (loop != null)
                {
                    if (loop.LoopType == LoopTypes.BYCOUNT)
                        loopByCount = true;

                    if (loop.LoopType == LoopTypes.BYTIME)
                        loopByTime = true;
                }
                cCheck = ParentFolder.FolderProperties.Scenarios.ConditionCheck;
                ArrayList desc = ParentFolder.FolderProperties.Scenarios.Descriptions;

                int scenarioIndex = -1;
                DateTime beginTime = DateTime.Now;
                DateTime endTime = DateTime.Now;
                string elapsedTime = "";

                if (loopByTime)
                {
                    // The duration is parsed with invariant formatting and the unit comes from the
                    // start of LoopDetails; for example "1.5" with Minutes gives an end 90 seconds
                    // after the start, and an unknown unit means seconds.
                    double Duration = double.Parse(loop.OriginalValue, NumberFormatInfo.InvariantInfo);
                    if (loop.LoopDetails.StartsWith("Hours"))
                        endTime = beginTime.AddHours(Duration);
                    else if (loop.LoopDetails.StartsWith("Minutes"))
                        endTime = beginTime.AddMinutes(Duration);
                    else
                        endTime = beginTime.AddSeconds(Duration);
                }

                // Announced once before the first pass; later passes end and restart ignoring
                // around each run, as shown below.
                if (loop.IgnoreIntermediateResults)
                {
                    TestMessage ignoreMsg = new TestMessage();
                    ignoreMsg.Message = "";
                    ignoreMsg.NodeRID = -1;
                    ignoreMsg.Object = null;
                    ignoreMsg.Result = TestResult.Passed;
                    ignoreMsg.TestIndex = "";
                    if (msgDelegate != null)
                        msgDelegate(TestMsgType.StartIgnoringIntermediateResults, ignoreMsg);
                }

                bool finishedLooping = false;

                while (true)
                {
                    // An abort or stop returns false at once, before the wrapper-folder copy-back
                    // and the final stop-ignoring message below.
                    if (GlobalStatus.Abort || GlobalStatus.Stop)
                        return false;

                    // A partly checked folder runs one pass only: the first time round
                    // scenarioIndex is still -1, and on the next round the loop breaks.
                    if (ParentFolder.Properties.CheckStateTest == CheckState.Indeterminate && scenarioIndex > -1)
                        break;

                    scenarioIndex++;
                    bool loopThisCondition = false;

                    // In count and time mode the first check flag turns the whole loop on or off.
                    if (loopByCount)
                    {
                        if (!(bool)cCheck[0])
                            break;
                        // Endless counting wraps the index back to 0 before it reaches
                        // Int32.MaxValue, so the increment never overflows.
                        if (loop.OriginalValue == "Loop Forever")
                        {
                            if (scenarioIndex == Int32.MaxValue - 1)
                               scenarioIndex = 0;
                            loopThisCondition = true;
                        }
                        else
                        {
                            // For a count of 3, passes run at indexes 0, 1 and 2; index 2 marks
                            // the last pass and index 3 breaks.
                            if (scenarioIndex == (Int32.Parse(loop.OriginalValue) - 1))
                                finishedLooping = true;
                            if (scenarioIndex == Int32.Parse(loop.OriginalValue))
                                break;
                            loopThisCondition = true;
                        }
                    }
                    else if (loopByTime)
                    {
                        if (!(bool)cCheck[0])
                            break;
                        if (scenarioIndex == (Int32.MaxValue - 1))
                            scenarioIndex = 0;
                        DateTime now = DateTime.Now;
                        // finishedLooping is set after a pass once the end time has passed, so
                        // every time loop runs at least one pass, even with a zero duration.
                        if (finishedLooping)
                            break;

                        // Hours include whole days, so 1 day, 2 hours, 3 minutes and 4 seconds
                        // gives "260304".
                        TimeSpan span = now - beginTime;
                        int hours = span.Days * 24 + span.Hours;
                        elapsedTime = IntToStringForTime(hours) + IntToStringForTime(span.Minutes) + IntToStringForTime(span.Seconds);
                        loopThisCondition = true;
                    }
                    else
                    {
                        // Scenario-row mode steps through every row and breaks after the last one;
                        // rows whose check flag is false are passed over.
                        if (cCheck.Count == scenarioIndex)
                            break;
                        loopThisCondition = (bool)cCheck[scenarioIndex];
                    }

                    if (loopThisCondition)
                    {
                        // Count and time loops have a single row of don't-run conditions, so they
                        // always use row 0.
                        int dontrunCondCheck = scenarioIndex;                        
                        if (loop.LoopType == LoopTypes.BYCOUNT || loop.LoopType == LoopTypes.BYTIME)
                            dontrunCondCheck = 0;

                        // When the don't-run condition holds, the pass is reported as skipped and
                        // the loop moves to the next index without running the folder.
                        if (!CanScenarioRun(ParentFolder.FolderProperties.Scenarios.DontRunCondition[dontrunCondCheck].ToString()))
                        {
                            //Send message
                            ArrayList messages = new ArrayList();
                            MsgData message = new MsgData();
                            message.msgType = TestMsgType.OnTestSkipped;
                            message.TestFullPath = ParentFolder.TestPath;
                            message.TestIndex = ParentFolder.Index;
                            messages.Add(message);
                            TestMessage tm = new TestMessage();
                            tm.Message = ParentFolder.TestPath;
                            tm.NodeRID = ParentFolder.Properties.NodeRID;
                            tm.Object = messages;
                            tm.Result = TestResult.Passed;
                            tm.TestIndex = ParentFolder.Index;
                            msgDelegate(TestMsgType.OnTestSkipped, tm);
                            continue;
                        }

                        bLoopingOnScenario = false;
                        // Passed false so that the first loop condition of the row is marked as
                        // the start of the scenario and later ones as part of it.
                        bLoopingOnScenario = HandleEachLoopCondition(ParentFolder, bLoopingOnScenario, loopByCount, loopByTime, desc, scenarioIndex, elapsedTime);

                        // Ignoring is ended before the run and started again afterwards while more
                        // passes follow, so each pass's own results are handled.
                        if (loop.IgnoreIntermediateResults)
                        {
                            TestMessage stopIgnoreMsg = new TestMessage();
                            stopIgnoreMsg.Message = "";
                            stopIgnoreMsg.NodeRID = -1;
                            stopIgnoreMsg.Object = null;
                            stopIgnoreMsg.Result = TestResult.Passed;
                            stopIgnoreMsg.TestIndex = "";
                            if (msgDelegate != null)
                                msgDelegate(TestMsgType.EndIgnoringIntermediateResults, stopIgnoreMsg);
                        }
                        if (loopByTime && endTime.CompareTo(DateTime.Now) <= 0)
                            finishedLooping = true;                        
                        // On the last pass, with no retrying ancestor, intermediate results are no
                        // longer ignored, so that this pass's results are kept.
                        if (finishedLooping && !ParentHasRetry(ParentFolder) && loop.IgnoreIntermediateResults)
                        {
                            //Stop ignoring intermediate results
                            TestMessage stopIgnoreMsg = new TestMessage();
                            stopIgnoreMsg.Message = "";
                            stopIgnoreMsg.NodeRID = -1;
                            stopIgnoreMsg.Object = null;
                            stopIgnoreMsg.Result = TestResult.Passed;
                            stopIgnoreMsg.TestIndex = "";
                            if (msgDelegate != null)
                                msgDelegate(TestMsgType.StopIgnoringIntermediateResults, stopIgnoreMsg);
                        }
                        // Overwritten on each pass, so only the last pass's result is returned.
                        testResult = ParentFolder.RunTestsOnce();

                        //the tests in main tree have passed/failed to be sent...so calling EndOfLinkedTesting
                        if (ParentFolder.FolderProperties.LinkRoot && ParentFolder != null)
                        {
                            TestResult resultOfLinkedRoot = TestResult.NotTested;

                            // Exception takes priority over Failed, and the linked result is
                            // Passed only when the folder reports neither.
                            if (ParentFolder.FolderProperties.Exception)
                                resultOfLinkedRoot = TestResult.Exception;
                            else if (ParentFolder.FolderProperties.Failed)
                                resultOfLinkedRoot = TestResult.Failed;
                            else
                                resultOfLinkedRoot = TestResult.Passed;

                            EndOfLinkedTesting(ParentFolder, resultOfLinkedRoot);
                        }

                        TestMessage messageAfterLoop = new TestMessage();
                        messageAfterLoop.Message = "";
                        messageAfterLoop.NodeRID = -1;
                        messageAfterLoop.Object = null;
                        messageAfterLoop.Result = TestResult.Passed;
                        // A partly checked folder reports its loop end as Skipped when the root
                        // asks for skipped results to be logged.
                        if (ParentFolder.Properties.CheckStateTest == CheckState.Indeterminate 
                            && ParentFolder.GetRootTest().RootProperties.LogSkippedResults)
                            messageAfterLoop.Result = TestResult.Skipped;
                        messageAfterLoop.TestIndex = "";
                        if (msgDelegate != null)
                            msgDelegate(TestMsgType.OnLoopEnd, messageAfterLoop);

                        // Ends XML logging for the entire tree after every pass, not only after
                        // the last one.
                        TraceMessage.EndXMLLogging(); //Ends XML Logging for the entire tree

                        bool condMet = false;
                        if (ParentFolder.FolderProperties.Scenarios.Condition != null)
                        {
                            // The failed flag is saved so that it can be set for the condition
                            // check below and restored afterwards.
                            bool tempF = ParentFolder.RuntimeAttributes.Failed;
                            // Ignoring is started again for the next pass when more passes follow
                            // and messages are not being held.
                            if (!finishedLooping && loop.IgnoreIntermediateResults && !GlobalStatus.TestMsgHold)
                            {
                                TestMessage ignoreMsg = new TestMessage();
                                ignoreMsg.Message = "";
                                ignoreMsg.NodeRID = -1;
                                ignoreMsg.Object = null;
                                ignoreMsg.Result = TestResult.Passed;
                                ignoreMsg.TestIndex = "";
                                if (msgDelegate != null)
                                    msgDelegate(TestMsgType.StartIgnoringIntermediateResults, ignoreMsg);
                            }
                            //If we are ignoring failed messages in a loopcondition scenario the test results may not have been handled in a full loop set
                            if (GlobalStatus.TestMsgHold && !tempF && QTM.PeekForFailedMessageInQueue())
                            {
                                ParentFolder.RuntimeAttributes.Failed = true;
                            }

                            ParameterCollection paramCollection = new ParameterCollection();

                            // The condition counts as met only when it is enabled and
                            // IsConditionMet returns true; a disabled condition never ends the
                            // loop.
                            if (ParentFolder.FolderProperties.Scenarios.Condition.Enabled && ParentFolder.FolderProperties.Scenarios.Condition.IsConditionMet(paramCollection, TestResult.Passed))
                                condMet = true;
                            // The saved flag is restored, so any change made for the condition
                            // check does not stay on the folder.
                            ParentFolder.RuntimeAttributes.Failed = tempF;
                        }

                        if (!condMet)
                        {
                            // While messages are held and the condition is not met, the
                            // stop-on-error and post-condition checks are not run for this pass
                            // and looping goes on.
                            if (GlobalStatus.TestMsgHold)
                                continue;
                        }

                        // Either the folder's condition or a stop-on-error or post-condition
                        // outcome ends the loop.
                        condMet |= CheckForPostConditions(ref ParentFolder);

                        if (condMet)
                            break;
                    }
                }

                // A folder made only to loop a single test copies its runtime state and scenarios
                // back to that test, whose Parent stays the real parent, so results are counted
                // against the real parent and not the wrapper folder.
                if (ParentFolder.FolderProperties.FolderForTestLoop)
                {
                    BaseTest test = (BaseTest)ParentFolder.TestList[0];
                    ParentFolder.HandleRunTimeAttributes(test);
                    test.Properties.Scenarios = ParentFolder.Properties.Scenarios;
                    test.Parent = ParentFolder.Parent;
                    test.Parent.RuntimeAttributes.Failed = test.RuntimeAttributes.Failed;
                    test.Parent.HandleRunTimeAttributes(test);
                }
                
                //If we were ignoring intermediate results but we have a retry setup we will wait until the end of the retry loop to stop ignoring
                if (loop.IgnoreIntermediateResults)
                {
                    // With a retrying ancestor the ignore state is left to be checked at the end
                    // of the retry, so it is not stopped here.
                    if (!ParentHasRetry(ParentFolder))
                    {
                       
                        TestMessage stopIgnoreMsg = new TestMessage();
                        stopIgnoreMsg.Message = "";
                        stopIgnoreMsg.NodeRID = -1;
                        stopIgnoreMsg.Object = null;
                        stopIgnoreMsg.Result = TestResult.Passed;
                        stopIgnoreMsg.TestIndex = "";
                        if (msgDelegate != null)
                            msgDelegate(TestMsgType.StopIgnoringIntermediateResults, stopIgnoreMsg);
                    }
                    else
                    {
                        TestMessage ignoreMsg = new TestMessage();
                        ignoreMsg.Message = "";
                        ignoreMsg.NodeRID = -1;
                        ignoreMsg.Object = null;
                        ignoreMsg.Result = TestResult.Passed;
                        ignoreMsg.TestIndex = "";
                        if (msgDelegate != null)
                            msgDelegate(TestMsgType.CheckIgnoringIntermediateResults, ignoreMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during looping is reported by sound and dialog, and the result of
                // the last completed pass is returned.
                SetDebugMessage("Error in Looping  " + ex.Message, SoundLevel.INFO);
                AppMessageDialog.Show("Loop Test : " + ex.Message, DialogResult.OK, MessageDialogType.Exception);
            }
            return testResult;
        }

        /// <summary>
        /// Returns true when any ancestor, the root included, has a retry count above zero. The
        /// node's own count is not checked, and the walk stops at a root or at a node with no
        /// parent.
        /// </summary>
        public static bool ParentHasRetry(BaseTest FolderNode)
        {
            if ((FolderNode is RootTest) || (FolderNode.Parent == null))
                return false;
            if (FolderNode.Parent.Properties.RetryCount > 0)
                return true;
            return ParentHasRetry(FolderNode.Parent);
        }

        /// <summary>
        /// Applies each loop condition's value for one scenario row and reports it with a
        /// BeforeWaitBeforeStart message. On a link root it also starts the linked tree. It returns
        /// true once any non-null condition has been handled, and a count loop handles only its
        /// first non-null condition.
        /// </summary>
        private static bool HandleEachLoopCondition(FolderTest ParentFolder, bool bLoopingOnScenario, bool loopByCount, bool loopByTime, ArrayList loopDesc, int scenarioIndex, string elapsedTime)
        {
            foreach (LoopCondition lCond in ParentFolder.FolderProperties.Scenarios.LoopConditions)
            {
                if (lCond != null)
                {
                    structLoopValues loopValue = new structLoopValues();
                    loopValue.sLoopName = lCond.LoopName;
                    // The first condition in a row gets the value passed in, which LoopTest passes
                    // as false; every later condition gets true.
                    loopValue.bPartOfScenario = bLoopingOnScenario;
                    int dontrunArrayIndex = scenarioIndex; //array index for Scenario.Description and Scenario.DontRunCondition
                    // Count and time loops have a single description row, so they use row 0.
                    if ((lCond.LoopType == LoopTypes.BYCOUNT) || (lCond.LoopType == LoopTypes.BYTIME))
                        dontrunArrayIndex = 0;
                    try
                    {
                        loopValue.sDesc = ((string)loopDesc[dontrunArrayIndex]).Trim();
                    }
                    catch (Exception ex)
                    {
                        TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "LoopTest " + ex.Message, TraceMessageType.Exception);
                        loopValue.sDesc = "";
                    }
                    bLoopingOnScenario = true;
                    loopValue.iRowIndex = scenarioIndex;
                    loopValue.ScenarioID = (int)lCond.ScenarioID;

                    if ((lCond.LoopType != LoopTypes.BYCOUNT) && (lCond.LoopType != LoopTypes.BYTIME))
                    {
                        try
                        {
                            string value = "";
                            // A row beyond the stored values leaves the value empty.
                            if (lCond.LoopValues.Count > scenarioIndex)
                                value = (string)lCond.LoopValues[scenarioIndex];

                            // With "ALLTests" the value is set on every test under the folder that
                            // has the parameter, and the shown value comes from the first such
                            // test found.
                            if (lCond.TestName == "ALLTests")
                            {
                                // An empty value for a condition that is not nullable and not
                                // Boolean leaves all parameters as they are, and sLoopValue stays
                                // unset.
                                if (value.Trim().Length == 0 && !lCond.IsNullable && lCond.DataType != DataType.Boolean)
                                {
                                    //do nothing. if we are just running verify params or something!
                                }
                                else
                                {
                                    UpdateParamsFolder(ParentFolder, lCond, value);

                                    //Need to send a liteTest since in the value tags we only care about the test/param values
                                    BaseTest onlyTestToBeLooped = (BaseTest)ParentFolder.FindTestWithParameter(lCond.ParamName);

                                    // The display name comes from the parameter's own formatting
                                    // when the test is found, otherwise the raw value is shown.
                                    if (onlyTestToBeLooped != null)
                                    {
                                        loopValue.sLoopValue = GetConditionName(onlyTestToBeLooped, lCond, value);
                                    }
                                    else
                                    {
                                        //We should never be here since a parameter is being looped, it should 
                                        //have been found per the above
                                        loopValue.sLoopValue = value;
                                    }
                                }
                            }
                            else if (string.Compare(lCond.TestName, "Global Variables") == 0)
                               loopValue.sLoopValue = HandleGVLoop(scenarioIndex, lCond);
                            else
                            {
                                // A non-empty value is written to the parameter, input value or
                                // limit, of the one test identified by the condition's test index.
                                ParentFolder.SetTestDescriptionName(((string)loopDesc[dontrunArrayIndex]).Trim());
                                BaseTest t = ParentFolder.FindTest(lCond.TestIndex);

                                // An empty value for a condition that is not nullable and not
                                // Boolean reads the parameter's current value back instead of
                                // writing, so the shown value matches what the test will use.
                                if (value.Trim().Length == 0 && !lCond.IsNullable && lCond.DataType != DataType.Boolean)
                                {
                                    //this will happen in the case of verify params only,re-get the parameter value
                                    value = GetLastParamValue(t, lCond);
                                    loopValue.sLoopValue = GetConditionName(t, lCond, value);
                                }
                                else
                                {
                                    UpdateParams(t, lCond, value);                                    
                                    loopValue.sLoopValue = GetConditionName(t, lCond, value);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            SetDebugMessage("Error in setting param in Loop at row " + scenarioIndex + "  " + ex.Message, SoundLevel.INFO);
                        }
                    }
                    else
                    {
                        ParentFolder.SetTestDescriptionName(((string)loopDesc[dontrunArrayIndex]).Trim());
                        // Count loops show a one-based pass number, so index 0 shows "1"; time
                        // loops show the elapsed time text built by LoopTest.
                        if (loopByCount)
                            loopValue.sLoopValue = ((int)(scenarioIndex + 1)).ToString();
                        else if (loopByTime)
                            loopValue.sLoopValue = elapsedTime;

                        //if low level linked tree,the link root folder will be parent folder of current folder
                        if (ParentFolder.FolderProperties.LinkRoot)
                            loopValue.isLinkedTree = true;
                        else
                            loopValue.isLinkedTree = false;
                    }

                    // Nothing is announced after a stop, which also means a stopped run does not
                    // start a linked tree here.
                    if (msgDelegate != null && !GlobalStatus.Stop)
                    {
                        TestMessage messageBeforeWaitBeforeStart = new TestMessage();
                        messageBeforeWaitBeforeStart.Message = ParentFolder.TestPath;
                        messageBeforeWaitBeforeStart.NodeRID = ParentFolder.Properties.NodeRID;
                        messageBeforeWaitBeforeStart.Object = loopValue;
                        messageBeforeWaitBeforeStart.Result = TestResult.Passed;
                        messageBeforeWaitBeforeStart.TestIndex = ParentFolder.Index;
                        if (msgDelegate != null)
                            msgDelegate(TestMsgType.BeforeWaitBeforeStart, messageBeforeWaitBeforeStart);

                        // The loop name and value are stored before StartOfLinkedTesting so that
                        // AddExtraLinkedTreeConfigs can record them with the linked tree.
                        if (ParentFolder.FolderProperties.LinkRoot && ParentFolder != null)
                        {
                            linkedLoopName = loopValue.sLoopName;
                            linkedLoopValue = loopValue.sLoopValue;
                            StartOfLinkedTesting(ParentFolder);
                        }
                    }
                    // A count loop has a single counter, so the remaining conditions are not
                    // processed.
                    if (lCond.LoopType == LoopTypes.BYCOUNT)
                        break;
                }
            }
            return bLoopingOnScenario;
        }

        /// <summary>
        /// A non-empty row value is written to the named global variable and returned. An empty or
        /// missing value leaves the variable alone and returns its current value, or "" when it
        /// does not exist or an exception is reported.
        /// </summary>
        private static string HandleGVLoop(int scenarioIndex,LoopCondition loop)
        {
           try
           {
                string value = "";
                if (loop.LoopValues.Count > scenarioIndex)
                    value = (String)loop.LoopValues[scenarioIndex];

                if (!string.IsNullOrEmpty(value))
                {
                    GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable(loop.ParamName, value);
                    return value;
                }
                else
                {
                    string setValue=""; 
                    if (GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(loop.ParamName, out setValue))
                        return setValue;
                }
            }
            catch (Exception ex)
            {
                SetDebugMessage("Error in setting param in Loop at row " + scenarioIndex + "  " + ex.Message, SoundLevel.INFO);                
            }
           return "";
        }
         
        
        /// <summary>
        /// Decides after a pass whether the loop should end, in three steps. First the run-time
        /// stop-on-error outcome is checked, then the folder's configured stop-on-error together
        /// with its failed flag. Last come the branch, stop and stop-loop flags and the pending
        /// post-condition action. Some outcomes are consumed by resetting them.
        /// </summary>
        private static bool CheckForPostConditions(ref FolderTest ParentFolder)
        {
            bool condMet = false;
            switch (ParentFolder.RuntimeAttributes.StopOnError)
            {
                case StopOnErrorTypes.SkipToNextLoopIteration:
                    // Skipping to the next iteration does not end the loop; the run-time value
                    // goes back to the folder's configured value only when that value is
                    // SkipTheFolder or None.
                    switch (ParentFolder.Properties.StopOnError)
                    {
                        case StopOnErrorTypes.SkipTheFolder:
                            ParentFolder.RuntimeAttributes.StopOnError = StopOnErrorTypes.SkipTheFolder;
                            break;
                        case StopOnErrorTypes.None:
                            ParentFolder.RuntimeAttributes.StopOnError = StopOnErrorTypes.None;
                            break;
                    }
                    break;
                case StopOnErrorTypes.SkipToFirstTestAfterTheLoop:
                    // Skipping past the loop ends the loop, and the run-time value is reset in the
                    // same way, with SkipToFirstTestAfterTheLoop also kept as a configured value.
                    switch (ParentFolder.Properties.StopOnError)
                    {
                        case StopOnErrorTypes.SkipToFirstTestAfterTheLoop:
                            ParentFolder.RuntimeAttributes.StopOnError = StopOnErrorTypes.SkipToFirstTestAfterTheLoop;
                            break;
                        case StopOnErrorTypes.SkipTheFolder:
                            ParentFolder.RuntimeAttributes.StopOnError = StopOnErrorTypes.SkipTheFolder;
                            break;
                        case StopOnErrorTypes.None:
                            ParentFolder.RuntimeAttributes.StopOnError = StopOnErrorTypes.None;
                            break;
                    }
                    condMet = true;
                    break;
                // These outcomes end the loop and are left in place, so outer code can still act
                // on them.
                case StopOnErrorTypes.SkipToNextCategory:
                case StopOnErrorTypes.SkipToNextUnit:
                case StopOnErrorTypes.CompleteStop:
                case StopOnErrorTypes.CompleteStopNoRetry:
                case StopOnErrorTypes.IgnoreSession:
                    condMet = true;
                    break;
                case StopOnErrorTypes.None:
                    break;
                case StopOnErrorTypes.PauseTestTree:
                    break;
                case StopOnErrorTypes.SkipTheFolder:
                    break;
            }

            // The folder's own stop-on-error value ends the loop when the pass failed.
            switch (ParentFolder.Properties.StopOnError)
            {
                case StopOnErrorTypes.SkipTheFolder:
                case StopOnErrorTypes.SkipToNextLoopIteration:
                case StopOnErrorTypes.SkipToFirstTestAfterTheLoop:
                case StopOnErrorTypes.SkipToNextUnit:
                    condMet |= ParentFolder.RuntimeAttributes.Failed;
                    break;
            }
                                
            // Any of these three flags ends the loop whatever the stop-on-error values are.
            if (GlobalStatus.BranchOnError || GlobalStatus.Stop || ParentFolder.RuntimeAttributes.StopLoop)
                condMet = true;

            // Skip-to-next-iteration and skip-past-loop actions are consumed by resetting them to
            // None; the actions that end the whole run end the loop and stay set for outer
            // handling.
            switch (ParentFolder.RuntimeAttributes.PostConditionAction)
            {
                case PostConditionActions.SkipToNextLoopIteration:
                    ParentFolder.RuntimeAttributes.PostConditionAction = PostConditionActions.None;
                    break;
                case PostConditionActions.SkipToFirstTestAfterTheLoop:
                    condMet = true;
                    ParentFolder.RuntimeAttributes.PostConditionAction = PostConditionActions.None;
                    break;
                case PostConditionActions.SkipToNextCategory:
                case PostConditionActions.CompleteStop:
                case PostConditionActions.CompleteStopNoRetry:
                case PostConditionActions.IgnoreSession:
                case PostConditionActions.RestartTestTree:
                    condMet = true;
                    break;
                case PostConditionActions.None:
                    break;
                case PostConditionActions.PauseTestTree:
                    break;
                case PostConditionActions.SkipTheFolder:
                    break;
            }
            return condMet;
        }
         
        /// <summary>
        /// Pads to at least two digits: 7 gives "07" and 125 gives "125".
        /// </summary>
        private static string IntToStringForTime(int num)
        {
            try
            {
                if (num < 10)
                    return "0" + num.ToString();
                else
                    return num.ToString();
            }
            catch { }
            return "00";
        }

        /// <summary>
        /// Joins simple don't-run conditions from left to right with no precedence, and returns
        /// false when the scenario should be skipped. A condition holding means "don't run", so by
        /// De Morgan an "&amp;" joins the can-run results with OR and a "|" joins them with AND. An
        /// empty or plain condition is handled by the single call after the loop.
        /// </summary>
        private static bool CanScenarioRun(string dontRunCondition)
        {
            bool bRetValue = false;
            int i = 0;
            bool bPrevAndCondition = false;
            while (dontRunCondition.Contains("&") || dontRunCondition.Contains("|"))
            {
                bool bAndCondition = false;
                int andIndex = dontRunCondition.IndexOf("&");
                // bAndCondition is set when the separator found is "|", because a "|" between
                // don't-run conditions means both can-run results must be true.
                if (andIndex == -1)
                {
                    bAndCondition = true;
                    andIndex = dontRunCondition.IndexOf("|");
                }

                bool bSec = CanScenarioRunThisCondition(dontRunCondition.Substring(0, andIndex).Trim());
                // The first piece sets the result and each later piece is joined using the
                // separator that came before it.
                if (i == 0)
                    bRetValue = bSec;
                else
                {
                    if (bPrevAndCondition)
                        bRetValue &= bSec;
                    else
                        bRetValue |= bSec;
                }

                bPrevAndCondition = bAndCondition;
                i++;

                // The piece and its one-character separator are removed, so the loop ends when no
                // separator remains.
                dontRunCondition = dontRunCondition.Remove(0, andIndex + 1).Trim();
            }

            // With no separators at all the result starts as false and is ORed with this one, so
            // the single condition decides.
            bool b = CanScenarioRunThisCondition(dontRunCondition);
            if (bPrevAndCondition)
                bRetValue &= b;
            else
                bRetValue |= b;

            return bRetValue;
        }

        /// <summary>
        /// Evaluates one "name operator number" condition against GlobalStatus.LoopDetails and
        /// returns false, don't run, only when the comparison holds. Blank text, no operator, a
        /// name that is not present, or a value that does not parse all return true, so the
        /// scenario runs.
        /// </summary>
        private static bool CanScenarioRunThisCondition(string dontRunCondition)
        {
            if (dontRunCondition.Trim() == "")
                return true;

            // Two-character operators are listed first, so "<=" is matched before "=" or "<" could
            // match part of it.
            string opertaors = "<=,=<,>=,=>,!=,=,<,>";
            string[] ops = opertaors.Split(',');
            int operatorIndex = -1;
            string opStr = "";
            foreach (string op in ops)
            {
                operatorIndex = dontRunCondition.IndexOf(op);
                if (operatorIndex != -1)
                {
                    opStr = op.Trim();
                    break;
                }
            }

            if (operatorIndex == -1)
                return true;

            string left = dontRunCondition.Substring(0, operatorIndex).Trim();
            string right = dontRunCondition.Substring(operatorIndex + opStr.Length).Trim();
            string value = GlobalStatus.LoopDetails;
            // A quick substring test; the exact token match is done after splitting.
            int index = value.IndexOf(left);

            if (index > -1)
            {
                // The details are split on the three separators and the token after a matching
                // name is taken as its value; if the tokens were Temp and 30, "Temp > 25" would
                // compare 30 with 25.
                string[] splitArr = value.Split(new string[] { "_._", "_ _", "__" }, StringSplitOptions.RemoveEmptyEntries);
                string checkVal = "";
                int lVal = -1;
                int rVal = -1;
                for (int i = 0; i < splitArr.Length; i++)
                {
                    if (left == splitArr[i].Trim())
                    {
                        try
                        {
                            // A name in the last token has no value after it, so the index throws
                            // and checkVal is cleared; a value that does not parse is cleared the
                            // same way. The last matching token wins.
                            checkVal = splitArr[i + 1];
                            lVal = Int32.Parse(checkVal);
                            rVal = Int32.Parse(right);
                        }
                        catch
                        {
                            checkVal = "";
                        }
                    }
                }
                if (checkVal != "")
                {
                    // Each case returns false when the left value compares to the right as the
                    // operator says; for example ">" with 30 and 25 returns false, and with 20 and
                    // 25 falls through to true.
                    switch (opStr)
                    {
                        case "<=":
                        case "=<":
                            if (lVal <= rVal)
                                return false;
                            break;
                        case ">=":
                        case "=>":
                            if (rVal <= lVal)
                                return false;
                            break;
                        case "!=":
                            if (lVal != rVal)
                                return false;
                            break;
                        case "=":
                            if (lVal == rVal)
                                return false;
                            break;
                        case ">":
                            if (rVal < lVal)
                                return false;
                            break;
                        case "<":
                            if (rVal > lVal)
                                return false;
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the loop value into every test under the folder, at any depth. A test that throws
        /// is skipped silently so the rest are still updated.
        /// </summary>
        public static void UpdateParamsFolder(FolderTest ParentFolder, LoopCondition loop, string currentLoopValue)
        {
            foreach (BaseTest test in ParentFolder.TestList)
            {
                try
                {
                    if (test is FolderTest)
                        UpdateParamsFolder((FolderTest)test, loop, currentLoopValue);
                    else
                        UpdateParams(test, loop, currentLoopValue);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Writes the value as the parameter's input value, lower limit or upper limit, according
        /// to the loop's target. Only the input value uses the second array index, and any other
        /// loop target changes nothing.
        /// </summary>
        public static void UpdateParams(BaseTest test, LoopCondition loop, string currentLoopValue)
        {
            try
            {
                switch (loop.LoopOnType)
                {
                    case LoopOnTypes.INPUTPARAM:
                        test.Properties.Parameters.SetParamValue(loop.ParamName, currentLoopValue, loop.ArrayIndex, loop.Array2DIndex);
                        break;
                    case LoopOnTypes.LL:
                        test.Properties.Parameters.SetParamLowerLimit(loop.ParamName, currentLoopValue, loop.ArrayIndex);
                        break;
                    case LoopOnTypes.UL:
                        test.Properties.Parameters.SetParamUpperLimit(loop.ParamName, currentLoopValue, loop.ArrayIndex);
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "UpdateParams : " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Reads back the parameter's current input value, lower limit or upper limit, according to
        /// the loop's target. It returns "" for any other target or when the read throws.
        /// </summary>
        public static string GetLastParamValue(BaseTest test, LoopCondition loop)
        {
            string paramValue = "";
            try
            {
                switch (loop.LoopOnType)
                {
                    case LoopOnTypes.INPUTPARAM:
                        paramValue = test.Properties.Parameters.GetParamValue(loop.ParamName);
                        break;
                    case LoopOnTypes.LL:
                        paramValue = test.Properties.Parameters.GetParamLL(loop.ParamName);
                        break;
                    case LoopOnTypes.UL:
                        paramValue = test.Properties.Parameters.GetParamUL(loop.ParamName);
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "GetLastParamValue : " + ex.Message, TraceMessageType.Exception);
            }
            return paramValue;
        }

        /// <summary>
        /// Returns the trimmed value in the parameter's display form; if the parameter is missing
        /// or formatting throws, the trimmed raw value is returned.
        /// </summary>
        public static string GetConditionName(BaseTest test, LoopCondition loop, string currentValue)
        {
            try
            {
                currentValue = currentValue.Trim();
                ParameterCls param = test.Properties.Parameters.GetParameter(loop.ParamName);
                if (param != null)
                {
                    currentValue = param.GetDisplayValue(currentValue);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.Scheduler", "GetConditionName : " + ex.Message, TraceMessageType.Exception);
            }
            return currentValue;
        }

        /// <summary>
        /// Sends the text as a message that is not tied to a result, and plays the level's sound
        /// when the text is not blank, the level is not None and sound is enabled. Nothing happens
        /// at all when no delegate is set.
        /// </summary>
        public static void SetDebugMessage(string msg, SoundLevel sound)
        {
            if (msgDelegate != null)
            {
                if (msg.Trim() == "")
                {
                    TestMessage message = new TestMessage();
                    message.Message = msg;
                    message.NodeRID = -1;
                    message.Object = null;
                    message.Result = TestResult.Passed;
                    message.TestIndex = "";
                    if (msgDelegate != null)
                        msgDelegate(TestMsgType.NoMessageTypeRelatedToResult, message);
                }
                else
                {
                    TestMessage message = new TestMessage();
                    message.Message = msg;
                    message.NodeRID = -1;
                    message.Object = null;
                    message.Result = TestResult.Passed;
                    message.TestIndex = "";
                    if (msgDelegate != null)
                        msgDelegate(TestMsgType.NoMessageTypeRelatedToResult, message);
                    if (sound != SoundLevel.None && QTM.WConfig.EnableSound)
                    {
                        // The enum's numeric value picks the file, so INFO (1) plays
                        // soundFiles[1].
                        int index = int.Parse(Enum.Format(typeof(SoundLevel), sound, "d"));
                        PlaySound(soundFiles[index], IntPtr.Zero, SoundFlags.SND_FILENAME | SoundFlags.SND_ASYNC);
                    }
                }
            }
        }

        /// <summary>
        /// Reports that a GoNoGo run did not start. The setup status is marked failed, and the
        /// SetupTest Message global variable is sent as the text together with the last serial
        /// number and the current error code.
        /// </summary>
        public static void SendGoNoGoDidNotStartMsg()
        {
            // Logs SetupTest result in History page
            GlobalStatus.SetupTestStatus = TestResult.Failed;
            TestMessage message = new TestMessage();
            string errMsg = "";
            GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable("SetupTest Message", out errMsg);
            message.Message = errMsg;
            message.Object = QTM.WConfig.LastUsedSerialNumber;
            message.Result = TestResult.Failed;
            message.ErrorCode = GlobalVariableManager.QTMGlobalVariable.GetErrorCode();
            msgDelegate(TestMsgType.SetupTestDone, message);
        }

        /// <summary>
        /// Sends a TestMessage of type Node Select Test which is processed on UI thread to highlight the test in tree
        /// associated with a cancelled(by clicking Cancel) modal dialog. We want this highlighted test to match the
        /// test highlighted when the modal dialog ID displayed, so we need to use the message queue to ensure the
        /// right test is cancelled from the UI thread.
        /// </summary>
        /// <param name="tMessage"></param>
        internal static void SendNodeSelectMessage(TestMessage tMessage)
        {
            if (msgDelegate != null)
                msgDelegate(TestMsgType.OnTestNodeSelected, tMessage);
        }

        /// <summary>
        /// Sends a TestResultPlugin_LogDone message: that plug-in's logging is complete (its caption)
        /// </summary>
        /// <param name="trPlugin"></param>
        internal static void SendLogDoneMessage(TestResultPlugin trPlugin)
        {
            TestMessage message = new TestMessage();     
            message.Message = trPlugin.Caption;

            if (msgDelegate != null)
                msgDelegate(TestMsgType.OnLoggingPluginComplete, message);
        }
    }
}
