/*
 * Handles the test tree's commands and keeps the side panels and toolbar in step with the current
 * selection. It toggles logging on selected tests and pushes the new value down folder subtrees.
 * It searches test nodes or registry entries using a string held in the QSPR_SEARCH global
 * variable. It refreshes, aborts, stops and pauses runs through shared GlobalStatus flags.
 * Updating the selection fills the property, notes, loop and parameter views and then classifies
 * the node; assigning that class to CurrentTestTreeNodeStatus stores it in GlobalStatus and
 * rebuilds the toolbar from a reset baseline plus root and link overrides.
 */
using RALNOZA.QsprShared.Config;
using RALNOZA.QTMInterface;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using QsprMiscShared.BaseComponents;
using QsprMiscShared.Utilities;
using System;
using System.Windows;
using System.Runtime.Remoting;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using RALNOZA.QsprTestObjects.Tests.Scheduler;
using RALNOZA.QTMInterface.Business_Objects;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using QsprMiscShared;
using QsprMiscShared.Registry;
using RALNOZA.QsprGlobalVarSupport;
using RALNOZA.QsprShared.Enums;
using RALNOZA.GlobalVariableManager;
using QsprShared.BusinessComponents;
using QsprMiscShared.TreeViewWithClassSource;
using RALNOZA.QTMSecurity;
using Trace = RALNOZA.QsprShared.Trace;

