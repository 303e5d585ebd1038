/*
 * Sets which toolbar and context-menu tools are enabled or visible for two trees: the test tree
 * ultraTreeTTDView and the library tree ultraTreeRegistry. For the test tree, UpdateToolBar
 * restores a baseline through ResetToolbar, applies an override for the node state, then adjusts
 * the run and link tools from a single selected node. For the library tree, a selection is turned
 * into a RegistrySelectedNode from the node's Tag. Assigning CurrentRegistryNodeStatus stores that
 * value globally and runs one Set...State method, which picks the menu and its tool states. Both
 * trees share ultraToolbarsManager1, so a tool that a state method does not touch keeps its last
 * value. The remaining handlers control label edits and check-box changes, and write names, check
 * states and expansion back to the BaseTest objects held in node Tags.
 */
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMInterface;
using RALNOZA.QTMInterface.Business_Objects;
using RALNOZA.QTMInterface.Business_Objects.QInspector;
using RALNOZA.QTMInterface.Interface;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMUtilities.Cls_Utilities;
using RALNOZA.QTMDotNetKernelInterface.QTMScripting;
using RALNOZA.Utils.Debugger.Utilities;
using RALNOZA.Utils.Tracing;
using RALNOZA.Utils.Utilities;
using RALNOZA.Utils.Utilities.VersionLog;
using RALNOZA.QTMDotNetKernel.QTMScripting;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTabControl;
using RALNOZA.Utils;

namespace RALNOZA.QTMApplication
{
	public partial class TTDUltraTreeView : QTMInterface.TTDPlugIn
	{

        #region Root Node

