/*
 * Manages the test tree for a partial tree-view plugin. It replaces tree nodes whose test cases a
 * plugin reports as outdated, and toggles breakpoint and logging flags on the selected nodes. It
 * also deletes nodes after the needed confirmations, runs the selected tests or the setup folder
 * through the Scheduler in debug mode, and changes node images and colours for break, abort,
 * normal and queued states. Most actions work on the current selection of ultraTreeTTDView and set
 * TreeChanged. The test-case refresh calls DeleteNode with an explicit node, which skips the
 * delete confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMInterface;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QTMEmbeddedClient;
using RALNOZA.QTMTargetHelper;
using RALNOZA.TTD.BusinessObjects;
using RALNOZA.QTMInterface.Exceptions;
using RALNOZA.QTMInterface.Database;
using RALNOZA.QTMInterface.Business_Objects;
using Infragistics.Win.UltraWinToolbars;
using RALNOZA.QTMApplication.Dialogs;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        private void plugin_OnGetTestCases(object sender, GetTestCasesEventArgs e)
        {
            UpdatingTestCasesDialog updatingTestCasesDialog = null;
            bool treeUpdating = false;
            try
            {
                // Event callers may be on another thread, so the call is posted to the UI thread
                // with BeginInvoke. This path returns without decrementing
                // _testCasePluginsWaiting, because the re-posted call does that.
                if (base.InvokeRequired)
                {
                    RALNOZA.QTMApplication.TTDUltraTreeView.OnGetTestCasesDelegate method = new RALNOZA.QTMApplication.TTDUltraTreeView.OnGetTestCasesDelegate(this.plugin_OnGetTestCases);
                    base.BeginInvoke(method, new object[]
                    {
                        sender,
                        e
                    });
                    return;
                }
                else
                {
                    // Each UI-thread pass decrements _testCasePluginsWaiting exactly once: either
                    // on an early return below or at the end of the method after the try/catch.
                    this._testCasesUpdatedCount = e.TestCases.Count;
                    // The preview lists at most 25 rows. For example, 30 reported test cases give
                    // 25 rows plus a note that more are not shown.
                    string text = "ID\tVersion\tName\n";
                    using (IEnumerator<TestCaseMaster> enumerator = (from p in e.TestCases
                                                                     select p).Take(25).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            TestCaseMaster current = enumerator.Current;
                            // A forced update or revert shows the latest version, and any other
                            // update shows the latest approved version.
                            text += string.Format("{0}\t{1}\t{2}\n", current.DisplayId, e.ForceUpdateOrRevert ? current.LatestVersion.VersionNumber : current.LatestApprovedVersion.VersionNumber, current.Name);
                        }
                    }
                    if (e.TestCases.Count > 25)
                    {
                        text += "Additional test cases need to be updated but are not shown....";
                    }
                    // If nothing is outdated, the user is told only when the check was requested
                    // by hand, so automatic checks stay silent.
                    if (this._testCasesUpdatedCount == 0)
                    {
                        this._testCasePluginsWaiting--;
                        if (e.WasManualUpdateRequest)
                        {
                            AppMessageDialog.Show("All testcases are up to date.", "Test Cases Updated", MessageBoxButtons.OK, DialogResult.OK, MessageDialogType.Information);
                        }
                        return;
                    }
                    else
                    {
                        // Only the non-forced prompt includes the preview text. Cancelling either
                        // prompt leaves the tree untouched.
                        if (e.ForceUpdateOrRevert)
                        {
                            if (AppMessageDialog.Show(string.Format("{0} test cases in this plan will be updated.", this._testCasesUpdatedCount), "Refresh Test Cases", MessageBoxButtons.OKCancel, DialogResult.OK, MessageDialogType.Warning) != DialogResult.OK)
                            {
                                this._testCasePluginsWaiting--;
                                return;
                            }
                        }
                        else
                        {
                            if (AppMessageDialog.Show(string.Format("{0} test cases in this plan have been updated.\nYou can not run this tree without updating the testcases.\n\n{1}\n\nDo you want to update your tree or cancel?", this._testCasesUpdatedCount, text), "Test Cases Updated", MessageBoxButtons.OKCancel, DialogResult.OK, MessageDialogType.Warning) != DialogResult.OK)
                            {
                                this._testCasePluginsWaiting--;
                                return;
                            }
                        }
                        List<UltraTreeNode> list = new List<UltraTreeNode>();
                        UltraTreeNode ultraTreeNode = this.ultraTreeTTDView.Nodes[0];
                        // The progress range allows two steps per updated test case, one to add
                        // the replacement and one to clean up the old node. For example, 3 test
                        // cases give a range of 6.
                        updatingTestCasesDialog = new UpdatingTestCasesDialog(this._testCasesUpdatedCount * 2);
                        updatingTestCasesDialog.Show();
                        // BeginUpdate stops the tree from repainting during the bulk changes.
                        // treeUpdating records this so the catch can call EndUpdate to match it.
                        this.ultraTreeTTDView.BeginUpdate();
                        treeUpdating = true;
                        int num = 0;
                        // The check compares the exact type, so only nodes whose Tag is exactly a
                        // TestCaseTest are considered and subclasses are skipped. A node with a
                        // null Tag would throw here and end in the catch.
                        using (IEnumerator<UltraTreeNode> enumerator2 = (from p in ultraTreeNode.Descendants()
                                                                         where p.Tag.GetType() == typeof(TestCaseTest)
                                                                         select p).GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                UltraTreeNode node = enumerator2.Current;
                                // Each node is matched to a reported master through its
                                // TestCaseMasterID. Nodes with no match are left as they are.
                                TestCaseMaster testCaseMaster = e.TestCases.FirstOrDefault((TestCaseMaster p) => ((TestCaseTest)node.Tag).TestCaseProperties.TestCaseMasterID == p.Id);
                                if (testCaseMaster != null)
                                {
                                    updatingTestCasesDialog.SetCurrent(num++, testCaseMaster.Name);
                                    // The replacement is added next to the old node. The old node
                                    // is only collected here, so the tree is not changed while
                                    // Descendants is still being walked.
                                    this._testCaseDragDrop.AddTestCase(testCaseMaster, node);
                                    list.Add(node);
                                    // DoEvents and the short sleep let the progress dialog
                                    // repaint. Each step adds about 10 ms.
                                    QTM.DoEvents();
                                    Thread.Sleep(10);
                                }
                            }
                        }
                        while (list.Count > 0)
                        {
                            updatingTestCasesDialog.SetCurrent(num++, "Cleaning");
                            // Passing the node to DeleteNode skips its confirmation prompt and
                            // removes only the collected outdated nodes.
                            this.DeleteNode(list[0]);
                            list.RemoveAt(0);
                            QTM.DoEvents();
                            Thread.Sleep(10);
                        }
                        updatingTestCasesDialog.Close();
                        // If the update fails partway, the catch logs the error, closes the
                        // progress dialog and ends the tree update.
                        this.ultraTreeTTDView.EndUpdate();
                        treeUpdating = false;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(base.ToString(), "plugin_OnGetTestCases " + ex.Message, TraceMessageType.Exception);
                if (updatingTestCasesDialog != null)
                {
                    updatingTestCasesDialog.Close();
                }
                if (treeUpdating)
                {
                    this.ultraTreeTTDView.EndUpdate();
                }
            }
            this._testCasePluginsWaiting--;
        }
        /// <summary>
        /// Returns true even when nothing is selected. It returns false only when an exception
        /// occurs, and nodes handled before that point stay toggled.
        /// </summary>
        private bool ToggleBreakPoint()
        {
            TraceMessage.Write(base.ToString(), "InsertBreakPoint", TraceMessageType.Trace);
            try
            {
                if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    foreach (UltraTreeNode ultraTreeNode in this.ultraTreeTTDView.SelectedNodes)
                    {
                        // A node set to Enable is switched to None, and any other breakpoint value
                        // becomes Enable.
                        if (((BaseTest)ultraTreeNode.Tag).Properties.BreakPoint == BreakPointTypes.Enable)
                        {
                            ((BaseTest)ultraTreeNode.Tag).Properties.BreakPoint = BreakPointTypes.None;
                        }
                        else
                        {
                            ((BaseTest)ultraTreeNode.Tag).Properties.BreakPoint = BreakPointTypes.Enable;
                        }
                        // Left icons are redrawn for each node, so its breakpoint marker matches
                        // the new value.
                        this.ApplyLeftIcons(ultraTreeNode);
                        this.TreeChanged = true;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(base.ToString(), "InsertBreakPoint " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }
        /// <summary>
        /// Each selected node is flipped on its own, so a mixed selection keeps its mix and is not
        /// set to a single value.
        /// </summary>
        private bool ToggleLogging()
        {
            TraceMessage.Write(base.ToString(), "ToggleLogging", TraceMessageType.Trace);
            try
            {
                if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    foreach (UltraTreeNode ultraTreeNode in this.ultraTreeTTDView.SelectedNodes)
                    {
                        ((BaseTest)ultraTreeNode.Tag).Properties.LoggingEnabled = !((BaseTest)ultraTreeNode.Tag).Properties.LoggingEnabled;
                        this.ApplyLeftIcons(ultraTreeNode);
                        this.TreeChanged = true;
                        // For a folder, its new logging state is passed to ApplyLoggingProperties
                        // along with the folder node.
                        if (((ultraTreeNode.Tag is FolderTest) ? ((FolderTest)ultraTreeNode.Tag) : null) != null)
                        {
                            bool isEnabled = ((BaseTest)ultraTreeNode.Tag).Properties.LoggingEnabled;
                            this.ApplyLoggingProperties(ultraTreeNode, isEnabled);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(base.ToString(), "ToggleLogging " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }
        /// <summary>
        /// The dialog is modal. The method returns true once the dialog closes, and false if
        /// building or showing it throws, for example when the Tag is not a BaseTest.
        /// </summary>
        private bool ShowNodeDetails(UltraTreeNode selectedNode)
        {
            bool result = false;
            try
            {
                NodeDetailsForm nodeDetailsForm = new NodeDetailsForm((BaseTest)selectedNode.Tag, QTM.WConfig);
                nodeDetailsForm.ShowDialog();
                result = true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(base.ToString(), "ShowNodeDetails " + ex.Message, TraceMessageType.Exception);
            }
            return result;
        }
        /// <summary>
        /// With no argument, the method deletes every selected node after a confirmation. With a
        /// node, it skips that prompt and adds the node to the selection, so the selection-based
        /// loops below include it. It returns true only when the deletion completes.
        /// </summary>
        public bool DeleteNode(UltraTreeNode nodeToDelete = null)
        {
            TraceMessage.Write(base.ToString(), "Delete Node", TraceMessageType.Trace);
            try
            {
                if (this.ultraTreeTTDView.SelectedNodes.Count > 0 || nodeToDelete != null)
                {
                    if (nodeToDelete == null && AppMessageDialog.Show("Do you want to delete the Selected Nodes ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.No)
                    {
                        return false;
                    }
                    UltraTreeNode ultraTreeNode = nodeToDelete ?? this.ultraTreeTTDView.SelectedNodes[0];
                    if (nodeToDelete != null)
                    {
                        ultraTreeNode = nodeToDelete;
                        this.ultraTreeTTDView.SelectedNodes.AddRange(new UltraTreeNode[]
                        {
                            nodeToDelete
                        }, true);
                    }
                    // The static root node is compared by reference and can never be removed.
                    if ((object)ultraTreeNode == (object)RALNOZA.QTMApplication.TTDUltraTreeView.TTDUltraRootNode)
                    {
                        AppMessageDialog.Show("Root node can not be deleted", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Warning);
                        return false;
                    }
                    if (((BaseTest)ultraTreeNode.Tag).Properties.LinkNode && ((BaseTest)ultraTreeNode.Tag).Properties.IsLinkActive == true)
                    {
                        AppMessageDialog.Show("Linked nodes cannot be modified.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Error);
                        return false;
                    }
                    // Each selected test is cloned and detached from its parent. The clone then
                    // fills arrayList with the loop conditions that refer to it, and the tree
                    // itself is not touched.
                    ArrayList arrayList = new ArrayList();
                    foreach (UltraTreeNode ultraTreeNode2 in this.ultraTreeTTDView.SelectedNodes)
                    {
                        BaseTest baseTest = (BaseTest)ultraTreeNode2.Tag;
                        BaseTest baseTest2 = baseTest.Clone();
                        baseTest2.Parent = null;
                        baseTest2.CreateLoopParentList(arrayList);
                    }
                    if (arrayList.Count > 0)
                    {
                        string value = "";
                        foreach (DeletedLink deletedLink in arrayList)
                        {
                            value += "\n";
                            // Each entry is read as a DeletedLink, whose ChildIndex indexes the
                            // static TestNodesColl to get the path shown to the user.
                            value += ((UltraTreeNode)RALNOZA.QTMApplication.TTDUltraTreeView.TestNodesColl[deletedLink.ChildIndex]).FullPath;
                        }
                        DialogResult dialogResult = AppMessageDialog.Show("Following Tests will be deleted from the Loop Conditions: " + value + "\nDo you want to continue..", "Loop Tests Deletion", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, DialogResult.OK, MessageDialogType.Warning);
                        if (dialogResult == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                    if (ultraTreeNode.Parent != null)
                    {
                        // The parent's Tag is assumed to be a FolderTest. If it is not, the cast
                        // throws, the catch logs the error and the method returns false.
                        FolderTest folderTest = (FolderTest)ultraTreeNode.Parent.Tag;
                        if (folderTest.FolderProperties.Scenarios != null && folderTest.FolderProperties.HasValidLoopDescription())
                        {
                            DialogResult dialogResult2 = AppMessageDialog.Show("Loop Descriptions should be modified for " + folderTest.Properties.TestName + ".\n               Do you want to continue?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, DialogResult.Yes, MessageDialogType.Warning);
                            if (dialogResult2 == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }
                    UltraTreeNode ultraTreeNode3 = new UltraTreeNode();
                    ArrayList arrayList2 = new ArrayList();
                    // The parent and index of the last selected node are kept before removal, so a
                    // neighbouring node can be selected afterwards.
                    int index = 0;
                    foreach (UltraTreeNode ultraTreeNode4 in this.ultraTreeTTDView.SelectedNodes)
                    {
                        arrayList2.Add(ultraTreeNode4);
                        ultraTreeNode3 = ultraTreeNode4.Parent;
                        index = ultraTreeNode4.Index;
                    }
                    // The nodes are copied to arrayList2 first, because removing nodes would
                    // change SelectedNodes during the loop. Each test is removed from its parent
                    // test's data and from the tree.
                    foreach (UltraTreeNode ultraTreeNode5 in arrayList2)
                    {
                        UltraTreeNode parent = ultraTreeNode5.Parent;
                        BaseTest baseTest3 = (BaseTest)parent.Tag;
                        baseTest3.Remove((BaseTest)ultraTreeNode5.Tag);
                        ultraTreeNode5.Remove();
                    }
                    this.SelectedNextNode(ultraTreeNode3, index);
                    RefreshTree(this.ultraTreeTTDView);
                    this.TreeChanged = true;
                    this.TreeChangedDataCollection = true;
                    GlobalStatus.RegistrationStatus.TreeNodeDeleted = true;
                    // When children remain, the first child is passed to UpdateCheckState. When
                    // the parent is left empty, it is unchecked.
                    if (ultraTreeNode3.Nodes.Count > 0)
                    {
                        this.UpdateCheckState(ultraTreeNode3.Nodes[0]);
                    }
                    else
                    {
                        ultraTreeNode3.CheckedState = CheckState.Unchecked;
                    }
                    this.ResetTestTree(ultraTreeNode3);
                    RefreshTreeViewList(RALNOZA.QTMApplication.TTDUltraTreeView.TTDUltraRootNode.Nodes);
                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(base.ToString(), "Delete Node " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }
        /// <summary>
        /// The same index is kept where possible. For children [A,B,C], deleting B (index 1) leaves
        /// [A,C], and since 1 is less than 2, C is selected. Deleting C (index 2) leaves [A,B], so
        /// the last child B is selected. Deleting an only child selects the parent.
        /// </summary>
        private void SelectedNextNode(UltraTreeNode pNode, int index)
        {
            int count = pNode.Nodes.Count;
            if (count == 0)
            {
                pNode.Selected = true;
                return;
            }
            if (index < count)
            {
                pNode.Nodes[index].Selected = true;
                return;
            }
            pNode.Nodes[count - 1].Selected = true;
        }
        private bool RunDebugTests()
        {
            TraceMessage.Write(base.ToString(), "RunDebugTests", TraceMessageType.Trace);
            try
            {
                // The LOGGING_ENABLED global variable is set to an empty string before any
                // selection check, so this happens even when nothing runs.
                QTMGlobalVariable.SetGlobalVariable("LOGGING_ENABLED", "");
                if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    TraceMessage.Write(base.ToString(), "RunTest", TraceMessageType.Trace);
                    try
                    {
                        // The selected tests are wrapped in a temporary folder named
                        // MultipleSelect, so the Scheduler runs them as a single batch.
                        FolderTest folderTest = new FolderTest("MultipleSelect");
                        foreach (UltraTreeNode current in this.ultraTreeTTDView.SelectedNodes)
                        {
                            this.ResetTestTree(current);
                            // If any node fails the version check, nothing is scheduled. Nodes
                            // handled before it have already been reset.
                            if (!ValidateVersion(current))
                            {
                                return false;
                            }
                            folderTest.AddDummyTest((BaseTest)current.Tag);
                        }
                        Scheduler.ScheduleTests(folderTest, Scheduler.TestingType.Debug);
                        if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                        {
                            this.UpdateTestTreeSelections(this.ultraTreeTTDView.SelectedNodes[0]);
                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // An error while scheduling is logged here under RunTest, and the method
                        // then returns false.
                        TraceMessage.Write(base.ToString(), "RunTest " + ex.Message, TraceMessageType.Exception);
                    }
                }
            }
            catch (Exception ex2)
            {
                TraceMessage.Write(base.ToString(), "RunDebugTests " + ex2.Message, TraceMessageType.Exception);
            }
            return false;
        }
        private bool RunSetupTests()
        {
            TraceMessage.Write(base.ToString(), "RunSetupTests", TraceMessageType.Trace);
            try
            {
                try
                {
                    // The first entry of the root test's TestList is the only place a setup folder
                    // is looked for.
                    RootTest rootTest = (RootTest)RALNOZA.QTMApplication.TTDUltraTreeView.TTDUltraRootNode.Tag;
                    FolderTest folderTest;
                    try
                    {
                        folderTest = (FolderTest)rootTest.TestList[0];
                        this.ResetTestTree(RALNOZA.QTMApplication.TTDUltraTreeView.TTDUltraRootNode);
                    }
                    catch
                    {
                        // An empty TestList, or a first entry that is not a FolderTest, counts as
                        // success with nothing to run.
                        return true;
                    }
                    if (folderTest.FolderProperties.IsSetupFolder)
                    {
                        FolderTest folderTest2 = new FolderTest("MultipleSelect");
                        this.ResetTestTree(RALNOZA.QTMApplication.TTDUltraTreeView.TTDUltraRootNode);
                        folderTest2.AddDummyTest(folderTest);
                        // Globals are reset from the root test before the run. The Scheduler's
                        // boolean result is stored as Passed or Failed in
                        // GlobalStatus.SetupTestStatus.
                        Scheduler.ResetGlobals((RootTest)RALNOZA.QTMApplication.TTDUltraTreeView.TTDUltraRootNode.Tag);
                        if (!Scheduler.ScheduleTests(folderTest2, Scheduler.TestingType.Debug))
                        {
                            GlobalStatus.SetupTestStatus = TestResult.Failed;
                        }
                        else
                        {
                            GlobalStatus.SetupTestStatus = TestResult.Passed;
                        }
                    }
                    // Returns true whether or not the first folder is a setup folder, and whether
                    // or not its run passed.
                    return true;
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(base.ToString(), "RunSetupTests " + ex.Message, TraceMessageType.Exception);
                }
            }
            catch (Exception ex2)
            {
                TraceMessage.Write(base.ToString(), "RunSetupTests " + ex2.Message, TraceMessageType.Exception);
            }
            return false;
        }
        private void SetAbortState(UltraTreeNode node)
        {
            try
            {
                // Image index 26 is not handled by SetNormalState, so this node keeps its image
                // when the whole tree is normalised below.
                node.Override.NodeAppearance.Image = 26;
                // The Exception state is passed to UpdateParentIcons first, and then
                // SetNormalState walks the whole tree from the root.
                this.UpdateParentIcons(node, TTDUltraTreeView.NodeState.Exception);
                this.SetNormalState(RALNOZA.QTMApplication.TTDUltraTreeView.TTDUltraRootNode);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(base.ToString(), "SetAbortState : " + ex.Message, TraceMessageType.Exception);
            }
        }
        private void SetBreakState(UltraTreeNode node)
        {
            try
            {
                TraceMessage.Write(base.ToString(), "SetBreakState for node " + node.FullPath, TraceMessageType.Trace);
                // Only one node is highlighted at a time: the node from the last break is set back
                // to white before the new one turns yellow.
                if (this.currBreakPointNode != null)
                {
                    this.currBreakPointNode.Override.NodeAppearance.BackColor = Color.White;
                }
                node.Override.NodeAppearance.BackColor = Color.Yellow;
                this.currBreakPointNode = node;
                // All ancestors are expanded so the node at the break can be seen.
                this.ExpandParent(node);
                // The Run Test Now tool is shown and enabled only while paused and while no
                // secondary queue is running.
                bool flag = GlobalStatus.Pause && !GlobalStatus.SecondaryQueueRunning;
                this.ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Visible = flag;
                this.ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Enabled = flag;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(base.ToString(), "SetBreakState : " + ex.Message, TraceMessageType.Exception);
            }
        }
        /// <summary>
        /// The recursion reaches the root first and then expands downward, ending with the node
        /// itself, which is expanded too.
        /// </summary>
        private void ExpandParent(UltraTreeNode node)
        {
            if (node.Parent != null)
            {
                this.ExpandParent(node.Parent);
            }
            node.Expanded = true;
        }
        /// <summary>
        /// The walk is post-order: children are set before their parent. Indices 29 and 31, and any
        /// index not listed, are left unchanged.
        /// </summary>
        private void SetNormalState(UltraTreeNode node)
        {
            foreach (UltraTreeNode node2 in node.Nodes)
            {
                this.SetNormalState(node2);
            }
            // Each listed image index is mapped to a fixed replacement. Some cases also set the
            // image used when the node is expanded.
            switch ((int)node.Override.NodeAppearance.Image)
            {
                case 27:
                    node.Override.NodeAppearance.Image = 16;
                    return;
                case 28:
                    node.Override.NodeAppearance.Image = 2;
                    node.Override.ExpandedNodeAppearance.Image = 6;
                    return;
                case 29:
                case 31:
                    return;
                case 33:
                    node.Override.NodeAppearance.Image = 17;
                    node.Override.ExpandedNodeAppearance.Image = 17;
                    return;
                case 30:
                    node.Override.NodeAppearance.Image = 15;
                    node.Override.ExpandedNodeAppearance.Image = 18;
                    return;
                case 32:
                    node.Override.NodeAppearance.Image = 25;
                    return;
            }
        }
        /// <summary>
        /// The state is applied to every ancestor, nearest first, up to the root. The node itself
        /// is not changed.
        /// </summary>
        private void SetQueuedParentState(UltraTreeNode node, int state)
        {
            if (node.Parent != null)
            {
                this.SetQueuedState(node.Parent, state);
                this.SetQueuedParentState(node.Parent, state);
            }
        }
        /// <summary>
        /// Sets queue state 0 on the node and all its descendants, depth first. An exception ends
        /// that branch of the walk silently, and true is returned in every case.
        /// </summary>
        private bool ResetQueueStateChild(UltraTreeNode node)
        {
            try
            {
                this.SetQueuedState(node, 0);
                foreach (UltraTreeNode node2 in node.Nodes)
                {
                    this.ResetQueueStateChild(node2);
                }
            }
            catch
            {
            }
            return true;
        }
    }
}
