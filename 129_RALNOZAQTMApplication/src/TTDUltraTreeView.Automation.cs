using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMInterface;
using RALNOZA.QTMInterface.Business_Objects;
using RALNOZA.QTMSecurity;

namespace RALNOZA.QTMApplication
{
    /// <summary>Placement of a test in the run queue, as SetQueuedState takes it (1 queues, 0 removes).</summary>
    public enum TestQueueState
    {
        Removed = 0,
        Added = 1,
    }

    /// <summary>
    /// The tree view's automation calls (TestTreeWindow answers the automation messages with them),
    /// its parameter-view and test-case plug-ins, the user-level switch and its clipboard file.
    /// Written from their callers and from the later WPF view's versions, on the UltraTree nodes.
    /// </summary>
    public partial class TTDUltraTreeView
    {
        public const string COMPRESSED_TREE_FILE_EXTENSION = ".cxtt";
        static string TEMP_DECOMPRESS_TREE_FILE_TEMPLATE_NAME = System.Windows.Forms.Application.UserAppDataPath +
                                                                 @"\tmp_DecompressTree_";

        /// <summary>
        /// The result is a fixed temp template plus the compressed file's base name with the plain
        /// tree extension. Two compressed trees with the same base name share one temp file.
        /// </summary>
        public static string GetDecompressedFileName(string compressedFileName)
        {
            string destinationFileName = Path.GetFileNameWithoutExtension(compressedFileName) + TREE_FILE_EXTENSION;
            return TEMP_DECOMPRESS_TREE_FILE_TEMPLATE_NAME + destinationFileName;
        }

