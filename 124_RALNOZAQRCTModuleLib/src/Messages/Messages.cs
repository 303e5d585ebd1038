/*
 * Holds string keys for UI messages, grouped by the area they address, plus a TargetChanged
 * message that carries the selected target. The keys are plain strings, so receivers match them by
 * value, and two constants with equal text cannot be told apart.
 */
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.ModuleLib.Messages
{
    /// <summary>
    /// Keys for adding entries to the activity view, one for each source: QRCT, QRCT errors, QMSL
    /// and F3.
    /// </summary>
    public class ActivityMessages
    {
        public const string ADD_QRCT_MESSAGE = "ADD_QRCT_MESSAGE";
        public const string ADD_QRCT_ERROR_MESSAGE = "ADD_QRCT_ERROR_MESSAGE";
        public const string ADD_QMSL_MESSAGE = "ADD_QMSL_MESSAGE";
        public const string ADD_F3_MESSAGE = "ADD_F3_MESSAGE";
    }
    /// <summary>
    /// Keys for the command area.
    /// </summary>
    public class CommandMessages
    {
        public const string SHOW_COMMAND = "SHOW_COMMAND";
        /// <summary>
        /// The value "TOGGLE_MACRO" differs from the constant's name, so match against the constant
        /// rather than a typed string.
        /// </summary>
        public const string TOGGLE_MACRO_CONTROL = "TOGGLE_MACRO";
    }
    /// <summary>
    /// Key for showing the logs view.
    /// </summary>
    public class LogsMessages
    {
        public const string SHOW_LOGS = "SHOW_LOGS";
    }
    /// <summary>
    /// Keys for the main window. Each window (command, log, RF config, activity) has its own open,
    /// close and toggle key.
    /// </summary>
    public class MasterMessages
    {
        /// <summary>
        /// The "MASTER_" prefix keeps this distinct from NavigationMessages.CONTROL_STATE, whose
        /// value is "NAVIGATION_CONTROL_STATE".
        /// </summary>
        public const string CONTROL_STATE = "MASTER_CONTROL_STATE";
        public const string OPEN_COMMAND_WINDOW = "OPEN_COMMAND_WINDOW";
        /// <summary>
        /// The constant name has no underscore between COMMAND and WINDOW, but its value does.
        /// </summary>
        public const string CLOSE_COMMANDWINDOW = "CLOSE_COMMAND_WINDOW";
        public const string TOGGLE_COMMAND_WINDOW = "TOGGLE_COMMAND_WINDOW";
        public const string OPEN_LOG_WINDOW = "OPEN_LOG_WINDOW";
        public const string CLOSE_LOG_WINDOW = "CLOSE_LOG_WINDOW";
        public const string TOGGLE_LOG_WINDOW = "TOGGLE_LOG_WINDOW";
        public const string OPEN_RFCONFIG_WINDOW = "OPEN_RFCONFIG_WINDOW";
        public const string CLOSE_RFCONFIG_WINDOW = "CLOSE_RFCONFIG_WINDOW";
        public const string TOGGLE_RFCONFIG_WINDOW = "TOGGLE_RFCONFIG_WINDOW";
        public const string OPEN_ACTIVITY_WINDOW = "OPEN_ACTIVITY_WINDOW";
        public const string CLOSE_ACTIVITY_WINDOW = "CLOSE_ACTIVITY_WINDOW";
        public const string TOGGLE_ACTIVITY_WINDOW = "TOGGLE_ACTIVITY_WINDOW";
    }
    
    /// <summary>
    /// A typed message, unlike the string keys above. If it is published through MessageBus, it
    /// reaches ISubscriber&lt;TargetChanged&gt; subscribers.
    /// </summary>
    public class TargetChanged
    {
        /// <summary>
        /// The target may be null.
        /// </summary>
        public TargetChanged(ApplicationConstants.QRCTTargetType? target)
        {
            CurrentTarget = target;
        }
        public ApplicationConstants.QRCTTargetType? CurrentTarget { get; private set; }
    }
    /// <summary>
    /// Keys for the navigation, selection and platform configuration panels, plus main window
    /// lifecycle notices.
    /// </summary>
    public class NavigationMessages
    {
        public const string OPEN_NAVIGATION_PANEL = "OPEN_NAVIGATION_PANEL";
        public const string CLOSE_NAVIGATION_PANEL = "CLOSE_NAVIGATION_PANEL";

        /// <summary>
        /// These two values are the same text as ToolbarMessages.MAIN_WINDOW_CLOSED and
        /// MAIN_WINDOW_LAUNCHED, so a receiver cannot tell the two classes apart by value.
        /// </summary>
        public const string MAIN_WINDOW_CLOSED = "MAIN_WINDOW_CLOSED";
        public const string MAIN_WINDOW_LAUNCHED = "MAIN_WINDOW_LAUNCHED";
        public const string CONTROL_STATE = "NAVIGATION_CONTROL_STATE";
        public const string TOGGLE_NAVIGATION_PANEL = "TOGGLE_NAVIGATION_PANEL";

        public const string OPEN_SELECTION_PANEL = "OPEN_SELECTION_PANEL";
        public const string CLOSE_SELECTION_PANEL = "CLOSE_SELECTION_PANEL";

        public const string TOGGLE_SELECTION_CONTROL_EXPANDER = "TOGGLE_SELECTION_CONTROL_EXPANDER";
        /// <summary>
        /// Asks the selection panel to fill its categories for the current target.
        /// </summary>
        public const string SELECTION_POPULATE_CATEGORIES_FOR_TARGET = "SELECTION_POPULATE_CATEGORIES_FOR_TARGET";

        public const string OPEN_PLATFORM_CONFIGURATION_PANEL = "OPEN_PLATFORM_CONFIGURATION_PANEL";
        public const string CLOSE_PLATFORM_CONFIGURATION_PANEL = "CLOSE_PLATFORM_CONFIGURATION_PANEL";
        public const string TOGGLE_PLATFORM_CONFIGURATION_CONTENT = "TOGGLE_PLATFORM_CONFIGURATION_CONTENT";
        public const string PLATFORM_CONFIGURATION_POPULATE_FILE_ITEM = "PLATFORM_CONFIGURATION_POPULATE_FILE_ITEM";
        /// <summary>
        /// The first key closes all RF config tabs; the next closes only the standard ones.
        /// </summary>
        public const string CLOSE_ALL_RFCONFIG_TABS = "CLOSE_ALL_RFCONFIG_TABS";
        public const string CLOSE_STANDARD_RFCONFIG_TABS = "CLOSE_STANDARD_RFCONFIG_TABS";

    }
    /// <summary>
    /// Keys for status bar entries, grouped by technology prefix. MSMMDM and APQ each have six
    /// keys. QDL has four, with no status polling or operating mode keys. Each UDT group (WIGIG,
    /// BT, WLAN) has four: connect status, software version, resource id and connect method.
    /// </summary>
    public class StatusMessages
    {
        /// <summary>
        /// Chooses which technology's status bar is shown.
        /// </summary>
        public const string SHOW_STATUSBAR_FOR_TECHNOLOGY = "SHOW_STATUSBAR_FOR_TECHNOLOGY";
        
        //MSM MDM Messages
        public const string MSMMDM_ADD_COM_STATUS = "MSMMDM_ADD_COM_STATUS";
        /// <summary>
        /// The keys in each group feed one status field of that group's bar.
        /// </summary>
        public const string MSMMDM_ADD_SW_BUILD = "MSMMDM_ADD_SW_BUILD";
        public const string MSMMDM_ADD_QMSL_LIBRARY_MODE = "MSMMDM_ADD_QMSL_LIBRARY_MODE";
        public const string MSMMDM_ADD_STATUS_POLLING = "MSMMDM_ADD_STATUS_POLLING";
        public const string MSMMDM_ADD_PHONE_OPERATING_MODE = "MSMMDM_ADD_PHONE_OPERATING_MODE";
        public const string MSMMDM_ADD_PHONE_CONNECTED = "MSMMDM_ADD_PHONE_CONNECTED";


        //APQ Messages
        public const string APQ_ADD_COM_STATUS = "APQ_ADD_COM_STATUS";
        public const string APQ_ADD_SW_BUILD = "APQ_ADD_SW_BUILD";
        public const string APQ_ADD_QMSL_LIBRARY_MODE = "APQ_ADD_QMSL_LIBRARY_MODE";
        public const string APQ_ADD_STATUS_POLLING = "APQ_ADD_STATUS_POLLING";
        public const string APQ_ADD_PHONE_OPERATING_MODE = "APQ_ADD_PHONE_OPERATING_MODE";
        public const string APQ_ADD_PHONE_CONNECTED = "APQ_ADD_PHONE_CONNECTED";

        //QDL Messages
        public const string QDL_ADD_COM_STATUS = "QDL_ADD_COM_STATUS";
        public const string QDL_ADD_SW_BUILD = "QDL_ADD_SW_BUILD";
        public const string QDL_ADD_QMSL_LIBRARY_MODE = "QDL_ADD_QMSL_LIBRARY_MODE";
        public const string QDL_ADD_PHONE_CONNECTED = "QDL_ADD_PHONE_CONNECTED";

        //UDT WIGIG messages
        public const string UDT_WIGIG_CONNECT_STATUS = "UDT_WIGIG_CONNECT_STATUS";
        public const string UDT_WIGIG_ADD_SWVERSION = "UDT_WIGIG_ADD_SWVERSION";
        public const string UDT_WIGIG_ADD_RESOURCEID = "UDT_WIGIG_ADD_RESOURCEID";
        public const string UDT_WIGIG_ADD_CONNECT_METHOD = "UDT_WIGIG_ADD_CONNECT_METHOD";

        //UDT Bluetooth Messages
        public const string UDT_BT_CONNECT_STATUS = "UDT_BT_CONNECT_STATUS";
        public const string UDT_BT_ADD_SWVERSION = "UDT_BT_ADD_SWVERSION";
        public const string UDT_BT_ADD_RESOURCEID = "UDT_BT_ADD_RESOURCEID";
        public const string UDT_BT_ADD_CONNECT_METHOD = "UDT_BT_ADD_CONNECT_METHOD";

        //UDT WLAN messages
        public const string UDT_WLAN_CONNECT_STATUS = "UDT_WLAN_CONNECT_STATUS";
        public const string UDT_WLAN_ADD_SWVERSION = "UDT_WLAN_ADD_SWVERSION";
        public const string UDT_WLAN_ADD_RESOURCEID = "UDT_WLAN_ADD_RESOURCEID";
        public const string UDT_WLAN_ADD_CONNECT_METHOD = "UDT_WLAN_ADD_CONNECT_METHOD";
    }

    /// <summary>
    /// Keys for the toolbar: filling the target list, choosing the connection icon, and main window
    /// lifecycle.
    /// </summary>
    public class ToolbarMessages
    {
        public const string POPULATE_TARGETS = "POPULATE_TARGETS";
        public const string SHOW_TARGET_CONNECTED_ICON = "SHOW_TARGET_CONNECTED_ICON";
        public const string SHOW_TARGET_DISCONNECTED_ICON = "SHOW_TARGET_DISCONNECTED_ICON";
        /// <summary>
        /// The third icon key hides the connection icon altogether.
        /// </summary>
        public const string DO_NOT_SHOW_CONNECTION_ICON = "DO_NOT_SHOW_CONNECTION_ICON";

        public const string MAIN_WINDOW_CLOSED = "MAIN_WINDOW_CLOSED";
        public const string MAIN_WINDOW_LAUNCHED = "MAIN_WINDOW_LAUNCHED";
        /// <summary>
        /// Hides the navigation launcher.
        /// </summary>
        public const string HIDE_NAVIGATION_LAUNCHER = "HIDE_NAVIGATION_LAUNCHER";
    }
}
