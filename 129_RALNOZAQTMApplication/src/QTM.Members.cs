using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using RALNOZA.QsprShared.Config;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMSecurity;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The main window's members that its other files use and no file declares: the fields behind
    /// its static properties, the menu keys of the help tutorials and their files, its constructor and
    /// the handlers InitializeComponent attaches to the form.
    /// </summary>
    public partial class QTM
    {
        // The mini QSPR window; none unless QSPR runs in mini mode.
        private MiniQTM miniQTM;

        // Keys (and captions) of the Help > Tutorials menu items; each tutorial is a file in the help folder.
        private const string CHARTING_KEY = "Charting";
        private const string CTS_DVT_TREE_KEY = "CTS DVT Tree to QSPR Tree Converter";
        private const string LOOPING_KEY = "Looping";
        private const string PARAMETER_KEY = "Parameter Setting";
        private const string TESTER_CONFIGURATION_KEY = "Tester Configuration";
        private const string TEST_RESULTS_KEY = "Test Results";
        private const string IMPORTING_LINKING_KEY = "Importing/Linking";
        private const string PROPERTIES_KEY = "Properties";
        private const string ADDING_SCRIPTS_KEY = "Adding Scripts";
        private const string ADDING_REMOTE_TARGET_KEY = "Adding Remote Target";
        private const string CHARTING_FILENAME_KEY = "Charting.htm";
        private const string CTS_DVT_TREE_FILENAME_KEY = "CTSDVTTreeConverter.htm";
        private const string LOOPING_FILENAME_KEY = "Looping.htm";
        private const string PARAMETER_FILENAME_KEY = "ParameterSetting.htm";
        private const string TESTER_CONFIGURATION_FILENAME_KEY = "TesterConfiguration.htm";
        private const string TEST_RESULTS_FILENAME_KEY = "TestResults.htm";
        private const string IMPORTING_LINKING_FILENAME_KEY = "ImportingLinking.htm";
        private const string PROPERTIES_FILENAME_KEY = "Properties.htm";
        private const string ADDING_SCRIPT_FILENAME_KEY = "AddingScripts.htm";
        private const string ADDING_REMOTE_TARGET_FILENAME_KEY = "AddingRemoteTarget.htm";
        // Menu keys of the logging commands (MenuMessage).
        private const string ENABLE_ALL_LOGGING = "Enable All Logging";
        private const string DISABLE_ALL_LOGGING = "Disable All Logging";
        /// <summary>The result plug-in that writes a registered tree's data to the database.</summary>
        private const string XMLDB_PLUGIN = "XmlForDB";
        /// <summary>Width and height of the logout button drawn on the dock pane caption.</summary>
        private const int LOGOUT_IMAGE = 16;

        private static QTMStatusBar statusBar;
        private static Form window;
        private static Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private static ImageList imageListMenu1;
        public static TestTreeWindow STestTreeWindowCollection;
        public static TestResultsColl STestResultsCollection;

        // The plug-in types each window collection has created, by type name.
        private Hashtable instantiatedTTDPluginTypes = new Hashtable();
        private Hashtable instantiatedParamPluginTypes = new Hashtable();
        private Hashtable instantiatedTestResultPluginTypes = new Hashtable();
        private Hashtable instantiatedDebugWindowPlugInTypes = new Hashtable();
        private Hashtable instantiatedUserWindowPluginTypes = new Hashtable();
        private Hashtable instantiatedTestCasesPluginTypes = new Hashtable();

        private bool checkState;
        private DockableControlPane activePane;
        private readonly bool hideWindow;

        /// <summary>What the test DLLs write through the .NET kernel's DebugMessage goes to the main window.</summary>
        static QTM()
        {
            DebugMessage.OnTextOut += (name, text, level) => ((QTM)window).OnTextOut(name, text, level, false);
            DebugMessage.OnPrintDebug += (name, options, values) => ((QTM)window).OnPrintDebugMsg(name, options, values);
            DebugMessage.OnTpl2WindowMsg += (name, command, info) => ((QTM)window).OnTPL2WindowMsg(name, command, info);
            DebugMessage.OnHTMLWindowMsg += (name, command, text) => ((QTM)window).OnHTMLWindowMsg(name, command, text);
            DebugMessage.OnGenericMsg += (type, data, types, names) => ((QTM)window).OnGenericMsg(type, data, types, names);
            DebugMessage.OnGenericParamMsg += (type, id, name, value, units, lower, upper, types, names) => ((QTM)window).OnGenericParamMsg(type, id, name, value, units, lower, upper, types, names);
            DebugMessage.OnCustomMsg += (data, types, names) => ((QTM)window).OnCustomMsg(data, types, names);
        }

        public QTM(bool hideWindow)
        {
            this.hideWindow = hideWindow;
            InitializeComponent();
            window = this;
            // The tests, the scheduler and the registry send their messages to the main window.
            BaseTest.msgDelegate = OnTestMessages;
            Scheduler.SetMessageDelegate(OnTestMessages);
            Registry.QTMRegistry.QTMMessageDelegate = OnTestMessages;
            statusBar = new QTMStatusBar(ultraStatusBar1, this);
            ultraToolbarsManager1 = ultraToolbarsManager;
            imageListMenu1 = imageListMenu;
            STestTreeWindowCollection = TestTreeWindowCollection;
            STestResultsCollection = TestResultsCollection;
            // The tools follow the user's access level, from the level QTM starts with (Operator until a login).
            QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);
            QSecurity_UserAccessLevelChanged(this, new UserAccessLevelChangedEventArgs(QSecurity.UserAccessLevel));
        }

        /// <summary>The parsed command line (StartApp.Main sets it before the window runs).</summary>
        public static QTMArguments QArguments
        {
            get { return qArguments; }
            set { qArguments = value; }
        }

        /// <summary>The file name of the open test tree.</summary>
        public static string CurrentTreeName
        {
            get { return currentTreeName; }
            set { currentTreeName = value; }
        }

        private void QTM_HandleCreated(object sender, EventArgs e)
        {
            window = this;
        }

        private void QTM_Load(object sender, EventArgs e)
        {
            SetSecurity();
            LoadWorkspaceConfiguration();
            if (hideWindow)
                HideWindow();
            else if (WConfig.MinimizeAtStartup)
                WindowState = FormWindowState.Minimized;
        }

        private void QTM_Closing(object sender, CancelEventArgs e)
        {
            SaveSettings();
        }

        private void ultraStatusBar1_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            toolTip1.Active = false;
        }

        /// <summary>
        /// Writes the main window's place, size and state (WindowSettings.config in the
        /// configuration folder) beside the docking layout saved with it.
        /// </summary>
        private void StoreAppWindowSettings()
        {
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.ConfigDirectory, "WindowSettings.config"));
            File.WriteAllText(file, string.Format("{0},{1},{2},{3},{4}", bounds.Left, bounds.Top, bounds.Width, bounds.Height, WindowState));
        }

        /// <summary>
        /// Shortens the recent-file list, and its menu, to the workspace's RecentFileListSize (the
        /// Options dialog calls it after changing the size).
        /// </summary>
        public void UpdateRecentFile()
        {
            ArrayList list = WConfig.RecentFileList;
            while (list.Count > WConfig.RecentFileListSize && list.Count > 0)
            {
                DeleteMenuItem((string)list[list.Count - 1]);
                list.RemoveAt(list.Count - 1);
            }
        }
}
}
