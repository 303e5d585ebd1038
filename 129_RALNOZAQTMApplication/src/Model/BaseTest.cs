using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// A node of the test tree: a test of one kernel, or (through FolderTest) a folder of tests. It
    /// keeps its name, its index (a GUID, copied to Properties.TestIndexCopy), its parent folder and
    /// its properties; the kernel tests override RunQTMTest/StopQTMTest.
    /// </summary>
    [Serializable()]
    public class BaseTest : ISerializable
    {
        protected string name = "";
        protected string index = "";
        private string nodeType = "";
        private string targetName = "";
        protected FolderTest parent;
        private TestProperties properties = new TestProperties();
        private string originalIndex = "";
        private bool isTestStep;
        [NonSerialized]
        protected TestRuntimeAttributes runtimeAttributes = new TestRuntimeAttributes();
        [NonSerialized]
        private TestUserInterfaceProperties userInterfaceProperties = new TestUserInterfaceProperties();

        /// <summary>Where the tests send their messages (QTM's message handler).</summary>
        public static MessageDelegate msgDelegate;

        /// <summary>
        /// The tests started and not yet done, by name (the description name where one is set, else
        /// the test name); a folder waits until it is empty.
        /// </summary>
        public static Hashtable ListOfTestsRunning = Hashtable.Synchronized(new Hashtable());

        protected string RunningName
        {
            get { return Properties.DescriptionName.Trim() != "" ? Properties.DescriptionName.Trim() : Properties.TestName; }
        }

        public BaseTest()
        {
        }

        public BaseTest(string name)
        {
            this.name = name;
            index = Guid.NewGuid().ToString();
            properties.TestName = name;
            properties.RealName = name;
            properties.TestIndexCopy = index;
        }

        public BaseTest(string name, string targetName)
            : this(name)
        {
            this.targetName = targetName;
        }

        protected BaseTest(SerializationInfo info, StreamingContext context)
        {
            name = info.GetString("Name");
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", name);
        }

        [XmlAttribute("NodeType")]
        [Browsable(false)]
        public virtual string NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }

        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute("Index")]
        public virtual string Index
        {
            get { return index; }
            set
            {
                index = value;
                Properties.TestIndexCopy = value;
            }
        }

        [XmlAttribute("TargetName")]
        public string TargetName
        {
            get { return targetName; }
            set { targetName = value; }
        }

        [XmlIgnore]
        public FolderTest Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public virtual TestProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        /// <summary>The index the test had in the tree it was copied from.</summary>
        [XmlAttribute("OriginalIndex")]
        public string OriginalIndex
        {
            get { return originalIndex; }
            set { originalIndex = value; }
        }

        /// <summary>True for a step of a test case.</summary>
        [XmlAttribute("IsTestStep")]
        public bool IsTestStep
        {
            get { return isTestStep; }
            set { isTestStep = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public TestRuntimeAttributes RuntimeAttributes
        {
            get
            {
                if (runtimeAttributes == null)
                    runtimeAttributes = new TestRuntimeAttributes();
                return runtimeAttributes;
            }
            set { runtimeAttributes = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public TestUserInterfaceProperties TestUserInterfaceProperties
        {
            get
            {
                if (userInterfaceProperties == null)
                    userInterfaceProperties = new TestUserInterfaceProperties();
                return userInterfaceProperties;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public string RealName
        {
            get { return Properties.RealName; }
        }

        /// <summary>The names of the folders from the root down to this test, dot separated.</summary>
        [XmlIgnore]
        [Browsable(false)]
        public string TestPath
        {
            // The tree view sets the path of the node that shows the test; unset, it is built from the names.
            get { return testPath ?? (parent == null ? Properties.TestName : parent.TestPath + "." + Properties.TestName); }
            set { testPath = value; }
        }

        private string testPath;

        /// <summary>The root of the tree this test is in.</summary>
        [XmlIgnore]
        [Browsable(false)]
        public RootTest Root
        {
            get { return GetRootTest(); }
        }

        /// <summary>The test case this test is a step of, or null.</summary>
        [XmlIgnore]
        [Browsable(false)]
        public TestCaseTest TestCase
        {
            get
            {
                for (FolderTest folder = this as FolderTest ?? parent; folder != null; folder = folder.Parent)
                {
                    if (folder is TestCaseTest)
                        return (TestCaseTest)folder;
                }
                return null;
            }
        }

        public RootTest GetRootTest()
        {
            BaseTest test = this;
            while (test.parent != null)
                test = test.parent;
            return test as RootTest;
        }

        /// <summary>The nearest folder above that is the root of a linked tree, or null.</summary>
        public FolderTest GetLinkRootFolder()
        {
            for (FolderTest folder = this as FolderTest ?? parent; folder != null; folder = folder.Parent)
            {
                if (folder.FolderProperties.LinkRoot)
                    return folder;
            }
            return null;
        }

        /// <summary>The folder above whose index is loopIndex (the folder whose loop this test is linked to), or null.</summary>
        public FolderTest FindLoopParent(string loopIndex)
        {
            for (FolderTest folder = parent; folder != null; folder = folder.Parent)
            {
                if (folder.Index == loopIndex)
                    return folder;
            }
            return null;
        }

        /// <summary>Adds a link from each looping folder above this test (nearest first) to this test to list.</summary>
        public void CreateLoopParentList(ArrayList list)
        {
            for (FolderTest folder = parent; folder != null; folder = folder.Parent)
            {
                if (folder.FolderProperties.Scenarios != null && !folder.FolderProperties.DisableLooping)
                    list.Add(new DeletedLink(folder.Index, Index));
            }
        }

        public virtual bool UpdateLoopValues()
        {
            return true;
        }

        protected void SetDebugMessage(string message)
        {
            TraceMessage.Write(ToString(), message, TraceMessageType.Exception);
        }

        /// <summary>Stops the test if it runs: its target stops it.</summary>
        public void StopTest()
        {
            StopQTMTest();
            ListOfTestsRunning.Remove(RunningName);
        }

        /// <summary>
        /// Copies this node's base fields (name, index, target, a copy of the properties) into test.
        /// </summary>
        public virtual void Copy(BaseTest test)
        {
            test.name = name;
            test.index = index;
            test.targetName = targetName;
            test.nodeType = nodeType;
            Properties.Copy(test.Properties);
        }

        public virtual BaseTest Clone()
        {
            BaseTest test = (BaseTest)Activator.CreateInstance(GetType());
            Copy(test);
            return test;
        }

        public virtual void Add(BaseTest baseTest) { }
        public virtual void Insert(BaseTest baseTest, int index) { }
        public virtual void Remove(BaseTest baseTest) { }
        public virtual void Clear() { }

        public virtual void CreateParent(FolderTest pTest)
        {
            parent = pTest;
        }

        public virtual bool IsValidTestCase()
        {
            return true;
        }

        public virtual int GetSetNumberOfTests()
        {
            Properties.NumberOfTests = 1;
            return 1;
        }

        public virtual void GetSelectedTests(ref ArrayList testNames, ref ArrayList nodeNames)
        {
            if (Properties.CheckStateTest != CheckState.Unchecked)
            {
                testNames.Add(Properties.TestName);
                nodeNames.Add(Properties.RealName);
            }
        }

        public virtual int QueueTestCount(int depth, ArrayList list)
        {
            return 0;
        }

        /// <summary>
        /// Whether the test runs in its folder's pass, by the rules a folder keeps for itself: an
        /// unchecked test only when run from its menu; while a branch on error is pending only its
        /// target; once a failure or a post-condition stops the folder only a tree must-run test, a
        /// folder must-run test of a failed folder, a paused tree or a retried parent; a tool test
        /// only when run from its menu; a met pre-condition skips it.
        /// </summary>
        public virtual bool CanTestRun(TestRuntimeAttributes folderAttributes)
        {
            if (GlobalStatus.BranchOnError && Index.Trim() != GlobalStatus.BranchOnTestIndex.Trim() && (OriginalIndex ?? "").Trim() != GlobalStatus.BranchOnTestIndex.Trim())
                return false;
            if (Properties.CheckStateTest == CheckState.Unchecked)
                return folderAttributes.RightClickTest;
            // A post-condition's action handed to the folder (other than a pause) stops it as a stop-on-error does.
            bool postConditionStops = folderAttributes.PostConditionAction != PostConditionActions.None && folderAttributes.PostConditionAction != PostConditionActions.PauseTestTree;
            if ((folderAttributes.StopOnError > 0 || postConditionStops) && folderAttributes.PostConditionAction != PostConditionActions.RestartTestTreeWithoutMustRuns)
                return Properties.TreeMustRun || (Properties.FolderMustRun && folderAttributes.Failed)
                    || RuntimeAttributes.StopOnError == StopOnErrorTypes.PauseTestTree || Scheduler.ParentHasRetry(this);
            if (Properties.ToolTest && !RuntimeAttributes.RightClickTest)
                return false;
            return Properties.PreCondition == null || !Properties.PreCondition.IsConditionMet(new ParameterCollection(), TestResult.Passed);
        }

        /// <summary>
        /// Runs the test on its target (QTM.theRegistry finds the target and the container by the
        /// test's TargetName and RealName). The kernel test's RunQTMTest reports the outcome through
        /// TestDone; an exception thrown on the way ends the test as an exception.
        /// </summary>
        public virtual bool StartTest()
        {
            RuntimeAttributes.TestRan = true;
            RuntimeAttributes.TestStartTime = DateTime.Now;
            ListOfTestsRunning[RunningName] = this;
            // The test DLLs' QTMInfo (CurrentTestName, CurrentLoopDetails, ParamList) and the debug
            // windows (its logging flag) read the test that runs from the global "CurrentTestDetails".
            RALNOZA.GlobalVariableManager.QTMGlobalVariable.SetGlobalVariableObject("CurrentTestDetails", new MsgData { TestFullPath = TestPath, TestIndex = Index,
                LoopDetails = GlobalStatus.LoopDetails, LoggingEnabled = Properties.LoggingEnabled, ParamResult = Properties.Parameters == null ? null : Properties.Parameters.GetParameterExportList(false, false, false) });
            SendTestMessage(TestMsgType.OnTestStart, TestResult.Running, RuntimeAttributes.TestStartTime);

            object objParams = Properties.Parameters == null ? null : Properties.Parameters.GetParameterObjectInputFormat();
            object objResults = null;
            try
            {
                // The registry loads the test's container the first time one of its tests runs.
                QTM.theRegistry.LoadContainer(Properties.RealName, Properties.TargetName, false);
                QTM.theRegistry.RunTest(this, ref objParams, ref objResults);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "StartTest " + Properties.TestName + " " + ex.Message, TraceMessageType.Exception);
                TestDone(TestResult.Exception, objResults);
                return false;
            }
            return !RuntimeAttributes.Failed;
        }

        /// <summary>
        /// Ends a run: takes the output values into the parameters, marks the test failed unless it
        /// passed (within its outputs' limits where its result is based on them), and reports the result.
        /// </summary>
        protected internal void TestDone(TestResult result, object objResults)
        {
            if (objResults != null && Properties.Parameters != null)
                Properties.Parameters.UpdateParameters(objResults, false);
            // The outputs' values go into their "GV Set" variables.
            if (Properties.Parameters != null)
                Properties.Parameters.UpdateToGlobalVariables();
            // With TestResultBasedOnLimits a passed test fails where an output is outside its limits.
            if (result == TestResult.Passed && Properties.TestResultBasedOnLimits && Properties.Parameters != null && !Properties.Parameters.OutputParametersInLimits)
                result = TestResult.Failed;
            RuntimeAttributes.Failed = result != TestResult.Passed;
            // A failed test's own stop-on-error level goes into its run, where its folder takes it up.
            if (RuntimeAttributes.Failed && Properties.StopOnError > RuntimeAttributes.StopOnError)
                RuntimeAttributes.StopOnError = Properties.StopOnError;
            // A met post-condition hands its action to the run (its folder and a looping folder's scheduler take it up).
            if (Properties.PostCondition != null && Properties.PostCondition.IsConditionMet(Properties.Parameters, result))
                RuntimeAttributes.PostConditionAction = Properties.PostCondition.Action;
            // A failed test is listed for the results dialog and sets the run's result, unless the
            // run has already failed or the test's result is held for its step.
            Properties.TestResult = result == TestResult.Passed;
            if (result != TestResult.Passed && GlobalStatus.GlobalTestResult != TestResult.Failed && !GlobalStatus.TestMsgHold)
                GlobalStatus.GlobalTestResult = result;
            RuntimeAttributes.Exception = result == TestResult.Exception;
            ListOfTestsRunning.Remove(RunningName);
            // The result views take the logged parameters with their values (ParamValue items).
            SendTestMessage(TestMsgType.OnTestResult, result, Properties.Parameters == null ? new ArrayList() : Properties.Parameters.GetParameterExportList(true, false, false));
        }

        protected void SendTestMessage(TestMsgType msgType, TestResult result, object details)
        {
            if (msgDelegate == null)
                return;
            TestMessage msg = new TestMessage();
            msg.Message = TestPath;
            msg.RealName = Properties.RealName;
            msg.Result = result;
            msg.Object = details;
            msg.TestIndex = Index;
            msg.NodeRID = Properties.NodeRID;
            msg.TestPathInTree = TestPath;
            // The unit's serial number, as the folders' messages carry it (the result plug-ins' UUT_SN).
            RALNOZA.GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable("SN", out msg.SerialNumber);
            msgDelegate(msgType, msg);
        }

        /// <summary>Takes the parameters the test's container gives now (its target's GetAllParamInfo), keeping the values and limits of those it had.</summary>
        public virtual bool SyncParameters(ArrayList failedList)
        {
            QTMTestContainer container;
            QTMTarget target = QTM.theRegistry.GetTarget(Properties.TargetName);
            object objParams = null;
            if (target != null && QTM.theRegistry.LoadContainer(Properties.RealName, Properties.TargetName, false)
                && QTM.theRegistry.GetContainerForTest(Properties.RealName, target.Name, out container))
                target.GetAllParamInfo(this, Properties.RealName, container.Name, ref objParams);
            if (objParams == null)
            {
                failedList.Add(Properties.TestName);
                return false;
            }
            ParameterCollection oldParams = Properties.Parameters;
            Properties.Parameters = new ParameterCollection(objParams).SelectedParameters();
            return oldParams == null || Properties.SyncParameters(oldParams);
        }

        public virtual bool ResetRetryCount()
        {
            Properties.RetryCount = 0;
            return true;
        }

        public virtual bool ResetComment()
        {
            Properties.Comment = "";
            return true;
        }

        public virtual void RunQTMTest(string testName, string containerName, ref object objParameters, ref object objProperties)
        {
        }

        public virtual void StopQTMTest()
        {
        }

        public virtual void RemoveRegistrationInformation()
        {
            Properties.NodeRID = -1;
        }

        public virtual void RemoveLoopLinkTest(string strIndex)
        {
            Properties.LoopLinks.Remove(strIndex);
        }

        public virtual void OnPropChanged(PropertyValueChangedEventArgs e)
        {
        }

        public virtual void Display(int indent)
        {
            Console.WriteLine(new string(' ', indent) + Properties.TestName);
        }

        public override string ToString()
        {
            return Properties.TestName;
        }
    }
}
