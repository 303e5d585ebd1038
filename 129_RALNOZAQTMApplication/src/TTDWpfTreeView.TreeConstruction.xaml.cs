/*
 * Builds the data behind two WPF trees and keeps their look in step with user actions: a registry
 * tree of targets, test containers and tests, and a test tree of folders and tests.
 * ConstructRegistryTree refills the key-to-node map RegistryNodesColl and hands each container to
 * AddTestNodesToRegistryTree, which splits dotted test names into namespace, class and test nodes.
 * ConstructNodesFromFolder walks a FolderTest recursively, filling TestNodesColl by Index, setting
 * parent links, read-only flags and node images, while ApplyLeftIcons turns each node's properties
 * into a list of indicator icons. The event handlers swap folder images on expand and collapse,
 * track the selected TreeViewItem through the TreeView's Tag, and map arrow keys to selection
 * moves and expand or collapse.
 */
#region

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using RALNOZA.QSPR.Utils;
using RALNOZA.QsprTestObjects;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.Preconditions;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QsprTestObjects.Utils;
using RALNOZA.QTMInterface;
using QsprMiscShared.Utilities;
using System.Windows.Controls;
using TabControl = System.Windows.Controls.TabControl;
#endregion

namespace RALNOZA.QTMApplication
{
	public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
	{
		#region Constructors

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Keys are built by plain concatenation with no separator: the registry uses REGISTRY, a
		/// target its name, a container its target name plus its own name, so target "T1" with
		/// container "C" is stored under "T1C".
		/// </summary>
		private void ConstructRegistryTree(QTMRegistry qtmRegistry)
		{
			// The map is emptied first so nodes of a previously shown registry do not remain
			// reachable by key.
			RegistryNodesColl.Clear();
			qtmRegistry.Key = REGISTRY;
			RegistryNodesColl[qtmRegistry.Key] = qtmRegistry;
			foreach (var target in qtmRegistry.Target)
			{
				target.Key = target.Name;

				RegistryNodesColl[target.Key] = target;
				foreach (var testContainer in target.TestContainers)
				{
					testContainer.Key = target.Name + testContainer.Name;
					RegistryNodesColl[testContainer.Key] = testContainer;
					// Loaded containers get black text, unloaded ones red text with a normal font
					// style; the loaded branch leaves FontStyle as it was.
					if (testContainer.Loaded)
					{
						testContainer.UserInterfaceProperties.NodeImageUri = REGISTRY_TREE_LOADED_DLL_IMAGE_URI;
						testContainer.UserInterfaceProperties.FontColor = Colors.Black.ToString();
					}
					else
					{
						testContainer.UserInterfaceProperties.NodeImageUri = REGISTRY_TREE_UNLOADED_DLL_IMAGE_URI;
						testContainer.UserInterfaceProperties.FontColor = Colors.Red.ToString();
						testContainer.UserInterfaceProperties.FontStyle = FontStyles.Normal;
					}
					// Child nodes are built after the container is styled; their colours also
					// depend on testContainer.Loaded.
					AddTestNodesToRegistryTree(testContainer);
				}
			}

		}

		/// <summary>
		/// Each node's key is the container name followed by its path segments, joined without
		/// separators. Example: container "Cont", test "RALNOZA.Foo.Bar.Test1" gives
		/// "ContRALNOZA.Foo" (namespace), "ContRALNOZA.FooBar" (class, second-to-last segment) and
		/// "ContRALNOZA.FooBarTest1" (test leaf).
		/// </summary>
		private void AddTestNodesToRegistryTree(QTMTestContainer testContainer)
		{
			string[] hierarchyNodes = null;
			string key = "";
			var key1 = string.Empty;

			ObservableCollection<QTMTestContainerItem> containerItems;
			// Clearing the items lets the container be rebuilt without duplicating nodes from an
			// earlier pass.
			testContainer.UserInterfaceProperties.Items.Clear();
			foreach (var test in testContainer.Tests)
			{
				// Each test starts again at the container's top-level list and descends through
				// nameSpace.Items as its segments are consumed.
				containerItems = testContainer.UserInterfaceProperties.Items;
				// Signature and QBDCTest containers list their tests flat under the full test
				// name; every other type builds a namespace hierarchy from the dots.
				if (testContainer.ContainerType != QTMTestTypes.Signature &&
						 testContainer.ContainerType != QTMTestTypes.QBDCTest)
				{
					hierarchyNodes = test.Name.Split('.');
					// key1 restarts from the container name for every test, so the same dotted
					// path in two containers gives two different keys.
					key1 = testContainer.Name;

					if (hierarchyNodes.Length > 1)
					{
						for (var i = 0; i < hierarchyNodes.Length; i++)
						{
							// The literal "RALNOZA" segment is not a node of its own; it is held
							// in key and fused with the next segment, so "RALNOZA.X" becomes a
							// single top-level namespace node.
							if (hierarchyNodes[i] == "RALNOZA")
							{
								key = hierarchyNodes[i];
							}
							else
							{
								if (key == "RALNOZA")
								{
									key = "RALNOZA." + hierarchyNodes[i];
								}
								else
								{
									key = hierarchyNodes[i];

								}
								key1 += key;

								// Every segment before the last becomes a folder-like node; the
								// second-to-last one gets the class image, earlier ones the
								// namespace image.
								if (i < hierarchyNodes.Length - 1)
								{
									var imageUri = string.Empty;
									if (i == hierarchyNodes.Length - 2)
									{
										imageUri = REGISTRY_TREE_CLASS_IMAGE_URI;
									}
									else
									{
										imageUri = REGISTRY_TREE_NAMESPACE_IMAGE_URI;
									}

									// Looking the key up in the current level lets tests that
									// share a prefix reuse one node, e.g. two tests of the same
									// class under one class node.
									var nameSpace = containerItems.FirstOrDefault(values => values.Key == key1);
									if (nameSpace == null)
									{
										nameSpace = new QTMTestContainerItem(key1, key, imageUri, testContainer);
										containerItems.Add(nameSpace);
										RegistryNodesColl[key1] = nameSpace;
									}
									// The colour is set on reused nodes too, so it follows the
									// container's current Loaded state.
									if (testContainer.Loaded)
									{
										nameSpace.FontColor = Colors.Black.ToString();
									}
									else
									{
										nameSpace.FontColor = Colors.Gray.ToString();
									}
									containerItems = nameSpace.Items;
								}
								else
								{
									var item = containerItems.FirstOrDefault(values => values.Key == key1);
									if (item == null)
									{
										// The leaf carries the test itself; its initial
										// TEST_IMAGE_URI is replaced straight away by the loaded
										// or unloaded test image below.
										item = new QTMTestContainerItem(key1, key, TEST_IMAGE_URI, test, testContainer);
										containerItems.Add(item);
										RegistryNodesColl[key1] = item;
									}
									if (testContainer.Loaded)
									{
										item.NodeImageUri = REGISTRY_TREE_LOADED_TEST_IMAGE_URI;
										item.FontColor = Colors.Black.ToString();
									}
									else
									{
										item.NodeImageUri = REGISTRY_TREE_UNLOADED_TEST_IMAGE_URI;
										item.FontColor = Colors.Gray.ToString();
									}
								}
							}
						}
					}
					else
					{
						// A name without dots is placed directly under the container, keyed as
						// container name plus test name.
						key = test.Name;
						key1 += key;
						var item = containerItems.FirstOrDefault(values => values.Key == key1);
						if (item == null)
						{
							item = new QTMTestContainerItem(key1, key, string.Empty, test, testContainer);
							containerItems.Add(item);
							RegistryNodesColl[key1] = item;
						}
						if (testContainer.Loaded)
						{
							item.NodeImageUri = REGISTRY_TREE_LOADED_TEST_IMAGE_URI;
							item.FontColor = Colors.Black.ToString();
						}
						else
						{
							item.NodeImageUri = REGISTRY_TREE_UNLOADED_TEST_IMAGE_URI;
							item.FontColor = Colors.Gray.ToString();
						}
					}
				}
				else
				{
					// key1 is computed afresh here, as this branch skipped the assignment of the
					// container name above.
					key = test.Name;
					key1 = testContainer.Name + key;
					var item = containerItems.FirstOrDefault(values => values.Key == key1);
					if (item == null)
					{
						item = new QTMTestContainerItem(key1, key, TEST_IMAGE_URI, test, testContainer);
						containerItems.Add(item);
						RegistryNodesColl[key1] = item;
					}
					if (testContainer.Loaded)
					{
						item.NodeImageUri = REGISTRY_TREE_LOADED_TEST_IMAGE_URI;
						item.FontColor = Colors.Black.ToString();
					}
					else
					{
						item.NodeImageUri = REGISTRY_TREE_UNLOADED_TEST_IMAGE_URI;
						item.FontColor = Colors.Gray.ToString();
					}
				}
			}
		}

		/// <summary>
		/// ConstructTTDTree must run first so TestNodesColl and the node images are in place before
		/// the list is refreshed and the tree reset; both of those calls work from Root, not from
		/// folderTest.
		/// </summary>
		public void ConstructNodesFromFolder(FolderTest folderTest)
		{
			ConstructTTDTree(folderTest);
			RefreshTreeViewList(Root.TestList.ToList());
			ResetTestTree(Root);
		}

		/// <summary>
		/// Registers the folder by Index, then makes a first pass over its children for parent
		/// links, visibility and read-only flags, sets the folder's own image, and makes a second
		/// pass that recurses into subfolders and registers leaf tests. The folder's icons are
		/// applied only after all its children are done.
		/// </summary>
		private void ConstructTTDTree(FolderTest folderTest)
		{
			TestNodesColl[folderTest.Index] = folderTest;

			foreach (var test in folderTest.TestList)
			{
				test.Parent = folderTest;

				if (folderTest is TestCaseTest)
				{
					// A test case's steps are shown when the configuration asks for single steps
					// or the case has more than one step; a case with exactly one step hides it
					// otherwise.
					test.TestUserInterfaceProperties.Visible = _scheduler.QTMData.WConfig.ShowSingleStepTestCaseSteps || folderTest.TestList.Count > 1;
				}

				// Because this runs before recursion, a child folder marked here passes the link
				// flags on again, so every descendant of a link node or link root ends up linked
				// and read-only.
				if (folderTest.Properties.LinkNode || folderTest.FolderProperties.LinkRoot)
				{
					test.Properties.LinkNode = true;
					test.Properties.IsLinkActive = folderTest.Properties.IsLinkActive;
					test.TestUserInterfaceProperties.IsReadOnly = true;
				}
				if (test.IsTestStep)
				{
					test.TestUserInterfaceProperties.IsReadOnly = true;
				}
			}

			// Root and test case nodes use one image for both states; ordinary folders get
			// separate collapsed and expanded images that the Expanded/Collapsed handlers switch
			// between.
			if (folderTest is RootTest)
			{
				folderTest.ConfigureNodeImage(ROOT_IMAGE_URI, ROOT_IMAGE_URI);
			}
			else if (folderTest is TestCaseTest)
			{
				folderTest.ConfigureNodeImage(TESTCASE_IMAGE_URI, TESTCASE_IMAGE_URI);
			}
			else
			{
				folderTest.ConfigureNodeImage(FOLDER_IMAGE_URI, FOLDER_EXPANDED_IMAGE_URI);
			}

			foreach (var test in folderTest.TestList)
			{
				if (test is FolderTest)
				{
					ConstructTTDTree(test as FolderTest);
				}
				else
				{
					test.ConfigureNodeImage(TEST_IMAGE_URI, TEST_IMAGE_URI);
					TestNodesColl[test.Index] = test;
					ApplyLeftIcons(test);
				}
			}
			ApplyLeftIcons(folderTest);
		}

		/// <summary>
		/// The Tag holds the TreeViewItem stored by testTreeView_ItemSelected; it is deselected and
		/// the Tag cleared so the stored reference is used once.
		/// </summary>
		private void testTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			var treeView = (TreeView)sender;
			if (treeView.Tag != null)
			{
				(treeView.Tag as TreeViewItem).IsSelected = false;
				treeView.Tag = null;
			}
		}

