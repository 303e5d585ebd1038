/*
 * Handles actions on two tree views of a plug-in control: a registry tree of targets and their
 * test containers, and a test tree whose nodes carry BaseTest objects in their Tag. Most registry
 * actions read the first selected node, check its Tag type, call the target or container object,
 * and then update node images or children and set TreeChanged and
 * GlobalStatus.RegistrationStatus.RegistryChanged so the change is recorded. Adding containers
 * goes from AddContainer to TestContainerExists, and then either replaces a matching node in place
 * or calls AddDLLToTarget; both paths call LoadContainer. On the test tree, OnPropChanged receives
 * property-grid edits, forwards them to the test, pushes some folder settings down to children,
 * enforces the cleanup folder rules through ValidateCleanupFolderProperty, and handles
 * LinkLocation edits. Many methods catch every exception and report failure only through a false
 * return or a trace message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMApplication.Common;
using RALNOZA.QTMApplication.Registration;
using System.IO;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        /// <summary>
        /// Connects the target behind the first selected registry node and returns what Connect
        /// returned. It returns false when nothing is selected, when the Tag is not a
        /// QTMEmbeddedTarget, or when an exception is thrown.
        /// </summary>
        private bool ConnectTarget()
        {
            try
            {
                if (this.ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode selectedNode = this.ultraTreeRegistry.SelectedNodes[0];

                    if (selectedNode.Tag is QTMEmbeddedTarget)
                    {
                        QTMEmbeddedTarget selectedTarget = ((QTMEmbeddedTarget)selectedNode.Tag);

                        bool connected = selectedTarget.Connect();

                        // A failed connect shows an error naming the node, but the method still
                        // goes on to check the icon below.
                        if (!connected)
                        {
                            AppMessageDialog.Show(this, selectedNode.Text + " target not available",
                                                                   "QSPR - Message Center",
                                                                   MessageBoxButtons.OK,
                                                                   MessageBoxIcon.Hand,
                                                                   DialogResult.OK, MessageDialogType.Error);
                        }

                        // The icon follows the target's Connected property, read after the call,
                        // not the Connect return value; image 7 is set only while Connected is
                        // true.
                        if (selectedTarget.Connected)
                        {
                            selectedNode.Override.NodeAppearance.Image = 7;
                        }

                        return connected;
                    }
                }
            }
            catch { }

            return false;
        }
        /// <summary>
        /// Disconnects the selected embedded target and, once it reports not connected, restyles
        /// its node and the nodes below it. It returns true for any embedded target even if it
        /// stays connected, and false for no selection, another Tag type or an exception.
        /// </summary>
        private bool DisconnectTarget()
        {
            try
            {
                if (this.ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode selectedNode = this.ultraTreeRegistry.SelectedNodes[0];

                    if (selectedNode.Tag is QTMEmbeddedTarget)
                    {
                        QTMEmbeddedTarget selectedTarget = ((QTMEmbeddedTarget)selectedNode.Tag);

                        selectedTarget.Disconnect();

                        if (!selectedTarget.Connected)
                        {
                            selectedNode.Override.NodeAppearance.Image = 8;

                            // Only direct children tagged QTMTestContainer are restyled, getting
                            // image 11 and red text. Each of their children is treated as a test
                            // node whatever its Tag, getting image 12 and gray text.
                            foreach (UltraTreeNode statusNode in selectedNode.Nodes)
                            {
                                if (statusNode.Tag is QTMTestContainer)
                                {
                                    statusNode.Override.NodeAppearance.Image = 11;
                                    statusNode.Override.NodeAppearance.ForeColor = Color.Red;

                                    foreach (UltraTreeNode testNode in statusNode.Nodes)
                                    {
                                        testNode.Override.NodeAppearance.Image = 12;
                                        testNode.Override.NodeAppearance.ForeColor = Color.Gray;
                                    }
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }
        /// <summary>
        /// Asks the selected embedded target to reconnect. A failed reconnect only shows a message:
        /// the method still returns true and no node image is changed. False means no selection, a
        /// node of another kind, or an exception.
        /// </summary>
        private bool ReconnectTarget()
        {

            try
            {
                if (this.ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode selectedNode = this.ultraTreeRegistry.SelectedNodes[0];

                    if (selectedNode.Tag is QTMEmbeddedTarget)
                    {
                        QTMEmbeddedTarget selectedTarget = ((QTMEmbeddedTarget)selectedNode.Tag);

                        if (!selectedTarget.Reconnect())
                            AppMessageDialog.Show(this, "Target not available",
                                                                   "QSPR - Message Center",
                                                                   MessageBoxButtons.OK,
                                                                   MessageBoxIcon.Hand,
                                                                   DialogResult.OK, MessageDialogType.Error);
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }
        private bool DeleteTarget()
        {
            try
            {
                if (this.ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode selectedNode = this.ultraTreeRegistry.SelectedNodes[0];

                    // The confirmation is shown for any selected node; the Tag is checked only
                    // afterwards, so the delete proceeds only when the answer is Yes and the Tag
                    // is an embedded target.
                    DialogResult result = AppMessageDialog.Show(this, "Do you want to delete " + selectedNode.Text + " target?",
                                                                                       "QSPR - Message Center",
                                                                                       MessageBoxButtons.YesNo,
                                                                                       MessageBoxIcon.Exclamation,
                                                                                       DialogResult.Yes, MessageDialogType.Warning);

                    if (result == DialogResult.Yes && selectedNode.Tag is QTMEmbeddedTarget)
                    {
                        QTMEmbeddedTarget selectedTarget = ((QTMEmbeddedTarget)selectedNode.Tag);

                        // DisconnectTarget reads the first selected node again rather than using
                        // selectedTarget. The target is then deleted from the registry by its
                        // Name, and its node is removed from the registry root.
                        DisconnectTarget();
                        QTM.theRegistry.DeleteTarget(selectedTarget.Name);
                        RegistryUltraRootNode.Nodes.Remove(selectedNode);
                        // Both flags mark the change so the modified tree and registry are
                        // recorded.
                        TreeChanged = true;
                        GlobalStatus.RegistrationStatus.RegistryChanged = true;
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }
        /// <summary>
        /// Opens the options of the selected test container, then rebuilds its test nodes so the
        /// tree shows what the options changed. It returns true whenever no exception occurs, even
        /// when nothing is selected or the node is not a container.
        /// </summary>
        private bool ContainerOptions()
        {
            try
            {
                if (this.ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode selectedNode = this.ultraTreeRegistry.SelectedNodes[0];

                    if (selectedNode.Tag is QTMTestContainer)
                    {
                        QTMTestContainer testContainer = (QTMTestContainer)selectedNode.Tag;

                        testContainer.Options();
                        UpdateContainerTestList(selectedNode);

                    }
                }

                return true;
            }
            catch { }

            return false;

        }

        /// <summary>
        /// Rebuilds the test nodes shown under a container node.
        /// </summary>
        /// <param name="containerNode"></param>
        private void UpdateContainerTestList(UltraTreeNode containerNode)
        {
            // The Tag must be a QTMTestContainer; otherwise the cast throws before Clear and the
            // catch leaves the children as they were. Clearing first means
            // AddTestNodesToRegistryTree repopulates an empty node, so no old test nodes remain.
            try
            {
                QTMTestContainer container = (QTMTestContainer)containerNode.Tag;
                containerNode.Nodes.Clear();
               
                AddTestNodesToRegistryTree(container, containerNode);
            }
            catch { }
        }

        /// <summary>
        /// Collapses or expands every child of the THISPC node under the REGISTRY node, each with
        /// its whole subtree. Nodes under the other children of REGISTRY are not touched. Errors
        /// are written to the trace, not thrown.
        /// </summary>
        private void CollapseExpandAll(bool collapse)
        {
            try
            {
                // The count checks guard against an empty tree before the indexed lookups below.
                if (this.ultraTreeRegistry.Nodes.Count>0 && 
                      this.ultraTreeRegistry.Nodes[REGISTRY].Nodes.Count > 0)
                {
                    UltraTreeNode libraryRootNode = this.ultraTreeRegistry.Nodes[REGISTRY].Nodes[THISPC];
                    foreach (UltraTreeNode node in libraryRootNode.Nodes)
                    {
                        if (collapse)
                            node.CollapseAll();
                        else
                            node.ExpandAll();
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "CollapseExpandAll " + ex.Message, TraceMessageType.Trace);
            }
        }

        /// <summary>
        /// Adds containers of the given test type to a target. When containerNames is passed, the
        /// child of the first root node tagged QTMThisPCTarget is marked selected before the
        /// selection is read. When it is null, the selected target supplies the names through
        /// GetContainerNames. It returns true after all names are handled, and false if the user
        /// declines a replacement, no QTMTarget node is selected, or no names are obtained.
        /// </summary>
        internal bool AddContainer(QTMTestTypes testType, string[] containerNames)
        {
            TraceMessage.Write(ToString(), "AddContainer " + testType.ToString(), TraceMessageType.Trace);

            try
            {
                if (null != containerNames && this.ultraTreeRegistry.Nodes.Count > 0)
                {
                    UltraTreeNode registryNode = (UltraTreeNode)this.ultraTreeRegistry.Nodes[0];

                    foreach (UltraTreeNode node in registryNode.Nodes)
                    {
                        if (node.Tag is QTMThisPCTarget)
                        {
                            node.Selected = true;
                            break;
                        }
                    }
                }

                if (this.ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode targetNode = this.ultraTreeRegistry.SelectedNodes[0];

                    // Any QTMTarget is accepted here, not only embedded targets.
                    if (targetNode.Tag is QTMTarget)
                    {
                        string strContainer = "";

                        QTMTarget target = (QTMTarget)targetNode.Tag;
                        // Because of the short-circuit, GetContainerNames runs only when no names
                        // were passed in; its out parameter then fills the array the loop walks.
                        if(null != containerNames || target.GetContainerNames(testType, out containerNames))
                        {
                            for (int i = 0; i < containerNames.Length; i++)
                            {
                                // Each name has its own try, so an exception on one name skips
                                // only that name and the loop goes on.
                                try
                                {
                                    strContainer = containerNames[i];
                                    string oldContainerName = "";

                                    // A match compares file names only, ignoring case. For
                                    // example, C:\a\x.dll and D:\b\X.DLL count as the same
                                    // container, and oldContainerName receives the full name
                                    // stored in the target.
                                    if (TestContainerExists(target, strContainer, out oldContainerName))
                                    {
                                        string containerType = QTMTestContainer.GetContainerStringName(testType);
                                        DialogResult result = AppMessageDialog.Show(containerType + " already present! Do you want to replace the old " + containerType,
                                                                                       "QSPR - Message Center",
                                                                                       MessageBoxButtons.YesNo,
                                                                                       MessageBoxIcon.Question,
                                                                                       DialogResult.Yes, MessageDialogType.Warning);

                                        // Answering No ends the whole call with false, so the
                                        // names after this one are not added.
                                        if (result == DialogResult.Yes)
                                        {
                                            QTMTestContainer testContainer = target.GetContainer(oldContainerName);
                                            // Node keys are the target name joined directly to the
                                            // container name: target "PC" with container "x.dll"
                                            // gives "PCx.dll". A loaded container is unloaded
                                            // through its node before its entry is replaced.
                                            if (testContainer.Loaded)
                                                UnloadContainer(targetNode.Nodes[target.Name + oldContainerName]);

                                            // update display name and the hash key
                                            UltraTreeNode containerNode = targetNode.Nodes[target.Name + oldContainerName];
                                            // The existing node is reused, so it keeps its place
                                            // in the tree; only its Text, Key and Tag change.
                                            containerNode.Text = strContainer;
                                            containerNode.Key = target.Name + strContainer;
                                            // after updating the display name remove the old container from hash and add the new
                                            target.DeleteTestContainer(oldContainerName);
                                            target.AddTestContainer(strContainer, testType);
                                            // The Tag is set to the container now stored under the
                                            // new name, replacing the entry deleted just above.
                                            containerNode.Tag = target.GetContainer(strContainer);

                                            LoadContainer(containerNode, true);

                                            TreeChanged = true;
                                            GlobalStatus.RegistrationStatus.RegistryChanged = true;
                                            // continue skips AddDLLToTarget, so the replaced name
                                            // is not added a second time.
                                            continue;
                                        }
                                        else
                                            return false;
                                    }

                                    // does not exist - add to target
                                    AddDLLToTarget(testType, targetNode, strContainer, target);
                                }
                                catch { }
                            }


                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure outside the per-name loop is traced under the label "AddDll", and
                // the method falls through to false.
                TraceMessage.Write(this.ToString(), "AddDll " + ex.Message, TraceMessageType.Exception);
            }

            return false;
        }

        /// <summary>
        /// Add a container to the tree node
        /// </summary>
        /// <param name="TargetNode">Registry tree node for the target (eg This Pc, QTMServer X)</param>
        /// <param name="strContainer"></param>
        public void AddDLLToTarget(QTMTestTypes testType, UltraTreeNode TargetNode, string strContainer, 
            QTMTarget Target, bool tryToLoadDLL = true)
        {
            // The node key is the target name plus the container name, the same key AddContainer
            // uses to find the node when it replaces a container.
            UltraTreeNode containerNode = TargetNode.Nodes.Add(strContainer);
            containerNode.Key = Target.Name + strContainer;
            TargetNode.Expanded = true;
            // The container is created in the target first and then fetched back by name, so the
            // node's Tag is what GetContainer returns for strContainer.
            Target.AddTestContainer(strContainer, testType);
            containerNode.Tag = Target.GetContainer(strContainer);
            // With tryToLoadDLL false, the node and container are added without loading, but the
            // tree and registry are still marked changed.
            if (tryToLoadDLL)
                LoadContainer(containerNode, true);

            containerNode.Expanded = true;
            TreeChanged = true;
            GlobalStatus.RegistrationStatus.RegistryChanged = true;
        }

        /// <summary>
        /// Compares only the file-name part of newName with that of each container in the target,
        /// ignoring surrounding spaces and case. The first match returns true and gives its full
        /// stored name through oldName. No match, or a FileInfo exception on an invalid path,
        /// returns false with oldName empty.
        /// </summary>
        private bool TestContainerExists(QTMTarget target, string newName, out string oldName)
        {
            oldName = "";
            try
            {
                FileInfo fi = new FileInfo(newName);

                foreach (QTMTestContainer c in target.HashContainers.Values)
                {
                    FileInfo fi2 = new FileInfo(c.Name);
                    // For example, C:\a\Tests.dll and D:\b\tests.DLL both reduce to TESTS.DLL and
                    // match.
                    if (fi.Name.Trim().ToUpper() == fi2.Name.Trim().ToUpper())
                    {
                        oldName = c.Name;
                        return true;
                    }

                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Right clicked item will allow user to edit the Dll name
        /// </summary>
        public void RenameContainer()
        {
            // Label editing is opened only for a container that is not loaded. A loaded one gets
            // an information message instead, and other node kinds are ignored.
            TraceMessage.Write(this.ToString(), "RenameDLL", TraceMessageType.Trace);
            try
            {
                if (this.ultraTreeRegistry.SelectedNodes.Count > 0)
                {
                    UltraTreeNode containerNode = this.ultraTreeRegistry.SelectedNodes[0];

                    if (containerNode.Tag is QTMTestContainer)
                    {
                        QTMTestContainer test = (QTMTestContainer)containerNode.Tag;
                        if (!test.Loaded)
                        {
                            containerNode.BeginEdit();
                        }
                        else
                        {
                            AppMessageDialog.Show("UnLoad before renaming."
                                                                   , "QSPR - Message Center",
                                                                     MessageBoxButtons.OK,
                                                                     MessageBoxIcon.Asterisk,
                                                                     DialogResult.OK, MessageDialogType.Information);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                TraceMessage.Write(this.ToString(), "RenameDLL " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Toggles the library tree between unsorted and descending order.
        /// </summary>
        private void SortLibraryTree()
        {
            // Any setting other than None, including Ascending, goes back to None, so repeated
            // calls alternate between None and Descending.
            if (this.ultraTreeRegistry.Override.Sort == SortType.None)
                this.ultraTreeRegistry.Override.Sort = SortType.Descending;
            else
                this.ultraTreeRegistry.Override.Sort = SortType.None;
        }

        /// <summary>
        /// Treats the selected node's display text as a file path and returns it only if that file
        /// exists; a relative text is checked against the process's current directory. With no
        /// selection or no such file, it returns an empty string, which the callers test for.
        /// </summary>
        private string GetSelectedScriptPath()
        {
            if (this.ultraTreeRegistry.SelectedNodes.Count > 0)
            {
                UltraTreeNode selectedNode = this.ultraTreeRegistry.SelectedNodes[0];

                if (File.Exists(selectedNode.Text))
                {
                    return selectedNode.Text;
                }
            }
            return string.Empty;
        }

        private void OpenScript()
        {
            // Process.Start with a file path opens the file with its associated program; nothing
            // happens when no existing file is selected.
            string result = GetSelectedScriptPath();

            if (string.IsNullOrEmpty(result))
            {
                return;
            }
            Process.Start(result);
        }

        private void OpenScriptPath()
        {
            string result = GetSelectedScriptPath();

            if (string.IsNullOrEmpty(result))
            {
                return;
            }
            // Keeps everything before the last backslash, so C:\scripts\run.py becomes C:\scripts,
            // and that folder is opened.
            result = result.Substring(0, result.LastIndexOf("\\"));
            Process.Start(result);
        }

        /// <summary>
        /// Sets LoggingEnabled on the node's test, refreshes the icons, marks the tree changed and
        /// recurses into every child. A failed cast at one node is traced and stops the walk below
        /// that node, but the caller's loop goes on with its siblings.
        /// </summary>
        private void EnableLoggingAction(bool action, UltraTreeNode node)
        {
            try
            {
                if (node != null)
                {
                    ((BaseTest)node.Tag).Properties.LoggingEnabled = action;
                    ApplyLeftIcons(node);
                    TreeChanged = true;

                    foreach (UltraTreeNode childNode in node.Nodes)
                        EnableLoggingAction(action, childNode);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "EnableLoggingAction " + ex.Message, TraceMessageType.Exception);
            }
        }
        /// <summary>
        /// The new breakpoint type is applied only where BreakPoint is not already None. With
        /// action None, every existing breakpoint in the subtree is cleared, while nodes already at
        /// None stay as they are. The recursion visits all children either way.
        /// </summary>
        private void BreakPointAction(BreakPointTypes action, UltraTreeNode node)
        {
            try
            {
                if (node != null)
                {
                    if(((BaseTest)node.Tag).Properties.BreakPoint != BreakPointTypes.None)
                    {
                        ((BaseTest)node.Tag).Properties.BreakPoint = action;
                        ApplyLeftIcons(node);
                        TreeChanged = true;
                    }

                    foreach (UltraTreeNode childNode in node.Nodes)
                        BreakPointAction(action, childNode);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "BreakPointAction " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Copies a renamed test's name into the loop conditions that refer to it. LoopLinks holds
        /// keys into TestNodesColl for folders, and keys not in the collection are skipped. In each
        /// found folder, every LoopCondition whose TestIndex equals the test's Index gets the new
        /// TestName. Any exception ends the update silently.
        /// </summary>
        private void UpdateLoopsTestName(BaseTest test)
        {
            try
            {
                foreach (string loopFolderKey in test.Properties.LoopLinks)
                {
                    if (!TestNodesColl.ContainsKey(loopFolderKey))
                    {
                        continue;
                    }
                    else
                    {
                        // get folder test
                        UltraTreeNode folderNode = (UltraTreeNode)TestNodesColl[loopFolderKey];
                        FolderTest folderTest = (FolderTest)folderNode.Tag;

                        // search all loops for condition with test
                        foreach (LoopCondition c in folderTest.FolderProperties.Scenarios.LoopConditions)
                        {
                            if (c.TestIndex == test.Index)
                                c.TestName = test.Properties.TestName;
                        }
                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// Checks the cleanup folder rules after an edit on a test-tree node. Among the root's
        /// direct children only one may be a cleanup folder, and a cleanup folder must sit directly
        /// under the root after every non-cleanup folder. Depending on the user's answer, it resets
        /// IsCleanupFolder or moves the node with MoveCleanupFolderNode.
        /// </summary>
        private void ValidateCleanupFolderProperty(UltraTreeNode treeNode)
        {
            // exit out if node isnt a folder
            if (!(treeNode.Tag is FolderTest))
                return;

            // if theres already a cleanup folder and the changes dont include this node, tell the user
            if (DoesOtherCleanupFolderExist(treeNode) && ((FolderTest)treeNode.Tag).FolderProperties.IsCleanupFolder == true)
            {
                ((FolderTest)treeNode.Tag).FolderProperties.IsCleanupFolder = false;

                // The flag has already been set back to false above, so the edit is undone before
                // the user is told.
                AppMessageDialog.Show("Only 1 cleanup folder can be added to a tree.", "Cleanup folder already exists", 
                    MessageBoxButtons.OK, 
                   DialogResult.OK, MessageDialogType.Information);
                return;
            }
            else if(((FolderTest)treeNode.Tag).FolderProperties.IsCleanupFolder == true)
            {
                // A non-null Parent.Parent means the folder is not a direct child of the root. For
                // example, in root > A > B, B's grandparent is the root, so B counts as nested.
                if(treeNode.Parent.Parent != null || IsBeforeNonCleanupFolder(treeNode))
                {
                    DialogResult result = AppMessageDialog.Show("Cleanup folder must be located at the end of the root.\n"
                                                               + "Do you want to move this folder to the end of the root.\n\n"
                                                               + "(Hitting No will reset the cleanup folder property to false)", 
                                                               "Invalid cleanup folder location.", MessageBoxButtons.YesNo, 
                                                               DialogResult.Yes, MessageDialogType.Information);
                    if (result == DialogResult.No)
                    {
                        ((FolderTest)treeNode.Tag).FolderProperties.IsCleanupFolder = false;
                        return;
                    }
                    else
                    {
                        // Yes keeps the flag true and moves the folder to the end of the root's
                        // children.
                        MoveCleanupFolderNode(treeNode);
                    }

                }
            }
            // if cleanup folder property is 'unchecked' but cleanup folder is not at the end, ask the user if they want to move it
            else if(IsAfterCleanupFolder(treeNode))
            {
                // Reached when IsCleanupFolder is false and a cleanup folder comes before this
                // folder among its siblings.
                DialogResult result = AppMessageDialog.Show("Removing the cleanup folder property will move this folder ahead of "
                                                               + "the remaining cleanup folder(s).\n\nDo you want to remove the cleanup property and move this folder?\n"
                                                               + "(Hitting no will keep the cleanup property set to true and not move the folder)",
                                                               "Invalid cleanup folder location.", MessageBoxButtons.YesNo,
                                                               DialogResult.Yes, MessageDialogType.Information);
                // No sets the flag back to true and leaves the node in place; Yes leaves it false
                // and passes the node to MoveCleanupFolderNode.
                if (result == DialogResult.No)
                {
                    ((FolderTest)treeNode.Tag).FolderProperties.IsCleanupFolder = true;
                    return;
                }
                else
                {
                    MoveCleanupFolderNode(treeNode);
                }
            }
        }

        /// <summary>
        /// Reattaches the folder's test to the root test and re-adds its node as the root's last
        /// child. The loop data is reset first, then the node is cloned, removed and re-added
        /// through AddNewNode.
        /// </summary>
        private void MoveCleanupFolderNode(UltraTreeNode treeNode)
        {
            UltraTreeNode rootNode = treeNode.RootNode;
            BaseTest baseTest = (BaseTest)treeNode.Tag;
            ((BaseTest)treeNode.Tag).Parent = (RootTest)rootNode.Tag;

            // CreateLoopParentList and RemoveLoopTests both receive the shared dListGlobal, so
            // these calls run in this order on the same list; the folder itself is then passed to
            // RemoveLoopLinkTest.
            baseTest.CreateLoopParentList(dListGlobal);

            ArrayList linkedLoopFolders = new ArrayList();
            linkedLoopFolders.Add(baseTest);

            RemoveLoopTests(dListGlobal);
            RemoveLoopLinkTest(linkedLoopFolders);

            //Add the various data structures, these will take care of GUI Tree node addition
            UltraTreeNode clonedNode = (UltraTreeNode)treeNode.Clone();
            // The clone is taken before the original is removed, and from here on only the clone
            // is used: it is selected and has its icons applied.
            treeNode.Parent.Nodes.Remove(treeNode);
            AddNewNode(rootNode, clonedNode, Position.Last, false);
            // RefreshTreeViewList runs over the root's children after the add, then
            // CheckBranchOnTestIndex gets the moved test and the root.
            RefreshTreeViewList(TTDUltraRootNode.Nodes);
            clonedNode.Selected = true;
            CheckBranchOnTestIndex(baseTest, rootNode);
            ApplyLeftIcons(clonedNode);
        }

        /// <summary>
        /// Scans the siblings from last to first. Reaching treeNode first gives false, while
        /// meeting a non-cleanup folder first gives true, meaning such a folder lies after
        /// treeNode. For example, with children [X, C, Y], treeNode C and Y a plain folder, Y is
        /// seen first, so the result is true. Non-folder siblings are ignored.
        /// </summary>
        private bool IsBeforeNonCleanupFolder(UltraTreeNode treeNode)
        {
            UltraTreeNode parentNode = treeNode.Parent;

            for (int i = parentNode.Nodes.Count - 1; i >= 0; i--)
            {
                UltraTreeNode node = parentNode.Nodes[i];
                if (node == treeNode)
                    return false;
                else if (node.Tag is FolderTest && ((FolderTest)node.Tag).FolderProperties.IsCleanupFolder == false)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Scans the siblings from first to last and returns true if a cleanup folder comes before
        /// treeNode. For example, [C, F] with treeNode F gives true and [F, C] gives false. The
        /// loop stops at treeNode, so its own flag is never read.
        /// </summary>
        private bool IsAfterCleanupFolder(UltraTreeNode treeNode)
        {
            foreach (UltraTreeNode node in treeNode.Parent.Nodes)
            {
                if (node == treeNode)
                    return false;
                else if (node.Tag is FolderTest && ((FolderTest)node.Tag).FolderProperties.IsCleanupFolder == true)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Looks only at the direct children of TTDUltraRootNode and skips treeNode itself.
        /// </summary>
        private bool DoesOtherCleanupFolderExist(UltraTreeNode treeNode)
        {
            foreach (UltraTreeNode node in TTDUltraRootNode.Nodes)
            {
                if (node != treeNode && node.Tag is FolderTest && ((FolderTest)node.Tag).FolderProperties.IsCleanupFolder == true)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Handles a property-grid edit on the first selected test-tree node. The grid's
        /// CurrentNode is set, folder loop icons are updated and cleanup rules are checked, and
        /// then the selection is read again. Nodes with children pass the change to the test, push
        /// some settings down and check LinkLocation edits; leaf nodes only pass the change on and
        /// show any exception. Finally, a changed TestName is copied to the node and to loop
        /// conditions, and the changed flags are set.
        /// </summary>
        public void OnPropChanged(PropertyValueChangedEventArgs e)
        {
            TraceMessage.Write(this.ToString(), "OnPropChanged", TraceMessageType.Trace);
            try
            {
                if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                {
                    UltraTreeNode selectedNode = this.ultraTreeTTDView.SelectedNodes[0];
                    

                    BaseTest theTest = (BaseTest)selectedNode.Tag;

                    propView.CurrentNode = theTest;                   
                    if (theTest is FolderTest)
                    {
                        UpdateLoopFolderIcons((FolderTest)theTest);
                    }

                    ValidateCleanupFolderProperty(selectedNode);                    
                    // Read again because ValidateCleanupFolderProperty may have moved the node,
                    // leaving a selected clone in place of the original.
                    selectedNode = this.ultraTreeTTDView.SelectedNodes[0];

                    if (selectedNode.Nodes.Count > 0)
                    {
                        theTest.OnPropChanged(e);

                        ApplyLeftIcons(selectedNode);

                        // Only these labels are copied to the child nodes by
                        // ApplyFolderProperties; other edits stay on the node itself.
                        switch (e.ChangedItem.Label)
                        {
                            case "ToolTest":
                            case "TreeMustRun":
                            case "FolderMustRun":
                            case "TestResultBasedOnLimits":
                            case "DataLoggingOnlyOnFailure":
                            case "TestTimeOut":
                            case "IsSetupFolder":
                            case "LoggingEnabled":
                            case "SkipWhenLinked":
                            case "IsCleanupFolder":
                                ApplyFolderProperties(selectedNode.Nodes, e);                               
                                break;
                        }

                        // The Label test comes first in the condition below, so theFolderTest is
                        // only read for LinkLocation edits.
                        FolderTest theFolderTest = theTest as FolderTest;

                        // The folder's new value is compared with e.OldValue, so an unchanged
                        // location skips all link handling.
                        if (((e.ChangedItem.Label == "LinkLocation") && (theFolderTest.FolderProperties.LinkLocation != e.OldValue.ToString())))
                        {
                            bool revert = false;
                            bool needUpdate = false;
                            string lastLoc = e.OldValue.ToString();
                            string newLoc = theFolderTest.FolderProperties.LinkLocation;
                            // Both locations are made absolute against TreeName before the
                            // existence check and the hashing.
                            lastLoc = PathUtils.ConvertToAbsolute(TreeName, lastLoc);
                            newLoc = PathUtils.ConvertToAbsolute(TreeName, newLoc);


                            // A missing target file offers a browse dialog; answering No or
                            // cancelling the dialog sets revert.
                            if (!File.Exists(newLoc))
                            {
                                DialogResult result = AppMessageDialog.Show("The linked tree location does not exist, would you like to browse for it?\nSelecting No will revert back to the previous location.", "QSPR - Message Center",
                                                                       MessageBoxButtons.YesNo,
                                                                       MessageBoxIcon.Hand,
                                                                       DialogResult.No, MessageDialogType.Warning);
                                if (result == DialogResult.Yes)
                                {
                                    OpenFileDialog fd = new OpenFileDialog();
                                    fd.CheckFileExists = true;
                                    fd.FilterIndex = 1;
                                    fd.RestoreDirectory = true;
                                    fd.Filter = "Test Tree Files (*.xml;*.xtt)|*.xml;*.xtt";

                                    if (newLoc != null)
                                    {
                                        // A rooted path opens the dialog in its folder; any other
                                        // path opens it in the current directory.
                                        if (Path.IsPathRooted(newLoc))
                                            fd.InitialDirectory = Path.GetDirectoryName(newLoc);
                                        else
                                            fd.InitialDirectory = Environment.CurrentDirectory;
                                    }

                                    if (fd.ShowDialog() == DialogResult.OK)
                                    {
                                        newLoc = fd.FileName;
                                        theFolderTest.FolderProperties.LinkLocation = newLoc;
                                        needUpdate = true;
                                    }
                                    else
                                    {
                                        revert = true;
                                    }
                                }
                                else
                                {
                                    revert = true;
                                }
                            }


                            // Revert writes back e.OldValue as it was given, not its absolute
                            // form. Otherwise the old and new files are hashed, and only differing
                            // checksums update the linked trees under the selected node, so
                            // identical files leave the tree as it is.
                            if (revert)
                            {
                                theFolderTest.FolderProperties.LinkLocation = e.OldValue.ToString();
                                needUpdate = true;
                            }
                            else if(!LinkedTree.AreChecksumsEqual(LinkedTree.GetFileHash(lastLoc), LinkedTree.GetFileHash(newLoc)))
                            {
                                AppMessageDialog.Show("The linked tree location has changed and will be updated.", "QSPR - Message Center",
                                                                           MessageBoxButtons.OK,
                                                                           MessageBoxIcon.Asterisk,
                                                                           DialogResult.OK, MessageDialogType.Information);
                                UpdateLinkedTrees(this.ultraTreeTTDView.SelectedNodes[0], true, false, true);
                            }

                            // When LinkLocation was rewritten in code, by revert or by browsing,
                            // the selection is cleared and the node selected again.
                            if (needUpdate)
                            {
                                this.ultraTreeTTDView.SelectedNodes.Clear();
                                selectedNode.Selected = true;
                            }

                        }
                    }
                    else
                    {
                        // For a node without children, an exception from the test's own handler is
                        // shown to the user instead of being traced, and the remaining steps still
                        // run.
                        try
                        {
                            theTest.OnPropChanged(e);

                            ApplyLeftIcons(selectedNode);
                        }
                        catch (Exception ex)
                        {
                            AppMessageDialog.Show(ex.Message, "QSPR - Message Center",
                                                                       MessageBoxButtons.OK,
                                                                       MessageBoxIcon.Asterisk,
                                                                       DialogResult.OK, MessageDialogType.Exception);
                        }
                    }

                    //Test Name
                    if (theTest.Properties.TestName != selectedNode.Text)
                    {
                        // The node text follows TestName. The list refresh and UpdateLoopsTestName
                        // then bring the tree view lists and the loop conditions in line with the
                        // new name.
                        selectedNode.Text = theTest.Properties.TestName;
                        GlobalStatus.RegistrationStatus.TreeChanged = true;
                        RefreshTreeViewList(this.ultraTreeTTDView.Nodes);
                        UpdateLoopsTestName(theTest);
                    }
                    
                    // BreakPoint, LoggingEnabled and Comment edits set only the local TreeChanged;
                    // every other label also sets GlobalStatus.RegistrationStatus.TreeChanged.
                    bool skipValidate = (e.ChangedItem.Label == "BreakPoint"
                                      || e.ChangedItem.Label == "LoggingEnabled"
                                    || e.ChangedItem.Label == "Comment");
                    if (theTest is FolderTest)
                    {
                        // A ConfigLocation edit on a folder sets LinkConfigLocationEdited to true.
                        if (e.ChangedItem.Label == "ConfigLocation")
                        {
                            ((FolderTest)theTest).FolderProperties.LinkConfigLocationEdited = true;
                        }
                    }
                    TreeChanged = true;
                    if (!skipValidate)
                    {
                        GlobalStatus.RegistrationStatus.TreeChanged = true;
                    }

                }
            }

            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "OnPropChanged " + ex.Message, TraceMessageType.Exception);
            }
        }
    }
}
