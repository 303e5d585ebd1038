/*
 * Builds test case folders in a test tree from dropped or requested test case records, and turns
 * tree nodes back into test case records with XML and step lists. A drop carries either full
 * TestCaseMaster lists, which are inserted at once, or version ids, which are fetched from the
 * plugin on a worker thread; the result returns through a callback that reads the drop target
 * saved in a field. Each inserted case is deserialized from its stored XML and gets a new index,
 * and every descendant gets a fresh GUID index. All condition references are then rewritten
 * through a static old-to-new index map that is rebuilt for each case. Tree edits called from
 * another thread are re-run on the tree's thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using System.IO;
using ExcelLibrary.SpreadSheet;
using RALNOZA.QTMInterface;
using RALNOZA.QsprTestObjects.Tests;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using System.Xml.Serialization;
using RALNOZA.QsprTestObjects.Tests.DotNet;
using System.Xml;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Containers;
using RALNOZA.QsprTestObjects.Parameters;
using RALNOZA.QsprTestObjects.Parsers;
using RALNOZA.QsprTestObjects.Registry;
using System.Threading;
using RALNOZA.QTMInterface.Business_Objects;
using RALNOZA.QsprShared.Trace;

using RALNOZA.QsprShared.Interfaces;
using System.Windows;
using QsprMiscShared.Utilities;
using MessageBox = System.Windows.Forms.MessageBox;
using Infragistics.Win.UltraWinTree;


namespace RALNOZA.QTMApplication
{
    public class TestCaseDragDrop
    {
        /// <summary>
        /// The tree this helper edits; it also supplies the test case plugin, the root folder and
        /// the Invoke used to marshal tree work.
        /// </summary>
        TTDWpfTreeView _treeView;

        /// <summary>
        /// When set, called once per inserted test case with that case's master Id, after the case
        /// has been added.
        /// </summary>
        private Action<long> OnTestCaseAddedToTree;
        /// <summary>
        /// Static and shared by every instance: keys are indexes read from stored XML, values are
        /// the indexes given in the tree. InitializeNodeAsTestCase replaces it for each test case,
        /// and ReplaceOldIndexWithNewIndex reads it.
        /// </summary>
        private static Dictionary<string, string> _originalIndexToNewIndexMap;
        /// <summary>
        /// Drop target kept between an asynchronous id request and its result callback; the
        /// automation path sets it itself and clears it when done.
        /// </summary>
        private BaseTest _dropNode;
        /// <summary>
        /// Read through the tree on each use, so it follows whatever plugin the tree currently
        /// holds.
        /// </summary>
        private QTMInterface.TestCasesPlugin _testCasesPlugin
        {
            get { return this._treeView.TestCasesPlugin; }
        }

        public TestCaseDragDrop(TTDWpfTreeView treeView)
        {
            this._treeView = treeView;
        }

        /// <summary>The tree node showing the test (the tree keeps them by test index).</summary>
        private static UltraTreeNode NodeOf(BaseTest test)
        {
            // The static node collection is keyed by the test's Index, so a test whose Index has
            // changed must be looked up after the change; a null test yields null.
            return test == null ? null : (UltraTreeNode)TTDUltraTreeView.TestNodesCollection[test.Index];
        }

        private static void Select(BaseTest test)
        {
            // Clearing the control's selection first leaves this node as the single selected node;
            // a test without a node is ignored.
            UltraTreeNode node = NodeOf(test);
            if (node != null)
            {
                node.Control.SelectedNodes.Clear();
                node.Selected = true;
            }
        }

        public void HandleTestCaseDrop(System.Windows.Forms.DragEventArgs e, UltraTreeNode DropNode)
        {
            // The tree node's Tag holds its BaseTest, which becomes the drop target.
            HandleTestCaseDrop(e.Data, (BaseTest)DropNode.Tag);
        }

        private void HandleTestCaseDrop(System.Windows.Forms.IDataObject data, BaseTest DropNode)
        {
            {
                // A full TestCaseMaster list is handled synchronously, and the tree is then
                // rebuilt from its root node.
                var testCaseDataList = data.GetData(typeof(List<TestCaseMaster>)) as List<TestCaseMaster>;

                if (testCaseDataList != null)
                {
                    HandleOldTestCaseDragDrop(DropNode, testCaseDataList);
                    this._treeView.ResetTestTreeUsingRootNode();
                    return;
                }
            }

            {
                // Otherwise the drop must carry test case version ids; an absent or empty list is
                // rejected with a message.
                var testCaseIds = data.GetData(typeof(List<Int64>)) as List<Int64>;

                if (testCaseIds == null || testCaseIds.Count == 0)
                {
                    MessageBox.Show("You dropped something that's not a testcase.  Please try again.");
                    return;
                }

                // Insertion happens later, when the plugin answers.
                RequestTestCaseFromPluginThenInsertIntoTree(DropNode, testCaseIds);
            }
        }

        private void RequestTestCaseFromPluginThenInsertIntoTree(BaseTest DropNode, List<long> testCaseIds)
        {
            // The target and the callback are stored before the worker starts, so that they are
            // already in place when the result comes back.
            this._dropNode = DropNode;
            this._testCasesPlugin.OnRequestTestCasesByIdResult = OnRequestTestCasesByIdResult;
            // The request runs on a thread-pool thread; AddTestCase checks InvokeRequired, so tree
            // work is moved back to the tree's thread when the callback runs elsewhere.
            ThreadPool.QueueUserWorkItem(state =>
            {
                this._testCasesPlugin.RequestTestCasesByVersionIds(testCaseIds);
            });
        }

        /// <summary>
        /// Lets the folder-creating methods below be passed to Invoke with a root test and a
        /// position.
        /// </summary>
        delegate bool AddFolder(BaseTest root, Position pos);
        /// <summary>
        /// Adds a checked folder named "Manual" relative to root's node at pos and returns
        /// AddNewNode's result; the StartUp and ShutDown versions below differ from it only in the
        /// folder name.
        /// </summary>
        public bool AddFolderToTree(BaseTest root, Position pos)
        {
            FolderTest NewFolder = new FolderTest("Manual");
            NewFolder.Properties.CheckStateTest = CheckState.Checked;
            return _treeView.AddNewNode(NodeOf(root), new UltraTreeNode("", NewFolder.Properties.TestName) { Tag = NewFolder }, pos, false);
        }

        public bool AddStartupFolderToTree(BaseTest root, Position pos)
        {
            FolderTest NewFolder = new FolderTest("StartUp");
            NewFolder.Properties.CheckStateTest = CheckState.Checked;
            return _treeView.AddNewNode(NodeOf(root), new UltraTreeNode("", NewFolder.Properties.TestName) { Tag = NewFolder }, pos, false);
        }

        public bool AddShutdownFolderToTree(BaseTest root, Position pos)
        {
            FolderTest NewFolder = new FolderTest("ShutDown");
            NewFolder.Properties.CheckStateTest = CheckState.Checked;
            return _treeView.AddNewNode(NodeOf(root), new UltraTreeNode("", NewFolder.Properties.TestName) { Tag = NewFolder }, pos, false);
        }

        /// <summary>
        /// The list is reversed before insertion. Because the first inserted case is the one
        /// selected at the end, a received list [A, B, C] is inserted as C, B, A and leaves C
        /// selected.
        /// </summary>
        void OnRequestTestCasesByIdResult(List<TestCaseMaster> testCases)
        {
            HandleOldTestCaseDragDrop(this._dropNode, Enumerable.Reverse(testCases).ToList());
        }

        /// <summary>
        /// Chooses its own target and ignores any saved drop node. On an empty root it builds
        /// StartUp, Manual and ShutDown folders, fills the first and last with TestPlanStartup and
        /// TestPlanShutdown, and drops into Manual. On a non-empty root it reuses or creates a
        /// Manual folder. The folder-creating blocks run only when InvokeRequired is true, which
        /// means the caller is off the tree's thread.
        /// </summary>
        public void OnRequestTestCasesByIdResultAutomation(List<TestCaseMaster> testCases)
        {
            _dropNode = null;

            //complicated addition of testcases for testplan.  if there's nothing on an empty testplan, create testplanstartup, testplanshutdown, and manual folders for adding the steps that are coming
            if (((FolderTest)_treeView.Root).TestList.Count == 0)
            {
                //create folders if needed for testplan
                //create and add testplanstartup
                if (_treeView.InvokeRequired)
                {
                    // The folder is created on the tree's thread; this method continues on the
                    // calling thread.
                    AddFolder afDel = AddStartupFolderToTree;
                    _treeView.Invoke(afDel, _treeView.Root, Position.Inside);

                    AddTestInfo ati = new AddTestInfo();
                    ati.realName = "TestPlanStartup";
                    ati.newTestName = "TestPlanStartup";
                    // The StartUp folder just created is found by name among the root's direct
                    // children, and its Index becomes the destination of the startup test.
                    ati.destinationIndex = ((FolderTest)_treeView.Root).TestList.Cast<BaseTest>().Where((T) => { return T.Properties.TestName.Equals("StartUp"); }).FirstOrDefault().Index;
                    ati.position = Position.Inside;

                    // The same StartUp folder is passed as the parent of the uploaded
                    // TestPlanStartup test.
                    _treeView.AddTestExcelUpload(ati, ((FolderTest)_treeView.Root).TestList.Cast<BaseTest>().Where((T) => { return T.Properties.TestName.Equals("StartUp"); }).FirstOrDefault());
                }

                //create and add manual
                if (_treeView.InvokeRequired)
                {
                    AddFolder afDel = AddFolderToTree;
                    _treeView.Invoke(afDel, _treeView.Root, Position.Inside);
                }

                //create and add testplanshutdown
                if (_treeView.InvokeRequired)
                {
                    AddFolder afDel = AddShutdownFolderToTree;
                    _treeView.Invoke(afDel, _treeView.Root, Position.Inside);

                    AddTestInfo ati = new AddTestInfo();
                    ati.realName = "TestPlanShutdown";
                    ati.newTestName = "TestPlanShutdown";
                    // Same lookup as for StartUp, this time for the ShutDown folder that receives
                    // TestPlanShutdown.
                    ati.destinationIndex = ((FolderTest)_treeView.Root).TestList.Cast<BaseTest>().Where((T) => { return T.Properties.TestName.Equals("ShutDown"); }).FirstOrDefault().Index;
                    ati.position = Position.Inside;

                    _treeView.AddTestExcelUpload(ati, ((FolderTest)_treeView.Root).TestList.Cast<BaseTest>().Where((T) => { return T.Properties.TestName.Equals("ShutDown"); }).FirstOrDefault());
                }

                //set dropnode to manual
                _dropNode = ((FolderTest)_treeView.Root).TestList.Cast<BaseTest>().Where((T) => { return T.Properties.TestName.Equals("Manual"); }).FirstOrDefault();
            }
            else
            //there are steps added already.  if there's no manual folder yet, create one.
            {
                // Looks for a Manual folder among the root's direct children; deeper folders are
                // not searched here.
                if (((FolderTest)_treeView.Root).TestList != null && ((FolderTest)_treeView.Root).TestList.Count > 0)
                {
                    _dropNode = ((FolderTest)_treeView.Root).TestList.Cast<BaseTest>().Where((T) => { return T.Properties.TestName.Equals("Manual"); }).FirstOrDefault();
                }

                if (_dropNode == null)
                {
                    // Looks up the test named TestPlanShutdown to decide where a new Manual folder
                    // goes.
                    BaseTest teardown = ((FolderTest)_treeView.Root).FindTestFromTestName("TestPlanShutdown", false);

                    //if there's a shutdown, put manual under it since we might have tests that were using teardown plugins before tracelink integration
                    if (teardown != null && teardown.Parent != null && teardown.Parent.Parent != null)
                    {
                        if (_treeView.InvokeRequired)
                        {
                            int itemIndex = ((FolderTest)_treeView.Root).TestList.IndexOf(teardown.Parent);
                            BaseTest before = (BaseTest)((FolderTest)_treeView.Root).TestList[itemIndex - 1];
                            before.Properties.Expanded = false;

                            AddFolder afDel = AddFolderToTree;
                            _treeView.Invoke(afDel, before, Position.Inside);
                        }
                    }
                    else
                    {
                        //there wasn't a shutdown.  just put it at root.
                        if (_treeView.InvokeRequired)
                        {
                            // Without a shutdown test, Manual is added directly inside the root.
                            AddFolder afDel = AddFolderToTree;
                            _treeView.Invoke(afDel, _treeView.Root, Position.Inside);
                        }
                    }

                    // The target is looked up again by name among the root's direct children after
                    // the folder was added.
                    _dropNode = ((FolderTest)_treeView.Root).TestList.Cast<BaseTest>().Where((T) => { return T.Properties.TestName.Equals("Manual"); }).FirstOrDefault();
                }
                else
                {
                    //make sure it's expanded
                    _dropNode.Properties.Expanded = true;
                }
            }

            // Cases are reversed as in the drop callback, and the target is then cleared so a
            // later drop does not reuse it.
            HandleOldTestCaseDragDrop(_dropNode, Enumerable.Reverse(testCases).ToList());
            _dropNode = null;
        }

        /// <summary>
        /// Inserts every case against the same DropNode in list order, notifying after each one,
        /// then selects the first folder that was actually created. A failed insert returns null,
        /// so foldertoreturn stays null until the first success.
        /// </summary>
        private void HandleOldTestCaseDragDrop(BaseTest DropNode, List<TestCaseMaster> testCaseDataList)
        {
            //start add testCases setup

            FolderTest folder1 = null;
            FolderTest foldertoreturn = null;

            if (testCaseDataList != null)
            {
                foreach (TestCaseMaster testCaseMaster in testCaseDataList)
                {
                    folder1 = AddTestCase(testCaseMaster, DropNode);

                    if (foldertoreturn == null)
                        foldertoreturn = folder1;

                    if (OnTestCaseAddedToTree != null)
                        OnTestCaseAddedToTree(testCaseMaster.Id);
                }
            }

            if (foldertoreturn != null)
                Select(foldertoreturn);

            //end handle dragdrop
        }

        /// <summary>
        /// Returns the answer of the first plugin in the collection, because the loop returns on
        /// its first pass; an empty collection gives null.
        /// </summary>
        private TestCaseMaster GetTestCase(long id, UInt32 version)
        {
            foreach (TestCasesPlugin testCasePlugin in this._treeView.TestCasesPluginsColl.Values)
            {
                TestCaseMaster testCaseMaster = testCasePlugin.GetTestCase(id, version);
                return testCaseMaster;
            }
            return null;

        }

        public FolderTest AddTestCase(TestCaseMaster testCaseMaster, UltraTreeNode dropNode)
        {
            // The node's Tag supplies the BaseTest drop target.
            return AddTestCase(testCaseMaster, (BaseTest)dropNode.Tag);
        }

        delegate FolderTest AddTestCaseDelegate(TestCaseMaster testCaseMaster, BaseTest dropNode,
                                                      bool retainTestCaseIndex = false, string nodePath = "");
        /// <summary>
        /// Creates a folder at the drop target, fills it as a test case, switches the tree to test
        /// plan format when needed, registers the step DLLs, and returns the new folder, or null if
        /// the XML is blank or the folder could not be added.
        /// </summary>
        public FolderTest AddTestCase(TestCaseMaster testCaseMaster, BaseTest dropNode, bool retainTestCaseIndex = false, string nodePath = "")
        {
            if (_treeView.InvokeRequired)
            {
                AddTestCaseDelegate dgAdv = new AddTestCaseDelegate(AddTestCase);
                // Re-runs this method on the tree's thread and returns its folder to the caller.
                return _treeView.Invoke(dgAdv, testCaseMaster, dropNode, retainTestCaseIndex, "") as FolderTest;
            }
            else
            {

                // Automatic and manual cases alike need serialized XML to build their folder and
                // steps.
                if (string.IsNullOrWhiteSpace(testCaseMaster.LatestVersion.XmlData))
                {
                    MessageBox.Show("Invalid TestCase being added.  Data is NULL\nTestcase Name: " + testCaseMaster.Name);
                    return null;
                }

                FolderTest testCaseFolderNode = null;
                Select(dropNode);

                // A folder target receives the new case inside it; any other test gets it as its
                // next sibling.
                Position pos = dropNode is FolderTest ? Position.Inside : Position.NextSibling;
                UltraTreeNode folderTreeNode;
                // The created node comes back through the out parameter, and its Tag holds the new
                // folder.
                bool addSuccessful = _treeView.AddFolder(pos, out folderTreeNode, NodeOf(dropNode), true);
                if (addSuccessful)
                {
                    testCaseFolderNode = (FolderTest)folderTreeNode.Tag;
                }

                if (addSuccessful)
                {
                    // The new folder is filled only when the add succeeded; the stored properties,
                    // children and indexes all come from the case's latest version.
                    InitializeNodeAsTestCase(testCaseMaster, testCaseFolderNode, _treeView, dropNode, retainTestCaseIndex, nodePath);

                    // Any tree that is not already a test plan is converted, with a notice, once
                    // the first test case is added.
                    if (_treeView.Root.RootProperties.TreeType != TreeTypes.TestPlan)
                    {
                        MessageBox.Show("This tree is converting into testplan format because you have added a test case to it.");
                        _treeView.SetTreeType(TreeTypes.TestPlan);
                    }
                }

                // Runs whether or not the folder was added, so the case's DLLs are registered in
                // either case.
                AddTestDLLsToRegistry(testCaseMaster);
                // Selecting null does nothing, so a failed add leaves the selection on the drop
                // target.
                Select(testCaseFolderNode);

                return testCaseFolderNode;
            }
        }

        /// <summary>
        /// Collects distinct non-blank step DLL paths in first-seen order and adds one container
        /// for each. For example, steps with paths [a.dll, "", a.dll, b.dll] add a.dll and then
        /// b.dll, one time each.
        /// </summary>
        private void AddTestDLLsToRegistry(TestCaseMaster testCaseMaster)
        {
            List<string> correctContainers = new List<string>();

            foreach (TestCaseStep testCaseStep in testCaseMaster.LatestVersion.Steps)
            {
                if (string.IsNullOrWhiteSpace(testCaseStep.DLLPath))
                    continue;

                if (correctContainers.Contains(testCaseStep.DLLPath) == false)
                    correctContainers.Add(testCaseStep.DLLPath);
            }

            foreach (string correctContainer in correctContainers)
            {
                _treeView.AddContainer(QTMTestTypes.Empty, new string[] { correctContainer });
            }
        }

        /// <summary>
        /// Steps run in a fixed order: reset the index map, choose the folder's index, copy the
        /// case fields, take the deserialized children, mark them as steps, give every descendant a
        /// GUID, and then rewrite references. The rewrite must come last, because it needs every
        /// old-to-new pair in the map.
        /// </summary>
        public static void InitializeNodeAsTestCase(TestCaseMaster testCaseMaster, FolderTest testCaseFolderNode, TTDWpfTreeView treeView, BaseTest dropNode = null, bool retainTestCaseIndex = false, string nodePath = "")
        {
            // A fresh map keeps entries from earlier cases out, and it also keeps Dictionary.Add
            // from throwing when the same case is inserted again.
            _originalIndexToNewIndexMap = new Dictionary<string, string>();

            // The cast requires the stored XML to deserialize to a TestCaseTest.
            TestCaseTest testCase = (TestCaseTest)(DeserializeTestCaseMaster(testCaseMaster));
            // The folder briefly takes the index stored in the XML, and that value becomes the map
            // key for the folder's new index.
            var originalIndex = (testCaseFolderNode as TestCaseTest).Index = testCase.OriginalIndex;
            String newIndex = string.Empty;

            // Index choice: with retainTestCaseIndex set and a TestCaseTest drop target that has a
            // non-empty Index, the index is nodePath when nodePath is non-blank and differs from
            // the target's index ignoring case; otherwise it is the target's index. For example,
            // target "A" with nodePath "a" keeps "A".
            if (null != dropNode && dropNode is TestCaseTest
                && (dropNode as TestCaseTest).Index.Length > 0 && retainTestCaseIndex != false)
            {
                if (!string.IsNullOrWhiteSpace(nodePath) &&
                    string.Compare((dropNode as TestCaseTest).Index, nodePath, true) != 0)
                {
                    newIndex = nodePath;
                }
                else
                {
                    newIndex = (dropNode as TestCaseTest).Index;
                }
            }
            else if (retainTestCaseIndex && !string.IsNullOrWhiteSpace(nodePath))
            {
                newIndex = nodePath;
            }
            else
            {
                // In every other case the folder gets a new GUID.
                newIndex = Guid.NewGuid().ToString();
            }

            // Old references to the case's own index are later rewritten to newIndex through this
            // entry.
            _originalIndexToNewIndexMap.Add(originalIndex, newIndex);

            (testCaseFolderNode as TestCaseTest).Index = (testCaseFolderNode as TestCaseTest).OriginalIndex = newIndex;
            (testCaseFolderNode as TestCaseTest).TestCaseProperties.DisplayID = testCaseMaster.DisplayId;
            (testCaseFolderNode as TestCaseTest).TestCaseProperties.TestCaseID = testCaseMaster.LatestVersion.Id;
            (testCaseFolderNode as TestCaseTest).TestCaseProperties.TestCaseMasterID = testCaseMaster.Id;
            (testCaseFolderNode as TestCaseTest).TestCaseProperties.TestCaseDescription = testCaseMaster.LatestVersion.Description;
            (testCaseFolderNode as TestCaseTest).TestCaseProperties.Status = testCaseMaster.LatestVersion.ApprovalState;
            (testCaseFolderNode as TestCaseTest).TestCaseProperties.Version = (UInt32)testCaseMaster.LatestVersion.VersionNumber;
            (testCaseFolderNode as TestCaseTest).TestCaseProperties.ModifiedDate = testCaseMaster.LatestVersion.ModifiedDate;

            (testCaseFolderNode as TestCaseTest).Properties.TestName = testCaseMaster.Name;

            // The tree node shows the test case image and its name, its label edit ended.
            UltraTreeNode folderTreeNode = NodeOf(testCaseFolderNode);
            // The tree node is updated directly, because the folder properties alone do not change
            // the node's image or text.
            folderTreeNode.Override.NodeAppearance.Image = TTDUltraTreeView.TEST_CASE_IMAGE;
            folderTreeNode.Text = testCaseMaster.Name;
            folderTreeNode.EndEdit(false);

            // The children come from the deserialized case and replace whatever the new folder
            // held.
            testCaseFolderNode.TestList = testCase.TestList;
            // Builds tree nodes for the new children under the folder's node.
            treeView.ConstructNodesFromFolder(folderTreeNode, testCaseFolderNode as TestCaseTest);

            // The case folder is checked; the line below then shows its first step unless the
            // configuration shows single steps or the case has more than one step.
            testCaseFolderNode.Properties.CheckStateTest = System.Windows.Forms.CheckState.Checked;

            //hide the first step if we want so you don't see a blank one and then the test step underneath.  used for TPPRL and configure to hide single test step in testcase
            ((BaseTest)testCaseFolderNode.TestList[0]).TestUserInterfaceProperties.Visible =
                (QTM.WConfig.ShowSingleStepTestCaseSteps || testCaseMaster.LatestVersion.Steps.Count > 1);

            // Marks every descendant as a test step and refreshes DLL versions from the latest
            // version's step list.
            SetupNodeAsTestStepIncludingChildren(testCaseFolderNode, testCaseMaster.LatestVersion);
            testCaseFolderNode.Properties.Expanded = true;
            // Adds an old-to-new pair for every descendant, which the next call needs.
            GenerateStepGuids(testCaseFolderNode);
            UpdateIndexReferences(testCaseFolderNode);

            // The whole tree is refreshed from its root node, not only the new folder.
            treeView.RefreshTreeViewList(TTDUltraTreeView.TTDUltraRootNode.Nodes);
        }

        /// <summary>
        /// Walks the node and its descendants depth first and rewrites every stored test index
        /// through the map: non-blank loop-condition indexes, scenario-condition indexes, the
        /// precondition branch and each precondition, and the postcondition branch.
        /// </summary>
        static void UpdateIndexReferences(BaseTest node)
        {
            BaseTest test = node;

            if (null != test.Properties.Scenarios)
            {
                foreach (LoopCondition loopCondition in test.Properties.Scenarios.LoopConditions)
                {
                    if (!String.IsNullOrWhiteSpace(loopCondition.TestIndex))
                        loopCondition.TestIndex = ReplaceOldIndexWithNewIndex(loopCondition.TestIndex);
                }

                if (null != test.Properties.Scenarios && null != test.Properties.Scenarios.Condition && null != test.Properties.Scenarios.Condition.Conditions)
                {
                    foreach (BaseCondition condition in test.Properties.Scenarios.Condition.Conditions)
                    {
                        if (condition is ScenarioCondition)
                            (condition as ScenarioCondition).TestIndex = ReplaceOldIndexWithNewIndex((condition as ScenarioCondition).TestIndex);
                    }
                }
            }

            if (test.Properties.PreCondition != null)
            {
                test.Properties.PreCondition.BranchTestIndex = ReplaceOldIndexWithNewIndex(test.Properties.PreCondition.BranchTestIndex);

                // Each precondition entry is cast to TestPreCondition, so the list must hold that
                // type.
                for (int ii = 0; ii < test.Properties.PreCondition.Conditions.Count; ii++)
                    ((TestPreCondition)test.Properties.PreCondition.Conditions[ii]).TestIndex = ReplaceOldIndexWithNewIndex(((TestPreCondition)test.Properties.PreCondition.Conditions[ii]).TestIndex);
            }

            if (test.Properties.PostCondition != null)
                test.Properties.PostCondition.BranchTestIndex = ReplaceOldIndexWithNewIndex(test.Properties.PostCondition.BranchTestIndex);

            // Recursion reaches steps nested in subfolders, so references inside them are
            // rewritten too.
            if (node is FolderTest)
            {
                foreach (BaseTest baseTest in (node as FolderTest).TestList)
                {
                    UpdateIndexReferences(baseTest);
                }
            }
        }

        /// <summary>
        /// Applies every map pair as a substring replacement, so a string that holds several
        /// indexes has each one rewritten. For example, with the map {o1 -&gt; g1}, "o1" becomes
        /// "g1" and "x;o1" becomes "x;g1".
        /// </summary>
        static string ReplaceOldIndexWithNewIndex(string index)
        {
            foreach (string oldIndex in _originalIndexToNewIndexMap.Keys)
            {
                index = index.Replace(oldIndex, _originalIndexToNewIndexMap[oldIndex]);
            }
            return index;
        }

        /// <summary>
        /// Gives every descendant a new GUID index and records old -&gt; new. Dictionary.Add throws
        /// if two descendants share an original index, or if one shares the case folder's original
        /// index.
        /// </summary>
        static void GenerateStepGuids(FolderTest node)
        {
            foreach (BaseTest test in node.TestList)
            {
                string newIndex = Guid.NewGuid().ToString();
                _originalIndexToNewIndexMap.Add(test.Index, newIndex);
                test.Index = newIndex;
                if (test is FolderTest)
                    GenerateStepGuids(test as FolderTest);
            }
        }

        /// <summary>
        /// Flags every descendant as a test step, recursing into subfolders. For a DotNetTest with
        /// a DLL name, the first latest-version step whose DLLPath ends with that name and whose
        /// Name equals the test name supplies MinDllVersion. For example, DllName Foo.dll matches
        /// the DLLPath lib\Foo.dll.
        /// </summary>
        static void SetupNodeAsTestStepIncludingChildren(FolderTest testCaseFolderNode, TestCaseVersion testCaseVersion)
        {
            // Specify that all steps on the test case are actual test steps
            foreach (BaseTest test in testCaseFolderNode.TestList)
            {
                BaseTest t = test as BaseTest;
                t.IsTestStep = true;

                if (t is DotNetTest)
                {
                    DotNetTest dotNetTest = t as DotNetTest;

                    // Update dll version information because it may have changed since
                    // the xml was persisted on a test case
                    if (!string.IsNullOrWhiteSpace(dotNetTest.DotNetProperties.DllName))
                    {
                        var testCaseStepLatestInfo = testCaseVersion.Steps.FirstOrDefault(
                            teststep => teststep.DLLPath.EndsWith(dotNetTest.DotNetProperties.DllName)
                                && teststep.Name == dotNetTest.DotNetProperties.TestName);

                        if (testCaseStepLatestInfo != null)
                        {
                            dotNetTest.DotNetProperties.MinDllVersion = testCaseStepLatestInfo.DLLVersion;
                        }
                    }
                }

                if (t is FolderTest)
                    SetupNodeAsTestStepIncludingChildren(t as FolderTest, testCaseVersion);
            }
        }

        /// <summary>
        /// Shared for writing TestCaseTest XML; each deserialization below creates its own
        /// serializer.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer _testCaseSerializer = new System.Xml.Serialization.XmlSerializer(typeof(TestCaseTest));
        /// <summary>
        /// Picks the type to deserialize from the first marker found, in the order TestCaseTest,
        /// FolderTest, ManualTest, DotNetTest, and returns null when none appears. A TestCaseTest
        /// result gets its master ID, display ID and description overwritten from the master
        /// record.
        /// </summary>
        public static BaseTest DeserializeTestCaseMaster(TestCaseMaster testCaseMaster)
        {
            string xmlData = (testCaseMaster.LatestVersion.XmlData);

            using (StringReader readerDecrypted = new StringReader(xmlData))
            {
                // Checking TestCaseTest first means XML that contains a TestCaseTest element is
                // read as one even when other markers appear inside it.
                if (testCaseMaster.LatestVersion.XmlData.Contains("<TestCaseTest"))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(TestCaseTest));

                    var testCaseTest = (TestCaseTest)(reader.Deserialize(readerDecrypted));
                    testCaseTest.TestCaseProperties.TestCaseMasterID = testCaseMaster.Id;
                    testCaseTest.TestCaseProperties.DisplayID = testCaseMaster.DisplayId;
                    testCaseTest.TestCaseProperties.TestCaseDescription = testCaseMaster.LatestVersion.Description;
                    return testCaseTest;
                }
                if (testCaseMaster.LatestVersion.XmlData.Contains("<FolderTest"))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(FolderTest));
                    var folderTest = (FolderTest)(reader.Deserialize(readerDecrypted));
                    return folderTest;
                }
                if (testCaseMaster.LatestVersion.XmlData.Contains("<ManualTest"))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(ManualTest));
                    var folderTest = (ManualTest)(reader.Deserialize(readerDecrypted));
                    return folderTest;
                }
                if (testCaseMaster.LatestVersion.XmlData.Contains("<DotNetTest"))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(DotNetTest));
                    var dotNetTest = (DotNetTest)(reader.Deserialize(readerDecrypted));
                    return dotNetTest;
                }
                return null;
            }
        }

        /// <summary>
        /// Replaces the properties object as a whole: the type comes from the first entry in
        /// Versions, the other fields from the latest version, and the master record is attached to
        /// the test.
        /// </summary>
        private void SetTestCaseProperties(TestCaseTest testCaseTest, TestCaseMaster testCaseMaster)
        {
            testCaseTest.TestCaseProperties = new TestCaseTestProperties()
            {
                TestCaseName = testCaseMaster.Name,
                TestCaseMasterID = testCaseMaster.Id,
                DisplayID = testCaseMaster.DisplayId,
                TestCaseID = testCaseMaster.LatestVersion.Id,
                TestCaseDescription = testCaseMaster.LatestVersion.Description,
                Type = testCaseMaster.Versions.First().TestCaseType
            };

            testCaseTest.TestCaseMasterData = testCaseMaster;
        }

        /// <summary>
        /// Searches depth first and stops at the first test that is marked manual.
        /// </summary>
        private static bool TestOrChildIsManual(BaseTest test)
        {
            if (test.Properties.IsManual)
                return true;

            if (test is FolderTest)
            {
                FolderTest folder = test as FolderTest;
                foreach (BaseTest childTest in folder.TestList)
                {
                    if (TestOrChildIsManual(childTest))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a record holding one draft version whose timestamps are now, with XML from
        /// GenerateXmlData and a Manual or Auto type. Folders collect steps from all nested DotNet
        /// tests; a DotNet test becomes a single step; other tests get no steps. The result is null
        /// if any step cannot be built.
        /// </summary>
        public static TestCaseMaster CreateTestCaseData(BaseTest test)
        {
            TestCaseMaster xTestCase = new TestCaseMaster
                                           {
                                               Name = test.Properties.TestName,
                                           };
            if (test is TestCaseTest)
            {
                // A test case node keeps its master Id and stored case name in place of the tree
                // name.
                xTestCase.Id = (test as TestCaseTest).TestCaseProperties.TestCaseMasterID;
                xTestCase.Name = (test as TestCaseTest).TestCaseProperties.TestCaseName;
            }

            var version = new TestCaseVersion
                              {
                                  Description = test.Properties.Description,
                                  ApprovalState = ApprovalStates.Draft,
                                  CreatedDate = DateTime.Now,
                                  ModifiedDate = DateTime.Now,
                                  XmlData = GenerateXmlData(test),
                                  TestCaseType = TestOrChildIsManual(test) ? TestCaseTypes.Manual : TestCaseTypes.Auto,
                                  Steps = new List<TestCaseStep>()
                              };
            xTestCase.Versions.Add(version);



            if (test is FolderTest)
            {
                // A plain folder always takes its folder name; a TestCaseTest takes it only when
                // its case name is blank.
                if (!(test is TestCaseTest) || string.IsNullOrWhiteSpace(xTestCase.Name))
                    xTestCase.Name = (test as FolderTest).FolderProperties.TestName;

                if (AddTestCaseSteps(test, version) == false)
                    return null;
            }
            else if (test is DotNetTest)
            {
                // Test case could have been empty or the user changed the selected test.
                // We need the name to match the test.
                xTestCase.Name = test.Properties.TestName;

                var testCaseStep = CreateTestStepData(test);
                if (testCaseStep == null)
                    return null;

                version.Steps.Add(testCaseStep);
            }

            return xTestCase;
        }

        /// <summary>
        /// Adds steps in depth-first order; only DotNetTests produce steps and other leaf types are
        /// skipped. The first failed step returns false, which makes CreateTestCaseData return
        /// null.
        /// </summary>
        private static bool AddTestCaseSteps(BaseTest test, TestCaseVersion testCaseVersion)
        {
            foreach (BaseTest childTest in (test as FolderTest).TestList)
            {
                if (childTest is FolderTest)
                {
                    if (AddTestCaseSteps(childTest, testCaseVersion) == false)
                        return false;
                }
                else if (childTest is DotNetTest)
                {
                    var testCaseStep = CreateTestStepData(childTest);

                    if (testCaseStep != null)
                        testCaseVersion.Steps.Add(testCaseStep);
                    else
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Folders are converted and DotNet tests are wrapped in a new TestCaseTest before
        /// serializing. Other types, and any exception, give an empty string, which AddTestCase
        /// later rejects as blank XmlData. The exception's InnerException is logged.
        /// </summary>
        public static string GenerateXmlData(BaseTest test)
        {
            try
            {
                if (test is FolderTest)
                {
                    var testCase = CreateTestCaseFromFolder(test);
                    return SerializeTestCaseToString(testCase);
                }
                if (test is DotNetTest)
                {
                    var testCase = CreateTestCaseFromDotNetTest(test);
                    return SerializeTestCaseToString(testCase);
                }
                return "";
            }
            catch (Exception e)
            {
                TraceMessage.Write("TestCaseDragDrop", "Exception generating xml data: " + e.InnerException, TraceMessageType.Error);
                return "";
            }
        }

        private static string SerializeTestCaseToString(TestCaseTest testCase)
        {
            // Uses the shared TestCaseTest serializer and returns the whole document as a string.
            using (StringWriter writer = new StringWriter())
            {
                _testCaseSerializer.Serialize(writer, testCase);
                return writer.ToString();
            }
        }

        private static TestCaseTest CreateTestCaseFromFolder(BaseTest test)
        {
            var testCaseFolder = (FolderTest)test;
            var folderProperties = testCaseFolder.FolderProperties;
            // The folder's conversion supplies the test list, and the folder properties are
            // converted separately.
            var testCaseTest = testCaseFolder.AsTestCaseTest();
            testCaseTest.TestCaseProperties = folderProperties.AsTestCaseTestProperties();
            return testCaseTest;
        }

        private static TestCaseTest CreateTestCaseFromDotNetTest(BaseTest test)
        {
            // The test object is placed as the wrapper's only child; no copy is made here.
            return new TestCaseTest
            {
                TestList = { test }
            };
        }

        /// <summary>
        /// Finds the test's container in the registry by real name and target name. A lookup that
        /// fails shows a message and returns null, which aborts the whole record. Each parameter is
        /// copied, with the current value and limits also used as the defaults.
        /// </summary>
        private static TestCaseStep CreateTestStepData(BaseTest test)
        {
            QTMTestContainer container;
            if (((QTMRegistry)QTM.theRegistry).GetContainerForTest(
                test.Properties.RealName, test.Properties.TargetName, out container) == false)
            {
                MessageBox.Show(
                    "Unable to create test step because DLL is missing.\nPlease load the DLL for the test " +
                    test.Properties.RealName);
                return null;
            }

            var testCaseStep = new TestCaseStep()
                                   {
                                       RealName = test.Properties.RealName,
                                       Name = test.Properties.TestName,
                                       DLLPath = container != null ? container.Name : string.Empty,
                                       IsSetup = test.Properties.IsSetupTestStep,
                                       IsTearDown = test.Properties.IsTearDownTestStep
                                   };

            // DLLVersion is set only for DotNet properties; other tests leave it at its default.
            if (test.Properties is DotNetTestProperties)
                testCaseStep.DLLVersion = (test.Properties as DotNetTestProperties).MinDllVersion;

            testCaseStep.Parameters = new List<TestParameter>();

            // GVSet takes GlobalVariableNameOther and GVGet takes GlobalVariableName. The
            // attribute flags are EDITRESULT when the result value can be edited and DEFAULT
            // otherwise.
            foreach (ParameterCls param in test.Properties.Parameters)
            {
                testCaseStep.Parameters.Add(new TestParameter()
                                                {
                                                    Value = param.Value,
                                                    Description = param.Description,
                                                    NoOfElements = param.NoOfElements,
                                                    Name = param.Name,
                                                    Unit = param.Unit,
                                                    GVSet = param.GlobalVariableNameOther,
                                                    GVGet = param.GlobalVariableName,
                                                    IsOutput = param.IsOutput,
                                                    DefaultLL = param.LowerLimit,
                                                    DefaultUL = param.UpperLimit,
                                                    LL = param.LowerLimit,
                                                    UL = param.UpperLimit,
                                                    DefaultValue = param.Value,
                                                    AttributeFlags = (param.CanEditResultValue) ? (int)RALNOZA.QTMInterface.Business_Objects.TestParameter.Attributes.EDITRESULT : (int)RALNOZA.QTMInterface.Business_Objects.TestParameter.Attributes.DEFAULT
                                                });
            }

            return testCaseStep;
        }
    }
}
