/*
 * A WPF window for editing the chart display properties object held in its DataContext. Routed
 * command handlers add a primary (index 1) or secondary (index 2) axis to the X or Y list,
 * allowing each index at most once per list, and remove the axis passed as the command parameter.
 * Closing only hides the window unless CanClose is set, so the same instance can be shown again.
 * The apply command turns the combo box choice into a mode from 1 to 4, climbs from the current
 * properties to the owning FormatDescriptor, and copies the legend position, an axis list or the
 * whole object into each checked chart, cloning axes and resetting their Parent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using System.Collections.ObjectModel;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls
{
    /// <summary>
    /// Interaction logic for ChartDisplayPropertiesView.xaml
    /// </summary>
    public partial class ChartDisplayPropertiesView : Window
    {
        /// <summary>
        /// Stays false until an owner sets CanClose, so a user's close request hides the window
        /// instead of closing it.
        /// </summary>
        private bool canClose = false;
        /// <summary>
        /// Static routed commands, one per editing action; each has a CanExecute and Executed
        /// handler pair in this class.
        /// </summary>
        public static RoutedCommand NewPrimaryXAxisCommand = new RoutedCommand("NewPrimaryXAxisCommand", typeof(ChartDisplayPropertiesView));
        public static RoutedCommand NewSecondaryXAxisCommand = new RoutedCommand("NewSecondaryXAxisCommand", typeof(ChartDisplayPropertiesView));
        public static RoutedCommand NewPrimaryYAxisCommand = new RoutedCommand("NewPrimaryYAxisCommand", typeof(ChartDisplayPropertiesView));
        public static RoutedCommand NewSecondaryYAxisCommand = new RoutedCommand("NewSecondaryYAxisCommand", typeof(ChartDisplayPropertiesView));
        public static RoutedCommand RemoveXAxisCommand = new RoutedCommand("RemoveXAxisCommand", typeof(ChartDisplayPropertiesView));
        public static RoutedCommand RemoveYAxisCommand = new RoutedCommand("RemoveYAxisCommand", typeof(ChartDisplayPropertiesView));
        public static RoutedCommand ApplyToSelectedCommand = new RoutedCommand("ApplyToSelectedCommand", typeof(ChartDisplayPropertiesView));


        public ChartDisplayPropertiesView()
        {
            InitializeComponent();
        }

        public bool CanClose
        {
            get
            {
                return canClose;
            }
            set
            {
                canClose = value;
            }
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the window and its DataContext alive for reuse. To
        /// really close it, set CanClose to true before calling Close.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CanClose)
            {
                e.Cancel = true;
                this.Visibility = Visibility.Hidden;
            }
        }
        
        /// <summary>
        /// The as cast yields null when the DataContext is of another type, so every caller checks
        /// for null before touching the axis lists.
        /// </summary>
        public OuputGraphDisplayProperties GetCurrentDisplayProperties()
        {
            if (this.DataContext != null)
            {
                return this.DataContext as OuputGraphDisplayProperties;
            }
            return null;
        }

        private void NewPrimaryXAxisCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            CreateNewAxis("XAxis", 1);
        }

        /// <summary>
        /// Any axisType other than "XAxis" goes to the Y list. No duplicate check is made here; the
        /// CanExecute handlers keep each index unique by disabling the command once that index
        /// exists.
        /// </summary>
        private void CreateNewAxis(string axisType, int axisIndex)
        {
            OuputGraphDisplayProperties textGraphProperty = GetCurrentDisplayProperties();
            if (textGraphProperty != null)
            {
                Axis Xaxis = new Axis();
                Xaxis.index = axisIndex;
                if (axisType == "XAxis")
                {
                    textGraphProperty.XAxis.Add(Xaxis);
                }
                else
                {
                    textGraphProperty.YAxis.Add(Xaxis);
                }
            }
        }

        private void NewPrimaryXAxisCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanCreateNewAxis("XAxis", 1);
        }

       

        private void NewSecondaryXAxisCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            CreateNewAxis("XAxis", 2);
        }

        private void NewSecondaryXAxisCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanCreateNewAxis("XAxis", 2);
        }

        /// <summary>
        /// Returns true only when properties are present and no axis in the chosen list has the
        /// given index. Example: with one X axis of index 1, primary X is disabled and secondary X
        /// (index 2) stays enabled. With no DataContext, all add commands are disabled.
        /// </summary>
        private bool CanCreateNewAxis(string axisType, int axisIndex)
        {
            bool result = false;
            OuputGraphDisplayProperties textGraphProperty = GetCurrentDisplayProperties();
            if (textGraphProperty != null)
            {
                if (axisType == "XAxis")
                {
                    result = textGraphProperty.XAxis.Any(xAxis => xAxis.index == axisIndex) == false;
                }
                else
                {
                    result = textGraphProperty.YAxis.Any(yAxis => yAxis.index == axisIndex) == false;
                }
            }
            return result;
        }

        private void RemoveXAxisCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            RemoveAxis("XAxis", e.Parameter);
        }

        /// <summary>
        /// Does nothing when the parameter is null, not an Axis, or no properties are bound.
        /// Otherwise it removes that Axis from the chosen list.
        /// </summary>
        private void RemoveAxis(string axisType, object parameter)
        {
            if (parameter != null)
            {
                OuputGraphDisplayProperties textGraphProperty = GetCurrentDisplayProperties();
                Axis Xaxis = parameter as Axis;
                if (textGraphProperty != null && Xaxis != null)
                {
                    if (axisType == "XAxis")
                    {
                        textGraphProperty.XAxis.Remove(Xaxis);
                    }
                    else
                    {
                        textGraphProperty.YAxis.Remove(Xaxis);
                    }
                }
            }
        }

        private void RemoveXAxisCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // The command is enabled whenever a parameter is supplied. RemoveAxis later ignores a
            // parameter that is not an Axis.
            e.CanExecute = e.Parameter != null;
        }

        private void NewPrimaryYAxisCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            CreateNewAxis("YAxis", 1);
        }

        private void NewPrimaryYAxisCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanCreateNewAxis("YAxis", 1);
        }

        private void NewSecondaryYAxisCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            CreateNewAxis("YAxis", 2);
        }

        private void NewSecondaryYAxisCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanCreateNewAxis("YAxis", 2);
        }

        private void RemoveYAxisCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            RemoveAxis("YAxis", e.Parameter);
        }

        private void RemoveYAxisCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = e.Parameter != null;
        }

        private void ApplyToSelected_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ApplyToSelected_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Nothing is applied unless the user confirms with Yes.
            if (MessageBox.Show("This will apply the these properties to all selected chart items. Do you want to continue ?", "Question", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The visible text of the selected ComboBoxItem picks the mode: 1 legend, 2 X
                // axes, 3 Y axes, 4 everything. Any other text returns without applying.
                string selectedItemPropType = ((System.Windows.Controls.ComboBoxItem)PropertiesSelect.SelectedItem).Content.ToString();
                int mode = 0;
                switch (selectedItemPropType)
                {
                    case "Legend Position Only":
                        mode = 1;
                        break;
                    case "X-Axis Only":
                        mode = 2;
                        break;
                    case "Y-Axis Only":
                        mode = 3;
                        break;
                    case "All":
                        mode = 4;
                        break;
                    default:
                        return;
                }
                ApplyToSelected(mode);
            }
        }

        /// <summary>
        /// Casts assume the DataContext is an OuputGraphDisplayProperties whose Parent is a
        /// DiscriminatorElement, and whose grandparent through that element is a FormatDescriptor;
        /// another shape throws an InvalidCastException.
        /// </summary>
        private void ApplyToSelected(int mode)
        {
            int numOfChartsAppliedTo = 0;
            OuputGraphDisplayProperties selectedItemProp = (OuputGraphDisplayProperties)this.DataContext;
            DiscriminatorElement disElem = (DiscriminatorElement)selectedItemProp.Parent;
            // Holds the source value for the mode: the legend position, one axis collection, or
            // the whole properties object. ApplyPropertiesToChart casts it back to the matching
            // type.
            object toBeCopied = null;
            switch (mode)
            {
                case 1:
                    toBeCopied = selectedItemProp.legendPosition;
                    break;
                case 2:
                    toBeCopied = selectedItemProp.XAxis;
                    break;
                case 3:
                    toBeCopied = selectedItemProp.YAxis;
                    break;
                case 4:
                    toBeCopied = selectedItemProp;
                    break;
                default:
                    return;
            }
            FormatDescriptor formatDescriptor = (FormatDescriptor)disElem.Parent.Parent;
            //!XML only format file has a single outputGroup which does not have any value for IsChecked property
            foreach (OutputGroupSetDescriptor outputGroup in formatDescriptor.OutputGroupSet)
            {
                // Groups whose IsChecked is false are skipped.
                if (outputGroup.IsChecked == true || outputGroup.IsChecked == null)
                {
                    // Where keeps only chart descriptors, so the foreach cast to
                    // ChartOutputGroupDescriptor cannot fail.
                    foreach (ChartOutputGroupDescriptor chart in outputGroup.GroupSetDescCollection.Where(grpSetDesc => grpSetDesc is ChartOutputGroupDescriptor))
                    {
                        if (ApplyPropertiesToChart(mode, chart, toBeCopied))
                        {
                            numOfChartsAppliedTo++;
                        }
                    }
                }
            }
            // The count covers only charts for which ApplyPropertiesToChart returned true, so
            // skipped charts are left out of the number.
            MessageBox.Show("Selected Display Properties were successfully applied to " + numOfChartsAppliedTo + " charts.\n ");
        }

        /// <summary>
        /// The chart is dynamic, so IsChecked and OGDisplayProperties are resolved at runtime.
        /// Returns true only when the chart was updated.
        /// </summary>
        private bool ApplyPropertiesToChart(int mode, dynamic chart, object toBeCopied)
        {
            // A null IsChecked passes like true; only an explicit false skips the chart.
            if (chart.IsChecked != false)
            {
                // A chart with no display properties first gets a new, empty entry parented to the
                // chart, so there is always a target to write into.
                if (chart.OGDisplayProperties.Count == 0)
                {
                    OuputGraphDisplayProperties newDisplayProperties = new OuputGraphDisplayProperties();
                    newDisplayProperties.Parent = chart;
                    chart.OGDisplayProperties.Add(newDisplayProperties);
                }
                // Only charts with exactly one properties entry are updated. Example: a chart
                // holding two entries returns false and is not counted.
                if (chart.OGDisplayProperties.Count != 1)
                {
                    return false;
                }
                switch (mode)
                {
                    case 1: //only legend position property to be applied
                        // The cast matches the value boxed from legendPosition in ApplyToSelected.
                        chart.OGDisplayProperties[0].legendPosition = (int)toBeCopied;
                        break;
                    case 2: //Only X-Axis properties to be copied
                        // Each chart gets its own clones, so later edits to one chart's axes do
                        // not change the source or other charts. Each clone's Parent is then
                        // pointed at the target properties.
                        chart.OGDisplayProperties[0].XAxis = copyAxis((ObservableCollection<Axis>)toBeCopied);
                        foreach (Axis xAxis in chart.OGDisplayProperties[0].XAxis)
                        {
                            xAxis.Parent = chart.OGDisplayProperties[0];
                        }
                        break;
                    case 3:// ONly Y-Axis properties to be copied
                        chart.OGDisplayProperties[0].YAxis = copyAxis((ObservableCollection<Axis>)toBeCopied);
                        foreach (Axis YAxis in chart.OGDisplayProperties[0].YAxis)
                        {
                            YAxis.Parent = chart.OGDisplayProperties[0];
                        }
                        break;
                    case 4://all the properties to be copied, both legend and x, y  axis
                        // Replaces the entry with a full copy, whose Parent must then be set to
                        // the chart, as for the newly created entry above.
                        chart.OGDisplayProperties[0] = CopyCompleteProperty((OuputGraphDisplayProperties)toBeCopied);
                        chart.OGDisplayProperties[0].Parent = chart;
                        break;
                    default:
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds an independent copy: legendPosition is assigned, and both axis lists are rebuilt
        /// from clones whose Parent points at the copy rather than the source.
        /// </summary>
        private OuputGraphDisplayProperties CopyCompleteProperty(OuputGraphDisplayProperties source)
        {
            OuputGraphDisplayProperties copyOfSource = new OuputGraphDisplayProperties();
            copyOfSource.legendPosition = source.legendPosition;
            copyOfSource.XAxis = copyAxis(source.XAxis);
            copyOfSource.YAxis = copyAxis(source.YAxis);
            foreach (Axis xAxis in copyOfSource.XAxis)
            {
                xAxis.Parent = copyOfSource;
            }
            foreach (Axis yAxis in copyOfSource.YAxis)
            {
                yAxis.Parent = copyOfSource;
            }
            return copyOfSource;
        }
       

        /// <summary>
        /// Clones each axis in source order into a new collection; an empty source yields an empty
        /// collection.
        /// </summary>
        private ObservableCollection<Axis> copyAxis(ObservableCollection<Axis> sourceAxis)
        {
            ObservableCollection<Axis> newAxis = new ObservableCollection<Axis>();
            Axis a;
            foreach (Axis axis in sourceAxis)
            {
                a = (Axis)axis.Clone();
                newAxis.Add(a);
            }
            return newAxis;
        }
    }
}
