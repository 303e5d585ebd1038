/*
 * Imports test trees into the tree view and keeps linked sub-trees in step with their files on
 * disk; it also dispatches toolbar commands and tracks what kind of node is selected. IncludeNodes
 * and HandleRemovingRootFolder build the nodes for an imported tree through ConstructPasteTree and
 * attach them with AddNewNode, with bLoadingTree and importingTrees raised while they work.
 * UpdateLinkedTrees resets the run flags nestedLinkChange and linksUpdated, then UpdateTreeLinks
 * walks the tree depth first and calls UpdateLinkNode on every node. UpdateLinkNode compares an
 * active link root's stored checksum with the file's current hash and hands changed links to
 * LinkedTreeHasChanged. LinkedTreeHasChanged clears the old contents with deleteLinkedFolder and
 * imports the file again. UpdateTestTreeNodeStatus classifies the selected node, and the
 * CurrentTestTreeNodeStatus setter passes that class on to GlobalStatus and to the toolbar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using System.Security.Cryptography;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;

using RALNOZA.QTMInterface;
using RALNOZA.QTMInterface.Classes;
using RALNOZA.QTMInterface.Interface;
using RALNOZA.QTMInterface.Business_Objects;
using RALNOZA.QTMTestCases;
using RALNOZA.QTMTargetHelper;
using RALNOZA.QTMSecurity;
using QSPRTestCaseKernel;
using RALNOZA.QTMScriptKernel;
using RALNOZA.QTMLabViewKernel;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.Utils;
using RALNOZA.QTMEmbeddedClient;

using hive = HIVECOMKERNELLib;
using COMKERNELLib;
using System.Diagnostics;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn 
    {
        /// <summary>
        /// Places the tests of rTest under DroppedNode as one folder, or as separate children when
        /// removeRootFolder is set and destinationName is given. Exceptions are traced and
        /// swallowed, so a failed include only leaves a trace entry.
        /// </summary>
        private void IncludeNodes(UltraTreeNode DroppedNode, RootTest rTest, FolderTest oldRootFolder, bool aslink,
            RALNOZA.QTMInterface.Position insertPosition, bool removeRootFolder, bool isQSPR2Tree, string destinationName)
        {
            TraceMessage.Write(this.ToString(), "IncludeNodes", TraceMessageType.Trace);
            try
            {
                // Default container named after the imported root; the QSPR2 branch replaces it
                // and the other branch fills it.
                FolderTest tFolder = new FolderTest(rTest.Properties.TestName);
                if (isQSPR2Tree)
                {
                    // A QSPR2 tree already carries its root folder as the first entry of TestList.
                    // An empty list or a first entry that is not a FolderTest throws here, and the
                    // catch below traces it.
                    tFolder = (FolderTest)rTest.TestList[0];

                    // Only in automation mode with no destination name does the folder take the
                    // drop node's name and lose empty StartUp nodes.
                    if (string.IsNullOrEmpty(destinationName) && GlobalStatus.AutomationMode)
                    {
                        tFolder.FolderProperties.TestName = DroppedNode.Text;
                        // ToList takes a snapshot of the child nodes, so DeleteNode can remove
                        // nodes without changing the collection being enumerated.
                        foreach (UltraTreeNode pNode in DroppedNode.Nodes.Cast<UltraTreeNode>().ToList())
                        {
                            if (pNode.Text == "StartUp" && pNode.Nodes.Count == 0)
                            {
                                // DeleteNode is given this one node, so no confirmation is asked.
                                ultraTreeTTDView.SelectedNodes.Clear();
                                DeleteNode(pNode);
                            }
                        }
                    }

                    // When the tree is added as a link, the folder is cleared as a LinkNode,
                    // because it is the link's top folder rather than a node nested inside it.
                    if (aslink)
                    {
                        tFolder.Properties.LinkNode = false;
                    }
                }
                else
                {
                    // Non-QSPR2 trees have no folder of their own, so every top-level test is
                    // moved into the new folder.
                    foreach (BaseTest child in rTest.TestList)
                    {
                        tFolder.Add(child);
                    }
                }

                // Both conditions are needed; with an empty destinationName the root folder is
                // kept even when removeRootFolder is true.
                if (removeRootFolder && !string.IsNullOrEmpty(destinationName))
                {
                    HandleRemovingRootFolder(tFolder, insertPosition, DroppedNode);
                }
                else
                {
                    bLoadingTree = true;
                    // Scratch parent: ConstructPasteTree builds the new subtree under it, and its
                    // first child is what AddNewNode later attaches.
                    UltraTreeNode tRootNode = new UltraTreeNode("", "Temp");

                    if (oldRootFolder != null)
                    {
                        // With a previous root folder, its FolderProperties Copy is called with
                        // the new folder's properties, so properties of an earlier import are
                        // carried over.
                        oldRootFolder.FolderProperties.Copy(tFolder.FolderProperties);

                        // A config location the user edited on the link is kept; otherwise the
                        // location and checksum come from the imported tree.
                        if (!tFolder.FolderProperties.LinkConfigLocationEdited)
                        {
                            tFolder.FolderProperties.ConfigLocation = rTest.FolderProperties.ConfigLocation;
                            tFolder.FolderProperties.ConfigChecksum = rTest.FolderProperties.ConfigChecksum;
                        }
                    }
                    else
                    {
                        tFolder.FolderProperties.ConfigLocation = rTest.FolderProperties.ConfigLocation;
                        tFolder.FolderProperties.ConfigChecksum = rTest.FolderProperties.ConfigChecksum;
                    }

                    // Link identity, checksum, registration data, check state and error code
                    // always come from the imported tree, whatever was copied above.
                    tFolder.Properties.CheckStateTest = rTest.Properties.CheckStateTest;
                    tFolder.FolderProperties.LinkRoot = rTest.FolderProperties.LinkRoot;
                    tFolder.FolderProperties.LinkLocation = rTest.FolderProperties.LinkLocation;
                    tFolder.FolderProperties.LinkChecksum = rTest.FolderProperties.LinkChecksum;
                    tFolder.FolderProperties.LinkTreeID = rTest.FolderProperties.LinkTreeID;
                    tFolder.FolderProperties.LinkSiteKey = rTest.FolderProperties.LinkSiteKey;
                    tFolder.FolderProperties.LinkSiteTreeID = rTest.FolderProperties.LinkSiteTreeID;
                    tFolder.FolderProperties.LinkRegisteredMachine = rTest.FolderProperties.LinkRegisteredMachine;
                    tFolder.FolderProperties.LinkTreeStringID = rTest.FolderProperties.LinkTreeStringID;
                    tFolder.FolderProperties.IsLinkActive = rTest.FolderProperties.IsLinkActive;
                    tFolder.Properties.TestErrorCode = rTest.Properties.TestErrorCode;

                    // importingTrees is raised only around construction, so other code can tell
                    // that the nodes are being built for an import.
                    importingTrees = true;
                    ConstructPasteTree(tRootNode, tFolder, aslink);
                    importingTrees = false;

                    // Only the first child of the scratch root is attached, which is the single
                    // folder node ConstructPasteTree produced from tFolder.
                    bool stat = AddNewNode(DroppedNode, tRootNode.Nodes[0], insertPosition, false);
                    if (!stat)
                    {
                        AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                    }
                    bLoadingTree = false;
                }
                // Check states are recomputed starting at the first child of the drop node, or at
                // the drop node itself when it has no children.
                if (DroppedNode.Nodes.Count > 0)
                {
                    UpdateCheckState(DroppedNode.Nodes[0]);
                }
                else
                {
                    UpdateCheckState(DroppedNode);
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "IncludeNodes " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Attaches each top-level test of tFolder as its own node at insertPosition relative to
        /// DroppedNode, so the wrapping folder never enters the view. Children are always built
        /// with aslink false, and a failed AddNewNode shows an error but the loop goes on with the
        /// next child.
        /// </summary>
        private void HandleRemovingRootFolder(FolderTest tFolder, 
            RALNOZA.QTMInterface.Position insertPosition, UltraTreeNode DroppedNode)
        {
            bLoadingTree = true;
            importingTrees = true;
            foreach (BaseTest child in tFolder.TestList)
            {
                // A new scratch root for each child, so tRootNode.Nodes[0] is always the subtree
                // just built for that child.
                UltraTreeNode tRootNode = new UltraTreeNode("", "Temp");

                ConstructPasteTree(tRootNode, child, false);

                bool stat = AddNewNode(DroppedNode, tRootNode.Nodes[0], insertPosition, false);
                if (!stat)
                {
                    AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                }
            }
            bLoadingTree = false;
            importingTrees = false;
        }
        /// <summary>
        /// Brings the link status of every linked folder under RootNode up to date, judged by
        /// LinkRoot, IsLinkActive and LinkLocation. A null IsLinkActive means the status has not
        /// been set yet.
        /// </summary>
        private void UpdateCurrLinkStatus()
        {
            TraceMessage.Write(this.ToString(), "UpdateCurrLinkStatus()", TraceMessageType.Trace);
            ArrayList linkedFolderList = new ArrayList();
            RootNode.FindAllLinkedFolders(RootNode, ref linkedFolderList);
            if (linkedFolderList.Count > 0)
            {
                foreach (FolderTest fTest in linkedFolderList)
                {
                    // Link root with no status yet: marked with the same arguments as an active
                    // link.
                    if (fTest.FolderProperties.LinkRoot && fTest.Properties.IsLinkActive == null)
                    {
                        MarkCurrLinkStatus(fTest, true, true);
                    }
                    else if (!fTest.FolderProperties.LinkRoot && fTest.Properties.IsLinkActive == null && !string.IsNullOrEmpty(fTest.FolderProperties.LinkLocation))
                    {
                        fTest.FolderProperties.LinkRoot = true;
                        MarkCurrLinkStatus(fTest, true, false);
                    } 
                    else if (fTest.FolderProperties.LinkRoot && fTest.Properties.IsLinkActive == true)
                    {
                        MarkCurrLinkStatus(fTest, true, true);
                    }
                    else if (fTest.FolderProperties.LinkRoot && fTest.Properties.IsLinkActive == false)
                    {
                        MarkCurrLinkStatus(fTest, true, false);
                    } 
                    else
                    {
                        // Any other combination, such as a non-root folder without a LinkLocation,
                        // only logs an error, but the folder still loses its LinkNode flag below.
                        TraceMessage.Write(this.ToString(), "FindAllLinkedFolders returns incorrect link roots", TraceMessageType.Error);
                    }

                    // Every folder in the list has LinkNode cleared, whichever branch it took.
                    fTest.Properties.LinkNode = false;
                }
            }
        }
        
        /// <summary>
        /// Shorthand for a link update that was not started by the user changing a link.
        /// </summary>
        private void UpdateLinkedTrees(UltraTreeNode pNode, bool reLink, bool openTree)
        {
            TraceMessage.Write(this.ToString(), "UpdateLinkedTrees", TraceMessageType.Trace);
            UpdateLinkedTrees(pNode, reLink, openTree, false);
        }

        /// <summary>
        /// Entry point for checking links from pNode downward; a null pNode checks the whole tree
        /// from TTDUltraRootNode.
        /// </summary>
        private void UpdateLinkedTrees(UltraTreeNode pNode, bool reLink, bool openTree, bool userChangedLink)
        {
            TraceMessage.Write(this.ToString(), "UpdateLinkedTrees(UltraTreeNode pNode, bool reLink, bool openTree, bool userChangedLink)", TraceMessageType.Trace);
            // Both flags belong to one run: nestedLinkChange limits the nested-link warning to one
            // dialog, and linksUpdated stops the closing up-to-date message.
            nestedLinkChange = false;
            linksUpdated = false;
            if (pNode == null)
            {
                pNode = TTDUltraRootNode;
            }
            // The start node is checked first, then its descendants; repeat is false here, so only
            // this top call may show the closing message.
            UpdateLinkNode(pNode, reLink);
            UpdateTreeLinks(pNode, reLink, false, openTree, userChangedLink);
        }

        /// <summary>
        /// Swaps each recorded link node for its first child: the child takes the link node's text
        /// and properties, takes over its position, and gets back the check state recorded in the
        /// details.
        /// </summary>
        private void FixTreeLinks(ArrayList fList)
        {
            foreach (LinkNodeDetails rDetals in fList)
            {
                UltraTreeNode nTreeNode = rDetals.Node;
                nTreeNode.Nodes[0].Text = nTreeNode.Text;
                ((BaseTest)nTreeNode.Nodes[0].Tag).Properties = ((BaseTest)nTreeNode.Tag).Properties;
                // Example: a link node at index 2 gets its child inserted at 2, which pushes the
                // link node to 3, and RemoveAt(3) then drops it.
                int indexer = nTreeNode.Index;
                UltraTreeNode pTreeNode = nTreeNode.Parent;
                pTreeNode.Nodes.Insert(indexer, nTreeNode.Nodes[0]);
                pTreeNode.Nodes.RemoveAt(indexer + 1);
                pTreeNode.Nodes[indexer].CheckedState = rDetals.CState;
                // Check state, left icons and link-root display are applied again to the node now
                // at that index.
                UpdateCheckState(pTreeNode.Nodes[indexer]);
                ApplyLeftIcons(pTreeNode.Nodes[indexer]);
                ApplyLinkRootProperties(pTreeNode.Nodes[indexer]);
            }
        }

        /// <summary>
        /// Removes every node in NodeList from both the view and the test model, then selects a
        /// neighbour. Both change flags are set first, even for an empty list.
        /// </summary>
        private void deleteLinkedFolder(TreeNodesCollection NodeList)
        {
            GlobalStatus.RegistrationStatus.LinkedTreeChanged = true;
            TreeChanged = true;
            UltraTreeNode rootNode = new UltraTreeNode();
            // The nodes are copied out before any removal, so deleting them does not change the
            // collection being enumerated. This also allows a multi-selection to be removed in one
            // call.
            ArrayList nodesToDelete = new ArrayList();
            int indexToSelect = 0;
            foreach (UltraTreeNode tnode in NodeList)
            {
                nodesToDelete.Add(tnode);
                // After the loop, rootNode and indexToSelect hold the last node's parent and
                // index. With an empty list they stay as a new parentless node and 0.
                rootNode = tnode.Parent;
                indexToSelect = tnode.Index;
            }

            foreach (UltraTreeNode tempNode in nodesToDelete) //for handling multi-select remove
            {
                UltraTreeNode pNode = tempNode.Parent;
                // The parent's test drops the child test before the view node is removed, so the
                // model and the tree stay matched.
                BaseTest tTest = (BaseTest)pNode.Tag;
                tTest.Remove((BaseTest)tempNode.Tag);
                tempNode.Remove(); //remove node from tree
            }

            SelectedNextNode(rootNode, indexToSelect);
        }


        /// <summary>
        /// Checks one node: only a FolderTest that is a link root with IsLinkActive true is
        /// processed. It finds the linked file, compares its hash with the stored checksum, and
        /// then reloads the link, reports it as unregistered or checks its config.
        /// </summary>
        private void UpdateLinkNode(UltraTreeNode tNode, bool reLink)
        {
            TraceMessage.Write(this.ToString(), "UpdateLinkNode", TraceMessageType.Trace);
            if (tNode.Tag is FolderTest)
            {
                FolderTest tmpFolder = (FolderTest)tNode.Tag;
                if (tmpFolder.FolderProperties.LinkRoot)
                {
                    if (tmpFolder.FolderProperties.IsLinkActive == true)
                    {
                        // A link pointing at the tree that is open is only reported; processing of
                        // that link still goes on.
                        if (tmpFolder.FolderProperties.LinkLocation == TreeDisplayName)
                        {
                            linksUpdated = true;
                            AppMessageDialog.Show("There exists a circular reference." + Environment.NewLine + "Please open the linked tree separately to resolve the issue if it is unintended.", "QSPR - Message Center",
                                MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.CritialError);
                        }
                        bool liveTreeNotFound = false;
                        string linkLocation = tmpFolder.FolderProperties.LinkLocation;
                        // A link whose extension is not TREE_FILE_EXTENSION looks for a file with
                        // the same folder and name but that extension. For example, dir\A.old
                        // becomes dir\A plus TREE_FILE_EXTENSION.
                        if (!string.IsNullOrEmpty(linkLocation) && Path.GetExtension(linkLocation) != TREE_FILE_EXTENSION)
                        {
                            string linkFile = Path.GetDirectoryName(linkLocation) + "\\" + Path.GetFileNameWithoutExtension(linkLocation) + TREE_FILE_EXTENSION;
                            if (File.Exists(linkFile))
                            {
                                DialogResult result = AppMessageDialog.Show("Newer version of the Linked Tree " + linkFile + " is available. Do you want to update the link ?", "QTM - Message Center",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.No, MessageDialogType.Warning);
                                if (result == DialogResult.Yes)
                                {
                                    tmpFolder.FolderProperties.LinkLocation = linkFile;
                                }
                                else
                                {
                                    // Declining the newer file, or having none, sends the
                                    // old-format path through ConvertTree below.
                                    liveTreeNotFound = true;
                                }
                            }
                            else
                            {
                                liveTreeNotFound = true;
                            }
                        }
                        byte[] LatestChecksum = new byte[0];

                        string updatedPath = tmpFolder.FolderProperties.LinkLocation;
                        if (liveTreeNotFound)
                        {
                            double version;
                            string migratedPath;
                            bool isAutomigrated;   
                            
                            // Migration failure stops this node without any further checks.
                            if (!ConvertTree(updatedPath, out version, out migratedPath, out isAutomigrated))
                            {
                                AppMessageDialog.Show("Cannot update linked tree to current version.", DialogResult.OK, MessageDialogType.Error);
                                return;
                            }
                            updatedPath = migratedPath;
                        }

                        // A relative link path is resolved against the open tree's name before
                        // hashing.
                        string resolvedPath = PathUtils.ConvertToAbsolute(TreeName, updatedPath);
                        LatestChecksum = LinkedTree.GetFileHash(resolvedPath);
                        // An empty hash is taken to mean the file could not be read or found.
                        if (LatestChecksum.Length == 0)
                        {
                            linksUpdated = true;
                            DialogResult result = AppMessageDialog.Show("Can not find the linked tree xml file: " + Environment.NewLine + "'" + tmpFolder.FolderProperties.LinkLocation + "'"
                            + Environment.NewLine + "Would you like to browse for the file ?", "QSPR - Message Center",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error, DialogResult.No, MessageDialogType.Error);
                            if (result == DialogResult.Yes)
                            {
                                OpenFileDialog dlgOpenFile = new OpenFileDialog();
                                dlgOpenFile.Filter = "Test Tree Files (*.xml;*.xtt)|*.xml;*.xtt";
                                dlgOpenFile.FilterIndex = 1;
                                dlgOpenFile.RestoreDirectory = true;
                                result = dlgOpenFile.ShowDialog();
                                if (result == DialogResult.OK)
                                {
                                    // A browsed file is hashed by the path the dialog returned,
                                    // without the relative resolution used above.
                                    tmpFolder.FolderProperties.LinkLocation = dlgOpenFile.FileName;
                                    LatestChecksum = LinkedTree.GetFileHash(tmpFolder.FolderProperties.LinkLocation);
                                }
                                else
                                {
                                    AppMessageDialog.Show("Last updated version of the linked tree will be used.", "QSPR - Message Center", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                                    // Falling back to the stored checksum makes the comparison
                                    // below equal, so no reload happens.
                                    LatestChecksum = tmpFolder.FolderProperties.LinkChecksum;
                                }
                            }
                            else
                            {
                                result = AppMessageDialog.Show("Do you want to use the last updated version of the linked tree ?" + Environment.NewLine + "Caution: The linked tree will be deleted otherwise.", "QSPR - Message Center",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.Yes, MessageDialogType.Warning);
                                if (result == DialogResult.Yes)
                                {
                                    LatestChecksum = tmpFolder.FolderProperties.LinkChecksum;
                                }
                                else
                                {
                                    // Declining the fallback removes the link's contents and the
                                    // link node itself. The early return also skips
                                    // linkFileFoundHandlers.
                                    deleteLinkedFolder(tNode.Nodes);
                                    tNode.Remove(); //delete link parent
                                    RefreshTree(ultraTreeTTDView);
                                    return;
                                }
                            }
                        }
                        // A checksum mismatch means the file changed since it was linked, so the
                        // link goes to LinkedTreeHasChanged.
                        if (!LinkedTree.AreChecksumsEqual(tmpFolder.FolderProperties.LinkChecksum, LatestChecksum))
                        {
                            LinkedTreeHasChanged(tNode, reLink, tmpFolder);
                        }
                        else if (Root.RootProperties.RegisteredLinkedTreeOnly && tmpFolder.FolderProperties.LinkTreeStringID == "-1")
                        {
                            AppMessageDialog.Show(string.Format("Linked tree {0} must be a registered tree.  Please open the tree separately and register to resolve.", tmpFolder.FolderProperties.LinkLocation), "QSPR - Message Center",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                        }
                        else
                        {
                            try
                            {
                                // If checkConfig throws, the config is updated from the link file.
                                LinkedTree.checkConfig(tmpFolder.FolderProperties);
                            }
                            catch (Exception)
                            {
                               LinkedTree.updateConfig(tmpFolder.FolderProperties.LinkLocation);
                            }
                        }
                        // Subscribers get the final link and config locations, also after a
                        // reload. With no subscribers nothing is called.
                        linkFileFoundHandlers?.Invoke(this, tmpFolder.FolderProperties.LinkLocation, tmpFolder.FolderProperties.ConfigLocation);
                    }
                }
            }
        }

        /// <summary>
        /// Handles a link whose file no longer matches its checksum, and sets linksUpdated whatever
        /// the outcome. Nested links are only reported. A top-level link is reloaded when reLink is
        /// set, when auto-update is on, or when the user agrees.
        /// </summary>
        private void LinkedTreeHasChanged(UltraTreeNode tNode, bool reLink, FolderTest fTest)
        {
            linksUpdated = true;
            // A folder that is an active LinkNode sits inside another link, so it is not reloaded
            // here, and the warning is shown only once per run.
            if (fTest.Properties.LinkNode && fTest.Properties.IsLinkActive == true)
            {        
                if (!nestedLinkChange)
                {
                    AppMessageDialog.Show("Nested Link has changed. Please open the linked tree separately if you wish to resolve.", "QSPR - Message Center",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);
                    nestedLinkChange = true;
                }
                return;
            }
            // reLink skips both the question and the auto-update check, and goes straight to the
            // reload.
            DialogResult result = DialogResult.Yes;
            if (!reLink)
            {
                if (!Root.RootProperties.AutoUpdateLinkedTree)
                {
                    result = AppMessageDialog.Show("The Linked tree file '" + fTest.FolderProperties.LinkLocation + "' has changed on the file system." + Environment.NewLine + "Do you want QSPR to update the linked tree ?",
                   "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Information, DialogResult.No, MessageDialogType.Warning);
                }
                else
                {
                    result = DialogResult.Yes;
                }
            }

            if (result == DialogResult.Yes)
            {
                // A file that can no longer be linked, for example one that lost registration when
                // only registered trees are allowed, keeps the old contents.
                if (!LinkedTree.CanLinkTree(fTest.FolderProperties.LinkLocation, Root.RootProperties.RegisteredLinkedTreeOnly))
                {
                    AppMessageDialog.Show("The tree '" + fTest.FolderProperties.LinkLocation + "' has lost its registration and hence can not be updated." + Environment.NewLine
                        + "QSPR will link back to the last updated version of the tree. Please open the tree separately and register to resolve.", "QSPR - Message Center",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                    return;
                }

                FolderTest tmpFolder = null;

                if(result == DialogResult.Yes)
                {
                    // The new folder gets the old link folder's properties and is passed to
                    // ImportTestTree so the reloaded link can take them over.
                    tmpFolder = new FolderTest(fTest.Properties.TestName);
                    fTest.FolderProperties.Copy(tmpFolder.FolderProperties);
                }

                UltraTreeNode pNode = tNode.Parent;
                // The next sibling is taken before the delete, to serve as the anchor for the
                // reimport.
                UltraTreeNode nNode = tNode.GetSibling(NodePosition.Next);
                deleteLinkedFolder(tNode.Nodes);

                // With no next sibling the parent becomes the anchor and is expanded; a sibling
                // anchor is collapsed.
                if (nNode == null)
                {
                    nNode = pNode;
                    nNode.Expanded = true;
                }
                else
                {
                    nNode.Expanded = false;
                }
                if (nNode != null && nNode != pNode && nNode.Parent != null)
                {
                    try
                    {
                        while (nNode.Parent != pNode)
                        {
                            nNode = nNode.Parent;
                            nNode.Expanded = false;
                        }
                    }
                    catch
                    {//do nothing
                    }
                }

                // The file is imported again as a link at the anchor, and only then is the old
                // link node removed and the view refreshed.
                ImportTestTree(true, nNode, fTest.FolderProperties.LinkLocation, tmpFolder, new ImportTestsInfo());
                tNode.Remove(); //delete link parent
                RefreshTree(ultraTreeTTDView);
            }
        }

        /// <summary>
        /// Visits pNode's descendants depth first, handling children before their parent node.
        /// Nested calls pass repeat true, so the closing message can come only from the top call.
        /// </summary>
        private void UpdateTreeLinks(UltraTreeNode pNode, bool reLink, bool repeat, bool openTree, bool userChangedLink)
        {
            TraceMessage.Write(this.ToString(), "UpdateTreeLinks", TraceMessageType.Trace);
            
            for (int Loop = 0; Loop < pNode.Nodes.Count; Loop++)
            {
                UltraTreeNode tNode = pNode.Nodes[Loop];
                if (tNode.Nodes.Count > 0)
                {
                    UpdateTreeLinks(tNode, reLink, true, openTree, userChangedLink);
                }
                UpdateLinkNode(tNode, reLink);
                // UpdateLinkNode may have removed or replaced tNode. Loop is then stepped back so
                // the same index is read again. Example: with three children, if the one at index
                // 1 goes, Loop returns to 1 and reaches the former third child.
                if (Loop >= pNode.Nodes.Count || pNode.Nodes[Loop] != tNode)
                {
                    Loop--;
                    continue;
                }
                // The up-to-date message shows on the last child of the top call, only if no link
                // was updated or reported and the run was not part of opening a tree or a user
                // link change. A start node without children never shows it.
                if (!repeat && !linksUpdated  && Loop == pNode.Nodes.Count - 1 && !openTree && !userChangedLink)
                {
                    AppMessageDialog.Show("All Linked Tree(s) is/are up to date with their latest version on the file system.", "QSPR - Message Center", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Information);
                }
            }
        }
        
       /// <summary>
       /// Routes toolbar clicks by tool key, and only for technicians. Library and target tools in
       /// the first switch act whatever has focus. The second switch acts only while the test tree
       /// has focus. Any exception, such as reading SelectedNodes[0] with nothing selected, is
       /// traced and the click is dropped.
       /// </summary>
       private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                if (QSecurity.IsTechnician)
                {
                    switch (e.Tool.Key)
                    {
                        case "Add CTS DLL":
                            AddContainer(QTMTestTypes.CTSTest, null);
                            break;
                        case "Add SUITE DLL":
                            AddContainer(QTMTestTypes.HiveTest, null);
                            break;
                        case "Add Script":
                            AddContainer(QTMTestTypes.ScriptTest, null);
                            break;
                        case "Add LabView VI":
                            AddContainer(QTMTestTypes.LabVIEWTest, null);
                            break;
                        case "Add Dot Net DLL":
                            AddContainer(QTMTestTypes.DotNetTest, null);
                            break;
                        case "Add Dot Net DLL(Exclusive)":
                            AddExclusiveDotNET();
                            break;
                        case "Sort":
                            SortLibraryTree();
                            break;
                        case "Open":
                            OpenScript();
                            break;
                        case "Open File Path":
                            OpenScriptPath();
                            break;
                        case "Collapse All":
                            CollapseExpandAll(true);
                            break;
                        case "Expand All":
                            CollapseExpandAll(false);
                            break;
                        case "Delete":
                            DeleteContainer();
                            break;
                        case "Load":
                            LoadContainerMenu();
                            break;
                        case "UnLoad":
                            UnloadContainerMenu();
                            break;
                        case "Rename":
                            RenameContainer();
                            break;
                        case "Add Target":
                            AddTarget();
                            break;
                        case "Options...":
                            TargetOptions();
                            break;
                        case "Connect":
                            ConnectTarget();
                            break;
                        case "Disconnect":
                            DisconnectTarget();
                            break;
                        case "Re Connect":
                            ReconnectTarget();
                            break;
                        case "Delete Target":
                            DeleteTarget();
                            break;
                        case "Container Options":
                            ContainerOptions();
                            break;
                        case "DLL Path(s)":
                            DllPaths dllFolderPathDialog = new DllPaths();
                            dllFolderPathDialog.ShowDialog();
                            break;
                    }

                    if (ultraTreeTTDView.Focused)
                    {
                        switch (e.Tool.Key)
                        {
                            case "Save":
                            case "SaveAs":
                                MenuMessages(e.Tool.Key);
                                break;
                            case "Collapse All Tests":
                                CollapseExpandAllTests(true);
                                break;
                            case "Expand All Tests":
                                CollapseExpandAllTests(false);
                                break;
                            case "Clear All Comments":
                                ClearAllComments();
                                break;
                            case "Copy":
                                Copy();
                                break;
                            case "Cut":
                                Cut();
                                break;
                            case "Delete Test":
                                DeleteNode(null); //from menu
                                break;
                            case "Toggle BreakPoint":
                                ToggleBreakPoint();
                                break;
                            case "Toggle Logging":
                                ToggleLogging();
                                break;
                            case "Text View...":
                                ShowNodeDetails(ultraTreeTTDView.SelectedNodes[0]);
                                break;
                            case "Loop Setup":
                                LoopSetup();
                                break;
                            case "New Folder":
                                AddFolder(RALNOZA.QTMInterface.Position.At);
                                break;
                            case "Paste":
                                PasteNodes();
                                break;
                            case "Run Test":
                                RunDebugTests();
                                break;
                            case "Run Test Now":
                                RunTestNow();
                                break;
                            case "Show Static View of Parameters":
                                ShowProperty();
                                break;
                            case "Show Parameters":
                                ShowParameters();
                                break;
                            case "Stop Test":
                                StopTest();
                                break;
                            case "Synchronize":
                                Synchronize(null);
                                break;
                            case "Import Test Tree":
                                ImportTestTree(false, null, "", null, new ImportTestsInfo());
                                break;
                            case "Link Tree":
                                ImportTestTree(true, null, "", null, new ImportTestsInfo());
                                break;
                            case "Unlink Tree":
                                UnlinkTree();
                                break;
                            case "Re-link Tree":
                                reLinkTree();
                                break;
                            case "Update Link(s)":
                                UpdateLinkedTrees(ultraTreeTTDView.SelectedNodes[0], false, false);
                                break;
                            case "Refresh":
                                RefreshTree();
                                break;
                            case "Rename Test":
                                // With a locked group the click ends here, and test case nodes are
                                // never put into edit mode.
                                if (QSecurity.LockedQGroup)
                                    return;
                                if (ultraTreeTTDView.SelectedNodes[0].Tag.GetType() != typeof(TestCaseTest))
                                    ultraTreeTTDView.SelectedNodes[0].BeginEdit();
                                break;
                            case "Create Test Case":
                                SendSelectedNodesToTestCasePlugins(ultraTreeTTDView.SelectedNodes);
                                break;
                            case "Update Test Cases":
                                UpdateTestCases(true, false);
                                break;
                            case "Refresh Test Case":
                                RevertSelectedTestCases();
                                break;
                            case "Switch To Draft":
                                SwitchTestCaseToDraft();
                                break;
                            case "DEBUG - Generate TestCase Data":
                                GenerateTestCaseData();
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "ultraToolbarsManager1_ToolClick " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Sets every selected test case node to Draft and marks it dirty; other selected nodes are
        /// skipped.
        /// </summary>
        private void SwitchTestCaseToDraft()
        {
            foreach (UltraTreeNode node in ultraTreeTTDView.SelectedNodes)
            {
                if (node.Tag is TestCaseTest)
                {
                    TestCaseTest testCase = node.Tag as TestCaseTest;
                    testCase.TestCaseProperties.Status = ApprovalStates.Draft;
                    TrySetTestCaseDirty(testCase);
                    // Clearing and setting Selected leaves the node selected, and the selection is
                    // applied again after the status change.
                    node.Selected = false;
                    node.Selected = true;
                }
            }
        }

        /// <summary>
        /// Setting this keeps the field, GlobalStatus.TestTreeNodeStatus and the toolbar state
        /// matched, so code should assign the property rather than the field.
        /// </summary>
        private TestTreeSelectedNode CurrentTestTreeNodeStatus
        {
            get { return currentTestTreeNodeStatus; }
            set {
                currentTestTreeNodeStatus = value;
                GlobalStatus.TestTreeNodeStatus = value;
                UpdateToolBar(value);
            }
        }

        /// <summary>
        /// Sorts the given node into a toolbar status. The order of the tests matters: any direct
        /// child of the root counts as LoopEnabledFolderNode before its type is looked at, so only
        /// deeper empty folders get LoopDisabledFolderNode. Exceptions are traced.
        /// </summary>
        private void UpdateTestTreeNodeStatus(UltraTreeNode tempNode)
        {
            TraceMessage.Write(this.ToString(), "UpdateTestTreeNodeStatus", TraceMessageType.Trace);
            try
            {
                if (tempNode == TTDUltraRootNode)
                {
                    CurrentTestTreeNodeStatus = TestTreeSelectedNode.RootNode;
                }
                else if (tempNode.Parent == TTDUltraRootNode)
                {
                    CurrentTestTreeNodeStatus = TestTreeSelectedNode.LoopEnabledFolderNode;
                }
                else if (!(tempNode.Tag is FolderTest))
                {
                    CurrentTestTreeNodeStatus = TestTreeSelectedNode.LoopEnabledFolderNode;
                    // Only the non-folder case resets the caption of the Create Test Case tool.
                    ultraToolbarsManager1.Tools["Create Test Case"].SharedProps.Caption = "Create Test Case";
                }
                else if (tempNode.Tag is FolderTest && tempNode.Nodes.Count == 0)
                {
                    CurrentTestTreeNodeStatus = TestTreeSelectedNode.LoopDisabledFolderNode;
                }
                else if (tempNode.Tag is FolderTest)
                {
                    CurrentTestTreeNodeStatus = TestTreeSelectedNode.LoopEnabledFolderNode;
                    
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "UpdateTestTreeNodeStatus " + e.Message, TraceMessageType.Exception);
            }
        }
    }
}
