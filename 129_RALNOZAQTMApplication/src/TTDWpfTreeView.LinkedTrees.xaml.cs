/*
 * Handles test folders whose contents are linked to a tree file on disk: it re-links and unlinks
 * them and reloads them when the file's hash no longer matches the stored checksum. It also has
 * helpers that act on the selected tests: collecting registry containers, sending test-case
 * searches to plugins and switching test cases to draft. reLinkTree calls UpdateLinkedTrees, which
 * checks the start node itself and then walks its descendants through UpdateTreeLinks, calling
 * UpdateLinkNode on each one. When a file has changed, LinkedTreeHasChanged clears the folder with
 * deleteLinkedFolder and imports the file again at the folder's place. The fields linksUpdated and
 * nestedLinkChange are reset at the start of every UpdateLinkedTrees pass and shared by these
 * methods. The first holds back the "all up to date" message, and the second limits the
 * nested-link message to one per pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Markup;
using RALNOZA.QSPR;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.DotNet;
using RALNOZA.QsprTestObjects.Tests.Script;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QTMInterface;
using RALNOZA.QTMInterface.Business_Objects;
using QsprMiscShared.Utilities;
using UserControl = System.Windows.Controls.UserControl;

namespace RALNOZA.QTMApplication
{
    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Walks a test subtree and appends one registry container for each DotNetTest or
        /// ScriptTest it meets, looked up by the test's RealName and TargetName. Folders are
        /// searched recursively. Nothing checks for duplicates, so two tests that map to the same
        /// container add it twice. The caller owns the list and must pass it non-null.
        /// </summary>
        private void GetContainers(BaseTest Node, ref List<QTMTestContainer> realNames)
        {
            if (Node is DotNetTest)
            {
                QTMTestContainer container = new QTMTestContainer();
                // The instance built on the line above is only a placeholder: GetContainerForTest
                // assigns the out parameter, and whatever it assigns is what gets added to the
                // list.
                RegistryRoot.GetContainerForTest(Node.Properties.RealName, Node.Properties.TargetName, out container);
                realNames.Add(container);
            }
            else if (Node is ScriptTest)
            {
                QTMTestContainer container = new QTMTestContainer();
                RegistryRoot.GetContainerForTest(Node.Properties.RealName, Node.Properties.TargetName, out container);
                realNames.Add(container);
            }
            // This check is a separate if rather than an else-if of the checks above, so the type
            // of the same node is tested again here to decide whether to descend.
            if (Node is FolderTest)
            {
                FolderTest node2 = (FolderTest)Node;
                foreach (BaseTest test in node2.TestList)
                {
                    GetContainers(test, ref realNames);
                }
            }
            else if (Node is RootTest)
            {
                // Reached only when the node is a RootTest and not a FolderTest. Its direct DotNet
                // and Script children are handled inline, and only its folder children are passed
                // on to the recursive call.
                RootTest node = (RootTest)Node;
                foreach (BaseTest test in node.TestList)
                {
                    if (test is DotNetTest)
                    {
                        QTMTestContainer container = new QTMTestContainer();
                        RegistryRoot.GetContainerForTest(test.Properties.RealName, test.Properties.TargetName, out container);
                        realNames.Add(container);
                    }
                    else if (test is ScriptTest)
                    {
                        QTMTestContainer container = new QTMTestContainer();
                        RegistryRoot.GetContainerForTest(test.Properties.RealName, test.Properties.TargetName, out container);
                        realNames.Add(container);
                    }
                    if (test is FolderTest)
                    {
                        FolderTest node2 = (FolderTest)test;
                        foreach (BaseTest test2 in node2.TestList)
                        {
                            GetContainers(test2, ref realNames);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the test cases from the current selection to every registered test-case plugin,
        /// each on a thread-pool thread. It then blocks in WaitForTestCasesPluginsToFinishWork,
        /// which is driven by the _testCasePluginsWaiting counter.
        /// </summary>
        private void FindTestCasesInDatabase(ObservableCollection<BaseTest> selectedNodesCollection)
        {
            List<TestCaseMaster> testCaseList = GetTestCaseProxiesFromSelectedNodes();
            // The counter is set to zero before any work is queued. When the selection holds no
            // test cases, nothing is queued and the wait starts with a count of zero.
            _testCasePluginsWaiting = 0;
            if (testCaseList.Count > 0)
            {
                foreach (var plugin in TestCasesPluginsColl.Values)
                {
                    // In C# 5 and later, each foreach iteration has its own plugin variable, so
                    // every queued lambda calls the plugin from its own iteration.
                    ThreadPool.QueueUserWorkItem(state => plugin.FindTestCasesInDatabase(testCaseList));
                    _testCasePluginsWaiting++;
                }
            }
            WaitForTestCasePluginsToFinishWork();
        }

        /// <summary>
        /// Sets every selected TestCaseTest to Draft approval and marks it dirty. Any other test
        /// types in the selection are skipped.
        /// </summary>
        private void SwitchTestCaseToDraft()
        {
            var selectedTests = TestTreeSelectionManager.SelectedTests;
            foreach (BaseTest node in selectedTests)
            {
                if (node is TestCaseTest)
                {
                    (node as TestCaseTest).TestCaseProperties.Status = ApprovalStates.Draft;
                    TrySetTestCaseDirty(node as TestCaseTest);

                    // Turning IsSelected off and back on leaves the node selected. The two changes
                    // to that property give anything that reacts to it a chance to pick up the new
                    // Draft status.
                    node.Properties.IsSelected = false;
                    node.Properties.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Re-links the first selected test, but only when it is a folder that is a link root whose
        /// link is inactive. After the user confirms, it reloads that folder from its link location
        /// and refreshes the tree. It returns true only on that path. Every other case shows an
        /// error explaining why the selection cannot be re-linked and returns false, and so does
        /// any exception, which is traced as Fatal.
        /// </summary>
        private bool reLinkTree()
        {
            TraceMessage.Write(ToString(), "Relink Tree");
            try
            {
                if (TestTreeSelectionManager.SelectedTests.Count > 0)
                {
                    // Only the first selected test is considered, even when several are selected.
                    BaseTest selNode = TestTreeSelectionManager.SelectedTests[0];

                    if (selNode is FolderTest)
                    {
                        FolderTest fTest = (FolderTest)selNode;

                        // The link must still be marked as a root (LinkRoot) while inactive.
                        // UnlinkTree leaves it in that state when the user asks to keep the link
                        // information.
                        if (fTest.FolderProperties.LinkRoot && fTest.FolderProperties.IsLinkActive == false)
                        {
                            DialogResult res = AppMessageDialog.Show("QSPR will Re-link to the latest tree version of '" + fTest.FolderProperties.LinkLocation + "' on the file system.", "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.InformationSameLine);
                            if (res != DialogResult.OK)
                                return false;

                            fTest.FolderProperties.LinkRoot = true;
                            fTest.FolderProperties.IsLinkActive = true;

                            // The call passes reLink true, so LinkedTreeHasChanged imports without
                            // asking the user. openTree false leaves the "up to date" message
                            // possible.
                            UpdateLinkedTrees(selNode, true, false);

                            MarkCurrLinkStatus(fTest, true, true);
                            RefreshTree(testTreeView);
                            ResetTestTree(Root);
                            RefreshTreeViewList(Root.TestList.ToList());

                            return true;
                        }
                        else if (fTest.Properties.LinkNode && fTest.Properties.IsLinkActive == true)
                        {
                            AppMessageDialog.Show("The selected folder is part of an already linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }
                        else
                        {
                            // Climbs from the selected folder towards the root to find out whether
                            // it sits inside an inactive linked tree. If so, the user is told to
                            // re-link at that tree's root; otherwise the folder was never linked.
                            bool found = false;
                            BaseTest tRunner = selNode;
                            while (tRunner.Parent != null)
                            {
                                if (tRunner.Parent.FolderProperties.LinkRoot && tRunner.Parent.FolderProperties.IsLinkActive == false)
                                {
                                    AppMessageDialog.Show("Please re-link at the root level of the linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                                    found = true;
                                    break;
                                }
                                tRunner = tRunner.Parent;
                            }
                            if (!found)
                            {
                                AppMessageDialog.Show("The selected folder was never linked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                            }
                        }
                    }
                    else
                    {
                        BaseTest runner = selNode;
                        // A non-folder test can only be re-linked through its link root folder.
                        // The message shown depends on whether that root's link is active,
                        // inactive or absent.
                        FolderTest tRootFolder = runner.GetLinkRootFolder();

                        if (tRootFolder != null)
                        {
                            if (tRootFolder.FolderProperties.IsLinkActive == true && tRootFolder.FolderProperties.LinkRoot)
                            {
                                AppMessageDialog.Show("The selected test is part of an already linked tree..", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                            }
                            else if (tRootFolder.FolderProperties.IsLinkActive == false && tRootFolder.FolderProperties.LinkRoot)
                            {
                                AppMessageDialog.Show("Please re-link at the root level of the linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                            }
                            else
                            {
                                AppMessageDialog.Show("Only unlinked folders can be re-linked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                            }
                        }
                        else
                        {
                            AppMessageDialog.Show("Only unlinked folders can be re-linked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "Relink Node " + ex.Message, TraceMessageType.Fatal);
            }
            return false;
        }

        private void UpdateLinkedTrees(BaseTest pNode, bool reLink, bool openTree)
        {
            TraceMessage.Write(ToString(), "UpdateLinkedTrees");
            UpdateLinkedTrees(pNode, reLink, openTree, false);
        }

        /// <summary>
        /// Resets the per-pass flags and then processes the start node (the whole tree when pNode
        /// is null). The start node is handled by UpdateLinkNode and its descendants by
        /// UpdateTreeLinks.
        /// </summary>
        private void UpdateLinkedTrees(BaseTest pNode, bool reLink, bool openTree, bool userChangedLink)
        {
            TraceMessage.Write(ToString(), "UpdateLinkedTrees(UltraTreeNode pNode, bool reLink, bool openTree, bool userChangedLink)");
            // Both flags must be cleared here, because UpdateLinkNode and LinkedTreeHasChanged
            // only ever set them to true during the walk.
            nestedLinkChange = false;
            linksUpdated = false;
            if (pNode == null)
            {
                pNode = Root;
            }
            // The start node is checked on its own because UpdateTreeLinks calls UpdateLinkNode
            // only on children, never on the node it is given.
            UpdateLinkNode(pNode, reLink);
            UpdateTreeLinks(pNode, reLink, false, openTree, userChangedLink);
        }

        /// <summary>
        /// Depth-first walk over a folder's children. A child folder that has children is walked
        /// before UpdateLinkNode runs on the child itself, so deeper link roots are refreshed
        /// first. Nodes that are not folders are ignored.
        /// </summary>
        private void UpdateTreeLinks(BaseTest pNode, bool reLink, bool repeat, bool openTree, bool userChangedLink)
        {
            TraceMessage.Write(ToString(), "UpdateTreeLinks");
            if (pNode is FolderTest)
            {
                // The Count is read on every pass. UpdateLinkNode can remove the current child
                // from this list or import new nodes into it, which shifts the indices of later
                // children.
                for (int i = 0; i < ((FolderTest)pNode).TestList.Count; i++)
                {
                    BaseTest testNode = ((FolderTest)pNode).TestList[i];
                    if (testNode is FolderTest && ((FolderTest)testNode).TestList.Count > 0)
                    {
                        // Recursive calls pass repeat true, so the "up to date" message can only
                        // come from the top-level call.
                        UpdateTreeLinks(testNode, reLink, true, openTree, userChangedLink);
                    }
                    UpdateLinkNode(testNode, reLink);
                    // The message appears only when all of these hold: this is the top-level call,
                    // no link has been updated, openTree and userChangedLink are both false, and
                    // the child is a folder whose own child count minus one equals its index i.
                    // For example, a folder at index 2 with three children meets the last
                    // condition.
                    if (repeat == false && linksUpdated == false && testNode is FolderTest && i == ((FolderTest)testNode).TestList.Count - 1 && openTree == false && userChangedLink == false)
                    {
                        AppMessageDialog.Show("All Linked Tree(s) is/are up to date with their latest version on the file system.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Confirmation);
                    }
                }
            }
        }

        /// <summary>
        /// Checks one folder that is an active link root against its tree file and decides whether
        /// the folder must be reloaded. A differing hash leads to LinkedTreeHasChanged. A missing
        /// file leads the user to browse for it, keep the last version or delete the folder. Nodes
        /// that are not active link-root folders are left untouched.
        /// </summary>
        private void UpdateLinkNode(BaseTest tNode, bool reLink)
        {
            TraceMessage.Write(ToString(), "UpdateLinkNode");
            if (tNode is FolderTest)
            {
                FolderTest fTest = (FolderTest)tNode;
                if (fTest.FolderProperties.LinkRoot)
                {
                    if (fTest.FolderProperties.IsLinkActive == true)
                    {
                        // A link to the tree that is currently open is reported as circular, but
                        // processing continues. Setting linksUpdated also holds back the "up to
                        // date" message.
                        if (fTest.FolderProperties.LinkLocation == TreeDisplayName)
                        {
                            linksUpdated = true;
                            AppMessageDialog.Show("There exists a circular reference." + Environment.NewLine + "Please open the linked tree separately to resolve the issue if it is unintended.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                        }
                        bool needsConversion = false;
                        string linkLocation = fTest.FolderProperties.LinkLocation;

                        // A compressed link is unpacked next to itself, and the local linkLocation
                        // then points at the unpacked copy. The extension test lowercases the
                        // path, so it does not depend on letter case.
                        if (linkLocation.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
                        {
                            string nexFilePath = GetDecompressedFileName(linkLocation);

                            FileCompressionUtility.DecompressFile(linkLocation, nexFilePath);
                            linkLocation = nexFilePath;
                        }

                        // A link whose extension is not the current tree extension either switches
                        // to a sibling file with the same name and the current extension, if the
                        // user accepts, or is marked for conversion.
                        if (String.IsNullOrEmpty(linkLocation) == false && Path.GetExtension(linkLocation) != TREE_FILE_EXTENSION)
                        {
                            // Builds the candidate path from the same directory and base name. For
                            // example, a link to dir\a.old gives dir\a followed by
                            // TREE_FILE_EXTENSION.
                            string nextFilePath = Path.GetDirectoryName(linkLocation) + "\\" + Path.GetFileNameWithoutExtension(linkLocation) + TREE_FILE_EXTENSION;
                            if (File.Exists(nextFilePath))
                            {
                                DialogResult res = AppMessageDialog.Show("Newer version of the Linked Tree " + nextFilePath + " is available. Do you want to update the link ?", "QTM - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.No, MessageDialogType.InformationSameLine);
                                if (res == DialogResult.Yes)
                                {
                                    fTest.FolderProperties.LinkLocation = nextFilePath;
                                }
                                else
                                {
                                    needsConversion = true;
                                }
                            }
                            else
                                needsConversion = true;

                            // This test runs on linkLocation, which already holds the unpacked
                            // path whenever unpacking happened above. The unpacked file is deleted
                            // only when that path still ends with the compressed extension.
                            if (linkLocation.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
                            {
                                string fName = GetDecompressedFileName(linkLocation);
                                File.Delete(fName);
                            }
                        }

                        byte[] checksum = new byte[0];

                        // The path is read from LinkLocation and not from the local linkLocation,
                        // so the unpacked copy is not what gets converted or hashed here.
                        string fileName = fTest.FolderProperties.LinkLocation;
                        if (needsConversion)
                        {
                            double version; string pathToConvertedTree; bool hasChanged;
                            // If conversion fails, the method returns before the checksum is
                            // compared, and the folder keeps its current contents and stored
                            // checksum.
                            if (!ConvertTree(fileName, out version, out pathToConvertedTree, out hasChanged))
                            {
                                AppMessageDialog.Show("Cannot update linked tree to current version.", DialogResult.OK, MessageDialogType.Error);
                                return;
                            }
                            fileName = pathToConvertedTree;
                        }

                        // The file is resolved to an absolute path with
                        // PathUtils.ConvertToAbsolute against TreeName before it is hashed. An
                        // empty hash array is treated as a file that could not be found.
                        string tLocation = PathUtils.ConvertToAbsolute(TreeName, fileName);
                        checksum = LinkedTree.GetFileHash(tLocation);

                        if (checksum.Length == 0)
                        {
                            linksUpdated = true;
                            DialogResult res = AppMessageDialog.Show("Can not find the linked tree xml file: " + Environment.NewLine + "'" + fTest.FolderProperties.LinkLocation + "'" + Environment.NewLine + "Would you like to browse for the file ?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Error, DialogResult.No, MessageDialogType.Error);
                            if (res == DialogResult.Yes)
                            {
                                OpenFileDialog OpenFileDialog = new OpenFileDialog();
                                OpenFileDialog.Filter = TEST_TREE_DIALOG_FILTER;
                                OpenFileDialog.FilterIndex = 1;
                                OpenFileDialog.RestoreDirectory = true;
                                res = OpenFileDialog.ShowDialog();
                                if (res == DialogResult.OK)
                                {
                                    // A file the user picks by browsing is hashed directly from
                                    // the chosen path, without the absolute-path conversion used
                                    // above.
                                    fTest.FolderProperties.LinkLocation = OpenFileDialog.FileName;
                                    checksum = LinkedTree.GetFileHash(fTest.FolderProperties.LinkLocation);
                                }
                                else
                                {
                                    AppMessageDialog.Show("Last updated version of the linked tree will be used.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.InformationSameLine);
                                    // Reusing the stored checksum makes the comparison below
                                    // equal, so the folder keeps its last imported contents.
                                    checksum = fTest.FolderProperties.LinkChecksum;
                                }
                            }
                            else
                            {
                                res = AppMessageDialog.Show("Do you want to use the last updated version of the linked tree ?" + Environment.NewLine + "Caution: The linked tree will be deleted otherwise.", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.Yes, MessageDialogType.InformationSameLine);
                                if (res == DialogResult.Yes)
                                {
                                    checksum = fTest.FolderProperties.LinkChecksum;
                                }
                                else
                                {
                                    // When the user neither browses nor keeps the old version, the
                                    // folder's children are deleted and the folder is removed from
                                    // its parent. The method returns at once, so the callback at
                                    // the end does not run for this folder.
                                    if (tNode is FolderTest)
                                    {
                                        deleteLinkedFolder(((FolderTest)tNode).TestList.ToList());

                                    }
                                    if (tNode.Parent != null)
                                    {
                                        tNode.Parent.Remove(tNode);
                                    }
                                    RefreshTree(testTreeView);
                                    return;
                                }
                            }
                        }

                        // When the hashes differ, the folder is reloaded through
                        // LinkedTreeHasChanged. When they match, the registration rule and the
                        // stored configuration are checked instead.
                        if (LinkedTree.AreChecksumsEqual(fTest.FolderProperties.LinkChecksum, checksum) == false)
                        {
                            LinkedTreeHasChanged(tNode, reLink, fTest);
                        }
                        else
                        {
                            // Adding an empty string to -1 gives the string "-1". A linked tree
                            // with that ID is rejected when the root only accepts registered
                            // linked trees.
                            if (Root.RootProperties.RegisteredLinkedTreeOnly == true && fTest.FolderProperties.LinkTreeStringID == -1 + "")
                            {
                                AppMessageDialog.Show(string.Format("Linked tree {0} must be a registered tree.  Please open the tree separately and register to resolve.", fTest.FolderProperties.LinkLocation), "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                            }
                            else
                            {
                                try
                                {
                                    // If checkConfig throws, updateConfig is called with the link
                                    // location instead. Any exception is handled the same way.
                                    LinkedTree.checkConfig(fTest.FolderProperties);
                                }
                                catch (Exception)
                                {
                                    LinkedTree.updateConfig(fTest.FolderProperties.LinkLocation);
                                }
                            }
                        }

                        // When dr is set, it is invoked for every active link root that reaches
                        // this point, whether or not its checksum matched.
                        if (dr != null)
                        {
                            dr(this, fTest.FolderProperties.LinkLocation, fTest.FolderProperties.ConfigLocation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to a linked folder whose file hash has changed. A nested link (a link node inside
        /// another linked tree) only gets a one-time message per pass. Otherwise, once the user
        /// agrees (or when re-linking or auto-update skips the question) and the tree may still be
        /// linked, the folder's children are deleted, the file is imported again next to the old
        /// folder, and the old folder is removed.
        /// </summary>
        private void LinkedTreeHasChanged(BaseTest tNode, bool reLink, FolderTest fTest)
        {
            FolderTest nextFolder = null;
            linksUpdated = true;
            // nestedLinkChange limits this message to once per UpdateLinkedTrees pass, however
            // many nested links have changed.
            if (fTest.Properties.LinkNode && fTest.Properties.IsLinkActive == true)
            {
                if (nestedLinkChange == false)
                {
                    AppMessageDialog.Show("Nested Link has changed. Please open the linked tree separately if you wish to resolve.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.InformationSameLine);
                    nestedLinkChange = true;
                }
            }
            else
            {
                // The answer defaults to Yes, so a re-link, or a root with AutoUpdateLinkedTree
                // set, reloads without asking the user.
                DialogResult res = DialogResult.Yes;
                if (reLink == false)
                {
                    if (Root.RootProperties.AutoUpdateLinkedTree == false)
                    {
                        res = AppMessageDialog.Show("The Linked tree file '" + fTest.FolderProperties.LinkLocation + "' has changed on the file system." + Environment.NewLine + "Do you want QSPR to update the linked tree ?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Information, DialogResult.No, MessageDialogType.InformationSameLine);
                    }
                    else
                    {
                        res = DialogResult.Yes;
                    }
                }

                if (res == DialogResult.Yes)
                {
                    // If registration is lost, the method returns before anything is deleted, so
                    // the folder keeps its old contents and its stored checksum.
                    if (LinkedTree.CanLinkTree(fTest.FolderProperties.LinkLocation, Root.RootProperties.RegisteredLinkedTreeOnly) == false)
                    {
                        AppMessageDialog.Show("The tree '" + fTest.FolderProperties.LinkLocation + "' has lost its registration and hence can not be updated." + Environment.NewLine + "QSPR will link back to the last updated version of the tree. Please open the tree separately and register to resolve.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                        return;
                    }

                    if (res == DialogResult.Yes)
                    {
                        // The replacement folder takes the old folder's test name and is handed to
                        // FolderProperties.Copy together with the old folder's properties. It is
                        // then passed to ImportTestTree.
                        nextFolder = new FolderTest(fTest.Properties.TestName);
                        fTest.FolderProperties.Copy(nextFolder.FolderProperties);
                    }
                    // The parent and the previous sibling are captured before deleteLinkedFolder
                    // changes the tree, so the import anchor does not depend on the deletion.
                    FolderTest parentFolder = tNode.Parent;
                    BaseTest prevSibling = TestTreeBrowser.GetPreviousSibling(tNode);

                    if (tNode is FolderTest)
                    {
                        deleteLinkedFolder(((FolderTest)tNode).TestList.ToList());
                    }

                    // With no previous sibling, the parent becomes the anchor and is expanded.
                    // Otherwise the sibling is collapsed.
                    if (prevSibling == null)
                    {
                        prevSibling = parentFolder;
                        prevSibling.Properties.Expanded = true;
                    }
                    else
                    {
                        prevSibling.Properties.Expanded = false;
                    }
                    // Climbs from the anchor until it is a direct child of parentFolder,
                    // collapsing each node it passes. Any exception raised during the climb is
                    // caught and ignored.
                    if (prevSibling != null && prevSibling != parentFolder && prevSibling.Parent != null)
                    {
                        try
                        {
                            while (prevSibling.Parent != parentFolder)
                            {
                                prevSibling = prevSibling.Parent;
                                prevSibling.Properties.Expanded = false;
                            }
                        }
                        catch
                        {
                        }
                    }

                    // The import runs before the old folder is removed. The old node is then taken
                    // out of its parent's TestList only if it is still listed there.
                    ImportTestTree(true, prevSibling, fTest.FolderProperties.LinkLocation, nextFolder, new ImportTestsInfo());

                    if (tNode.Parent != null)
                    {
                        if (tNode.Parent.TestList.Contains(tNode))
                            tNode.Parent.TestList.Remove(tNode);
                    }

                    RefreshTree(testTreeView);
                }
            }
        }

        /// <summary>
        /// Removes every node in the list from its parent and marks both the tree and the global
        /// linked-tree status as changed. It then hands the parent and the index recorded for the
        /// last node to SelectedNextNode. With an empty list, a new empty FolderTest and index 0
        /// are passed instead.
        /// </summary>
        private void deleteLinkedFolder(List<BaseTest> NodeList)
        {
            GlobalStatus.RegistrationStatus.LinkedTreeChanged = true;
            TreeChanged = true;

            FolderTest parentNode = new FolderTest();
            ArrayList Nodes = new ArrayList();
            int postiion = 0;
            // Each pass overwrites parentNode and the index, so only the last node's values
            // survive. For children A, B and C at indexes 0 to 2, the index passed on is 2,
            // recorded before anything is removed.
            foreach (BaseTest subNode in NodeList)
            {
                Nodes.Add(subNode);
                parentNode = subNode.Parent;
                postiion = parentNode.TestList.IndexOf(subNode);
            }
            // Removal happens in a second loop, after all indexes have been recorded, so no
            // earlier removal shifts a recorded index.
            foreach (BaseTest subNode in Nodes)
            {
                var p = subNode.Parent;
                p.Remove(subNode);
            }

            SelectedNextNode(parentNode, postiion);
        }

        /// <summary>
        /// Unlinks the first selected test, but only when it is a folder that is an active link
        /// root and not itself a nested link node. The user chooses whether to drop the link
        /// completely or keep it inactive for a later re-link. The method returns true only on that
        /// path. Every other case shows an error and returns false, and so does any exception,
        /// which is traced as Fatal.
        /// </summary>
        private bool UnlinkTree()
        {
            TraceMessage.Write(ToString(), "Unlink Tree");

            DialogResult res;

            try
            {
                if (TestTreeSelectionManager.SelectedTests.Count > 0)
                {
                    BaseTest selNode = TestTreeSelectionManager.SelectedTests[0];

                    if (selNode is FolderTest)
                    {
                        FolderTest fTest = (FolderTest)selNode;

                        if (fTest.FolderProperties.LinkRoot && fTest.FolderProperties.IsLinkActive == true && fTest.Properties.LinkNode == false)
                        {
                            res = AppMessageDialog.Show("Do you want QSPR to remember the link information for a possible re-linking in future?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.No, MessageDialogType.InformationSameLine);
                            if (res == DialogResult.No)
                            {
                                removeLink(fTest);
                                MarkCurrLinkStatus(fTest.TestList, false);
                            }
                            else
                            {
                                // Keeping the link leaves LinkRoot set with IsLinkActive false,
                                // which is the state reLinkTree accepts. The stored checksum is
                                // replaced with an empty array, so a later re-link compares the
                                // file's hash against an empty array rather than the last imported
                                // hash.
                                fTest.FolderProperties.IsLinkActive = false;
                                fTest.FolderProperties.LinkChecksum = new byte[0];
                                MarkCurrLinkStatus(fTest.TestList, true, false);
                            }
                            RefreshTree(testTreeView);
                            ResetTestTree(Root);
                            RefreshTreeViewList(Root.TestList.ToList());

                            return true;
                        }
                        else if (fTest.Properties.LinkNode && fTest.Properties.IsLinkActive == true)
                        {
                            AppMessageDialog.Show("Please unlink at the root level of the linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                        }
                        else
                            AppMessageDialog.Show("The selected folder is not linked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                    }
                    else
                    {
                        // Tests that are not folders are never unlinked. The message only tells
                        // the user whether the test belongs to an active linked tree.
                        if (selNode.Properties.LinkNode && selNode.Properties.IsLinkActive == true)
                            AppMessageDialog.Show("Please unlink at the root level of the linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                        else
                            AppMessageDialog.Show("Only linked folders can be unlinked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "Unlink Node " + ex.Message, TraceMessageType.Fatal);
            }
            return false;
        }
    }
}
