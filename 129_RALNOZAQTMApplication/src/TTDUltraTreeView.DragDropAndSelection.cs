/*
 * Handles drag-and-drop and node selection for the test tree. DragOver highlights the node under
 * the cursor and refuses link nodes and expanded active link roots; it remembers that node in
 * tempDrag so the next DragOver or the DragDrop can clear the highlight. DragDrop sends payloads
 * that are not a tree node selection to the test-case handler. For tree nodes it asks about loop
 * references, loop descriptions and cleanup folder placement, then clones each dragged node into
 * its new place. AfterSelect refreshes the property, notes, loop and parameter views and picks a
 * parameter view plug-in by matching the test name against each plug-in's patterns. It then posts
 * a selection message on a thread-pool thread, and PreviewKeyDown lets arrow-key moves count as
 * user selections.
 */
using System;
using RALNOZA.QTMInterface;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMApplication.Registry;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using QSPRTestCaseKernel;
using System.Drawing;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        /// <summary>
        /// Runs checks and prompts first and changes the tree only after all of them pass. Any
        /// early return before RemoveLoopTests leaves loop references untouched, but test Parent
        /// values may already have been reassigned by then.
        /// </summary>
        private void ultraTreeTTDView_DragDrop(object sender, DragEventArgs e)
        {
            // While the group is locked a drop does nothing at all, not even resetting the
            // DragOver highlight.
            if (QSecurity.LockedQGroup)
            {
                return;
            }
            TraceMessage.Write(ToString(), "ultraTreeTTDView_DragDrop", TraceMessageType.Trace);
            try
            {
                Point p;
                // e.X and e.Y are screen coordinates, so they are converted to tree client
                // coordinates before hit-testing for the target node.
                p = new Point(e.X, e.Y);
                p = ultraTreeTTDView.PointToClient(p);
                UltraTreeNode DroppedNode = ultraTreeTTDView.GetNodeFromPoint(p);
                // dd holds the dragged tree nodes only when the payload is a
                // SelectedNodesCollection; test-case drops return before dd is read.
                SelectedNodesCollection dd = (SelectedNodesCollection)e.Data.GetData(typeof(SelectedNodesCollection));
                if (IsTestCaseDrop(e))
                {
                    // Clears the CornflowerBlue highlight that DragOver left on the last hovered
                    // node.
                    if (tempDrag != null)
                    {
                        tempDrag.Override.NodeAppearance.BackColor = Color.White;
                    }
                    // Passes true because anything arriving through this path is treated as a test
                    // case.
                    if (IsInvalidTestCaseDrop(DroppedNode, true))
                    {
                        return;
                    }
                    _testCaseDragDrop.HandleTestCaseDrop(e, DroppedNode);
                    return;
                }
                if (tempDrag != null)
                {
                    tempDrag.Override.NodeAppearance.BackColor = Color.White;
                }
                // Only technicians may rearrange existing tree nodes; others drop silently.
                if (!QSecurity.IsTechnician)
                {
                    return;
                }
                // If ContainsNode holds for any dragged node and the target, the whole drop stops
                // before anything is changed.
                foreach (UltraTreeNode tCheck in dd)
                {
                    if (ContainsNode(tCheck, DroppedNode))
                    {
                        return;
                    }
                }

                // dListGlobal gathers the loop links that moving the dragged tests would break;
                // nList gathers the dragged tests themselves for RemoveLoopLinkTest.
                dListGlobal = new ArrayList();
                ArrayList nList = new ArrayList();
                foreach (UltraTreeNode tDragged in dd)
                {
                    // A dragged node equal to tempDragNode clears that field and abandons the
                    // whole drop.
                    if (tDragged == tempDragNode)
                    {
                        tempDragNode = null;
                        return;
                    }
                    // Tree tests get their new parent folder at once so CreateLoopParentList can
                    // work out broken loop links. Other tags mark the drag as coming from the
                    // registry. bDragFromRegistry ends up reflecting only the last item in dd.
                    if (tDragged.Tag is BaseTest)
                    {
                        BaseTest tBase = (BaseTest)tDragged.Tag;
                        if (IsInvalidTestCaseDrop(DroppedNode, tBase is TestCaseTest))
                        {
                            return;
                        }
                        // On a folder the folder itself becomes the parent; on a test the test's
                        // own folder becomes the parent.
                        if (DroppedNode.Tag is FolderTest)
                        {
                            tBase.Parent = (FolderTest)DroppedNode.Tag;
                        }
                        else
                        {
                            tBase.Parent = (FolderTest)DroppedNode.Parent.Tag;
                        }
                        tBase.CreateLoopParentList(dListGlobal);
                        nList.Add(tBase);
                        bDragFromRegistry = false;
                    }
                    else
                    {
                        bDragFromRegistry = true;
                    }
                }

                // Lists the full tree path of each test whose loop link would be removed, found
                // through ChildIndex in TestNodesColl. Cancel refreshes the tree and stops.
                if (dListGlobal.Count > 0)
                {
                    string names = "";
                    foreach (DeletedLink dlist in dListGlobal)
                    {
                        names = names + "\n" + ((UltraTreeNode)TestNodesColl[dlist.ChildIndex]).FullPath;
                    }
                    if (AppMessageDialog.Show("Following Tests will be deleted from the Loop Conditions: " + names + "\nDo you want to continue..", "Loop Tests Deletion", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning) == DialogResult.Cancel)
                    {
                        RefreshTreeViewList(TTDUltraRootNode.Nodes);
                        return;
                    }
                }
                // Looks at the folder holding the first selected node, that is, the folder the
                // drag comes from, and asks before disturbing its loop descriptions.
                if (ultraTreeTTDView.SelectedNodes[0].Parent != null)
                {
                    FolderTest f = (FolderTest)ultraTreeTTDView.SelectedNodes[0].Parent.Tag;
                    if ((f.FolderProperties.Scenarios != null) && (f.FolderProperties.HasValidLoopDescription()))
                    {
                        if (AppMessageDialog.Show("Loop Descriptions should be modified for " + f.Properties.TestName + ".\n               Do you want to continue?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }

                // The target side gets its own loop description check; false stops the drop.
                if (!CheckDroppedNodeForLoopDescription(DroppedNode))
                {
                    return;
                }


                UltraTreeNode oldParent = DroppedNode.Parent;

                UltraTreeNode mNode;
                UltraTreeNode oldParentNode = new UltraTreeNode();
                // Only the first dragged node is tested for cleanup folder placement. Answering
                // Yes clears its cleanup flag and the move goes on.
                if (dd[0] != DroppedNode)
                {
                    if (!IsValidCleanupFolderPosition(dd[0].Tag, DroppedNode))
                    {
                        DialogResult res = AppMessageDialog.Show("Cleanup folder must be placed on the root.\nMoving this folder will clear the cleanup property.\nDo you want to move it and clear the cleanup property?", "Invalid Cleanup folder position", MessageBoxButtons.YesNo, DialogResult.Yes, MessageDialogType.Information);
                        if (res == DialogResult.Yes)
                        {
                            ((FolderTest) dd[0].Tag).FolderProperties.IsCleanupFolder = false;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // Loop references are removed only once every prompt has been accepted.
                RemoveLoopTests(dListGlobal);
                // Loop links held by the dragged tests themselves are removed next, after the
                // deleted links collected above.
                RemoveLoopLinkTest(nList);
                for (int i = 0; i < dd.Count; i++)
                {
                    // Nodes are moved last-to-first because each one is re-added at Position.NextSibling
                    // of the drop target; walking backwards keeps the dragged order intact. For
                    // example, a drag of A, B, C adds C, then B after the target, then A after the
                    // target, ending as A, B, C.
                    UltraTreeNode t = dd[dd.Count - 1 - i];
                    // Dropped on a folder, the node goes into that folder (opened, at its top);
                    // dropped on a test, after it in that test's folder.
                    Position dropPosition = Position.NextSibling;
                    // Position.Last makes the node the last child of a non-root folder target. Any
                    // other target keeps NextSibling.
                    if (DroppedNode != TTDUltraRootNode && DroppedNode.Tag is FolderTest)
                    {
                        DroppedNode.Expanded = true;
                        dropPosition = Position.Last;
                    }
                    // The original parent is kept so its check state can be refreshed after the
                    // original leaves it.
                    oldParentNode = t.Parent;
                    // The key is blanked before cloning, so the clone added while the original may
                    // still be in the tree does not carry a duplicate key.
                    t.Key = "";
                    mNode = (UltraTreeNode)t.Clone();

                    // Dropping a node on itself skips placement, but the refresh steps after this
                    // block still run.
                    if (DroppedNode != null && !t.Equals(DroppedNode))
                    {
                        // At root level only folders are accepted. A folder with a Scenarios
                        // collection must have an empty one, while a folder with null Scenarios is
                        // accepted as is.
                        if (DroppedNode == TTDUltraRootNode)
                        {
                            if (mNode.Tag is FolderTest)
                            {
                                if ((((FolderTest)t.Tag).FolderProperties.Scenarios) != null)
                                {
                                    if ((((FolderTest)t.Tag).FolderProperties.Scenarios).Count == 0)
                                    {
                                        // Registry drags leave the source in place. Tree drags
                                        // remove the original and refresh the old parent: its
                                        // first remaining child drives UpdateCheckState, or the
                                        // parent is unchecked when it is now empty.
                                        if (!bDragFromRegistry)
                                        {
                                            t.Parent.Nodes.Remove(t);
                                            if (oldParentNode.Nodes.Count > 0)
                                            {
                                                UpdateCheckState(oldParentNode.Nodes[0]);
                                            }
                                            else
                                            {
                                                oldParentNode.CheckedState = CheckState.Unchecked;
                                            }
                                        }
                                        // Root drops always pass Position.NextSibling, whatever
                                        // dropPosition holds.
                                        if (!AddNewNode(DroppedNode, mNode, Position.NextSibling, false))
                                        {
                                            AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                                        }
                                    }
                                    else
                                    {
                                        AppMessageDialog.Show("Folder " + mNode.Text + " with Loop Scenarios cannot be added to ROOT Level", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                                    }
                                }
                                else
                                {
                                    if (!bDragFromRegistry)
                                    {
                                        t.Parent.Nodes.Remove(t);
                                        if (oldParentNode.Nodes.Count > 0)
                                        {
                                            UpdateCheckState(oldParentNode.Nodes[0]);
                                        }
                                        else
                                        {
                                            oldParentNode.CheckedState = CheckState.Unchecked;
                                        }
                                    }
                                    if (!AddNewNode(DroppedNode, mNode, Position.NextSibling, false))
                                    {
                                        AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                                    }
                                }
                            }
                            else
                            {
                                AppMessageDialog.Show(mNode.Text + " cannot be added to ROOT Level (Only Folders can be added)", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                            }
                        }
                        else
                        {
                            //if this is a test being dragged into the root elt
                            if (DroppedNode.Parent == TTDUltraRootNode && !DroppedNode.Expanded && !(t.Tag is FolderTest))
                            {
                                //if the root elt is empty, simply add the test/sequence
                                if (DroppedNode.Nodes.Count <= 0)
                                {
                                    if (!bDragFromRegistry)
                                    {
                                        t.Parent.Nodes.Remove(t);
                                        if (oldParentNode.Nodes.Count > 0)
                                        {
                                            UpdateCheckState(oldParentNode.Nodes[0]);
                                        }
                                        else
                                        {
                                            oldParentNode.CheckedState = CheckState.Unchecked;
                                        }
                                    }
                                    if (!AddNewNode(DroppedNode, mNode, dropPosition, false))
                                    {
                                        AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                                    }
                                    // Image index 16 is set on the clone after it is added.
                                    mNode.Override.NodeAppearance.Image = 16;
                                }
                            }
                            else
                            {
                                //dropped on some item inside sequence
                                if (DroppedNode.Parent == TTDUltraRootNode && !DroppedNode.Expanded && t.Tag is FolderTest && ((((FolderTest)t.Tag).FolderProperties.Scenarios) != null))
                                {
                                    AppMessageDialog.Show("Folder " + t.Text + " with Loop Scenarios cannot be added to ROOT Level", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                                    continue;
                                }
                                if (!bDragFromRegistry)
                                {
                                    t.Parent.Nodes.Remove(t);
                                    if (oldParentNode.Nodes.Count > 0)
                                    {
                                        UpdateCheckState(oldParentNode.Nodes[0]);
                                    }
                                    else
                                    {
                                        oldParentNode.CheckedState = CheckState.Unchecked;
                                    }
                                }
                                if (!AddNewNode(DroppedNode, mNode, dropPosition, false))
                                {
                                    AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                                }
                                mNode.Override.NodeAppearance.Image = 16;
                            }
                        }
                    }
                    // These steps run for every item that reaches here, whether or not it was
                    // placed above, and they use mNode's tag as the moved test.
                    DroppedNode.Expanded = false;
                    RefreshTreeViewList(TTDUltraRootNode.Nodes);
                    BaseTest t2 = (BaseTest)mNode.Tag;
                    if (t2.Parent != null)
                    {
                        // Parent restrictions are copied onto the moved test, and its left icons
                        // are redrawn only when something was copied.
                        if (ApplyParentProperties(t2))
                            ApplyLeftIcons(mNode);
                    }

                    ResetTestTree(TTDUltraRootNode);
                    // Check state is recalculated from the target's first child, or from the
                    // target itself when it has none.
                    if (DroppedNode.Nodes.Count > 0)
                        UpdateCheckState(DroppedNode.Nodes[0]);
                    else
                        UpdateCheckState(DroppedNode);

                    mNode.BeginEdit();
                    mNode.EndEdit(true);
                    mNode.Selected = true;
                    // Selecting the clone and checking its branch by test index follow the
                    // refresh, so they act on the rebuilt tree.
                    CheckBranchOnTestIndex(t2, DroppedNode);
                    ApplyLeftIcons(mNode);
                }
            }
            catch (Exception ex)
            {
                // Errors are traced and swallowed. Whatever changed before the exception stays in
                // place.
                TraceMessage.Write(this.ToString(), "ultraTreeTTDView_DragDrop " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Checks only targets inside a test case; anything else always returns false. It shows the
        /// reason to the user before returning true.
        /// </summary>
        private bool IsInvalidTestCaseDrop(UltraTreeNode DropNode, bool draggedSourceIsTestcase)
        {
            if (IsNodeInsideTestCase(DropNode))
            {
                // A test case may not be nested inside another test case.
                if (draggedSourceIsTestcase)
                {
                    AppMessageDialog.Show("Can not add a testcase inside another testcase.", "QSPR - Message Center",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                    return true;
                }
                // Other tests may not go into a test case that is in the Approved state.
                if (IsNodeApprovedTestCase(DropNode))
                {
                    AppMessageDialog.Show("This test case cannot be modified because it is in Approved state.\nSwith it to draft before making changes.", "QSPR - Message Center",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any payload without a SelectedNodesCollection, meaning not a node selection from a tree,
        /// is handled as a test case drop.
        /// </summary>
        private static bool IsTestCaseDrop(DragEventArgs e)
        {
            return !e.Data.GetDataPresent(typeof(SelectedNodesCollection));
        }

        //DXT BUG 153 START
        private bool IsValidCleanupFolderPosition(object nodeTag, UltraTreeNode DroppedNode)
        {
            if (!(nodeTag is FolderTest))
            {
                return true;
            }
            if (!(((FolderTest)nodeTag).FolderProperties.IsCleanupFolder))
            {
                return true;
            }

            // Comparing with true is the same as testing the bool directly.
            if (IsBeforeNonCleanupFolder(DroppedNode) == true)
            {
                return false;
            }
            if ((DroppedNode.Parent == null) || (DroppedNode.Expanded == true) || (DroppedNode.Parent.Parent != null))
            {
                return false;
            }
            return true;
        }
        //DXT BUG 153 END   

        private bool ApplyParentProperties(BaseTest tDragged)
        {
            // Copies restrictions one way only. Disabled logging and set ToolTest, FolderMustRun
            // or TreeMustRun flags pass from parent to child, and nothing is ever cleared. The
            // result is true whenever any of these is set, even if the child already had that
            // value.
            bool changed = false;
            if (!tDragged.Parent.Properties.LoggingEnabled)
            {
                tDragged.Properties.LoggingEnabled = false;
                changed = true;
            }
            if (tDragged.Parent.Properties.ToolTest)
            {
                tDragged.Properties.ToolTest = true;
                changed = true;
            }
            if (tDragged.Parent.Properties.FolderMustRun)
            {
                tDragged.Properties.FolderMustRun = true;
                changed = true;
            }
            if (tDragged.Parent.Properties.TreeMustRun)
            {
                tDragged.Properties.TreeMustRun = true;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Runs on every mouse move during a drag. The previous highlight is cleared first, so at
        /// most one node is highlighted at a time.
        /// </summary>
        private void ultraTreeTTDView_DragOver(object sender, DragEventArgs e)
        {
            if (QSecurity.LockedQGroup)
            {
                // Locked groups show the no-drop cursor.
                e.Effect = DragDropEffects.None;
                return;
            }
            if (tempDrag != null)
            {
                tempDrag.Override.NodeAppearance.BackColor = Color.White;
            }
            Point p = new Point(e.X, e.Y);

            p = ultraTreeTTDView.PointToClient(p);
            UltraTreeNode DroppedNode = ultraTreeTTDView.GetNodeFromPoint(p);
            if (DroppedNode != null)
            {
                // Every node tag is cast to BaseTest here. Link nodes refuse the drop and clear
                // tempDrag.
                if (((BaseTest)DroppedNode.Tag).Properties.LinkNode)
                {
                    DroppedNode = null;
                    tempDrag = null;
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.All;
                }

                if (DroppedNode != null && DroppedNode.Tag is FolderTest && ((BaseTest)DroppedNode.Tag).Properties.LinkNode == false)
                {

                    // An expanded folder that is an active link root refuses the drop; collapsed
                    // or inactive ones accept it.
                    if (((FolderTest)DroppedNode.Tag).FolderProperties.LinkRoot && ((FolderTest)DroppedNode.Tag).FolderProperties.IsLinkActive == true && DroppedNode.Expanded)
                    {
                        DroppedNode = null;
                        tempDrag = null;
                        e.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.All;
                    }
                }

                // Only an accepted target is highlighted and kept in tempDrag. Over empty space
                // e.Effect keeps whatever value it had before.
                if (DroppedNode != null)
                {
                    DroppedNode.Override.NodeAppearance.BackColor = Color.CornflowerBlue;
                    tempDrag = DroppedNode;
                }

            }
        }

        private void ultraTreeTTDView_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted on entry; DragOver narrows this down per node.
            e.Effect = DragDropEffects.All;
        }

        private void ultraTreeTTDView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The flag is set only for Up or Down while something is selected and a node is
            // active. Any other key clears it.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (ultraTreeTTDView.SelectedNodes.Count > 0 && ultraTreeTTDView.ActiveNode != null)
                {
                    userPressedKey = true;
                    return;
                }
            }
            userPressedKey = false;
        }

        /// <summary>
        /// Returns true only when the last UI element the mouse entered lies inside the selectable
        /// area of this same node. That is how a mouse click is told apart from a selection made in
        /// code.
        /// </summary>
        private bool NodeSelectedByUser(UltraTreeNode selectedNode)
        {
            UIElement elem = ultraTreeTTDView.UIElement.LastElementEntered;
            if (elem == null)
            {
                return false;
            }
            elem = elem.GetAncestor(typeof(NodeSelectableAreaUIElement));
            if (elem == null)
            {
                return false;
            }
            UltraTreeNode node = elem.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
            if (node == null)
            {
                return false;
            }
            if (node == selectedNode)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns a rank: 1 for an exact entry, 2 for a wildcard match, 3 for a bare "*" and 0 for
        /// none. For example, "Pwr*" matches "PwrTest" by prefix and gives 2. "*Test*" matches
        /// "MyTestA" because the middle text "Test" is contained in it, which also gives 2.
        /// </summary>
        private int MatchString(List<string> strList, string strToMatch)
        {
            int result = 0;
            if (strList.Contains(strToMatch))
            {
                return 1;
            }
            // A list of just "*" gives 3 at once. A "*" among other entries sets 3 but keeps
            // scanning, so a later prefix, suffix or contains match can still return 2.
            if (strList.Count == 1 && strList[0] == "*")
            {
                return 3;
            }
            foreach (string p1 in strList)
            {
                string pattern = p1.Trim();
                if (p1.Contains("*"))
                {
                    if (pattern == "*")
                    {
                        result = 3;
                        continue;
                    }
                    // Patterns starting with "*" first try the contains form when they also end
                    // with "*", then the suffix form using everything after the leading "*".
                    if (pattern.StartsWith("*") && pattern.Length > 1)
                    {
                        if (pattern.EndsWith("*") && pattern.Length > 2 && strToMatch.Contains(pattern.Substring(1, pattern.Length - 2)))
                        {
                            return 2;
                        }
                        if (strToMatch.EndsWith(pattern.Substring(1)))
                        {
                            return 2;
                        }
                    }
                    else if (pattern.EndsWith("*"))
                    {
                        // Patterns ending with "*" match by prefix, using the text before the
                        // trailing "*".
                        if (strToMatch.StartsWith(pattern.Substring(0, pattern.Length - 1)))
                        {
                            return 2;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only selections made by mouse or arrow key, and not while the tree is loading, change
        /// the parameter view and send the selection message. UpdateTestTreeSelections runs for
        /// every selection.
        /// </summary>
        private void ultraTreeTTDView_AfterSelect(object sender, SelectEventArgs e)
        {
            TraceMessage.Write(this.ToString(), "ultraTreeTTDView_AfterSelect", TraceMessageType.Trace);
            try
            {
                if (e.NewSelections.Count > 0)
                {
                    UpdateTestTreeSelections(e.NewSelections[0]);
                    if (NodeSelectedByUser(e.NewSelections[0]) || userPressedKey)
                    {
                        if (!bLoadingTree)
                        {
                            ParamViewPlugIn asp = null;
                            // Folders skip plug-in matching and fall through to the default
                            // parameter view.
                            if (!(e.NewSelections[0].Tag is FolderTest))
                            {
                                int pMatchCounter = 0;
                                int m;
                                foreach (ParamViewPlugIn plugIn in ParamPlugInsColl.Values)
                                {
                                    if (plugIn.TestList.Count > 0)
                                    {
                                        m = MatchString(plugIn.TestList, ((BaseTest)e.NewSelections[0].Tag).Properties.RealName);
                                        // An exact name match wins at once and ends the search.
                                        if (m == 1)
                                        {
                                            asp = plugIn;
                                            break;
                                        }
                                        if (m == 2)
                                        {
                                            // The first wildcard match (2) replaces a bare-"*"
                                            // choice (3), but later 2s do not replace an earlier
                                            // 2. For example, plug-ins with "*", then "Pw*", then
                                            // "P*" give "Pw*" for "PwrTest".
                                            if (pMatchCounter == 0 || pMatchCounter == 3)
                                            {
                                                pMatchCounter = 2;
                                                asp = plugIn;
                                            }
                                        }
                                        else if (m == 3)
                                        {
                                            // A bare "*" plug-in is kept only if nothing has
                                            // matched yet.
                                            if (pMatchCounter == 0)
                                            {
                                                pMatchCounter = 3;
                                                asp = plugIn;
                                            }
                                        }
                                    }
                                }
                            }
                            if (asp != null)
                            {
                                ShowParamView(asp.Caption, false);
                            }
                            else
                            {
                                ShowParamView(PARAMETER_VIEW_NAME, false);
                            }

                            // The message is built and sent on a thread-pool thread, so the UI
                            // thread does not wait for it.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SendNodeSelectedMessage), (BaseTest)e.NewSelections[0].Tag);
                            userPressedKey = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "ultraTreeTTDView_AfterSelect " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Sends the test name, its parameter export list and its property list, together with the
        /// test index, to the Scheduler. Every exception is swallowed, so a failed send goes
        /// unnoticed.
        /// </summary>
        private void SendNodeSelectedMessage(object testObj)
        {
            try
            {
                if (testObj != null)
                {
                    TestMessage tMessage = new TestMessage();
                    BaseTest test = (BaseTest)testObj;
                    tMessage.Message = test.Properties.TestName;
                    object obj = test.Properties.Parameters.GetParameterExportList(false, false, false);
                    ArrayList list = GetPropertyList(test.Properties);
                    tMessage.Object = new object[] { obj, list };
                    tMessage.TestIndex = test.Index;
                    Scheduler.SendNodeSelectMessage(tMessage);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses a temporary PropertyGrid to get the same properties the grid would show for this
        /// object: those from its selected tab, filtered by its BrowsableAttributes. Each becomes a
        /// PropertyValue with its name and current value.
        /// </summary>
        private ArrayList GetPropertyList(TestProperties properties)
        {
            ArrayList obj = new ArrayList();

            PropertyGrid localPG = new PropertyGrid();
            localPG.SelectedObject = properties;

            Attribute[] tempArr = new Attribute[localPG.BrowsableAttributes.Count];

            localPG.BrowsableAttributes.CopyTo(tempArr, 0);

            PropertyDescriptorCollection props = localPG.SelectedTab.GetProperties(localPG.SelectedObject, tempArr);

            foreach (PropertyDescriptor pd in props)
            {
                PropertyValue pv = new PropertyValue();
                pv.PropertyName = pd.Name;
                pv.Value = pd.GetValue(localPG.SelectedObject);
                obj.Add(pv);
            }
            return obj;
        }

        private void ultraTreeTTDView_BeforeSelect(object sender, BeforeSelectEventArgs e)
        {
            try
            {
                // While the tree is loading this returns early; otherwise it has nothing more to
                // do either, so no selection is ever cancelled here.
                if (bLoadingTree)
                    return;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "ultraTreeTTDView_BeforeSelect " + ex.Message, TraceMessageType.Exception);
            }
        }

        #region UI Updates
        /// <summary>
        /// Re-invokes itself on the UI thread when called from another thread. It then stores the
        /// node's index and path in GlobalStatus and points the property, notes, loop and parameter
        /// views at the node's test. The views are enabled according to IsEnabled.
        /// </summary>
        private void UpdateTestTreeSelections(UltraTreeNode node)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    UpdateAllViewsDelegate delg = new UpdateAllViewsDelegate(UpdateTestTreeSelections);
                    this.Invoke(delg, new object[] { node });
                }
                else
                {
                    GlobalStatus.CurrentNodeIndex = ((BaseTest)node.Tag).Index;
                    GlobalStatus.CurrentNodePath = ((BaseTest)node.Tag).TestPath;

                    ((BaseTest)node.Tag).Properties.TestIndexCopy = ((BaseTest)node.Tag).Index;
                    propView.Enabled = IsEnabled(node);
                    propView.CurrentNode = (BaseTest)node.Tag;

                    ttdNotes.Enabled = IsEnabled(node);
                    ttdNotes.CurrentNode = (BaseTest)node.Tag;

                    ttdLoopView1.Enabled = IsEnabled(node);

                    // The loop tab is made visible in every case. The loop view gets the folder
                    // only when its Scenarios collection is not null; otherwise it gets null.
                    if ((node.Tag is FolderTest))
                    {
                        if ((((FolderTest)node.Tag).FolderProperties.Scenarios) != null)
                        {
                            ultraTabPageControl5.Tab.Visible = true;
                            ttdLoopView1.CurrentTest = (BaseTest)node.Tag;
                        }
                        else
                        {
                            ultraTabPageControl5.Tab.Visible = true;
                            ttdLoopView1.CurrentTest = null;
                        }
                        // The parameter view is read-only for an active link node or an active
                        // link root folder. Folders show no parameters of their own.
                        if (((((BaseTest)node.Tag).Properties.LinkNode) && (((BaseTest)node.Tag).Properties.IsLinkActive == true)) || ((((FolderTest)node.Tag).FolderProperties.LinkRoot) && (((FolderTest)node.Tag).FolderProperties.IsLinkActive == true)))
                        {
                            ttdParamView1.ReadOnly = true;
                            ttdParamView1.IsLinkNode = true;
                        }
                        else
                        {
                            ttdParamView1.ReadOnly = false;
                            ttdParamView1.IsLinkNode = false;
                        }
                        ttdParamView1.IsFolder = true;
                        ttdParamView1.TestType = "";
                        ttdParamView1.Parameters = null;
                        ttdParamView1.CurrTestPath = ((BaseTest)node.Tag).TestPath;
                        ttdParamView1.FolderNode = node;
                    }
                    else
                    {
                        ttdParamView1.TestType = ((BaseTest)node.Tag).ToString();
                        #region Setting the Plugin Type
                        try
                        {
                            // If the container lookup throws, the error is swallowed and
                            // TestContainerName and RealName keep the previous test's values.
                            QTMTestContainer container = new QTMTestContainer();
                            QTM.theRegistry.GetContainerForTest(((BaseTest)node.Tag).Properties.RealName, ((BaseTest)node.Tag).Properties.TargetName, out container);
                            ttdParamView1.TestContainerName = container.Name;
                            ttdParamView1.RealName = ((BaseTest)node.Tag).Properties.RealName;
                        }
                        catch
                        {
                        }
                        #endregion
                        // For tests, the loop view gets the test only when it has at least one
                        // scenario.
                        if ((((BaseTest)node.Tag).Properties.Scenarios) != null && ((((BaseTest)node.Tag).Properties.Scenarios).Count > 0))
                        {
                            ultraTabPageControl5.Tab.Visible = true;  //Set to true always - mise a la compatibility
                            ttdLoopView1.CurrentTest = (BaseTest)node.Tag;
                        }
                        else
                        {
                            ultraTabPageControl5.Tab.Visible = true;
                            ttdLoopView1.CurrentTest = null;
                        }
                        if ((((BaseTest)node.Tag).Properties.LinkNode) && (((BaseTest)node.Tag).Properties.IsLinkActive == true))
                        {
                            ttdParamView1.ReadOnly = true;
                            ttdParamView1.IsLinkNode = true;
                        }
                        else
                        {
                            ttdParamView1.ReadOnly = false;
                            ttdParamView1.IsLinkNode = false;
                        }
                        ttdParamView1.IsFolder = false;//DXT 707 ADD
                        ttdParamView1.CurrTestPath = ((BaseTest)node.Tag).TestPath;
                        ttdParamView1.Test = (BaseTest)node.Tag;
                        // Test cases supply their parameters from TestCaseProperties; other tests
                        // supply them from their ordinary properties.
                        if (node.Tag is TestCaseTest)
                        {
                            ttdParamView1.Parameters = ((TestCaseTest)node.Tag).TestCaseProperties.Parameters;
                        }
                        else
                        {
                            ttdParamView1.Parameters = ((BaseTest)node.Tag).Properties.Parameters;
                        }
                    }

                    UltraTreeNode connectingNode = node;

                    // Node status is updated last, after all the views point at the new test.
                    UpdateTestTreeNodeStatus(connectingNode);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "UpdateTestTreeSelections, Error: " + ex.Message, TraceMessageType.Exception);
            }
        }
        #endregion

    }
}
