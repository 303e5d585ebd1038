/*
 * Handles drops onto the test tree and exposes a few operations for changing tests from outside
 * the tree. A drop is sorted by its payload into one of three paths. A registry QTMTest becomes a
 * new concrete test inserted after the target. A List<BaseTest> from the tree itself is moved as
 * clones after the user confirms any broken loop links, loop descriptions or cleanup-folder
 * changes. Any other payload goes to the test case handler. Every path ends by refreshing the
 * tree, reapplying parent properties and icons, and recomputing check states. AddScriptParameter,
 * EnableLoopRow and EnableDataLogging find a test by registry name, index key or tree search,
 * change its parameters or loop rows, and log any exception before rethrowing it.
 */
using DataObjects;
using DataObjects.QTMDragDrop;
using MiscSharedServices.GlobalEventMessaging;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using RALNOZA.QSPR.Utils;
using RALNOZA.QTMApplication.Commands.CopyForExcelReporting;
using RALNOZA.QTMApplication.RegistryDM.LaunchReportingWindow;
using RALNOZA.QsprShared.Config;
using RALNOZA.QsprShared.Constants;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.Extensions;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QsprShared.ViewModels;
using RALNOZA.QsprSplashDialog.Splash;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.DotNet;
using RALNOZA.QsprTestObjects.Tests.Hive;
using RALNOZA.QsprTestObjects.Tests.LabVIEW;
using RALNOZA.QsprTestObjects.Tests.Script;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QTMApplication.RegistryDM.RegistryWindow;
using RALNOZA.QTMApplication.Utils;
using RALNOZA.QTMGlobalVariableManager;
using RALNOZA.QTMInterface;
using RALNOZA.QTMResultFilesGenerator;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMTargetTasks;
using RALNOZA.TestCaseDataObject.Infrastructure;
using RALNOZA.TestCaseDataObject.Infrastructure.ApplicationManager;
using RALNOZA.TestCaseDataObject.QTMDragDrop;
using RALNOZA.TestCaseDataObject.ViewModels;
using QsprLogger;
using QsprLogViewerDLL;
using QsprMiscShared.Extensions;
using QsprMiscShared.Utilities;
using QsprMiscShared.Utilities.HTML;
using QsprUIFramework.Controls;
using QsprUIFramework.Controls.Validations;
using QsprUIFramework.DataGridControl;
using QsprUIFramework.Events;
using QsprUIFramework.MVVM;
using QsprUIFramework.MVVMMonInterface;
using QsprUIFramework.ViewModels;
using QsprWCFServicePublisher;
using QSPR.Commands.Editing;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using RALNOZA.QsprService.Client;
using RALNOZA.QsprService.DataObjects;
using RALNOZA.QTMApplication.Utils.Extensions;
using SystemIconResources = RALNOZA.QsprShared.Utils.IconUtils.SystemIconResources;
using User = DataObjects.User;
using Utilities = RALNOZA.QsprShared.Utils.Utilities;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using DialogResult = System.Windows.Forms.DialogResult;
using CheckState = System.Windows.Forms.CheckState;