        /*
         * Update Tool Bar on Root Node
         */
        private void UpdateToolBar(TestTreeSelectedNode nodeStatus)
        {
            // Order matters. ResetToolbar sets the baseline for every shared tool, the state
            // method changes only a few of them, and the run and link checks below change some
            // again, so the last write to a tool wins. An exception is traced, and tools keep
            // whatever was set before it.
            TraceMessage.Write(ToString(), "UpdateToolBar", TraceMessageType.Trace);

            try
            {
                this.ResetToolbar();

                // A value without a case here leaves the ResetToolbar baseline as it is.
                switch (nodeStatus)
                {
                    case TestTreeSelectedNode.Empty:
                        this.SetEmptyNodeState();
                        break;
                         
                    case TestTreeSelectedNode.LoopDisabledFolderNode:
                        this.SetLoopDisabledFolderNodeState();
                        break;

                    case TestTreeSelectedNode.LoopEnabledFolderNode:
                        this.SetLoopEnabledFolderNodeState();
                        break;
                     
                    case TestTreeSelectedNode.RootNode:
                        this.SetRootNodeState();
                        break;
                }

	            // Stop Test depends only on whether a test is running, whatever the node state
	            // set.
	            if (GlobalStatus.TestRunning)
	                this.ultraToolbarsManager1.Tools ["Stop Test"].SharedProps.Enabled = true;
	            else
	                this.ultraToolbarsManager1.Tools ["Stop Test"].SharedProps.Enabled = false;

                // Link tools are refined only when exactly one node is selected. With none or
                // several selected they keep the values set above.
                if (this.ultraTreeTTDView.SelectedNodes.Count == 1)
                {
                    // Link Tree is turned off for a node that sits inside an active link.
                    if ((this.ultraTreeTTDView.SelectedNodes [0].Tag as BaseTest).Properties.LinkNode == true &&
                        (this.ultraTreeTTDView.SelectedNodes [0].Tag as BaseTest).Properties.IsLinkActive == true)
                        this.ultraToolbarsManager1.Tools ["Link Tree"].SharedProps.Enabled = false;

                    // Update Link(s) is turned on for every folder, then the branches change one
                    // more tool. Example: an active link root that is not itself a link node gets
                    // Unlink Tree; an inactive link root gets Re-link Tree; a folder inside an
                    // active link loses Update Link(s) again.
                    if (this.ultraTreeTTDView.SelectedNodes [0].Tag is FolderTest)
                    {
                        FolderTest folderNode = (FolderTest)this.ultraTreeTTDView.SelectedNodes [0].Tag;
                        this.ultraToolbarsManager1.Tools ["Update Link(s)"].SharedProps.Enabled = true;

                        if (folderNode.FolderProperties.LinkRoot == true && folderNode.FolderProperties.IsLinkActive == true)
                        {
                            if (folderNode.Properties.LinkNode == false)
                                this.ultraToolbarsManager1.Tools ["Unlink Tree"].SharedProps.Enabled = true;
                        }
                        else if (folderNode.FolderProperties.LinkRoot == true && folderNode.FolderProperties.IsLinkActive == false)
                            this.ultraToolbarsManager1.Tools ["Re-link Tree"].SharedProps.Enabled = true;
                        else if (folderNode.FolderProperties.LinkNode == true &&
                            folderNode.FolderProperties.IsLinkActive == true)
                            this.ultraToolbarsManager1.Tools ["Update Link(s)"].SharedProps.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "UpdateToolBar " + ex.Message, TraceMessageType.Exception);
            }
        }

        /*
         * Set Root Node State
         */
        private void SetRootNodeState()
        {
            // The root cannot be copied, cut, deleted or looped, but it can start a link and
            // update links. UpdateToolBar may still change the link tools afterwards from the
            // node's link properties.
            TraceMessage.Write(ToString(), "SetRootNodeState", TraceMessageType.Trace);

            this.ultraToolbarsManager1.Tools["Copy"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Cut"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Delete Test"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Loop Setup"].SharedProps.Enabled = false;
            
            this.ultraToolbarsManager1.Tools["Link Tree"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Update Link(s)"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Unlink Tree"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Re-link Tree"].SharedProps.Enabled = false;
        }

        /*
        * Set Loop Disabled Folder State
        */
        private void SetLoopDisabledFolderNodeState()
        {
            // Overrides the baseline, which allows Loop Setup for unlocked groups. A folder
            // without loops never allows it.
            TraceMessage.Write(ToString(), "SetLoopDisabledFolderNodeState", TraceMessageType.Trace);

            this.ultraToolbarsManager1.Tools["Loop Setup"].SharedProps.Enabled = false;
        }

        /*
        * Set Loop Enabled Folder State
        */
        private void SetLoopEnabledFolderNodeState()
        {
            // Gives Loop Setup the same value as ResetToolbar, set again so this state does not
            // depend on that baseline.
            TraceMessage.Write(ToString(), "SetLoopEnabledFolderNodeState", TraceMessageType.Trace);
            
            this.ultraToolbarsManager1.Tools["Loop Setup"].SharedProps.Enabled = !QSecurity.LockedQGroup;
        }

        /*
         * Set Empty Node State
         */
        private void SetEmptyNodeState()
        {
            // Clears the test tree's context menu by passing an empty menu key. The other tools
            // keep the ResetToolbar baseline.
            TraceMessage.Write(ToString(), "SetEmptyNodeState", TraceMessageType.Trace);

            this.ultraToolbarsManager1.SetContextMenuUltra(this.ultraTreeTTDView, "");
        }

        /*
         * Reset Tool Bar
         */
        private void ResetToolbar()
        {
            // Builds the baseline for the test-tree tools before a node state narrows them. Tools
            // that change the tree follow QSecurity.LockedQGroup, so a locked group loses rename,
            // import, cut, delete, paste, new folder and loop setup, while Copy and the view tools
            // stay on.
            TraceMessage.Write(ToString(), "ResetToolbar", TraceMessageType.Trace);

            this.ultraToolbarsManager1.Tools["Import Test Tree"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            this.ultraToolbarsManager1.Tools["Linked Tree"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            this.ultraToolbarsManager1.Tools["Rename Test"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            this.ultraToolbarsManager1.Tools["Loop Setup"].SharedProps.Enabled = !QSecurity.LockedQGroup;

            this.ultraToolbarsManager1.Tools["Copy"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Cut"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            this.ultraToolbarsManager1.Tools["Delete Test"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            this.ultraToolbarsManager1.Tools["Loop Setup"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            this.ultraToolbarsManager1.Tools["New Folder"].SharedProps.Enabled = !QSecurity.LockedQGroup;

            this.ultraToolbarsManager1.Tools["Show Static View of Parameters"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools ["Show Parameters"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Synchronize"].SharedProps.Enabled = true;

            // Test-case tools are shown only when at least one test-case plugin is loaded.
            this.ultraToolbarsManager1.Tools["Create Test Case"].SharedProps.Visible = this.TestCasesPluginsColl.Count > 0;
            this.ultraToolbarsManager1.Tools ["Switch To Draft"].SharedProps.Visible = this.TestCasesPluginsColl.Count > 0;
            this.ultraToolbarsManager1.Tools["DEBUG - Generate TestCase Data"].SharedProps.Visible = false;

            this.ultraToolbarsManager1.Tools["Paste"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            
            this.ultraToolbarsManager1.Tools["Link Tree"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Update Link(s)"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Unlink Tree"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Re-link Tree"].SharedProps.Enabled = false;

            // obj stays null when nothing is selected, which turns both test-case tools below off.
            Object obj = null;

            if (this.ultraTreeTTDView.SelectedNodes.Count > 0)
                obj = this.ultraTreeTTDView.SelectedNodes [0].Tag;

            // Turns off the create test case functionality.
            this.ultraToolbarsManager1.Tools["Create Test Case"].SharedProps.Visible = false;

            // Example: a selected TestCaseTest with Status Active can be switched to draft. Any
            // other status, another test type or no selection disables the tool.
            this.ultraToolbarsManager1.Tools["Switch To Draft"].SharedProps.Enabled = obj != null &&
                                                                                    obj is TestCaseTest &&
                                                                                    (obj as TestCaseTest).TestCaseProperties
                                                                                                            .Status ==
                                                                                    ApprovalStates.Active;

            // Refresh is offered only for a selected TestCaseTest whose properties are marked
            // Dirty.
            this.ultraToolbarsManager1.Tools["Refresh Test Case"].SharedProps.Enabled = obj != null &&
                                                                                        obj is TestCaseTest &&
                                                                                        (obj as TestCaseTest).
                                                                                            TestCaseProperties.Dirty;
        }

        #endregion

	    #region Registry Node

        /// <summary>
        /// Assigning this property is how the library menus change. The setter stores the value,
        /// copies it into GlobalStatus.RegistryNodeStatus and at once runs the RegistrySelectedNode
        /// overload of UpdateToolBar.
        /// </summary>
        private RegistrySelectedNode CurrentRegistryNodeStatus
        {
            get
            {
                return currentRegistryNodeStatus;
            }
            set
            {
                currentRegistryNodeStatus = value;
                GlobalStatus.RegistryNodeStatus = value;
                this.UpdateToolBar(value);
            }
        }

        private void UpdateRegistryNodeStatus(UltraTreeNode CurrNode)
        {
            // Maps the node's Tag type to a RegistrySelectedNode. A null node or an unrecognised
            // Tag gives Empty, which removes the context menu.
            TraceMessage.Write(ToString(), "UpdateRegistryNodeStatus", TraceMessageType.Trace);

            try
            {
                if (CurrNode == null)
                    CurrentRegistryNodeStatus = RegistrySelectedNode.Empty;
                else if (CurrNode.Tag is QTMTestContainer)
                {
                    QTMTestContainer tmpC = (QTMTestContainer)CurrNode.Tag;
                    // Containers on this PC never report a disconnected target. Script containers
                    // are ScriptNode whether loaded or not, and the others are split by Loaded.
                    if (tmpC.TargetName == THISPC)
                    {
                        if (tmpC.Loaded)
                            CurrentRegistryNodeStatus = tmpC.ContainerType == QTMTestTypes.ScriptTest ?
                                RegistrySelectedNode.ScriptNode : RegistrySelectedNode.DllLoadedNode;
                        else
                            CurrentRegistryNodeStatus = tmpC.ContainerType == QTMTestTypes.ScriptTest ?
                                RegistrySelectedNode.ScriptNode : RegistrySelectedNode.DllUnLoadedNode;
                    }
                    else
                    {
                        // For a remote container, the owning target is looked up by TargetName in
                        // the registry. A disconnected target takes precedence over the
                        // container's Loaded flag.
                        QTMEmbeddedTarget tmpT = (QTMEmbeddedTarget)QTM.theRegistry.Targets[tmpC.TargetName];
                        if (tmpT.Connected == false)
                            CurrentRegistryNodeStatus = RegistrySelectedNode.DllNodeDisconnectedTarget;
                        else if (tmpC.Loaded)
                            CurrentRegistryNodeStatus = RegistrySelectedNode.DllLoadedNode;
                        else
                            CurrentRegistryNodeStatus = RegistrySelectedNode.DllUnLoadedNode;
                    }
                    // This runs after the setter above has already applied the state's tools, so
                    // it overrides them. Example: a loaded DotNetTest container becomes
                    // DllLoadedNode, whose state turns UnLoad on and Delete off; these lines flip
                    // that to UnLoad off and Delete on.
                    if (((QTMTestContainer)CurrNode.Tag).ContainerType == QTMTestTypes.DotNetTest)
                    {
                        this.ultraToolbarsManager1.Tools["UnLoad"].SharedProps.Enabled = false;
                        this.ultraToolbarsManager1.Tools["Delete"].SharedProps.Enabled = true;
                    }
                }
                else if (CurrNode.Tag is QTMThisPCTarget)
                    CurrentRegistryNodeStatus = RegistrySelectedNode.ThisPCNode;
                else if (CurrNode.Tag is QTMEmbeddedTarget)
                {
                    QTMEmbeddedTarget tmpT = (QTMEmbeddedTarget)CurrNode.Tag;
                    if (tmpT.Connected)
                        CurrentRegistryNodeStatus = RegistrySelectedNode.RemoteTargetConnected;
                    else
                        CurrentRegistryNodeStatus = RegistrySelectedNode.RemoteTargetDisConnected;
                }
                else if (CurrNode.Tag is QTMTest)
                    CurrentRegistryNodeStatus = RegistrySelectedNode.TestNode;
                else if (CurrNode.Tag is String)
                {
                    // Only a string tag equal to REGISTRY marks the tree's top node. Any other
                    // string tag is treated as Empty.
                    if (CurrNode.Tag.ToString() == REGISTRY)
                        CurrentRegistryNodeStatus = RegistrySelectedNode.RegistryNode;
                    else
                        CurrentRegistryNodeStatus = RegistrySelectedNode.Empty;
                }
                else
                    CurrentRegistryNodeStatus = RegistrySelectedNode.Empty;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "UpdateRegistryNodeStatus " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>The library node selected (a right-click selects it first) sets its menu.</summary>
        private void ultraTreeRegistry_AfterSelect(object sender, SelectEventArgs e)
        {
            // With nothing newly selected the status becomes Empty, which removes the context
            // menu.
            UpdateRegistryNodeStatus(e.NewSelections.Count > 0 ? e.NewSelections[0] : null);
        }

        /// <summary>A container's edited name (Rename) reaches its target, under the key AddContainer looks it up by.</summary>
        private void ultraTreeRegistry_AfterLabelEdit(object sender, NodeEventArgs e)
        {
            QTMTestContainer container = e.TreeNode.Tag as QTMTestContainer;
            // Nodes that are not containers, and names that did not change, do nothing.
            if (container == null || container.Name == e.TreeNode.Text)
                return;
            QTMTarget target = QTM.theRegistry.GetTarget(container.TargetName);
            // The node key and the change flags are updated only when the target reports that the
            // rename succeeded.
            if (target.RenameContainer(container.Name, e.TreeNode.Text))
            {
                e.TreeNode.Key = target.Name + e.TreeNode.Text;
                TreeChanged = true;
                GlobalStatus.RegistrationStatus.RegistryChanged = true;
            }
        }

        /// <summary>A library test dragged: the selected nodes, which ultraTreeTTDView_DragDrop adds to the tree.</summary>
        private void ultraTreeRegistry_SelectionDragStart(object sender, EventArgs e)
        {
            // A drag starts only from a test node. The whole selected-node collection is the drag
            // data, offered as a copy.
            if (ultraTreeRegistry.SelectedNodes.Count > 0 && ultraTreeRegistry.SelectedNodes[0].Tag is QTMTest)
                ultraTreeRegistry.DoDragDrop(ultraTreeRegistry.SelectedNodes, DragDropEffects.Copy);
        }

        private void UpdateToolBar(RegistrySelectedNode nodeStatus)
        {
            // Sends one state to its menu setter; a state without a case changes nothing. Tools a
            // setter does not touch keep their values from earlier selections.
            TraceMessage.Write(ToString(), "UpdateToolBarRegistry " + nodeStatus.ToString(), TraceMessageType.Trace);

            try
            {
                switch (nodeStatus)
                {
                    case RegistrySelectedNode.Empty:
                        this.SetRegistryEmptyNodeState();
                        break;
                    case RegistrySelectedNode.DllLoadedNode:
                        this.SetDllLoadedState();
                        break;
                    case RegistrySelectedNode.DllUnLoadedNode:
                        this.SetDllUnLoadedState();
                        break;
                    case RegistrySelectedNode.ThisPCNode:
                        this.SetThisPCNodeState();
                        break;
                    case RegistrySelectedNode.RemoteTargetConnected:
                        this.SetRemoteTargetNodeState(true);
                        break;
                    case RegistrySelectedNode.RemoteTargetDisConnected:
                        this.SetRemoteTargetNodeState(false);
                        break;
                    case RegistrySelectedNode.RegistryNode:
                        this.SetRegistryNodeState();
                        break;
                    case RegistrySelectedNode.DllNodeDisconnectedTarget:
                        this.SetDllDisconnectedTarget();
                        break;
                    case RegistrySelectedNode.ScriptNode:
                        this.SetScriptNodeState();
                        break;
                    case RegistrySelectedNode.TestNode:
                        this.SetTestNodeState();
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "UpdateToolBarRegistry " + ex.Message, TraceMessageType.Exception);
            }
        }

        private void SetDllDisconnectedTarget()
        {
            // The target is not connected, so neither Load nor UnLoad is offered, but the entry
            // can still be renamed or deleted.
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, "Dll Menu");
            this.ultraToolbarsManager1.Tools["UnLoad"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Load"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Rename"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Delete"].SharedProps.Enabled = true;
        }

        private void SetDllLoadedState()
        {
            // A loaded container can only be unloaded. Load, Rename and Delete are off, and Open
            // is hidden because only the script state shows it.
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, "Container Menu");
            this.ultraToolbarsManager1.Tools["Load"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Rename"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["UnLoad"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Delete"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Open"].SharedProps.Visible = false;
        }

        private void SetDllUnLoadedState()
        {
            // The reverse of the loaded state: an unloaded container can be loaded, renamed or
            // deleted, but not unloaded.
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, "Container Menu");
            this.ultraToolbarsManager1.Tools["UnLoad"].SharedProps.Enabled = false;
            this.ultraToolbarsManager1.Tools["Load"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Rename"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Delete"].SharedProps.Enabled = true;
            this.ultraToolbarsManager1.Tools["Open"].SharedProps.Visible = false;
        }

        private void SetRegistryNodeState()
        {
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, "Registry Menu");
        }

        private void SetScriptNodeState()
        {
            // Only shows Open. Load, UnLoad, Rename and Delete keep whatever the previous library
            // state left.
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, "Container Menu");
            this.ultraToolbarsManager1.Tools["Open"].SharedProps.Visible = true;
        }

        private void SetTestNodeState()
        {
            // Test nodes get no context menu; they are used by dragging, through
            // ultraTreeRegistry_SelectionDragStart.
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, null);
        }

        private void SetThisPCNodeState()
        {
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, "Target Menu");
            // Each Add tool is hidden when its kernel is absent. Only Add SUITE DLL is also shown
            // again here; the others are never set visible in this method, and
            // SetRemoteTargetNodeState turns Add CTS DLL and Add Script back on.
            if (!QTM.Kernels.CTSKernel)
                this.ultraToolbarsManager1.Tools["Add CTS DLL"].SharedProps.Visible = false;
            if (!QTM.Kernels.HiveKernel)
                this.ultraToolbarsManager1.Tools["Add SUITE DLL"].SharedProps.Visible = false;
			else
                this.ultraToolbarsManager1.Tools["Add SUITE DLL"].SharedProps.Visible = true;
            if (!QTM.Kernels.ScriptKernel)
                this.ultraToolbarsManager1.Tools["Add Script"].SharedProps.Visible = false;
            if (!QTM.Kernels.LabViewKernel)
                this.ultraToolbarsManager1.Tools["Add LabView VI"].SharedProps.Visible = false;
            if (!QTM.Kernels.DotNetKernel)
                this.ultraToolbarsManager1.Tools["Add Dot Net DLL"].SharedProps.Visible = false;
            if (!QTM.Kernels.DotNetKernel)
                this.ultraToolbarsManager1.Tools["Add Dot Net DLL(Exclusive)"].SharedProps.Visible = false;
        }

        private void SetRemoteTargetNodeState(bool connected)
        {
            // Connect and the pair Re Connect and Disconnect exclude each other, chosen by the
            // target's connection state.
            if (connected)
            {
                this.ultraToolbarsManager1.Tools["Connect"].SharedProps.Enabled = false;
                this.ultraToolbarsManager1.Tools["Re Connect"].SharedProps.Enabled = true;
                this.ultraToolbarsManager1.Tools["Disconnect"].SharedProps.Enabled = true;
            }
            else
            {
                this.ultraToolbarsManager1.Tools["Connect"].SharedProps.Enabled = true;
                this.ultraToolbarsManager1.Tools["Re Connect"].SharedProps.Enabled = false;
                this.ultraToolbarsManager1.Tools["Disconnect"].SharedProps.Enabled = false;
            }
            // The device's CTS DLLs and scripts (tools This PC's menu shares and may have hidden).
            this.ultraToolbarsManager1.Tools["Add CTS DLL"].SharedProps.Visible = true;
            this.ultraToolbarsManager1.Tools["Add Script"].SharedProps.Visible = true;
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, "Remote Target");
        }

        private void SetRegistryEmptyNodeState()
        {
            // Removes the library tree's context menu.
            this.ultraToolbarsManager1.SetContextMenuUltra(
                ultraTreeRegistry, null);
        }

        #endregion

        #region Events

        #region Tree View, Root Node Events

        private void ultraTreeTTDView_BeforeLabelEdit(object sender, CancelableNodeEventArgs e)
        {
            try
            {
                // While a test runs, every rename is cancelled before the other checks.
                if (GlobalStatus.TestRunning)
                {
                    e.Cancel = true;
                    return;
                }

                // Each later check can only set Cancel, never clear it, so any one of them blocks
                // the edit: nodes in an active link, users who are not technicians, and test-case
                // nodes.
                if ((e.TreeNode.Tag as BaseTest).Properties.LinkNode == true &&
                    (e.TreeNode.Tag as BaseTest).Properties.IsLinkActive == true)
                    e.Cancel = true;

				if(QSecurity.IsTechnician == false)
                    e.Cancel = true;
                
                // Compares the exact type, so only nodes whose Tag is exactly TestCaseTest are
                // blocked here.
                if (e.TreeNode.Tag.GetType() == typeof(TestCaseTest))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ultraTreeTTDView_BeforeLabelEdit " + ex.Message, TraceMessageType.Exception);
            }
        }

        private void ultraTreeTTDView_BeforeCheck(object sender, BeforeCheckEventArgs e)
        {
            // Check changes made while the tree is loading skip these rules, so saved check states
            // are restored as they are.
            if (!this.bLoadingTree)
            {
                BaseTest test = (BaseTest)e.TreeNode.Tag;
                
                // Uses the same blocking rules as renaming, plus test steps, which cannot be
                // checked or unchecked on their own.
                if (test.Properties.LinkNode == true &&
                    test.Properties.IsLinkActive == true)
                    e.Cancel = true;
                if (QSecurity.IsTechnician == false)
                    e.Cancel = true;
                if ((e.TreeNode.Tag as BaseTest).IsTestStep)
                    e.Cancel = true;
            }
        }

        private void ultraTreeTTDView_AfterCheck(object sender, NodeEventArgs e)
        {
            try
            {
                // Check changes made during loading are not spread to other nodes or counted as
                // edits.
                if (!this.bLoadingTree)
                {
                    UltraTreeNode node = e.TreeNode;
                    this.UpdateCheckState(node);

                    // The tree is marked changed except for test plans. The selection-changed flag
                    // is raised for every tree type.
                    if (this.Root.RootProperties.TreeType != TreeTypes.TestPlan)
                        this.TreeChanged = true;
                    GlobalStatus.RegistrationStatus.TreeSelectionChanged = true;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterCheck " + ex.Message, TraceMessageType.Exception);
            }
        }

        private void UpdateCheckState(UltraTreeNode checkNode)
        {
            try
            {
                // Writes the node's new state into its BaseTest, then walks up to the parent and
                // down to the children.
                BaseTest node = (BaseTest)checkNode.Tag;

                node.Properties.CheckStateTest = checkNode.CheckedState;

                if (checkNode.Parent != null)
                {
                    // If the recomputed parent state differs, it is assigned to the parent node.
                    // If it is the same, the method recurses on the parent so that its BaseTest
                    // and its ancestors still get updated.
                    CheckState parentState = this.UpdateParentCheckedState(checkNode.Parent);
                    if (parentState != checkNode.Parent.CheckedState)
                        checkNode.Parent.CheckedState = parentState;
                    else
                        this.UpdateCheckState(checkNode.Parent);
                }
                // Only a definite Checked or Unchecked is pushed down to descendants; an
                // Indeterminate node leaves its children as they are.
                if (checkNode.CheckedState == System.Windows.Forms.CheckState.Checked ||
                    checkNode.CheckedState == System.Windows.Forms.CheckState.Unchecked)
                    this.CheckFolderNodes(checkNode, node.Properties.CheckStateTest);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "UpdateCheckState " + ex.Message, TraceMessageType.Exception);
            }
        }

        public void ultraTreeTTDView_AfterLabelEdit(object sender, NodeEventArgs e)
        {
            TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterLabelEdit", TraceMessageType.Trace);

            try
            {
                UltraTreeNode curNode = e.TreeNode;
                if (curNode != null)
                {
                    // Example: the label "  Step A " is trimmed to "Step A". If that equals the
                    // current name nothing happens; otherwise the test name and the node text are
                    // both set to it.
                    BaseTest test = (BaseTest)curNode.Tag;

                    if (test.Properties.TestName != e.TreeNode.Text.Trim())
                    {
                        test.Properties.TestName = e.TreeNode.Text.Trim();
                        curNode.Text = test.Properties.TestName;
                        // A rename marks the data collection and registration as changed, then
                        // updates loop names, refreshes the tree list from its root nodes and
                        // points the property view at the renamed test.
                        this.TreeChangedDataCollection = true;
                        GlobalStatus.RegistrationStatus.TreeChanged = true;

                        this.UpdateLoopsTestName(test);
                        this.RefreshTreeViewList(ultraTreeTTDView.Nodes);
                        this.propView.CurrentNode = (BaseTest)e.TreeNode.Tag;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterLabelEdit " + ex.Message, TraceMessageType.Exception);
            }
        }

        private void ultraTreeTTDView_AfterExpand(object sender, NodeEventArgs e)
        {
            // Keeps the BaseTest's Expanded flag in step with the tree, so expansion is stored
            // with the test. Tags that are not a BaseTest are ignored.
            if (e.TreeNode.Tag is BaseTest)
                (e.TreeNode.Tag as BaseTest).Properties.Expanded = true;
        }

        private void ultraTreeTTDView_AfterCollapse(object sender, NodeEventArgs e)
        {
            // Collapsing clears the same flag.
            if (e.TreeNode.Tag is BaseTest)
                (e.TreeNode.Tag as BaseTest).Properties.Expanded = false;
        }
        #endregion
        #endregion
        
    }
}