namespace RALNOZA.QTMApplication
{
    public partial class TTDWpfTreeView
    {
		/// <summary>
		/// Flips LoggingEnabled on each selected test separately, so a mixed selection is inverted
		/// item by item rather than set to one value. For a folder, its new value is then forced
		/// onto every descendant, so children that differed end up matching it. An empty selection
		/// returns true with nothing changed; false comes only from a caught exception.
		/// </summary>
		private bool ToggleLogging()
		{
			Trace.TraceMessage.Write(ToString(), "ToggleLogging");

			try
			{
				if (TestTreeSelectionManager.SelectedTests.Count > 0)
				{
					foreach (var thisSelectedItem in this.TestTreeSelectionManager.SelectedTests)
					{
						thisSelectedItem.Properties.LoggingEnabled = !thisSelectedItem.Properties.LoggingEnabled;
						this.ApplyLeftIcons(thisSelectedItem);
						// Set inside the loop, so an empty selection never marks the tree as
						// changed.
						this.TreeChanged = true;
						if (thisSelectedItem is FolderTest)
						{
							var action = thisSelectedItem.Properties.LoggingEnabled;
							this.ApplyLoggingProperties(thisSelectedItem, action);

						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "ToggleLogging " + ex.Message, Trace.TraceMessageType.Error);
				return false;
			}
		}

		/// <summary>
		/// Walks the subtree depth-first, setting LoggingEnabled on every child of a folder,
		/// refreshing its icon and recursing into child folders. The node passed in is not itself
		/// changed, so callers set it first. A non-folder argument does nothing. An exception stops
		/// the walk partway, leaving earlier nodes updated, and is only logged.
		/// </summary>
		public void ApplyLoggingProperties(BaseTest treeNode, bool action)
		{
			Trace.TraceMessage.Write(ToString(), "ApplyLoggingProperties");

			try
			{
				if (treeNode is FolderTest)	// at any level
				{
					foreach (var node in ((FolderTest)treeNode).TestList)
					{
						var thisNode = node;
						thisNode.Properties.LoggingEnabled = action;
						this.ApplyLeftIcons(node);
						// Empty child folders were already updated above; recursing into them
						// would find nothing to visit.
						if (node is FolderTest && ((FolderTest)node).TestList.Count > 0)
						{
							ApplyLoggingProperties(node, action);

						}


					}
				}
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "ApplyLoggingProperties " + ex.Message, Trace.TraceMessageType.Error);
			}
		}

		/// <summary>
		/// Returns true whether the dialog is accepted or cancelled; only OK runs a search with the
		/// new options.
		/// </summary>
		private bool SearchSetting()
		{
			SearchSetting searchSetting = new SearchSetting(this._scheduler.QTMData.WConfig);
			if (searchSetting.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.SearchTree();
			}
			return true;
		}

		/// <summary>
		/// Reads the search text only for the listed modes; any other mode searches with an empty
		/// string. Only ByTestNameInRegistry goes to the registry tree; every other mode, including
		/// ByTargetNameInRegistry, searches test nodes. Returns false only when the text is empty;
		/// an error shows a dialog and still returns true.
		/// </summary>
		private bool SearchTree()
		{
			try
			{
				string text = "";
				WorkspaceConfig.SearchOptions currentSearchOptions = this._scheduler.QTMData.WConfig.CurrentSearchOptions;
				if (currentSearchOptions == WorkspaceConfig.SearchOptions.ByTestNameAndTargetName ||
					currentSearchOptions == WorkspaceConfig.SearchOptions.ByTestName ||
					currentSearchOptions == WorkspaceConfig.SearchOptions.ByTargetName ||
					currentSearchOptions == WorkspaceConfig.SearchOptions.ByTestNameInRegistry ||
					currentSearchOptions == WorkspaceConfig.SearchOptions.ByTargetNameInRegistry ||
					currentSearchOptions == WorkspaceConfig.SearchOptions.ByTestCaseFilter)
				{
					QTMGlobalVariable.GetGlobalVariable("QSPR_SEARCH", out text);
					// ByTestCaseFilter is allowed to run with an empty search string; every other
					// listed mode stops here.
					if (text == string.Empty && currentSearchOptions != WorkspaceConfig.SearchOptions.ByTestCaseFilter)
					{
						AppMessageDialog.Show("Enter Search String in the Global Variable 'QSPR_SEARCH' in the GlobalVariable Window or From the Menu\\edit\\Search Setting", DialogResult.OK, MessageDialogType.Information);
						QTMGlobalVariable.SetGlobalVariable("QSPR_SEARCH", "");
						return false;
					}
				}


				// Registry-node search:
				if (currentSearchOptions == WorkspaceConfig.SearchOptions.ByTestNameInRegistry)
				{
					SearchRegistry(text);
				}

				// Search for normal test nodes:
				else
				{

					// With nothing selected, the search starts from Root so that SelectedTests[0]
					// below has an item to read.
					if (this.TestTreeSelectionManager.SelectedTests.Count == 0)	// nothing selected
					{
						this.TestTreeSelectionManager.SelectTest(this.Root, false, false);
					}

					// With several tests selected, only the first one is the starting point.
					var startNode = this.TestTreeSelectionManager.SelectedTests[0];
					var more = false;
					more = this.SearchNodes(startNode, text, currentSearchOptions, false);

					// The prompt is shown only when SearchNodes reports no further match.
					// Answering Yes selects Root and calls SearchTree again, which re-reads the
					// mode and text and can prompt again if nothing matches at all.
					if (!more &&
						AppMessageDialog.Show("Search completed, do you want to start from the beginning?", "Search Completed",
						MessageBoxButtons.YesNo, DialogResult.No, MessageDialogType.Information) == DialogResult.Yes)
					{
						this.TestTreeSelectionManager.SelectTest(this.Root, false, false);
						this.SearchTree();
					}
				}
			}
			catch (Exception ex)
			{
				AppMessageDialog.Show("Enter Search String in the Global Variable 'QSPR_SEARCH' in the GlobalVariable Window or From the Menu\\edit\\Search Setting.\n Error: " + ex.Message, DialogResult.OK, MessageDialogType.Error);
			}
			return true;
		}

		private void SearchRegistry(string searchString)
		{
			// tQTMTest and qTMTestContainer are passed by ref to GetRegistryTestNode and, on
			// success, hold the match; the later identity check against registry items depends on
			// this.
			bool isFound = false;
			var selectedRegistryItem = treeRegistry.SelectedItem as QTMTestContainerItem;
			QTMTest tQTMTest = null;
			QTMTestContainer qTMTestContainer = null;
			// A selected test seeds both values from its container; a selected item that is not a
			// test selects RegistryRoot instead; with nothing selected both stay null.
			if (selectedRegistryItem != null)
			{
				tQTMTest = selectedRegistryItem.Object as QTMTest;
				if (tQTMTest != null)
				{
					this.RegistryRoot.GetContainerForTest(tQTMTest.Name, tQTMTest.TargetName, out qTMTestContainer);
				}
				else
				{
					RegistryRoot.IsSelected = true;
				}
			}

			isFound = GetRegistryTestNode(searchString, _scheduler.QTMData.WConfig.SearchCaseMatch, true, ref tQTMTest, ref qTMTestContainer);
			if (isFound)
			{
				foreach (var thisRegistryItemInColl in this.RegistryNodesColl.Values)
				{
					var registryItem = (thisRegistryItemInColl as QTMTestContainerItem);
					// Reference comparison: the registry item whose Object is the very QTMTest
					// instance returned is the one expanded and selected.
					if (registryItem != null && registryItem.Object == tQTMTest)
					{
						this.RegistryTreeBrowser.Expand(RegistryRoot);
						RegistryTreeBrowser.ExpandAll(qTMTestContainer);
						registryItem.IsSelected = true;
						break;

					}
				}
			}
			else
			{
				// Answering Yes selects RegistryRoot and runs SearchTree again, so the next
				// registry search starts from the root.
				if (AppMessageDialog.Show("Search completed, do you want to start from the beginning?", "Search Completed",
					MessageBoxButtons.YesNo, DialogResult.No, MessageDialogType.Information) == DialogResult.Yes)
				{
					RegistryRoot.IsSelected = true;
					this.SearchTree();
				}
			}
		}

		/// <summary>
		/// Recomputes loop values from Root, then re-syncs the side views with the first selected
		/// test. Returns UpdateLoopValues' result, or true when Root is null; exceptions are
		/// swallowed, so one thrown inside UpdateLoopValues still reports true.
		/// </summary>
		private bool RefreshTree()
		{
			bool retStatus = true;
			try
			{
				if (this.Root != null)
				{
					retStatus = this.Root.UpdateLoopValues();
				}

				if (TestTreeSelectionManager.SelectedTests.Count > 0)
				{
					this.UpdateTestTreeSelections(TestTreeSelectionManager.SelectedTests[0]);
				}
			}
			catch { }

			return retStatus;
		}

		//Abort Tree
		private bool AbortTree()
		{
			// A declined confirmation returns false with no flags touched. Otherwise Abort is
			// always set; only when no secondary queue is running is the global result marked
			// Exception, the root flagged failed and exception with the exception image, and an
			// "Abort" message sent to the registry root.
			try
			{
				if (_scheduler.QTMData.WConfig.AskBeforeStoppingTree &&
					DialogResult.No == AppMessageDialog.Show("Are you sure you want to abort the tree?",
																"QSPR - Abort Tree", MessageBoxButtons.YesNo, DialogResult.Yes, MessageDialogType.Warning))
				{
					return false;	//Nerg, don't abort
				}

				//Main Tree
				GlobalStatus.Abort = true;
				if (!GlobalStatus.SecondaryQueueRunning)
				{
					GlobalStatus.GlobalTestResult = TestResult.Exception;
					Root.FolderProperties.Failed = true;
					Root.FolderProperties.Exception = true;
					Root.TestUserInterfaceProperties.StatusImageUri = TEST_EXCEPTION_IMAGE_URI;
					RegistryRoot.MenuMessages("Abort");
				}

				return true;
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "AbortTree " + ex.Message, Trace.TraceMessageType.Error);
			}

			return false;
		}

