/*
 * Applies test-run messages and menu commands to a test tree view. ProcessMessage switches on the
 * message type, looks up the affected node in TestNodesColl by its index, and changes status
 * icons, queued markers, breakpoint highlighting or registry DLL state. Icon helpers first check
 * InvokeRequired() and re-post themselves with BeginInvoke when it is true. UpdateParentIcons
 * climbs the parent chain and records results in the FolderProperties Failed and Exception flags,
 * so that sibling results combine into one folder icon. currBreakPointNode holds the single
 * highlighted breakpoint node between calls, and MenuMessages turns menu strings into tree
 * actions.
 */
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.Custom;
using RALNOZA.QTMApplication.QsprTestObjects;
using RALNOZA.QTMInterface;
using QsprMiscShared.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprTestObjects.Tests.LogicTest;
using RALNOZA.QsprTestObjects.Variables;
using Enumerable = System.Linq.Enumerable;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using DialogResult = System.Windows.Forms.DialogResult;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Interaction logic for TTDWpfTreeView.xaml
    /// </summary>
    public partial class TTDWpfTreeView : UserControl
    {
        /// <summary>
        /// Any exception thrown in a branch is caught and traced at the end of this method. For
        /// node-based cases the node comes from TestNodesColl[testIndex]; a null node ends
        /// processing at once with return rather than break.
        /// </summary>
        public void ProcessMessage(TestMsgType msgType, string strTestFullPath, string testIndex, TestResult Result, object msgDetails)
        {
            TraceMessage.Write(ToString(), "ProcessMessage " + msgType, TraceMessageType.Debug);
            try
            {
                // The yellow breakpoint highlight stays only until the next message. Any message
                // except PARAM_VIEW clears it while the secondary queue is not running.
                // currBreakPointNode keeps its reference, so SetBreakState can clear it again
                // later.
                if (currBreakPointNode != null && GlobalStatus.SecondaryQueueRunning == false && msgType != TestMsgType.PARAM_VIEW)
                {
                    currBreakPointNode.TestUserInterfaceProperties.BackColor = System.Windows.Media.Colors.Transparent.ToString();
                }
                switch (msgType)
                {
                    case TestMsgType.LOG:
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            if (node == null)
                            {
                                return;
                            }
                            // A pass always propagates to the ancestors. A failure or exception
                            // propagates only while GlobalStatus.TestMsgHold is false. Any other
                            // Result changes no icons here.
                            if (Result == TestResult.PASSED)
                            {
                                UpdateTestIcon(node, NodeState.Passed);
                                UpdateParentIcons(node, NodeState.Passed);
                            }
                            else if (Result == TestResult.FAILED)
                            {
                                UpdateTestIcon(node, NodeState.Failed);
                                if (!GlobalStatus.TestMsgHold) UpdateParentIcons(node, NodeState.Failed);
                            }
                            else if (Result == TestResult.EXCEPTION)
                            {
                                UpdateTestIcon(node, NodeState.Exception);
                                if (!GlobalStatus.TestMsgHold) UpdateParentIcons(node, NodeState.Exception);
                            }
                            // In debug mode the tree selection follows execution, but only for the
                            // message whose index equals GlobalStatus.CurrentNodeIndex.
                            if ((testIndex == GlobalStatus.CurrentNodeIndex) && GlobalStatus.IsDebugMode)
                            {
                                UpdateTestTreeSelections(node);
                            }
                            break;
                        }
                    case TestMsgType.PROGRESS:
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            if (node == null)
                            {
                                return;
                            }
                            // PROGRESS marks the node and each ancestor up to the root as running.
                            UpdateTestIcon(node, NodeState.Running);
                            UpdateParentIcons(node, NodeState.Running);
                            break;
                        }

                    case TestMsgType.REGISTRY_TREE_LOADED_DLL:
                        // strTestFullPath = TargetName,DLLName,activeTests
                        // testIndex = "true/false" (hide QTMTests)                
                        string[] ar1 = strTestFullPath.Split(',');
                        // The first two comma-separated fields are the target and the DLL, and the
                        // rest is the test list. Example: "T1,Lib.dll,a,b" gives targetName "T1"
                        // and dllName "Lib.dll". The two Remove calls each drop a field plus its
                        // comma, which leaves "a,b". A string with no comma makes ar1[1] throw,
                        // and the outer catch traces it.
                        var targetName = ar1[0];

                        var dllName = ar1[1];
                        strTestFullPath = strTestFullPath.Remove(0, targetName.Length + 1);
                        strTestFullPath = strTestFullPath.Remove(0, dllName.Length + 1);


                        QTMTestContainer registryItem = null;

                        var target = RegistryRoot.Target.FirstOrDefault(t => t.Name == targetName);
                        // When the DLL path was updated, the container is still keyed under its
                        // old path, so the lookup uses oldPath. The key is targetName and DLL name
                        // joined with no separator. msgDetails must be a DllLoadedDetails here, or
                        // the cast throws.
                        if (msgDetails != null && ((DllLoadedDetails)msgDetails).DllPathUpdated)
                        {
                            dllName = ((DllLoadedDetails)msgDetails).oldPath;
                            registryItem = (QTMTestContainer)RegistryNodesColl[targetName + dllName];
                        }
                        else
                        {
                            // registryItem may stay null if no key matches. UpdateLoadedDLL checks
                            // for null itself and then does nothing.
                            registryItem = (QTMTestContainer)RegistryNodesColl[targetName + dllName];
                        }

                        try
                        {
                            // testIndex carries a flag in this message. Only the exact,
                            // case-sensitive string "true" hides the container's tests.
                            if (registryItem != null)
                                registryItem.HideTests = testIndex == "true";
                        }
                        catch
                        {
                        }
                        // add all oused tests to their Test Container
                        UpdateLoadedDLL(registryItem, strTestFullPath);
                        break;
                    case TestMsgType.CREATE_TREE:
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            if (node == null)
                            {
                                return;
                            }
                            // CREATE_TREE wraps the node in a temporary FolderTest that shares
                            // this view's Root, then calls QueueTestCount on the wrapper. The cast
                            // requires the indexed node to be a FolderTest.
                            FolderTest targetNode = new FolderTest { Root = Root };
                            targetNode.TestList.Add((FolderTest)node);
                            targetNode.QueueTestCount(0, new ArrayList());
                            break;
                        }

                    case TestMsgType.SHOW_QUEUE_AND_BREAK_INDICATOR:
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            if (node == null)
                            {
                                return;
                            }
                            // State 1 puts the queued image on the node and on every ancestor. A
                            // root whose Failed or Exception flag is set keeps its icon, because
                            // SetQueuedState skips it.
                            SetQueuedState(node, 1);
                            SetQueuedParentState(node, 1);
                            this.Refresh();
                            break;
                        }

                    case TestMsgType.SHOW_PASS_FAIL_FORM:
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            if (node == null)
                            {
                                return;
                            }
                            // Clears the queued marker on the node, its ancestors and all its
                            // descendants. Passed, failed and exception images survive, because
                            // SetQueuedState(…, 0) keeps them.
                            SetQueuedState(node, 0);
                            SetQueuedParentState(node, 0);
                            ResetQueueStateChild(node);
                            RefreshTree(testTreeView);
                            break;
                        }
                    // show state after skip
                    case TestMsgType.SKIP:
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            if (node == null)
                            {
                                return;
                            }
                            // Clears queued markers the same way as SHOW_PASS_FAIL_FORM, then
                            // gives the skipped node the skipped image, setting it on the UI
                            // thread when needed.
                            SetQueuedState(node, 0);
                            SetQueuedParentState(node, 0);
                            ResetQueueStateChild(node);
                            if (InvokeRequired())
                                BeginInvoke(() => node.TestUserInterfaceProperties.StatusImageUri = SKIPPED_IMAGE_URI);
                            else
                                node.TestUserInterfaceProperties.StatusImageUri = SKIPPED_IMAGE_URI;
                            RefreshTree(testTreeView);
                            break;
                        }

                    case TestMsgType.SET_ABORT_STATE:
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            if (node == null)
                            {
                                return;
                            }
                            // Marks the node and its ancestors as exception, then clears status
                            // images across the tree (see SetAbortState).
                            SetAbortState(node);
                            break;
                        }
                    case TestMsgType.SET_BREAK_STATE:
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            if (node == null)
                            {
                                return;
                            }
                            // Moves the yellow breakpoint highlight to this node and expands its
                            // ancestors.
                            SetBreakState(node);
                            break;
                        }
                    // Both message types only redraw the tree and leave every node's state
                    // unchanged.
                    case TestMsgType.REFRESH_VIEW:
                    case TestMsgType.SYNCHRONIZE:
                        RefreshTree(testTreeView);
                        break;
                    case TestMsgType.PARAM_VIEW:
                        {
                            //send the TestResult Object

                            try
                            {
                                // PARAM_VIEW packs the message arguments into one MsgData, with
                                // msgDetails as ParamResult. It is sent in a one-element ArrayList
                                // to every plugin in ParamPlugInsColl. An exception from one
                                // plugin is swallowed so the others still receive the data.
                                MsgData msgData = new MsgData();
                                msgData.msgType = msgType;
                                msgData.TestFullPath = strTestFullPath;
                                msgData.TestIndex = testIndex;
                                msgData.Result = Result;
                            //send the ParamResult Object
                                msgData.ParamResult = msgDetails;

                                ArrayList data = new ArrayList { msgData };
                                foreach (ParamViewPlugIn plugIn in ParamPlugInsColl.Values)
                                {
                                    try
                                    {
                                        plugIn.OnMsg(data);
                                    }
                                    catch { }
                                
                                }
                            }
                            catch (Exception ex1)
                            {
                                TraceMessage.Write(ToString(), "ProcessMessage " + ex1.Message, TraceMessageType.Error);
                            }
                            RefreshTree(testTreeView);
                            break;
                        }

                    case TestMsgType.BREAK:
                        // Only a BREAK carrying TestResult.BREAKPOINT changes the node, giving it
                        // the skipped image. Other results are ignored.
                        if (Result == TestResult.BREAKPOINT)
                        {
                            BaseTest node = TestNodesColl[testIndex];
                            node.TestUserInterfaceProperties.StatusImageUri = SKIPPED_IMAGE_URI;
                            RefreshTree(testTreeView);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ProcessMessage " + ex.Message, TraceMessageType.Error);
            }
        }


        // this method loads the DLL and _adds all userd tests to the user view
        private void UpdateLoadedDLL(QTMTestContainer containerNode, string listOfTests)
        {
            // When InvokeRequired() is true, the method re-enters itself through Invoke instead of
            // BeginInvoke, then returns without doing the work on this path.
            if (InvokeRequired())
                {
                    Invoke(() => UpdateLoadedDLL(containerNode, listOfTests));
                    return;
                }

                TraceMessage.Write(ToString(), "UpdateLoadedDLL", TraceMessageType.Debug);
                try
                {

                    if (containerNode != null)
                    {
                        var node = containerNode;
                        // Loaded is set before the test list is built from the comma-separated
                        // names that ProcessMessage passes in.
                        node.Loaded = true;


                        node.CreateTestList(listOfTests);
                        // An updated DLL path whose name differs from the original (ignoring case)
                        // shows the container in dark orange italics. Otherwise the font colour
                        // goes back to black.
                        if (node.IsDllPathUpdated && string.Compare(node.OriginalName, node.UpdatedDllPathName, true) != 0)
                        {
                            containerNode.UserInterfaceProperties.FontColor = Colors.DarkOrange.ToString();
                            containerNode.UserInterfaceProperties.FontStyle = FontStyles.Italic;
                        }
                        else
                        {
                            containerNode.UserInterfaceProperties.FontColor = Colors.Black.ToString();
                        }
                        containerNode.UserInterfaceProperties.NodeImageUri = REGISTRY_TREE_LOADED_DLL_IMAGE_URI;
                        var loadedNode = containerNode;

                        // For EXTERNAL containers this check runs after the colour choice above,
                        // so they always end up chocolate, even with an updated path.
                        if (loadedNode.ContainerType == QTMTestTypes.EXTERNAL)
                        {
                            containerNode.UserInterfaceProperties.FontColor = Colors.Chocolate.ToString();
                        }
                        // After the test nodes are added, the container and every descendant item
                        // are expanded.
                        AddTestNodesToRegistryTree(containerNode);
                        containerNode.Expanded = true;
                        foreach (QTMTestContainerItem child in containerNode.UserInterfaceProperties.Items)
                        {
                            SetExpandedAllQTMTestContainerItems(child, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(ToString(), "UpdateLoadedDLL " + ex.Message, TraceMessageType.Error);
                }
            }

        /// <summary>
        ///     Sets property expanded for all children and grandchildren...
        /// </summary>
        /// <param name="item"></param>
        /// <param name="expanded"></param>
        private void SetExpandedAllQTMTestContainerItems(QTMTestContainerItem item, bool expanded)
        {
            // Recurses through Items depth-first. The recursion depth equals the depth of the item
            // subtree.
            item.Expanded = expanded;
            foreach (QTMTestContainerItem p in item.Items)
                SetExpandedAllQTMTestContainerItems(p, expanded);
        }


        /// <summary>
        /// Walks from the parent up to the root and applies the same queued state to each ancestor,
        /// one level per recursive call.
        /// </summary>
        private void SetQueuedParentState(BaseTest node, int state)
        {
            if (node.Parent != null)
            {
                SetQueuedState((BaseTest)node.Parent, state);
                SetQueuedParentState((BaseTest)node.Parent, state);
            }
        }



        /// <summary>
        /// Clears queued markers depth-first through FolderTest.TestList. Exceptions are swallowed,
        /// so it always returns true. An exception partway through leaves the remaining children
        /// unchanged.
        /// </summary>
        private bool ResetQueueStateChild(BaseTest node)
        {
            try
            {
                SetQueuedState(node, 0);
                if (node is FolderTest)
                {
                    FolderTest folderNode = node as FolderTest;
                    if (folderNode != null)
                        foreach (BaseTest test in folderNode.TestList)
                        {
                            ResetQueueStateChild((BaseTest)test);
                        }
                }
            }
            catch { }
            return true;
        }



        /// <summary>
        /// Redraws the given TreeView on the UI thread. This overload is separate from the
        /// parameterless RefreshTree used by the "Refresh" menu command.
        /// </summary>
        private void RefreshTree(TreeView tree)
        {
            if (this.InvokeRequired())
            {
                this.BeginInvoke(() => RefreshTree(tree));
                return;
            }
            tree.Refresh();
        }

        /// <summary>
        /// Each call makes the node bold with a transparent background, then sets the parent's icon
        /// and recurses into the parent until a RootTest is reached. The parent's Failed and
        /// Exception flags are set here and never cleared, so a folder result is sticky. Example:
        /// child A fails, which sets F.Failed and gives F the failed icon. When sibling B later
        /// passes, F.Failed is still true, so F keeps the failed icon and Failed propagates upward.
        /// </summary>
        private void UpdateParentIcons(BaseTest node, NodeState state)
        {
            if (InvokeRequired())
            {
                BeginInvoke(() => UpdateParentIcons(node, state));
                return;
            }


            node.TestUserInterfaceProperties.BackColor = System.Windows.Media.Colors.Transparent.ToString();
            node.TestUserInterfaceProperties.FontWeight = FontWeights.Bold;
            TraceMessage.Write(ToString(), "UpdateParentIcons", TraceMessageType.Debug);
            try
            {
                if (node.Parent != null)
                {
                    ((BaseTest)node.Parent).TestUserInterfaceProperties.FontWeight = FontWeights.Bold;
                }

                // An exception, whether reported now or already recorded in the parent's runtime
                // attributes, outranks failure and pass. It marks the parent's Exception flag and
                // turns its text red.
                if (state == NodeState.Exception || ((BaseTest)node.Parent).RuntimeAttributes.Exception)
                {
                    if (node.Parent != null)
                    {
                        node.Parent.FolderProperties.Exception = true;
                        BaseTest parentNode = node.Parent;
                        parentNode.TestUserInterfaceProperties.StatusImageUri = TEST_EXCEPTION_IMAGE_URI;
                        parentNode.TestUserInterfaceProperties.ForeColor = Colors.Red.ToString();
                        if (!(parentNode is RootTest))
                            UpdateParentIcons(node.Parent, NodeState.Exception);
                    }
                }
                else if (state == NodeState.Failed)
                {
                    if (node.Parent != null)
                    {
                        node.Parent.FolderProperties.Failed = true;
                        // A folder that already holds an exception keeps the exception icon when
                        // another child fails, and the exception is what propagates up.
                        if (node.Parent.FolderProperties.Exception)
                        {
                            ((BaseTest)node.Parent).TestUserInterfaceProperties.StatusImageUri = TEST_EXCEPTION_IMAGE_URI;
                            ((BaseTest)node.Parent).TestUserInterfaceProperties.ForeColor = Colors.Red.ToString();
                            UpdateParentIcons(node.Parent, NodeState.Exception);
                        }
                        else
                        {
                            BaseTest parentNode = node.Parent;
                            parentNode.TestUserInterfaceProperties.StatusImageUri = FAILED_IMAGE_URI;
                            parentNode.TestUserInterfaceProperties.ForeColor = Colors.Red.ToString();
                            if (!(parentNode is RootTest))
                                UpdateParentIcons(node.Parent, NodeState.Failed);
                        }
                    }

                }
                else if (state == NodeState.Passed)
                {
                    if (node.Parent != null)
                    {
                        // A passing child cannot improve its folder. The order is exception, then
                        // failed, and only a folder with neither flag shows passed.
                        if (node.Parent.FolderProperties.Exception)
                        {
                            ((BaseTest)node.Parent).TestUserInterfaceProperties.StatusImageUri = TEST_EXCEPTION_IMAGE_URI;
                            ((BaseTest)node.Parent).TestUserInterfaceProperties.ForeColor = Colors.Red.ToString();
                            UpdateParentIcons(node.Parent, NodeState.Exception);
                        }
                        else if (!node.Parent.FolderProperties.Failed)
                        {
                            BaseTest parentNode = node.Parent;
                            parentNode.TestUserInterfaceProperties.StatusImageUri = PASSED_IMAGE_URI;
                            if (!(parentNode is RootTest))
                                UpdateParentIcons(node.Parent, NodeState.Passed);
                        }
                        else
                        {
                            BaseTest parentNode = node.Parent;
                            parentNode.TestUserInterfaceProperties.StatusImageUri = FAILED_IMAGE_URI;
                            parentNode.TestUserInterfaceProperties.ForeColor = Colors.Red.ToString();
                            if (!(parentNode is RootTest))
                                UpdateParentIcons(node.Parent, NodeState.Failed);
                        }
                    }
                }
                else
                {
                    // Every other state, in practice Running, puts the running image on each
                    // ancestor up to the root.
                    if (node.Parent != null)
                    {

                        BaseTest parentNode = node.Parent;
                        parentNode.TestUserInterfaceProperties.StatusImageUri = RUNNING_IMAGE_URI;
                        if (!(parentNode is RootTest))
                            UpdateParentIcons(node.Parent, NodeState.Running);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "UpdateParentIcons " + ex.Message, TraceMessageType.Error);
            }
        }


        /// <summary>
        /// Sets the node's own icon. The exception block runs first and is not exclusive: the
        /// Failed, Passed and Running branches that follow assign their own image afterwards. Red
        /// text from the exception block remains.
        /// </summary>
        private void UpdateTestIcon(BaseTest node, NodeState state)
        {
            if (InvokeRequired())
            {
                BeginInvoke(() => UpdateTestIcon(node, state));
                return;
            }


            node.TestUserInterfaceProperties.FontWeight = FontWeights.Bold;
            if (node.RuntimeAttributes.Exception || state == NodeState.Exception)
            {
                node.TestUserInterfaceProperties.StatusImageUri = TEST_EXCEPTION_IMAGE_URI;
                node.TestUserInterfaceProperties.ForeColor = Colors.Red.ToString();
            }

            if (state == NodeState.Failed)
            {
                node.TestUserInterfaceProperties.ForeColor = Colors.Red.ToString();
                // A failure after an earlier pass shows the mixed pass/fail image instead of the
                // plain failed one.
                if (node.RuntimeAttributes.HasPassedOnce)
                {
                    node.TestUserInterfaceProperties.StatusImageUri = PASSFAILED_IMAGE_URI;
                }
                else
                {
                    node.TestUserInterfaceProperties.StatusImageUri = FAILED_IMAGE_URI;
                }
            }
            else if (state == NodeState.Passed)
            {
                // A pass after an earlier failure also shows the mixed image, which takes priority
                // over the bookkeeping check.
                if (node.RuntimeAttributes.HasFailedOnce)
                {
                    node.TestUserInterfaceProperties.StatusImageUri = PASSFAILED_IMAGE_URI;
                }
                else if (node.Properties.BookKeeping && !node.Properties.TestResult)
                {
                    node.TestUserInterfaceProperties.StatusImageUri = BOOKKEEPFAIL_IMAGE_URI;
                }
                else
                {
                    node.TestUserInterfaceProperties.StatusImageUri = PASSED_IMAGE_URI;
                }
            }
            else if (state == NodeState.Running)
            {
                node.TestUserInterfaceProperties.StatusImageUri = RUNNING_IMAGE_URI;
            }
        }

        /// <summary>
        /// State 1 sets the queued image. State 0 clears the image unless it is failed, passed or
        /// exception, so images such as pass/fail, bookkeeping-fail, skipped or running are
        /// cleared. Any other value changes nothing.
        /// </summary>
        private void SetQueuedState(BaseTest node, int state)
        {
            if (InvokeRequired())
            {
                BeginInvoke(() => SetQueuedState(node, state));
                return;
            }


            TraceMessage.Write(ToString(), "SetQueuedState" + state + @" " + node.Properties.TestName, TraceMessageType.Debug);
            try
            {
                // A root that has recorded a failure or exception keeps its current icon for both
                // queued states.
                if (node is RootTest && (((FolderTest)(node as RootTest)).FolderProperties.Failed || ((FolderTest)(node as RootTest)).FolderProperties.Exception))
                    return;
                if (state == 1)
                {
                    node.TestUserInterfaceProperties.StatusImageUri = QUEUED_IMAGE_URI;
                }
                else if (state == 0)
                {
                    if (node.TestUserInterfaceProperties.StatusImageUri != FAILED_IMAGE_URI
                        && node.TestUserInterfaceProperties.StatusImageUri != PASSED_IMAGE_URI
                        && node.TestUserInterfaceProperties.StatusImageUri != TEST_EXCEPTION_IMAGE_URI)
                        node.TestUserInterfaceProperties.StatusImageUri = "";
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "SetQueuedState " + ex.Message, TraceMessageType.Error);
            }

        }

        /// <summary>
        /// Shows the exception image on the node and its ancestors, then clears every status image
        /// from Root down with SetNormalState. Exceptions are traced instead of rethrown.
        /// </summary>
        private void SetAbortState(BaseTest node)
        {
            try
            {
                node.TestUserInterfaceProperties.StatusImageUri = (TEST_EXCEPTION_IMAGE_URI);
                UpdateParentIcons(node, NodeState.Exception);
                SetNormalState(Root);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "SetAbortState : " + ex.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Only one node is highlighted at a time. The previous one is cleared, the new one turns
        /// yellow and is remembered in currBreakPointNode, and its ancestors are expanded so it is
        /// visible.
        /// </summary>
        private void SetBreakState(BaseTest node)
        {
            try
            {
                TraceMessage.Write(ToString(), "SetBreakState for node " + node.TestPath, TraceMessageType.Debug);
                if (currBreakPointNode != null)
                {
                    currBreakPointNode.TestUserInterfaceProperties.BackColor = System.Windows.Media.Colors.Transparent.ToString();
                }
                node.TestUserInterfaceProperties.BackColor = System.Windows.Media.Colors.Yellow.ToString();
                currBreakPointNode = node;
                ExpandParent(node);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "SetBreakState : " + ex.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Recurses to the root first, so Expanded is set from the root downward. The node itself
        /// is expanded as well.
        /// </summary>
        private void ExpandParent(BaseTest node)
        {
            if (node.Parent != null)
            {
                ExpandParent(node.Parent);
            }
            node.Properties.Expanded = true;
        }
        /// <summary>
        /// Clears StatusImageUri in post-order: a folder's children are cleared before the folder.
        /// Unlike the icon helpers, it does not check InvokeRequired().
        /// </summary>
        private void SetNormalState(BaseTest node)
        {

            if (node is FolderTest)
            {
                FolderTest folderTest = node as FolderTest;
                if (folderTest != null)
                    foreach (BaseTest test in folderTest.TestList)
                    {
                        SetNormalState(test);
                    }
            }
            node.TestUserInterfaceProperties.StatusImageUri = "";
        }
        /// <summary>
        /// Dispatches on the exact menu string. Unknown strings do nothing and return true.
        /// Commands that do not set retVal, and commands that throw before assigning it, also
        /// return true.
        /// </summary>
        public bool MenuMessages(string MenuMessage)
        {
            TraceMessage.Write(ToString(), "MenuMessages " + MenuMessage, TraceMessageType.Debug);
            bool retVal = true;
            try
            {
                switch (MenuMessage)
                {
                    case "Enable All Logging":
                        EnableLoggingAction(true, Root);
                        break;
                    case "Disable All Logging":
                        EnableLoggingAction(false, Root);
                        break;
                    case "Enable All Breakpoints":
                        BreakPointAction(BreakPointTypes.On, Root);
                        break;
                    case "Disable All Breakpoints":
                        BreakPointAction(BreakPointTypes.Skip, Root);
                        break;
                    case "DeleteAllBreakpoints":
                        // Breakpoints are deleted only when the confirmation dialog returns Yes.
                        // Any other answer leaves them untouched.
                        if (AppMessageDialog.Show("Do you want to delete all breakpoints?", "QSPR - Delete All Breakpoints", MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Warning,
                                          DialogResult.Yes, MessageDialogType.YesCancel) !=
                                      DialogResult.Yes)

                            break;
                        BreakPointAction(BreakPointTypes.Off, Root);
                        break;
                    case "New":
                        retVal = NewTree();
                        break;
                    case "Open":
                        retVal = OpenTree();
                        break;
                    case "Save":
                        // Save writes XML and, for test-plan trees, also saves the test plan.
                        // retVal reflects only the XML save.
                        retVal = SaveFile(SaveAsFormat.Xml, false);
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
                        retVal = AddFolder(Position.Below);
                        break;
                    case "Toggle BreakPoint":
                        retVal = ToggleBreakPoint();
                        break;
                    case "Toggle Logging":
                        retVal = ToggleLogging();
                        break;
                    case "Text View...":
                        // Text View shows details for the first selected test only.
                        retVal = ShowNodeDetails(TestTreeSelectionManager.SelectedTests[0]);
                        break;

                    case "Run Test":
                        retVal = RunDebugTests();
                        break;
                    case "Run Setup Tests":
                        retVal = RunSetupTests();
                        break;
                    case "Run Tree":
                        retVal = RunTree(false);
                        break;
                    case "Rerun":
                        retVal = RunTree(true);
                        break;
                    case "Loop Setup":
                        retVal = LoopSetup();
                        break;
                    case "Stop Tree":
                        retVal = StopTree();
                        break;
                    case "Stop Test":
                        retVal = StopTest();
                        break;
                    case "Synchronize":
                        retVal = Synchronize(null);
                        break;
                    // Exit and Save Current Docking share one path. It saves the parameter grid
                    // settings and layout, then forwards the same string to every test-case
                    // plugin.
                    case "Exit":
                    case "Save Current Docking":
                        ttdParameterView.SaveCurrentDataGridSettings();
                        ttdParameterView.SaveLayout();

                        foreach (var plugIn in TestCasesPluginsColl.Values)
                            plugIn.MenuMessages(MenuMessage);
                        break;
                    // Both strings reset the whole tree's icons starting at Root.
                    case "Reset Tree Icons":
                    case "Reset All":
                        retVal = ResetTestTree(Root);
                        break;
                    case "Reset Test/Folder Icons":
                        ResetTestFolder();
                        break;
                    case "Abort":
                        retVal = AbortTree();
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
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "MenuMessages " + ex.Message, TraceMessageType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Toggles the breakpoint on each selected test: On becomes Off, and any other value,
        /// including Skip, becomes On. Each change refreshes the left icons and sets TreeChanged.
        /// With no selection it still returns true. It returns false only when an exception is
        /// caught.
        /// </summary>
        private bool ToggleBreakPoint()
        {
            TraceMessage.Write(ToString(), "InsertBreakPoint", TraceMessageType.Debug);
            bool ReturnStatus;
            try
            {
                if (TestTreeSelectionManager.SelectedTests.Count > 0)
                {
                    foreach (BaseTest test in TestTreeSelectionManager.SelectedTests)
                    {
                        if (test.Properties.BreakPoint == BreakPointTypes.On)
                        {
                            test.Properties.BreakPoint = BreakPointTypes.Off;
                        }
                        else
                        {
                            test.Properties.BreakPoint = BreakPointTypes.On;
                        }
                        ApplyLeftIcons(test);
                        TreeChanged = true;
                    }
                }
                ReturnStatus = true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "InsertBreakPoint " + ex.Message, TraceMessageType.Error);
                ReturnStatus = false;
            }
            return ReturnStatus;
        }
    }
}
