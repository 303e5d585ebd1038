/*
 * Code-behind for a WPF user control whose DataContext is expected to be a
 * HistogramOutputGroupDescriptor. Routed command handlers add, remove, paste and copy
 * ResultDataSet entries in the descriptor's Result collection, and they move selection by setting
 * IsSelected. Other handlers open the shared modal dialogs held by RunReportPluginUserInterface
 * for discriminator elements and display properties. Drag-and-drop on the test and parameter name
 * text boxes is passed to DragDropMouseEvents. Most handlers that work on the descriptor do
 * nothing when DataContext is of another type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.PritaLio.Utilities;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls
{
    /// <summary>
    /// Interaction logic for HistogramChartView.xaml
    /// </summary>
    public partial class HistogramChartView : UserControl
    {
        /// <summary>
        /// New result command
        /// we need command for this as the control is used for the root and the result tab control uses this control as the view
        /// </summary>
        public static RoutedCommand NewResultCommand = new RoutedCommand("NewResultCommand", typeof(HistogramChartView));
        /// <summary>
        /// Remove Result command
        /// </summary>
        public static RoutedCommand RemoveResultCommand = new RoutedCommand("RemoveResultCommand", typeof(HistogramChartView));
        /// <summary>
        /// Paste Test parameter
        /// </summary>
        public static RoutedCommand PasteTestParameterCommand = new RoutedCommand("PasteTestParameterCommand", typeof(HistogramChartView), null);

        /// <summary>
        /// Constructor
        /// </summary>
        public HistogramChartView()
        {
            // InitializeComponent builds the element tree from the XAML, including the named text
            // boxes the discriminator handler refreshes, so it has to run before those fields are
            // used.
            InitializeComponent();
        }

        /// <summary>
        /// Edit Format Descriptor Command handler
        /// Discriminator element is shown to the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_EditFormatDescriptorCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // A null parameter, or one that is not a DiscriminatorElement, leaves the dialog
            // closed and nothing changes.
            if (e.Parameter != null)
            {
                DiscriminatorElement discriminatorElement = e.Parameter as DiscriminatorElement;
                if (discriminatorElement != null)
                {
                    // A one-element array makes the discriminator element the single root of the
                    // shared window's tree view.
                    RunReportPluginUserInterface.DiscriminatorWindow.treeViewDiscriminatingELement.ItemsSource = new object[] { discriminatorElement };
                    // ShowDialog blocks until the window closes, so the bindings below are
                    // refreshed only after any edits are finished.
                    RunReportPluginUserInterface.DiscriminatorWindow.ShowDialog();
                    // Both group-by text boxes are re-read from their sources so they show the
                    // discriminator string as edited in the dialog.
                    CommonMethods.UpdateBindingExpression(textBoxDiscriminatorStringGroupByChart, TextBox.TextProperty, true, BindingMode.OneWay);
                    CommonMethods.UpdateBindingExpression(textBoxDiscriminatorStringGroupByTestParam, TextBox.TextProperty, true, BindingMode.OneWay);
                }
            }
        }

        /// <summary>
        /// New Result command handler
        /// create a new result
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewResultCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // When DataContext is not a histogram descriptor, the command does nothing.
            HistogramOutputGroupDescriptor hout = DataContext as HistogramOutputGroupDescriptor;
            if (hout != null)
            {
                hout.CreateNewResult();
            }
        }

        /// <summary>
        /// New Result CanExecute
        /// always true
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewResultCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command stays enabled even when DataContext is not a descriptor; the Executed
            // handler then does nothing.
            e.CanExecute = true;
        }

        /// <summary>
        /// Remove Result command handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveResultCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                ResultDataSet resultDataSet = e.Parameter as ResultDataSet;
                if (resultDataSet != null)
                {
                    HistogramOutputGroupDescriptor hout = DataContext as HistogramOutputGroupDescriptor;
                    if (hout != null)
                    {
                        // The index is taken before removal and stepped back by one, so the
                        // previous neighbour gets selected. For example, removing index 2 of 4
                        // gives 1; after removal 3 remain and item 1 is selected. An object not in
                        // the collection gives -1 - 1 = -2.
                        int resultIndex = hout.Result.IndexOf(resultDataSet) - 1;
                        hout.Result.Remove(resultDataSet);

                        // When the removed item was first, resultIndex is -1, so the new first
                        // item is selected if any remain. When the collection becomes empty,
                        // nothing is selected.
                        if ((resultIndex >= 0) && (resultIndex < hout.Result.Count))
                        {
                            hout.Result[resultIndex].IsSelected = true;
                        }
                        else if ((resultIndex < 0) && (hout.Result.Count > 0))
                        {
                            hout.Result[0].IsSelected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RemoveResultCommandBinding CanExecute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveResultCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                ResultDataSet resultDataSet = e.Parameter as ResultDataSet;
                // The command is enabled only when the parameter is a ResultDataSet, which matches
                // the checks in the Executed handler.
                e.CanExecute = resultDataSet != null;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Copy handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_Copy(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                // The command parameter is handed as is to ClipboardManager for copying.
                ClipboardManager.Copy(e.Parameter);
            }
        }

        /// <summary>
        /// Copy CanExucute handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Copy_Changed(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copy is enabled whenever any parameter is present; the type is not checked here.
            e.CanExecute = e.Parameter != null;
        }

        /// <summary>
        /// Paste Test Parameter handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_PasteTestParameterCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext != null)
            {
                HistogramOutputGroupDescriptor histogramOutputGroupDescriptor = DataContext as HistogramOutputGroupDescriptor;
                // The clipboard is read even when DataContext is not a histogram descriptor; the
                // pasted set is added only when both the descriptor and the pasted set exist.
                ResultDataSet resultDataSet = ClipboardManager.Paste<ResultDataSet>();
                if ((histogramOutputGroupDescriptor != null) && (resultDataSet != null))
                {
                    histogramOutputGroupDescriptor.Result.Add(resultDataSet);
                    // The pasted set is selected after it is added, so it becomes the active
                    // result.
                    resultDataSet.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Paste TestParameter CanExecute
        /// only if the Test parameter is in the clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PasteTestParameterCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Paste is enabled only while the clipboard holds ResultDataSet data.
            e.CanExecute = ClipboardManager.HasData<ResultDataSet>();
        }

        private void EditDisplayProperties_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CommandBinding_EditDisplayProperties(object sender, ExecutedRoutedEventArgs e)
        {
            // This stays null when no parameter is passed, and the dialog then opens with a null
            // DataContext.
            OuputGraphDisplayProperties ouputGraphDisplayProperties = null;
            if (e.Parameter != null)
            {
                ObservableCollection<OuputGraphDisplayProperties> ouputGraphDisplayPropertiesCollection = e.Parameter as ObservableCollection<OuputGraphDisplayProperties>;
                // The first entry of the collection is edited. When the collection is empty, a new
                // properties object is created and added to the descriptor's OGDisplayProperties,
                // so edits made in the dialog are kept.
                if (ouputGraphDisplayPropertiesCollection.Count > 0)
                {
                    ouputGraphDisplayProperties = ouputGraphDisplayPropertiesCollection[0];
                }
                else if (DataContext != null)
                {
                    HistogramOutputGroupDescriptor pchartOutputGroupDescriptor = DataContext as HistogramOutputGroupDescriptor;
                    ouputGraphDisplayProperties = new OuputGraphDisplayProperties();
                    pchartOutputGroupDescriptor.OGDisplayProperties.Add(ouputGraphDisplayProperties);
                }
            }
            // The shared display properties dialog is pointed at the chosen object before it is
            // shown modally.
            RunReportPluginUserInterface.DisplayPropertiesView.DataContext = ouputGraphDisplayProperties;
            RunReportPluginUserInterface.DisplayPropertiesView.ShowDialog();
        }

        private void TestName_PreviewDragOver(object sender, DragEventArgs e)
        {
            // Delegates to the shared drag-over logic for test names.
            DragDropMouseEvents.TestName_PreviewDragOver(sender, e);
        }

        /// <summary>
        /// Drag Test handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TestName_Drop(object sender, DragEventArgs e)
        {
            (sender as TextBox).Text = DragDropMouseEvents.TestName_Drop(sender, e);
        }

        /// <summary>
        /// Delegates to the shared drag-over logic for parameter names.
        /// </summary>
        private void ParameterName_PreviewDragOver(object sender, DragEventArgs e)
        {
            DragDropMouseEvents.ParameterName_PreviewDragOver(sender, e);
        }

        /// <summary>
        /// The text box's text is replaced by the string that DragDropMouseEvents returns for the
        /// dropped data.
        /// </summary>
        private void ParameterName_Drop(object sender, DragEventArgs e)
        {
            (sender as TextBox).Text = DragDropMouseEvents.ParamenterName_Drop(sender, e);
        }

    }
}