        //Stop Tree
        private bool StopTree()
        {
			// When no secondary queue is running, Pause is cleared, any breakpoint highlight
			// removed, Stop set, the result marked Stopped and the root flagged failed with the
			// failed image. With a secondary queue running only Stop is set, and Pause and root
			// status are left as they are.
			Trace.TraceMessage.Write(ToString(), "StopTree");

			try
			{
				if (_scheduler.QTMData.WConfig.AskBeforeStoppingTree &&
					DialogResult.No == AppMessageDialog.Show("Are you sure you want to stop the tree?",
																"QSPR - Stop Tree", MessageBoxButtons.YesNo,
																DialogResult.Yes, MessageDialogType.Warning))
				{
					return false;	//Nerg, don't stop
				}

				//Main Tree
				if (!GlobalStatus.SecondaryQueueRunning)
				{
					GlobalStatus.Pause = false;
					if (currBreakPointNode != null)
					{
						currBreakPointNode.TestUserInterfaceProperties.BackColor = Colors.Transparent.ToString();
					}
					GlobalStatus.Stop = true;
					GlobalStatus.GlobalTestResult = TestResult.Stopped;
					Root.FolderProperties.Failed = true;
					Root.TestUserInterfaceProperties.StatusImageUri = FAILED_IMAGE_URI;
				}
				else
				{
					GlobalStatus.Stop = true;
				}
				return true;
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "StopTree " + ex.Message, Trace.TraceMessageType.Error);
			}