namespace RALNOZA.QTMApplication
{
    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
    {
        private const string ROOT = "ROOT";
        /// <summary>
        /// Pack URI of the default test icon. It is set on clones moved next to a collapsed
        /// top-level node, and on other moved clones that have no image yet.
        /// </summary>
        private const string TEST_IMAGE_URI = @"/QSPR;component/Icons/TestTreeTest.png";

        /// <summary>
        /// A tree drop stops at once, after clearing this field, when the dragged collection
        /// contains this node.
        /// </summary>
        private BaseTest tempDragNode = null;
        /// <summary>
        /// Tree item whose background was changed during the drag. Every drop path clears its local
        /// Background value so that the highlight goes away even when the drop is then rejected.
        /// </summary>
        private TreeViewItem tempDrag = null;

        /// <summary>
        /// Receives every drop whose payload is neither a registry test nor a tree node list.
        /// </summary>
        private TestCaseDragDrop _testCaseDragDrop;

        /// <summary>
        /// Set on each pass over the dragged entries, so it reflects the last entry: true when that
        /// entry was null. When true, the move loop inserts clones without removing the originals
        /// from their parents.
        /// </summary>
        public bool bDragFromRegistry = false;
        /// <summary>
        /// Holds the DeletedLink entries that CreateLoopParentList appends for the dragged clones.
        /// Each ChildIndex is a TestNodesColl key, used to show the affected test paths before
        /// RemoveLoopTests removes them.
        /// </summary>
        ArrayList dListGlobal;

        public RootTest Root { get; set; }

        internal GlobalStatus GlobalStatus => GlobalStatus.Instance;

        public QTMRegistry RegistryRoot { get; set; }

        /// <summary>
        /// Keyed by test index string. EnableLoopRow and EnableDataLogging read it with the indexer
        /// when IsTestIndex is set, so an unknown key throws KeyNotFoundException, which their
        /// catch blocks log and rethrow.
        /// </summary>
        public Dictionary<string, BaseTest> TestNodesColl { get; set; }

        public ObservableCollection<BaseTest> Tests { get; set; }

        internal TestTreeSelectionManager TestTreeSelectionManager { get; set; }

        internal TestTreeEditor TestTreeEditor { get; set; }

        #region Events

        /// <summary>
        /// TestTree OnDrop event binding
        /// </summary>
        private void testTreeView_Drop(object sender, DragEventArgs e)
        {
            // Drops are ignored unless the user is a technician and the group is not locked.
            if (QSecurity.LockedQGroup || !QSecurity.IsTechnician)
                return;

            // The drop lands on a visual inside a tree item. Walking up to the enclosing
            // TreeViewItem gives the target, and its DataContext gives the BaseTest; a drop
            // outside any item, or on an item without a test, does nothing.
            var dropOnNode = e.OriginalSource as DependencyObject;

            //Find node to drop on
            var DropNode = dropOnNode.FindParent<TreeViewItem>();
            if (DropNode == null)
                return;

            var hitTest = DropNode.DataContext as BaseTest;
            if (hitTest == null)
                return;

            // Link nodes cannot receive drops, and no drop is accepted while a test run is in
            // progress.
            if (hitTest.Properties.LinkNode || GlobalStatus.TestRunning)
                return;

            // A test case payload is checked and handed to the test case handler. It never reaches
            // the registry or move logic below.
            if (IsTestCaseDrop(e))
            {
                if (tempDrag != null)
                    tempDrag.ClearValue(BackgroundProperty);

                // Passes true because the dragged source is itself a test case, so a target inside
                // another test case is rejected.
                if (IsInvalidTestCaseDrop(hitTest, true))
                    return;

                _testCaseDragDrop.HandleTestCaseDrop(e, hitTest);

                return;
            }

            if (tempDrag != null)
                tempDrag.ClearValue(BackgroundProperty);

            // typeof(QTMTest).ToString() yields the full type name, the same format name the Type
            // overload in IsDraggedItemFromRegistryTree checks.
            if (e.Data.GetDataPresent(typeof(QTMTest).ToString()))
            {
                var registryNode = e.Data.GetData(typeof(QTMTest).ToString());
                var qtmTest = registryNode as QTMTest;


                var ctestContainer = new QTMTestContainer();
                // Looks up the container that holds the registry test by test name and target
                // name. The out argument replaces the container created just above.
                RegistryRoot.GetContainerForTest(qtmTest.Name, qtmTest.TargetName, out ctestContainer);

                BaseTest CurrentNode = null;
                // The container type picks the concrete test class. Any other type leaves
                // CurrentNode null, and nothing is added or refreshed.
                switch (ctestContainer.ContainerType)
                {
                    case QTMTestTypes.Hive:
                        // The DLL name is the last backslash-separated segment of the container
                        // name; for example "C:\Tests\Hive.dll" gives "Hive.dll".
                        var result = ctestContainer.Name.Split(new char[] { '\\' });
                        var hiveTest = new HiveTest(qtmTest.Name, ctestContainer.TargetName, Root);
                        hiveTest.HiveProperties.DLLName = result[result.Length - 1];
                        ApplyParameterLogging(hiveTest);
                        CurrentNode = hiveTest;
                        break;

                    case QTMTestTypes.QTMScript:
                        var ScriptTest = new ScriptTest(qtmTest.Name, ctestContainer.TargetName, Root);
                        ApplyParameterLogging(ScriptTest);
                        CurrentNode = ScriptTest;
                        break;

                    case QTMTestTypes.LabView:
                        var LabVIEWTest = new LabVIEWTest(qtmTest.Name, ctestContainer.TargetName, Root);
                        ApplyParameterLogging(LabVIEWTest);
                        CurrentNode = LabVIEWTest;
                        break;

                    case QTMTestTypes.DotNet:
                        var dotNetTest = new DotNetTest(qtmTest.Name, ctestContainer.TargetName, Root);
                        // The container name is read as a file path. Its file version becomes the
                        // minimum DLL version, and its file name becomes the DLL name.
                        FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(ctestContainer.Name);
                        dotNetTest.DotNetProperties.MinDllVersion = fileVersion.FileVersion;
                        dotNetTest.DotNetProperties.DllName = Path.GetFileName(fileVersion.FileName);
                        ApplyParameterLogging(dotNetTest);
                        CurrentNode = dotNetTest;
                        break;

                    case QTMTestTypes.DotNetEx:
                        var dotNetTestEx = new DotNetTestEx(qtmTest.Name, ctestContainer.TargetName, Root);
                        ApplyParameterLogging(dotNetTestEx);
                        CurrentNode = dotNetTestEx;
                        break;

                    default:
                        break;
                }

                if (CurrentNode != null)
                {
                    // Root accepts only folders, so a registry test dropped on Root only produces
                    // a message.
                    if (hitTest is RootTest)
                    {
                        AppMessageDialog.Show(CurrentNode.Properties.TestName + " cannot be added to ROOT Level (Only Folders can be added)", QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK);
                    }
                    else if (hitTest.Parent == Root && !hitTest.Properties.Expanded &&
                             !(CurrentNode is FolderTest))
                    {
                        if (AddNewNode(hitTest, CurrentNode, Position.After) == false)
                            AppMessageDialog.Show(QTMMessages.ErrorCannotAddNewNode, QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.OK);
                    }
                    else if (AddNewNode(hitTest, CurrentNode, Position.After) == false)
                        AppMessageDialog.Show(QTMMessages.ErrorCannotAddNewNode, QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.OK);

                    // The visible list is rebuilt from Root's children before parent properties
                    // are applied to the new node.
                    RefreshTreeViewList(Root.TestList.ToList());

                    var test = CurrentNode;
                    if (test.Parent != null)
                    {
                        // Left icons are redrawn only when ApplyParentProperties reports that it
                        // changed something.
                        if (ApplyParentProperties(test))
                            ApplyLeftIcons(CurrentNode);
                    }

                    ResetTestTree(Root);
                    // After the reset, check state is recomputed from the first child of a
                    // non-empty target folder, or else from the target itself.
                    if (hitTest is FolderTest folder && folder.TestList.Count > 0)
                        UpdateCheckState(folder.TestList[0]);
                    else
                        UpdateCheckState(hitTest);
                }

            }
            else
            {
                // Tree-internal drop: the payload is the list of selected BaseTest nodes stored
                // under the Serializable format.
                if (e.Data.GetDataPresent(DataFormats.Serializable))
                {
                    var dragged = e.Data.GetData(DataFormats.Serializable);
                    var dragNodeCollection = dragged as List<BaseTest>;

                    // If ContainsNode reports true for any dragged node against the target, the
                    // whole drop is abandoned with no message.
                    foreach (var dragedNode in dragNodeCollection)
                    {
                        if (ContainsNode(dragedNode, hitTest))
                        {
                            return;
                        }
                    }

                    // First pass: clones each dragged node, parents the clone where it would land,
                    // and collects the loop links it would break. The tree itself is not changed
                    // yet, so any later cancel leaves it as it was.
                    dListGlobal = new ArrayList();
                    ArrayList dragedclone = new ArrayList();
                    foreach (var dragNode in dragNodeCollection)
                    {
                        if (dragNode == tempDragNode)
                        {
                            tempDragNode = null;
                            return;
                        }

                        if (dragNode != null)
                        {
                            var getTestDrag = dragNode;
                            var getClone = getTestDrag.Clone();
                            // Each node is checked against the target. A dragged test case may not
                            // go inside another test case, and nothing may go into an approved
                            // one.
                            if (IsInvalidTestCaseDrop(hitTest, getTestDrag is TestCaseTest))
                            {
                                return;
                            }

                            // Dropping on a folder puts the clone inside that folder; dropping on
                            // any other test makes it a sibling of the target.
                            if (hitTest is FolderTest hitTestFolder)
                                getClone.Parent = hitTestFolder;
                            else
                                getClone.Parent = hitTest.Parent;

                            getClone.CreateLoopParentList(dListGlobal);
                            dragedclone.Add(getClone);
                            bDragFromRegistry = false;
                        }
                        else
                        {
                            bDragFromRegistry = true;
                        }
                    }

                    // Builds a newline-separated list of the tree paths whose loop conditions
                    // would lose references. Cancel only refreshes the view and exits, before
                    // anything has been removed.
                    if (dListGlobal.Count > 0)
                    {
                        string sTestName = "";
                        foreach (DeletedLink delLink in dListGlobal)
                        {
                            sTestName = sTestName + "\n" + TestNodesColl[delLink.ChildIndex].UltraTreeNodePath.ToString();
                        }

                        DialogResult result = AppMessageDialog.Show("Following Tests will be deleted from the Loop Conditions: " +
                                            sTestName + "\nDo you want to continue..", "Loop Tests Deletion", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, DialogResult.OK);
                        if (result == DialogResult.Cancel)
                        {
                            RefreshTreeViewList(Root.TestList.ToList());
                            return;
                        }
                    }

                    // If the parent folder of the first selected test has scenarios and a valid
                    // loop description, the user must confirm that the description will need
                    // changes.
                    if (TestTreeSelectionManager.SelectedTests[0].Parent != null)
                    {
                        var folder = TestTreeSelectionManager.SelectedTests[0].Parent;
                        if (folder.FolderProperties.Scenarios != null
                            && folder.FolderProperties.HasValidLoopDescription())
                        {
                            var dr = AppMessageDialog.Show("Loop Descriptions should be modified for " + folder.Properties.TestName + ".\n" +
                                                     "               Do you want to continue?",
                                                  QTMMessages.CaptionMessageCenter,
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, DialogResult.Yes);
                            if (dr == DialogResult.No)
                                return;
                        }
                    }
                    // Gives the target one more chance to veto the drop on loop-description
                    // grounds before the cleanup check.
                    if (!CheckDroppedNodeForLoopDescription(hitTest))
                        return;
                    FolderTest dest_folder = new FolderTest();

                    // Only the first dragged node is checked for a valid cleanup-folder position.
                    // Accepting the prompt clears its cleanup flag and the move goes on; declining
                    // stops the drop.
                    if (dragNodeCollection[0] != hitTest && !IsValidCleanupFolderPosition(dragNodeCollection[0], hitTest))
                    {
                        var dialogResult = AppMessageDialog.Show("Cleanup folder must be placed on the root." + "\n" +
                                                     "Moving this folder will clear the cleanup property." + "\n" +
                                                     "Do you want to move it and clear the cleanup property?",
                                                     "Invalid Cleanup folder position", MessageBoxButtons.YesNo, DialogResult.Yes);

                        if (dialogResult == DialogResult.Yes)
                            ((FolderTest)dragNodeCollection[0]).FolderProperties.IsCleanupFolder = false;
                        else
                            return;
                    }

                    // Loop references are removed only once every prompt has been accepted, just
                    // before the move.
                    RemoveLoopTests(dListGlobal);
                    // Loop links held by the clones are removed as well, since the clones are not
                    // the objects inserted below.
                    RemoveLoopLinkTest(dragedclone);

                    // Nodes are inserted in reverse because each insert goes directly after the
                    // target. For dragged [A,B,C] on T, inserting C, then B, then A gives T,A,B,C,
                    // which keeps the original order.
                    for (int i = 0; i < dragNodeCollection.Count; i++)
                    {
                        var dragNode = dragNodeCollection[dragNodeCollection.Count - 1 - i];
                        // The original parent is remembered so its check state can be recomputed
                        // after the node is removed. A parent left empty is set to Unchecked.
                        dest_folder = dragNode.Parent;
                        var getClone = dragNode.Clone();
                        if (hitTest != null)
                        {
                            // Dropping a node on itself skips the move, but the refresh, selection
                            // and icon steps below still run for its clone.
                            if (dragNode.Equals(hitTest) == false)
                            {
                                // At root level only folders are accepted. A folder with null
                                // Scenarios, or with an empty Scenarios list, is moved; one with
                                // loop scenarios only gets a message.
                                if (hitTest == Root)
                                {
                                    if (getClone is FolderTest clonedNodeFolder)
                                    {
                                        if (clonedNodeFolder.FolderProperties.Scenarios != null)
                                        {
                                            if (clonedNodeFolder.FolderProperties.Scenarios.Count == 0)
                                            {
                                                if (bDragFromRegistry == false)
                                                {
                                                    dragNode.Parent.TestList.Remove(dragNode);
                                                    if (dest_folder.TestList.Count > 0)
                                                        UpdateCheckState(dest_folder.TestList[0]);
                                                    else
                                                        dest_folder.Properties.CheckStateTest = CheckState.Unchecked;
                                                }
                                                if (AddNewNode(hitTest, getClone, Position.After) == false)
                                                    AppMessageDialog.Show(QTMMessages.ErrorCannotAddNewNode, QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.OK);
                                            }
                                            else
                                                AppMessageDialog.Show("Folder " + getClone.Properties.TestName + " with Loop cannot be added to ROOT level", QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK);
                                        }
                                        else
                                        {
                                            if (bDragFromRegistry == false)
                                            {
                                                dragNode.Parent.TestList.Remove(dragNode);
                                                if (dest_folder.TestList.Count > 0)
                                                    UpdateCheckState(dest_folder.TestList[0]);
                                                else
                                                    dest_folder.Properties.CheckStateTest = CheckState.Unchecked;
                                            }
                                            if (AddNewNode(hitTest, getClone, Position.After) == false)
                                                AppMessageDialog.Show(QTMMessages.ErrorCannotAddNewNode, QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.OK);
                                        }
                                    }
                                    else
                                        AppMessageDialog.Show(getClone.Properties.TestName + " cannot be added to ROOT level (Only Folders can be added)", QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK);
                                }
                                else if (hitTest.Parent == Root && !hitTest.Properties.Expanded && !(dragNode is FolderTest))
                                {
                                    if (!(hitTest is FolderTest hitFolder && hitFolder.TestList.Count > 0))
                                    {
                                        if (bDragFromRegistry == false)
                                        {
                                            dragNode.Parent.TestList.Remove(dragNode);
                                            if (dest_folder.TestList.Count > 0)
                                                UpdateCheckState(dest_folder.TestList[0]);
                                            else
                                                dest_folder.Properties.CheckStateTest = CheckState.Unchecked;
                                        }

                                        if (AddNewNode(hitTest, getClone, Position.After) == false)
                                            AppMessageDialog.Show(QTMMessages.ErrorCannotAddNewNode, QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.OK);

                                        getClone.ConfigureNodeImage(TEST_IMAGE_URI, TEST_IMAGE_URI);
                                    }
                                }
                                else
                                {
                                    // A looped folder dropped on a collapsed top-level node is
                                    // rejected. The continue also skips the refresh and selection
                                    // steps for that node.
                                    if (hitTest.Parent == Root && !hitTest.Properties.Expanded && dragNode is FolderTest dragedFolder && dragedFolder.FolderProperties.Scenarios != null)
                                    {
                                        AppMessageDialog.Show("Folder " + dragNode.Properties.TestName + " with Loop cannot be added to ROOT level", QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK);
                                        continue;
                                    }
                                    else
                                    {
                                        if (bDragFromRegistry == false)
                                        {
                                            dragNode.Parent.TestList.Remove(dragNode);
                                            if (dest_folder.TestList.Count > 0)
                                                UpdateCheckState(dest_folder.TestList[0]);
                                            else
                                                dest_folder.Properties.CheckStateTest = CheckState.Unchecked;
                                        }

                                        if (AddNewNode(hitTest, getClone, Position.After) == false)
                                            AppMessageDialog.Show(QTMMessages.ErrorCannotAddNewNode, QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.OK);

                                        // The default icon is applied only when the clone has no
                                        // image of its own.
                                        if (getClone.TestUserInterfaceProperties.NodeImageUri == null)
                                            getClone.ConfigureNodeImage(TEST_IMAGE_URI, TEST_IMAGE_URI);
                                    }
                                }
                            }
                        }
                        // The target is collapsed after every moved node.
                        hitTest.Properties.Expanded = false;

                        RefreshTreeViewList(Root.TestList.ToList());

                        var test = getClone;
                        if (test.Parent != null)
                        {
                            if (ApplyParentProperties(test))
                                ApplyLeftIcons(getClone);
                        }

                        ResetTestTree(Root);
                        if (hitTest is FolderTest folder && folder.TestList.Count > 0)
                            UpdateCheckState(folder.TestList[0]);
                        else
                            UpdateCheckState(hitTest);
                        // Each clone goes through a begin and end name edit with no input in
                        // between, is selected, and has its branch checked against the target
                        // before its icons are drawn again.
                        TestTreeEditor.BeginTestNameEdit(getClone);
                        TestTreeEditor.EndTestNameEdit(getClone);
                        TestTreeSelectionManager.SelectTest(getClone);
                        CheckBranchOnTestIndex(test, hitTest);
                        ApplyLeftIcons(getClone);
                    }
                }
            }
        }

        /// <summary>
        /// Rejects the drop only when the target lies inside a test case: when the dragged source
        /// is a test case, or when the enclosing test case is approved. Each rejection shows a
        /// message and returns true; targets outside any test case always pass.
        /// </summary>
        private bool IsInvalidTestCaseDrop(BaseTest DropNode, bool draggedSourceIsTestcase)
        {
            if (IsNodeInsideTestCase(DropNode))
            {
                if (draggedSourceIsTestcase)
                {
                    AppMessageDialog.Show("Can not add a testcase inside another testcase.",
                        QTMMessages.CaptionMessageCenter, MessageBoxButtons.OK, MessageBoxIcon.Hand,
                        DialogResult.OK, MessageDialogType.OK);

                    return true;

                }

                if (IsNodeApprovedTestCase(DropNode))
                {
                    AppMessageDialog.Show(
                        "This test case cannot be modified because it is in Approved state." + "\n" +
                        "Swith it to draft before making changes.", QTMMessages.CaptionMessageCenter,
                         MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK,
                         MessageDialogType.OK);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Is dragged item from a test case
        /// </summary>
        /// <param name="e">Drag and drop item</param>
        /// <returns>True if it dragged from test case load</returns>
        private static bool IsTestCaseDrop(DragEventArgs e)
        {
            // Any payload that matches neither the registry format nor the tree node list is
            // treated as a test case drop.
            var isTestcaseDrop = !IsDraggedItemFromRegistryTree(e) &&
                                          !IsDraggedItemFromTestTree(e);

            return isTestcaseDrop;
        }

        private static bool IsDraggedItemFromRegistryTree(DragEventArgs e)
        {
            return e.Data.GetDataPresent(typeof(QTMTest));
        }

        private static bool IsDraggedItemFromTestTree(DragEventArgs e)
        {
            // GetData returns null when no Serializable data is present, and the type test on null
            // yields false.
            var dragNodeCollection = e.Data.GetData(DataFormats.Serializable);
            var isTestTreeDrop = dragNodeCollection is List<BaseTest>;

            return isTestTreeDrop;
        }

        /// <summary>
        /// Add script parameter to the test node
        /// </summary>
        /// <param name="scriptParamInfo">AddScriptParamInfo struct</param>
        /// <returns>Succeeded or not</returns>
        public bool AddScriptParameter(AddScriptParamInfo scriptParamInfo)
        {
            // Finds the named test in the registry and appends a new parameter built from the
            // info. The string fields are trimmed, except Value. An unknown test, like any other
            // error here, is logged and rethrown, so the method either returns true or throws.
            try
            {
                QTMTest testParam = null;
                QTMTestContainer testContainer = null;
                // first find the test
                if (GetRegistryTestNode(scriptParamInfo.scriptTestName, true, false, ref testParam, ref testContainer))
                {
                    var new_param = new RALNOZA.QsprTestObjects.Parameters.ParameterCls()
                    {
                        Name = scriptParamInfo.paramName.Trim(),
                        LowerLimit = scriptParamInfo.lowerLimit.Trim(),
                        Value = scriptParamInfo.value,
                        UpperLimit = scriptParamInfo.upperLimit.Trim(),
                        Type = scriptParamInfo.ioType,
                        DataType = scriptParamInfo.dataType,
                        Unit = scriptParamInfo.unit.Trim(),
                        Description = scriptParamInfo.description.Trim(),
                        DisplayHint = 0,
                        NoOfElements = 1,
                    };

                    testParam.Parameters.Add(new_param);
                    return true;
                }
                else
                {
                    throw new Exception(scriptParamInfo.scriptTestName + " node can't be found in the test registry tree.");
                }
            }
            catch (Exception ex)
            {
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "AddScriptParameter failed, " + ex.Message, QsprShared.Trace.TraceMessageType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Enable/disable loop rows
        /// </summary>
        /// <param name="loopRowInfo">LoopRowInfo struct</param>
        /// <param name="enableBasedOnValues">Whether to check LoopValues</param>
        /// <returns>Succeeded or not</returns>
        internal bool EnableLoopRow(LoopRowInfo loopRowInfo, bool enableBasedOnValues = false)
        {
            // Sets entries of the test's Scenarios.ConditionCheck to EnableRow. With IsTestIndex,
            // TestName is a TestNodesColl key; otherwise every exact name match in the tree is
            // updated. Rows come either from the 1-based RowID or from LoopValues when
            // enableBasedOnValues is set. Indexes at or beyond the list length are skipped, and
            // the result is true only if at least one entry was written.
            bool bRet = false;
            try
            {
                // An empty tree, a null info or an empty name throws. The catch below logs it and
                // rethrows.
                if (Root.TestList.Count > 0 && loopRowInfo != null && !string.IsNullOrEmpty(loopRowInfo.TestName))
                {
                    if (loopRowInfo.IsTestIndex)
                    {
                        var testNode = TestNodesColl[loopRowInfo.TestName];
                        if (testNode != null)
                        {
                            var modifiedRowIndexList = new List<int>();
                            if (enableBasedOnValues)
                                modifiedRowIndexList = GetLoopRowIDsFromCondition(testNode, loopRowInfo);
                            else
                                modifiedRowIndexList.Add(loopRowInfo.RowID - 1);

                            foreach (var modifiedRowIndex in modifiedRowIndexList)
                            {
                                if (testNode.Properties.Scenarios.ConditionCheck.Count > modifiedRowIndex)
                                {
                                    testNode.Properties.Scenarios.ConditionCheck[modifiedRowIndex] = loopRowInfo.EnableRow;
                                    bRet = true;
                                }
                            }
                            return bRet;
                        }

                        return false;
                    }
                    else
                    {
                        // Search works through the selection: Root is selected as the start, and
                        // after each successful SearchNodes the first selected test is read back
                        // as the match and as the next starting point. The loop ends when no
                        // further match is found, so this call replaces the user's selection.
                        TestTreeSelectionManager.ClearSelections();
                        //replace special characters within test name
                        loopRowInfo.TestName = GetRegexMatchString(loopRowInfo.TestName);
                        var searchStartNode = Root as BaseTest;
                        TestTreeSelectionManager.SelectTest(searchStartNode, false);
                        while (SearchNodes(searchStartNode, loopRowInfo.TestName, WorkspaceConfig.SearchOptions.Exact))
                        {
                            searchStartNode = TestTreeSelectionManager.SelectedTests[0];
                            if (searchStartNode != null)
                            {
                                var modifiedRowIndexList = new List<int>();
                                if (enableBasedOnValues)
                                    modifiedRowIndexList = GetLoopRowIDsFromCondition(searchStartNode, loopRowInfo);
                                else
                                    modifiedRowIndexList.Add(loopRowInfo.RowID - 1);

                                foreach (var modifiedRowIndex in modifiedRowIndexList)
                                {
                                    if (searchStartNode.Properties.Scenarios.ConditionCheck.Count > modifiedRowIndex)
                                    {
                                        searchStartNode.Properties.Scenarios.ConditionCheck[modifiedRowIndex] = loopRowInfo.EnableRow;
                                        bRet = true;
                                    }
                                }
                            }
                        }
                        return bRet;
                    }
                }
                else
                {
                    throw new Exception("TestName or LoopRowInfo object is not valid.");
                }
            }
            catch (Exception ex)
            {
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "EnableLoopRow failed, " + ex.Message, QsprShared.Trace.TraceMessageType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Enables/Disables data logging flag of a test
        /// </summary>
        /// <param name="dataLogInfo">Data logging information</param>
        /// <returns>Succeeded or not</returns>
        internal bool EnableDataLogging(DataLoggingInfo dataLogInfo)
        {
            // Only index-key lookup is handled, and a name lookup returns false. An empty
            // ParamName sets the flag on every parameter of the test; otherwise only the named
            // parameter is set, and a missing name returns false.
            bool bRet = false;
            try
            {
                if (Root.TestList.Count > 0 && dataLogInfo != null && !string.IsNullOrEmpty(dataLogInfo.TestName))
                {
                    if (dataLogInfo.IsTestIndex)
                    {
                        var testNode = TestNodesColl[dataLogInfo.TestName];
                        if (testNode != null)
                        {
                            if (dataLogInfo.ParamName == string.Empty)
                            {
                                foreach (RALNOZA.QsprTestObjects.Parameters.ParameterCls param in testNode.Properties.Parameters)
                                {
                                    param.bEnableDataLogging = dataLogInfo.Enable;
                                }
                                bRet = true;
                            }
                            else
                            {
                                var paramNode = testNode.Properties.Parameters.GetParameter(dataLogInfo.ParamName);
                                if (paramNode != null)
                                {
                                    paramNode.bEnableDataLogging = dataLogInfo.Enable;
                                    bRet = true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            return bRet;
                        }

                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    throw new Exception("TestName or DataLoggingInfo object is not valid.");
                }
            }
            catch (Exception ex)
            {
                QsprShared.Trace.TraceMessage.Write(this.ToString(), "EnableDataLogging failed, " + ex.Message, QsprShared.Trace.TraceMessageType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Turns the comma-separated LoopValues into 0-based row indexes. Only the first condition
        /// whose LoopName matches is used, and each of its values is compared by display string
        /// against the requested values. For example, "5,10" against display values "1","5","10"
        /// gives [1,2]. Entries are not trimmed, so " 10" does not match "10", and no match gives
        /// an empty list.
        /// </summary>
        private List<int> GetLoopRowIDsFromCondition(BaseTest node, LoopRowInfo loopRowInfo)
        {
            List<int> idList = new List<int>();

            var rootFolder = node;
            if (rootFolder == null)
                return idList;

            var loopScenarios = rootFolder.Properties.Scenarios;
            // RemoveEmptyEntries drops the empty pieces, so "5,,10" is read as two values.
            var values = loopRowInfo.LoopValues.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (loopScenarios != null && loopScenarios.LoopConditions != null)
            {
                foreach (var condition in loopScenarios.LoopConditions)
                {
                    if (condition.LoopName == loopRowInfo.LoopName)
                    {
                        for (int index = 0; index < condition.LoopValues.Count; index++)
                        {
                            var toDisplayString = condition.GetDisplayString(Root, condition.LoopValues[index].ToString());
                            if (values.Contains(toDisplayString))
                                idList.Add(index);
                        }
                        break;
                    }
                }
            }

            return idList;
        }

        #endregion //Events
    }
}
