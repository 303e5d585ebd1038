using System.Windows.Input;

namespace RALNOZA.PritaLio
{
    /// <summary>
    /// Routed Commands defined in PritaLio
    /// </summary>
    public class CustomRoutedCommands
    {
        /// <summary>
        /// Run Data Miner command
        /// </summary>
        public static RoutedCommand RunDataMinerCommand = new RoutedCommand("RunDataMinerCommand", typeof(MainWindow), new InputGestureCollection() { new KeyGesture(Key.F5) });

        /// <summary>
        /// Run Selected Data Miner command
        /// </summary>
        public static RoutedCommand RunSelectedDataMinerCommand = new RoutedCommand("RunSelectedDataMinerCommand", typeof(MainWindow), null);

        /// <summary>
        /// Open Plugin Settings command
        /// </summary>
        public static RoutedCommand OpenPluginSettingsCommand = new RoutedCommand("OpenPluginSettingsCommand", typeof(MainWindow), null);

        /// <summary>
        /// Close Plugin Settings command
        /// </summary>
        public static RoutedCommand ClosePluginSettingsCommand = new RoutedCommand("ClosePluginSettingsCommand", typeof(MainWindow), null);

        /// <summary>
        /// New Plugin Settings command
        /// </summary>
        public static RoutedCommand NewPluginSettingsCommand = new RoutedCommand("NewPluginSettingsCommand", typeof(MainWindow), null);

        /// <summary>
        /// Save Plugin Settings command
        /// </summary>
        public static RoutedCommand SavePluginSettingsCommand = new RoutedCommand("SavePluginSettingsCommand", typeof(MainWindow), null);

        /// <summary>
        /// Save As Plugin Settings command
        /// </summary>
        public static RoutedCommand SaveAsPluginSettingsCommand = new RoutedCommand("SaveAsPluginSettingsCommand", typeof(MainWindow), null);

        /// <summary>
        /// Reset Plugin Settings command
        /// </summary>
        public static RoutedCommand ResetPluginSettingsCommand = new RoutedCommand("ResetPluginSettingsCommand", typeof(MainWindow), null);
        
        /// <summary>
        /// Close Output Tab comamnd
        /// </summary>
        public static RoutedCommand CloseOutputTabCommand = new RoutedCommand("CloseOutputTabCommand", typeof(MainWindow), null);

        /// <summary>
        /// Change Database command
        /// </summary>
        public static RoutedCommand ChangeDatabaseCommand = new RoutedCommand("ChangeDatabaseCommand", typeof(MainWindow), null);
    }
}
