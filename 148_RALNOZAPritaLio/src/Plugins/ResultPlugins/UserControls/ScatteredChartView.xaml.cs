/*
 * Code-behind for a control that edits the scatter chart descriptor held in its DataContext as a
 * ScatterOutputGroupDescriptor. Command handlers add series (new or pasted from the shared
 * ClipboardManager), remove a series and move the selection to a neighbour, and open shared modal
 * dialogs from RunReportPluginUserInterface for series display, graph display and discriminator
 * editing. Each dialog is reused: its DataContext or ItemsSource is set first, then ShowDialog
 * blocks until it closes. Drag-and-drop handlers on text boxes pass the work to
 * DragDropMouseEvents and write the returned string into the box.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.PritaLio.Utilities;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls
{
	/// <summary>
	/// Interaction logic for ScatteredChartView.xaml
	/// </summary>
	public partial class ScatteredChartView : UserControl
    {
        #region Step 1

        /// <summary>
        /// Static routed commands owned by this control type; the paste, new and remove handlers
        /// below serve them.
        /// </summary>
        public static RoutedCommand PasteSeriesCommand = new RoutedCommand("PasteSeriesCommand", typeof(ScatteredChartView));
        public static RoutedCommand NewSeriesCommand = new RoutedCommand("NewSeriesCommand", typeof(ScatteredChartView));
        public static RoutedCommand RemoveSeriesCommand = new RoutedCommand("RemoveSeriesCommand", typeof(ScatteredChartView));
        #endregion Step 1

        public ScatteredChartView()
        {
			this.InitializeComponent();
		}

		/// <summary>
		/// The clicked control's Tag carries the series to edit; it becomes the shared dialog's
		/// DataContext before the dialog is shown modally, so the dialog binds to that series
		/// object.
		/// </summary>
		private void DisplaySeries_Click(object sender, RoutedEventArgs e)
		{
			Control b = sender as Control;
			if (b != null)
			{
				SeriesDisplayProperties sp = b.Tag as SeriesDisplayProperties;
				RunReportPluginUserInterface.SeriesDisplayPropertiesView.DataContext = sp;
				RunReportPluginUserInterface.SeriesDisplayPropertiesView.ShowDialog();
			}
		}

		/// <summary>
		/// Shows the discriminator element passed as parameter in the shared discriminator window;
		/// once the modal dialog closes, UpdateBindingExpression is called on the Text property of
		/// both discriminator text boxes. Any other parameter type does nothing.
		/// </summary>
		private void CommandBinding_EditFormatDescriptorCommand(object sender, ExecutedRoutedEventArgs e)
		{
			if (e.Parameter != null)
			{
				DiscriminatorElement de = e.Parameter as DiscriminatorElement;
				if (de != null)
				{
					// Wrapping the element in a one-item array makes it the single root of the
					// tree view.
					RunReportPluginUserInterface.DiscriminatorWindow.treeViewDiscriminatingELement.ItemsSource = new object[] { de };
					RunReportPluginUserInterface.DiscriminatorWindow.ShowDialog();
					CommonMethods.UpdateBindingExpression(textBoxDiscriminatorString, TextBox.TextProperty, true, System.Windows.Data.BindingMode.OneWay);
					CommonMethods.UpdateBindingExpression(textBoxSeriesDiscriminatorString, TextBox.TextProperty, true, System.Windows.Data.BindingMode.OneWay);
				}
			}
		}

        private void EditDisplayProperties_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Edits the first graph display properties object in the collection passed as parameter;
        /// if the collection is empty, a new object is created, added to the descriptor's
        /// OGDisplayProperties, and edited instead. With a null parameter the dialog is shown with
        /// a null DataContext.
        /// </summary>
        private void CommandBinding_EditDisplayProperties(object sender, ExecutedRoutedEventArgs e)
        {
            OuputGraphDisplayProperties d = null;
            if (e.Parameter != null)
            {
                ObservableCollection<OuputGraphDisplayProperties> dcol = e.Parameter as ObservableCollection<OuputGraphDisplayProperties>;
                if (dcol.Count > 0)
                {
                    d = dcol[0];
                }
                else
                {
                    if (DataContext != null)
                    {
                        ScatterOutputGroupDescriptor lsg = DataContext as ScatterOutputGroupDescriptor;
						d = new OuputGraphDisplayProperties();
						lsg.OGDisplayProperties.Add(d);
                    }
                }
            }
            RunReportPluginUserInterface.DisplayPropertiesView.DataContext = d;
            RunReportPluginUserInterface.DisplayPropertiesView.ShowDialog();
        }

        #region Step 2 - Commands

        /// <summary>
        /// Copies the command parameter to the shared ClipboardManager; Copy_Changed enables the
        /// command only when a parameter is present.
        /// </summary>
        private void CommandBinding_Copy(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                ClipboardManager.Copy(e.Parameter);
            }
        }

        private void Copy_Changed(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (e.Parameter != null);
        }

        /// <summary>
        /// Adds the pasted series to the descriptor's Series and selects it; nothing happens unless
        /// the DataContext is a ScatterOutputGroupDescriptor and the clipboard yields a
        /// ScatteredChartSeries.
        /// </summary>
        private void CommandBinding_PasteSeriesCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (DataContext != null)
            {
                ScatterOutputGroupDescriptor lsg = DataContext as ScatterOutputGroupDescriptor;
                ScatteredChartSeries t = ClipboardManager.Paste<ScatteredChartSeries>();

                if ((lsg != null) && (t != null))
                {
                   lsg.Series.Add(t);
                   t.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Enabled only while ClipboardManager reports data of type ScatteredChartSeries.
        /// </summary>
        private void PasteSeriesCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ClipboardManager.HasData<ScatteredChartSeries>();
        }

        #endregion

        #region Step 3 - New Series Command
        /// <summary>
        /// Series creation is left to the descriptor's CreateNewSeries; with any other DataContext
        /// type nothing happens.
        /// </summary>
        private void NewSeriesCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ScatterOutputGroupDescriptor lsg = DataContext as ScatterOutputGroupDescriptor;
            
            if (lsg != null)
            {
                lsg.CreateNewSeries();
            }
        }

        private void NewSeriesCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region Step 5 - Remove Series Command

        /// <summary>
        /// Removes the given series and selects the one before it, or the new first series when the
        /// first one was removed.
        /// </summary>
        private void RemoveSeriesCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                ScatteredChartSeries l = e.Parameter as ScatteredChartSeries;
                if (l != null)
                {
                    ScatterOutputGroupDescriptor lsg = DataContext as ScatterOutputGroupDescriptor;
                    if (lsg != null)
                    {
                        // The index is taken before removal: removing index 2 of 4 gives n = 1,
                        // still valid afterwards. Removing index 0 gives n = -1, handled by the
                        // second branch. A series not in the list gives IndexOf -1, so n = -2,
                        // nothing is removed and the first series is selected.
                        int n = lsg.Series.IndexOf(l) - 1;
                        lsg.Series.Remove(l);
                        if (n >= 0 && n < lsg.Series.Count)
                        {
                            lsg.Series[n].IsSelected = true;
                        }
                        else if (n < 0 && lsg.Series.Count > 0)
                        {
                            lsg.Series[0].IsSelected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enabled only when the parameter is a ScatteredChartSeries; null or another type disables
        /// it.
        /// </summary>
        private void RemoveSeriesCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter != null)
            {
                ScatteredChartSeries l = e.Parameter as ScatteredChartSeries;
                e.CanExecute = l != null;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        #endregion

		#region Drag & Drop

		/// <summary>
		/// Three pairs of text box handlers follow: each passes the drag-over check and the drop to
		/// DragDropMouseEvents, and on drop the returned string replaces the box's whole text.
		/// </summary>
		private void TestName_PreviewDragOver(object sender, DragEventArgs e)
		{
			DragDropMouseEvents.TestName_PreviewDragOver(sender, e);
		}

		private void TestName_Drop(object sender, DragEventArgs e)
		{
			(sender as TextBox).Text = DragDropMouseEvents.TestName_Drop(sender, e);
		}

		private void ParameterName_PreviewDragOver(object sender, DragEventArgs e)
		{
			DragDropMouseEvents.ParameterName_PreviewDragOver(sender, e);
		}

		private void ParameterName_Drop(object sender, DragEventArgs e)
		{
			(sender as TextBox).Text = DragDropMouseEvents.ParamenterName_Drop(sender, e);
		}

		private void LoopCondition_PreviewDragOver(object sender, DragEventArgs e)
		{
			DragDropMouseEvents.LoopCondition_PreviewDragOver(sender, e);
		}

		private void LoopCondition_Drop(object sender, DragEventArgs e)
		{
			(sender as TextBox).Text = DragDropMouseEvents.LoopCondition_Drop(sender, e);
		}
		#endregion
	}

}
