/*
 * Lets the test tree view be edited both from its own tab events and through public calls. The
 * calls select or delete tests, create folders, add tests copied from the registry tree, add
 * registry targets, and build pre-conditions and post-conditions. Most operations find tree nodes
 * through TestNodesColl, which is looked up by a test's index string. Several operations use the
 * selection in ultraTreeTTDView to pass the current node between SearchNodes, AddFolder and
 * DeleteNode. Edits raise TreeChanged, TreeChangedDataCollection or
 * GlobalStatus.RegistrationStatus flags, which RegistrationRequired later reads. Conditions are
 * added first, and a condition manager created by that step starts disabled; SetCondition then
 * enables it and sets its expression, and SetConditionActive switches it on or off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        private void ultraTabControl1_ActiveTabChanged(object sender,
            ActiveTabChangedEventArgs e)
        {
            // Copies the newly active tab's caption into the title of the first dock pane, so the
            // pane header always names the visible registry tab.
            TraceMessage.Write(this.ToString(), "Registry Tab Changed", TraceMessageType.Trace);

            // Any exception here is only traced, for example one raised when the tab or the first
            // pane cannot be read; the tab change itself still stands.
            try
            {
                string tabText = e.Tab.Text;
                ultraDockManager1.ControlPanes[0].Text = tabText;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "Registry Tab Changed " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// RID:45799 - Handles the SelectedTabChanged event of the ultraTabControl1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // The parameter view drop-down is rebuilt both when the parameter view tab is entered
            // and when it is left, and not for moves between other tabs.
            if (e.PreviousSelectedTab == ultraTabControl1.Tabs[PARAMETER_VIEW_NAME] || e.Tab == ultraTabControl1.Tabs[PARAMETER_VIEW_NAME])
            {
                SetupParamViewDropDown();
            }
        }


        /// <summary>Returns a string representation of the current RALNOZA.QTMApplication.TTDUltraTreeView</summary>
        public override string ToString()
        {
            // A fixed type name that every TraceMessage.Write call in this class passes as its
            // source, so trace output stays the same whatever the instance state.
            return "RALNOZA.QTMApplication.TTDUltraTreeView";
        }

        #region Properties

        /// <summary>
        /// Whether the registration operation is required 
        /// </summary>
        public bool RegistrationRequired
        {
            get
            {
                // A root that carries TestPlanProperties never needs registration, whatever flags
                // are set, so the flag checks below are skipped entirely.
                if (RootNode.RootProperties is TestPlanProperties) return false;
                // Any one of the four general registry flags below is enough to set status; the
                // else-if chain only stops at the first flag that is true.
                bool status = false;
                if (GlobalStatus.RegistrationStatus.TreeChanged)
                    status = true;
                else if (GlobalStatus.RegistrationStatus.LoopChanged)
                    status = true;
                else if (GlobalStatus.RegistrationStatus.RegistryChanged)
                    status = true;
                else if (GlobalStatus.RegistrationStatus.Synchronized)
                    status = true;
                // Test plan trees add six more dirty flags. They also add two optional ones, which
                // count only when the root's properties ask for registration on plug-in changes or
                // on linked tree changes.
                if (Root.RootProperties.TreeType == TreeTypes.TestPlan)

                {
                    if (GlobalStatus.RegistrationStatus.LoopRowDeleted)
                        status = true;
                    else if (GlobalStatus.RegistrationStatus.ParameterAttributeChanged)
                        status = true;
                    else if (GlobalStatus.RegistrationStatus.LoopSelectionChanged)
                        status = true;
                    else if (GlobalStatus.RegistrationStatus.LoopValueChanged)
                        status = true;
                    else if (GlobalStatus.RegistrationStatus.TreeNodeDeleted)
                        status = true;
                    else if (GlobalStatus.RegistrationStatus.TreeSelectionChanged)
                        status = true;
                    if (Root.RootProperties.ForceRegistrationOnPlugInChange
                    && GlobalStatus.RegistrationStatus.PluginDataChanged)
                        status = true;
                    if (Root.RootProperties.ForceRegistrationOnLinkedTreeChange
                    && GlobalStatus.RegistrationStatus.LinkedTreeChanged)
                        status = true;
                }
                // A set flag still yields false while the root's NodeRID is -1. For example,
                // TreeChanged true with NodeRID -1 gives false, and the same flag with NodeRID 12
                // gives true.
                if (status && Root.Properties.NodeRID != -1)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Get, update the Root node
        /// </summary>
        public RootTest RootNode
        {
            get
            {
                // Wraps the Root field directly with no checks, so assigning null here makes
                // RegistrationRequired fail on its first dereference.
                return Root;
            }
            set
            {
                Root = value;
            }
        }
        #endregion

        /// <summary>
        /// Add new target to the test registry
        /// </summary>
        private void AddTarget()
        {
            try
            {
                string addedTargetName = null;
                bool addedTargetIsEmbedded = false;
                bool isOperationTarget = false;
                // The registry runs its own creation step and reports through three out values:
                // the new target's name, whether it is embedded, and whether a target operation
                // was actually attempted.
                bool bAdd = QTM.theRegistry.AddTarget(out addedTargetName, out addedTargetIsEmbedded, out isOperationTarget);
                if (bAdd)
                {
                    // The registry tree node uses the target name as both its key and its text.
                    // Its Tag holds the registry's target object, which later lookups cast back
                    // from the node.
                    UltraTreeNode node = RegistryUltraRootNode.Nodes.Add(addedTargetName, addedTargetName);
                    node.Tag = QTM.theRegistry.Targets[addedTargetName];
                    // Embedded targets get image index 7 and all others image index 8. The public
                    // AddTarget overload uses the same two indexes for connected and unconnected
                    // targets.
                    if (addedTargetIsEmbedded)
                        node.Override.NodeAppearance.Image = 7;
                    else
                        node.Override.NodeAppearance.Image = 8;
                    // Both the local tree flag and the global registry flag are raised, so
                    // RegistrationRequired reports true on its next read.
                    TreeChanged = true;
                    GlobalStatus.RegistrationStatus.RegistryChanged = true;
                }
                else
                {
                    // The warning only appears when an add was actually attempted and failed. A
                    // false result with isOperationTarget false shows nothing.
                    if (isOperationTarget)
                    {
                        AppMessageDialog.Show(this,
                            "Target cannot be created.\nHint:\n    ****Target with same name already exits\n    ****Invalid Target Library",
                            "QSPR - Message Center", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add new target
        /// </summary>
        /// <param name="targetName">New target's name</param>
        /// <param name="targetOptions">New target's options containter</param>
        /// <returns></returns>
        public bool AddTarget(string targetName, object targetOptions)
        {
            // Any exception, including one raised inside the registry or the dialog, is swallowed,
            // and the method returns false.
            try
            {
                bool bAdd;
                // An existing target of the same name is not added again, but the code still goes
                // on to connect it. Calling this twice with one name therefore reconnects instead
                // of failing.
                if (QTM.theRegistry.GetTarget(targetName) == null)
                {
                    bAdd = QTM.theRegistry.AddTarget(targetName, targetOptions);
                    if (bAdd)
                    {
                        UltraTreeNode node = RegistryUltraRootNode.Nodes.Add(targetName, targetName);
                        node.Tag = QTM.theRegistry.Targets[targetName];
                        TreeChanged = true;
                        GlobalStatus.RegistrationStatus.RegistryChanged = true;
                    }
                }

                // The node and target are looked up by name after the optional add. This covers
                // both a target that was just created and one that already existed.
                UltraTreeNode targetNode = RegistryUltraRootNode.Nodes[targetName];
                // The target is cast to the embedded target type. A target of any other type
                // throws InvalidCastException here, which the catch turns into a false result.
                RALNOZA.QTMApplication.Registry.QTMEmbeddedTarget target = (RALNOZA.QTMApplication.Registry.QTMEmbeddedTarget)QTM.theRegistry.Targets[targetName];
                target.Connect();
                // The node image reflects the connection result: 7 when Connected is true, 8 when
                // it is not. A failed connection also shows a blocking message dialog before
                // returning false.
                if (target.Connected)
                {
                    targetNode.Override.NodeAppearance.Image = 7;
                    return true;
                }
                else
                {
                    targetNode.Override.NodeAppearance.Image = 8;
                    AppMessageDialog.Show(this,
                        "Target cannot be connected\n\nHints:\n    **Target port not available.\n    **Target port already in use.",
                        "QSPR - Message Center", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.UIWarning);
                    return false;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Select test node from test tree view
        /// </summary>
        /// <param name="sInfo">SelectNodeInfo container</param>
        /// <returns></returns>
        public bool SelectTestNode(SelectNodeInfo sInfo)
        {
            try
            {
                BaseTest targetTest = null;
                // The lookup mode is chosen from the input. For example, with IsRealName false,
                // "TestA" has no dot and goes to FindTestFromTestName, while "Folder1.TestA"
                // contains one and goes to FindTestFromFullPath.
                if (sInfo.IsRealName)
                {
                    targetTest = Root.FindTestFromRealName(sInfo.TestName, sInfo.IsPartialName);
                }
                else if ((sInfo.TestName.IndexOf(".")) == -1)
                {
                    //The input is TestName (not full path)
                    targetTest = Root.FindTestFromTestName(sInfo.TestName, sInfo.IsPartialName);
                }
                else
                {
                    //The input is full path 
                    targetTest = Root.FindTestFromFullPath(sInfo.TestName, sInfo.IsPartialName);
                }

                if (targetTest != null)
                {
                    // The found test's Index string keys TestNodesColl, which maps back to the
                    // UltraTreeNode showing that test.
                    UltraTreeNode targetNode = (UltraTreeNode)TestNodesColl[targetTest.Index];
                    // Clearing first makes the found node the only selected node, so code that
                    // reads SelectedNodes[0] afterwards gets this test.
                    ultraTreeTTDView.SelectedNodes.Clear();
                    targetNode.Selected = true;
                    return true;
                }
            }
            catch
            {
            }

            // False covers three cases: no match, an exception such as a null TestName in the dot
            // check, and a failed cast or lookup in TestNodesColl.
            return false;
        }

        /// <summary>
        /// Delete the test from test tree view.  
        /// Note if there are more than one tests with the same name, this method will delete them all.
        /// </summary>
        /// <param name="testName">The name of the test to delete.</param>
        public bool DeleteTest(string testName)
        {
            try
            {
                // A null or empty name deletes nothing and returns false without touching the
                // current selection.
                if (!string.IsNullOrEmpty(testName))
                {
                    bool bTestFound = false;
                    // The search starts from the first top-level node, set as the only selection,
                    // so that SelectedNodes[0] holds a valid start node.
                    ultraTreeTTDView.SelectedNodes.Clear();
                    ultraTreeTTDView.Nodes[0].Selected = true;

                    // change "." to "\." as this is used in a regex
                    testName = GetRegexMatchString(testName);

                    UltraTreeNode startNode = ultraTreeTTDView.SelectedNodes[0];
                    // After each successful search the first selected node is read as the match.
                    // Each matching node is deleted, and the next search resumes from the deleted
                    // node's parent. The loop ends when SearchNodes finds no further match.
                    while (SearchNodes(startNode, testName, WorkspaceConfig.SearchOptions.TestName, false))
                    {
                        bTestFound = true;
                        startNode = ultraTreeTTDView.SelectedNodes[0];
                        if (startNode != null)
                        {
                            // The parent is captured before DeleteNode runs because the deleted
                            // node can no longer serve as a search start afterwards.
                            UltraTreeNode nextStartNode = startNode.Parent;
                            DeleteNode(null);
                            startNode = nextStartNode;
                        }
                    }

                    // True means at least one node matched the search; the return value does not
                    // count how many were removed.
                    return bTestFound;
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "DeleteTest failed, " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Create new folder in the test tree view
        /// </summary>
        /// <param name="folderInfo">Folder creation info container</param>
        /// <returns>the index of the new folder, null if no folder created.</returns>
        public string CreateFolder(CreateFolderInfo folderInfo)
        {
            // A null info object or an empty NewFolderName throws at once instead of returning
            // null, so callers must guard for exceptions as well as for a null result.
            if (folderInfo != null && !String.IsNullOrEmpty(folderInfo.NewFolderName))
            {
                // We have a destination node where we want to put the new folder
                if (!string.IsNullOrEmpty(folderInfo.DestinationName))
                {
                    // With IsTestIndex set, DestinationName is first used as a TestNodesColl key.
                    // If no node matches that key or the folder is not added, the code falls
                    // through to the name search below, which uses the same string as a test name.
                    if (folderInfo.IsTestIndex)
                    {
                        UltraTreeNode destTreeNode = (UltraTreeNode)TestNodesColl[folderInfo.DestinationName];
                        if (destTreeNode != null)
                        {
                            this.ultraTreeTTDView.SelectedNodes.Clear();
                            destTreeNode.Selected = true;
                            // A folder destination is expanded so the new child is shown. Any
                            // other destination forces Position.Last, whatever position the caller
                            // asked for.
                            if (destTreeNode.Tag is FolderTest)
                            {
                                // Set to expand new node when created.
                                destTreeNode.Expanded = true;
                            }
                            else
                            {
                                // If destination is not a folder, we append the node at the end.
                                folderInfo.InsertPosition = Position.Last;
                            }

                            // AddFolder works on the current selection and leaves the new folder
                            // selected, which is why the new node is read back from
                            // SelectedNodes[0].
                            if (this.AddFolder(folderInfo.InsertPosition))
                            {
                                UltraTreeNode newFolderTreeNode = this.ultraTreeTTDView.SelectedNodes[0];
                                if (newFolderTreeNode != null)
                                {
                                    newFolderTreeNode.Text = folderInfo.NewFolderName;
                                    // The label-edit handler is called directly with the new text,
                                    // so the rename is applied through the same path as a user
                                    // edit; EndEdit(true) then closes any edit mode.
                                    this.ultraTreeTTDView_AfterLabelEdit(this.ultraTreeTTDView, new NodeEventArgs(newFolderTreeNode));
                                    newFolderTreeNode.EndEdit(true);
                                    // The return value is the new folder test's Index string,
                                    // which callers can pass as a destination or test index in
                                    // later calls.
                                    return ((BaseTest)newFolderTreeNode.Tag).Index;
                                }
                            }
                        }
                    }


                    this.ultraTreeTTDView.SelectedNodes.Clear();
                    this.ultraTreeTTDView.Nodes[0].Selected = true;

                    //Change "." to "\." as this is used in a regex.
                    string newTestName = GetRegexMatchString(folderInfo.DestinationName);
                    UltraTreeNode startNode = this.ultraTreeTTDView.SelectedNodes[0];
                    bool bTargetNodeFound = false;
                    // Every test-name match is tried in turn, but only matches whose Tag is a
                    // FolderTest take the new folder. The first folder where AddFolder succeeds
                    // and leaves a selected node ends the method.
                    while (this.SearchNodes(startNode, newTestName, WorkspaceConfig.SearchOptions.TestName, false))
                    {
                        startNode = this.ultraTreeTTDView.SelectedNodes[0];
                        if (startNode != null && startNode.Tag is FolderTest)
                        {
                            bTargetNodeFound = true;
                            startNode.Expanded = true;

                            if (this.AddFolder(folderInfo.InsertPosition))
                            {
                                UltraTreeNode newFolderTreeNode = this.ultraTreeTTDView.SelectedNodes[0];
                                if (newFolderTreeNode != null)
                                {
                                    newFolderTreeNode.Text = folderInfo.NewFolderName;
                                    this.ultraTreeTTDView_AfterLabelEdit(this.ultraTreeTTDView, new NodeEventArgs(newFolderTreeNode));
                                    newFolderTreeNode.EndEdit(true);
                                    return ((BaseTest)newFolderTreeNode.Tag).Index;
                                }
                            }
                        }
                    }

                    // The exception is raised only when no match was a folder. A folder that was
                    // found but where AddFolder failed ends in a null return instead.
                    if (!bTargetNodeFound)
                    {
                        throw new Exception(folderInfo.DestinationName + " folder can't be found in the test tree.");
                    }
                }
                else
                {
                    // With no destination, the new folder goes relative to whatever node is
                    // selected. The code assumes a selection exists: an empty selection has no
                    // node at index 0.
                    UltraTreeNode newFolderTreeNode = this.ultraTreeTTDView.SelectedNodes[0];
                    newFolderTreeNode.Expanded = true;

                    if (this.AddFolder(folderInfo.InsertPosition))
                    {
                        newFolderTreeNode = this.ultraTreeTTDView.SelectedNodes[0];
                        if (newFolderTreeNode != null)
                        {
                            newFolderTreeNode.Text = folderInfo.NewFolderName;
                            this.ultraTreeTTDView_AfterLabelEdit(this.ultraTreeTTDView, new NodeEventArgs(newFolderTreeNode));
                            newFolderTreeNode.EndEdit(true);
                            return ((BaseTest)newFolderTreeNode.Tag).Index;
                        }
                    }
                }
            }
            else
            {
                throw new Exception("FolderName or folderInfo object is not valid.");
            }

            return null;
        }

        /// <summary>
        /// Add new test to test tree view
        /// </summary>
        /// <param name="newTestInfo">Test creation info container</param>
        /// <returns>the index of the new test created, null if no test created.</returns>
        public string AddTest(AddTestInfo newTestInfo)
        {
            // realName must be non-empty and destinationIndex non-null, but newTestName only has
            // to be non-null. An empty newTestName keeps the registry node's own text.
            if (!string.IsNullOrEmpty(newTestInfo.realName) && newTestInfo.newTestName != null && newTestInfo.destinationIndex != null)
            {
                UltraTreeNode destTreeNode = (UltraTreeNode)TestNodesColl[newTestInfo.destinationIndex];
                // The root node is rejected as a destination, and an unknown destinationIndex also
                // lands in this else branch and throws.
                if (destTreeNode != null && !(destTreeNode.Tag is RootTest))
                {
                    if (destTreeNode.Tag is FolderTest)
                    {
                        // For a folder destination, Last and NextSibling leave the folder
                        // collapsed, and any other position expands it so the new test is shown
                        // inside.
                        if (newTestInfo.position == Position.Last || newTestInfo.position == Position.NextSibling)
                        {
                            // Collapse the folder.
                            destTreeNode.Expanded = false;
                        }
                        else
                        {
                            // Expand the folder.
                            destTreeNode.Expanded = true;
                        }
                    }
                    else
                    {
                        // Destination is actually a test, so inserting after the test only.
                        // Not possible to insert before a test.
                        if (newTestInfo.position != Position.NextSibling)
                        {
                            // A plain test as destination can only take NextSibling; every other
                            // requested position becomes Last.
                            newTestInfo.position = Position.Last;
                        }
                    }

                    UltraTreeNode registryNode = null;
                    UltraTreeNode containerNode = null;
                    // The registry lookup returns a clone of the matching registry node plus its
                    // container node, so the registry tree keeps its own copy.
                    if (this.GetRegistryTestNode(newTestInfo.realName, out registryNode, out containerNode))
                    {
                        if (registryNode.Tag is RALNOZA.QTMApplication.Registry.QTMTest)
                        {
                            RALNOZA.QTMApplication.Registry.QTMTestContainer testCont = (RALNOZA.QTMApplication.Registry.QTMTestContainer)containerNode.Tag;

                            // A container that is not yet loaded is loaded before the clone is
                            // inserted. LoadContainer runs only when the cloned node is a QTMTest.
                            if (!testCont.Loaded)
                            {
                                LoadContainer(containerNode, false);
                            }
                        }

                        // We are adding node from the registry. We have to set
                        // this so the registry tree node is not disposed. And we also
                        // use this flag variable for the update tree writting methods.
                        bDragFromRegistry = true;

                        // AddNewNode inserts the clone relative to destTreeNode. If it returns
                        // false, the method falls through and returns null without raising the
                        // change flags.
                        if (this.AddNewNode(destTreeNode, registryNode, newTestInfo.position, false))
                        {
                            if (newTestInfo.newTestName != "")
                            {
                                registryNode.Text = newTestInfo.newTestName;
                                // The rename goes through the label-edit handler, like a user
                                // edit, so whatever that handler applies to renamed tests also
                                // applies here.
                                this.ultraTreeTTDView_AfterLabelEdit(this.ultraTreeTTDView, new NodeEventArgs(registryNode));
                            }
                            // The node list is refreshed before the selection is reset and
                            // ResetTestTree runs on the inserted node, which is then the only
                            // selected node.
                            RefreshTreeViewList(ultraTreeTTDView.Nodes);
                            this.ultraTreeTTDView.SelectedNodes.Clear();

                            this.TreeChanged = true;
                            this.TreeChangedDataCollection = true;

                            ResetTestTree(registryNode);
                            registryNode.Selected = true;

                            // Highlight the test description.
                            registryNode.Override.NodeAppearance.ForeColor = Color.Black;
                            // The result is the Index of the test carried by the inserted node,
                            // which identifies it in TestNodesColl from now on.
                            return ((BaseTest)registryNode.Tag).Index;
                        }
                    }
                    else
                    {
                        throw new Exception(newTestInfo.realName + " node can't be found in the test registry tree.");
                    }
                }
                else
                {
                    throw new Exception("A valid test node was not selected. Valid nodes are tests or folders, excluding the root node.");
                }
            }
            else
            {
                throw new Exception("RealName, TestName, and/or DestinationIndex object(s) are not valid.");
            }

            return null;
        }

        /// <summary>
        /// Get registry test node from input element
        /// </summary>
        /// <param name="realName">Real name of target test node</param>
        /// <param name="testRegistryNode">Test registy node of target test node</param>
        /// <param name="containerNode">Container node in which target test is in</param>
        /// <returns></returns>
        public bool GetRegistryTestNode(string realName, out UltraTreeNode testRegistryNode, out UltraTreeNode containerNode)
        {
            bool bTestFound = false;
            testRegistryNode = null;
            containerNode = null;

            // The search covers only targets directly under the first registry root node. Under
            // each target, every container node is searched in depth, and the first match across
            // all of them wins.
            if (ultraTreeRegistry.Nodes.Count > 0)
            {

                UltraTreeNode startNode = ultraTreeRegistry.Nodes[0];

                foreach (UltraTreeNode node in startNode.Nodes)
                {
                    if (node.Tag is RALNOZA.QTMApplication.Registry.QTMTarget)
                    {
                        foreach (UltraTreeNode containerNodeItr in node.Nodes)
                        {
                            UltraTreeNode testReg = null;
                            if (GetMatchingTestNode(realName, containerNodeItr, out testReg))
                            {
                                containerNode = containerNodeItr;
                                // A clone of the match is returned, not the node itself, so
                                // inserting it into the test tree leaves the registry tree
                                // unchanged.
                                testRegistryNode = (UltraTreeNode)testReg.Clone();
                                return true;
                            }
                        }
                    }
                }
            }

            // Reached only when nothing matched or the registry tree is empty; both out values are
            // then null.
            return bTestFound;
        }

        /// <summary>
        /// Get matching test node from input name
        /// </summary>
        /// <param name="name">Name of test node being searched</param>
        /// <param name="currentNode">Current node being looked at</param>
        /// <param name="matchingNode">Matching node output</param>
        /// <returns></returns>
        private bool GetMatchingTestNode(string name, UltraTreeNode currentNode, out UltraTreeNode matchingNode)
        {
            matchingNode = null;
            // A depth-first walk in child order. Test nodes are compared by exact, case-sensitive
            // Text. Other nodes with children are walked into, while children under a test node
            // are never searched.
            foreach (UltraTreeNode childNode in currentNode.Nodes)
            {
                if (childNode.Tag is RALNOZA.QTMApplication.Registry.QTMTest)
                {
                    if (childNode.Text == name)
                    {
                        matchingNode = childNode;
                        return true;
                    }
                }
                else if (childNode.HasNodes)
                {
                    if (GetMatchingTestNode(name, childNode, out matchingNode))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A helper method to add given condition to the given test node.
        /// </summary>
        private bool AddConditionToTestNode(CreateConditionInfo conditionInfo, RALNOZA.QTMApplication.TestConditions.BaseCondition condition)
        {
            bool bSuccess = false;
            try
            {
                // Needs a non-empty test tree and a testIndex. Failing either check, or hitting
                // the root or an unknown index, gives false without an exception.
                if (this.ultraTreeTTDView.Nodes.Count > 0 && !string.IsNullOrEmpty(conditionInfo.testIndex))
                {
                    UltraTreeNode destTreeNode = (UltraTreeNode)TestNodesColl[conditionInfo.testIndex];
                    if (destTreeNode != null && !(destTreeNode.Tag is RootTest))
                    {
                        BaseTest destBaseTest = (BaseTest)destTreeNode.Tag;
                        // Folders accept only pre-conditions; a post-condition aimed at a folder
                        // skips all work and returns false.
                        if (!(destTreeNode.Tag is FolderTest) || conditionInfo.conditionType == TestConditionType.PreCondition)
                        {
                            if (conditionInfo.conditionType == TestConditionType.PreCondition)
                            {
                                // The caller's BaseCondition is copied into a new pre-condition
                                // object, so the stored condition is independent of the one the
                                // Create methods built.
                                RALNOZA.CompareTestTree.TestPreCondition preCondition = new RALNOZA.CompareTestTree.TestPreCondition();
                                condition.Copy(preCondition);
                                // The pre-condition's TestIndex comes from conditionInfo.testName,
                                // resolved with an empty second argument. This is the test the
                                // condition refers to, which can differ from the test receiving
                                // it.
                                preCondition.TestIndex = GetIndexFromTestName(conditionInfo.testName,"");
                                if (preCondition.IsValid)
                                {
                                    // A missing manager is created disabled, so new conditions
                                    // take no effect until SetCondition or SetConditionActive
                                    // enables them.
                                    if (destBaseTest.Properties.PreCondition == null)
                                    {
                                        destBaseTest.Properties.PreCondition = new RALNOZA.QTMApplication.TestConditions.ConditionMgr();
                                        destBaseTest.Properties.PreCondition.Enabled = false;
                                    }
                                    // For parameter conditions, the referenced test must have the
                                    // named parameter. The manager is created before this check,
                                    // so a rejected condition can still leave an empty, disabled
                                    // manager behind.
                                    if (preCondition.TestConditionType == RALNOZA.QTMApplication.TestConditions.ConditionType.TestParameters)
                                    {
                                        UltraTreeNode otherDestTreeNode = (UltraTreeNode)TestNodesColl[preCondition.TestIndex];
                                        if (otherDestTreeNode != null && otherDestTreeNode.Tag is BaseTest &&
                                            !((BaseTest)otherDestTreeNode.Tag).Properties.Parameters.HasParameter(preCondition.ParameterName))
                                        {
                                            return false;
                                        }
                                    }
                                    destBaseTest.Properties.PreCondition.AddCondition(preCondition);
                                    bSuccess = true;
                                }
                            }
                            else
                            {
                                RALNOZA.CompareTestTree.TestPostCondition postCondition = new RALNOZA.CompareTestTree.TestPostCondition();
                                condition.Copy(postCondition);

                                // For post-conditions on a parameter value, the parameter must
                                // exist on the receiving test itself and be an output; an input
                                // parameter of the same name does not count.
                                if (conditionInfo.conditionBasedOn == ConditionBasedOn.TestParameterValue)
                                {
                                    bool bOutputParamFound = false;

                                    foreach (ParameterCls prm in destBaseTest.Properties.Parameters)
                                    {
                                        if (prm.Name == conditionInfo.paramName && prm.IsOutput)
                                        {
                                            bOutputParamFound = true;
                                            break;
                                        }
                                    }

                                    if (!bOutputParamFound)
                                    {
                                        TraceMessage.Write(this.ToString(), "CreateCondition failed, " + destBaseTest.Properties.TestName + " has no such output parameter: " + conditionInfo.paramName, TraceMessageType.Error);
                                        return false;
                                    }
                                }

                                // A post-condition that fails IsValid is not added and gives false
                                // without a trace message. The output-parameter case above is the
                                // only one traced.
                                if (postCondition.IsValid)
                                {
                                    if (destBaseTest.Properties.PostCondition == null)
                                    {
                                        destBaseTest.Properties.PostCondition = new RALNOZA.QTMApplication.TestConditions.ConditionMgr();
                                        destBaseTest.Properties.PostCondition.Enabled = false;
                                    }
                                    destBaseTest.Properties.PostCondition.AddCondition(postCondition);
                                    bSuccess = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are traced under the CreateCondition label and then thrown again, so
                // callers see both a trace entry and the exception.
                TraceMessage.Write(this.ToString(), "CreateCondition failed, " + ex.Message, TraceMessageType.Exception);
                throw ex;
            }

            return bSuccess;
        }

        /// <summary>
        /// Create new Pre/Post Condition based on each test parameter
        /// </summary>
        /// <param name="conditionInfo">Test condition info container</param>
        /// <returns></returns>
        public bool CreateConditionOnTestParam(CreateConditionInfo conditionInfo)
        {
            RALNOZA.QTMApplication.TestConditions.BaseCondition condition = new RALNOZA.QTMApplication.TestConditions.BaseCondition();
            condition.Name = conditionInfo.conditionName;
            condition.TestConditionType = RALNOZA.QTMApplication.TestConditions.ConditionType.TestParameters;

            condition.ParameterName = conditionInfo.paramName;
            // conditionSign is cast straight to the internal sign enum, which relies on the two
            // enums using matching underlying values.
            condition.ParameterSign = (TestConditions.ConditionSign)conditionInfo.conditionSign;

            // Constant stores the value as the comparison value, and GlobalVariable stores it as a
            // variable name. LowerLimit and UpperLimit ignore value entirely. Any other valueType
            // sets no compare type and still goes on to add the condition.
            switch (conditionInfo.valueType)
            {
                case ConditionValueType.Constant:
                    condition.CompareToType = RALNOZA.QTMApplication.TestConditions.CompareType.Constant;
                    condition.ParameterValue = conditionInfo.value;
                    break;

                case ConditionValueType.GlobalVariable:
                    condition.CompareToType = RALNOZA.QTMApplication.TestConditions.CompareType.GlobalVariable;
                    condition.GVToCompareName = conditionInfo.value;
                    break;

                case ConditionValueType.LowerLimit:
                    condition.CompareToType = RALNOZA.QTMApplication.TestConditions.CompareType.LowerLimit;
                    break;

                case ConditionValueType.UpperLimit:
                    condition.CompareToType = RALNOZA.QTMApplication.TestConditions.CompareType.UpperLimit;
                    break;
            }

            return AddConditionToTestNode(conditionInfo, condition);
        }

        /// <summary>
        /// Create new Pre/Post Condition based on test result (Pass/Fail) condition
        /// </summary>
        /// <param name="conditionInfo">Test condition info container</param>
        /// <returns></returns>
        public bool CreateConditionOnTestResult(CreateConditionInfo conditionInfo)
        {
            RALNOZA.QTMApplication.TestConditions.BaseCondition condition = new RALNOZA.QTMApplication.TestConditions.BaseCondition();
            condition.Name = conditionInfo.conditionName;
            condition.TestConditionType = RALNOZA.QTMApplication.TestConditions.ConditionType.TestResult;

            // Only Passed maps to a passed result; any other testResult value, not just a failed
            // one, becomes TestResult.Failed.
            if (conditionInfo.testResult == TestResultCondition.Passed)
            {
                condition.Result = RALNOZA.QTMInterface.TestResult.Passed;
            }
            else
            {
                condition.Result = RALNOZA.QTMInterface.TestResult.Failed;
            }

            return AddConditionToTestNode(conditionInfo, condition);
        }

        /// <summary>
        /// Create new Pre/Post Condition based on each test parameter
        /// </summary>
        /// <param name="conditionInfo">Test condition info container</param>
        /// <returns></returns>
        public bool CreateConditionOnGlobal(CreateConditionInfo conditionInfo)
        {
            RALNOZA.QTMApplication.TestConditions.BaseCondition condition = new RALNOZA.QTMApplication.TestConditions.BaseCondition();
            condition.Name = conditionInfo.conditionName;
            condition.TestConditionType = RALNOZA.QTMApplication.TestConditions.ConditionType.GlobalVariables;

            condition.GlobalVariableName = conditionInfo.globalVarName;
            condition.ParameterSign = (TestConditions.ConditionSign)conditionInfo.conditionSign;

            // Global conditions accept only Constant or GlobalVariable comparisons. LowerLimit,
            // UpperLimit or any other type returns false before anything is added to the test.
            switch (conditionInfo.valueType)
            {
                case ConditionValueType.Constant:
                    condition.CompareToType = RALNOZA.QTMApplication.TestConditions.CompareType.Constant;
                    condition.GlobalVariableValue = conditionInfo.value;
                    break;

                case ConditionValueType.GlobalVariable:
                    condition.CompareToType = RALNOZA.QTMApplication.TestConditions.CompareType.GlobalVariable;
                    condition.GVToCompareName = conditionInfo.value;
                    break;

                default:
                    return false;
            }

            return AddConditionToTestNode(conditionInfo, condition);
        }

        /// <summary>
        /// Set the active pre/post condition's properties
        /// </summary>
        /// <param name="conditionInfo">Test condition info container</param>
        /// <returns></returns>
        public bool SetCondition(SetConditionInfo conditionInfo)
        {
            bool bSuccess = false;

            try
            {
                if (this.ultraTreeTTDView.Nodes.Count > 0 && !string.IsNullOrEmpty(conditionInfo.testIndex))
                {
                    UltraTreeNode destTreeNode = (UltraTreeNode)TestNodesColl[conditionInfo.testIndex];
                    if (destTreeNode != null && !(destTreeNode.Tag is RootTest))
                    {
                        BaseTest destBaseTest = (BaseTest)destTreeNode.Tag;
                        if (!(destTreeNode.Tag is FolderTest) || conditionInfo.conditionType == TestConditionType.PreCondition)
                        {
                            if (conditionInfo.conditionType == TestConditionType.PreCondition)
                            {
                                // The expression can only be set once at least one condition
                                // exists. A test with no pre-conditions gets a traced error and a
                                // false result.
                                if (destBaseTest.Properties.PreCondition != null &&
                                    destBaseTest.Properties.PreCondition.Conditions.Count > 0)
                                {
                                    destBaseTest.Properties.PreCondition.Enabled = true;
                                    // formula becomes the manager's expression unchanged, and
                                    // enabling it here means conditions added earlier in the
                                    // disabled state now take effect.
                                    destBaseTest.Properties.PreCondition.Expression = conditionInfo.formula;
                                    // Pre-conditions store RunWhenConditionMet as NegateResult
                                    // unchanged, while the post-condition branch below stores its
                                    // inverse.
                                    destBaseTest.Properties.PreCondition.NegateResult = conditionInfo.RunWhenConditionMet;

                                    // Refresh, clear the selection, raise both change flags, reset
                                    // the tree at this node, then reselect it. The same sequence
                                    // follows every successful change in this method and in
                                    // SetConditionActive.
                                    this.RefreshTreeViewList(this.ultraTreeTTDView.Nodes);
                                    this.ultraTreeTTDView.SelectedNodes.Clear();

                                    this.TreeChanged = true;
                                    this.TreeChangedDataCollection = true;

                                    ResetTestTree(destTreeNode);
                                    destTreeNode.Selected = true;

                                    bSuccess = true;
                                }
                                else
                                {
                                    TraceMessage.Write(this.ToString(), "SetCondition failed, no pre-conditions exist for test " + conditionInfo.testIndex, TraceMessageType.Error);
                                }
                            }
                            else
                            {
                                if (destBaseTest.Properties.PostCondition != null &&
                                    destBaseTest.Properties.PostCondition.Conditions.Count > 0)
                                {
                                    destBaseTest.Properties.PostCondition.Enabled = true;
                                    destBaseTest.Properties.PostCondition.Expression = conditionInfo.formula;
                                    // The action is converted by enum name, so each
                                    // PostConditionAction name must also exist in
                                    // PostConditionActions; a name with no match makes Enum.Parse
                                    // throw, and that exception is traced and rethrown.
                                    destBaseTest.Properties.PostCondition.Action = (PostConditionActions)Enum.Parse(typeof(PostConditionActions), conditionInfo.action.ToString());
                                    destBaseTest.Properties.PostCondition.NegateResult = !conditionInfo.RunWhenConditionMet;
                                    if (conditionInfo.action == PostConditionAction.Branch)
                                    {
                                        // The branch target is resolved by name with the current
                                        // test's index as the second argument. An empty result
                                        // throws, and the error text names two causes: a name not
                                        // in the tree, or a test placed before the one holding the
                                        // condition.
                                        string destBranchTestIndex = GetIndexFromTestName(conditionInfo.branchToTestName, conditionInfo.testIndex);
                                        if (string.IsNullOrEmpty(destBranchTestIndex))
                                        {
                                            throw new Exception("TestName to branch to is not valid, for Branch action.\nEither the testName doesn't exist in the tree, or the test comes before the node containing the condition.");
                                        }
                                        destBaseTest.Properties.PostCondition.BranchTestIndex = destBranchTestIndex;
                                    }
                                    this.RefreshTreeViewList(this.ultraTreeTTDView.Nodes);
                                    this.ultraTreeTTDView.SelectedNodes.Clear();

                                    this.TreeChanged = true;
                                    this.TreeChangedDataCollection = true;

                                    ResetTestTree(destTreeNode);
                                    destTreeNode.Selected = true;

                                    bSuccess = true;
                                }
                                else
                                {
                                    TraceMessage.Write(this.ToString(), "SetCondition failed, no post-conditions exist for test " + conditionInfo.testIndex, TraceMessageType.Error);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "SetCondition failed, " + ex.Message, TraceMessageType.Exception);
                throw ex;
            }

            return bSuccess;
        }

        /// <summary>
        /// Set a given pre/post condition active.
        /// </summary>
        /// <param name="conditionInfo">Test condition info container</param>
        /// <returns></returns>
        public bool SetConditionActive(SetConditionInfo conditionInfo)
        {
            bool bSuccess = false;
            try
            {
                // Applies the same tree, index, root and folder checks as SetCondition. Unlike
                // SetCondition, it returns false without a trace message when no conditions exist
                // yet.
                if (this.ultraTreeTTDView.Nodes.Count > 0 && !string.IsNullOrEmpty(conditionInfo.testIndex))
                {
                    UltraTreeNode destTreeNode = (UltraTreeNode)TestNodesColl[conditionInfo.testIndex];
                    if (destTreeNode != null && !(destTreeNode.Tag is RootTest))
                    {
                        BaseTest destBaseTest = (BaseTest)destTreeNode.Tag;
                        if (!(destTreeNode.Tag is FolderTest) || conditionInfo.conditionType == TestConditionType.PreCondition)
                        {
                            if (conditionInfo.conditionType == TestConditionType.PreCondition)
                            {
                                if (destBaseTest.Properties.PreCondition != null &&
                                    destBaseTest.Properties.PreCondition.Conditions.Count > 0)
                                {
                                    // Only the Enabled flag is changed; the expression, negation
                                    // and action set earlier by SetCondition stay as they were.
                                    destBaseTest.Properties.PreCondition.Enabled = conditionInfo.conditionActive;

                                    this.RefreshTreeViewList(this.ultraTreeTTDView.Nodes);
                                    this.ultraTreeTTDView.SelectedNodes.Clear();

                                    this.TreeChanged = true;
                                    this.TreeChangedDataCollection = true;

                                    ResetTestTree(destTreeNode);
                                    destTreeNode.Selected = true;

                                    bSuccess = true;
                                }
                            }
                            else
                            {
                                if (destBaseTest.Properties.PostCondition != null &&
                                    destBaseTest.Properties.PostCondition.Conditions.Count > 0)
                                {
                                    // A false conditionActive disables the post-condition manager
                                    // without removing its conditions, so setting it true again
                                    // restores the earlier behaviour.
                                    destBaseTest.Properties.PostCondition.Enabled = conditionInfo.conditionActive;

                                    this.RefreshTreeViewList(this.ultraTreeTTDView.Nodes);
                                    this.ultraTreeTTDView.SelectedNodes.Clear();

                                    this.TreeChanged = true;
                                    this.TreeChangedDataCollection = true;

                                    ResetTestTree(destTreeNode);
                                    destTreeNode.Selected = true;

                                    bSuccess = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "SetConditionActive failed, " + ex.Message, TraceMessageType.Exception);
                throw ex;
            }

            return bSuccess;
        }
    }
}
