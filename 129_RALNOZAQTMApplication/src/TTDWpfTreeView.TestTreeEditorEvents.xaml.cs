/*
 * Builds and edits the test tree shown in a WPF TreeView, and reacts to the events around it.
 * InitTestTree discards the old tree, creates a root with a "StartUp" folder through AddNewNode,
 * and wires the selection manager and the tree editor to the handlers below. The cut and copy
 * handlers fill CopiedNodes with clones and strip loop links from them. BeforeTestCut hands the
 * loop links it collects to AfterTestCut through dListGlobal, so the two must run in that order.
 * Selection changes choose a parameter view plug-in by matching the test name. Access-level
 * changes, workspace config and target messages update the views.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QSPR;
using RALNOZA.QSPR.Utils;
using RALNOZA.QsprShared;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QsprShared.Properties;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprTestObjects;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QTMApplications.PlugInMessage;
using RALNOZA.QTMGlobalDefinations;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMTargetHelper;
using Forms = System.Windows.Forms;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using TreeView = System.Windows.Controls.TreeView;

#endregion
namespace RALNOZA.QTMApplication
{
    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
    {
        #region public Init methods
        /// <summary>
        /// Initialize the test tree.
        /// </summary>
        /// 
        public void InitTestTree()
        {
            TraceMessage.Write(ToString(), "InitTestTree", TraceMessageType.Debug);

            try
            {
                // Set first so the checkbox handlers ignore the check-state changes made while the
                // tree is rebuilt. The finally block clears it even if a step below throws.
                bLoadingTree = true;

                if (Root != null)
                {
                    // Detaches the handler from the root about to be replaced, so the discarded
                    // root does not keep it attached.
                    Root.RootProperties.OnTreeTypeChanged -= RootProperties_OnTreeTypeChanged;
                }

                TreeDisplayName = "";

                Tests.Clear();

                //create the RootTestNode
                Root = new RootTest(ROOT);
                // The new root starts checked and expanded, so the folder added below is shown at
                // once.
                Root.Properties.CheckStateTest = Forms.CheckState.Checked;
                Root.Properties.Expanded = true;

                Root.ConfigureNodeImage(ROOT_IMAGE_URI, ROOT_IMAGE_URI);

                // We need to keep track of the Scheduler count becuase the user could change the "Scheduler Count"
                // in "Edit | Configure".
                Root.Scheduler = _scheduler;

                // Registers the root in the index lookup, keyed by its Index, before any child is
                // added.
                TestNodesColl.Add(Root.Index, Root);

                Tests.Add(Root);

                // A new selection manager is built for each new root. It must exist before
                // SelectTest is called further down.
                this.TestTreeSelectionManager = new TestTreeSelectionManager(this.Root, testTreeView);

                this.TestTreeSelectionManager.FirstSelectedTestChanged += new RoutedPropertyChangedEventHandler<BaseTest>(TestTreeSelectionManager_FirstSelectedTestChanged);

                // A fresh editor is created on every init, and all six editor events are wired to
                // the handlers in this file.
                this.TestTreeEditor = new TestTreeEditor(testTreeView);
                this.TestTreeEditor.BeforeTestNameEdit += TestTreeEditor_BeforeTestNameEdit;
                this.TestTreeEditor.AfterTestNameEdit += TestTreeEditor_AfterTestNameEdit;
                this.TestTreeEditor.BeforeTestCut += TestTreeEditor_BeforeTestCut;
                this.TestTreeEditor.AfterTestCut += TestTreeEditor_AfterTestCut;
                this.TestTreeEditor.BeforeTestCopy += TestTreeEditor_BeforeTestCopy;
                this.TestTreeEditor.AfterTestCopy += TestTreeEditor_AfterTestCopy;

                //create a folder node & add it to the Root Node
                FolderTest testFolder = new FolderTest("StartUp");
                testFolder.Properties.CheckStateTest = Forms.CheckState.Checked;
                testFolder.Properties.Expanded = true;
                testFolder.ConfigureNodeImage(FOLDER_IMAGE_URI, FOLDER_EXPANDED_IMAGE_URI);

                //add the node to the root 
                if (!AddNewNode(Root, testFolder, Position.FirstChild))
                {
                    // A failure here only shows a message. The rest of the initialization still
                    // runs.
                    AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", Forms.MessageBoxButtons.OK,
                        Forms.MessageBoxIcon.Error, Forms.DialogResult.OK, MessageDialogType.Error);
                }

                TestNodesColl.Clear();

                XmlTreeName = "";
                // A fresh tree starts unmodified, with no file name and an empty clipboard.
                TreeChanged = false;

                CopiedNodes = null;

                // Selects the root so the property view and the selection manager start from the
                // top node.
                this.TestTreeSelectionManager.SelectTest(this.Root, false, false);

                ttdPropView.CurrentNode = Root;

                ttdParameterView.Parameters = null;

                TTInfo = new TestTreeInfo();

                //initialize a few static variables
                GlobalStatus.StopOnFirstTestFailure = false;
                GlobalStatus.PauseOnTestFailure = false;

                // When the workspace config asks for it, the global variable table is replaced
                // with an empty Hashtable on every new tree.
                if (_scheduler.QTMData.WConfig.ResetGlobalVariables)
                {
                    QTMGlobalVariable.GVariables = new Hashtable();
                    _scheduler.QTMData.WConfig.SearchString = _scheduler.QTMData.WConfig.SearchString;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so callers cannot tell that the init failed.
                TraceMessage.Write(ToString(), "InitTestTree " + ex.Message, TraceMessageType.Error);
            }
            finally
            {
                bLoadingTree = false;
            }
        }
        #endregion

        #region Test tree editor events
        /// <summary>
        /// Keeps clones of the copied tests as the clipboard, so later edits to the originals do
        /// not change what gets pasted.
        /// </summary>
        private void TestTreeEditor_AfterTestCopy(object sender, TestTreeNodeEventArgs e)
        {
            TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterCopy", TraceMessageType.Debug);

            try
            {
                ArrayList copiedTests = new ArrayList();
                foreach (BaseTest test in e.Tests)
                {
                    copiedTests.Add(test.Clone());
                }
                CopiedNodes = copiedTests;

                ArrayList loopParentList = new ArrayList();
                // Each clipboard entry is cloned again and detached from its parent, so
                // CreateLoopParentList walks it on its own. That second clone is then thrown away.
                foreach (BaseTest copiedTest in CopiedNodes)
                {
                    BaseTest clonedTest = copiedTest.Clone();
                    clonedTest.Parent = null;
                    clonedTest.CreateLoopParentList(loopParentList);
                }

                // Every collected link is removed from every clipboard clone by its ParentIndex.
                // For example, two links and three copied tests give six RemoveLoopLinkTest calls.
                if (loopParentList.Count > 0)
                {
                    foreach (DeletedLink link in loopParentList)
                    {
                        foreach (BaseTest copiedTest in CopiedNodes)
                        {
                            copiedTest.RemoveLoopLinkTest(link.ParentIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterCopy " + ex.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Left empty, so a copy is never cancelled.
        /// </summary>
        private void TestTreeEditor_BeforeTestCopy(object sender, TestTreeNodeEventArgs e)
        {
        }

        /// <summary>
        /// Moves clones of the cut tests to the clipboard, then repairs check states and loop links
        /// in the remaining tree.
        /// </summary>
        private void TestTreeEditor_AfterTestCut(object sender, TestTreeNodeEventArgs e)
        {
            TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterCut", TraceMessageType.Debug);

            try
            {
                // Starts as a throwaway folder. If e.Tests is empty it stays that way, and the
                // steps below act on it.
                FolderTest parentFolder = new FolderTest();
                ArrayList cutTests = new ArrayList();
                foreach (BaseTest test in e.Tests)
                {
                    // Cut tests are dropped from the selection so the manager no longer holds
                    // nodes that have left the tree.
                    if (this.TestTreeSelectionManager.SelectedTests.Contains(test))
                    {
                        this.TestTreeSelectionManager.SelectedTests.Remove(test);
                    }
                    cutTests.Add(test.Clone());
                    // After the loop this holds the parent of the last cut test. Only that
                    // parent's check state is recomputed.
                    parentFolder = test.Parent;
                }
                CopiedNodes = cutTests;

                // The parent's check state is recomputed from its first remaining child. A folder
                // left empty is unchecked.
                if (parentFolder.TestList.Count > 0)
                {
                    UpdateCheckState(parentFolder.TestList[0]);
                }
                else
                {
                    parentFolder.Properties.CheckStateTest = Forms.CheckState.Unchecked;
                }

                RefreshTreeViewList(parentFolder.TestList.ToList());
                // Uses the links that BeforeTestCut stored in dListGlobal. The list is then
                // replaced, so the next cut does not use them again.
                RemoveLoopTests(dListGlobal);
                RemoveLoopLinkTest(CopiedNodes);
                dListGlobal = new ArrayList();
                // Refreshes the whole tree and resets it from the root after the loop links have
                // been removed.
                RefreshTreeViewList(Root.TestList.ToList());
                ResetTestTree(Root);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterCut " + ex.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Warns the user before cutting tests that take part in loop conditions, and lets them
        /// cancel the cut.
        /// </summary>
        private void TestTreeEditor_BeforeTestCut(object sender, TestTreeNodeEventArgs e)
        {
            TraceMessage.Write(ToString(), "Test Tree Before Node Cut", TraceMessageType.Debug);

            try
            {
                ArrayList deletedLinks = new ArrayList();
                // Walks the current selection, not e.Tests. Each selected test is cloned and
                // detached before its loop links are collected.
                foreach (BaseTest selectedTest in this.TestTreeSelectionManager.SelectedTests)
                {
                    BaseTest clonedTest = selectedTest.Clone();
                    clonedTest.Parent = null;
                    clonedTest.CreateLoopParentList(deletedLinks);
                }

                if (deletedLinks.Count > 0)
                {
                    string testPaths = "";
                    foreach (DeletedLink link in deletedLinks)
                    {
                        // Builds a list of the tree paths of the affected child tests, one per
                        // line, by looking up each link's ChildIndex.
                        testPaths = testPaths + "\n" + TestNodesColl[link.ChildIndex].UltraTreeNodePath;
                    }

                    Forms.DialogResult result = AppMessageDialog.Show("Following Tests will be deleted from the Loop Conditions: " + testPaths + "\nDo you want to continue..",
                        "Loop Tests Deletion", Forms.MessageBoxButtons.OKCancel, Forms.MessageBoxIcon.Exclamation,
                        Forms.DialogResult.OK, MessageDialogType.Warning);
                    // On Cancel the tree is refreshed and the edit is cancelled.
                    if (result == Forms.DialogResult.Cancel)
                    {
                        RefreshTreeViewList(Root.TestList.ToList());
                        e.Cancel = true;
                    }
                }

                // Stored even when the cut was cancelled. AfterTestCut reads this list.
                dListGlobal = deletedLinks;
            }
            catch (Exception ex)
            {
                // If this handler throws, the cut goes ahead, because Cancel was never set.
                TraceMessage.Write(ToString(), "Test Tree Before Node Cut " + ex.Message, TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Only the first test in the event is handled. Three separate flags mark the tree as
        /// changed before the loop views are given the new name.
        /// </summary>
        private void TestTreeEditor_AfterTestNameEdit(object sender, TestTreeNodeEventArgs e)
        {
            if (e.Tests.Count > 0)
            {
                BaseTest editedTest = e.Tests[0];
                TreeChangedDataCollection = true;
                GlobalStatus.RegistrationStatus.TreeChanged = true;
                TreeChanged = true;
                // Updates loop entries that refer to the renamed test, then shows the test in the
                // property view.
                UpdateLoopsTestName(editedTest);
                ttdPropView.CurrentNode = editedTest;
            }
        }

        /// <summary>
        /// Renaming is refused in four cases: a test run is in progress, the node is an active
        /// link, the user is not a technician, or the node is a TestCaseTest.
        /// </summary>
        private void TestTreeEditor_BeforeTestNameEdit(object sender, TestTreeNodeEventArgs e)
        {
            if (e.Tests.Count > 0)
            {
                BaseTest editedTest = e.Tests[0];
                if (GlobalStatus.TestRunning
                    || (editedTest.Properties.LinkNode && editedTest.Properties.IsLinkActive == true)
                    || !QSecurity.IsTechnician
                    || editedTest is TestCaseTest)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The selection display is always updated. Messaging and plug-in choice happen only when
        /// exactly one test is selected and the tree is not loading.
        /// </summary>
        private void TestTreeSelectionManager_FirstSelectedTestChanged(object sender, RoutedPropertyChangedEventArgs<BaseTest> e)
        {
            BaseTest selectedTest = e.NewValue;
            UpdateTestTreeSelections(selectedTest);

            if (this.TestTreeSelectionManager.SelectedTests.Count == 1 && !_bLoadingTree)
            {
                // The node-selected message is sent on a thread-pool thread, with the test passed
                // as its state, so the UI thread does not wait for it.
                ThreadPool.QueueUserWorkItem(new WaitCallback(SendNodeSelectedMessage), selectedTest);

                if (ParamPlugInsColl.Count > 0)
                {
                    ParamViewPlugIn matchedPlugIn = null;
                    // Folders skip the matching, so they always get the default parameter view.
                    if (!(selectedTest is FolderTest))
                    {
                        // MatchString result 1 ends the search at once. A 2 replaces a plug-in
                        // chosen with a 3 but not an earlier 2. A 3 counts only if nothing has
                        // matched yet. Example: plug-ins returning 3, 2, 2 in that order end with
                        // the first plug-in that returned 2.
                        int matchLevel = 0;
                        foreach (ParamViewPlugIn plugIn in ParamPlugInsColl.Values)
                        {
                            if (plugIn.TestList.Count > 0)
                            {
                                int match = MatchString(plugIn.TestList, selectedTest.Properties.RealName);
                                if (match == 1)
                                {
                                    matchedPlugIn = plugIn;
                                    break;
                                }
                                if (match == 2)
                                {
                                    if (matchLevel == 0 || matchLevel == 3)
                                    {
                                        matchLevel = 2;
                                        matchedPlugIn = plugIn;
                                    }
                                }
                                else if (match == 3 && matchLevel == 0)
                                {
                                    matchLevel = 3;
                                    matchedPlugIn = plugIn;
                                }
                            }
                        }
                    }

                    // Shows the chosen plug-in's view by its caption, otherwise the standard
                    // parameter view. Nothing is shown when no plug-ins are registered.
                    if (matchedPlugIn != null)
                    {
                        ShowParamView(matchedPlugIn.Caption, false);
                        return;
                    }
                    ShowParamView(PARAMETER_VIEW_NAME, false);
                }
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Works out the target list and index from the parent's type, its expanded state and the
        /// position, then inserts the node. Returns false only where a non-folder would land
        /// directly under the root.
        /// </summary>
        public bool AddNewNode(BaseTest ParentNode, BaseTest NewNode, Position insertPosition, bool isTestStep = false)
        {
            bool bAddOnParent = false;
            bool bAddOnSameLevel = false;

            int iIndex = 0;

            //Configuring icons for TestCaseTest
            if (NewNode is FolderTest)
            {
                if (NewNode is TestCaseTest)
                {
                    NewNode.ConfigureNodeImage(TESTCASE_IMAGE_URI, TESTCASE_IMAGE_URI);
                }
                else
                {
                    NewNode.ConfigureNodeImage(FOLDER_IMAGE_URI, FOLDER_EXPANDED_IMAGE_URI);
                    if ((NewNode as FolderTest).FolderProperties.LinkRoot)
                        NewNode.TestUserInterfaceProperties.IsLocked = true;
                }
            }
            else
            {
                NewNode.ConfigureNodeImage(TEST_IMAGE_URI, TEST_IMAGE_URI);
                if (NewNode.Properties.LinkNode && NewNode.Properties.IsLinkActive == true)
                    NewNode.TestUserInterfaceProperties.IsLocked = true;
            }
            // On an expanded root, Child appends and any other position inserts at index 0. A
            // collapsed root always appends.
            if (ParentNode is RootTest)
            {
                if (ParentNode.Properties.Expanded)
                {
                    if (insertPosition == Position.Child)
                    {
                        iIndex = ((RootTest)ParentNode).TestList.Count;
                        bAddOnParent = true;
                    }
                    else
                    {
                        iIndex = 0;
                        bAddOnParent = true;
                    }
                }
                else
                {
                    iIndex = ((RootTest)ParentNode).TestList.Count;
                    bAddOnParent = true;
                }
            }
            else if (ParentNode is FolderTest)
            {
                // An expanded or empty folder takes the new node inside for Child or FirstChild.
                // For After and Before it becomes the folder's sibling.
                if (((FolderTest)ParentNode).Properties.Expanded || ((FolderTest)ParentNode).TestList.Count == 0)
                {
                    if (insertPosition == Position.Child)
                    {
                        iIndex = ((FolderTest)ParentNode).TestList.Count;
                        bAddOnParent = true;
                    }
                    else if (insertPosition == Position.FirstChild)
                    {
                        iIndex = 0;
                        bAddOnParent = true;
                    }
                    else
                    {
                        // The root's direct children must be folders, so a non-folder cannot be
                        // put beside a top-level folder.
                        if (ParentNode.Parent == this.Root && !(NewNode is FolderTest))
                            return false;
                        if (insertPosition == Position.After)
                        {
                            iIndex = ParentNode.Parent.TestList.IndexOf(ParentNode) + 1;
                            bAddOnSameLevel = true;
                        }
                        else if (insertPosition == Position.Before)
                        {
                            iIndex = ParentNode.Parent.TestList.IndexOf(ParentNode);
                            bAddOnSameLevel = true;
                        }
                    }
                }
                else
                {
                    // For a collapsed top-level folder and a non-folder node, After and Before
                    // fail and any other position inserts at the top of the folder.
                    if (ParentNode.Parent is RootTest && !(NewNode is FolderTest))
                    {
                        if (insertPosition == Position.After || insertPosition == Position.Before)
                            return false;
                        else
                        {
                            iIndex = 0;
                            bAddOnParent = true;
                        }
                    }
                    else
                    {
                        // A deeper collapsed folder is treated like a leaf: Child and FirstChild
                        // insert into its parent just after it, because ParentNode is reassigned
                        // to that parent.
                        if (insertPosition == Position.After)
                        {
                            iIndex = ParentNode.Parent.TestList.IndexOf(ParentNode) + 1;
                            bAddOnSameLevel = true;
                        }
                        else if (insertPosition == Position.Before)
                        {
                            iIndex = ParentNode.Parent.TestList.IndexOf(ParentNode);
                            bAddOnSameLevel = true;
                        }
                        else
                        {
                            iIndex = ParentNode.Parent.TestList.IndexOf(ParentNode) + 1;
                            ParentNode = ParentNode.Parent;
                            bAddOnParent = true;
                        }
                    }
                }
            }
            else
            {
                // The parent is a plain test, which cannot hold children. The new node goes into
                // the test's own parent, before it, or after it for every other position.
                if (insertPosition == Position.After)
                {
                    iIndex = ParentNode.Parent.TestList.IndexOf(ParentNode) + 1;
                    bAddOnSameLevel = true;
                }
                else if (insertPosition == Position.Before)
                {
                    iIndex = ParentNode.Parent.TestList.IndexOf(ParentNode);
                    bAddOnSameLevel = true;
                }
                else
                {
                    iIndex = ParentNode.Parent.TestList.IndexOf(ParentNode) + 1;
                    ParentNode = ParentNode.Parent;
                    bAddOnParent = true;
                }
            }
            if (bAddOnParent)
            {
                // Keeps a cleanup folder last. For example, with [A, B, Cleanup] and Child, the
                // index 3 drops to 2, giving [A, B, New, Cleanup]. Sibling inserts skip this
                // check.
                if (iIndex > 0)
                {
                    //Check if previous node is a cleanup node, if yes then put the node above the cleanup
                    //If not then just put it in the index specified
                    BaseTest prevNode = ((FolderTest)ParentNode).TestList[iIndex - 1];
                    if (iIndex > 0 && prevNode is FolderTest && ((FolderTest)prevNode).FolderProperties.IsCleanupFolder)
                    {
                        iIndex--;
                    }
                }

                ((FolderTest)ParentNode).TestList.Insert(iIndex, NewNode);
                // The parent link is set together with the list insert so that the two stay in
                // step.
                NewNode.Parent = (FolderTest)ParentNode;
            }
            else if (bAddOnSameLevel)
            {
                // Inserts beside ParentNode in its parent's list, at the index worked out above.
                ParentNode.Parent.TestList.Insert(iIndex, NewNode);
                NewNode.Parent = ParentNode.Parent;
            }
            else
            {
                ((FolderTest)ParentNode).TestList.Add(NewNode);
                // Reached when neither flag was set. The node is appended to ParentNode.
                NewNode.Parent = (FolderTest)ParentNode;
            }

            //Expand the parent folder to display the node
            NewNode.Parent.Properties.Expanded = true;

            // Only the registration flag is set here. TreeChanged is left to the callers.
            GlobalStatus.RegistrationStatus.TreeChanged = true;

            return true;
        }

        /// <summary>
        /// Export node file to text file.
        /// </summary>
        /// <param name="exportInfo">Export node info.</param>
        public bool ExportNodeToTextFile(ExportNodeInfo exportInfo)
        {
            // Returns false when the root has no tests, the index is empty, or the lookup finds
            // nothing. Otherwise it returns the export's own result.
            bool bSuccess = false;
            try
            {
                if (Root.TestList.Count > 0 && !string.IsNullOrEmpty(exportInfo.testIndex))
                {
                    BaseTest selected = TestNodesColl[exportInfo.testIndex];
                    if (selected != null)
                    {
                        var nodeDetailsForm = new NodeDetailsForm(selected, exportInfo.includeProperties,
                            exportInfo.includeParameters, exportInfo.includeGlobalVals, exportInfo.includeNotes,
                            exportInfo.includeLoop);
                        return nodeDetailsForm.ExportDataToFile(exportInfo.filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ExportNodeToTextFile failed, " + ex.Message, TraceMessageType.Error);
                // After logging, the exception is passed to the caller instead of being turned
                // into false.
                throw ex;
            }

            return bSuccess;
        }

        #endregion

        #region private methods

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The checkbox's DataContext is the test node it is bound to.
            var clickedCheckBox = sender as CheckBox;
            var currentNode = clickedCheckBox.DataContext as BaseTest;
            try
            {
                // Ignores changes made while the tree loads or before the checkbox is loaded,
                // since those come from bindings and not from the user.
                if (!bLoadingTree && clickedCheckBox.IsLoaded)
                {
                    UpdateCheckState(currentNode);
                    // Registry trees do not mark the tree changed when a box is checked. The
                    // unchecked handler below marks it for every tree type.
                    if (Root.RootProperties.TreeType != TreeTypes.RegistryTree)
                        TreeChanged = true;
                    GlobalStatus.RegistrationStatus.TreeSelectionChanged = true;
                }
            }
            catch (Exception e1)
            {
                TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterCheck " + e1.Message,
                    TraceMessageType.Error);
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var clickedCheckBox = sender as CheckBox;
            var currentNode = clickedCheckBox.DataContext as BaseTest;

            try
            {
                // Uses the same loading and IsLoaded guard as the checked handler.
                if (!bLoadingTree && clickedCheckBox.IsLoaded)
                {
                    UpdateCheckState(currentNode);
                    TreeChanged = true;
                    GlobalStatus.RegistrationStatus.TreeSelectionChanged = true;
                }
            }
            catch (Exception e1)
            {
                TraceMessage.Write(ToString(), "ultraTreeTTDView_AfterCheck " + e1.Message,
                    TraceMessageType.Error);
            }
        }

        /// <summary>
        /// None makes the tree views, plug-ins and root read-only. EquipProd and Technician enable
        /// them again. Any other level changes nothing, and errors are swallowed.
        /// </summary>
        private void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            try
            {
                AccessLevel level = e.UserAccessLevel;
                switch (level)
                {
                    case AccessLevel.None:
                        treeRegistry.IsEnabled = false;
                        ttdPropView.EnableControls(false);
                        ttdParameterView.ReadOnly = true;
                        ttdParameterView.RefreshParamView();
                        ttdLoopView.EnableControls(false);
                        ttdNotes.EnableControls(false);
                        Root.SetReadOnly(true);
                        foreach (ParamViewPlugIn plugin in ParamPlugInsColl.Values)
                        {
                            plugin.Enabled = false;
                        }
                        break;

                    case AccessLevel.EquipProd:
                    case AccessLevel.Technician:
                        treeRegistry.IsEnabled = true;
                        ttdPropView.EnableControls(true);
                        ttdParameterView.ReadOnly = false;
                        ttdParameterView.RefreshParamView();
                        ttdLoopView.EnableControls(true);
                        ttdNotes.EnableControls(true);
                        Root.SetReadOnly(false);
                        foreach (ParamViewPlugIn plugin in ParamPlugInsColl.Values)
                        {
                            plugin.Enabled = true;
                        }
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region UltraTreeView Messages
        public void testTreeView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Marking the event handled stops the menu from opening for a locked group or a
            // non-technician.
            if ((QSecurity.LockedQGroup == true) || (QSecurity.IsTechnician != true))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region QTMInterface Implementations
        /// <summary>
        /// Handle the messages sent from the QTMTarget.
        /// </summary>
        /// <param name="sender">The message sender.</param>
        /// <param name="e">The event arguments.</param>        
        public bool TargetHelper_TargetMessageReceived(object sender, TargetMessageEventsArg e)
        {
            // Always returns false.
            return false;
        }
        #endregion

        #region QTMInterface methods
        /// <summary>
        /// Receiver of config info.
        /// </summary>
        /// <param name="wsc">WSpaceConfig object.</param>
        public void OnConfigInfo(WSpaceConfig wsc)
        {
            // Stored first, because UpdateWorkSpace reads the field and not the argument.
            this.wsc = wsc;
            //If wsc is not null, update the Workspace
            UpdateWorkSpace();
        }

        /// <summary>
        /// Intialize the WorkSpace, including icon size, tool tip display, Font, and parameter view grid column widths and sorts.
        /// </summary>
        public void UpdateWorkSpace()
        {
            // Nothing is applied when iconSize is null. Any value other than "Large Icons" gives
            // 16-pixel icons.
            if (wsc.iconSize != null)
            {
                //initialize the font and icon size
                if (wsc.iconSize == "Large Icons")
                {
                    ImageHeight = 30;
                    ImageWidth = 30;
                }
                else
                {
                    ImageHeight = 16;
                    ImageWidth = 16;
                }

                // Both the test tree and the registry tree get the same font.
                ApplyFont(testTreeView, wsc.Font);
                ApplyFont(treeRegistry, wsc.Font);

                // Only the bottom margin comes from the config. The other sides stay 0.
                this.TreeItemMargin = new System.Windows.Thickness() { Bottom = wsc.TreeItemMargin };

                // Tool tip visibility is set on the test tree root and the registry root alike.
                if (wsc.ShowToolTips)
                {
                    (Root as FolderTest).UpdateToolTipVisibility(System.Windows.Visibility.Visible);
                    RegistryRoot.UpdateToolTipVisibility(System.Windows.Visibility.Visible);
                }
                else
                {
                    (Root as FolderTest).UpdateToolTipVisibility(System.Windows.Visibility.Hidden);
                    RegistryRoot.UpdateToolTipVisibility(System.Windows.Visibility.Hidden);
                }

                #region Param view
                // The parameter and loop views apply the same config themselves.
                ttdParameterView.OnConfigInfo(wsc);
                #endregion

                #region Test view
                ttdLoopView.OnConfigInfo(wsc);
                #endregion
            }
        }

        private void ApplyFont(System.Windows.Controls.Control control, System.Drawing.Font font)
        {
            // Only the family name, italic, bold and size are carried over from the WinForms font.
            control.FontFamily = new System.Windows.Media.FontFamily(font.FontFamily.Name);

            if (font.Italic)
                control.FontStyle = System.Windows.FontStyles.Italic;
            else
                control.FontStyle = System.Windows.FontStyles.Normal;

            if (font.Bold)
                control.FontWeight = System.Windows.FontWeights.Bold;
            else
                control.FontWeight = System.Windows.FontWeights.Normal;

            // Converts points to WPF units of 1/96 inch. For example, 9 pt gives 9 × 96 / 72 = 12.
            control.FontSize = font.Size * 96.0 / 72.0;
        }

        /// <summary>
        /// Receiver of messages sent from the QTMTarget.
        /// </summary>
        /// <param name="message">The message sent from the QTMTarget.</param>
        public void OnMsg(ArrayList message)
        {
            // Each message is passed to ProcessMessage in order.
            TraceMessage.Write(ToString(), "OnMsg", TraceMessageType.Debug);

            try
            {
                // The try wraps the whole loop, so an exception skips the remaining messages after
                // it is logged.
                foreach (MsgData msginfo in message)
                {
                    //Update the objects on msg.
                    ProcessMessage(msginfo.msgType, msginfo.TestFullPath,
                                   msginfo.TestIndex, msginfo.Result,
                                   msginfo.ParamResult);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "OnMsg " + ex.Message, TraceMessageType.Error);
            }
        }
        #endregion
    }
}