        /// <summary>Any exception while reaching the root properties gives false.</summary>
        public bool IsTreeRegistered
        {
            get
            {
                try
                {
                    if (Root.RootProperties.TreeID != -1)
                    {
                        return true;
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>The first test management plug-in, or null.</summary>
        internal TestCasesPlugin TestCasesPlugin
        {
            get
            {
                foreach (TestCasesPlugin tcp in TestCasesPluginsColl.Values)
                {
                    return tcp;
                }
                return null;
            }
        }

        #region Finding tests

        /// <summary>The test of a node index, or of the first test of that name.</summary>
        private BaseTest FindAutomationTest(string testName, bool isTestIndex)
        {
            if (string.IsNullOrEmpty(testName) || ultraTreeTTDView.Nodes.Count == 0)
            {
                return null;
            }
            UltraTreeNode node = isTestIndex ? (UltraTreeNode)TestNodesColl[testName] : FindNode(testName, false);
            return node == null ? null : node.Tag as BaseTest;
        }

        /// <summary>The tests the request names: one by index, or every test of that name.</summary>
        private List<BaseTest> FindAutomationTests(ParamInfo paramInfo)
        {
            List<BaseTest> tests = new List<BaseTest>();
            if (paramInfo.IsTestIndex)
            {
                BaseTest test = FindAutomationTest(paramInfo.TestName, true);
                if (test != null)
                {
                    tests.Add(test);
                }
                return tests;
            }
            ultraTreeTTDView.SelectedNodes.Clear();
            ultraTreeTTDView.Nodes[0].Selected = true;
            UltraTreeNode startNode = ultraTreeTTDView.SelectedNodes[0];
            string searchName = GetRegexMatchString(paramInfo.TestName);
            while (SearchNodes(startNode, searchName, WorkspaceConfig.SearchOptions.TestName, false))
            {
                startNode = ultraTreeTTDView.SelectedNodes[0];
                if (startNode.Tag is BaseTest && !tests.Contains((BaseTest)startNode.Tag))
                {
                    tests.Add((BaseTest)startNode.Tag);
                }
                else
                {
                    break;
                }
            }
            return tests;
        }

        private static TestResult ResultOf(BaseTest test)
        {
            if (test.RuntimeAttributes.Exception)
                return TestResult.Exception;
            return test.RuntimeAttributes.Failed ? TestResult.Failed : TestResult.Passed;
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Updates the limits of a parameter on the test found by index, or on every test found by
        /// name. Result is true only when the last update reported no error.
        /// </summary>
        internal CallbackResultInfo SetTestParamLimits(ParamInfo paramInfo)
        {
            CallbackResultInfo resultInfo = new CallbackResultInfo();
            resultInfo.Message = "";
            try
            {
                if (!string.IsNullOrEmpty(paramInfo.ParameterName) && !string.IsNullOrEmpty(paramInfo.TestName) && Root.TestList.Count > 0)
                {
                    List<BaseTest> tests = FindAutomationTests(paramInfo);
                    if (paramInfo.IsTestIndex && tests.Count == 0)
                    {
                        resultInfo.Message = "SetTestParamLimits failed, invalid test index specified";
                        resultInfo.Result = false;
                        return resultInfo;
                    }
                    foreach (BaseTest test in tests)
                    {
                        string foundParamName;
                        if (test.Properties.Parameters.HasParameter(paramInfo.ParameterName, true, out foundParamName))
                        {
                            resultInfo.Message = UpdateParamLimits(paramInfo, test);
                        }
                    }
                    resultInfo.Result = string.IsNullOrEmpty(resultInfo.Message.ToString());
                    return resultInfo;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "SetTestParamLimits failed, " + ex.Message, TraceMessageType.Exception);
            }
            resultInfo.Result = false;
            return resultInfo;
        }

        /// <summary>An empty string on success, else the error; an empty limit leaves that limit unchanged.</summary>
        private string UpdateParamLimits(ParamInfo paramInfo, BaseTest temp)
        {
            try
            {
                if (!string.IsNullOrEmpty(paramInfo.LowerLimit))
                {
                    temp.Properties.Parameters.SetParamLowerLimit(paramInfo.ParameterName, paramInfo.LowerLimit, paramInfo.Index);
                }
                if (!string.IsNullOrEmpty(paramInfo.UpperLimit))
                {
                    temp.Properties.Parameters.SetParamUpperLimit(paramInfo.ParameterName, paramInfo.UpperLimit, paramInfo.Index);
                }
                TreeChanged = true;
            }
            catch (Exception ex)
            {
                return string.Format("Failed to update parameter {0}; Error {1}: ", paramInfo.ParameterName, ex.Message);
            }
            return "";
        }

        /// <summary>Sets the parameter's value on the test; an empty string on success, else the error.</summary>
        internal string UpdateParamValue(ParamInfo paramInfo, BaseTest test)
        {
            try
            {
                if (!test.Properties.Parameters.SetParamValue(paramInfo.ParameterName, paramInfo.ParameterValue, paramInfo.Index, paramInfo.Array2DIndex))
                {
                    return string.Format("Failed to update parameter {0} of {1}", paramInfo.ParameterName, test.Properties.TestName);
                }
                TreeChanged = true;
                if (ultraTreeTTDView.SelectedNodes.Count > 0 && ultraTreeTTDView.SelectedNodes[0].Tag == test)
                {
                    UpdateTestTreeSelections(ultraTreeTTDView.SelectedNodes[0]);
                }
            }
            catch (Exception ex)
            {
                return string.Format("Failed to update parameter {0}; Error {1}: ", paramInfo.ParameterName, ex.Message);
            }
            return "";
        }

        /// <summary>Sets the parameter value on the test by index or on every test of that name.</summary>
        public CallbackResultInfo SetTestParameter(ParamInfo paramInfo)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            cInfo.Message = "";
            try
            {
                if (!string.IsNullOrEmpty(paramInfo.ParameterName) && ultraTreeTTDView.Nodes.Count > 0)
                {
                    List<BaseTest> tests = FindAutomationTests(paramInfo);
                    bool found = false;
                    foreach (BaseTest test in tests)
                    {
                        string localParamName;
                        if (test.Properties.Parameters.HasParameter(paramInfo.ParameterName, true, out localParamName))
                        {
                            found = true;
                            cInfo.Message = UpdateParamValue(paramInfo, test);
                        }
                    }
                    if (!found)
                    {
                        cInfo.Message = "Test or parameter not found: " + paramInfo.TestName + "." + paramInfo.ParameterName;
                    }
                    cInfo.Result = string.IsNullOrEmpty(cInfo.Message.ToString());
                    return cInfo;
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SetTestParameter failed, " + exp.Message, TraceMessageType.Exception);
            }
            cInfo.Result = false;
            return cInfo;
        }

        /// <summary>Sets the parameter on every test under the folder of that name that holds it.</summary>
        public CallbackResultInfo SetTestParameterInFolder(ParamInfo paramInfo)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            cInfo.Message = "";
            try
            {
                UltraTreeNode folderNode = FindNode(paramInfo.FolderName, true);
                if (folderNode == null || !(folderNode.Tag is FolderTest) || string.IsNullOrEmpty(paramInfo.ParameterName))
                {
                    cInfo.Message = "Folder not found: " + paramInfo.FolderName;
                    cInfo.Result = false;
                    return cInfo;
                }
                bool found = false;
                foreach (UltraTreeNode node in folderNode.Descendants())
                {
                    BaseTest test = node.Tag as BaseTest;
                    string localParamName;
                    if (test == null || test.Properties.Parameters == null
                        || !test.Properties.Parameters.HasParameter(paramInfo.ParameterName, true, out localParamName))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(paramInfo.TestName) && test.Properties.TestName != paramInfo.TestName)
                    {
                        continue;
                    }
                    found = true;
                    string error = UpdateParamValue(paramInfo, test);
                    if (error.Length > 0)
                    {
                        cInfo.Message = error;
                    }
                }
                cInfo.Result = found && string.IsNullOrEmpty(cInfo.Message.ToString());
                return cInfo;
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SetTestParameterInFolder failed, " + exp.Message, TraceMessageType.Exception);
            }
            cInfo.Result = false;
            return cInfo;
        }

        /// <summary>
        /// Answers "Get Test Parameter Value" (the value), "Get Parameter Limit" (ParameterValue
        /// "0" the lower limit, "1" the upper) and "Get Parameter Units"; null when the test or
        /// parameter is unknown.
        /// </summary>
        public object GetTestParameterValue(ParamInfo paramInfo, string key)
        {
            try
            {
                BaseTest test = FindAutomationTest(paramInfo.TestName, paramInfo.IsTestIndex);
                if (test == null || test.Properties.Parameters == null)
                {
                    return null;
                }
                ParameterCls param = test.Properties.Parameters.FindParam(paramInfo.ParameterName);
                if (param == null)
                {
                    return null;
                }
                switch (key)
                {
                    case "Get Parameter Limit":
                        return paramInfo.ParameterValue == "1" ? param.UpperLimit : param.LowerLimit;
                    case "Get Parameter Units":
                        return param.Unit;
                    default:
                        return param.Value;
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "GetTestParameterValue failed, " + exp.Message, TraceMessageType.Exception);
            }
            return null;
        }

        /// <summary>Answers "Set Parameter Limit" (the limit given) and "Set Parameter Units".</summary>
        public CallbackResultInfo SetTestParameterValue(ParamInfo paramInfo, string key)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            try
            {
                BaseTest test = FindAutomationTest(paramInfo.TestName, paramInfo.IsTestIndex);
                if (test == null || test.Properties.Parameters == null || test.Properties.Parameters.FindParam(paramInfo.ParameterName) == null)
                {
                    cInfo.Message = "Test or parameter not found: " + paramInfo.TestName + "." + paramInfo.ParameterName;
                    cInfo.Result = false;
                    return cInfo;
                }
                if (key == "Set Parameter Units")
                {
                    cInfo.Result = test.Properties.Parameters.SetParamUOM(paramInfo.ParameterName, paramInfo.Units);
                    TreeChanged |= cInfo.Result;
                }
                else
                {
                    cInfo.Message = UpdateParamLimits(paramInfo, test);
                    cInfo.Result = string.IsNullOrEmpty(cInfo.Message.ToString());
                }
                return cInfo;
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "SetTestParameterValue failed, " + exp.Message, TraceMessageType.Exception);
            }
            cInfo.Result = false;
            return cInfo;
        }

        /// <summary>The selected test's parameters.</summary>
        public bool GetTestParameter(out ArrayList testParameters)
        {
            testParameters = null;
            if (ultraTreeTTDView.SelectedNodes.Count == 0 || !(ultraTreeTTDView.SelectedNodes[0].Tag is BaseTest))
            {
                return false;
            }
            ParameterCollection parameters = ((BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag).Properties.Parameters;
            testParameters = parameters == null ? new ArrayList() : new ArrayList(parameters);
            return true;
        }

        #endregion

        #region Properties, nodes and results

        /// <summary>The value of a property of the test of that index; as text when asked; null when unknown.</summary>
        public object GetTestPropertyValue(TestPropertyInfo propertyInfo)
        {
            try
            {
                BaseTest test = FindAutomationTest(propertyInfo.testIndex, true);
                if (test == null)
                {
                    return null;
                }
                PropertyDescriptor pd = TypeDescriptor.GetProperties(test.Properties)[propertyInfo.propertyName];
                if (pd == null)
                {
                    return null;
                }
                object value = pd.GetValue(test.Properties);
                return propertyInfo.convertToString && value != null ? value.ToString() : value;
            }
            catch (Exception exp)
            {
                TraceMessage.Write(ToString(), "GetTestPropertyValue failed, " + exp.Message, TraceMessageType.Exception);
            }
            return null;
        }

        /// <summary>The index of the node at that position from the node of the current index; "" when there is none.</summary>
        public string GetNextNode(GetNextNodeInfo info)
        {
            UltraTreeNode node = string.IsNullOrEmpty(info.currentIndex) ? TTDUltraRootNode : (UltraTreeNode)TestNodesColl[info.currentIndex];
            if (node == null)
            {
                return "";
            }
            TreeNode next = null;
            switch (info.nodePosition)
            {
                case NextNodePosition.NextNode:
                    next = node.Nodes.Count > 0 ? node.Nodes[0] : null;
                    for (TreeNode up = node; next == null && up != null; up = up.Parent)
                    {
                        next = up.NextNode;
                    }
                    break;
                case NextNodePosition.FirstChild:
                    next = node.Nodes.Count > 0 ? node.Nodes[0] : null;
                    break;
                case NextNodePosition.LastChild:
                    next = node.Nodes.Count > 0 ? node.Nodes[node.Nodes.Count - 1] : null;
                    break;
                case NextNodePosition.PreviousSibling:
                    next = node.PrevNode;
                    break;
                case NextNodePosition.NextSibling:
                    next = node.NextNode;
                    break;
            }
            BaseTest test = next == null ? null : next.Tag as BaseTest;
            return test == null ? "" : test.Index;
        }

        public bool IsNodeAFolder(string testIndex)
        {
            UltraTreeNode node = (UltraTreeNode)TestNodesColl[testIndex];
            return node != null && node.Tag is FolderTest;
        }

        public CallbackResultInfo GetNodeDescription(NodeDescriptionInfo descInfo)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            return NodeDescription(descInfo, ref cInfo, true);
        }

        public CallbackResultInfo GetNodeNotes(NodeNotesInfo notesInfo)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            return NodeNotes(notesInfo, ref cInfo, true);
        }

