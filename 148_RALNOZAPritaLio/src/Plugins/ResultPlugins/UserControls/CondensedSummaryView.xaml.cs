using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.PritaLio.Utilities;
using RALNOZA.ELNEVIK.DM.DataStructures;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls
{
    /// <summary>
    /// Interaction logic for CondensedSummaryView.xaml
    /// </summary>
    public partial class CondensedSummaryView : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// Command to create a new result
        /// </summary>
        public static RoutedCommand NewResultCommand = new RoutedCommand("NewResultCommand", typeof(CondensedSummaryView));
        /// <summary>
        /// Command to remove a result
        /// </summary>
        public static RoutedCommand RemoveResultCommand = new RoutedCommand("RemoveResultCommand", typeof(CondensedSummaryView));
        /// <summary>
        /// Command to paste a result from the clipboard
        /// </summary>
        public static RoutedCommand PasteTestParameterCommand = new RoutedCommand("PasteTestParameterCommand", typeof(CondensedSummaryView), null);
       
        /// <summary>
        /// Default constructor to instantiate CondensedSummaryView
        /// </summary>
        public CondensedSummaryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Command call to update the discriminator string of the treeview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_EditFormatDescriptorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                DiscriminatorElement disc = e.Parameter as DiscriminatorElement;
                if (disc != null)
                {
                    // The dialog's tree is given only the element being edited, which is either
                    // the table grouping or the selected result's grouping.
                    RunReportPluginUserInterface.DiscriminatorWindow.treeViewDiscriminatingELement.ItemsSource = new DiscriminatorElement[] { disc };
                    RunReportPluginUserInterface.DiscriminatorWindow.ShowDialog();
 
                    // Both discriminator text boxes are bound OneWay and the dialog edits the
                    // element in place. They are refreshed after the modal dialog closes so the
                    // new string appears.
                    CommonMethods.UpdateBindingExpression(this.textBoxDiscriminatorStringGroupByTable, TextBox.TextProperty, true, BindingMode.OneWay);
                    CommonMethods.UpdateBindingExpression(this.textBoxDiscriminatorStringGroupByTestParam, TextBox.TextProperty, true, BindingMode.OneWay);
                }
            }
        }

        /// <summary>
        /// Command to create a new result 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewResultCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CondensedSummary lSummary = this.DataContext as CondensedSummary;
            if (lSummary != null)
            {
                lSummary.CreateNewResult();
            }
        }

        private void NewResultCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always enabled. Executing does nothing unless the DataContext is a
            // CondensedSummary.
            e.CanExecute = true;
        }

        /// <summary>
        /// Command to remove a result from the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveResultCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                ResultDataSet set = e.Parameter as ResultDataSet;
                if (set != null)
                {
                    CondensedSummary lSummary = this.DataContext as CondensedSummary;
                    if (lSummary != null)
                    {
                        // The index is taken before the removal so that the entry just above the
                        // removed one can be selected afterwards. For example, removing the entry
                        // at position 3 selects the entry now at position 2. If the first entry is
                        // removed, i is -1 and the new first entry is selected instead. If the set
                        // is not in the list, IndexOf gives -1 and i is -2. Remove then changes
                        // nothing, and the first entry is selected.
                        int i = lSummary.Result.IndexOf(set) - 1;
                        lSummary.Result.Remove(set);

                        if (i >= 0 && i < lSummary.Result.Count)
                        {
                            // Selection goes through the IsSelected binding in the item container
                            // style, so the detail grid follows the selected entry.
                            lSummary.Result[i].IsSelected = true;
                        }
                        else if (i < 0 && lSummary.Result.Count > 0)
                        {
                            lSummary.Result[0].IsSelected = true;
                        }
                    }
                }
            }
        }

        private void RemoveResultCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                ResultDataSet set = e.Parameter as ResultDataSet;
                // The Delete button passes the list's SelectedItem, which is null when nothing is
                // selected. In that case the command stays disabled.
                e.CanExecute = (set != null);
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Copies a result to the clip board
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_Copy(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                ClipboardManager.Copy(e.Parameter);
            }
        }

        /// <summary>
        /// Can execute the copy command if there is data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Copy_Changed(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copy is enabled only when an entry is selected, since the Copy button passes the
            // list's SelectedItem.
            e.CanExecute = (e.Parameter != null);
        }

        private void CommandBinding_PasteTestParameterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.DataContext != null)
            {
                CondensedSummary sum = this.DataContext as CondensedSummary;

                ResultDataSet data = ClipboardManager.Paste<ResultDataSet>();
                if( sum != null && data != null )
                {
                    sum.Result.Add( data); 
                    // The entry is marked selected after it is added, so the list selects it and
                    // the detail grid shows it.
                    data.IsSelected = true;
                }
            }
        }

        private void PasteTestParameterCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Paste is enabled only while the clipboard holds a ResultDataSet.
            e.CanExecute = ClipboardManager.HasData<ResultDataSet>();
        }

        /// <summary>
        /// Delete an indexed parameter row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteIndexedParamRow_Click(object sender, RoutedEventArgs e)
        {
            //delete selected indexed parameter
            if (this.DataContext != null)
            {
                CondensedSummary sum = this.DataContext as CondensedSummary;
                FrameworkElement elem = e.Source as FrameworkElement;
                if (elem != null)
                {
                    IndexedParameter param = elem.Tag as IndexedParameter;
                    if (param != null)
                    {
                        // The row's Tag carries the indexed parameter to delete.
                        sum.IndexedParam.Remove(param);
                    }
                }
            }

        }

        #region drag drop activities

        /// <summary>
        /// Handles the drag drop for the TestName TextBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TestName_PreviewDragOver(object sender, DragEventArgs e)
        {
            DragDropMouseEvents.TestName_PreviewDragOver(sender, e);
        }

        /// <summary>
        /// Handles the drag drop for the TestName TextBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TestName_Drop(object sender, DragEventArgs e)
        {
            TextBox box = sender as TextBox;
            // The dropped test name replaces the whole text of the box rather than being inserted
            // at the caret.
            box.Text = DragDropMouseEvents.TestName_Drop(sender, e);
        }

     
        /// <summary>
        /// Handles the drag drop for the ParameterName TextBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParameterName_PreviewDragOver(object sender, DragEventArgs e)
        {
           DragDropMouseEvents.ParameterName_PreviewDragOver(sender, e);
        }

        /// <summary>
        /// Handles the drag drop for the ParameterName TextBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParameterName_Drop(object sender, DragEventArgs e)
        {
            TextBox box = sender as TextBox;
            // The dropped parameter name replaces the whole Result ID text.
            box.Text = DragDropMouseEvents.ParamenterName_Drop(sender, e);
        }

        /// <summary>
        /// PreviewDragOver event to control whether a drop operation is allowed or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoopCondition_PreviewDragOver(object sender, DragEventArgs e)
        {
            // Handled doubles as the "drop allowed" flag. Only the two loop-condition formats are
            // accepted.
            e.Handled = (e.Data.GetDataPresent("DragLoopConditionItem") || e.Data.GetDataPresent("DragLoopCondition"));
            e.Effects = e.Handled ? DragDropEffects.All : DragDropEffects.None;
        }

        /// <summary>
        /// Drag-Drop for testids from the loop condition treeview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoopCondition_Drop(object sender, DragEventArgs e)
        {
            TextBlock block = sender as TextBlock;
            string cond = DragDropMouseEvents.LoopCondition_Drop(sender, e);
            // A null result means the dragged data held no usable loop condition, so the drop is
            // refused.
            if (cond == null)
            {
                e.Effects = DragDropEffects.None;
                return;
            }
            // A drop onto an existing row replaces that row's id through its two-way binding. A
            // drop anywhere else appends a new indexed parameter.
            if (block.DataContext is IndexedParameter)
            {
                block.Text = cond;
            }
            else
            {
                // create new indexedparam and set value to cond
                CondensedSummary sum = this.DataContext as CondensedSummary;
                IndexedParameter newParam = new IndexedParameter();
                int maxIndex = 0;
                foreach (IndexedParameter param in sum.IndexedParam)
                {
                    int tempMax = 0;
                    if (Int32.TryParse(param.index, out tempMax))
                    {
                        if (tempMax > maxIndex)
                        {
                            maxIndex = tempMax;
                        }
                    }
                }
                // Indexes that do not parse as integers are skipped, and the new index is one
                // above the largest numeric one. For example, "1", "3" and "x" give "4". An empty
                // list gives "1".
                newParam.index = (maxIndex + 1).ToString();
                newParam.id = cond;
                sum.IndexedParam.Add(newParam);
            }
        }
        #endregion        
    }
}
