/*
 * Tracks which tests are selected in a WPF TreeView and applies plain-click, Ctrl-toggle and
 * Shift-range selection rules. SelectTest is the entry point. It first works out the direction
 * from the last selected test to the clicked one with GetRelativeDirection, then adds tests to or
 * removes them from SelectedTests. The collection's change handler keeps each test's IsSelected
 * flag and the lastSelectedTest field in step with membership, so selection changes go through
 * SelectedTests. LastTreeTraversalDirection carries the previous click's direction into the next
 * Shift click, where it decides where the range walk starts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using RALNOZA.QsprTestObjects.Tests.Base;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QsprTestObjects.Utilities;
using System.Windows.Input;

namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// Keeps track of each selected test in the TreeView
	/// </summary>
	public class TestTreeSelectionManager
	{
		#region Events

		/// <summary>
		/// Raised only when a plain click replaces the selection; the old value is the first test
		/// that was selected before, or null when nothing was.
		/// </summary>
		public event RoutedPropertyChangedEventHandler<BaseTest> FirstSelectedTestChanged;
		
		#endregion

		#region Fields

		/// <summary>
		/// Set by the collection handler to the test most recently added, or after a removal to the
		/// last test still in SelectedTests; it anchors Shift ranges and direction checks.
		/// </summary>
		protected BaseTest lastSelectedTest;
		private TreeTraversalDirection lastTreeTraversalDirection;

		#endregion

		#region Properties

		public RootTest Root { get; protected set; }

		public ObservableCollection<BaseTest> SelectedTests { get; protected set; }

		public TreeView TreeView { get; protected set; }

		public BaseTest LastSelectedTest
		{
			get { return this.lastSelectedTest; }
		}

		/// <summary>
		/// Direction of the previous SelectTest call; a Shift walk that reverses it starts at the
		/// anchor itself so that end of the range can be deselected.
		/// </summary>
		public TreeTraversalDirection LastTreeTraversalDirection 
		{
			get { return lastTreeTraversalDirection; }
			set { lastTreeTraversalDirection = value; }
		}

		#endregion

		#region Constructors


		public TestTreeSelectionManager(RootTest root, TreeView treeView)
		{
			this.Root = root;
			this.TreeView = treeView;
			this.SelectedTests = new ObservableCollection<BaseTest>();
			this.SelectedTests.CollectionChanged += SelectedTests_CollectionChanged;
			this.LastTreeTraversalDirection = TreeTraversalDirection.None;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Only Add, Remove and Replace are handled; a Reset raised by Clear() would leave
		/// IsSelected flags set, which is why items are removed one at a time elsewhere.
		/// </summary>
		private void SelectedTests_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if(e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (BaseTest addedTest in e.NewItems)
				{
					addedTest.Properties.IsSelected = true;
					lastSelectedTest = addedTest;
				}
			}
			else if(e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (BaseTest removedTest in e.OldItems)
				{
					removedTest.Properties.IsSelected = false;
					// Falls back to the newest remaining test, or null once the collection is
					// empty.
					lastSelectedTest = this.SelectedTests.LastOrDefault();
				}
			}
			else if(e.Action == NotifyCollectionChangedAction.Replace)
			{
				foreach (BaseTest  addedTest in e.NewItems)
				{
					addedTest.Properties.IsSelected = true;
					lastSelectedTest = addedTest;
				}
				foreach (BaseTest removedTest in e.OldItems)
				{
					removedTest.Properties.IsSelected = false;
				}
			}

		}

		public void ClearSelections()
		{
			// Copied first because removing from SelectedTests while enumerating it would throw;
			// each Remove raises its own notification, so every flag is cleared.
			var selectedTests = this.SelectedTests.ToList();
			foreach (var test in selectedTests)
			{
				this.SelectedTests.Remove(test);
			}

			lastSelectedTest = null;
		}

		public void SelectTest(BaseTest baseTest, bool shiftPressed = false, bool ctrlPressed = false)
		{
			TreeViewItem container;

			// Null when the generator has no container for this item, in which case keyboard focus
			// is left as it is.
			container = (TreeViewItem) this.TreeView.ItemContainerGenerator.ContainerFromItem(baseTest);

			if(container != null)
			{
				Keyboard.Focus(container);
			}
			
			// Measured from the anchor before the selection changes, since every Add below moves
			// lastSelectedTest.
			var direction = GetRelativeDirection(lastSelectedTest, baseTest);

			if (shiftPressed && this.SelectedTests.Count > 0)
			{
				// Shift-clicking the anchor itself is treated as a plain click.
				bool continueSelection = lastSelectedTest != baseTest;

				if (continueSelection)
				{
					// When the direction is None, for example for paths that cannot be ordered, a
					// Shift click changes nothing except the stored direction.
					if (direction == TreeTraversalDirection.Down)
					{

                        BaseTest nextTest;
                        // After an Up walk the anchor is the upper end of the range, so it is
                        // visited too and deselected when the range shrinks back; otherwise the
                        // walk starts just below it.
                        if (LastTreeTraversalDirection == TreeTraversalDirection.Up)
                        {
                            nextTest = this.LastSelectedTest;
                        }
                        else
                        {
                            nextTest = TestTreeBrowser.GetNextTest(this.LastSelectedTest);
                        }

                        // Tests between anchor and target are toggled: unselected ones are added
                        // and selected ones removed, but the only remaining test is never removed.
                        // Example: with A, B, C in order and A selected, Shift-clicking C adds B,
                        // stops at C and adds C.
                        while (nextTest != null && nextTest != baseTest)
                        {
                            if (!this.SelectedTests.Contains(nextTest))
                            {
                                this.SelectedTests.Add(nextTest);
                            }
                            else
                            {
                                if (this.SelectedTests.Count > 1)
                                {
                                    this.SelectedTests.Remove(nextTest);
                                }
                            }

                            nextTest = TestTreeBrowser.GetNextTest(nextTest);
                        }

                        // The target is added unless it is already selected; null here means the
                        // walk ran off the tree without reaching it.
                        if (nextTest != null && !this.SelectedTests.Contains(nextTest))
                        {
                            this.SelectedTests.Add(nextTest);
                        }
					}
					else if (direction == TreeTraversalDirection.Up)
					{
                        BaseTest previousTest;
                        // Continuing the example: Shift-clicking B after the A to C range is Up
                        // after Down, so the walk starts at C, removes it and stops at B, leaving
                        // A and B selected.
                        if (LastTreeTraversalDirection == TreeTraversalDirection.Down)
                        {
                            previousTest = this.LastSelectedTest;
                        }
                        else
                        {
                            previousTest = TestTreeBrowser.GetPreviousTest(this.LastSelectedTest);
                        }

                        while (previousTest != null && previousTest != baseTest)
						{
							if (!this.SelectedTests.Contains(previousTest))
							{
								this.SelectedTests.Add(previousTest);
							}
							else
							{
								if (this.SelectedTests.Count > 1)
								{
									this.SelectedTests.Remove(previousTest);
								}
							}

                            previousTest = TestTreeBrowser.GetPreviousTest(previousTest);
                        }

						if (previousTest != null && !this.SelectedTests.Contains(previousTest))
						{
							this.SelectedTests.Add(previousTest);
						}
					}
				}
				else
				{
					// The recursive plain click also stores None, since the anchor equals the
					// target.
					this.SelectTest(baseTest, false, false);
				}
			}
			else if (ctrlPressed && this.SelectedTests.Count > 0)
			{
				// Ctrl toggles the clicked test; with an empty selection the plain-click branch
				// runs instead.
				if (!this.SelectedTests.Contains(baseTest))
				{
					this.SelectedTests.Add(baseTest);
				}
				else
				{
					//Allow ctrl selection/deselection
					this.SelectedTests.Remove(baseTest);
				}
			}

			//Default state when shift and ctrl not pressed. Select base test and make it last selected
			else
			{
				//Don't deselect and reselect when the only test in selectedTest list
				if (this.SelectedTests.Count == 1 && this.SelectedTests.Contains(baseTest))
				{
					// Returning here also skips the direction update at the end of the method.
					return;
				}

				//unless more then one test is selected and our selected test is already in the selection list
				//deselect all and add our test
				else if (this.SelectedTests.Count <= 1 || !this.SelectedTests.Contains(baseTest))
				{
					// This local holds the first selected test, not the field of the same name,
					// and is reported as the old value of FirstSelectedTestChanged.
					var lastSelectedTest = this.SelectedTests.FirstOrDefault();

					var oldSelections = this.SelectedTests.ToList();

					foreach (var test in oldSelections)
					{
						this.SelectedTests.Remove(test);
					}

					this.SelectedTests.Add(baseTest);

					if (FirstSelectedTestChanged != null)
					{
						FirstSelectedTestChanged(this, new RoutedPropertyChangedEventArgs<BaseTest>(lastSelectedTest, baseTest));
					}
				}
			}

			// Remembered so the next Shift click can tell whether it reverses this one.
			LastTreeTraversalDirection = direction;
		}

		/// <summary>
		/// Returns Down when endTest comes after startTest and Up when it comes before. It returns
		/// None for the same test, a null argument or paths it cannot order. A root start gives
		/// Down and a root end gives Up.
		/// </summary>
		public TreeTraversalDirection GetRelativeDirection(BaseTest startTest, BaseTest endTest)
		{
			TreeTraversalDirection direction = TreeTraversalDirection.None;

			//When last selected test is the same as your selected test there should be no direction
			if (startTest != endTest)
			{
				//When last selected is root then the user must have selected a downward test
				//This can happen if you perform an edit to the tree then you will lose the last selected but the test tree selection manager
            	//should cache the last selected test and perform logic on that
				if (startTest is RootTest)
				{
					direction = TreeTraversalDirection.Down;
				}

				//If you select root then your test was upward
				else if (endTest is RootTest)
				{
					direction = TreeTraversalDirection.Up;
				}

				else if (startTest != null && endTest != null)
				{
					var startDisplayID = startTest.UniqueTestPath;
					// UniqueTestPath segments are separated by '|'; a segment may or may not be
					// numeric.
					var startIndicies = startDisplayID.Split(new string [] { "|" }, StringSplitOptions.None);
					var endDisplayID = endTest.UniqueTestPath;
					var endIndicies = endDisplayID.Split(new string[] { "|" }, StringSplitOptions.None);

					//Walk towards the left until we find an index that the values differ
					if (startDisplayID.Length > endDisplayID.Length && startDisplayID.StartsWith(endDisplayID + "|", StringComparison.Ordinal))
					{
						// The added '|' keeps '2|1' from counting as an ancestor of '2|10'; an
						// ancestor path such as '2' against a start of '2|5|1' means the target is
						// above.
						direction = TreeTraversalDirection.Up;
					}
					else if (startDisplayID.Length < endDisplayID.Length && endDisplayID.StartsWith(startDisplayID + "|", StringComparison.Ordinal))
					{
						direction = TreeTraversalDirection.Down;
					}
					else
					{
						// Otherwise the first differing segment decides, compared as numbers, so
						// '1|3' against '1|10' gives Down even though '10' sorts before '3' as
						// text.
						int lengthToCheck = startIndicies.Length <= endIndicies.Length ? startIndicies.Length : endIndicies.Length;
						for (int i = 0; i < lengthToCheck; i++)
						{
							if (startIndicies[i] != endIndicies[i])
							{
								int startTestResult = -1;
								int endTestResult = -1;
								bool startTestSuccess = Int32.TryParse(startIndicies[i], out startTestResult);
								bool endTestSuccess = Int32.TryParse(endIndicies[i], out endTestResult);

								// One numeric and one non-numeric segment leave the direction
								// None.
								if (startTestSuccess == endTestSuccess)
								{
									if (startTestSuccess && endTestSuccess)
									{
										if (startTestResult > endTestResult)
										{
											direction = TreeTraversalDirection.Up;
										}
										else if (startTestResult < endTestResult)
										{
											direction = TreeTraversalDirection.Down;
										}
									}
									else if (i + 1 < lengthToCheck)
									{
										// Two differing non-numeric segments are settled by the
										// following segment, when it exists in both paths.
										startTestSuccess = Int32.TryParse(startIndicies[i+1], out startTestResult);
										endTestSuccess = Int32.TryParse(endIndicies[i+1], out endTestResult);
										if (startTestSuccess == endTestSuccess)
										{
											if (startTestSuccess && endTestSuccess)
											{
												if (startTestResult > endTestResult)
												{
													direction = TreeTraversalDirection.Up;
												}
												else if (startTestResult < endTestResult)
												{
													direction = TreeTraversalDirection.Down;
												}
											}
										}
									}
								}

								// Only the first differing segment is examined; if none differs
								// within the shorter path the result stays None.
								break;
							}
						}
					}
				}
			}
			return direction;
		}
		#endregion

	}
}