			return false;
        }

        //Stop Test
		public bool StopTest()
		{
			// Delegates to the first selected test's own StopTest; returns false when nothing is
			// selected or the call throws.
			Trace.TraceMessage.Write(ToString(), "StopTest");
			try
			{
				if (TestTreeSelectionManager.SelectedTests.Count > 0)
				{
					BaseTest SelTest = TestTreeSelectionManager.SelectedTests[0];
					SelTest.StopTest();
					return true;
				}
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "StopTest " + ex.Message, Trace.TraceMessageType.Error);
			}
			return false;
		}

		private bool PauseTree()
		{
			Trace.TraceMessage.Write(ToString(), "PauseTree");
			try
			{
				// A toggle, so the same command both pauses and resumes.
				GlobalStatus.Pause = !GlobalStatus.Pause;
				return true;
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "PauseTree " + ex.Message, Trace.TraceMessageType.Error);
			}
			return false;
		}

		//Update Selections
		private void UpdateTestTreeSelections(BaseTest node)
        {
			try
			{
			// Called off the UI thread, the work is queued with BeginInvoke and this call returns
			// at once; the queued call then passes this check and runs the body, so callers may
			// return before the views change.
			if (this.InvokeRequired())
			{
				this.BeginInvoke(() => UpdateTestTreeSelections(node));
				return;
			}

			//Do UI manips after this point

			GlobalStatus.CurrentNodeIndex = node.Index;
			GlobalStatus.CurrentNodePath = node.TestPath;
			// Stores the node's current index on its properties alongside the GlobalStatus copies.
			node.Properties.TestIndexCopy = node.Index;
			this.ttdPropView.Enabled = this.IsEnabled(node);
			this.ttdPropView.CurrentNode = node;
			this.ttdNotes.Enabled = this.IsEnabled(node);
			this.ttdNotes.CurrentNode = node;
			this.ttdLoopView.Enabled = this.IsEnabled(node);
			if (node is FolderTest)
			{
				// A folder shows the loop view whenever Scenarios exists, even when empty; a plain
				// test below also needs at least one scenario.
				if (((FolderTest)node).FolderProperties.Scenarios != null)
				{
					ttdLoopView.CurrentTest = node;

				}
				else
				{
					ttdLoopView.CurrentTest = null;
				}

				// A folder counts as linked when it is an active link node or an active link root;
				// either makes the parameter view read-only, otherwise the view follows the root's
				// read-only state.
				if ((node.Properties.LinkNode && node.Properties.IsLinkActive == true)
					|| (((FolderTest)node).FolderProperties.LinkRoot && ((FolderTest)node).FolderProperties.IsLinkActive == true)) // it's a link tree
				{
					ttdParameterView.ReadOnly = true;
					ttdParameterView.IsLinkNode = true;
				}
				else
				{
					ttdParameterView.ReadOnly = Root.TestUserInterfaceProperties.IsReadOnly;
					ttdParameterView.IsLinkNode = false;
				}

				ttdParameterView.IsFolder = true;
				ttdParameterView.TestType = "";
				ttdParameterView.Parameters = null;
				ttdParameterView.CurrTestPath = node.TestPath;
				ttdParameterView.FolderNode = (FolderTest)node;
			}
			else
			{
				ttdParameterView.TestType = node.ToString();
				try
				{
					// Any failure in the container lookup, including a null container reaching
					// .Name, is swallowed, leaving the parameter view's previous container name
					// and real name in place.
					QTMTestContainer QTMContainer = new QTMTestContainer();
					RegistryRoot.GetContainerForTest(node.Properties.RealName, node.Properties.TargetName, out QTMContainer);
					ttdParameterView.TestContainerName = QTMContainer.Name;
					ttdParameterView.RealName = node.Properties.RealName;
				}
				catch { }
				if (node.Properties.Scenarios != null && node.Properties.Scenarios.Count > 0)
				{
					ttdLoopView.CurrentTest = node;

				}
				else
				{
					ttdLoopView.CurrentTest = null;
				}

				if (node.Properties.LinkNode && node.Properties.IsLinkActive == true) // it's a link test
				{
					ttdParameterView.ReadOnly = true;
					ttdParameterView.IsLinkNode = true;
				}
				else
				{
					ttdParameterView.ReadOnly = Root.TestUserInterfaceProperties.IsReadOnly;
					ttdParameterView.IsLinkNode = false;
				}
					ttdParameterView.IsFolder = false;
				ttdParameterView.CurrTestPath = node.TestPath;
				ttdParameterView.Test = node;
				// Test-case tests keep their parameters on TestCaseProperties, not on the general
				// Properties.
				if (node is TestCaseTest)
				{
					ttdParameterView.Parameters = (node as TestCaseTest).TestCaseProperties.Parameters;
				}
				else
				{
					ttdParameterView.Parameters = node.Properties.Parameters;
				}
			}

			BaseTest tempNode = node;

			//Update Test Tree Node Status
			UpdateTestTreeNodeStatus(tempNode);
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "UpdateTestTreeSelections, Error: " + ex.Message, Trace.TraceMessageType.Error);
			}
		}

		/// <summary>
		/// Checks run in order, so the first match wins. For example, an empty folder directly
		/// under Root becomes OtherTestTypesAfterFirstLevel, not EmptyFolder, because the parent
		/// check comes first. EmptyFolder is reached only by an empty folder deeper than the first
		/// level.
		/// </summary>
		private void UpdateTestTreeNodeStatus(BaseTest tempNode)
		{
			Trace.TraceMessage.Write(ToString(), "UpdateTestTreeNodeStatus");
			try
			{
				if (tempNode == Root)
				{
					CurrentTestTreeNodeStatus = QsprShared.GlobalData.TestTreeSelectedNode.RootNode;
				}
				else if (tempNode.Parent == Root)
				{
					CurrentTestTreeNodeStatus = QsprShared.GlobalData.TestTreeSelectedNode.OtherTestTypesAfterFirstLevel;
				}
				else if (!(tempNode is FolderTest))
				{
					CurrentTestTreeNodeStatus = QsprShared.GlobalData.TestTreeSelectedNode.OtherTestTypesAfterFirstLevel;
				}
				else if (tempNode is FolderTest && ((FolderTest)tempNode).TestList.Count == 0)
				{
					CurrentTestTreeNodeStatus = QsprShared.GlobalData.TestTreeSelectedNode.EmptyFolder;
				}
				else if (tempNode is FolderTest)
				{
					CurrentTestTreeNodeStatus = QsprShared.GlobalData.TestTreeSelectedNode.OtherTestTypesAfterFirstLevel;
				}
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "UpdateTestTreeNodeStatus " + ex.Message, Trace.TraceMessageType.Error);
			}
		}


		/// <summary>
		/// Every assignment publishes the value to GlobalStatus and rebuilds the toolbar, even when
		/// the value is unchanged.
		/// </summary>
		private QsprShared.GlobalData.TestTreeSelectedNode CurrentTestTreeNodeStatus
		{
			get { return currentTestTreeNodeStatus; }
			set
			{
				currentTestTreeNodeStatus = value;
				GlobalStatus.TestTreeNodeStatus = value;
				UpdateToolBar(value);

			}
		}

		/// <summary>
		/// Starts from the ResetToolbar baseline; only RootNode adds overrides, and the other cases
		/// keep the baseline. Link items are adjusted only when exactly one test is selected.
		/// </summary>
		private void UpdateToolBar(QsprShared.GlobalData.TestTreeSelectedNode nodeStatus)
		{
			Trace.TraceMessage.Write(ToString(), "UpdateToolBar");
			try
			{
				ResetToolbar();
				switch (nodeStatus)
				{
					case QsprShared.GlobalData.TestTreeSelectedNode.RootNode:
						SetRootNodeState();
						break;
					case QsprShared.GlobalData.TestTreeSelectedNode.EmptyFolder:
						break;
					case QsprShared.GlobalData.TestTreeSelectedNode.OtherTestTypesAfterFirstLevel:
						break;
					case QsprShared.GlobalData.TestTreeSelectedNode.FolderWithChildsAfterFirstLevel:
						break;
				}
				if (GlobalStatus.TestRunning)
				{
					menuToolBarManager.SetEnabled("Stop Test", true);
				}
				else
				{
					menuToolBarManager.SetEnabled("Stop Test", false);
				}

				if (this.TestTreeSelectionManager.SelectedTests.Count == 1)
				{
					if (this.TestTreeSelectionManager.SelectedTests[0].Properties.LinkNode
						&& this.TestTreeSelectionManager.SelectedTests[0].Properties.IsLinkActive == true)
					{
						//disable any toolbar item in this 'link state'
						menuToolBarManager.SetEnabled("Link Tree", false);
					}

					// Update Link(s) is enabled for any single folder, then disabled again only in
					// the third branch. An active link root that is also a link node takes the
					// first branch, so Unlink Tree stays off and Update Link(s) stays on.
					if (this.TestTreeSelectionManager.SelectedTests[0] is FolderTest)
					{
						FolderTest fTest = (FolderTest)this.TestTreeSelectionManager.SelectedTests[0];
                        menuToolBarManager.SetEnabled("Update Link(s)", true);

						if (fTest.FolderProperties.LinkRoot && fTest.FolderProperties.IsLinkActive == true)
						{
							if (!fTest.Properties.LinkNode)
								menuToolBarManager.SetEnabled("Unlink Tree", true);
						}
						else if (fTest.FolderProperties.LinkRoot && fTest.FolderProperties.IsLinkActive == false)
						{
							menuToolBarManager.SetEnabled("Re-link Tree", true);
						}
						else if (fTest.FolderProperties.LinkNode && fTest.FolderProperties.IsLinkActive == true)
						{
							menuToolBarManager.SetEnabled("Update Link(s)", false);
                        }
                    }
				}
			}
			catch (Exception ex)
			{
				Trace.TraceMessage.Write(ToString(), "UpdateToolBar " + ex.Message, Trace.TraceMessageType.Error);
			}
		}

		/// <summary>
		/// Applied after ResetToolbar, so these values win for the root: it cannot be copied, cut,
		/// deleted or given loop setup, while Link Tree and Update Link(s) are enabled.
		/// </summary>
		private void SetRootNodeState()
		{
			Trace.TraceMessage.Write(ToString(), "SetRootNodeState");
			menuToolBarManager.SetEnabled("Copy", false);
			menuToolBarManager.SetEnabled("Cut", false);
			menuToolBarManager.SetEnabled("Delete Test", false);
			menuToolBarManager.SetEnabled("Loop Setup", false);
			menuToolBarManager.SetEnabled("Link Tree", true);
			menuToolBarManager.SetEnabled("Update Link(s)", true);
			menuToolBarManager.SetEnabled("Unlink Tree", false);
			menuToolBarManager.SetEnabled("Re-link Tree", false);
		}

		/// <summary>
		/// Sets the baseline every selection starts from. Editing items follow
		/// QSecurity.LockedQGroup, test-case items follow whether any test case plugins are loaded,
		/// and the debug item is disabled and hidden.
		/// </summary>
		private void ResetToolbar()
		{
			Trace.TraceMessage.Write(ToString(), "ResetToolbar");
			menuToolBarManager.SetEnabled("Import Test Tree", !QSecurity.LockedQGroup);
			menuToolBarManager.SetEnabled("Rename Test", !QSecurity.LockedQGroup);
			menuToolBarManager.SetEnabled("Loop Setup", !QSecurity.LockedQGroup);
			menuToolBarManager.SetEnabled("Copy", true);
			menuToolBarManager.SetEnabled("Cut", !QSecurity.LockedQGroup);
			menuToolBarManager.SetEnabled("Delete Test", !QSecurity.LockedQGroup);
			menuToolBarManager.SetEnabled("New Folder", !QSecurity.LockedQGroup);
			menuToolBarManager.SetEnabled("Show Parameters", true);
            menuToolBarManager.SetEnabled("Synchronize", true);
			menuToolBarManager.SetEnabled("Paste", !QSecurity.LockedQGroup);
			menuToolBarManager.SetEnabled("Create Test Case", TestCasesPluginsColl.Count > 0);
			menuToolBarManager.SetEnabled("Switch To Draft", TestCasesPluginsColl.Count > 0);
			menuToolBarManager.SetEnabled("Find in Database", TestCasesPluginsColl.Count > 0);
			menuToolBarManager.SetEnabled("DEBUG - Generate TestCase Data", false);
			menuToolBarManager.SetVisible("DEBUG - Generate TestCase Data", false);
			menuToolBarManager.SetEnabled("Link Tree", true);
			menuToolBarManager.SetEnabled("Update Link(s)", false);
			menuToolBarManager.SetEnabled("Unlink Tree", false);
			menuToolBarManager.SetEnabled("Re-link Tree", false);
			// Since most of the menus are disabled if the selected test is abstract and read only
			// we will hardcode the menus below for Abstract.
			object firstTest = null;
			// With an empty selection firstTest stays null; the is checks below are then false, so
			// both items are disabled.
			if (TestTreeSelectionManager.SelectedTests.Count > 0)
			{
				firstTest = TestTreeSelectionManager.SelectedTests[0];
			}

			// Overrides the plugin-based value set above, so after a reset Create Test Case is
			// always disabled, and Switch To Draft depends only on the first selected test being a
			// TestCaseTest in the Abstract state.
			menuToolBarManager.SetEnabled("Create Test Case", false);
			menuToolBarManager.SetEnabled("Switch To Draft", firstTest is TestCaseTest && (firstTest as TestCaseTest).TestCaseProperties.Status == ApprovalStates.Abstract);
			menuToolBarManager.SetEnabled("Refresh Test Case", firstTest is TestCaseTest && (firstTest as TestCaseTest).TestCaseProperties.Dirty);
		}

		/// <summary>
		/// Delegates to the static TTDUltraTreeView check, so both tree views share one enablement
		/// rule.
		/// </summary>
		private bool IsEnabled(BaseTest node)
		{
			return TTDUltraTreeView.IsEnabled(node);
		}
	}
}
