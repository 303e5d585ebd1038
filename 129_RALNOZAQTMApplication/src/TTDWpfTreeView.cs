/*
 * Implements the registry-tree and test-tree context-menu actions of the tree view control:
 * adding, loading, unloading, renaming, deleting and configuring test containers, dispatching
 * test-tree menu commands, and exporting a test to XML. Most container actions read
 * treeRegistry.SelectedItem and do nothing unless it is a QTMTestContainer or, when adding, a
 * QTMTarget. Containers are tracked in RegistryNodesColl under the key target name plus container
 * path, and load and unload go through RegistryRoot or the owning QTMTarget before the node's
 * UserInterfaceProperties are restyled. Every change to the registry sets both TreeChanged and
 * GlobalStatus.RegistrationStatus.RegistryChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;

using RALNOZA.QTMInterface;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.DotNet;
using RALNOZA.QsprTestObjects.Tests.Helper;
using RALNOZA.QsprTestObjects.Tests.Script;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QTMSecurity;

using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// Interaction logic for TTDWpfTreeView.xaml
	/// </summary>
	public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
	{
		#region Private Methods
		/// <summary>
		/// Returns true when nothing suitable is selected or when the options step finishes, and
		/// false only if Options or the refresh throws; after Options the container's test nodes
		/// are rebuilt through UpdateContainerTestList.
		/// </summary>
		private bool ContainerOptions()
		{
			try
			{
				if (treeRegistry.SelectedItem != null && treeRegistry.SelectedItem is QTMTestContainer)
				{
					QTMTestContainer container = (QTMTestContainer) treeRegistry.SelectedItem;
					container.Options();
					UpdateContainerTestList(container);
				}
				return true;
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Any exception from AddTestNodesToRegistryTree is swallowed here, so ContainerOptions
		/// still reports success after a failed rebuild.
		/// </summary>
		private void UpdateContainerTestList(QTMTestContainer container)
		{
			try
			{
				AddTestNodesToRegistryTree(container);
			}
			catch {}
		}

		/// <summary>
		/// Only an unloaded container may enter name editing; a loaded one gets an information
		/// message instead, and any exception is traced rather than rethrown.
		/// </summary>
		public void RenameContainer()
		{
			TraceMessage.Write(this.ToString(), "RenameDLL", TraceMessageType.VERBOSE);
			try
			{
				if (treeRegistry.SelectedItem != null && treeRegistry.SelectedItem is QTMTestContainer)
				{
					QTMTestContainer node = treeRegistry.SelectedItem as QTMTestContainer;
					if (node.Loaded == false)
					{
						RegistryTreeEditor.BeginContainerNameEdit(node);
					}
					else
					{
						AppMessageDialog.Show("UnLoad before renaming.", "QSPR - Message Center", MessageBoxButtons.OK,
							MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.OK);
					}
				}
			}
			catch (Exception ex)
			{
				TraceMessage.Write(this.ToString(), "RenameDLL " + ex.Message, TraceMessageType.ERROR);
			}
		}

		/// <summary>
		/// Returns true both when nothing is selected and when the user cancels, and returns false
		/// only when an exception is caught, so true does not mean a container was deleted.
		/// </summary>
		public bool DeleteContainer()
		{
			try
			{
				if(treeRegistry.SelectedItem!=null && treeRegistry.SelectedItem is QTMTestContainer)
				{
					QTMTestContainer node=(QTMTestContainer)treeRegistry.SelectedItem;

					DialogResult res = AppMessageDialog.Show(node.Name + " will be deleted from the QSPR Registry",
						("QSPR - Warning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
						DialogResult.OK, MessageDialogType.YesNo);

					if(res==DialogResult.OK)
					{
						//Delete Containers and tests nodes from registry tree.
						if(node.Loaded==true)
							UnloadContainer(node);

						// The target is looked up by the container's TargetName and the entry is
						// deleted by the container's Name; a loaded container has already been
						// unloaded before this point.
						QTMTarget t = RegistryRoot.GetTarget(node.TargetName);
						t.DeleteTestContainer(node.Name);
						TreeChanged = true;
						GlobalStatus.RegistrationStatus.RegistryChanged = true;
						return true;

					}
				}
				return true;
			}
			catch(Exception e)
			{
				TraceMessage.Write(this.ToString(), "DeleteDll " + e.Message, TraceMessageType.ERROR);
			}
			return false;
		}

		/// <summary>
		/// Opens the folder of the selected container's file by cutting the path at its last
		/// backslash, e.g. "C:\tests\a.dll" becomes "C:\tests"; an empty result from
		/// GetSelectedScriptPath stops here.
		/// </summary>
		private void OpenScriptPath()
		{
			string path = GetSelectedScriptPath();
			if (string.IsNullOrEmpty(path)) return; 
			path = path.Substring(0, path.LastIndexOf("\\"));
			Process.Start(path);
		}

		/// <summary>
		/// Returns the selected container's Name only when it names an existing file; otherwise,
		/// including when no container is selected, it returns an empty string.
		/// </summary>
		private string GetSelectedScriptPath()
		{
			if (treeRegistry.SelectedItem != null && treeRegistry.SelectedItem is QTMTestContainer)
				{
					QTMTestContainer node = treeRegistry.SelectedItem as QTMTestContainer;
					if (File.Exists(node.Name))
						return node.Name;
				}
			return string.Empty;
		}

		/// <summary>
		/// Loads the container selected in the registry tree.
		/// </summary>
		private bool LoadContainerMenu()
		{
			// Expands the container before loading; a container already loaded is left as is, and
			// the method still returns true.
			TraceMessage.Write(this.ToString(), "LoadMenuDll", TraceMessageType.VERBOSE);
			try
			{
				if (treeRegistry.SelectedItem != null && treeRegistry.SelectedItem is QTMTestContainer)
				{
					QTMTestContainer container = (QTMTestContainer) treeRegistry.SelectedItem;
					if (container.Expanded != true)
						RegistryTreeBrowser.ExpandAll(container);
					if (container.Loaded == false)
					{
						// For a TestCaseDll the user confirms exclusive loading; answering No
						// changes the type to DotNetDll before LoadContainer runs, so the choice
						// decides how it loads.
						if (container.ContainerType == QTMTestTypes.TestCaseDll)
						{
							DialogResult msgResult = AppMessageDialog.Show("Do you still want to load it as exclusive ?",
								"QSPR - Message Center",
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, DialogResult.Yes, MessageDialogType.YesNo);
							if (msgResult == DialogResult.No)
								container.ContainerType = QTMTestTypes.DotNetDll;
						}
						// newContainer is false because the selected container is already
						// registered under its target.
						LoadContainer(container, false);
						GlobalStatus.RegistryNodeStatus = RegistrySelectedNode.DLLLoaded;
						return true;
					}
				}
				return true;
			}
			catch (Exception e)
			{
				TraceMessage.Write(this.ToString(), "LoadContainerMenu " + e.Message, TraceMessageType.ERROR);
			}
			return false;
		}

		/// <summary>
		/// Attempts to unload the DLL selected in the registry tree
		/// </summary>
		private bool UnloadContainerMenu()
		{
			// Only a loaded container is unloaded and sets the DLLUnloaded status; otherwise it
			// returns true without changes, and false only after a caught exception.
			TraceMessage.Write(this.ToString(), "UnloadMenuDll", TraceMessageType.VERBOSE);
			try
			{
				if (treeRegistry.SelectedItem != null && treeRegistry.SelectedItem is QTMTestContainer)
				{
					QTMTestContainer container = (QTMTestContainer) treeRegistry.SelectedItem;

					if (container.Loaded == true)
					{
						UnloadContainer(container);
						GlobalStatus.RegistryNodeStatus = RegistrySelectedNode.DLLUnloaded;
						return true;
					}
				}
				return true;
			}
			catch (Exception e)
			{
				TraceMessage.Write(this.ToString(), "UnloadMenuDll " + e.Message, TraceMessageType.ERROR);
			}
			return false;
		}

		/// <summary>
		/// Walks only the first registry's target named THISPC and collapses or expands each of its
		/// test containers; errors are traced at verbose level, not as errors.
		/// </summary>
		private void CollapseExpandAll(bool collapse)
		{
			try
			{
				if (Registries.Count > 0)
				{
					QTMRegistry registry = Registries.FirstOrDefault(); //Norm Registry is the only one in the collection.

					//Root is expanded by default and its not in target.
					if (registry != null)
					{
						//Get ThisPC target and get all related TestContainers under this target.
						QTMTarget target = registry.Target.FirstOrDefault(t => t.Name == THISPC);
						if (target != null)
						{
							foreach (QTMTestContainer node in target.TestContainers)
							{
								if (collapse)
									RegistryTreeBrowser.CollapseAll(node);
								else
									RegistryTreeBrowser.ExpandAll(node);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				TraceMessage.Write(this.ToString(), "CollapseExpandAll " + e.Message, TraceMessageType.VERBOSE);
			}
		}

		/// <summary>
		/// When a name list is given, the first QTMThisPCTarget of the first registry is marked
		/// selected; the code below acts only when treeRegistry.SelectedItem is a QTMTarget.
		/// </summary>
		internal bool AddContainer(QTMTestTypes testType, string[] containerNames)
		{
			TraceMessage.Write(this.ToString(), "AddContainer " + testType, TraceMessageType.VERBOSE);
			try
			{
				if (containerNames != null && Registries.Count > 0)
				{
					QTMRegistry registry = Registries[0];
					foreach (QTMTarget target in registry.Target)
					{
						if (target is QTMThisPCTarget)
						{
							target.IsSelected = true;
							break;
						}
					}
				}

				if (treeRegistry.SelectedItem != null)
				{
					object node = treeRegistry.SelectedItem;

					if (node is QTMTarget)
					{
						string strDLL = "";
						// With no names passed, the target is asked to fill containerNames through
						// GetContainerNames; if that returns false, the method falls through and
						// returns false.
						if (containerNames != null || ((QTMTarget) node).GetContainerNames(testType, out containerNames))
						{
							//IE allows to select multiple file.
							for (int i = 0; i < containerNames.Length; i++)
							{
								// Each file is handled in its own try so that one failing name is
								// skipped and the rest of the list still runs.
								try
								{
									strDLL = containerNames[i];

									string oldName = "";
									// Matching is by file name only, trimmed and upper-cased, so
									// "C:\a\X.dll" and "D:\b\x.DLL" match and oldName receives the
									// existing full path.
									if (TestContainerExists((QTMTarget) node, strDLL, out oldName))
									{
										string testContainerType = QTMTestContainer.GetContainerStringName(testType);

										QTMTestContainer container = ((QTMTarget) node).GetContainer(oldName);
										// A loaded DotNetDll cannot be replaced; returning false
										// here also abandons any names after this one, while names
										// already added stay added.
										if (container.Loaded && container.ContainerType == QTMTestTypes.DotNetDll)
										{
											AppMessageDialog.Show(testContainerType + " is already present!\n" + "DotNet DLLs cannot be unloaded and replaced. To replace the DLL, close and reopen QSPR.",
												"QSPR - Message Center",
												MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.FAIL);
											return false;
										}
										// Answering No returns false and stops the remaining
										// names; answering Yes replaces the old entry with the new
										// path.
										DialogResult result = AppMessageDialog.Show(testContainerType + " already present! Do you want to replace the old " + testContainerType, "QSPR - Message Center", MessageBoxButtons.YesNo,
											MessageBoxIcon.Question, DialogResult.Yes, MessageDialogType.YesNo);
										if (result == DialogResult.Yes)
										{
											//Remove node from tree.
											if (container.Loaded)
											{
												UnloadContainer(container);
											}

											// The old entry is deleted and the new path added,
											// then fetched again so its key, target name plus new
											// path, can be set and stored in RegistryNodesColl
											// before loading it as new.
											QTMTestContainer containerToBeReplaced = container;
											((QTMTarget) node).DeleteTestContainer(oldName);
											((QTMTarget) node).AddTestContainer(strDLL, testType);
											containerToBeReplaced = ((QTMTarget) node).GetContainer(strDLL);
											containerToBeReplaced.Key = ((QTMTarget) node).Name + strDLL;
											RegistryNodesColl[containerToBeReplaced.Key] = containerToBeReplaced;
											LoadContainer(containerToBeReplaced, true);


											TreeChanged = true;
											GlobalStatus.RegistrationStatus.RegistryChanged = true;
										}
										else
											return false;
									}
									else
										AddDLLToTarget(testType, strDLL, (QTMTarget) node);
								}
								catch {}
							}
							// Returns true once the loop ends, even if some names failed inside
							// their own try.
							return true;
						}
					}
				}
			}
			catch (Exception e)
			{
				TraceMessage.Write(this.ToString(), "AddDll " + e.Message, TraceMessageType.ERROR);
			}
			return false;
		}

		/// <summary>
		/// Registers a container under Target, keys it as Target.Name plus the path (target
		/// "ThisPC" and "C:\t\a.dll" give "ThisPCC:\t\a.dll") and stores it in RegistryNodesColl;
		/// passing tryToLoadDLL false adds it without loading.
		/// </summary>
		public void AddDLLToTarget(QTMTestTypes testType, string strContainer, QTMTarget Target, bool tryToLoadDLL = true)
		{
			Target.Expanded = true;
			//this will add the QTMTestContainer to the QTMTarget & also register and QTMTestContainer in the QTMRegistry
			Target.AddTestContainer(strContainer, testType);
			//Now get the QTMTestContainer
			QTMTestContainer container = Target.GetContainer(strContainer);
			container.Key = Target.Name + strContainer;
			RegistryNodesColl[container.Key] = container;
			if (tryToLoadDLL)
				LoadContainer(container, true);
			container.Expanded = true;
			TreeChanged = true;
			GlobalStatus.RegistrationStatus.RegistryChanged = true;
		}

		/// <summary>
		/// The node is first given the unloaded look (red, normal style, unloaded image), so if
		/// RegistryRoot.LoadContainer throws it keeps that look and its tooltip is not cleared.
		/// </summary>
		public void LoadContainer(QTMTestContainer containerNode, bool newContainer)
		{
			TraceMessage.Write(this.ToString(), "LoadContainer " + containerNode.Name, TraceMessageType.VERBOSE);
			try
			{
				containerNode.UserInterfaceProperties.FontColor = Colors.Red.ToString();
				containerNode.UserInterfaceProperties.FontStyle = FontStyles.Normal;
				containerNode.UserInterfaceProperties.NodeImageUri = REGISTRY_TREE_UNLOADED_DLL_IMAGE_URI;

				// Adds the node only when its key is missing; an existing entry under that key is
				// not overwritten.
				if (!RegistryNodesColl.ContainsKey(containerNode.Key))
					RegistryNodesColl[containerNode.Key] = containerNode;
				
				RegistryRoot.LoadContainer(containerNode, newContainer);
				// DotNetDll containers are marked as not supporting unload, which AddContainer
				// also enforces when replacing.
				containerNode.UserInterfaceProperties.UnloadSupported = containerNode.ContainerType != QTMTestTypes.DotNetDll;
				containerNode.UserInterfaceProperties.ToolTipText = "";
			}
			catch (Exception e)
			{
				TraceMessage.Write(this.ToString(), "LoadContainer " + e.Message, TraceMessageType.ERROR);
			}
		}

		/// <summary>
		/// Compares file names only, ignoring case and surrounding spaces, across
		/// target.HashContainers; any exception, such as a path FileInfo rejects, yields false with
		/// oldName left empty.
		/// </summary>
		private bool TestContainerExists(QTMTarget target, string newName, out string oldName)
		{
			oldName = "";
			try
			{
				FileInfo newPathName = new FileInfo(newName);
				foreach (QTMTestContainer container in target.HashContainers.Values)
				{
					FileInfo oldPathName = new FileInfo(container.Name);
					if (newPathName.Name.Trim().ToUpper() == oldPathName.Name.Trim().ToUpper())
					{
						oldName = container.Name;
						return true;
					}
				}
			}
			catch {}
			return false;
		}

		/// <summary>
		/// bResult is true when unloading failed; in that case an error dialog is shown and Loaded
		/// and the node's look stay unchanged.
		/// </summary>
		private void UnloadContainer(QTMTestContainer containerNode)
		{
			try
			{
				bool bResult = false;
				QTMTestContainer container = containerNode;
				try
				{
					QTMTarget target = RegistryRoot.GetTarget(container.TargetName);
					target.UnloadContainer(container.ContainerType, container.Name);
					// Reset runs only after the target unloaded the container; Loaded is then set
					// false and the node and its children are restyled as unloaded.
					container.Reset();
					bResult = false;
				}
				catch (Exception e)
				{
					bResult = true;
					AppMessageDialog.Show(e.Message, "QSPR - Unload Failed", MessageBoxButtons.OK,
						MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.FAIL);
				}

				if (!bResult)
				{
					container.Loaded = false;
					ChangeNodeAppearancesToUnloaded(containerNode);
				}
			}
			catch (Exception e)
			{
				TraceMessage.Write(this.ToString(), "UnloadContainer " + containerNode.TargetName + " " + e.Message, TraceMessageType.ERROR);
			}
		}

		/// <summary>
		/// Changes the appearance of the container and its tests to the unloaded state
		/// </summary>
		/// <param name="node"></param>
		private void ChangeNodeAppearancesToUnloaded(object node)
		{
			if (node != null && node is QTMTestContainerItem && ((QTMTestContainerItem) node).Object is QTMTest)
			{
				QTMTestContainerItem item = node as QTMTestContainerItem;
				item.NodeImageUri = REGISTRY_TREE_UNLOADED_TEST_IMAGE_URI;
				item.FontColor = Colors.Gray.ToString();
				foreach (QTMTestContainerItem childItem in item.Items)
				{
					ChangeNodeAppearancesToUnloaded(childItem);
				}
			}

			else if (node != null && node is QTMTestContainer)
			{
				QTMTestContainer container = node as QTMTestContainer;
				container.UserInterfaceProperties.FontColor = Colors.Red.ToString();
				container.UserInterfaceProperties.FontStyle = FontStyles.Normal;
				container.UserInterfaceProperties.NodeImageUri = REGISTRY_TREE_UNLOADED_DLL_IMAGE_URI;
				foreach (QTMTestContainerItem item in container.UserInterfaceProperties.Items)
				{
					ChangeNodeAppearancesToUnloaded(item);
				}
			}

			else if (node != null && node is QTMTestContainerItem)
			{
				QTMTestContainerItem item = node as QTMTestContainerItem;
				item.FontColor = Colors.Gray.ToString();
				foreach (QTMTestContainerItem childItem in item.Items)
				{
					ChangeNodeAppearancesToUnloaded(childItem);
				}
			}
		}

		/// <summary>
		/// Redirects the user to the appropriate method depending on which menu item was selected.
		/// </summary>
		/// <param name="key"></param>
		private void TestTreeContextMenuMessages(string key)
		{
			// Non-technicians get no action. Several cases index SelectedTests[0], so they need at
			// least one selected test, and "Rename Test" is also refused when the group is locked
			// or the first selection is a TestCaseTest.
			if (QSecurity.IsTechnician == false) return;
			switch (key)
			{
				case "Run Test":
					RunDebugTests();
					break;
				case "Stop Test":
					StopTest();
					break;
				case "Import Test Tree":
					ImportTestTree(false, null, "", null, new ImportTestsInfo());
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
				case "New Folder":
					AddFolder(Position.Child);
					break;
				case "Loop Setup":
					LoopSetup();
					break;
				case "Cut":
					Cut();
					break;
				case "Copy":
					Copy();
					break;
				case "Paste":
					PasteNodes();
					break;
				case "Rename Test":
					if (QSecurity.LockedQGroup) return;
					if (this.TestTreeSelectionManager.SelectedTests[0] is TestCaseTest) return;
					this.TestTreeEditor.BeginTestNameEdit(this.TestTreeSelectionManager.SelectedTests[0]);
					break;
				case "Create Test Case":
					SendSelectedNodesToTestCasePlugins(this.TestTreeSelectionManager.SelectedTests);
					break;
				case "Find In Database":
					FindTestCasesInDatabase(this.TestTreeSelectionManager.SelectedTests);
					break;
				case "Update Test Cases To Latest":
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
				case "Delete Test":
					DeleteNode(null);
					break;
				case "Show Parameters":
					ShowParameters();
					break;
				case "Synchronize":
					Synchronize(null);
					break;
				case "Refresh":
					RefreshTree();
					break;
				case "Text View...":
					ShowNodeDetails(this.TestTreeSelectionManager.SelectedTests[0]);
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
					UpdateLinkedTrees(this.TestTreeSelectionManager.SelectedTests[0], false, false);
					break;
				case "Toggle BreakPoint":
					ToggleBreakPoint();
					break;
				case "Toggle Logging":
					ToggleLogging();
					break;
				case "Export":
					ExportToXML(this.TestTreeSelectionManager.SelectedTests[0]);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Writes the test to "&lt;TestName&gt;.xml" in a folder picked by the user, replacing the
		/// preset path; cancelling the dialog returns without writing, and the folder is created if
		/// missing.
		/// </summary>
		private void ExportToXML(BaseTest Node)
		{
			string path = (@"C:\Talvavan\QSPR\AXIOM_Repo");

			TraceMessage.Write(this.ToString(), "Export To XML", TraceMessageType.VERBOSE);

			System.Windows.Forms.FolderBrowserDialog dialogue = new System.Windows.Forms.FolderBrowserDialog();

			if (System.Windows.Forms.DialogResult.OK != dialogue.ShowDialog())
			{
				return;
			}

			path = dialogue.SelectedPath;

			if (!System.IO.Directory.Exists(path))
			{
				System.IO.Directory.CreateDirectory(path); //Create directory if it doesn't exist
			}

			List<QTMTestContainer> containers = new List<QTMTestContainer>();

			// The four branches differ only in the cast used to read Properties.TestName; a test
			// of any other type writes nothing.
			if (Node is RootTest)
			{
				path = path + "\\" + ((RootTest)Node).Properties.TestName + ".xml";

				// The StreamWriter constructor with a path overwrites an existing file of the same
				// name.
				StreamWriter writer = new StreamWriter(path);

				XmlSerializer s = new XmlSerializer(typeof(TCExportWrapper));

				TCExportWrapper temp = new TCExportWrapper();

				temp.Name = ((RootTest)Node).Properties.TestName;

				TestWrapper wrapper = new TestWrapper();

				wrapper.Test = Node;

				temp.Test = wrapper;

				// GetContainers fills the list through ref; Distinct removes repeats by default
				// equality, and TestContainers stays unset when the list is empty.
				GetContainers(Node, ref containers);

				if (containers.Count > 0)
				{
					List<TestContainer> Containers = new List<TestContainer>();

					foreach (QTMTestContainer Container in containers.Distinct())
					{
						// Each container is exported with its DisplayedPathName and its
						// ContainerType name as a string.
						Containers.Add(new TestContainer() { Name = Container.DisplayedPathName, Type = Container.ContainerType.ToString() });
					}

					temp.TestContainers = Containers;
				}

				s.Serialize(writer, temp);
				writer.Close();
			}
			else if (Node is FolderTest)
			{
				// Same export as the RootTest branch, for a FolderTest.
				path = path + "\\" + ((FolderTest)Node).Properties.TestName + ".xml";

				StreamWriter writer = new StreamWriter(path);

				XmlSerializer s = new XmlSerializer(typeof(TCExportWrapper));

				TCExportWrapper temp = new TCExportWrapper();

				temp.Name = ((FolderTest)Node).Properties.TestName;

				TestWrapper wrapper = new TestWrapper();

				wrapper.Test = Node;

				temp.Test = wrapper;

				GetContainers(Node, ref containers);

				if (containers.Count > 0)
				{
					List<TestContainer> Containers = new List<TestContainer>();

					foreach (QTMTestContainer Container in containers.Distinct())
					{
						Containers.Add(new TestContainer() { Name = Container.DisplayedPathName, Type = Container.ContainerType.ToString() });
					}

					temp.TestContainers = Containers;
				}

				s.Serialize(writer, temp);
				writer.Close();
			}
			else if (Node is ScriptTest)
			{
				// Same export as the RootTest branch, for a ScriptTest.
				path = path + "\\" + ((ScriptTest)Node).Properties.TestName + ".xml";

				StreamWriter writer = new StreamWriter(path);

				XmlSerializer s = new XmlSerializer(typeof(TCExportWrapper));

				TCExportWrapper temp = new TCExportWrapper();

				temp.Name = ((ScriptTest)Node).Properties.TestName;

				TestWrapper wrapper = new TestWrapper();

				wrapper.Test = Node;

				temp.Test = wrapper;

				GetContainers(Node, ref containers);

				if (containers.Count > 0)
				{
					List<TestContainer> Containers = new List<TestContainer>();

					foreach (QTMTestContainer Container in containers.Distinct())
					{
						Containers.Add(new TestContainer() { Name = Container.DisplayedPathName, Type = Container.ContainerType.ToString() });
					}

					temp.TestContainers = Containers;
				}

				s.Serialize(writer, temp);
				writer.Close();
			}
			else if (Node is DotNetTest)
			{
				// Same export as the RootTest branch, for a DotNetTest.
				path = path + "\\" + ((DotNetTest)Node).Properties.TestName + ".xml";

				StreamWriter writer = new StreamWriter(path);

				XmlSerializer s = new XmlSerializer(typeof(TCExportWrapper));

				TCExportWrapper temp = new TCExportWrapper();

				temp.Name = ((DotNetTest)Node).Properties.TestName;

				TestWrapper wrapper = new TestWrapper();

				wrapper.Test = Node;

				temp.Test = wrapper;

				GetContainers(Node, ref containers);

				if (containers.Count > 0)
				{
					List<TestContainer> Containers = new List<TestContainer>();

					foreach (QTMTestContainer Container in containers.Distinct())
					{
						Containers.Add(new TestContainer() { Name = Container.DisplayedPathName, Type = Container.ContainerType.ToString() });
					}

					temp.TestContainers = Containers;
				}


				s.Serialize(writer, temp);
				writer.Close();
			}
		}
		#endregion

	}
}
