/*
 * Changes the test tree in response to user commands: it swaps node images to show or clear the
 * queued state, adds folders, sets up loops, pastes copied tests, stops, synchronizes and resets
 * comments on tests, and arranges the property, parameter and docking panes. Each command reads
 * the first selected UltraTreeNode, or all selected nodes, casts its Tag to a BaseTest and acts on
 * that object. It then pushes the result back into the tree through helpers such as AddNewNode,
 * RefreshTreeViewList, ResetTestTree, ApplyLeftIcons and UpdateCheckState. Several commands share
 * the TreeChanged flag, the CopiedNodes list and the bLoadingTree and bDragFromRegistry flags.
 * Most commands catch exceptions, write them through TraceMessage and return false rather than
 * throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
/// The purpose of this class is a Ultra Tree View UI for the Tree Based Scheduler.
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using RALNOZA;
using RALNOZA.QTMInterface;
using RALNOZA.QTMTestCaseKernel;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTM_DataStorageInterface;
using RALNOZA.QTMScheduler;
using RALNOZA.Utils;
using RALNOZA.QTMSecurity;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        #region TEST TREE VIEW METHODS

        #region SetQueuedState
        /// <summary>
        /// Shows or clears a node's queued look by mapping its current image index to a paired
        /// index. state 1 queues the node. For root and folder nodes any other value clears the
        /// queued look; for plain tests only 0 clears it, and other values do nothing. The current
        /// image is read by parsing NodeAppearance.Image.ToString() as an integer, so a node whose
        /// image is not a numeric index throws. That exception is caught and traced further down,
        /// and the node keeps its image.
        /// </summary>
        private void SetQueuedState(UltraTreeNode node, int state)
        {
            // Node appearances must be changed on the thread that owns the control. BeginInvoke
            // only queues the same call with the same arguments and returns at once, so a caller
            // on another thread returns before the image has changed.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { SetQueuedState(node, state); });
                return;
            }
            TraceMessage.Write(ToString(), "SetQueuedState" + state.ToString() + " " + node.Text, TraceMessageType.Trace);
          
            BaseTest selectedTest;

            try
            {
                selectedTest = (BaseTest)node.Tag;

                // RootTest is checked before FolderTest because that branch is more specific. A
                // root whose folder properties record Failed or Exception is left alone, so the
                // queued image never replaces the image shown for those states.
                if (selectedTest is RootTest)
                {
                    FolderTest curFolder = (FolderTest)node.Tag;

                    if (curFolder.FolderProperties.Failed
                        || (curFolder.FolderProperties.Exception))
                    {
                        return;
                    }

                    // The root only toggles between image 17 and QUEUED_ROOT. If the root shows
                    // any other index, the queue and clear requests both leave it as it is.
                    if (state == 1)
                    {
                        Int32 nodeState = Int32.Parse(node.Override.NodeAppearance.Image.ToString());
                        if (nodeState == 17)
                        {
                            node.Override.NodeAppearance.Image = QUEUED_ROOT;
                            node.Override.ExpandedNodeAppearance.Image = QUEUED_ROOT;
                        }
                    }
                    else
                    {
                        Int32 nodeState = Int32.Parse(node.Override.NodeAppearance.Image.ToString());
                        if (nodeState == QUEUED_ROOT)
                        {
                            node.Override.NodeAppearance.Image = 17;
                            node.Override.ExpandedNodeAppearance.Image = 17;
                        }
                    }
                }
                else if (selectedTest is FolderTest)
                {
                    FolderTest curFolder = (FolderTest)node.Tag;

                    if (state == 1)
                    {
                        int nodeState = Int32.Parse(node.Override.NodeAppearance.Image.ToString());
                        // Each unqueued image maps to a queued pair for the collapsed and expanded
                        // appearance. For example, a folder showing 11 becomes QUEUED_FOLDER when
                        // collapsed and QUEUED_SELECTED_FOLDER when expanded. An index not listed
                        // here keeps its image, so a folder that is already queued is not queued
                        // twice.
                        switch (nodeState)
                        {
                            case 15:
                                {
                                    node.Override.NodeAppearance.Image = QUEUED_LOOP;
                                    node.Override.ExpandedNodeAppearance.Image = QUEUED_LOOP_SELECTED;
                                    break;
                                }
                            case 2:
                            case 11:
                            case 62:
                                {
                                    node.Override.NodeAppearance.Image = QUEUED_FOLDER;
                                    node.Override.ExpandedNodeAppearance.Image = QUEUED_SELECTED_FOLDER;
                                    break;
                                }
                            case FOLDER_LOCKED_IMAGE:
                                {
                                    node.Override.NodeAppearance.Image = FOLDER_LOCKED_QUEUE;
                                    node.Override.ExpandedNodeAppearance.Image = SELECTED_FOLDER_LOCKED_QUEUE;
                                    break;
                                }
                            case LOOP_LOCKED_IMAGE:
                                {
                                    node.Override.NodeAppearance.Image = LOOP_LOCKED_QUEUE;
                                    node.Override.ExpandedNodeAppearance.Image = LOOP_SELECTED_LOCKED_QUEUE;
                                    break;
                                }
                            case TEST_CASE_IMAGE:
                                {
                                    node.Override.NodeAppearance.Image = TEST_CASE_QUEUED;
                                    node.Override.ExpandedNodeAppearance.Image = TEST_CASE_QUEUED;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        int nix = Int32.Parse(node.Override.NodeAppearance.Image.ToString());
                        // Clearing does not remember the image that was shown before queuing. It
                        // rebuilds the image from whether the folder has loop Scenarios: 15/18
                        // with scenarios, 2/6 without. For example, a folder queued from 62 that
                        // has no scenarios comes back as 2 and 6.
                        switch (nix)
                        {
                            case 22:
                            case QUEUED_FOLDER:
                            case QUEUED_LOOP:
                                {
                                    if (curFolder.FolderProperties.Scenarios != null)
                                    {
                                        node.Override.NodeAppearance.Image = 15;
                                        node.Override.ExpandedNodeAppearance.Image = 18;
                                    }
                                    else
                                    {
                                        node.Override.NodeAppearance.Image = 2;
                                        node.Override.ExpandedNodeAppearance.Image = 6;
                                    }
                                    break;
                                }
                            // Locked queued images go back to the locked loop or locked folder
                            // pair, again chosen by Scenarios. A folder that gained scenarios
                            // while queued therefore comes back with the loop-locked images.
                            case FOLDER_LOCKED_QUEUE:
                            case LOOP_LOCKED_QUEUE:
                                {
                                    if (curFolder.FolderProperties.Scenarios != null)
                                    {
                                        node.Override.NodeAppearance.Image = LOOP_LOCKED_IMAGE;
                                        node.Override.ExpandedNodeAppearance.Image =LOOP_SELECTED_LOCKED_IMAGE;
                                    }
                                    else
                                    {
                                        node.Override.NodeAppearance.Image = FOLDER_LOCKED_IMAGE;
                                        node.Override.ExpandedNodeAppearance.Image = FOLDER_SELECTED_LOCKED_IMAGE;
                                    }
                                    break;
                                }
                            case TEST_CASE_QUEUED:
                                {
                                    node.Override.NodeAppearance.Image = TEST_CASE_IMAGE;
                                    node.Override.ExpandedNodeAppearance.Image = TEST_CASE_IMAGE;
                                    break;
                                }
                        }
                     
                    }
                }
                else
                {
                    // For plain tests only NodeAppearance is set and the expanded image is left as
                    // it is. An active linked test gets TEST_LOCKED_QUEUE so its locked look is
                    // kept while it is queued.
                    if (state == 1)
                    {
                        if (selectedTest.Properties.LinkNode == true
                            && selectedTest.Properties.IsLinkActive == true)
                        {
                            node.Override.NodeAppearance.Image = TEST_LOCKED_QUEUE;
                        }
                        else
                        {
                            node.Override.NodeAppearance.Image = QUEUED_TEST;
                        }

                    }
                    else if (state == 0)
                    {
                        Int32 nodeState = Int32.Parse(node.Override.NodeAppearance.Image.ToString());
                        // Images 7 and 8 survive a clear unchanged. Every other index is reset to
                        // TEST_LOCKED_IMAGE for an active link or to 16 otherwise, whether or not
                        // the node was queued.
                        switch (nodeState)
                        {
                            case 7:
                            case 8:
                                {
                                    break;
                                }
                            default:
                                {
                                    if (selectedTest.Properties.LinkNode == true
                                        && selectedTest.Properties.IsLinkActive == true)
                                    {
                                        node.Override.NodeAppearance.Image = TEST_LOCKED_IMAGE;
                                    }
                                    else
                                    {
                                        node.Override.NodeAppearance.Image = 16;
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception exp1)
            {
                // Any cast or parse failure ends up here. The failure is only traced, so the
                // caller is not told that the image may be partly updated.
                TraceMessage.Write(ToString(), "SetQueuedState " + exp1.Message, TraceMessageType.Exception);
            }
        }
        #endregion

        #region AddFolder
        /// <summary>
        /// Add node type folder
        /// </summary>
        /// <param name="insertPosition">Position of adding new node</param>
        /// <returns></returns>
        private bool AddFolder(Position insertPosition)
        {
            // Convenience overload for callers that only need the success flag. The created node
            // is thrown away.
            UltraTreeNode LinkFolderNode;
            return (AddFolder(insertPosition, out LinkFolderNode));
        }

        /// <summary>
        /// Add node type folder
        /// </summary>
        /// <param name="insertPosition">Position of adding new node</param>
        /// <returns></returns>
        public bool AddFolder(Position insertPosition, out UltraTreeNode FolderNode, UltraTreeNode dropNode = null, bool isTestCaseFolder = false)
        {
            // FolderNode is cleared first so the out parameter has a value on every return path,
            // including the early returns and the exception path. The folder is positioned against
            // the first selected node, or against dropNode when a drag-and-drop caller passes one.
            // Nothing happens when no node is selected.
            FolderNode = null;
            TraceMessage.Write(ToString(), "Add Folder", TraceMessageType.Trace);
            
            try
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    var selectedNode = ultraTreeTTDView.SelectedNodes[0];

                    if (dropNode != null)
                    {
                        selectedNode = dropNode;
                    }

                    Boolean bLinkNode = false;

                    // Only a BaseTest tag is accepted here. Any other tag throws, and the
                    // exception handler turns that into a false result.
                    BaseTest t = (BaseTest)selectedNode.Tag;
                    if (t.Properties.LinkNode == true
                        && t.Properties.IsLinkActive == true)
                    {
                        bLinkNode = true;
                    }
                    // The insert is refused when the target is an active link node itself. It is
                    // also refused when the target is an expanded, active link root folder that is
                    // not a TestCaseTest. A collapsed link root passes this check.
                    if ((t is FolderTest)
                        && !(t is TestCaseTest))
                    {
                        FolderTest ft = (FolderTest)t;
                        if ((ft.FolderProperties.LinkRoot == true)
                            && (ft.FolderProperties.IsLinkActive == true)
                            && (selectedNode.Expanded == true))
                        {
                            bLinkNode = true;
                        }
                    }

                    if (bLinkNode == true)
                    {
                        AppMessageDialog.Show("Linked nodes cannot be modified.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                        return false;
                    }

                    // The new node's tag is a marker string, either TESTCASEFOLDER or FOLDER, not
                    // a BaseTest. AddNewNode is what receives the node with this marker.
                    FolderNode = new UltraTreeNode("", DEFAULT_FOLDERNAME);
                    FolderNode.Tag = isTestCaseFolder ? "TESTCASEFOLDER" : FOLDER;

                    FolderNode.Override.NodeStyle = NodeStyle.Standard;
                    // Images 2 and 6 are the same pair that SetQueuedState restores for a folder
                    // without scenarios, so a new folder and a dequeued plain folder look the
                    // same.
                    FolderNode.Override.NodeAppearance.Image = 2;
                    FolderNode.Override.ExpandedNodeAppearance.Image = 6;
                    FolderNode.Override.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
                    FolderNode.CheckedState = CheckState.Checked;

                    FolderNode.Expanded = true;

                    //to prevent a dragdrop state set from utramanager
                    bDragFromRegistry = true;

                    // A false result from AddNewNode only shows an error. The method still
                    // refreshes the tree, selects the node, starts editing it and returns true.
                    if (!AddNewNode(selectedNode, FolderNode, insertPosition, false))
                        AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);

                    selectedNode.Expanded = true;

                    // TestNodesColl is emptied before RefreshTreeViewList rebuilds it from the
                    // root's children, so nodes from the old list are not kept twice.
                    TestNodesColl.Clear();
                    RefreshTreeViewList(TTDUltraRootNode.Nodes);

                    //to clear the drag and drop flag
                    ultraTreeTTDView.SelectedNodes.Clear();

                    // With the selection cleared, the new node becomes the only selected node.
                    // BeginEdit then opens the label editor on DEFAULT_FOLDERNAME, which works
                    // because LabelEdit was enabled above.
                    FolderNode.Selected = true;
                    FolderNode.BeginEdit();
                    return true;
                }
            }
            catch (Exception exp)
            {
                TraceMessage.Write(this.ToString(), "Add Folder " + exp.Message, TraceMessageType.Exception);
            }
            // Returned when nothing is selected, when the target is linked, or after an exception.
            return false;
        }
        #endregion 

        #region LoopSetup
        /// <summary>
        /// Configures loop scenarios through the LoopSetup dialog. Nothing is done when the group
        /// is locked or when the selected node has no parent, so the top node cannot be looped. A
        /// selected folder is edited in place. A single test is wrapped in a temporary folder so
        /// the same dialog can edit its scenarios.
        /// </summary>
        private bool LoopSetup()
        {
            if (QSecurity.LockedQGroup == true)
                return false;

            TraceMessage.Write(ToString(), "LoopSetup", TraceMessageType.Trace);

            LoopSetup loopSetup;
            FolderTest loopFolder;
            FolderTest tempLoopFolder = null;
            BaseTest singleSelectedTest; 

            try
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0
                        && ultraTreeTTDView.SelectedNodes[0].Parent != null)
                {
                    loopSetup = new LoopSetup();
                    // The using block disposes the dialog on every exit, including the early
                    // return true.
                    using (loopSetup)
                    {
                        ttdLoopView1.CurrTestPath = "";

                        if (ultraTreeTTDView.SelectedNodes[0].Tag is FolderTest)
                        {
                            loopFolder = (FolderTest)ultraTreeTTDView.SelectedNodes[0].Tag;

                            loopSetup.LoopFolder = loopFolder;

                            if (loopSetup.ShowDialog() == DialogResult.OK)
                            {
                                UpdateLoopFolderIcons(loopFolder);
                                return true;
                            }
                        }
                        else
                        {
                            // The temporary folder copies the test's LinkNode flag and Scenarios
                            // and holds the test through AddDummyTest, so the dialog sees the test
                            // as a one-item loop. Only on OK are the scenarios written back to the
                            // test.
                            tempLoopFolder = new FolderTest("TempFolder");
                            singleSelectedTest = (BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag;

                            if (singleSelectedTest.Properties.LinkNode == true)
                            {
                                tempLoopFolder.Properties.LinkNode = true;
                            }

                            tempLoopFolder.AddDummyTest(singleSelectedTest);
                            tempLoopFolder.Properties.Scenarios = singleSelectedTest.Properties.Scenarios;

                            loopSetup.LoopFolder = tempLoopFolder;

                            if (loopSetup.ShowDialog() == DialogResult.OK)
                            {
                                singleSelectedTest.Properties.Scenarios = tempLoopFolder.Properties.Scenarios;
                                // The temporary folder is passed in, but UpdateLoopFolderIcons
                                // changes SelectedNodes[0]. The selected test's node image
                                // therefore follows the scenarios just set on the temporary
                                // folder.
                                UpdateLoopFolderIcons(tempLoopFolder);
                            }
                        }
                    }
                }
            }
            catch (Exception exp8)
            {
                TraceMessage.Write(ToString(), "LoopSetup " + exp8.Message, TraceMessageType.Exception);
            }

            // Also reached after the single-test path, whether or not that dialog returned OK.
            return false;
        }

        /// <summary>
        /// Always works on SelectedNodes[0] and never looks up the node that belongs to loopFolder,
        /// so the selection must not change between the dialog and this call. Only NodeAppearance
        /// is set: 18 or 15 with scenarios and 6 or 2 without, depending on whether the node is
        /// expanded.
        /// </summary>
        private void UpdateLoopFolderIcons(FolderTest loopFolder)
        {
            TreeChanged = true;

            if (loopFolder.FolderProperties.Scenarios != null)
            {
                if (ultraTreeTTDView.SelectedNodes[0].Expanded)
                {
                    ultraTreeTTDView.SelectedNodes[0].Override.NodeAppearance.Image = 18;
                }
                else
                {
                    ultraTreeTTDView.SelectedNodes[0].Override.NodeAppearance.Image = 15;
                }
            }
            else
            {
                if (ultraTreeTTDView.SelectedNodes[0].Expanded)
                {
                    ultraTreeTTDView.SelectedNodes[0].Override.NodeAppearance.Image = 6;
                }
                else
                {
                    ultraTreeTTDView.SelectedNodes[0].Override.NodeAppearance.Image = 2;
                }
            }

            // The property and loop views are pointed at the selected test so they show the new
            // scenarios.
            propView.CurrentNode = (BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag;
            ttdLoopView1.CurrentTest = (BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag;

            // Loop links are updated on the folder object before the node subtree is reset and its
            // left icons are redrawn, so the redraw sees the updated links.
            loopFolder.UpdateLoopLinks();

            ResetTestTree(ultraTreeTTDView.SelectedNodes[0]);
            ApplyLeftIcons(ultraTreeTTDView.SelectedNodes[0]);
        }
        #endregion

        #region PasteNodes
        /// <summary>
        /// Paste Nodes
        /// </summary>
        /// <returns></returns>
        private bool PasteNodes()
        {
            // Pastes the tests held in CopiedNodes next to the single selected node. Every copied
            // item is checked against the root-level and link rules before anything is inserted.
            // If one item fails, the paste stops with a message and no node is added.
            if (QSecurity.LockedQGroup == true)
                return false;

            TraceMessage.Write(ToString(), "Paste Nodes", TraceMessageType.Trace);

            try
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    // While a label is being edited, paste means text paste. EndEdit(false) keeps
                    // the new text, and the method returns false so no tests are inserted.
                    if (ultraTreeTTDView.SelectedNodes[0].IsEditing)
                    {
                        // Update the node text with the text from the clipboard while it is editing.
                        ultraTreeTTDView.SelectedNodes[0].Text = Clipboard.GetText();
                        ultraTreeTTDView.SelectedNodes[0].EndEdit(false);
                        return false;
                    }
                }

                GetFromClipboard();

                // The paste goes ahead only when GetFromClipboard has left a non-null CopiedNodes
                // and exactly one node is selected. A multiple selection falls through to return
                // false.
                if ((CopiedNodes != null) && (ultraTreeTTDView.SelectedNodes.Count == 1))
                {
                    // TreeChanged is set before validation, so a paste that is rejected later
                    // still marks the tree as changed.
                    TreeChanged = true;

                    UltraTreeNode selectedNode = ultraTreeTTDView.SelectedNodes[0];

                    // Same link check as in AddFolder, except that TestCaseTest folders are not
                    // excluded here.
                    Boolean bLinkNode = false;
                    BaseTest t = (BaseTest)selectedNode.Tag;

                    if (t.Properties.LinkNode == true
                        && t.Properties.IsLinkActive == true)
                    {
                        bLinkNode = true;
                    }
                    if ((t is FolderTest))
                    {
                        FolderTest ft = (FolderTest)t;
                        if ((ft.FolderProperties.LinkRoot == true)
                            && (ft.FolderProperties.IsLinkActive == true)
                            && (selectedNode.Expanded == true))
                        {
                            bLinkNode = true;
                        }
                    }

                    if (bLinkNode == true)
                    {
                        AppMessageDialog.Show("Linked nodes cannot be modified.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                        return false;
                    }

                    // In this validation loop removeLink runs on each copied folder that has a
                    // LinkLocation before the rules are checked. If a later item is rejected, the
                    // links already removed from earlier items stay removed.
                    foreach (BaseTest curNode in CopiedNodes)
                    {
                        if (curNode is FolderTest)
                        {
                            if (((FolderTest)curNode).FolderProperties.LinkLocation != "")
                            {
                                removeLink((FolderTest)curNode);
                            }
                        }

                        // At the root node only folders without loop Scenarios are accepted. For
                        // example, with copied [plain folder, test] the folder passes with
                        // continue, the test shows the ROOT message, and the method returns before
                        // any insertion.
                        if (selectedNode == TTDUltraRootNode)
                        {
                            if (curNode is FolderTest)
                            {
                                if (((FolderTest)curNode).FolderProperties.Scenarios == null)
                                {
                                    continue;
                                }

                                AppMessageDialog.Show("Folder " + curNode.Properties.TestName + " with Loop Scenarios cannot be added to ROOT Level",
                                    "QSPR - Message Center", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.UIWarning);

                                return false;
                            }

                            AppMessageDialog.Show(curNode.Properties.TestName + " Cannot be Pasted at ROOT Level",
                                "QSPR - Message Center", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.UIWarning);

                            return false;
                        }

                        // For a collapsed, direct child of the root, a non-folder is accepted only
                        // when that child has no children of its own. Otherwise the root-level
                        // message is shown and the paste stops.
                        if ((selectedNode.Parent == TTDUltraRootNode) && (selectedNode.Expanded == false) && !(curNode is FolderTest))
                        {
                            if (selectedNode.Nodes.Count <= 0)
                            {
                                continue;
                            }

                            AppMessageDialog.Show("Only Folders can be added to the Root level",
                                "QSPR - Message Center", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.UIWarning);
                            
                            return false;
                        }

                        // A folder with loop scenarios is rejected in the same spot, a collapsed
                        // root child that has children.
                        if ((selectedNode.Parent == TTDUltraRootNode) && (selectedNode.Expanded == false) && (curNode is FolderTest) && (selectedNode.Nodes.Count > 0) &&
                            (((FolderTest)curNode).FolderProperties.Scenarios != null))
                        {
                            AppMessageDialog.Show("Folder with Loop Scenarios cannot be added to ROOT Level",
                                "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information,
                                DialogResult.OK, MessageDialogType.UIWarning);

                            return false;
                        }
                    }

                    // Asks for confirmation when the target folder's loop descriptions would be
                    // affected. Answering No cancels the whole paste.
                    if (!CheckDroppedNodeForLoopDescription(selectedNode))
                    {
                        return false;
                    }

                    // bLoadingTree stays set while AddNewNode is called for every copied item, and
                    // is cleared after the loop.
                    bLoadingTree = true;
                    // Items are taken from last to first and each is added as NextSibling of the
                    // same selectedNode. If each lands directly after selectedNode, copy order is
                    // kept: with A,B,C the tree goes S,C then S,B,C then S,A,B,C.
                    for (int i = 1; i <= CopiedNodes.Count; i++)
                    {
                        BaseTest copiedNode = (BaseTest)CopiedNodes[CopiedNodes.Count - i];

                        // ConstructPasteTree builds each copied test under a throwaway Temp node.
                        // Only its first child is handed to AddNewNode.
                        UltraTreeNode treeNode = new UltraTreeNode("", "Temp");
                        ConstructPasteTree(treeNode, copiedNode, false);

                        if (!AddNewNode(selectedNode, treeNode.Nodes[0], Position.NextSibling, false))
                            AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.UIWarning);
                    }
                    bLoadingTree = false;

                    if ((CopiedNodes != null && CopiedNodes.Count > 0) && (selectedNode != null))
                    {
                        // CheckBranchOnTestIndex runs once per copied test, in the same reverse
                        // order, after all nodes are in the tree.
                        for (int cbNode = 1; cbNode <= CopiedNodes.Count; cbNode++)
                        {
                            BaseTest copiedNode = (BaseTest)CopiedNodes[(CopiedNodes.Count - cbNode)];
                            CheckBranchOnTestIndex(copiedNode, selectedNode);
                        }
                    }

                    // The sibling list of the selected node is refreshed through its parent, or
                    // the root's children when it has no parent. The whole tree is then reset from
                    // the root.
                    if (selectedNode.Parent != null)
                    {
                        RefreshTreeViewList(selectedNode.Parent.Nodes);
                    }
                    else
                    {
                        RefreshTreeViewList(TTDUltraRootNode.Nodes);
                    }

                    ResetTestTree(TTDUltraRootNode);

                    //Create Clones for future pastes..
                    ArrayList modifiedCC = new ArrayList();
                    foreach (BaseTest obj in CopiedNodes)
                    {
                        modifiedCC.Add(obj.Clone());
                    }
                    // Each item is replaced by a clone, so the next paste starts from new objects
                    // rather than those just passed to ConstructPasteTree.
                    CopiedNodes = modifiedCC;

                    // Check states are recomputed from the selected node's first child when it has
                    // one, otherwise from the selected node itself.
                    if (selectedNode.Nodes.Count > 0)
                    {
                        UpdateCheckState(selectedNode.Nodes[0]);
                    }
                    else
                    {
                        UpdateCheckState(selectedNode);
                    }

                    return true;
                }
            }
            catch (Exception exp3)
            {
                TraceMessage.Write(ToString(), "Paste Nodes " + exp3.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Asks before a drop or paste changes a looped folder. An expanded folder target is
        /// checked itself. A collapsed folder or a non-folder target is checked through its parent.
        /// The prompt appears only when that folder has Scenarios and HasValidLoopDescription() is
        /// true. It returns false on No, and also on any exception, for example a parent whose tag
        /// is not a FolderTest. Callers treat false as an abort.
        /// </summary>
        private bool CheckDroppedNodeForLoopDescription(UltraTreeNode droppedNode)
        {
            try
            {
                BaseTest selectedTest = (BaseTest)droppedNode.Tag;

                if (selectedTest is FolderTest)
                {
                    if (droppedNode.Expanded)
                    {
                        if (((FolderTest)selectedTest).FolderProperties.Scenarios != null
                            && ((FolderTest)selectedTest).FolderProperties.HasValidLoopDescription())
                        {
                            DialogResult messageDlg = AppMessageDialog.Show("Loop Descriptions should be modified for " + selectedTest.Properties.TestName + ".\n" +
                                                    "               Do you want to continue?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);
                            if (messageDlg == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }
                    else if (droppedNode.Parent != null)
                    {
                        UltraTreeNode parentNode = droppedNode.Parent;
                        FolderTest parentTest = (FolderTest)parentNode.Tag;
                        if (parentTest.FolderProperties.Scenarios != null
                            && parentTest.FolderProperties.HasValidLoopDescription())
                        {
                            DialogResult messageDlg = AppMessageDialog.Show("Loop Descriptions should be modified for " + parentTest.Properties.TestName + ".\n" +
                                                    "               Do you want to continue?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);
                            if (messageDlg == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (droppedNode.Parent != null)
                {
                    UltraTreeNode parentNode = droppedNode.Parent;
                    FolderTest parentTest = (FolderTest)parentNode.Tag;
                    if (parentTest.FolderProperties.Scenarios != null
                        && parentTest.FolderProperties.HasValidLoopDescription())
                    {
                        DialogResult messageDlg = AppMessageDialog.Show("Loop Descriptions should be modified for " + parentTest.Properties.TestName + ".\n" +
                                                        "               Do you want to continue?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);
                        if (messageDlg == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region StopTest
        /// <summary>
        /// Stop Test
        /// </summary>
        /// <returns></returns>
        public bool StopTest()
        {
            // Stops only the test of the first selected node, even when several nodes are
            // selected. Returns true as soon as StopTest has been called on that test.
            TraceMessage.Write(ToString(), "StopTest", TraceMessageType.Trace);
            try
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    BaseTest selectedTest = (BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag;
                    selectedTest.StopTest();
                    return true;
                }
            }
            catch (Exception exp5)
            {
                TraceMessage.Write(ToString(), "StopTest " + exp5.Message, TraceMessageType.Exception);
            }
            return false;
        }
        #endregion

        #region RefreshTree
        /// <summary>
        /// Refresh the tree
        /// </summary>
        private bool RefreshTree()
        {
            // Starts as true, and only Root.UpdateLoopValues can make it false. Exceptions are
            // swallowed, so the method returns whatever value bRetVal held when the failure
            // happened.
            bool bRetVal = true;

            try
            {
                if (Root != null)
                {
                    bRetVal = Root.UpdateLoopValues();
                }

                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    // Selection-dependent views are refreshed from the first selected node after
                    // the loop values have been recalculated.
                    UpdateTestTreeSelections(ultraTreeTTDView.SelectedNodes[0]);
                }
            }
            catch
            {
            }

            return bRetVal;
        }
        #endregion

        #region Synchronize
        /// <summary>
        /// Synchronize the time stamp for indicated test(s)
        /// </summary>
        /// <returns></returns>
        private bool Synchronize(FolderTest multiSelectTests)
        {
            // Synchronizes time stamps through Scheduler.SyncTests. A null argument makes the
            // method collect every selected node, after resetting it, into a temporary
            // MultipleSelect folder. A folder passed in is used as it is. Afterwards the change
            // flags and the global synchronized status are set, and the views are refreshed from
            // the first selected node.
            TraceMessage.Write(ToString(), "Synchronize", TraceMessageType.Trace);
            try
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    UltraTreeNode selectedNode;

                    if (multiSelectTests == null)
                    {
                        multiSelectTests = new FolderTest("MultipleSelect");

                        foreach (UltraTreeNode curNode in ultraTreeTTDView.SelectedNodes)
                        {
                            selectedNode = curNode;
                            ResetTestTree(selectedNode);
                            multiSelectTests.Add((BaseTest)selectedNode.Tag);
                        }
                    }

                    Scheduler.SyncTests(multiSelectTests);

                    TreeChanged = true;
                    TreeChangedDataCollection = true;
                    GlobalStatus.RegistrationStatus.Synchronized = true;
                    
                    BaseTest selectedtest = (BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag;

                    propView.CurrentNode = selectedtest;
                    // The parameter view is loaded only for non-folder tests, because the
                    // properties of folders are shown without a parameter list.
                    if (!(selectedtest is FolderTest))
                        ttdParamView1.Parameters = selectedtest.Properties.Parameters;

                    return true;
                }
            }
            catch (Exception exp1)
            {
                TraceMessage.Write(ToString(), "Synchronize " + exp1.Message, TraceMessageType.Exception);
            }
            return false;
        }
        #endregion

        #region ShowProperty
        /// <summary>
        /// Show Property
        /// </summary>
        /// <returns></returns>
        private bool ShowProperty()
        {
            TraceMessage.Write(ToString(), "ShowProperty", TraceMessageType.Trace);

            try
            {
                // Returns true whenever a node is selected, even when no nodeSelectedDel is
                // attached and nothing is shown.
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    //I dont have access to the views. So, I use a delegate to load the property.
                    if (nodeSelectedDel != null)
                        nodeSelectedDel((BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag);

                    return true;
                }
            }
            catch (Exception exp7)
            {
                TraceMessage.Write(ToString(), "ShowProperty " + exp7.Message, TraceMessageType.Exception);
            }

            return false;
        }
        #endregion

        #region ShowParameters
        /// <summary>
        /// Show Parameters
        /// </summary>
        /// <returns></returns>
        private bool ShowParameters()
        {
            TraceMessage.Write(ToString(), "ShowParameters", TraceMessageType.Trace);
            try
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    // When the tab control is hidden, a stored docking layout is loaded first, and
                    // then the first two dock areas are split one third to two thirds. For
                    // example, widths 600 and 300 total 900 and become 300 and 600. Because of
                    // integer division, 1000 becomes 333 and 666. When the tab control is visible,
                    // the third tab is only selected.
                    if (ultraTabControl1.Visible == false)
                    {
                        LoadPredefinedDockingConfiguration("RALNOZA.QTMApplication.TreeEditConfigurations.DockingTTD.config");

                        ultraTabControl1.Tabs[2].Selected = true;
                       
                        // Layout is suspended so the two resizes are applied together on
                        // ResumeLayout.
                        ultraDockManager1.SuspendLayout();

                        if (ultraDockManager1.DockAreas.Count > 1)
                        {
                            int totalWidth = ultraDockManager1.DockAreas[0].ActualSize.Width + ultraDockManager1.DockAreas[1].ActualSize.Width;
                            ultraDockManager1.DockAreas[0].Size = new Size(totalWidth / 3, ultraDockManager1.DockAreas[0].ActualSize.Height);
                            ultraDockManager1.DockAreas[1].Size = new Size((totalWidth / 3) * 2, ultraDockManager1.DockAreas[1].ActualSize.Height);
                        }

                       
                        ultraDockManager1.ResumeLayout();

                    }
                    else
                    {
                        ultraTabControl1.Tabs[2].Selected = true;
                    }

                    return true;
                }
            }
            catch (Exception exp8)
            {
                TraceMessage.Write(ToString(), "ShowParameters " + exp8.Message, TraceMessageType.Exception);
            }
            return false;
        }
        #endregion

        #region SaveTTDDocking
        private bool SaveTTDDocking(string configFileName)
        {
            TraceMessage.Write(ToString(), "SaveTTDDocking for " + configFileName, TraceMessageType.Trace);

            try
            {
                // The path is the executable's folder combined with the configured directory and
                // file name. Under Path.Combine, a rooted ConfigDirectory replaces the
                // executable's folder.
                string tempDockPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, configFileName));
                ultraDockManager1.SaveAsBinary(tempDockPath);
                // The parameter view layout is saved after the dock file. A failure in either step
                // returns false, but the dock file may already have been written.
                ttdParamView1.SaveParamViewLayout();
                return true;
            }
            catch (Exception exp9)
            {
                TraceMessage.Write(ToString(), "SaveTTDDocking " + exp9.Message, TraceMessageType.Exception);
            }
            return false;
        }

        #endregion 

        #region CollapseExpandAllTests
        /// <summary>
        /// Collapse or Expand All Tests
        /// </summary>
        /// <param name="collapse"></param>
        /// <returns></returns>
        public bool CollapseExpandAllTests(bool collapse)
        {
            TraceMessage.Write(this.ToString(), "CollapseExpandAllTests", TraceMessageType.Trace);
            try
            {
                // CollapseAll and ExpandAll act on each selected node's entire subtree, not just
                // on its direct children.
                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    foreach (UltraTreeNode selectedNode in ultraTreeTTDView.SelectedNodes)
                    {
                        if (collapse)
                            selectedNode.CollapseAll();
                        else
                            selectedNode.ExpandAll();
                    }
                }
            }
            catch (Exception exp11)
            {
                TraceMessage.Write(ToString(), "CollapseExpandAllTests " + exp11.Message, TraceMessageType.Exception);
            }
            return false;
        }
        #endregion

        #region ClearAllComments

        /// <summary>
        /// Clears all comments from the selected node.
        /// </summary>
        private void ClearAllComments()
        {
            TraceMessage.Write(ToString(), "ClearAllComments", TraceMessageType.Trace);

            try
            {
                // The confirmation is asked before the selection is checked, so it appears even
                // when no node is selected.
                if (AppMessageDialog.Show("Do you want to reset the comments ? ",
                        "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.No)
                {
                    return;
                }

                if (ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    // Only the first selected test's comments are reset. The tree is then marked
                    // changed and ResetTestFolder runs.
                    BaseTest selectedTest = (BaseTest)ultraTreeTTDView.SelectedNodes[0].Tag;
                    selectedTest.ResetComment();
                    TreeChanged = true;
                    ResetTestFolder();
                }
            }
            catch (Exception exp12)
            {
                TraceMessage.Write(ToString(), "ClearAllComments " + exp12.Message, TraceMessageType.Exception);
            }
        }

        #endregion
        #endregion
    }
}
