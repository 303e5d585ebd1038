/*
 * Imports a saved test tree into the open tree and searches the tree for tests. ImportTestTree
 * finds the drop target, picks or prompts for a file, converts it to the current tree version and
 * decompresses it if needed. It then deserializes the tree and its registry, merges the registry
 * targets and runs version-dependent synchronization. Finally it inserts either the named tests or
 * the whole tree, possibly as a link, next to the drop target. The search helpers walk the tree
 * forward in pre-order and report a hit by replacing the first entry of
 * TestTreeSelectionManager.SelectedTests, which UpdateBranchOnTestIndexForQSPR2Tree relies on to
 * resolve branch targets. FindMatchingTests instead collects every match by exact name or regex
 * path without touching the selection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Collections.Generic;
using RALNOZA.QsprTestObjects.SiteServicesUtils;
using RALNOZA.QsprTestObjects.ArchivingUtils;
using RALNOZA.QsprTestObjects.Utils;
using HandlerDotNETInterface;
using DotNETDriverManager;
using DotNETDriverManager.Driver.Config;
using RALNOZA.QsprShared.Utility;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprShared.Logger;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprShared.Diag;
using RALNOZA.QsprTestObjects.Tests.ModuleTests;
using RALNOZA.QsprShared.Tasks;
using RALNOZA.QsprTestObjects.TestProps_Pages;
using RALNOZA.QsprShared.Constants;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Interaction logic for TTDWpfTreeView.xaml
    /// </summary>

    public partial class TTDWpfTreeView : UserControl, IComponentConnector
    {
        /// <summary>>
        /// Import a new tree from File
        /// </summary>
        internal bool ImportTestTree(bool asLink, BaseTest DroppedNode, string fName, FolderTest oldRootFolder, RALNOZA.QTMInterface.ImportTestsInfo importInfo)
        {
            RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "ImportTestTree", RALNOZA.QsprShared.Trace.TraceMessageType.Enter);
            // Stays true when the caller passes a drop target. It is cleared when the target is
            // taken from the selection, and later decides whether a link import resets the
            // registration TreeChanged flag.
            bool bNotInRunMode = true;
            try
            {
                //Browse for Test Tree Import
                #region Find Dropped node
                if (DroppedNode == null)
                {
                    bNotInRunMode = false;
                    // With no explicit target, the first selected test becomes the drop target. If
                    // nothing is selected it stays null and the check below returns false.
                    if (TestTreeSelectionManager.SelectedTests.Count > 0)
                    {
                        DroppedNode = TestTreeSelectionManager.SelectedTests[0];
                        #region check if its link dot exist
                        // A node counts as linked if it is an active link node, or an active link
                        // root folder that is expanded. Either kind refuses changes, so the import
                        // stops with an error dialog and returns false.
                        bool isLinkedNode = false;
                        BaseTest linkTest = DroppedNode;
                        if (linkTest.Properties.LinkNode && linkTest.Properties.IsLinkActive == true)
                        {
                            isLinkedNode = true;
                        }
                        if (linkTest is FolderTest && ((FolderTest)linkTest).FolderProperties.LinkRoot && ((FolderTest)linkTest).FolderProperties.IsLinkActive == true && DroppedNode.Properties.Expanded)
                        {
                            isLinkedNode = true;
                        }
                        if (isLinkedNode)
                        {
                            RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show("Linked nodes cannot be modified.", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.DialogResult.OK, RALNOZA.QsprShared.Dialogs.MessageDialogType.Control);
                            return false;
                        }
                        #endregion

                    }

                }
                // Reached with a null target only when none was passed and nothing is selected.
                if (DroppedNode == null)
                {
                    return false;
                }
                #endregion

                System.Windows.Forms.DialogResult importTestTreeDialogResult = System.Windows.Forms.DialogResult.OK;
                // A blank or whitespace-only name opens a file dialog. If the user cancels, the
                // result is not OK, the whole import block is skipped and the method still returns
                // true.
                if (fName.Trim() == "")
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog.Filter = TEST_TREE_DIALOG_FILTER;
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.RestoreDirectory = true;
                    importTestTreeDialogResult = openFileDialog.ShowDialog();
                    fName = openFileDialog.FileName;
                }

                if (importTestTreeDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Importing the file of the currently loaded tree (XMLTreeFileName) is allowed
                    // as a copy but refused as a link.
                    if (fName != "" && fName == XMLTreeFileName)
                    {
                        if (asLink)
                        {
                            RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show("You can not link a tree to itself.", System.Windows.Forms.DialogResult.OK, RALNOZA.QsprShared.Dialogs.MessageDialogType.General);
                            return false;
                        }
                    }

                    if (asLink)
                    {
                        // Linking needs LinkedTree.CanLinkTree to accept the file, given the
                        // root's RegisteredLinkedTreeOnly setting. The message tells the user the
                        // two ways to satisfy it.
                        if (!LinkedTree.CanLinkTree(fName, Root.RootProperties.RegisteredLinkedTreeOnly))
                        {
                            RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show("'" + fName + "' is not a registered tree." + Environment.NewLine + "Please do the tree registration before linking. " + Environment.NewLine + "Or Change the Root property RegisteredLinkedTreeOnly to false ", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.DialogResult.OK, RALNOZA.QsprShared.Dialogs.MessageDialogType.General);
                            return false;
                        }
                    }
                    double oldTreeVersion;
                    string destFilename;
                    bool bConverted;

                    // ConvertTree reports the file's old version, the file to read from now on,
                    // and whether a conversion happened. A false return aborts the import before
                    // anything in the open tree changes.
                    if (!ConvertTree(fName, out oldTreeVersion, out destFilename, out bConverted))
                    {
                        RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show("Cannot update tree to current version.", System.Windows.Forms.DialogResult.OK, RALNOZA.QsprShared.Dialogs.MessageDialogType.General);
                        return false;
                    }

                    // The user's original path is kept separately, because the link properties
                    // below must point at it rather than at the converted or decompressed file.
                    string linkedTreeFileName = fName;

                    fName = destFilename;

                    // Support for compressed tree files.  This must occur after ConvertTree, but before deserialize
                    if (fName.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
                    {
                        // From here fName is the file actually deserialized and read for
                        // registration info, while linkedTreeFileName still holds the original
                        // path.
                        fName = GetDecompressedFileName(fName);
                    }

                    #region deserialize the tree body
                    FileStream fStream = null;
                    // The file holds one SerializeComponents object that carries both the test
                    // tree root and its registry.
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SerializeComponents));
                    fStream = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    if (fStream != null)
                    {
                        SerializeComponents elem = (SerializeComponents)serializer.Deserialize(fStream);
                        RootTest newRoot = elem.theRootTest;
                        // The imported root shares the open tree's scheduler, and its parent links
                        // are set up before any of its tests are used.
                        newRoot.Scheduler = Root.Scheduler;
                        InitializeParent(newRoot);
                        QTMRegistry newRegistry = elem.theRegistry;
                        // The registry is bound to the same scheduler and its lookup table is
                        // built before its Targets are enumerated.
                        newRegistry.scheduler = _scheduler;
                        newRegistry.CreateHastable();
                        fStream.Close();

                        // Each imported target is offered to RegistryRoot. RegistryChanged is
                        // raised whenever AppendTarget returns true for one of them.
                        foreach (QTMTarget targ in newRegistry.Targets.Values)
                        {
                            if (RegistryRoot.AppendTarget(targ))
                            {
                                GlobalStatus.RegistrationStatus.RegistryChanged = true;
                            }
                        }

                        // The registry view is rebuilt and expanded so the merged targets show up.
                        ConstructRegistryTree(RegistryRoot);
                        RegistryTreeBrowser.Expand(RegistryRoot);

                        #region Synchronize when tree version is low
                        // Synchronization applies only when the imported root's first entry is a
                        // folder, and that folder is what gets synchronized. The drop node's
                        // Expanded state is saved and restored around it because
                        // HandleSynchronization can call ResetTestTree(Root).
                        if (newRoot != null && newRoot.TestList.Count > 0 && newRoot.TestList[0] != null && newRoot.TestList[0] is FolderTest)
                        {
                            var currentExpanded = DroppedNode.Properties.Expanded;
                            HandleSynchronization(oldTreeVersion, true, (FolderTest)newRoot.TestList[0]);
                            // Loop values are refreshed only when the imported file was already at
                            // the current tree version.
                            if (oldTreeVersion == TreeConverter.QSPR_TREE_VERSION)
                            {
                                ((FolderTest)newRoot.TestList[0]).UpdateLoopValues();
                            }
                            DroppedNode.Properties.Expanded = currentExpanded;
                        }
                        #endregion
                        
                        
                        // A partial import happens when the import info names tests and this is
                        // not a link. Only the matching subtrees are inserted; otherwise the whole
                        // imported root goes in below.
                        if (importInfo.TestList != null && importInfo.TestList.Count > 0 && !asLink)
                        {
                            List<BaseTest> matchingTests = new List<BaseTest>();
                            // Each requested name is resolved over the entire imported tree. A
                            // name that matches several tests contributes all of them, in
                            // pre-order.
                            foreach (string testName in importInfo.TestList)
                            {
                                List<BaseTest> tests = null;
                                if (FindMatchingTests(newRoot, testName, out tests))
                                {
                                    foreach (BaseTest t in tests)
                                    {
                                        matchingTests.Add(t);
                                    }
                                }
                            }

                            // Example of the reversal: matches A, B, C inserted after test X are
                            // reversed to C, B, A. Inserting each after X, as the comment below
                            // describes, yields X, A, B, C.
                            if (!(DroppedNode is FolderTest) || importInfo.InsertPosition == RALNOZA.QTMInterface.Position.After)
                            {
                                //the tests were added in forward order to the matchingTests List, so when inserting after a test
                                //they are reversed to end up in the proper forward order.
                                matchingTests.Reverse();
                            }

                            foreach (BaseTest t in matchingTests)
                            {
                                // Each selected test gets CreateParent(null), as the whole root
                                // does in the other branch. IncludeNodes then places it relative
                                // to DroppedNode using the requested position and destination
                                // name.
                                t.CreateParent(null);
                                IncludeNodes(DroppedNode, t, importInfo.InsertPosition, importInfo.DestinationName);

                            }
                        }
                        else
                        {
                            newRoot.CreateParent(null);
                            if (asLink)
                            {
                                #region Folder Test Link
                                // For a link, the imported root becomes an active, checked link
                                // root. It records the original file path and its hash from
                                // LinkedTree.GetFileHash, and is flagged to save as a new session.
                                newRoot.FolderProperties.LinkRoot = true;
                                newRoot.FolderProperties.IsLinkActive = true;
                                newRoot.Properties.CheckStateTest = System.Windows.Forms.CheckState.Checked;
                                newRoot.FolderProperties.LinkLocation = linkedTreeFileName.Trim();
                                newRoot.FolderProperties.LinkChecksum = LinkedTree.GetFileHash(linkedTreeFileName.Trim());
                                newRoot.FolderProperties.SaveAsNewSession = true;

                                // Registration values come from the file that was deserialized.
                                // TreeID goes through Convert.ToInt64, so a value it cannot parse
                                // throws and ends the import through the generic catch with false.
                                Hashtable registrationInfo = LinkedTree.getRegistrationInfo(fName);
                                newRoot.FolderProperties.LinkTreeStringID = GetHashValue(registrationInfo, "TreeStringID");
                                newRoot.FolderProperties.LinkRegisteredMachine = GetHashValue(registrationInfo, "RegisteredMachine");
                                newRoot.FolderProperties.LinkSiteKey = GetHashValue(registrationInfo, "SiteKey");
                                newRoot.FolderProperties.LinkSiteTreeID = GetHashValue(registrationInfo, "SiteTreeID");
                                newRoot.FolderProperties.LinkTreeID = System.Convert.ToInt64(GetHashValue(registrationInfo, "TreeID"));

                                #region Update Linked tree's Config file

                                // The linked tree's config file is updated first, then its
                                // location and checksum are stored on the link root.
                                LinkedTree.updateConfig(fName);
                                newRoot.FolderProperties.ConfigLocation = LinkedTree.configFileName(fName);
                                newRoot.FolderProperties.ConfigChecksum = LinkedTree.configFileChecksum(fName);
                                #endregion

                                #region Update Link nodes TestProperties.
                                // MakeLinkNodes runs on the fully configured link root before it
                                // is inserted.
                                MakeLinkNodes(newRoot);
                                #endregion

                                #endregion
                            }
                            // This overload also receives the previous root folder, the link flag,
                            // whether to remove the imported root folder, and whether the file was
                            // converted.
                            IncludeNodes(DroppedNode, newRoot, oldRootFolder, asLink, importInfo.InsertPosition, importInfo.RemoveRootFolder, bConverted, importInfo.DestinationName);

                            if (asLink)
                            {
                                // For a link import, the registration TreeChanged flag is cleared
                                // only when the caller supplied the drop target.
                                if (bNotInRunMode)
                                {
                                    GlobalStatus.RegistrationStatus.TreeChanged = false;
                                }
                            }
                            // For link imports, the dr handler, when one is attached, receives the
                            // deserialized file name and the link root's config location.
                            if (asLink && dr != null)
                            {
                                dr(this, (string)fName, (string)newRoot.FolderProperties.ConfigLocation);
                            }
                        }
                        //Refresh TTD
                        if (DroppedNode.Parent != null)
                        {
                            // Only the drop node's sibling list is refreshed, or the top-level
                            // list when the drop node has no parent. The whole tree is then reset.
                            RefreshTreeViewList(DroppedNode.Parent.TestList.ToList<BaseTest>());
                        }
                        else
                        {
                            RefreshTreeViewList(Root.TestList.ToList<BaseTest>());
                        }
                        ResetTestTree(Root);
                    }
                    #endregion
                }
                // Also reached when the file dialog was cancelled, so true does not by itself mean
                // a tree was imported.
                return true;
            }
            catch (System.UnauthorizedAccessException e)
            {
                // Access failures show a hint dialog and then fall through to the final return
                // false. Other exceptions are only traced.
                RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show("ERROR: " + e.Message + "\n****Hint: \n        Test Tree is readonly.\n        User not permitted.", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.DialogResult.OK, RALNOZA.QsprShared.Dialogs.MessageDialogType.Warning);
            }
            catch (Exception e)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "ImportTestTree " + e.Message, RALNOZA.QsprShared.Trace.TraceMessageType.Error);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Beginning from QSPR Rel 2.7, Tree Versions have fixed some of the issues found in QTM which were handled by forced synchronization.  
        /// With changes in newer tree versions, tree synchronization is necessary while loading older trees.  
        /// </summary>
        /// <param name="oldTreeVersion">Tree version of the imported tree</param>
        /// <param name="isTreeChanged">Is the Tree changed?</param>
        /// <param name="multiSelectTests">List of tests to Synchronize</param>
        private void HandleSynchronization(double oldTreeVersion, bool isTreeChanged, FolderTest multiSelectTests)
        {
            RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "HandleSynchronization, oldTreeVersion=" + oldTreeVersion, RALNOZA.QsprShared.Trace.TraceMessageType.Enter);
            // A version 1.0 tree only gets non-QTM loop links added and the tree marked as
            // changed. Any other version goes to the synchronization branch when it is below 13.0
            // or AutoSyncTree is on.
            if (oldTreeVersion == 1.0)
            {
                AddNonQTMLoopLinks();
                TreeChanged = true;
            }
            else if (oldTreeVersion < 13.0 || _scheduler.QTMData.WConfig.AutoSyncTree)
            {
                // Synchronization also runs when the AutoSyncTree option is ON.
                try
                {
                    {
                        // Inside that branch, synchronization actually runs only for a tree
                        // already at the current version or when AutoSyncTree is on. For example,
                        // an older tree below 13.0 with AutoSyncTree off passes the outer test but
                        // does nothing here.
                        if (TreeConverter.QSPR_TREE_VERSION == oldTreeVersion || _scheduler.QTMData.WConfig.AutoSyncTree)
                        {
                            // The THISPC target's test containers are reloaded into the registry
                            // before Synchronize runs on the given folder.
                            QTMTarget targ = RegistryRoot.GetTarget(THISPC);
                            foreach (var container in targ.TestContainers)
                            {
                                RegistryRoot.LoadContainer(container, false);
                            }
                            // The incoming isTreeChanged is replaced by the current TreeChanged
                            // value and restored afterwards. This undoes the TreeChanged = true
                            // that Synchronize sets.
                            isTreeChanged = TreeChanged;
                            Synchronize(multiSelectTests);
                            SetRetryCount();
                            // Branch indexes are filled in after synchronization, starting from
                            // Root.
                            UpdateBranchOnTestIndexForQSPR2Tree(Root, Root);
                            ResetTestTree(Root);
                            TreeChanged = isTreeChanged;
                        }
                    }
                }
                catch (Exception ee)
                {
                    // A failure only warns the user; the caller's import carries on.
                    RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show("Synchronize the new tree failed. \n " + ee.Message + " \n Make sure to   Synchronize on the tree once before running the tree", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.DialogResult.OK, RALNOZA.QsprShared.Dialogs.MessageDialogType.Warning);
                }
            }
        }

        #region Synchronize
        /// <summary>
        /// synchronize through the Qsprdotnet.
        /// </summary>
        private bool Synchronize(FolderTest multiSelectTests)
        {
            RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "Synchronize", RALNOZA.QsprShared.Trace.TraceMessageType.Enter);
            try
            {
                // Nothing happens and false is returned when no test is selected, even if a folder
                // was passed in.
                if (TestTreeSelectionManager.SelectedTests.Count > 0)
                {//[TFS#1535]Need to check first in case we're not in marriage mode
                    // With no folder given, a temporary folder is built holding a dummy entry for
                    // each selected test, each reset first, so all selections are synchronized
                    // together.
                    if (multiSelectTests == null)
                    {
                        multiSelectTests = new FolderTest("MultipleSelect");
                        foreach (var test in TestTreeSelectionManager.SelectedTests)
                        {
                            ResetTestTree(test);
                            multiSelectTests.AddDummyTest(test);
                        }
                    }
                    // After SyncTests, the tree and data-collection change flags are raised and
                    // registration is marked synchronized.
                    _scheduler.SyncTests(multiSelectTests);
                    TreeChanged = true;
                    TreeChangedDataCollection = true;
                    GlobalStatus.RegistrationStatus.Synchronized = true; // no sync needed.
                    BaseTest tt = TestTreeSelectionManager.SelectedTests[0];
                    // The first selected test is shown in the property view. Its parameters are
                    // shown only when it is not a folder.
                    ttdPropView.CurrentNode = tt;
                    if (!(tt is FolderTest))
                        ttdParameterView.Parameters = tt.Properties.Parameters;
                    return true;
                }
            }
            catch (Exception e)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "Synchronize " + e.Message, RALNOZA.QsprShared.Trace.TraceMessageType.Error);
            }
            return false;

        }
        #endregion
        #region SetRetryCount
        /// <summary>
        /// Set Retry count
        /// </summary>
        /// <returns>Success</returns>
        private bool SetRetryCount()
        {
            try
            {
                // Any exception from Root.ResetRetryCount is swallowed and reported as false.
                Root.ResetRetryCount();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #region UpdateBranchOnTestIndexForQSPR2Tree


        /// <summary>
        /// Walks rootFolder recursively. A test whose post-condition branches to a named test but
        /// has no BranchTestIndex gets its index resolved by searching for that name. A
        /// post-condition with an empty branch name is dropped when StopOnError is anything but
        /// NoStop.
        /// </summary>
        void UpdateBranchOnTestIndexForQSPR2Tree(FolderTest rootFolder, RootTest treeRootFolder)
        {
            try
            {
                foreach (BaseTest test in rootFolder.TestList)
                {
                    if (test.Properties.PostCondition != null && test.Properties.PostCondition.Action == PostConditionActions.BranchToTest && test.Properties.PostCondition.BranchOnTestName != null)
                    {
                        if (test.Properties.PostCondition.BranchOnTestName.Length > 0)
                        {
                            if (test.Properties.PostCondition.BranchTestIndex == null || (test.Properties.PostCondition.BranchTestIndex != null && test.Properties.PostCondition.BranchTestIndex.Length == 0))
                            {
                                try
                                {

                                    string testName = test.Properties.PostCondition.BranchOnTestName;
                                    // The search starts from the node stored under this test's
                                    // Index in TestNodesColl.
                                    BaseTest currentNode =TestNodesColl[test.Index];
                                    // The selection is reset to just the start node because
                                    // SearchANode reports a hit by replacing SelectedTests[0]. The
                                    // selection is therefore left on the found target afterwards.
                                    TestTreeSelectionManager.ClearSelections();
                                    TestTreeSelectionManager.SelectTest(currentNode, false, false);
                                    // SearchNodes looks only at nodes after the start node in
                                    // pre-order, so a target that appears earlier in the tree is
                                    // not found and the index stays empty.
                                    bool found = SearchNodes(currentNode, testName, RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.Name, false);

                                    if (found && TestTreeSelectionManager.SelectedTests[0] != null && TestTreeSelectionManager.SelectedTests[0] != null)
                                    {
                                        BaseTest newBranchOnTest = TestTreeSelectionManager.SelectedTests[0];
                                        test.Properties.PostCondition.BranchTestIndex = newBranchOnTest.Index;
                                    }
                                }
                                catch
                                {
                                    // Ignored
                                }
                            }
                        }
                        else if (test.Properties.StopOnError != StopOnErrorTypes.NoStop)
                        {
                            test.Properties.PostCondition = null;
                        }
                    }
                    // Folders are descended whether or not their own post-condition was handled.
                    if (test is FolderTest)
                    {
                        FolderTest innerFolder = (FolderTest)test;
                        UpdateBranchOnTestIndexForQSPR2Tree(innerFolder, treeRootFolder);

                    }
                }
            }
            catch (Exception ex)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "UpdateBranchOnTestIndexForQSPR2Tree " + ex.Message, RALNOZA.QsprShared.Trace.TraceMessageType.Error);
            }
        }

        #endregion
        #region Search Functions
        /// <summary>
        /// Search Nodes
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="searchString"></param>
        /// <param name="searchtype"></param>
        /// <param name="childrenOnly"></param>
        /// <returns></returns>
        internal bool SearchNodes(BaseTest currentNode, string searchString, RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions searchtype, bool childrenOnly)
        {
            // Walks the tree in pre-order from currentNode, skipping currentNode itself, and stops
            // at the first node SearchANode accepts. With childrenOnly set, the walk never climbs
            // above the starting level.
            bool found = false;
            try
            {
                while (currentNode != null)
                {
                    #region find childrenNode
                    // A folder's first child is tested, then the rest of the folder through a
                    // recursive call limited to that level. Example: starting at folder A with
                    // child a1, then sibling B, the order visited is a1, then B.
                    if (currentNode is FolderTest && ((FolderTest)currentNode).TestList.Count > 0)
                    {
                        if (SearchANode(((FolderTest)currentNode).TestList[0], searchString, searchtype))
                        {
                            found = true;
                            break;
                        }
                        else if (SearchNodes(((FolderTest)currentNode).TestList[0], searchString, searchtype, true))
                        {
                            found = true;
                            break;
                        }
                    }
                    #endregion
                    #region find next sibling
                    // With no next sibling, the walk climbs through the ancestors until one has a
                    // next sibling. When it climbs past the top, currentNode becomes null and the
                    // outer loop ends.
                    BaseTest nextTest = TestTreeBrowser.GetNextSibling(currentNode, false);
                    while (nextTest == null && !childrenOnly)
                    {
                        #region Not found means look at parent's sibling or grand parent and sibling recursively

                        BaseTest pTest = currentNode.Parent;
                        while (pTest != null)
                        {
                            nextTest = TestTreeBrowser.GetNextSibling(pTest, false);
                            if (nextTest != null)
                            {
                                break;
                            }
                            pTest = pTest.Parent;
                        }
                        if (pTest == null)
                        {
                            nextTest = pTest;
                            currentNode = pTest;
                            break;
                        }
                        #endregion
                    }
                    currentNode = nextTest;
                    #endregion Find next sibling
                    // The node moved to is tested here; its children are visited in the next pass
                    // of the loop.
                    if (currentNode != null && SearchANode(currentNode, searchString, searchtype))
                    {
                        found = true;
                        break;
                    }
                }

            }
            catch (FormatException FError)
            {
                // Only FormatException is caught. Others, such as the ArgumentException a bad
                // regex pattern raises in SearchANode, reach the caller.
                Console.WriteLine(FError.Message);
            }
            return found;
        }

        /// <summary>
        /// Search Current node
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="searchString"></param>
        /// <param name="searchtype"></param>
        /// <returns></returns>
        private bool SearchANode(BaseTest currentNode, string searchString, RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions searchtype)
        {
            // Tests one node against the chosen search option. On a match it replaces the first
            // selected test with the node, expands every ancestor and scrolls the node into view.
            BaseTest dummyTest = currentNode;
            bool found = false;
            string paramValue = "", propertyString = "";
            string s = searchString;

            switch (searchtype)
            {
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.Name:
                    {
                        propertyString = dummyTest.Properties.TestName;
                        // The case-folded copy is used only for the plain substring test. The
                        // regex below uses the original searchString.
                        MatchCase(ref propertyString, ref s);
                        if (propertyString.Contains(s))
                        {
                            found = true;
                        }
                        else if (RALNOZA.QsprShared.GlobalData.GlobalStatus.AutomationMode && RALNOZA.QsprShared.GlobalData.GlobalStatus.RegexSupportEnabled)//regex = true
                        {//We need to check if it matches the regex.
                            // The regex is tried only in automation mode with regex support on. It
                            // is matched against the node's backslash path from TranslateTestPath,
                            // not against its bare name.
                            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(searchString);
                            propertyString = TranslateTestPath(dummyTest, true);
                            //Exclude the root in the path, so patterns used by regex only need to specify the test or something within. no root.
                            if (regex.IsMatch(propertyString))
                            {
                                found = true;
                            }
                        }

                        break;
                    }

                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.DisplayName:
                    {
                        propertyString = dummyTest.Properties.RealName;
                        MatchCase(ref propertyString, ref searchString);
                        if (propertyString.Contains(searchString))
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.Parameters:
                    {
                        if (dummyTest.Properties.Parameters.HasParameter(searchString, false, out paramValue))
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.RetryWhenFailed:
                    {
                        if (dummyTest.Properties.RetryCount > 0)
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.StopOnError:
                    {
                        if (dummyTest.Properties.StopOnError != StopOnErrorTypes.NoStop)
                        {
                            found = true;
                        }
                        break;
                    }

                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.ModifyIndex:
                    {
                        // LoopSetup counts as set unless it is empty or the text "False".
                        if (dummyTest.Properties.LoopSetup != string.Empty && dummyTest.Properties.LoopSetup != "False")
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.ManualStop:
                    {
                        if (dummyTest.Properties.BreakPoint == BreakPointTypes.Break)
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.BranchOnError:
                    {
                        // Any non-empty BranchOnError value counts as a match, whatever the search
                        // text.
                        if (dummyTest.Properties.BranchOnError != string.Empty)
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.PreCondition:
                    {
                        if (dummyTest.Properties.PreCondition != null)
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.PostCondition:
                    {
                        if (dummyTest.Properties.PostCondition != null)
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.BookKeeping:
                    {
                        if (dummyTest.Properties.BookKeeping)
                        {
                            found = true;
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.ErrorMessage:
                    {
                        // A null error code never matches.
                        propertyString = dummyTest.Properties.TestErrorCode;
                        if (propertyString != null)
                        {
                            MatchCase(ref propertyString, ref searchString);
                            if (propertyString.Contains(searchString))
                            {
                                found = true;
                            }
                        }
                        break;
                    }
                case RALNOZA.QsprShared.Config.WorkspaceConfig.SearchOptions.Comment:
                    {
                        propertyString = dummyTest.Properties.Comment;
                        if (propertyString != null)
                        {
                            // A blank search text matches any test whose comment is not null.
                            if (string.IsNullOrEmpty(searchString))
                            {
                                found = true; //Blank string found in every comment.
                            }
                            else
                            {
                                MatchCase(ref propertyString, ref searchString);

                                if (propertyString.Contains(searchString))
                                {
                                    found = true;
                                }
                            }
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            if (found == true)
            {
                // SelectedTests must hold at least one entry here, or RemoveAt(0) throws.
                // UpdateBranchOnTestIndexForQSPR2Tree selects the start node first for that
                // reason.
                TestTreeSelectionManager.SelectedTests.RemoveAt(0);
                TestTreeSelectionManager.SelectTest(currentNode, false, false);
                FolderTest parentFolderNode = currentNode.Parent;
                while (parentFolderNode != null)
                {
                    // Every ancestor is expanded so the tree view item exists before
                    // GetTreeItemFromTest looks it up.
                    parentFolderNode.Properties.Expanded = true;
                    parentFolderNode = parentFolderNode.Parent;
                }
                TreeViewItem selectedItem = TestTreeBrowser.GetTreeItemFromTest(testTreeView, currentNode);
                if (selectedItem != null)
                {
                    selectedItem.BringIntoView();
                }

                return true;
            }
            return false;
        }

        private void MatchCase(ref string propertyString, ref string searchString)
        {
            // When SearchCaseMatch is off, both strings are upper-cased, so "abc" matches "xABCy".
            // When it is on, they are left unchanged.
            if (!_scheduler.QTMData.WConfig.SearchCaseMatch)
            {
                propertyString = propertyString.ToUpper();
                searchString = searchString.ToUpper();
            }
        }
        #endregion

        #region zz Search for regex feature
        //TranslateTestPath will return something like:
        //if target string is \someroot\someothertest\deeperfolder\logger:
        //\someroot\someothertest\deeperfolder\logger
        //in case it is just \logger.
        //\logger
        private string TranslateTestPath(BaseTest testNode, bool excludeRootFromPath = true)
        {
            // Prepends ancestor names up to and including Root, stopping there. Example: test T in
            // folder F under Root named R gives "R\F\T", and the leading backslash makes it
            // "\R\F\T".
            string newPath = testNode.Properties.TestName;
            FolderTest parent = testNode.Parent;
            while (parent != null)
            {
                newPath = parent.Properties.TestName + "\\" + newPath;
                if (parent != Root)
                {
                    parent = parent.Parent;
                }
                else
                {
                    parent = null;
                }
            }
            if (excludeRootFromPath && !newPath.StartsWith("\\"))
            {
                newPath = "\\" + newPath;
            }


            return newPath;
        }
        //This method will search for all matching tests in the tree.  It will add all matches to a list, in the event there are multiples.
        //Additionally, it will return TRUE if matches were found, FALSE otherwise.
        //It leverages IsMatch to determine what constitutes a match.
        private bool FindMatchingTests(RootTest rootTest, string testName, out List<BaseTest> matchingTests)
        {
            // The name is first transformed by GetRegexMatchString. The stack holds the names on
            // the current path from rootTest down, for IsMatch to build paths from.
            matchingTests = new List<BaseTest>();
            BaseTest start = rootTest;
            Stack<string> currentTreeStack = new Stack<string>();
            string testNameToUse = GetRegexMatchString(testName);
            //look at the tests to see if anything with the same name exists.
            FindMatches(start, testNameToUse, ref matchingTests, currentTreeStack);
            return matchingTests.Count > 0;
        }

        internal string GetRegexMatchString(string name)
        {
            // Delegates to the static helper on TTDUltraTreeView so both tree views transform
            // names the same way.
            return TTDUltraTreeView.GetRegexMatchString(name);
        }

        private bool FindMatches(BaseTest testToSearchFrom, string testNameToMatch, ref List<BaseTest> matchingTests, Stack<string> currentTreeStack)
        {
            // Pre-order search. A matching node is added and its subtree is not searched. The push
            // and pop pair keeps the stack equal to the current path on every return.
            currentTreeStack.Push(testToSearchFrom.Properties.TestName);
            //If the name matches the test, add it and stop searching below it.
            if (IsMatch(testToSearchFrom, testNameToMatch, currentTreeStack))
            {
                matchingTests.Add(testToSearchFrom);
                currentTreeStack.Pop();
                return true;
            }

            FolderTest folder = testToSearchFrom as FolderTest;
            if (folder != null)
            {
                foreach (BaseTest t in folder.TestList)
                {
                    FindMatches(t, testNameToMatch, ref matchingTests, currentTreeStack);
                }
            }
            currentTreeStack.Pop();
            // Returns whether anything has been collected so far, including matches from earlier
            // calls, not only under this node.
            return matchingTests.Count > 0;
        }

        private bool IsMatch(BaseTest testToCheck, string testNameToMatch, Stack<string> currentTreeStack)
        {
            // In regex mode the pattern is matched against the stack-built path. Otherwise only an
            // exact, case-sensitive match of the test's own name counts.
            if (RALNOZA.QsprShared.GlobalData.GlobalStatus.AutomationMode && RALNOZA.QsprShared.GlobalData.GlobalStatus.RegexSupportEnabled)//regex = true
            {
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(testNameToMatch);
                string currentPath = GetTestPath(testToCheck, currentTreeStack);
                return regex.IsMatch(currentPath);
            }
            return testToCheck.Properties.TestName == testNameToMatch;
        }

        private string GetTestPath(BaseTest testToCheck, Stack<string> treeNames)
        {
            //just makes sure you can concat the whole stack into a path in order.
            Stack<string> tempStack = new Stack<string>(treeNames.Reverse<string>());
            // The stack enumerates newest first, so reversing it and pushing again leaves the
            // current test on top. Popping then builds the path backwards. Example: pushes R, F, T
            // give pops T, then F\T, then R\F\T, with no leading backslash, unlike
            // TranslateTestPath.
            string TestPath = "";
            while (tempStack.Count > 0)
            {
                if (TestPath.Length > 0)
                {
                    TestPath = tempStack.Pop() + "\\" + TestPath;
                }
                else
                {//The first string is assigned as the path directly.
                    TestPath = tempStack.Pop();
                }
            }
            return TestPath;
        }
        #endregion
    }
}
