/*
 * Declares the routed commands of the format descriptor editor as static fields, each owned by the
 * FormatDescriptorEditor type. Handlers are attached elsewhere through command bindings on these
 * shared instances. A command does nothing until an element on its routing path binds it.
 */
#region Using Statements

using System.Windows.Input;

#endregion Using Statements

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    /// <summary>
    /// Instances carry no state; every command is a static field created once, when the class is
    /// first used.
    /// </summary>
    public class CustomCommands
    {
        public CustomCommands()
        {
        }

        /// <summary>
        /// Commands are matched by object, not by name string, so bindings must reference these
        /// fields; this first group opens, saves, edits and closes descriptors and runs DataMiner.
        /// </summary>
        public static RoutedCommand NewFormatDescriptorCommand = new RoutedCommand("NewFormatDescriptorCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand OpenFormatDescriptorCommand = new RoutedCommand("OpenFormatDescriptorCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand SaveFormatDescriptorCommand = new RoutedCommand("SaveFormatDescriptorCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand SaveAsFormatDescriptorCommand = new RoutedCommand("SaveAsFormatDescriptorCommand", typeof(FormatDescriptorEditor));
        /// <summary>
        /// F5 is attached as an input gesture, so pressing it inside an element with a binding for
        /// this command invokes it.
        /// </summary>
        public static RoutedCommand RunDataMinerCommand = new RoutedCommand("RunDataMinerCommand", typeof(FormatDescriptorEditor), new InputGestureCollection() { new KeyGesture(Key.F5) });
        public static RoutedCommand RunSelectedDataMinerCommand = new RoutedCommand("RunSelectedDataMinerCommand", typeof(FormatDescriptorEditor));
        /// <summary>
        /// Ctrl+W is the close gesture; apart from F5 above, no other command here has a key
        /// gesture, so they are invoked from controls.
        /// </summary>
        public static RoutedCommand CloseFormatDescriptorCommand = new RoutedCommand("CloseFormatDescriptorCommand", typeof(FormatDescriptorEditor), new InputGestureCollection() { new KeyGesture(Key.W, ModifierKeys.Control) });

        /// <summary>
        /// Select and unselect pairs for descriptor items and for PPT items.
        /// </summary>
        public static RoutedCommand SelectAllDescriptorItems = new RoutedCommand("SelectAllDescriptorItems", typeof(FormatDescriptorEditor));
        public static RoutedCommand UnselectAllDescriptorItems = new RoutedCommand("UnselectAllDescriptorItems", typeof(FormatDescriptorEditor));
        public static RoutedCommand SelectAllPPTItems = new RoutedCommand("SelectAllPPTItems", typeof(FormatDescriptorEditor));
        public static RoutedCommand UnselectAllPPTItems = new RoutedCommand("UnselectAllPPTItems", typeof(FormatDescriptorEditor));
        public static RoutedCommand EditFormatDescriptorCommand = new RoutedCommand("EditFormatDescriptorCommand", typeof(FormatDescriptorEditor));

        /// <summary>
        /// Sheet-level commands for adding, deleting, copying and pasting sheets.
        /// </summary>
        public static RoutedCommand AddSheetCommand = new RoutedCommand("AddSheetCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand DeleteAllSheetsCommand = new RoutedCommand("DeleteAllSheetsCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand DeleteSheetCommand = new RoutedCommand("DeleteSheetCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand CopySheetCommand = new RoutedCommand("CopySheetCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand PasteSheetCommand = new RoutedCommand("PasteSheetCommand", typeof(FormatDescriptorEditor));

        /// <summary>
        /// Commands for adding and removing charts and summaries, expanding and collapsing views,
        /// and managing PPT groups and global parameters.
        /// </summary>
        public static RoutedCommand AddSummaryTableCommand = new RoutedCommand("AddSummaryTableCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand AddLineChartCommand = new RoutedCommand("AddLineChartCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand AddHistogramChartCommand = new RoutedCommand("AddHistogramChartCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand AddScatteredChartCommand = new RoutedCommand("AddScatteredChartCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand DeleteLineChartCommand = new RoutedCommand("DeleteLineChartCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand ExpandAllCommand = new RoutedCommand("ExpandAllCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand CollapseAllCommand = new RoutedCommand("CollapseAllCommand", typeof(FormatDescriptorEditor));
        /// <summary>
        /// Created with the name strings ExpandAllCommand and CollapseAllCommand, the same as the
        /// two fields above; they are still separate command objects, so a binding for one pair
        /// does not handle the other.
        /// </summary>
        public static RoutedCommand ExpandAllDataCommand = new RoutedCommand("ExpandAllCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand CollapseAllDataCommand = new RoutedCommand("CollapseAllCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand ApplyPPTOptionsCommand = new RoutedCommand("ApplyPPTOptionsCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand ExpandSheetItemsCommand = new RoutedCommand("ExpandSheetItemsCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand CollapseSheetItemsCommand = new RoutedCommand("CollapseSheetItemsCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand DeleteHistogramChartCommand = new RoutedCommand("DeleteHistogramChartCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand DeleteCondensedSummaryCommand = new RoutedCommand("DeleteCondensedSummaryCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand EditDisplayProperties = new RoutedCommand("EditDisplayProperties", typeof(FormatDescriptorEditor));
        public static RoutedCommand DeleteScatteredChartCommand = new RoutedCommand("DeleteScatteredChartCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand RemoveSelectedSheetsAndChartsCommand = new RoutedCommand("RemoveSelectedSheetsAndChartsCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand RemoveSelectedChartsCommand = new RoutedCommand("RemoveSelectedChartsCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand CloseOutputTabCommand = new RoutedCommand("CloseOutputTabCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand AddPPTGroupCommand = new RoutedCommand("AddPPTGroupCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand AddGlobalParameterCommand = new RoutedCommand("AddGlobalParameterCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand RemovePPTGroupCommand = new RoutedCommand("RemovePPTGroupCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand RemoveGlobalParameterCommand = new RoutedCommand("RemoveGlobalParameterCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand UpdateNamesCommand = new RoutedCommand("UpdateNamesCommand", typeof(FormatDescriptorEditor));
        public static RoutedCommand ShowHelpCommand = new RoutedCommand("ShowHelpCommand", typeof(FormatDescriptorEditor));
        /// <summary>
        /// Like the rest, this has only a name and owner type; what it does comes entirely from the
        /// CommandBinding that handles it.
        /// </summary>
        public static RoutedCommand UseCurrentEditedFormatDescriptorCommand = new RoutedCommand("UseCurrentEditedFormatDescriptorCommand", typeof(FormatDescriptorEditor));
    }
}
