/*
 * A window that renames checked output items in a format descriptor by adding or removing a text
 * fragment at the start or end of their names. It binds to itself, exposing Needle (the fragment),
 * Operation (true adds, false removes) and Location (true start, false end). The apply command
 * asks for confirmation, takes the format descriptor from FormatDescriptorEditor on first use,
 * maps the combo box choice to a mode number, and walks each checked sheet to rename the item
 * types that mode selects. Closing is turned into hiding unless CanClose is set, so the same
 * instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using System.Linq;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls
{
    /// <summary>
    /// Interaction logic for UpdateNamesView.xaml
    /// </summary>
    public partial class UpdateNamesView : Window
    {
        /// <summary>
        /// While false, a close request only hides the window; it must be set true before the
        /// window can actually close.
        /// </summary>
        private bool canClose;

        private FormatDescriptor formatDescriptor;

        public bool CanClose
        {
            get { return canClose; }
            set { canClose = value; }
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the instance and its Needle, Operation and
        /// Location values for the next showing.
        /// </summary>
        void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanClose)
            {
                e.Cancel = true;
                this.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Fragment added to or removed from each name, set through Needle.
        /// </summary>
        private string needle = "";

        public static RoutedCommand ApplyToSelectedCommand = new RoutedCommand("ApplyToSelectedCommand", typeof(UpdateNamesView));

        public UpdateNamesView()
        {
            InitializeComponent();
            // With itself as DataContext, bindings in the window resolve against its own Needle,
            // Operation and Location properties.
            DataContext = this;
        }

        public string Needle
        {
            get
            {
                return needle;
            }
            set
            {
                needle = value;
            }
        }

        /// <summary>
        /// True adds the needle, false removes it; UpdateNameString reads the field directly.
        /// </summary>
        bool operation = true;
        public bool Operation
        {
            get
            {
                return operation;
            }
            set
            {
                operation = value;
            }
        }

        /// <summary>
        /// True targets the start of each name, false the end.
        /// </summary>
        bool location = true;
        public bool Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        private void ApplyToSelected_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// After a Yes answer, maps the selected combo box item's text to a mode from 1 to 7 for
        /// ApplyToSelected; text matching no case returns without changes. For example, choosing "-
        /// Histograms Only" gives mode 4, which renames only histogram descriptors.
        /// </summary>
        private void ApplyToSelected_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MessageBoxResult mbr = MessageBox.Show("This will update the name of selected items. Do you want to continue ?", "Question", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (mbr == MessageBoxResult.Yes)
            {
                // The descriptor is fetched once and kept in the field for later runs.
                if (formatDescriptor == null)
                {
                    // This is necessary to load data from FormatDescriptorEditor
                    formatDescriptor = FormatDescriptorEditor.formatDescriptorRef;
                }
                // The match is on exact display text, so the case labels must stay identical to
                // the combo box items' content.
                String selection = ((ComboBoxItem)ItemsSelect.SelectedItem).Content.ToString();
                int mode = 0;

                switch (selection)
                {
                    case "Charts":
                        mode = 1;
                        break;
                    case "- Line Charts Only":
                        mode = 2;
                        break;
                    case "- Scatter Plots Only":
                        mode = 3;
                        break;

                    case "- Histograms Only":
                        mode = 4;
                        break;

                    case "Summaries":
                        mode = 5;
                        break;

                    case "Sheets":
                        mode = 6;
                        break;

                    case "(All Items)":
                        mode = 7;
                        break;

                    default:
                        return;
                }
                ApplyToSelected(mode);
            }
        }

        /// <summary>
        /// Only sheets whose IsChecked is true or null (indeterminate) are processed; an unchecked
        /// sheet is skipped along with everything in it.
        /// </summary>
        private void ApplyToSelected(int mode)
        {
            foreach (OutputGroupSetDescriptor sheet in formatDescriptor.OutputGroupSet)
            {
                if (sheet.IsChecked == true || sheet.IsChecked == null)
                {
                    switch (mode)
					{
						case 1: // Charts only
							UpdateCharts(sheet);
							break;

						case 2: // Line Chart only
							UpdateLineCharts(sheet);
							break;

						case 3: // Scatter Plot Only
							UpdateScatterPlots(sheet);
							break;

						case 4: // Histogram Only
							UpdateHistograms(sheet);
							break;

						case 5: // Summaries Only
							UpdateSummaries(sheet);
							break;

						case 6: // Sheets
							sheet.Name = UpdateNameString(sheet.Name);
							break;

                        // Modes 6 and 7 are the only ones that rename the sheet itself; mode 7
                        // also renames its charts and summaries.
                        case 7:// all-charts and sheets
                            UpdateCharts(sheet);
                            UpdateSummaries(sheet);
							sheet.Name = UpdateNameString(sheet.Name);
                            break;
						default:
							break;
					}

                }
            }
        }

        /// <summary>
        /// Renames each CondensedSummary in the sheet whose own IsChecked is true or null; OfType
        /// skips items of other types.
        /// </summary>
        private void UpdateSummaries(OutputGroupSetDescriptor sheet)
        {
            IEnumerable<CondensedSummary> Cond_list = sheet.GroupSetDescCollection.OfType<CondensedSummary>();

            foreach (CondensedSummary CS in Cond_list)
            {
                if (CS.IsChecked == true || CS.IsChecked == null)
                {
                    CS.Name = UpdateNameString(CS.Name);
                }
            }
        }

        /// <summary>
        /// Same filter for every item that is a ChartOutputGroupDescriptor, including instances of
        /// any type derived from it, since OfType matches subtypes.
        /// </summary>
        private void UpdateCharts(OutputGroupSetDescriptor sheet)
        {
            IEnumerable<ChartOutputGroupDescriptor> charts_list = sheet.GroupSetDescCollection.OfType<ChartOutputGroupDescriptor>();

            foreach (ChartOutputGroupDescriptor ch in charts_list)
            {
                if (ch.IsChecked == true || ch.IsChecked == null)
                {
                    ch.Name = UpdateNameString(ch.Name);
                }
            }
        }

        /// <summary>
        /// The next three methods apply the same checked filter to one descriptor type each.
        /// </summary>
        private void UpdateLineCharts(OutputGroupSetDescriptor sheet)
        {
            IEnumerable<LineOutputGroupDescriptor> charts_list = sheet.GroupSetDescCollection.OfType<LineOutputGroupDescriptor>();

            foreach (LineOutputGroupDescriptor ch in charts_list)
            {
                if (ch.IsChecked == true || ch.IsChecked == null)
                {
                    ch.Name = UpdateNameString(ch.Name);
                }
            }
        }

        private void UpdateScatterPlots(OutputGroupSetDescriptor sheet)
        {
            IEnumerable<ScatterOutputGroupDescriptor> charts_list = sheet.GroupSetDescCollection.OfType<ScatterOutputGroupDescriptor>();

            foreach (ScatterOutputGroupDescriptor ch in charts_list)
            {
                if (ch.IsChecked == true || ch.IsChecked == null)
                {
                    ch.Name = UpdateNameString(ch.Name);
                }
            }
        }

        private void UpdateHistograms(OutputGroupSetDescriptor sheet)
        {
            IEnumerable<HistogramOutputGroupDescriptor> charts_list = sheet.GroupSetDescCollection.OfType<HistogramOutputGroupDescriptor>();

            foreach (HistogramOutputGroupDescriptor ch in charts_list)
            {
                if (ch.IsChecked == true || ch.IsChecked == null)
                {
                    ch.Name = UpdateNameString(ch.Name);
                }
            }
        }

        /// <summary>
        /// Returns the name with one needle added or removed per Operation and Location. Example
        /// with needle "_v2": adding at the end turns "Speed" into "Speed_v2"; removing at the end
        /// turns "Speed_v2" back into "Speed", while a name not ending with "_v2" is returned
        /// unchanged.
        /// </summary>
        private string UpdateNameString(string haystack)
        {
            if (operation)
            {
                // Add
                if (location)
                {
                    // Add at start
                    haystack = needle + haystack;
                }
                else
                {
                    // Add at end
                    haystack += needle;
                }
            }
            else
            {
                // Remove
                if (location)
                {
                    // Remove at start
                    if (haystack.StartsWith(needle))
                    {
                        // Drops the prefix: with needle "Old " and name "Old Plot", Substring(4)
                        // gives "Plot".
                        haystack = haystack.Substring(needle.Length);
                    }
                }
                else
                {
                    // Remove at end
                    if (haystack.EndsWith(needle))
                    {
                        // Keeps the first Length minus needle.Length characters: "Plot_A" with
                        // needle "_A" keeps 4 characters, giving "Plot".
                        haystack = haystack.Substring(0, haystack.Length - needle.Length);
                    }
                }
            }
            return haystack;
        }
    }
}