		/// <summary>
		/// Calls from other threads are re-posted to the UI thread with BeginInvoke and return at
		/// once. A null node means Root. The icon list is cleared and refilled, so the order of the
		/// Add calls below is the order of the icons.
		/// </summary>
		public void ApplyLeftIcons(BaseTest treeNode)
		{
			if (this.InvokeRequired())
			{
				this.BeginInvoke(() =>
				{
					ApplyLeftIcons(treeNode);
				});
				return;
			}
			if (treeNode == null)
				treeNode = Root;
			var test1 = treeNode;

			treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Clear();

			if (!string.IsNullOrEmpty(test1.Properties.Comment))
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(COMMENTS_IMAGE_URI);
			}
			if (test1.Properties.BreakPoint == BreakPointTypes.Break)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(ENABLE_BREAK_POINT_IMAGE_URI);
			}
			if (test1.Properties.BreakPoint == BreakPointTypes.Disabled)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(DISABLE_BREAK_POINT_IMAGE_URI);
			}
			// With ShowDebugMessages on, a node with logging off gets the disabled icon; with it
			// off, a node with logging on gets the enabled icon; the two other combinations add no
			// logging icon.
			if (!test1.Properties.LoggingEnabled && _scheduler.QTMData.WConfig.ShowDebugMessages)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(LOGGING_DISABLED_IMAGE_URI);
			}
			if (test1.Properties.LoggingEnabled && !_scheduler.QTMData.WConfig.ShowDebugMessages)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(LOGGING_ENABLED_IMAGE_URI);
			}
			if (test1.Properties.ToolTest)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(TOOL_TEST_IMAGE_URI);
			}
			if (test1 is FolderTest)
			{
				var folder = (FolderTest)test1;
				if (folder.FolderProperties.IsSetupFolder)
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(SETUP_FOLDER_IMAGE_URI);
				}
				if (folder.FolderProperties.IsCleanupFolder)
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(CLEANUP_FOLDER_IMAGE_URI);
				}
			}

			// StopOnError Ignore uses the same image as a post-condition of IgnoreSessions, so one
			// node can receive that image twice.
			if (test1.Properties.StopOnError != StopOnErrorTypes.No)
			{
				if (test1.Properties.StopOnError == StopOnErrorTypes.Ignore)
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(IGNORE_SESSION_IMAGE_URI);
				}
				else
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(STOP_ON_ERROR_IMAGE_URI);
				}
			}
			if (test1.Properties.TreeMustRun)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(TREE_MUST_RUN_IMAGE_URI);
			}
			if (test1.Properties.FolderMustRun)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(FOLDER_MUST_RUN_IMAGE_URI);
			}
			// Trim makes a whitespace-only branch target count as empty.
			if (test1.Properties.BranchOnError.Trim() != "")
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(BRANCH_ON_ERROR_IMAGE_URI);
			}
			if (test1.Properties.Metadata != null &&
					 test1.Properties.Metadata.Items.Count > 0)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(METADATA_IMAGE_URI);
			}
			if (test1.Properties.PreCondition != null &&
					 test1.Properties.PreCondition.IsValid)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(PRE_CONDITION_IMAGE_URI);
			}
			if (test1.Properties.PostCondition != null &&
					 test1.Properties.PostCondition.Enabled &&
					 test1.Properties.PostCondition.Action != PostConditionActions.Disabled)
			{
				if (test1.Properties.PostCondition.Action == PostConditionActions.IgnoreSessions)
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(IGNORE_SESSION_IMAGE_URI);
				}
				else
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(POST_CONDITION_IMAGE_URI);
				}
			}
			if (test1.Properties.BookKeeping)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(BOOK_KEEPING_IMAGE_URI);
			}
			// Any non-null Scenarios object adds the loop icon, whatever it contains.
			if (test1.Properties.Scenarios != null)
			{
				treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(LOOP_IMAGE_URI);
			}

			if (test1 is FolderTest)
			{
				var folderTest1 = (FolderTest)test1;
				// The break-condition icon needs the scenarios, its condition and the condition's
				// validity all to hold.
				if (folderTest1.FolderProperties.Scenarios != null &&
						 folderTest1.FolderProperties.Scenarios.Condition != null &&
						 folderTest1.FolderProperties.Scenarios.Condition.IsValid)
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(BREAK_CONDITION_IMAGE_URI);
				}
			}

			// Any NodeRID other than -1 shows the registration icon. The early return after the
			// stop-on-first-failure icon means the pause icon is never added when both root flags
			// are set.
			if (test1 is RootTest)
			{
				if (test1.Properties.NodeRID != -1)
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(REGISTRATION_IMAGE_URI);
				}
				var rootTest = test1 as RootTest;
				if (rootTest.RootProperties.StopOnFirstTestFailure)
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(ROOT_STOP_ON_FIRST_FAIL_IMAGE_URI);
					return;
				}
				if (rootTest.RootProperties.PauseOnTestFailure)
				{
					treeNode.TestUserInterfaceProperties.NodeImagesUriCollection.Add(ROOT_PAUSE_ON_FAIL_IMAGE_URI);
				}
			}
		}

		/// <summary>
		/// Keeps the selected TreeViewItem in the tree's Tag for testTreeView_SelectedItemChanged,
		/// gives it keyboard focus, and remembers the item when it holds the RootTest.
		/// </summary>
		private void testTreeView_ItemSelected(object sender, RoutedEventArgs e)
		{
			testTreeView.Tag = e.OriginalSource;
			var selectedItem = (TreeViewItem)e.OriginalSource;
			Keyboard.Focus(selectedItem);
			if (selectedItem.DataContext is RootTest)
			{
				rootTreeViewItem = selectedItem;
			}
		}

		/// <summary>
		/// Returns 1 when the list holds strToMatch exactly, 2 on the first wildcard entry that
		/// matches, 3 when the list is just "*" or an entry trims to "*" and no later entry gives
		/// 2, else 0. Examples: "*Test" vs "MyTest" gives 2 by suffix, "*mid*" vs "amidb" gives 2
		/// by containment, "Pre*" vs "Prefix" gives 2 by prefix.
		/// </summary>
		private int MatchString(List<string> strList, string strToMatch)
		{
			var searchResult = 0;
			if (strList.Contains(strToMatch))
				return 1;
			if (strList.Count == 1 && strList[0] == "*")
				return 3;
			foreach (var s in strList)
			{
				var strSearch = s.Trim();
				if (s.Contains("*"))
				{
					if (strSearch == "*")
						searchResult = 3;
					if (strSearch.StartsWith("*") && strSearch.Length > 1)
					{
						if (strSearch.EndsWith("*") && strSearch.Length > 2 &&
							 strToMatch.Contains(strSearch.Substring(1, strSearch.Length - 2)))
							return 2;
						if (strToMatch.EndsWith(strSearch.Substring(1)))
							return 2;
						continue;
					}
					if (strSearch.EndsWith("*") &&
						strToMatch.StartsWith(strSearch.Substring(0, strSearch.Length - 1)))
						return 2;
				}
			}
			return searchResult;
		}

		/// <summary>
		/// OriginalSource is the item actually expanded, even when the event bubbles up from a
		/// nested item; only folders have an expanded image to show.
		/// </summary>
		private void testTreeView_Expanded(object sender, RoutedEventArgs e)
		{
			var item = (TreeViewItem)e.OriginalSource;
			var test = (BaseTest)item.DataContext;
			if (test is FolderTest)
			{
				var folder = (FolderTest)test;
				folder.TestUserInterfaceProperties.NodeImageUri = folder.TestUserInterfaceProperties.
					NodeExpandedImageUri;
			}
		}

		private void testTreeView_Collapsed(object sender, RoutedEventArgs e)
		{
			var item = (TreeViewItem)e.OriginalSource;
			var test = (BaseTest)item.DataContext;
			if (test is FolderTest)
			{
				var folder = (FolderTest)test;
				folder.TestUserInterfaceProperties.NodeImageUri = folder.TestUserInterfaceProperties.
					NodeCollapsedImageUri;
			}
		}

		/// <summary>
		/// Up and Down first end a running name edit, then move from the last entry of
		/// SelectedTests, passing the Shift and Ctrl state to SelectTest; with nothing selected,
		/// LastSelectedTest is selected again. Marking the event handled stops the TreeView's own
		/// key navigation. Right and Left only expand or collapse a folder that is not being
		/// edited; other cases are left unhandled so they reach the default handling.
		/// </summary>
		private void testTreeView_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			var shiftHold = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
			var ctrlHold = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
			var selectedTest =this.TestTreeSelectionManager.LastSelectedTest;
			if (e.Key == Key.Down)
			{
				if (selectedTest.TestUserInterfaceProperties.IsInEditMode)
				{
					TestTreeEditor.EndTestNameEdit(selectedTest, true);
				}
				var lastSelectedTest = this.TestTreeSelectionManager.SelectedTests.LastOrDefault();
				if (lastSelectedTest != null)
				{
					var nextTest = TestTreeBrowser.GetNextTest(lastSelectedTest);
					if (nextTest != null)
					{
						this.TestTreeSelectionManager.SelectTest(nextTest, shiftHold, ctrlHold);
					}
				}
				else
				{
					this.TestTreeSelectionManager.SelectTest(selectedTest, shiftHold, ctrlHold);
				}
				e.Handled = true;
				return;
			}
			if (e.Key == Key.Up)
			{
				if (selectedTest.TestUserInterfaceProperties.IsInEditMode)
				{
					TestTreeEditor.EndTestNameEdit(selectedTest, true);
				}
				var lastSelectedTest = this.TestTreeSelectionManager.SelectedTests.LastOrDefault();
				if (lastSelectedTest != null)
				{
					var previousTest = TestTreeBrowser.GetPreviousTest(lastSelectedTest);
					if (previousTest != null)
					{
						this.TestTreeSelectionManager.SelectTest(previousTest, shiftHold, ctrlHold);
					}
				}
				else
				{
					this.TestTreeSelectionManager.SelectTest(selectedTest, shiftHold, ctrlHold);
				}
				e.Handled = true;
				return;
			}

			if (e.Key == Key.Right)
			{
				if (selectedTest is FolderTest
					&& !selectedTest.TestUserInterfaceProperties.IsInEditMode)
				{
					var selectedTestNode = selectedTest as FolderTest;
					if (!selectedTestNode.Properties.Expanded)
					{
						selectedTestNode.Properties.Expanded = true;
					}
					e.Handled = true;
					return;
				}
			}
			if (e.Key == Key.Left)
			{
				if (selectedTest is FolderTest
					&& !selectedTest.TestUserInterfaceProperties.IsInEditMode)
				{
					var selectedTestNode = selectedTest as FolderTest;
					if (selectedTestNode.Properties.Expanded)
					{
						selectedTestNode.Properties.Expanded = false;
					}
					e.Handled = true;
					return;
				}
			}
		}

		private void treeRegistry_MouseMove(object sender, MouseEventArgs e)
		{
		}

		#endregion Methods
	}
}
