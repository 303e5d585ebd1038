/*
 * Imports test trees from tree files and manages linked subtrees, meaning folders whose content
 * comes from another tree file. ImportTestTree converts the file through ConvertTree, deserializes
 * the tests and registry, and merges the registry targets. It then either inserts only the named
 * tests (FindMatchingTests, then IncludeNodes) or inserts the whole root, which it can stamp as a
 * link root first. Link state lives in Properties.LinkNode/IsLinkActive and the FolderProperties
 * link fields. UnlinkTree and reLinkTree act on the first selected node, change that state, and
 * then call RefreshTree, ResetTestTree and RefreshTreeViewList in that order. RefreshTreeViewList
 * rebuilds each folder's test list from the UI node order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.Registry;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO;
using System.Xml.Serialization;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using InfraWin = Infragistics.Win;
using InfraWinToolbars = Infragistics.Win.UltraWinToolbars;
using InfraUltraTree = Infragistics.Win.UltraWinTree;

namespace RALNOZA.QTMApplication
{
	public partial class TTDUltraTreeView : TTDPlugIn
	{
		//SAVE CHANGES IN TREE
		public void RefreshTreeViewList(Infragistics.Win.UltraWinTree.TreeNodesCollection tc)
		{
			// Rebuilds the test model from the UI tree, depth first. Each UI node's test gets a
			// TestPath and is indexed in TestNodesColl by its Index. Each parent's test list is
			// emptied and refilled in UI order. A failure on one node is logged and the loop moves
			// on to the next node.
			TraceMessage.Write(this.ToString(), "RefreshTreeViewList", TraceMessageType.Trace);
            
			// Every node in one collection has the same parent, so this flag, kept per call,
			// empties the parent's list only once, before its first child is re-added. Each
			// recursive call has its own flag for its own parent.
			bool isFolderTestCleared = false;
			for (int nIndex = 0; nIndex < tc.Count; nIndex++)
			{
				try
				{
					InfraUltraTree.UltraTreeNode ttdNode = tc[nIndex];
					if (ttdNode != null)
					{
						BaseTest test = (BaseTest)ttdNode.Tag;
						// For example, FullPath "Root\A" with Index 2 gives "Root\A.2". The index
						// keeps siblings that share a name distinct.
						test.TestPath = ttdNode.FullPath + "." + ttdNode.Index;
						TestNodesColl[test.Index] = ttdNode;
					}

					if (ttdNode.Parent != null)
					{
						if (!isFolderTestCleared)
						{
							((BaseTest)ttdNode.Parent.Tag).Clear();
							isFolderTestCleared = true;
						}
						BaseTest add = (BaseTest)ttdNode.Tag;
						((BaseTest)ttdNode.Parent.Tag).Add(add);
						if (ttdNode.Parent.Tag is RootTest)
						{
							RootTest rootTest = ttdNode.Parent.Tag as RootTest;
							// The root test has no UI node of its own higher up, so its node is
							// registered here when one of its direct children is visited.
							TestNodesColl[rootTest.Index] = ttdNode.Parent;
						}
					}
					// A folder with no UI children gets no recursive call that would clear its
					// list, so its stale tests and scenarios are dropped here.
					if (ttdNode.Nodes.Count == 0 && ttdNode.Tag is FolderTest)
					{
						((BaseTest)ttdNode.Tag).Clear();
						((FolderTestProperties)((FolderTest)ttdNode.Tag).Properties).Scenarios = null;
					}
					RefreshTreeViewList(ttdNode.Nodes);
				}
				catch (Exception ex)
				{
					TraceMessage.Write(this.ToString(), "RefreshTreeViewList " + ex.Message, TraceMessageType.Exception);
				}
			}
            // This is set at every recursion level, so the tree counts as changed even when an
            // exception was logged.
            TreeChanged = true;         
		}

		
		/// <summary>
		/// Walks UI nodes and writes the same link flags to each test. It recurses through
		/// node.Nodes for folders, so it follows what is shown in the tree rather than the model's
		/// TestList.
		/// </summary>
		private void MarkCurrLinkStatus(InfraUltraTree.TreeNodesCollection list, bool isLink, bool? isLinkActive)
		{
			foreach (InfraUltraTree.UltraTreeNode node in list)
			{
				BaseTest test = (BaseTest)node.Tag;
				test.Properties.LinkNode = isLink;
				test.Properties.IsLinkActive = isLinkActive;
				if (node.Tag is FolderTest)
				{
					FolderTest fTest = (FolderTest)node.Tag;
					fTest.FolderProperties.LinkNode = isLink;
					fTest.FolderProperties.IsLinkActive = isLinkActive;
					MarkCurrLinkStatus(node.Nodes, isLink, isLinkActive);
				}
			}
		}

		/// <summary>
		/// Same marking as the overload above, but it walks the model's TestList, so it also
		/// reaches tests that have no UI node yet. It marks the test passed in as well as its
		/// descendants.
		/// </summary>
		private void MarkCurrLinkStatus(BaseTest test, bool isLink, bool? isLinkActive)
		{
			test.Properties.LinkNode = isLink;
			test.Properties.IsLinkActive = isLinkActive;
			if (test is FolderTest)
			{
				foreach (BaseTest subtest in ((FolderTest)test).TestList)
				{
					MarkCurrLinkStatus(subtest, isLink, isLinkActive);
				}
			}
		}

		/// <summary>
		/// Marks a freshly imported subtree, its root included, as active link content. Linked
		/// nodes are later refused for editing, and ImportTestTree refuses them as import targets.
		/// </summary>
		private void MakeLinkNodes(BaseTest qTests)
		{
			qTests.Properties.LinkNode = true;
			qTests.Properties.IsLinkActive = true;
			if (qTests is FolderTest)
			{
				foreach (BaseTest record in ((FolderTest)qTests).TestList)
				{
					MakeLinkNodes(record);
				}
			}
		}
		
		/// <summary>
		/// Clears the link metadata on this folder and every nested folder. Non-folder tests keep
		/// their LinkNode/IsLinkActive flags, so callers reset those separately through
		/// MarkCurrLinkStatus.
		/// </summary>
		private void removeLink(FolderTest fTest)
		{
			
			resetLinkProperties(fTest);
			foreach (BaseTest record in fTest.TestList)
			{
				if (record is FolderTest)
				{
					removeLink((FolderTest)record);
				}
			}
				
		}
		
 
		/// <summary>
		/// An empty checksum array, an empty string and LinkTreeID -1 serve as the "not linked"
		/// values for these fields.
		/// </summary>
		private void resetLinkProperties(FolderTest fTest) {
			fTest.FolderProperties.LinkRoot = false;
			fTest.FolderProperties.LinkChecksum = new byte[0];
			fTest.FolderProperties.ConfigLocation = "";
			fTest.FolderProperties.ConfigChecksum = new byte[0];
			fTest.FolderProperties.SaveAsNewSession = true;
			fTest.FolderProperties.LinkRegisteredMachine = "";
			fTest.FolderProperties.LinkSiteKey = "";
			fTest.FolderProperties.LinkSiteTreeID = "";
			fTest.FolderProperties.LinkTreeStringID = "";
			fTest.FolderProperties.LinkTreeID = -1;
			fTest.FolderProperties.LinkLocation = "";
		}

		/// <summary>
		/// Returns true only when an active link root was unlinked and the tree was refreshed. It
		/// returns false when nothing is selected, after any error message, and on exceptions,
		/// which are logged.
		/// </summary>
		private bool UnlinkTree()
		{
			TraceMessage.Write(this.ToString(), "Unlink Tree", TraceMessageType.Trace);
			try
			{
				InfraUltraTree.UltraTreeNode DroppedNode;
				if (ultraTreeTTDView.SelectedNodes.Count > 0)
				{
					DroppedNode = ultraTreeTTDView.SelectedNodes[0];
					if (DroppedNode.Tag is FolderTest)
					{
						FolderTest fTest = (FolderTest)DroppedNode.Tag;
						
						// Only an active link root that is not itself inside another link
						// qualifies. IsLinkActive is nullable, so "== true" treats null as
						// inactive.
						if (fTest.FolderProperties.LinkRoot && fTest.FolderProperties.IsLinkActive == true && fTest.Properties.LinkNode == false)
						{
							DialogResult d = AppMessageDialog.Show("Do you want QSPR to remember the link information for a possible re-linking in future?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.No, MessageDialogType.Warning);
							// The answer No wipes the link metadata and marks the descendants as
							// plain tests (LinkNode false, IsLinkActive null). The answer Yes
							// keeps LinkLocation and the rest but deactivates the link and empties
							// LinkChecksum. Descendants then stay LinkNode true with IsLinkActive
							// false, which is the state reLinkTree looks for. Only
							// DroppedNode.Nodes is passed, so the root folder's own LinkNode is
							// left as it was.
							if (d == DialogResult.No) {
								removeLink(fTest);
								MarkCurrLinkStatus(DroppedNode.Nodes, false, null);
							} else {
								fTest.FolderProperties.IsLinkActive = false;
								fTest.FolderProperties.LinkChecksum = new byte[0];
								MarkCurrLinkStatus(DroppedNode.Nodes, true, false);
							}

							
							// The model is refreshed after the UI redraw and the reset so that the
							// changed flags and the folder lists match the current node order.
							RefreshTree(ultraTreeTTDView);
                            ResetTestTree(TTDUltraRootNode);
						    RefreshTreeViewList(TTDUltraRootNode.Nodes);
							return true;
						}
						else if (fTest.Properties.LinkNode && fTest.Properties.IsLinkActive == true)
						{
							AppMessageDialog.Show("Please unlink at the root level of the linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
						}
						else
						{
							AppMessageDialog.Show("The selected folder is not linked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
						}
					}
					else
					{
						if (((BaseTest)DroppedNode.Tag).Properties.LinkNode == true && ((BaseTest)DroppedNode.Tag).Properties.IsLinkActive == true)
						{
							AppMessageDialog.Show("Please unlink at the root level of the linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
						}
						else
						{
							AppMessageDialog.Show("Only linked folders can be unlinked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "Unlink Node " + ex.Message, TraceMessageType.Exception);
			}
			return false;

		}

		/// <summary>
		/// Re-activates a link root that UnlinkTree left inactive with its information kept. It
		/// returns true only after the user confirms with OK and the tree has been updated.
		/// </summary>
		private bool reLinkTree()
		{
			TraceMessage.Write(this.ToString(), "Relink Tree", TraceMessageType.Trace);
			try
			{
				InfraUltraTree.UltraTreeNode DroppedNode;
				if (ultraTreeTTDView.SelectedNodes.Count > 0)
				{
					DroppedNode = ultraTreeTTDView.SelectedNodes[0];
					if (DroppedNode.Tag is FolderTest)
					{
						FolderTest fTest = (FolderTest)DroppedNode.Tag;
						// This needs IsLinkActive to be exactly false. A null value, as left by
						// the No choice in UnlinkTree, counts as never linked.
						if (fTest.FolderProperties.LinkRoot && fTest.FolderProperties.IsLinkActive == false)
						{
							DialogResult d = AppMessageDialog.Show("QSPR will Re-link to the latest tree version of '" + fTest.FolderProperties.LinkLocation + "' on the file system.", "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Warning);

							if (d != DialogResult.OK)
								return false;

							fTest.FolderProperties.LinkRoot = true;
							fTest.FolderProperties.IsLinkActive = true;
							
							UpdateLinkedTrees(DroppedNode, true, false);
							MarkCurrLinkStatus((BaseTest)DroppedNode.Tag, true, true);
							((BaseTest)DroppedNode.Tag).Properties.LinkNode = false;
							RefreshTree(ultraTreeTTDView);
                            ResetTestTree(TTDUltraRootNode);
						    RefreshTreeViewList(TTDUltraRootNode.Nodes);
							return true;
						}
						else if (fTest.Properties.LinkNode && fTest.Properties.IsLinkActive == true)
						{
							AppMessageDialog.Show("The selected folder is part of an already linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
						}
						else
						{
							//Directly selected Node is not an link Node.
							bool iRelinkMessageShown = false;
							// Climbs the ancestors, casting each parent's tag to FolderTest. It
							// stops at the first inactive link root, so the user is pointed to
							// that root instead of getting the "never linked" message.
							for (InfraUltraTree.UltraTreeNode node = DroppedNode; node.Parent != null; node = node.Parent)
							{
								if (((FolderTest)node.Parent.Tag).FolderProperties.LinkRoot && ((FolderTest)node.Parent.Tag).FolderProperties.IsLinkActive == false)
								{
									AppMessageDialog.Show("Please re-link at the root level of the linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
									iRelinkMessageShown = true;
									break;
								}
							}
							if (!iRelinkMessageShown)
							{
								AppMessageDialog.Show("The selected folder was never linked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
							}
						}
					}
					else
					{
						// For a non-folder test the enclosing link root is looked up directly. A
						// null result falls through to the generic message.
						BaseTest bTest = (BaseTest)DroppedNode.Tag;
						FolderTest linkFolder = bTest.GetLinkRootFolder();
						


						if (linkFolder != null && linkFolder.FolderProperties.IsLinkActive == true && linkFolder.FolderProperties.LinkRoot)
						{
							AppMessageDialog.Show("The selected test is part of an already linked tree..", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
							return false;
						}
						

						if (linkFolder != null && linkFolder.FolderProperties.IsLinkActive == false && linkFolder.FolderProperties.LinkRoot)
						{
							AppMessageDialog.Show("Please re-link at the root level of the linked tree.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
						}
						else
						{
							AppMessageDialog.Show("Only unlinked folders can be re-linked.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "Relink Node " + ex.Message, TraceMessageType.Exception);
			}
			return false;
		}

        /// <summary>
        /// DroppedNode is the insertion target. When it is null, the first selected node is used,
        /// and the edit-protection checks run only in that case. An empty fName opens a file
        /// dialog. importInfo picks either a selective import of named tests or a whole-tree
        /// import. The method returns false on refusal or exceptions.
        /// </summary>
        private bool ImportTestTree(bool asLink, InfraUltraTree.UltraTreeNode DroppedNode, string fName, FolderTest oldRootFolder, ImportTestsInfo importInfo)
        {
            TraceMessage.Write(this.ToString(), "ImportTestTree", TraceMessageType.Trace);
            // This stays true only when the caller supplied DroppedNode. After a link import it
            // decides whether TreeChanged is cleared again.
            bool originalLinkStaus = true;
            try
            {
                if (DroppedNode == null)
                {
                    originalLinkStaus = false;
                    if (ultraTreeTTDView.SelectedNodes.Count > 0)
                    {
                        DroppedNode = ultraTreeTTDView.SelectedNodes[0];
                        bool cantImport = false;
                        BaseTest self = (BaseTest)DroppedNode.Tag;
                        if (self.Properties.LinkNode && self.Properties.IsLinkActive == true)
                        {
                            cantImport = true;
                        }
                        // An active link root counts as locked only while it is expanded. A
                        // collapsed link root can still be used as a drop target.
                        if (self is FolderTest && ((FolderTest)self).FolderProperties.LinkRoot && ((FolderTest)self).FolderProperties.IsLinkActive == true && DroppedNode.Expanded == true)
                        {
                            cantImport = true;
                        }
                        if (cantImport)
                        {
                            AppMessageDialog.Show("Linked nodes cannot be modified.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }
                    }
                }
                if (DroppedNode == null) return false;
                DialogResult dr = DialogResult.OK;

				if (fName.Trim() == "")
				{
					OpenFileDialog oFileDialog = new OpenFileDialog();
					oFileDialog.Filter = "Test Tree Files (*.xml;*.xtt)|*.xml;*.xtt";
					oFileDialog.FilterIndex = 1;
					oFileDialog.RestoreDirectory = true;
					dr = oFileDialog.ShowDialog();
					fName = oFileDialog.FileName;
				}
				// If the dialog is cancelled, nothing is imported and the method still returns
				// true.
				if (dr == DialogResult.OK)
				{
					if (fName != "" && fName == XMLTreeFileName)
					{
						if (asLink)
						{
							AppMessageDialog.Show("You can not link a tree to itself.", DialogResult.OK, MessageDialogType.CritialError);
							return false;
						}
					}

					// When RegisteredLinkedTreeOnly is set on the root, only registered tree files
					// may be linked.
					if (asLink && !LinkedTree.CanLinkTree(fName, Root.RootProperties.RegisteredLinkedTreeOnly))
					{
						AppMessageDialog.Show("'" + fName + "' is not a registered tree." + Environment.NewLine + "Please do the tree registration before linking. " + Environment.NewLine + "Or Change the Root property RegisteredLinkedTreeOnly to false ", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.CritialError);
						return false;
					}

					double oldVersion;
					String newVersionFileName;
					bool isNewVersion;
					//if the file opening has an older xml schema then update xml file
					if (!ConvertTree(fName,out oldVersion,out newVersionFileName,out isNewVersion))
					{
						//there is an error in convesion
						AppMessageDialog.Show("Cannot update tree to current version.", DialogResult.OK, MessageDialogType.CritialError);
						return false;
					}
					string orgFileName = fName;
					// From here on fName names the converted file, which is deserialized and used
					// for registration and config lookups. orgFileName is kept for LinkLocation
					// and the checksum, so the link still points at the user's file.
					fName = newVersionFileName;

					FileStream fileStream = null;
					XmlSerializer serializer = new XmlSerializer(typeof(SerializeComponents));
					fileStream = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.Read);
					if (fileStream != null)
					{
						SerializeComponents serializeCom = (SerializeComponents)serializer.Deserialize(fileStream);

						RootTest qTST = serializeCom.theRootTest;
						QTMRegistry qtst = serializeCom.theRegistry;
						// The imported registry's target table is built before its Targets are
						// enumerated.
						qtst.CreateHastable();
						fileStream.Close();
						foreach (QTMTarget importTarget in qtst.Targets.Values)
						{
							// RegistryChanged is set only when at least one target was actually
							// appended. The registry UI tree is then rebuilt from the merged
							// registry either way.
							if (QTM.theRegistry.AppendTarget(importTarget))
							{
								GlobalStatus.RegistrationStatus.RegistryChanged = true;
							}
						}
						RegistryUltraRootNode.Nodes.Clear();
						ConstructRegistryTree(RegistryUltraRootNode, QTM.theRegistry);

						if (qTST != null &&
							qTST.TestList.Count > 0 &&
							qTST.TestList[0] != null &&
							qTST.TestList[0] is FolderTest)
						{
							// HandleSynchronization may change the target's expansion, so the
							// state is saved and restored around it. UpdateLoopValues runs only
							// when the file was already at the current tree version.
							bool fExpanded = DroppedNode.Expanded;
							HandleSynchronization(oldVersion, true, (FolderTest)qTST.TestList[0]);
							if (oldVersion == TreeConverter.QSPR_TREE_VERSION)
								((FolderTest)qTST.TestList[0]).UpdateLoopValues();
							DroppedNode.Expanded = fExpanded;
						}
						// A selective import runs only when linking is off. Names with no match
						// are skipped silently, and one name can yield several tests.
						if (importInfo.TestList != null && importInfo.TestList.Count > 0 && !asLink)
						{
							List<BaseTest> beginnings = new List<BaseTest>();
							foreach (string testName in importInfo.TestList)
							{
								List<BaseTest> matchingTests = null;
								if (FindMatchingTests(qTST, testName, out matchingTests))
								{
									foreach (BaseTest test in matchingTests)
									{
										beginnings.Add(test);
									}
								}

							}
							// The tests are inserted one at a time at the same position. Reversing
							// them keeps the final order equal to the match order when each insert
							// lands ahead of the previous one. For example, A then B inserted at
							// First would end as B, A. Reversed, they end as A, B.
							if (!(DroppedNode.Tag is FolderTest) || importInfo.InsertPosition == Position.First)
							{
								beginnings.Reverse();
							}
							foreach (BaseTest beginTest in beginnings)
							{
								beginTest.CreateParent(null);
								IncludeNodes(DroppedNode, beginTest, importInfo.InsertPosition, importInfo.DestinationName);									
							}

						}
						else
						{
							qTST.CreateParent(null);
							if (asLink)
							{
								qTST.Properties.CheckStateTest = CheckState.Checked;
								qTST.FolderProperties.LinkRoot = true;
								qTST.FolderProperties.IsLinkActive = true;
								qTST.FolderProperties.LinkLocation = orgFileName.Trim();
								qTST.FolderProperties.LinkChecksum = LinkedTree.GetFileHash(orgFileName.Trim());
								qTST.FolderProperties.SaveAsNewSession = true;
								Hashtable hash = LinkedTree.getRegistrationInfo(fName);
								qTST.FolderProperties.LinkTreeStringID = GetHashValue(hash,"TreeStringID");
								qTST.FolderProperties.LinkRegisteredMachine = GetHashValue(hash, "RegisteredMachine");
								qTST.FolderProperties.LinkSiteKey = GetHashValue(hash,"SiteKey");
								qTST.FolderProperties.LinkSiteTreeID = GetHashValue(hash,"SiteTreeID");
								// A missing TreeID key yields "" from GetHashValue, which
								// Convert.ToInt64 rejects. That ends the import through the
								// general catch with false.
								qTST.FolderProperties.LinkTreeID = Convert.ToInt64(GetHashValue(hash, "TreeID"));
								LinkedTree.updateConfig(fName);
								qTST.FolderProperties.ConfigLocation = LinkedTree.configFileName(fName);
								qTST.FolderProperties.ConfigChecksum = LinkedTree.configFileChecksum(fName);
								MakeLinkNodes(qTST);
							}
							IncludeNodes(DroppedNode, qTST, oldRootFolder, asLink, importInfo.InsertPosition, importInfo.RemoveRootFolder, isNewVersion, importInfo.DestinationName);
							if (asLink)
							{//revert back the changed status
								if (originalLinkStaus) GlobalStatus.RegistrationStatus.TreeChanged = false;
							}								
						}
						if (asLink)
						{
							linkFileFoundHandlers?.Invoke(this, fName, qTST.FolderProperties.ConfigLocation);
						}
						if (DroppedNode.Parent != null)
						{
							// Only the sibling collection that received the new nodes is rebuilt.
							// When DroppedNode is top-level, the whole top level is rebuilt.
							RefreshTreeViewList(DroppedNode.Parent.Nodes);
						}
						else
						{
							RefreshTreeViewList(TTDUltraRootNode.Nodes);
						}
						ResetTestTree(TTDUltraRootNode);
					}
				}
				return true;
			}
			catch (UnauthorizedAccessException ex)
			{
				AppMessageDialog.Show(this, "ERROR: " + ex.Message + "\n****Hint: \n        Test Tree is readonly.\n        User not permitted.", "QSPR - Message Center",
					MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
				return false;                
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "ImportTestTree " + ex.Message, TraceMessageType.Exception);
				return false;
			}
		}

		/// <summary>
		/// Collects every test in the imported tree that matches testName and returns whether any
		/// was found. The pattern goes through GetRegexMatchString before it is used. The stack
		/// holds the names on the current path and starts empty.
		/// </summary>
		private bool FindMatchingTests(RootTest rootTest, string testName, out List<BaseTest> matchingTests)
		{
			matchingTests = new List<BaseTest>();
			BaseTest self = (BaseTest)rootTest;
			Stack<string> currentTreeStack = new Stack<string>();
			
			string sTemp = GetRegexMatchString(testName);
			FindMatches(self, sTemp, ref matchingTests, currentTreeStack);
			return matchingTests.Count > 0;
		}

		/// <summary>
		/// Depth-first search. Each test's name is pushed before it is checked and popped before
		/// returning, so the stack always equals the path from the root. When a test matches, its
		/// children are not searched, so a matching folder brings its whole subtree once. The
		/// return value reflects the shared list, not only this subtree.
		/// </summary>
		private bool FindMatches(BaseTest testToSearchFrom, string testNameToMatch, ref List<BaseTest> matchingTests, Stack<string> currentTreeStack)
		{			
			currentTreeStack.Push(testToSearchFrom.Properties.TestName);
			if(IsMatch(testToSearchFrom, testNameToMatch, currentTreeStack))
			{
				matchingTests.Add(testToSearchFrom);
				currentTreeStack.Pop();
				return true;
			}
			if(testToSearchFrom is FolderTest)
			{
				foreach (BaseTest test in ((FolderTest)testToSearchFrom).TestList)	
				{
					FindMatches(test, testNameToMatch, ref matchingTests, currentTreeStack);
				}
			}
			currentTreeStack.Pop();
			return matchingTests.Count > 0;
		}

		/// <summary>
		/// In automation mode with regex support, the pattern is tested against the full name path
		/// built from the stack. Otherwise the test's own name must equal the string exactly.
		/// </summary>
		private bool IsMatch(BaseTest testToCheck, string testNameToMatch, Stack<string> currentTreeStack)
		{
			if(GlobalStatus.AutomationMode && GlobalStatus.RegexSupportEnabled)
			{
				System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(testNameToMatch);
				string path = GetTestPath(testToCheck, currentTreeStack);
				return rx.IsMatch(path);
			}
			else
				return testToCheck.Properties.TestName == testNameToMatch;
		}

		/// <summary>
		/// A Stack enumerates top first. For pushes Root, Suite, T1 that gives T1, Suite, Root, and
		/// Reverse gives Root, Suite, T1. The new stack therefore pops T1 first, and each later
		/// name is prepended. The result is "T1", then "Suite\T1", then "Root\Suite\T1".
		/// </summary>
		private string GetTestPath(BaseTest testToCheck, Stack<string> treeNames)
		{
			Stack<string> reversedStack = new Stack<string>(treeNames.Reverse());
			string path = "";
			while (reversedStack.Count > 0)
			{
				if (path.Length > 0)
				{
					path = reversedStack.Pop() + @"\" + path;
				}
				else
				{
					path = reversedStack.Pop();
				}
			}
			return path;
		}

		/// <summary>
		/// Returns "" for a missing key so callers can assign the result straight to string fields.
		/// </summary>
		private static string GetHashValue(Hashtable hash, string key)
		{
			if (hash.Contains(key))
			{
				return hash[key].ToString();
			}
			return "";
		}
		 
		 /// <summary>
		 /// Inserts one imported test or folder at DroppedNode. A folder is rebuilt as a new
		 /// FolderTest with the same name and its subtests moved into it. Only the config,
		 /// check-state, link and error-code fields listed below are copied; other folder
		 /// properties take FolderTest's defaults.
		 /// </summary>
		 private void IncludeNodes(InfraUltraTree.UltraTreeNode DroppedNode, BaseTest test, Position insertPosition, string destinationName)
        {
            TraceMessage.Write(this.ToString(), "IncludeNodes", TraceMessageType.Trace);
            try
			{
				BaseTest addRootNode = test;
				// bLoadingTree is held true while the UI nodes are built and added, and is cleared
				// after AddNewNode.
				bLoadingTree = true;
				if (test is FolderTest)
				{
					FolderTest NewRootFolder = new FolderTest(test.Properties.TestName);
					foreach (BaseTest subTest in ((FolderTest)test).TestList)
						NewRootFolder.Add(subTest);
                    NewRootFolder.FolderProperties.ConfigLocation = ((FolderTest)test).FolderProperties.ConfigLocation;
					NewRootFolder.FolderProperties.ConfigChecksum = ((FolderTest)test).FolderProperties.ConfigChecksum;
					NewRootFolder.Properties.CheckStateTest = ((FolderTest)test).Properties.CheckStateTest;
					NewRootFolder.FolderProperties.LinkRoot = ((FolderTest)test).FolderProperties.LinkRoot;
					NewRootFolder.FolderProperties.LinkLocation = ((FolderTest)test).FolderProperties.LinkLocation;
					NewRootFolder.FolderProperties.LinkChecksum = ((FolderTest)test).FolderProperties.LinkChecksum;
					NewRootFolder.FolderProperties.LinkTreeID = ((FolderTest)test).FolderProperties.LinkTreeID;
					NewRootFolder.FolderProperties.LinkSiteKey = ((FolderTest)test).FolderProperties.LinkSiteKey;
					NewRootFolder.FolderProperties.LinkSiteTreeID = ((FolderTest)test).FolderProperties.LinkSiteTreeID;
					NewRootFolder.FolderProperties.LinkRegisteredMachine = ((FolderTest)test).FolderProperties.LinkRegisteredMachine;
					NewRootFolder.FolderProperties.LinkTreeStringID = ((FolderTest)test).FolderProperties.LinkTreeStringID;
					NewRootFolder.FolderProperties.IsLinkActive = ((FolderTest)test).FolderProperties.IsLinkActive;
					NewRootFolder.Properties.TestErrorCode = ((FolderTest)test).Properties.TestErrorCode;
					
					addRootNode = NewRootFolder;

				}
				// The subtree is built under a temporary parent node, and its first child is then
				// attached to the real tree. A failure to add is reported, but the check states
				// are still updated.
				InfraUltraTree.UltraTreeNode tempRootNode = new InfraUltraTree.UltraTreeNode("", "Temp");
			    importingTrees = true;
                ConstructPasteTree(tempRootNode, addRootNode, false);
				importingTrees = false;
				if (!AddNewNode(DroppedNode, tempRootNode.Nodes[0], insertPosition, false))
				{
				    AppMessageDialog.Show("ERROR: Cannot Add a new node.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
				}
				
				bLoadingTree = false;                

				// The check-state update starts from the first child of the target when it has
				// children, and from the target itself otherwise.
				if (DroppedNode.Nodes.Count > 0)
					UpdateCheckState(DroppedNode.Nodes[0]);
				else
					UpdateCheckState(DroppedNode);
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "IncludeNodes " + ex.Message, TraceMessageType.Exception);
			}
		}
	}
}
