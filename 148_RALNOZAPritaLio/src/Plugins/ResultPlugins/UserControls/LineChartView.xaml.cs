using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.PritaLio.Plugins.ResultPlugins;
using RALNOZA.PritaLio.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls
{
    /// <summary>
    /// Interaction logic for LineChartView.xaml
    /// </summary>
    public partial class LineChartView : UserControl
    {
        #region Static Constructor
        /// Define commands that will be used by the Routed Event Handlers.
        public static RoutedCommand AddBinCommand = new RoutedCommand("AddBinCommand", typeof(LineChartView));
        /// <summary>
        /// These commands are static so the XAML can reference them as LineChartView members. Their
        /// handlers are attached in UserControl.CommandBindings, so they only run inside this
        /// control.
        /// </summary>
        public static RoutedCommand RemoveBinCommand = new RoutedCommand("RemoveBinCommand", typeof(LineChartView));
        public static RoutedCommand AddYAxisCommand = new RoutedCommand("AddYAxisCommand", typeof(LineChartView));
        public static RoutedCommand RemoveYAxisCommand = new RoutedCommand("RemoveYAxisCommand", typeof(LineChartView));
        public static RoutedCommand PasteTestParameterCommand = new RoutedCommand("PasteTestParameterCommand", typeof(LineChartView));
        public static RoutedCommand PasteBinCommand = new RoutedCommand("PasteBinCommand", typeof(LineChartView));
        #endregion
        #region Constructor
        // <summary>
        // Constructor
        // </summary>
        public LineChartView()
        {
            // Initialize component
            InitializeComponent();

            // Done:
            return;
        }
        #endregion
        #region Event Handlers
        // Event Handler: Edit Discriminating Structure Command.
        private void CommandBinding_EditFormatDescriptorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Get reference to the given data context object
            if (e.Parameter != null)
            {
                // Get reference to the discriminting structure.
                DiscriminatorElement dStruct = e.Parameter as DiscriminatorElement;

                // Set the target discriminating structure
                if (dStruct != null)
                {
                    // The tree's ItemsSource needs an enumerable, so the single element is wrapped
                    // to show it as the only root. ShowDialog blocks until the window closes, so
                    // the refresh below runs after editing.
                    RunReportPluginUserInterface.DiscriminatorWindow.treeViewDiscriminatingELement.ItemsSource = new object[] { dStruct };
                    RunReportPluginUserInterface.DiscriminatorWindow.ShowDialog();

                    // The discriminator boxes are read-only with OneWay bindings. Their text is
                    // re-read here so edits made in the dialog appear. All three are refreshed
                    // because the same handler serves the chart, series and X-axis buttons.
                    CommonMethods.UpdateBindingExpression(textBoxDiscriminatorStringGroupByChart, TextBox.TextProperty, true, BindingMode.OneWay);
                    CommonMethods.UpdateBindingExpression(textBoxDiscriminatorStringGroupBySeries, TextBox.TextProperty, true, BindingMode.OneWay);
                    CommonMethods.UpdateBindingExpression(textBoxDiscriminatorStringGroupByXAxis, TextBox.TextProperty, true, BindingMode.OneWay);
                }
            }
        }

        // Event Handlers: Edit Discrimination Structure Command can execute or not
        private void EditFormatDescriptor_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Get reference to the given data context object
            if (e.Parameter != null)
            {
                // Get reference to the discriminting structure.
                DiscriminatorElement dStruct = e.Parameter as DiscriminatorElement;

                // Set the target discriminating structure
                e.CanExecute = dStruct != null ? true : false;
            }
            else
            {
                // A null parameter covers an empty selection, for example when no series or bin is
                // selected for the series or X-axis buttons.
                e.CanExecute = false;
            }
        }

        // Event Handler: Add Bin Command.
        private void CommandBinding_AddBin(object sender, ExecutedRoutedEventArgs e)
        {
            // Get reference to the current line chart group descriptor
            LineOutputGroupDescriptor csd = GetCurrentLineChartGroupDescriptor();

            // Add new common bin
            if (csd != null)
            {
                // A new empty bin is appended to the end of the collection. The bin combo box is
                // bound to this collection and lists it immediately.
                csd.CommonBinResults.Add(new LineOutputCommonBinResults());
            }
        }

        // Event Handlers: Add Bin Command can execute or not
        private void AddBin_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled. Execution does nothing when the DataContext is not a line chart
            // descriptor.
            e.CanExecute = true;
        }

        // Event Handler: Remove Bin Command
        private void CommandBinding_RemoveBin(object sender, ExecutedRoutedEventArgs e)
        {
            // Get reference to the given data context object
            if (e.Parameter != null)
            {
                // Get reference to the bin
                LineOutputCommonBinResults bin = e.Parameter as LineOutputCommonBinResults;

                // Remove the bin
                if (bin != null)
                {
                    // Get reference to the current line chart group descriptor
                    LineOutputGroupDescriptor csd = GetCurrentLineChartGroupDescriptor();

                    // Remove the bin
                    if (csd != null)
                    {
                        // Remove is a no-op if the bin no longer belongs to this descriptor.
                        csd.CommonBinResults.Remove(bin);
                    }
                }
            }
        }

        // Find the current line chart group descriptor
        private LineOutputGroupDescriptor GetCurrentLineChartGroupDescriptor()
        {
            // Get reference to the data context, and make sure the type is correct
            if (DataContext != null)
            {
                // Returns null when the DataContext is missing or is not a line chart descriptor.
                // Every caller skips its work in that case.
                LineOutputGroupDescriptor csd = DataContext as LineOutputGroupDescriptor;

                // Make sure it is of the correct type
                if (csd != null)
                {
                    return csd;
                }
            }


            // Otherwise
            return null;
        }

        // Event Handlers: Remove Bin Command can execute or not
        private void RemoveBin_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Get reference to the given data context object
            if (e.Parameter != null)
            {
                // Get reference to the bin
                LineOutputCommonBinResults bin = e.Parameter as LineOutputCommonBinResults;

                // Seeti it accordingly
                e.CanExecute = bin != null ? true : false;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        // Event Handler: Add Y Axis Command.
        private void CommandBinding_AddYAxis(object sender, ExecutedRoutedEventArgs e)
        {
            // Get reference to the given data context object
            if (e.Parameter != null)
            {
                // The parameter is the bin selected in the combo box. With no selection it is null
                // and the command is disabled.
                LineOutputCommonBinResults bin = e.Parameter as LineOutputCommonBinResults;

                // Add Y axis result
                if (bin != null)
                {
                    // The new series is created and added by the bin itself.
                    bin.AddNewResultSet();
                }
            }
        }

        // Event Handlers: Add Y Axis Command can execute or not
        private void AddYAxis_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Get reference to the given data context object
            if (e.Parameter != null)
            {
                LineOutputCommonBinResults bin = e.Parameter as LineOutputCommonBinResults;

                // Add Y axis result
                e.CanExecute = bin != null ? true : false;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        // Event Handler: Remove Y Axis Command
        private void CommandBinding_RemoveYAxis(object sender, ExecutedRoutedEventArgs e)
        {
            // Making sure the target data context has been set
            Tuple<ResultDataSet, LineOutputCommonBinResults> structs = GetCurrentBinInformation(e.Parameter);
            if (structs != null && structs.Item1 != null && structs.Item2 != null)
            {
                // Remove the Y axis result
                int selectedIndex = structs.Item2.Result.IndexOf(structs.Item1) - 1;    // Save the current index minus 1
                // The result list is changed before any selection is set, so the index checks
                // below run against the new count.
                structs.Item2.Result.Remove(structs.Item1);

                // Iterate and set the approriate result as the current one
                if (selectedIndex >= 0 && selectedIndex < structs.Item2.Result.Count)
                {
                    // ListViewItem.IsSelected is bound TwoWay to this property, so setting it here
                    // moves the list's selection. That in turn refreshes the series fields below
                    // the list.
                    structs.Item2.Result[selectedIndex].IsSelected = true;
                }
                else if (selectedIndex < 0 && structs.Item2.Result.Count > 0)
                {
                    structs.Item2.Result[0].IsSelected = true;
                }
            }
        }

        // Event Handlers: Remove Y axis Command
        private void RemoveYAxis_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Making sure the target data context has been set
            Tuple<ResultDataSet, LineOutputCommonBinResults> structs = GetCurrentBinInformation(e.Parameter);

            // Making sure the target data context has been set
            e.CanExecute = structs != null && structs.Item1 != null && structs.Item2 != null ? true : false;
        }

        // Get the current bin along with the test parameter
        private Tuple<ResultDataSet, LineOutputCommonBinResults> GetCurrentBinInformation(object obj)
        {
            // Make sure the parameter has been set correctly
            if (obj != null)
            {
                // Determine if the parameter is of valid type
                List<object> valueArray = obj as List<object>;
                // The parameter must be a two-item List<object> in a fixed order: the
                // ResultDataSet first, then its owning bin. Any other shape or count yields null,
                // and Remove Y Axis stays disabled.
                if (valueArray != null && valueArray.Count == 2)
                {
                    // Either item can still be null if its type does not match. Callers check both
                    // items, not just the tuple.
                    return new Tuple<ResultDataSet, LineOutputCommonBinResults>(
                        valueArray[0] as ResultDataSet,
                        valueArray[1] as LineOutputCommonBinResults);
                }


                // Otherwise, nothing to be
                return null;
            }


            // Value cannot be found, therefore, return null
            return null;
        }

        // Event Handlers: Copy Command
        private void CommandBinding_Copy(object sender, ExecutedRoutedEventArgs e)
        {
            // Appending to data to the clipboard
            if (e.Parameter != null)
            {
                // Appending the data to the clipboard
                ClipboardManager.Copy(e.Parameter);
            }
        }

        // Event Handlers: Copy Command can execute or not
        private void Copy_Changed(object sender, CanExecuteRoutedEventArgs e)
        {
            // Making sure all the values are correct before allowing
            e.CanExecute = e.Parameter != null;
        }

        // Event Handler: Paste Test Parameter Command
        private void CommandBinding_PasteTestParameterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Getting the clipboard data
            if (e.Parameter != null)
            {
                LineOutputCommonBinResults bin = e.Parameter as LineOutputCommonBinResults;
                // The clipboard is read on every execution. Repeated pastes each add whatever
                // ClipboardManager returns at that moment.
                ResultDataSet clipboard = ClipboardManager.Paste<ResultDataSet>();

                // Adding data from the clipboard to the data context
                if (bin != null && clipboard != null)
                {
                    // Inserting the test parameter into the collection
                    bin.Result.Add(clipboard);
                    // Marking the pasted series selected makes the list show it, so the detail
                    // fields switch to the new entry.
                    clipboard.IsSelected = true;
                }
            }
        }

        // Event Handlers: Paste Test Parameter Command can execute or not
        private void PasteTestParameterCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Set according to clip board
            e.CanExecute = ClipboardManager.HasData<ResultDataSet>();
        }

        // Event Handler: Paste Bin Command
        private void CommandBinding_PasteBinCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Get reference to the current data context
            if (DataContext != null)
            {
                LineOutputGroupDescriptor csd = DataContext as LineOutputGroupDescriptor;
                // The pasted bin is appended like a new one. Paste does not go through
                // GetCurrentLineChartGroupDescriptor but applies the same type check.
                LineOutputCommonBinResults clipboard = ClipboardManager.Paste<LineOutputCommonBinResults>();

                // Adding clipboard data to the data context
                if (csd != null && clipboard != null)
                {
                    // Inserting the bin into the collection
                    csd.CommonBinResults.Add(clipboard);
                }
            }
        }

        // Event Handlers: Paste Bin Command can execute or not
        private void PasteBinCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Set according to clip board
            e.CanExecute = ClipboardManager.HasData<LineOutputCommonBinResults>();
        }

        // Event Handler: Edit Display Properties Command can execute or not
        private void EditDisplayProperties_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled, even when no display-properties collection is bound.
            e.CanExecute = true;
        }

        // Event Handler: Edit display properties
        private void CommandBinding_EditDisplayProperties(object sender, ExecutedRoutedEventArgs e)
        {
            // Get reference to the command parameter
            OuputGraphDisplayProperties dProp = null;
            if (e.Parameter != null)
            {
                // Get reference to the paratmeter
                ObservableCollection<OuputGraphDisplayProperties> param = e.Parameter as ObservableCollection<OuputGraphDisplayProperties>;
                if (param.Count > 0)
                {
                    // Only the first entry of the collection is edited. Any further entries are
                    // left untouched.
                    dProp = param[0];
                }
                else if (DataContext != null)
                {
                    // When the display-properties collection is empty, a new entry is created and
                    // added to the descriptor, so the dialog edits an object the chart keeps.
                    LineOutputGroupDescriptor lineDesc = DataContext as LineOutputGroupDescriptor;
                    dProp = new OuputGraphDisplayProperties();
                    lineDesc.OGDisplayProperties.Add(dProp);
                }
            }

            // Pass this as the  DataContext
            RunReportPluginUserInterface.DisplayPropertiesView.DataContext = dProp;
            // This is a modal dialog. It edits dProp in place through its DataContext, and nothing
            // is copied back afterwards.
            RunReportPluginUserInterface.DisplayPropertiesView.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Drag feedback is handled by the shared DragDropMouseEvents helpers, so the test and
        /// result ID fields behave the same as in other views.
        /// </summary>
        private void TestName_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            DragDropMouseEvents.TestName_PreviewDragOver(sender, e);
        }

        /// <summary>
        /// The drop result replaces the whole text. Because the binding uses PropertyChanged, the
        /// value goes straight to the selected series.
        /// </summary>
        private void TestName_Drop(object sender, System.Windows.DragEventArgs e)
        {
            (sender as TextBox).Text = DragDropMouseEvents.TestName_Drop(sender, e);
        }

        /// <summary>
        /// The Result ID box uses the parameter-name helpers, not the test-name ones.
        /// </summary>
        private void ParameterName_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            DragDropMouseEvents.ParameterName_PreviewDragOver(sender, e);
        }

        /// <summary>
        /// As with the test ID, the dropped value overwrites the field and updates the selected
        /// series immediately.
        /// </summary>
        private void ParameterName_Drop(object sender, System.Windows.DragEventArgs e)
        {
            (sender as TextBox).Text = DragDropMouseEvents.ParamenterName_Drop(sender, e);
        }
    }
}
