/*
 * Partial class code for a tree view of tests. The string handler MenuMessages routes each menu
 * and toolbar command to the matching tree action. RunTestNow schedules the selected tests as a
 * one-off debug folder. Another group of methods checks that branch and pre-condition links point
 * at suitable tests, warning the user and appending to the test comment when they do not.
 * SearchTree and SearchNodes walk the tree forward from the current selection, and the
 * branch-index code reads the first selected node back as the search result, so selection state is
 * shared between search and validation.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

using QC;
using QC.GlobalVariableManager;
using RALNOZA.QTMInterface;
using QC.QTMUtilLib;
using QC.QEM;
using RALNOZA.QTMApplication.TestConditions;
using QC.Utils;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using System.Data;
using RALNOZA.GlobalVariableManager;
namespace RALNOZA.QTMApplication
{
    using COMKERNELLib;
    using HIVECOMKERNELLib;
    using Infragistics.Win.UltraWinGrid;
    using QC.XmlUtil;
    using QSPRTestCaseKernel;
    using QC.QC.QTMDotNetInterface;

    public partial class TTDUltraTreeView : TTDPlugIn
    {
        /// <summary>
        /// Never sets e.Cancel, so the popup tool always activates.
        /// </summary>
        private void popupMenuTool9_BeforeToolActivate(object sender, CancelableToolEventArgs e)
        {
        }


        /// <summary>
        /// Keeps the docked window at half of the control's size along the docked axis before the
        /// base class raises Resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (dockableWindow1.Parent != null && dockableWindow1.Parent is WindowDockingArea)
            {
                WindowDockingArea area = dockableWindow1.Parent as WindowDockingArea;
                if (area.Pane != null)
                {
                    // Left or right docking fixes the width, so an 800-pixel-wide control gives
                    // the pane 400 pixels; top or bottom docking fixes the height instead.
                    if (area.Pane.DockedLocation == DockedLocation.DockedRight || area.Pane.DockedLocation == DockedLocation.DockedLeft)
                    {
                        dockableWindow1.Parent.Width = this.Width / 2;
                    }
                    else if (area.Pane.DockedLocation == DockedLocation.DockedBottom || area.Pane.DockedLocation == DockedLocation.DockedTop)
                    {
                        dockableWindow1.Parent.Height = this.Height / 2;
                    }
                }
            }
            base.OnResize(e);
        }


        /// <summary>
        /// Built on each read from the display name plus two optional markers.
        /// </summary>
        public override string Caption
        {
            get
            {
                string captionText = TreeDisplayName;
                // For a changed QSPR2 tree named "Main", the caption becomes "Main *
                // [Compatibility Mode]", with a double space because both pieces carry their own
                // spaces.
                if (this.TreeChanged)
                    captionText = captionText + " * ";

                if (IsQSPR2Tree == true)
                {
                    captionText += " [Compatibility Mode]";
                }
                return captionText;
            }
        }

        /// <summary>
        /// Reads and writes the XMLTreeFileName field directly, with no checks.
        /// </summary>
        public override string XmlTreeName
        {
            get
            {
                return XMLTreeFileName;
            }
            set
            {
                XMLTreeFileName = value;
            }
        }
        
        /// <summary>
        /// The static TreeName property returns the same backing field, so treeDisplayName is
        /// static and setting it on one instance changes the name seen through every instance.
        /// </summary>
        public string TreeDisplayName
        {
            get
            {
                return treeDisplayName;
            }
            set
            {
                treeDisplayName = value;
            }
        }

        static public string TreeName
        {
            get
            {
                return treeDisplayName;
            }
        }       

        /// <summary>
        /// Remove Loop Test if Loop link is removed from Loop
        /// </summary>
        /// <param name="dList">
        /// List of Deleted Links
        /// </param>
        void RemoveLoopTests(ArrayList dList)
        {
            TraceMessage.Write(this.ToString(), "RemoveLoopTests", TraceMessageType.Trace);
            try
            {                
                // The whole loop sits in one try block, so a failure on one link skips all the
                // links after it.
                foreach (DeletedLink dLink in dList)
                {
                    // The deleted link's parent index is the key into TestNodesColl; a missing
                    // node is skipped.
                    UltraTreeNode cNode = (UltraTreeNode)TestNodesColl[dLink.ParentIndex];

                    if (cNode != null)
                    {
                        // The node's Tag must be a FolderTest; any other tag type throws, and the
                        // catch below logs it.
                        FolderTest fTest = (FolderTest)cNode.Tag;
                        fTest.RemoveLoopTests(dLink.ChildIndex);
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "RemoveLoopTests " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Remove Loop Link Test from the given tests for each deleted Loop link
        /// </summary>
        /// <param name="cNodes">
        /// List of Tests
        /// </param>
        void RemoveLoopLinkTest(ArrayList cNodes)
        {
            TraceMessage.Write(this.ToString(), "RemoveLoopLinkTest", TraceMessageType.Trace);
            try
            {
                // delete the loop links which are deleted
                if (cNodes != null)
                {
                    // Reads the deletions from the dListGlobal field rather than from a parameter,
                    // so that field must already hold this batch of deleted links.
                    foreach (BaseTest baseTest in cNodes)
                    {
                        // Makes one removal call per pair of test and link, for example 3 tests
                        // and 2 links give 6 calls.
                        foreach (DeletedLink dLink in dListGlobal)
                            baseTest.RemoveLoopLinkTest(dLink.ParentIndex);
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "RemoveLoopLinkTest " + e.Message, TraceMessageType.Exception);
            }
        }


        /// <summary>
        /// Commands are matched by exact menu string. An unknown string does nothing and returns
        /// true, and so does a command whose action throws, because retVal is assigned only after
        /// the call returns.
        /// </summary>
        public override bool MenuMessages(string MenuMessage)
        {
            TraceMessage.Write(this.ToString(), "MenuMessages " + MenuMessage, TraceMessageType.Trace);
            // Starts at true, so commands that do not set it, such as the breakpoint, logging and
            // docking-restore cases, report success.
            Boolean retVal = true;

            try
            {
                switch (MenuMessage)
                {
                    case "Enable All Logging":
                        EnableLoggingAction(true, TTDUltraRootNode);
                        break;
                    case "Disable All Logging":
                        EnableLoggingAction(false, TTDUltraRootNode);
                        break;
                    case "Enable All Breakpoints":
                        BreakPointAction(BreakPointTypes.Enable, TTDUltraRootNode);
                        break;
                    case "Disable All Breakpoints":
                        BreakPointAction(BreakPointTypes.Disable, TTDUltraRootNode);
                        break;
                    case "DeleteAllBreakpoints":
                        {
                            // The destructive case asks first; BreakPointTypes.None is what
                            // BreakPointAction receives for deleting all breakpoints.
                            if (AppMessageDialog.Show("Do you want to delete all breakpoints?", "QSPR - Delete All Breakpoints", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.Yes)
                                BreakPointAction(BreakPointTypes.None, TTDUltraRootNode);
                        }
                        break;
                    case "New":
                        retVal = NewTree();
                        break;
                    case "Open":
                        retVal = OpenTree();
                        break;
                    case "Save":
                        retVal = SaveFile(SaveAsFormat.None);
                        // Test plan trees are also written as a test plan after the normal save.
                        // The result of that second step is not put into retVal.
                        if (Root.RootProperties.TreeType == TreeTypes.TestPlan)
                            SaveTestPlan();
                        break;
                    case "SaveAs":
                        retVal = SaveAsFile(null, false);
                        break;
                    case "Save as Test Plan":
                        retVal = SaveTestPlan();
                        break;
                    case "Cut":
                        retVal = Cut();
                        break;
                    case "Copy":
                        retVal = Copy();
                        break;
                    case "Paste":
                        retVal = PasteNodes();
                        break;
                    case "Delete":
                        retVal = DeleteNode(null);
                        break;
                    case "New Folder":
                        retVal = AddFolder(Position.Last);
                        break;
                    case "Toggle BreakPoint":
                        retVal = ToggleBreakPoint();
                        break;
                    case "Toggle Logging":
                        retVal = ToggleLogging();
                        break;
                    case "Text View...":
                        // Uses the first selected node; with nothing selected the indexer throws
                        // and the outer catch logs it.
                        retVal = ShowNodeDetails(ultraTreeTTDView.SelectedNodes[0]);
                        break;
                    case "Run Test":
                        retVal = RunDebugTests();
                        break;
                    case "Run Setup Tests":
                        retVal = RunSetupTests();
                        break;
                    case "Run Tree":
                        retVal = RunTree();
                        break;
                    case "Loop Setup":
                        retVal = LoopSetup();
                        break;
                    case "Add DLL":
                        retVal = AddContainer(QTMTestTypes.CTSTest, null);
                        break;
                    case "Load DLL":
                        retVal = LoadContainerMenu();
                        break;
                    case "UnLoad DLL":
                        retVal = UnloadContainerMenu();
                        break;
                    case "Delete DLL":
                        retVal = DeleteContainer();
                        break;
                    case "Stop Tree":                
                        retVal = StopTree();
                        break;
                    case "Show Static View of Parameters":
                        retVal = ShowProperty();
                        break;
                    case "Show Parameters":
                        retVal = ShowParameters();
                        break;
                    case "Stop Test":                    
                        retVal = StopTest();
                        break;
                    case "Synchronize":
                        retVal = Synchronize(null);
                        break;
                    // Exit falls through to saving the current docking layout. Every case-test
                    // plugin then receives the same message, so each can handle Exit or the
                    // docking save itself.
                    case "Exit":
                    case "Save Current Docking":
                        retVal = SaveTTDDocking(DOCKING_TTD_CONFIG_FNAME);
                        foreach (BasePlugin plugin in TestCasesPluginsColl.Values)
                            plugin.MenuMessages(MenuMessage);
                        break;
                    case "Reset Tree Icons":
                    case "Reset All":  
                        retVal = ResetTestTree(TTDUltraRootNode);
                        break;
                    // Does not assign retVal, so it always reports true.
                    case "Reset Test/Folder Icons":                        
                        ResetTestFolder();
                        break;
                    // The parameter view is told about the default layout even when loading it
                    // returned false.
                    case "Restore Window Layout":  
                        retVal = LoadDefaultDockingConfiguration();
                        ttdParamView1.DefaultLayoutLoaded();
                        break;
                    case "Restore Current Docking":
                        LoadTreeDockConfiguration(DOCKING_TTD_CONFIG_FNAME, true);
                        break;
                    case "Tree Edit Mode Layout":                   
                        retVal = LoadPredefinedDockingConfiguration("RALNOZA.QTMApplication.TreeEditConfigurations.DockingTTD.config");                        
                        break;
                    case "QSPR2.0 Window Layout":
                        retVal = LoadPredefinedDockingConfiguration("QC.QTMApplication.QSPR2LayoutConfigs.DockingTTD.config");
                        break;
                    case "Restore Customized Layout":
                        LoadTreeDockConfiguration(CUSTOM_DOCKING_TTD_CONFIG_FNAME, false);
                        break; 
                    case "Save As Customized Layout":
                        retVal = SaveTTDDocking(CUSTOM_DOCKING_TTD_CONFIG_FNAME);
                        break;
                    case "Abort":
                        retVal = AbortTree();
                        break;
                    case "Simulation Mode":
                        retVal = SimulationModeChanged();
                        break;
                    case "Pause":
                        retVal = PauseTree();
                        break;
                    case "Search":                        
                        retVal = SearchTree();
                        break;
                    case "SearchSetting":
                        retVal = SearchSetting();
                        break;
                    case "Refresh":
                        retVal = RefreshTree();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions are only traced; the caller still gets retVal.
                TraceMessage.Write(this.ToString(), "MenuMessages " + e.Message, TraceMessageType.Exception);
            }
            return retVal;
        }

        /// <summary>
        /// Returns true only when at least one node was selected and scheduling completed without
        /// an exception.
        /// </summary>
        private bool RunTestNow()
        {
            bool retVal = false;
            TraceMessage.Write(this.ToString(), "RunTestNow", TraceMessageType.Trace);
            try
            {
                // The DVT check comes before any state change, so a rejected request leaves the
                // secondary-queue flag and the tool untouched.
                if (Root.RootProperties.TreeType != TreeTypes.DVT)
                {
                    // "Run Test Now" can only execute for DVT trees
                    AppMessageDialog.Show("Invalid request, \"Run Test Now\" can only execute in DVT trees.", "QSPR - Error", DialogResult.OK, MessageDialogType.Error);
                    return false;
                }

                // The flag stays set and the "Run Test Now" tool stays hidden and disabled while
                // the selection is scheduled. Both are restored at the end on every path past the
                // DVT check, including after exceptions.
                GlobalStatus.SecondaryQueueRunning = true;
                this.ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Visible = false;
                this.ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Enabled = false;

                if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    try
                    {
                        // Create root test folder to schedule test on "run now"
                        FolderTest rootFolder = new FolderTest("MultipleSelect_RunNow");
                        // Add selected test & set done property as false.
                        foreach (UltraTreeNode node in this.ultraTreeTTDView.SelectedNodes)
                        {
                            // Each selected node's state is reset before it is added, so earlier
                            // results do not carry into this run.
                            ResetTestTree(node);
                            // Each node's Tag must be a BaseTest; the temporary folder exists only
                            // to pass the selection to the scheduler as a single debug unit.
                            rootFolder.AddDummyTest((BaseTest)node.Tag);
                        }

                        // Schedule root test folder
                        Scheduler.ScheduleTests(rootFolder, Scheduler.TestingType.Debug);

                        // Selections are checked again after scheduling, and the first selected
                        // node is used to refresh the view.
                        if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                        {
                            UpdateTestTreeSelections(ultraTreeTTDView.SelectedNodes[0]);
                        }

                        retVal = true;
                    }
                    catch (Exception e)
                    {
                        TraceMessage.Write(this.ToString(), "RunTestNow " + e.Message, TraceMessageType.Exception);
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "RunTestNow " + e.Message, TraceMessageType.Exception);
            }
            
            GlobalStatus.SecondaryQueueRunning = false;
            this.ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Visible = true;
            this.ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Enabled = true;
            return retVal;
        }

        /// <summary>
        /// Reports whether RootNode.ResetRetryCount ran without throwing; any exception becomes
        /// false.
        /// </summary>
        private bool SetRetryCount()
        {
            try
            {
                RootNode.ResetRetryCount();
                return true;
            }
            catch
            { return false;}
        }

        /// <summary>
        /// Walks the folder depth first and fills in a missing branch target index from the branch
        /// test name. The target is the first node after the test's own node, in the order
        /// SearchNodes visits, that SearchANode accepts as a test-name match.
        /// </summary>
        private void UpdateBranchOnTestIndexForQSPR2Tree(FolderTest rootFolder, RootTest treeRootFolder)
        {
            try
            {
                foreach (BaseTest test in rootFolder.TestList)
                {
                    if (test.Properties.PostCondition != null)
                    {
                        if (test.Properties.PostCondition.Action == PostConditionActions.Branch && test.Properties.PostCondition.BranchOnTestName != null)
                        {
                            if (test.Properties.PostCondition.BranchOnTestName.Length > 0)
                            {
                                // Only branches with a name but no stored index are resolved; an
                                // existing non-empty index is kept.
                                if (test.Properties.PostCondition.BranchTestIndex == null || (test.Properties.PostCondition.BranchTestIndex != null && test.Properties.PostCondition.BranchTestIndex.Length == 0))
                                {
                                    try
                                    {
                                        string testName = test.Properties.PostCondition.BranchOnTestName;
                                        // The search cursor is the selection, so the test's own
                                        // node is made the only selected node before searching
                                        // from it.
                                        UltraTreeNode node = (UltraTreeNode)TestNodesColl[test.Index];
                                        this.ultraTreeTTDView.SelectedNodes.Clear();
                                        node.Selected = true;
                                        // SearchNodes never checks its start node, so a test
                                        // cannot resolve its branch to itself.
                                        bool isfinished = SearchNodes(node, testName, WorkspaceConfig.SearchOptions.TestName, false);
                                        // A successful search is read back through the first
                                        // selected node, whose BaseTest Index is stored as the
                                        // branch target. Any failure here is swallowed and the
                                        // index stays empty.
                                        if (isfinished && ultraTreeTTDView.SelectedNodes[0] != null && ultraTreeTTDView.SelectedNodes[0].Tag != null)
                                        {
                                            BaseTest baseTest = ultraTreeTTDView.SelectedNodes[0].Tag as BaseTest;
                                            test.Properties.PostCondition.BranchTestIndex = baseTest.Index;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // A branch with an empty name is dropped only when StopOnError is
                                // set to something other than None.
                                if (test.Properties.StopOnError != StopOnErrorTypes.None)
                                    test.Properties.PostCondition = null;
                            }
                        }
                    }
                    // Child folders are handled after the test's own check, so the order is parent
                    // first, then children.
                    if (test is FolderTest)
                    {
                        FolderTest folder = (FolderTest)test;
                        UpdateBranchOnTestIndexForQSPR2Tree(folder, treeRootFolder);
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "UpdateBranchOnTestIndexForQSPR2Tree " + e.Message, TraceMessageType.Exception);
            }

        }
        /// <summary>
        /// Checks a test and, recursively, every test below it after the test or its folder is
        /// dropped onto DroppedNode. Bad branch or pre-condition links raise a dialog and add to
        /// the test's comment rather than being changed.
        /// </summary>
        private void CheckBranchOnTestIndex(BaseTest test, UltraTreeNode DroppedNode)
        {
            try
            {
                if (test.Properties.PostCondition != null)
                {
                    if (test.Properties.PostCondition.Action == PostConditionActions.Branch && test.Properties.PostCondition.BranchOnTestName != null)
                    {
                        if (test.Properties.PostCondition.BranchOnTestName.Length > 0)
                        {
                            // Because && binds tighter than ||, a non-null test.Index makes this
                            // whole condition true by itself. So any indexed test with a named
                            // branch is validated, not only tests with a missing or empty index.
                            if (test.Properties.PostCondition.BranchTestIndex == null || (test.Properties.PostCondition.BranchTestIndex != null && (test.Properties.PostCondition.Enabled == true && test.Properties.PostCondition.BranchTestIndex.Length == 0)|| test.Index != null))
                            {
                                try
                                {
                                    string testName = test.Properties.PostCondition.BranchOnTestName;
                                    // If the stored index matches no node, the lookup returns null
                                    // and the exception that follows is swallowed by the catch
                                    // below, so no warning appears.
                                    SearchForValidPostBranchIndex(test, test.Properties.PostCondition.BranchTestIndex, testName);
                                }
                                catch
                                {
                                    //Do Nothing
                                }
                            }
                        }
                        else
                        {
                            // For an empty branch name, the post-condition is cleared when
                            // StopOnError is set. Otherwise it is kept and the user is warned.
                            if (test.Properties.StopOnError != StopOnErrorTypes.None)
                                test.Properties.PostCondition = null;
                            else
                            {
                                //Messgae error
                                string warningMessage = "UpdateBranchOnTestIndex - BranchName not set for test " + test.Properties.TestName;
                                AppMessageDialog.Show(warningMessage, DialogResult.OK, MessageDialogType.Exception);
                            }
                        }
                    }
                }
                if (test.Properties.PreCondition != null)
                {
                    if (test.Properties.PreCondition.Conditions != null && test.Properties.PreCondition.Conditions.Count > 0)
                    {
                        foreach (BaseCondition condition in test.Properties.PreCondition.Conditions)
                        {
                            try
                            {
                                // Only test-based pre-conditions with a real type are checked.
                                // Global-variable conditions, a disabled pre-condition and an
                                // empty TestIndex are all skipped.
                                if (condition is TestPreCondition && condition.TestConditionType != ConditionType.None)
                                {
                                    if (test.Properties.PreCondition.Enabled && condition.TestConditionType != ConditionType.GlobalVariables && ((TestPreCondition)condition).TestIndex != "")
                                    {
                                        // Dropping onto the root limits valid targets to the root
                                        // itself. Any other drop target allows every test that
                                        // comes before it in the tree.
                                        if (DroppedNode.Tag is RootTest)
                                        {
                                            SearchForValidPreBranchIndex(test, ((TestPreCondition)condition).TestIndex, ((BaseTest)DroppedNode.Tag).Index, true);
                                        }
                                        else
                                        {
                                            SearchForValidPreBranchIndex(test, ((TestPreCondition)condition).TestIndex, ((BaseTest)DroppedNode.Tag).Index, false);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // Children are checked against the same DroppedNode, so all of them are judged
                // against the drop position rather than their own.
                if (test is FolderTest)
                {
                    if (((FolderTest)test).TestList.Count > 0)
                    {
                        foreach (BaseTest test1 in ((FolderTest)test).TestList)
                        {
                            CheckBranchOnTestIndex(test1, DroppedNode);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "UpdateBranchOnTestIndexForQSPR2Tree " + e.Message, TraceMessageType.Exception);
            }

        }
        /// <summary>
        /// Collects, in depth-first pre-order, the index of every test before the one with
        /// testIndex, leaving out that test itself. The ref flag stops every level of the recursion
        /// once it is found. For the list [A, F(B, C), D] and target C, the result is A, F, B.
        /// </summary>
        private void GetListOfNodesForPreCond(FolderTest folder, string testIndex, List<string> nodeCollection, ref bool currentNodeFound)
        {
            try
            {
                foreach (BaseTest test in folder.TestList)
                {
                    // Set by a deeper call; it ends this level's loop so later siblings such as D
                    // are not added.
                    if (currentNodeFound == true)
                        break;

                    if (testIndex == test.Index)
                    {
                        currentNodeFound = true;
                        break;
                    }

                    // A folder is added before its own children, which is what gives the
                    // pre-order.
                    nodeCollection.Add(test.Index);

                    if (test is FolderTest)
                    {
                        GetListOfNodesForPreCond((FolderTest)test, testIndex, nodeCollection, ref currentNodeFound);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Without a start node, the search covers the descendants of the tree's first top-level
        /// node. It returns null when no test has that index.
        /// </summary>
        private UltraTreeNode FindNodeByGUID(string guid, UltraTreeNode node = null)
        {
            if (node == null)
            {
                node = ultraTreeTTDView.Nodes[0];
            }

            // Every descendant's Tag is treated as a BaseTest and compared by its Index.
            var firstNode = node.Descendants().FirstOrDefault(p => ((BaseTest)p.Tag).Index == guid);

            return firstNode;
        }

        /// <summary>
        /// Returns true when firstGuid comes after secondGuid in descendant order. For the order
        /// [X, Y, Z], (Z, X) gives 2 &gt; 0, so true.
        /// </summary>
        private bool NodeRelativePosition(string firstGuid, string secondGuid)
        {
            // Each descendant is paired with its position, counting from zero.
            var descendats = ultraTreeTTDView.Nodes[0].Descendants().Select((n, index) => new { Index = index, GUID = ((BaseTest)n.Tag).Index });
            var as1 = descendats.ToList();
            // First throws if either index is absent, so both tests must already be in the tree.
            var firstGuidIndex = as1.First(p => p.GUID == firstGuid).Index;
            var secondGuidIndex = as1.First(p => p.GUID == secondGuid).Index;
            // Equal indexes give false.
            return firstGuidIndex > secondGuidIndex;
        }

        /// <summary>
        /// Accepts a post-condition branch only when its target comes before the test in tree
        /// order. Otherwise it warns and appends the message to the test's comment.
        /// </summary>
        private void SearchForValidPostBranchIndex(BaseTest test, string branchTestIndex, string branchTestName)
        {
            UltraTreeNode dNode = (UltraTreeNode)TestNodesColl[test.Index];
            // Leaves the test's node as the only selection, the same cursor state the search code
            // uses.
            this.ultraTreeTTDView.SelectedNodes.Clear();
            dNode.Selected = true;

            UltraTreeNode firstNode = FindNodeByGUID(branchTestIndex);
            // Passing the test first means isValid is true only when the branch target precedes
            // the test.
            bool isValid = NodeRelativePosition(test.Index, ((BaseTest)firstNode.Tag).Index);
            if (!isValid)
            {
                string warningMessage = "The test " + test.Properties.TestName + " has a branch to test " + branchTestName + " that is not found or is invalid.";
                AppMessageDialog.Show(warningMessage, DialogResult.OK, MessageDialogType.Exception);
                // Each failed check appends the message again, so repeated validation of the same
                // test adds repeated text.
                test.Properties.Comment += warningMessage;
            }
        }

        /// <summary>
        /// Builds the set of tests a pre-condition may reference from the drop position, and warns
        /// when the stored TestIndex is not in that set.
        /// </summary>
        private void SearchForValidPreBranchIndex(BaseTest test, string branchTestIndex, string droppedNodeIndex, bool isRoot)
        {
            List<string> nodeCollection = new List<string>();
            bool currentNodeFound = false;
            // For a root drop, the list holds only the root's index. Otherwise it holds every test
            // before the dropped node, walked from the FolderTest tagged on the tree's first
            // top-level node.
            if (isRoot)
                nodeCollection.Add(droppedNodeIndex);
            else
                GetListOfNodesForPreCond((FolderTest)ultraTreeTTDView.Nodes[0].Tag, droppedNodeIndex, nodeCollection, ref currentNodeFound);
            
            // Matching is by exact index string.
            if (!nodeCollection.Contains(branchTestIndex))
            {
                string warningMessage = "The test " + test.Properties.TestName + " has an invalid PreCondtion.";
                AppMessageDialog.Show(warningMessage, DialogResult.OK, MessageDialogType.Exception);
                test.Properties.Comment += warningMessage;
            }

        }

        /// <summary>
        /// Runs a search only when the settings dialog closes with OK; always returns true.
        /// </summary>
        private bool SearchSetting()
        {
            SearchSetting searchSetting = new SearchSetting();
            if (searchSetting.ShowDialog() == DialogResult.OK)
            {
                SearchTree();
            }

            return true;
        }

        /// <summary>
        /// Searches forward from the first selected node using the current workspace search option,
        /// and offers to wrap to the start when nothing more is found. It returns false only when a
        /// required search string is missing.
        /// </summary>
        private bool SearchTree()
        {
            try
            {   
                string searchString = "";
                var searchOptions = QTM.WConfig.CurrentSearchOptions;
                // Only these options read a search string from the QSPR_SEARCH global variable.
                // Any other option searches with an empty string.
                if (searchOptions == WorkspaceConfig.SearchOptions.ParameterName || searchOptions == WorkspaceConfig.SearchOptions.All || searchOptions == WorkspaceConfig.SearchOptions.RealName || searchOptions == WorkspaceConfig.SearchOptions.TestErrorCode || searchOptions == WorkspaceConfig.SearchOptions.Comments)
                {
                    QTMGlobalVariable.GetGlobalVariable("QSPR_SEARCH", out searchString);
                    // An empty string is rejected for every listed option except Comments, where
                    // an empty search is allowed.
                    if (searchString == string.Empty && searchOptions != WorkspaceConfig.SearchOptions.Comments)
                    {
                        AppMessageDialog.Show("Enter Search String in the Global Variable 'QSPR_SEARCH' in the GlobalVariable Window or From the Menu\\edit\\Search Setting", DialogResult.OK, MessageDialogType.Warning);
                        // The variable is reset to an empty string before returning false.
                        QTMGlobalVariable.SetGlobalVariable("QSPR_SEARCH", "");
                        return false;
                    }
                }

                // With no selection, the first top-level node becomes the start point.
                if (ultraTreeTTDView.SelectedNodes.Count == 0)
                {
                    ultraTreeTTDView.Nodes[0].Selected = true;
                }
                                
                UltraTreeNode dNode = ultraTreeTTDView.SelectedNodes[0];
                bool isfinished = false;
                // The start node itself is not tested, so pressing Search again moves on from the
                // current match.
                isfinished = SearchNodes(dNode, searchString, searchOptions, false);
                if (!isfinished)
                {
                    // A "Yes" reruns the whole search after moving to the first node, so each
                    // further miss asks the question again.
                    if (AppMessageDialog.Show("Search completed, do you want to start from the beginning?", "Search Completed", MessageBoxButtons.YesNo, DialogResult.No, MessageDialogType.Warning) == DialogResult.Yes)
                    {
                        ultraTreeTTDView.PerformAction(UltraTreeAction.FirstNode, false, false);
                        SearchTree();
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Any other failure is shown with the same guidance plus the exception text, and
                // the method still returns true.
                AppMessageDialog.Show("Enter Search String in the Global Variable 'QSPR_SEARCH' in the GlobalVariable Window or From the Menu\\edit\\Search Setting.\n Error: " + ex.Message, DialogResult.OK, MessageDialogType.Exception);
            }
            return true;
        }

        /// <summary>
        /// Walks the tree in pre-order starting after currentNode and stops at the first node that
        /// SearchANode accepts. With childrenOnly set, it stays among currentNode's later siblings
        /// and their subtrees and never climbs to ancestors. For Root(A(A1, A2), B) started at A,
        /// the order is A1, A2, B, and each node is tested once.
        /// </summary>
        private bool SearchNodes(UltraTreeNode currentNode, string searchString, WorkspaceConfig.SearchOptions searchtype, bool childrenOnly)
        {
            bool isfinished = false;
            try
            {
                while (currentNode != null)
                {

                    if (currentNode.HasNodes)
                    {


                        // The first child is tested here. The recursive call below then covers
                        // that child's subtree and its later siblings, so this level moves
                        // straight on to currentNode's own next sibling.
                        if (SearchANode(currentNode.Nodes[0], searchString, searchtype))
                        {
                            isfinished = true;
                            break;
                        }
                        else
                        {
                            if (SearchNodes(currentNode.Nodes[0], searchString, searchtype, true))
                            {
                                isfinished = true;
                                break;
                            }
                        }
                    }

                    UltraTreeNode dNode = currentNode.GetSibling(NodePosition.Next);
                    // Once a level runs out of siblings, the walk climbs to the nearest ancestor
                    // that has a next sibling. This loop runs at most once, because it either
                    // finds such a node or reaches the top.
                    while (dNode == null && !childrenOnly)
                    {
                        var parent = currentNode.Parent;                        
                        while (parent != null)
                        {
                            dNode = parent.GetSibling(NodePosition.Next);
                            if (dNode != null)
                                break;
                            parent = parent.Parent;
                        }
                        
                        // Reaching the top with no next sibling sets currentNode to null, which
                        // ends the walk with false.
                        if (parent == null)
                        {                           
                            dNode = parent;
                            currentNode = parent;
                            break;
                        }
                    }

                    // In children-only mode a missing sibling also gives null here, which ends
                    // this recursive call.
                    currentNode = dNode;

                    if (currentNode != null)
                    {
                        // Each newly reached node is tested before its children are visited on the
                        // next pass.
                        if (SearchANode(currentNode, searchString, searchtype))
                        {
                            isfinished = true;
                            break;
                        }
                    }
                }
            }
            catch (FormatException ex)
            {
                Console.WriteLine(ex.Message);
            }
            return isfinished;
        }
    }
}