        /// <summary>The selected test's result; false when nothing is selected or it has not run.</summary>
        public bool GetTestResult(out TestResult result)
        {
            result = TestResult.Exception;
            if (ultraTreeTTDView.SelectedNodes.Count == 0 || !(ultraTreeTTDView.SelectedNodes[0].Tag is BaseTest))
            {
                return false;
            }
            BaseTest test = (BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag;
            if (!test.RuntimeAttributes.TestRan)
            {
                return false;
            }
            result = ResultOf(test);
            return true;
        }

        /// <summary>
        /// The whole tree's result, the Go/No-Go status: the unit's result (what its end reported), once
        /// the root has run. The root's run flags are reset at the unit's end; its start time stays.
        /// </summary>
        public bool GetTreeResult(out TestResult overallResult)
        {
            overallResult = TestResult.Exception;
            if (Root.RuntimeAttributes.TestStartTime == DateTime.MinValue)
            {
                return false;
            }
            overallResult = GlobalStatus.GlobalTestResult;
            return true;
        }

        /// <summary>Runs the tests of those tree paths, or the selection when none are given.</summary>
        public bool RunSelectedTest(ArrayList selectedPathes)
        {
            if (selectedPathes != null && selectedPathes.Count > 0)
            {
                ultraTreeTTDView.SelectedNodes.Clear();
                foreach (UltraTreeNode node in TTDUltraRootNode.Descendants())
                {
                    if (selectedPathes.Contains(node.FullPath))
                    {
                        node.Selected = true;
                    }
                }
            }
            if (ultraTreeTTDView.SelectedNodes.Count == 0)
            {
                return false;
            }
            return RunDebugTests();
        }

        /// <summary>
        /// Never runs the test (checked), Always skips it (unchecked); LinkedToAnotherDocument skips
        /// it while it is linked. This version keeps no pass/fail skip rule, so those are refused.
        /// </summary>
        public bool SetSkipRun(SkipRunSequenceInfo skipSeq)
        {
            UltraTreeNode node = FindNode(skipSeq.TestName, false);
            if (node == null || !(node.Tag is BaseTest))
            {
                return false;
            }
            BaseTest test = (BaseTest)node.Tag;
            switch (skipSeq.SkipRunNewValue)
            {
                case SkipRunSequence.Never:
                    node.CheckedState = CheckState.Checked;
                    test.Properties.SkipWhenLinked = false;
                    break;
                case SkipRunSequence.Always:
                    node.CheckedState = CheckState.Unchecked;
                    break;
                case SkipRunSequence.LinkedToAnotherDocument:
                    node.CheckedState = CheckState.Checked;
                    test.Properties.SkipWhenLinked = true;
                    break;
                default:
                    return false;
            }
            UpdateCheckState(node);
            TreeChanged = true;
            return true;
        }

        /// <summary>Renames the root test and its node.</summary>
        public bool SetRootName(string rootName)
        {
            if (string.IsNullOrEmpty(rootName) || TTDUltraRootNode == null)
            {
                return false;
            }
            Root.Properties.TestName = rootName;
            TTDUltraRootNode.Text = rootName;
            TreeChanged = true;
            return true;
        }

        /// <summary>The root takes the notes and description of that test.</summary>
        private void SetRootNotesAndDescription(BaseTest test)
        {
            Root.Properties.Notes = test.Properties.Notes;
            Root.Properties.Description = test.Properties.Description;
        }

        #endregion

        #region Plug-ins

        public void AddTestCasesPlugin(TestCasesPlugin plugin)
        {
            TestCasesPluginsColl[plugin.Name] = plugin;
            plugin.OnGetTestCases += new GetTestCasesEventHandler(plugin_OnGetTestCases);
            ShowTestCaseMenuCommands(true);
        }

        /// <summary>A parameter view plug-in: shown in the Parameters tab in place of the grid when chosen.</summary>
        public void AddParamPlugIn(ParamViewPlugIn plugin)
        {
            ParamPlugInsColl[plugin.Caption] = plugin;
            plugin.Dock = DockStyle.Fill;
            plugin.Visible = false;
            ultraTabPageControl4.Controls.Add(plugin);
            SetupParamViewDropDown();
        }

        /// <summary>Shows the parameter view of that name (the grid or a plug-in); selects the tab when asked.</summary>
        private void ShowParamView(string viewName, bool selectTab)
        {
            ParamViewPlugIn shown = ParamPlugInsColl[viewName] as ParamViewPlugIn;
            foreach (ParamViewPlugIn plugin in ParamPlugInsColl.Values)
            {
                plugin.Visible = plugin == shown;
            }
            ttdParamView1.Visible = shown == null;
            currentTabInView = shown == null ? PARAMETER_VIEW_NAME : viewName;
            if (selectTab)
            {
                ultraTabControl1.Tabs[PARAMETER_VIEW_NAME].Selected = true;
            }
        }

        /// <summary>The Parameters tab's menu of views: the grid and each plug-in, the one in view checked.</summary>
        public void SetupParamViewDropDown()
        {
            if (ParamPlugInsColl.Count == 0)
            {
                ultraTabPageControl4.ContextMenuStrip = null;
                return;
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            List<string> names = new List<string>();
            names.Add(PARAMETER_VIEW_NAME);
            foreach (ParamViewPlugIn plugin in ParamPlugInsColl.Values)
            {
                names.Add(plugin.Caption);
            }
            foreach (string name in names)
            {
                string viewName = name;
                ToolStripMenuItem item = new ToolStripMenuItem(viewName);
                item.Checked = viewName == currentTabInView;
                item.Click += delegate { ShowParamView(viewName, true); SetupParamViewDropDown(); };
                menu.Items.Add(item);
            }
            ultraTabPageControl4.ContextMenuStrip = menu;
        }

        public void SelectDefaultParamView()
        {
            ShowParamView(PARAMETER_VIEW_NAME, false);
        }

        /// <summary>Thread-pool work: tells a plug-in (state[0]) the changed parameter values (state[1]).</summary>
        private void SendParamUpdateToPlugins(object state)
        {
            object[] inputParams = (object[])state;
            try
            {
                ((ParamViewPlugIn)inputParams[0]).ParametersUpdated((List<ParamValue>)inputParams[1]);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "SendParamUpdateToPlugins " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>"Create Test Case": the selected tests as test cases, handed to the test management plug-ins.</summary>
        private void SendSelectedNodesToTestCasePlugins(SelectedNodesCollection nodes)
        {
            List<TestCaseMaster> testCases = new List<TestCaseMaster>();
            foreach (UltraTreeNode node in nodes)
            {
                if (node.Tag is BaseTest && !(node.Tag is RootTest))
                {
                    testCases.Add(TestCaseDragDrop.CreateTestCaseData((BaseTest)node.Tag));
                }
            }
            if (testCases.Count == 0)
            {
                return;
            }
            foreach (TestCasesPlugin plugin in TestCasesPluginsColl.Values)
            {
                plugin.RequestTestCases(testCases, true, true);
            }
        }

        /// <summary>"DEBUG - Generate TestCase Data": writes the selected tests' test case data to an XML file.</summary>
        private void GenerateTestCaseData()
        {
            List<TestCaseMaster> testCases = new List<TestCaseMaster>();
            foreach (UltraTreeNode node in ultraTreeTTDView.SelectedNodes)
            {
                if (node.Tag is BaseTest && !(node.Tag is RootTest))
                {
                    testCases.Add(TestCaseDragDrop.CreateTestCaseData((BaseTest)node.Tag));
                }
            }
            string fileName = Path.Combine(TEMP_FOLDER, "TestCaseData.xml");
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                new XmlSerializer(typeof(List<TestCaseMaster>)).Serialize(writer, testCases);
            }
            AppMessageDialog.Show("Test case data written to " + fileName, DialogResult.OK, MessageDialogType.Information);
        }

        private void AddExclusiveDotNET()
        {
            AddContainer(QTMTestTypes.DotNetTestEx, null);
        }

        /// <summary>Same as AddTest, placed relative to the node given.</summary>
        public string AddTestExcelUpload(AddTestInfo newTestInfo, BaseTest node)
        {
            if (node == null)
            {
                return null;
            }
            newTestInfo.destinationIndex = node.Index;
            return AddTest(newTestInfo);
        }

        #endregion

        #region Security and clipboard

        /// <summary>An operator gets read-only views and plug-ins; a technician or engineer may edit.</summary>
        private void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            try
            {
                bool enable = e.UserAccessLevel != AccessLevel.Operator;
                ultraTreeRegistry.Enabled = enable;
                propView.EnableControls(enable);
                ttdParamView1.ReadOnly = !enable;
                ttdLoopView1.EnableControls(enable);
                ttdNotes.Enabled = enable;
                foreach (ParamViewPlugIn plugin in ParamPlugInsColl.Values)
                {
                    plugin.Enabled = enable;
                }
            }
            catch
            {
            }
        }

        /// <summary>Keeps the selected nodes' tests (cut or copied) and writes them to the clipboard file other windows read.</summary>
        private void StoreToClipboard()
        {
            CopiedNodes = new ArrayList();
            foreach (UltraTreeNode node in ultraTreeTTDView.SelectedNodes)
            {
                if (node.Tag is BaseTest)
                {
                    CopiedNodes.Add(node.Tag);
                }
            }
            bool owned = false;
            try
            {
                owned = handleClipBoardMutex != null && handleClipBoardMutex.WaitOne(5000);
                using (StreamWriter writer = new StreamWriter(CLIPBOARD_FILE))
                {
                    new XmlSerializer(typeof(HandleClipboard)).Serialize(writer, new HandleClipboard(CopiedNodes));
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "StoreToClipboard " + ex.Message, TraceMessageType.Exception);
            }
            finally
            {
                if (owned)
                {
                    handleClipBoardMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>Reads the tests last cut or copied (by any window) from the clipboard file; keeps this window's own when it cannot.</summary>
        private void GetFromClipboard()
        {
            bool owned = false;
            try
            {
                owned = handleClipBoardMutex != null && handleClipBoardMutex.WaitOne(5000);
                if (File.Exists(CLIPBOARD_FILE))
                {
                    using (StreamReader reader = new StreamReader(CLIPBOARD_FILE))
                    {
                        HandleClipboard clipboard = (HandleClipboard)new XmlSerializer(typeof(HandleClipboard)).Deserialize(reader);
                        if (clipboard.CopiedNodes != null)
                        {
                            CopiedNodes = clipboard.CopiedNodes;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "GetFromClipboard " + ex.Message, TraceMessageType.Exception);
            }
            finally
            {
                if (owned)
                {
                    handleClipBoardMutex.ReleaseMutex();
                }
            }
        }

        #endregion
    }
}
