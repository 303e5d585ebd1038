namespace RALNOZA.QTMApplication
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
    using RALNOZA.ELNEVIK.DM.ApplicationsManager;
    using RALNOZA.ELNEVIK.DM.DataStructures;
    using RALNOZA.GlobalVariableManager;
    using RALNOZA.QSPR.Utils;
    using RALNOZA.QsprShared;
    using RALNOZA.QsprShared.GlobalData;
    using RALNOZA.QsprShared.Trace;
    using RALNOZA.QsprTestObjects;
    using RALNOZA.QsprTestObjects.Browser;
    using RALNOZA.QsprTestObjects.Registry;
    using RALNOZA.QsprTestObjects.Tests;
    using RALNOZA.QsprTestObjects.Tests.Base;
    using RALNOZA.QsprTestObjects.Tests.Loops.Variables;
    using RALNOZA.QsprTestObjects.Tests.Parameters.Variables;
    using RALNOZA.QsprTestObjects.Tests.Parameters.Variables.Base;
    using RALNOZA.QsprTestObjects.Tests.Parameters.Variables.Scalar;
    using RALNOZA.QsprTestObjects.Tests.ParametersGroup.Variables;
    using RALNOZA.QsprTestObjects.TestsCfg;
    using RALNOZA.QsprTestObjects.Tools;
    using RALNOZA.QsprTestObjects.UI.QsprPropGrid;
    using RALNOZA.QsprTestObjects.UI.QsprPropGrid.Types;
    using RALNOZA.QsprTestObjects.Utils.QgoEvents;
    using RALNOZA.QsprTestObjects.Versioning;
    using RALNOZA.QsprTestObjects.XmlSerialization;
    using RALNOZA.QTMApplication.Utilities;
    using RALNOZA.QTMApplication.Utilities.Controls.TestPropertyGrid;
    using RALNOZA.QTMInterface.Business_Objects;
    using RALNOZA.QTMInterface.TestFields;
    using RALNOZA.QTMSecurity;
    using RALNOZA.QTMTest;
    using QsprMiscShared.Utilities;
    using Extensions = QsprMiscShared.Utilities.Extensions;
    using File = System.IO.File;
    using Keyboard = System.Windows.Input.Keyboard;
    using TextDataFormat = System.Windows.TextDataFormat;
    
    /// <summary>
    /// This is an implementation of the Test Tree for Quasar using the WPF TreeView control.
    /// </summary>
    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
    {
        public delegate void TestTreeFocusChanged(bool focused);

        #region Methods

        private bool RunDebugTests()
        {
            TraceMessage.Write(this.ToString(), "RunDebugTests");
            try
            {
                // Logging is switched off for debug runs before anything is scheduled.
                QTMGlobalVariable.SetGlobalVariable("LOGGING_ENABLED", "");
                if (TestTreeSelectionManager.SelectedTests.Count > 0)
                {
                    TraceMessage.Write(this.ToString(), "RunTest");
                    try
                    {
                        // The selected tests are wrapped in one temporary folder so the scheduler
                        // runs them as a single batch. Each one is reset first so results from an
                        // earlier run do not show.
                        FolderTest multipleSelect = new FolderTest("MultipleSelect");
                        foreach (BaseTest selectedTest in TestTreeSelectionManager.SelectedTests)
                        {
                            ResetTestTree(selectedTest);
                            multipleSelect.AddDummyTest(selectedTest);
                        }

                        Analytics.WriteAnalytics("RunDebugTests", "Debug test run (right-click) started");
                        _scheduler.ScheduleTests(multipleSelect, Scheduler.TestingType.TEST, false);
                        // The selection is checked again after the run because the run may have
                        // changed it. If nothing is selected, the tree selection is not refreshed.
                        if (TestTreeSelectionManager.SelectedTests.Count > 0)
                        {
                            UpdateTestTreeSelections(TestTreeSelectionManager.SelectedTests[0]);
                        }

                        Analytics.WriteAnalytics("RunDebugTests", "Debug test run (right-click) finished");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        TraceMessage.Write(this.ToString(), "RunTest " + ex.Message, TraceMessageType.WARNING);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "RunDebugTests " + ex.Message, TraceMessageType.WARNING);
            }

            return false;
        }

        private bool RunSetupTests()
        {
            TraceMessage.Write(this.ToString(), "RunSetupTests");
            try
            {
                RootTest root = Root;
                FolderTest firstFolder;
                try
                {
                    // An empty plan, or a first node that is not a folder, throws here. The catch
                    // treats both as having no setup to run and reports success.
                    firstFolder = (FolderTest)root.TestList[0];
                    // Reset all the passed, failed, etc
                    ResetTestTree(Root);
                }
                catch
                {
                    return true;
                }

                // Only a first folder marked as a setup folder gets run. In every other case the
                // method still returns true, and the setup status is left unchanged.
                if (firstFolder.FolderProperties.IsSetupFolder)
                {
                    FolderTest multipleSelect = new FolderTest("MultipleSelect");
                    ResetTestTree(Root);
                    multipleSelect.AddDummyTest(firstFolder);

                    // Make sure all our globals are in a clean state
                    _scheduler.ResetGlobals(Root);
                    // A failed or refused schedule is recorded as NOT_RUN, not FAILED.
                    if (!_scheduler.ScheduleTests(multipleSelect, Scheduler.TestingType.TEST, false))
                    {
                        GlobalStatus.SetupTestStatus = TestResult.NOT_RUN;
                    }
                    else
                    {
                        GlobalStatus.SetupTestStatus = TestResult.PASSED;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "RunSetupTests " + ex.Message, TraceMessageType.WARNING);
            }

            return false;
        }

        #region TreeViewEvents

        private void testTreeView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // This flag is what the rename wait in WaitForDoubleClick polls. Setting it first
            // stops a pending rename even when the click lands outside a test item.
            isDblClicked = true;
            TreeViewItem src = null;
            DependencyObject source = (DependencyObject)e.OriginalSource; 
            src = Extensions.FindParent<TreeViewItem>(source);
            if (null == src || !(src.DataContext is BaseTest))
            {
                return;
            }

            // The first click of a double-click may have toggled expansion. Restoring the state
            // captured on mouse-down keeps the node as it was before the double-click.
            if (nodeExpandedStateBeforeDoubleClick != null)
            {
                src.IsExpanded = nodeExpandedStateBeforeDoubleClick.Value;
            }
            nodeExpandedStateBeforeDoubleClick = null;
            BaseTest test = src.DataContext as BaseTest;

            // A run starts only when the configuration allows it, the left button was used and the
            // node is not being renamed.
            if (!_scheduler.QTMData.WConfig.DoubleClickRunsTest 
                || e.ChangedButton != MouseButton.Left
                || test.TestUserInterfaceProperties.IsInEditMode) return;

            RunDebugTests();
        }

        /// <summary>
        /// Captures the TextBox changes made to the Test Name and applies the changes.
        /// </summary>
        private void TestNameEditTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                BaseTest test = tb.DataContext as BaseTest;

                if (e.Key == Key.Return)
                {
                    TestTreeEditor.EndTestNameEdit(test);
                }
                else if (e.Key == Key.Escape)
                {
                    TestTreeEditor.EndTestNameEdit(test, false);
                }
            }
        }

        /// <summary>
        /// Captures the TextBox changes made to the Test Name and applies the changes.
        /// </summary>
        private void TestNameEditTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            BaseTest test = textBox.DataContext as BaseTest;
            if (test.TestUserInterfaceProperties.IsInEditMode)
            {
                //Sets focus for edit box
                textBox.Dispatcher.BeginInvoke((Action)(() =>
                                                            {
                                                                textBox.Focus();
                                                                Keyboard.Focus(textBox);
                                                                textBox.CaretIndex = test.Properties.TestName.Length;
                                                            }
                                              ), System.Windows.Threading.DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// Displays and handles interactions with the Registry Context menu
        /// </summary>
        private void RegistryTreeContextMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            RegistryTreeContextMenuMessages(Convert.ToString(menuItem.Tag));
        }

        /// <summary>
        /// Captures the TextBox changes made to the Test Name and applies the changes.
        /// </summary>
        private void RegistryContainerNameEditTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                QTMTestContainer testContainer = textBox.DataContext as QTMTestContainer;

                if (e.Key == Key.Return)
                {
                    RegistryTreeEditor.EndContainerNameEdit(testContainer);
                }
                else if (e.Key == Key.Escape)
                {
                    RegistryTreeEditor.EndContainerNameEdit(testContainer, false);
                }
            }
        }

        /// <summary>
        /// Captures the TextBox changes made to the Test Name and applies the changes.
        /// </summary>
        private void RegistryContainerNameEditTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.DataContext is QTMTestContainer)
            {
                QTMTestContainer testContainer = textBox.DataContext as QTMTestContainer;
                if (testContainer.UserInterfaceProperties.IsInEditMode)
                {
                    RegistryTreeEditor.EndContainerNameEdit(testContainer);
                }
            }
        }

        /// <summary>
        /// Captures the TextBox changes made to the Test Name and applies the changes.
        /// </summary>
        private void RegistryContainerNameEditTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if(textBox.Visibility == Visibility.Visible)
            {
                textBox.Dispatcher.BeginInvoke((Action)(() =>
                {
                    textBox.Focus();
                    Keyboard.Focus(textBox);
                    textBox.CaretIndex = textBox.Text.Length;
                }), System.Windows.Threading.DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// Performs a VFP OLE Drag/Drop Over event.
        /// </summary>
        private void testTreeView_DragOver(object sender, System.Windows.DragEventArgs e)
        {
            // Only technicians outside a locked group may drop. For everyone else the handler
            // returns here without setting Effects.
            if (QSecurity.LockedQGroup || !QSecurity.IsTechnician)
            {
                return;
            }
            
            TreeViewItem src = null;

            DependencyObject source = e.OriginalSource as DependencyObject;

            // Hits on the template's TextBlock or Image are mapped back to their item. Any other
            // hit element leaves src null and ends the handler.
            if (source is TextBlock || source is Image)
            {
                src = Extensions.FindParent<TreeViewItem>(source);
            }

            if (null == src || !(src.DataContext is BaseTest))
            {
                return;
            }

            if (QSecurity.LockedQGroup)
            {
                e.Effects = DragDropEffects.None;
                return;
            }
            
            // Every drag-over clears the previous highlight first, so at most one item stays
            // coloured.
            if (tempDrag != null)
            {
                // This is used to clear the "keep another control highlighted" during a drag/drop operation - need to clear it all the time
                tempDrag.ClearValue(Control.BackgroundProperty);
            }

            // At this point src is either a TeestStepFunctionCall or Folder.
            BaseTest baseTest = src.DataContext as BaseTest;
            if (baseTest != null)
            {
                // Link nodes never accept a drop, and clearing baseTest also skips the highlight
                // below.
                if (baseTest.Properties.LinkNode)
                {
                    baseTest = null;
                    tempDrag = null;
                    e.Effects = DragDropEffects.None;
                }
                else
                {
                    e.Effects = DragDropEffects.All;
                }

                // if it's a folder and the folder is collapsed, we should drop into it so highlight it
                // Except if it is a link node
                if (baseTest != null && baseTest is FolderTest && !baseTest.Properties.LinkNode)
                {
                    // An expanded folder that is an active link root refuses drops.
                    if (((FolderTest)baseTest).FolderProperties.LinkRoot && ((FolderTest)baseTest).FolderProperties.IsLinkActive == true && baseTest.Properties.Expanded)
                    {
                        // Not allowed - Folder has been used for Linking new testplans/folders
                        baseTest = null;
                        tempDrag = null;
                        e.Effects = DragDropEffects.None;
                    }
                    else
                    {
                        e.Effects = DragDropEffects.All;
                    }
                }

                // Items that are part of the dragged selection are not highlighted as targets.
                if (baseTest != null && !this.TestTreeSelectionManager.SelectedTests.Contains(baseTest))
                {
                    src.Background = Brushes.CornflowerBlue;
                    tempDrag = src;
                }
            }

            // Hovering over the same item for more than 1.5 s auto-expands it. Moving to another
            // item restarts the timer.
            if (lastTreeViewItemDragOver == src)
            {
                if (DateTime.Now.Subtract(lastDragOverTime).TotalSeconds > 1.5)
                {
                    if (!src.IsExpanded)
                    {
                        src.IsExpanded = true;
                    }
                }
            }
            else
            {
                lastDragOverTime = DateTime.Now;
                lastTreeViewItemDragOver = src;
            }
        }

        /// <summary>
        /// Performs a VFP OLE Drag/Drop Mouse Move event.
        /// </summary>
        private void testTreeView_MouseMove(object sender, MouseEventArgs e)
        {
                   
        }

        /// <summary>
        /// Traps for right clicking and selects the node that was right clicked.
        /// Used for the context menu.
        /// </summary>
        private void testTreeViewItem_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TreeViewItem src = null;
            RaiseTreeFocusChanged(true);

            /* The DependencyObject is the visual element wherein the mouse events 
             * occurred. Below code decide if the event occurred in the visual element's 
             * run-time loaded presentation content */
            DependencyObject sourceObject = e.OriginalSource as DependencyObject;

            /*Only attempt to identify the originating TreeViewItem if the event occurred 
             * on a system provided visual element like TextBlock or Image*/
            if (sourceObject is TextBlock || sourceObject is Image)
            {
                src = Extensions.FindParent<TreeViewItem>(sourceObject);
            }

            if (null == src || !(src.DataContext is BaseTest))
            {
                return;
            }
            BaseTest item = src.DataContext as BaseTest;
            // This state is captured on every press so that a following double-click can restore
            // it.
            this.nodeExpandedStateBeforeDoubleClick = item.Properties.Expanded;
            if (e.ClickCount == 1)
            {
                // A left click on the only selected item may be a rename click or the start of a
                // double-click, so selection is left alone and the decision is deferred.
                if (this.TestTreeSelectionManager.SelectedTests.Contains(item)
                    && this.TestTreeSelectionManager.SelectedTests.Count == 1
                    && e.ChangedButton == MouseButton.Left)
                {
                    //user has clicked on one already selected item - this could be a click for rename or a doubleclick
                    WaitForDoubleClick(item);
                    return;
                }

                else if (e.ChangedButton == MouseButton.Left
                         || (e.ChangedButton == MouseButton.Right
                             && this.TestTreeSelectionManager.SelectedTests.Count == 1))
                {
                    //for the right button click, only allow selection of 1
                    bool shiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
                    bool ctrlPressed = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
                    this.TestTreeSelectionManager.SelectTest(item, shiftPressed, ctrlPressed);
                }
            }
        }

        private void WaitForDoubleClick(BaseTest baseTest)
        {
            Task.Factory.StartNew(() =>
            {
                // Polls every 10 ms while counting down from DEFAULT_PARAM_TAB_WIDTH, so the
                // window is that value times 10 ms (a value of 50 would give about half a second).
                // A double-click that sets isDblClicked before the count reaches zero cancels the
                // rename.
                int wait = DEFAULT_PARAM_TAB_WIDTH;
                while (wait > 0 && !isDblClicked)
                {
                    wait = wait - 1;
                    System.Threading.Thread.Sleep(10);
                }

                // This runs on a thread-pool task, not the UI thread, so BeginTestNameEdit is
                // called off the dispatcher. Clearing isDblClicked on the other branch lets the
                // next single click start a new wait.
                if (!isDblClicked && baseTest.CanRename)
                {
                    TestTreeEditor.BeginTestNameEdit(baseTest);
                }
                else
                {
                    isDblClicked = false;
                }
            });
        }

        private void treeRegistry_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // If this is a right-click, select the tree view item
            if (e.ChangedButton == MouseButton.Right)
            {
                TreeViewItem sourceTreeViewItem = null;

                // The DependencyObject is the visual element (textblock or image) wherein the mouse events 
                // occurred. Below code decide if the event occurred in the visual element's 
                // run-time loaded presentation content 
                DependencyObject sourceObject = e.OriginalSource as DependencyObject;

                // Only attempt to identify the originating TreeViewItem if the event occurred 
                // on a system provided visual element like TextBlock or Image
                if (sourceObject is TextBlock || sourceObject is Image)
                {
                    // Walk back through parents until we find the TreeViewItem
                    while (sourceObject != null && !(sourceObject is TreeViewItem))
                    {
                        sourceObject = VisualTreeHelper.GetParent(sourceObject);
                    }

                    sourceTreeViewItem = sourceObject as TreeViewItem;
                }

                // We need a treeviewitem - nothing more to do.
                if (sourceTreeViewItem == null)
                {
                    return;
                }

                sourceTreeViewItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Monitors the user dragging their mouse from within the TreeView
        /// </summary>
        private void testTreeViewItem_StackPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            TraceMessage.Write(this.ToString(), "ultraTreeTTDView_SelectionDragStart");
            try
            {
                TreeViewItem src = null;

                // The DependencyObject is the visual element wherein the mouse events 
                // occurred. Below code decide if the event occurred in the visual element's 
                // run-time loaded presentation content 
                DependencyObject sourceObject = e.OriginalSource as DependencyObject;

                // Only attempt to identify the originating TreeViewItem if the event occurred 
                // on a system provided visual element like TextBlock or Image
                if (sourceObject is TextBlock || sourceObject is Image || sourceObject is StackPanel)
                {
                    // Walk back through parents until we find the TreeViewItem
                    while (sourceObject != null && !(sourceObject is TreeViewItem))
                    {
                        sourceObject = VisualTreeHelper.GetParent(sourceObject);
                    }

                    src = sourceObject as TreeViewItem;
                }

                // We need a treeviewitem - nothing more to do.
                if (src == null)
                {
                    return;
                }

                // No need to manually change selection but if the mouse button is held while moving and
                // we have a valid mousedown we should continue with the drag/drop operation.
                if (testTreeView != null && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {
                    // This assumes at least one test is selected. If none is, the indexer throws
                    // and the catch below only traces the error.
                    BaseTest draggedTest = TestTreeSelectionManager.SelectedTests[0];
                    // Don't allow linking nodes to drag.
                    if (!(draggedTest.Properties.LinkNode) && !GlobalStatus.TestRunning)
                    {
                        DataObject dataObject = 
                            new DataObject(DataFormats.Serializable,
                                           TestTreeSelectionManager.SelectedTests.ToList());

                        List<TestCaseMaster> tcmList = new List<TestCaseMaster>();
                        List<string> testsIndex = new List<string>();
                        foreach (BaseTest selectedTest in TestTreeSelectionManager.SelectedTests)
                        {
                            // A root in the selection switches to a whole-plan drag. The plan is
                            // written to a fixed file, the old file is deleted first, and the
                            // method returns without packaging any other selected test.
                            if (selectedTest is RootTest)
                            {
                                if (!Directory.Exists("c:\\talvavan\\qspr\\testplans\\"))
                                {
                                    Directory.CreateDirectory("c:\\talvavan\\qspr\\testplans\\");
                                }

                                var fileName = "c:\\talvavan\\qspr\\testplans\\testplan.xtt";
                                if (File.Exists(fileName))
                                {
                                    File.Delete(fileName);
                                }

                                GenerateDynamicLimitsXmlFile();

                                TestPlanMaster tpm = _testPlanDragDrop.CreateTestPlanData((RootTest)selectedTest, fileName);

                                dataObject.SetData(typeof(TestPlanMaster), tpm);
                                dataObject.SetData("DragSource", "QSPR");
                                DragDrop.DoDragDrop(testTreeView, dataObject, DragDropEffects.Copy);
                                return;
                            }

                            draggedTest = selectedTest;
                            // Test-case data is built only when test case plugins are present. The
                            // indexes list is still attached even when it is empty.
                            if (TestCasesPluginsColl.Count > 0)
                            {
                                TestCaseMaster tcm = TestCaseDragDrop.CreateTestCaseData(draggedTest);
                               if (tcm != null)
                                {
                                    tcmList.Add(tcm);
                                    testsIndex.Add(draggedTest.Index);
                                }
                          }
                        }

                        if (tcmList.Count > 0)
                        {
                            dataObject.SetData(typeof(List<TestCaseMaster>), tcmList);
                        }

                        dataObject.SetData(typeof(List<string>), testsIndex);

                        dataObject.SetData("DragSource", "QSPR");
                        DragDrop.DoDragDrop(testTreeView, dataObject, DragDropEffects.Copy);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "ultraTreeTTDView_SelectionDragStart " + ex.Message, TraceMessageType.WARNING);
            }
        }

        /// <summary>
        /// Monitors the user dragging their mouse from within the Registry Tree View
        /// </summary>
        private void registryTreeViewItem_StackPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender != null && sender is StackPanel)
            {
                StackPanel stackPanel = sender as StackPanel;

                TreeViewItem src = Extensions.FindParent<TreeViewItem>(stackPanel);

                if (null == src)
                {
                    return;
                }

                // No need to manually change selection but if the mouse button is held while moving and
                // we have a valid mousedown we should continue with the drag/drop operation.
                if (treeRegistry != null && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed
                    && treeRegistry.SelectedItem != null && treeRegistry.SelectedItem is QTMTestContainerItem)
                {
                    QTMTestContainerItem containerItem = treeRegistry.SelectedItem as QTMTestContainerItem;

                    if(containerItem.Object != null && containerItem.Object is QTMTest)
                    {
                        QTMTestContainer container = containerItem.TestContainer;

                        // An unloaded container is loaded and expanded instead of dragged. The
                        // user has to drag again once it has loaded.
                        if (!container.Loaded)
                        {
                            LoadContainer(container, false);
                            RegistryTreeBrowser.ExpandAll(container);
                            return;
                        }

                        QTMTest qtmTest = containerItem.Object as QTMTest;

                        DragDrop.DoDragDrop(treeRegistry, qtmTest, System.Windows.DragDropEffects.Copy);
                    }
                }
            }
        }

        /// <summary>
        /// Captures the TextBox changes made to the Test Name and applies the changes.
        /// </summary>
        private void TestNameEditTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.DataContext is BaseTest)
            {
                BaseTest test = textBox.DataContext as BaseTest;
                if (test.TestUserInterfaceProperties.IsInEditMode)
                {
                    TestTreeEditor.EndTestNameEdit(test);
                }
            }
        }

        private void TreeGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            TreeGrid.Focus();

            bool focused = true;

            // User has clicked on several sub-parts of the Expanders - so make sure these don't register focus
            Expander exp = e.Source as Expander;
            // Clicks on the properties expander, or on anything inside it, report the tree as not
            // focused.
            if (exp != null && exp == this.TreePropertiesExpander)
            {
                focused = false;
            }
            else
            {
                exp = Extensions.FindParent<Expander>(e.Source as FrameworkElement);
                if (exp != null && exp == TreePropertiesExpander)
                {
                    focused = false;
                }
            }
            RaiseTreeFocusChanged(focused);
        }

        /// <summary>
        /// Captures the TextBox changes made to the Test Name and applies the changes.
        /// </summary>
        private void TestNameEditTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.DataContext is BaseTest)
            {
                BaseTest test = textBox.DataContext as BaseTest;
                if (test.TestUserInterfaceProperties.IsInEditMode)
                {
                    TestTreeEditor.EndTestNameEdit(test);
                }
            }
        }

        /// <summary>
        /// Captures the TextBox changes made to the Test Name and applies the changes.
        /// </summary>
        private void TestNameEditTextBox_Initialized(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Auto-focus on initialisation is limited to items still carrying the default folder
            // name, such as a newly created folder put straight into edit mode.
            if (textBox.Text == DEFAULT_FOLDERNAME)
            {
                BaseTest test = textBox.DataContext as BaseTest;
                if (test.TestUserInterfaceProperties.IsInEditMode)
                {
                    textBox.Dispatcher.BeginInvoke((Action)(
                                                  () =>
                                                  {
                                                      textBox.Focus();
                                                      Keyboard.Focus(textBox);
                                                      textBox.CaretIndex = test.Properties.TestName.Length;
                                                  }),
                                              System.Windows.Threading.DispatcherPriority.Render);
                }
            }
        }
        
        /// <summary>
        /// Resets the DragTo and Background for the current object being dragged 
        /// </summary>
        private void testTreeView_DragLeave(object sender, DragEventArgs e)
        {
            if (tempDrag != null)
            {
                tempDrag.ClearValue(Control.BackgroundProperty);
            }
        }
        #endregion

        private void TreePropertiesExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            // Collapsing returns the spare width to the tree, and the properties column shrinks to
            // its content. Handled stops the event from reaching parent expanders.
            treeViewColumn.Width = new GridLength(1.0, GridUnitType.Star);
            treePropertiesColumn.Width = new GridLength(1.0, GridUnitType.Auto);
            e.Handled = true;
        }

        private void TreePropertiesExpander_Expanded(object sender, RoutedEventArgs e)
        {
            treePropertiesColumn.Width = new GridLength(1.0, GridUnitType.Star);
            e.Handled = true;
        }


        public void CollapseTreeProperties()
        {
            TreePropertiesExpander.IsExpanded = false;
        }

        public void ExpandTreeProperties()
        {
            TreePropertiesExpander.IsExpanded = true;
        }
       
        public void RaiseTreeFocusChanged(bool focused)
        {
            if (OnTestTreeFocusChanged != null)
            {
                OnTestTreeFocusChanged(focused);
            }
        }

        private void testTreeView_GotFocus(object sender, RoutedEventArgs e)
        {
            RaiseTreeFocusChanged(true);
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.TestTree;
        }

        private void testTreeView_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus clears the context-help target. The GotFocus of the next control sets
            // it again.
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.None;
        }

        private void treeViewSubTabControl_GotFocus(object sender, RoutedEventArgs e)
        {
            RaiseTreeFocusChanged(false);
        }

        private void treeViewSubTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Parameter grid settings and layout are saved only when the user leaves the
            // Parameters tab.
            if(e.RemovedItems.Contains(tabItemParameters))
            {
                ttdParameterView.SaveCurrentDataGridSettings();
                ttdParameterView.SaveLayout();
            }
            RaiseTreeFocusChanged(false);
        }

        private void treeRegistry_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem tvi = (TreeViewItem) e.OriginalSource;

            // Sets focus on mouse clicked tree view item
            Keyboard.Focus(tvi);
        }

        internal void SetTreeType(TreeTypes treeTypes)
        {
            // bLoadingTree marks that a tree-type change is in progress, for the whole of the
            // switch.
            bLoadingTree = true;
            Root.RootProperties.TreeType = treeTypes;
            switch (treeTypes)
            {
                case TreeTypes.TEST_PLAN:
                    // The root properties are replaced only when they are not already plan
                    // properties. Resetting ItemsSource makes the tree rebind to the new
                    // properties.
                    if (!(Root.RootProperties is TestPlanProperties))
                    {
                        Root.RootProperties = new TestPlanProperties(Root.RootProperties);
                        
                        //We need to reset it here since properties are attached to a test when the tree is initialized
                        //However, we want to bind an observable collection to a treeview
                        testTreeView.ItemsSource = null;
                        testTreeView.ItemsSource = Tests;
                        
                    }

                    break;

                default:
                    // For the other tree types the properties are created only when none exist
                    // yet.
                    if (Root.RootProperties == null)
                    {
                        Root.RootProperties = new RootTestProperties(Root.RootProperties);
                        
                        //We need to reset it here since properties are attached to a test when the tree is initialized
                        //However, we want to bind an observable collection to a treeview
                        testTreeView.ItemsSource = null;
                        testTreeView.ItemsSource = Tests;
                    }

                    break;
            }

            bLoadingTree = false;
        }

        private void CheckBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem src = null;

            // The DependencyObject is the visual element wherein the mouse events 
            // occurred. Below code decide if the event occurred in the visual element's 
            // run-time loaded presentation content 
            DependencyObject sourceObject = e.Source as DependencyObject;

            // Only attempt to identify the originating TreeViewItem if the event occurred 
            // on a CheckBox
            if (sourceObject is CheckBox)
            {
                src = Extensions.FindParent<TreeViewItem>(sourceObject);
            }

            if (null == src || !(src.DataContext is BaseTest))
            {
                return;
            }
            BaseTest item = src.DataContext as BaseTest;

            // Test steps keep their checkbox state, because marking the click as handled stops the
            // toggle.
            if (item.IsTestStep)
            {
                e.Handled = true;
            }
            
        }

        #region Help

        private void treeRegistry_GotFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.TreeRegistry;
        }

        private void treeRegistry_LostFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.None;
        }

        private void PropertiesTab_GotFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.PropertyView;
        }

        private void PropertiesTab_LostFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.None;
        }

        private void RegistryTab_GotFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.TreeRegistry;
        }

        private void RegistryTab_LostFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.None;
        }

        private void ParametersTab_GotFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.ParameterView;
        }

        private void ParametersTab_LostFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.None;
        }

        private void LoopTab_GotFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.LoopView;
        }

        private void LoopTab_LostFocus(object sender, RoutedEventArgs e)
        {
            HelpUtility.CurrentFocusedControl = HelpUtility.FocusedControl.None;
        }



        #endregion


        #endregion
    }
}
