/*
 * Hosts the test tree view together with a set of plugins and acts as the switchboard between
 * them, the automation handler and the parent window. Menu commands go to the tree view first and
 * reach the plugins only when the tree view reports success, so both sides stay on the same tree
 * file. Plugin callbacks are sorted by category: menu keys are raised to the container, and
 * message keys are handled as registration steps or passed to the automation handler on the UI
 * thread. Opening, creating, saving, registering and closing trees ask the user about unsaved
 * changes, gated by the current security level. Tester configuration entries from the plugins are
 * merged into one list, and the first entry for each name wins.
 */
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using RALNOZA.QTMInterface;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.QTMApplication.Automation;
using System.Diagnostics;
using RALNOZA.QTMApplication.Plugin.Common;
using System.IO;
using RALNOZA.QTMApplication.Plugin.Interface;
using RALNOZA.QTMSecurity;
using QsprMiscShared.Utilities;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Interaction logic for WPFTestTreeWindowColl.xaml
    /// </summary>
    public partial class WPFTestTreeWindowColl : UserControl , INotifyPropertyChanged
    {
        #region Fields

        public delegate void HandleGenericMessageDelegate(string messageType, GenericTestData data, string pluginNames);
        /// <summary>
        /// Set in the Loaded handler to HandleGenericMsg, so it stays null until the control has
        /// loaded.
        /// </summary>
        private HandleGenericMessageDelegate genericMsgDel;
        public delegate void HandleGenericParamMessageDelegate(string messageType, string id, string name, string value,string units, string lowerLimit, string upperLimit, string pluginNames);
        private HandleGenericParamMessageDelegate genericParamMsgDel;
        public delegate void HandleCustomMessageDelegate(object customData, string pluginNames);
        private HandleCustomMessageDelegate customMsgDel;

        public delegate void OnUpdateWindowBG(System.Drawing.Color bgColor);
        /// <summary>
        /// Public callback that UpdateWindowBgColor invokes when the automation handler asks for a
        /// new background colour; while it is null, such requests are dropped.
        /// </summary>
        public OnUpdateWindowBG UpdateWindowBG = null;

        /// <summary>
        /// Tabs added through AddTabItem, keyed by their header text. The layout menu commands fall
        /// back to the first entry here when no tab is selected.
        /// </summary>
        private Dictionary<string, TabItem> pluginTitleTabItemDictionary = new Dictionary<string, TabItem>();
        /// <summary>
        /// The loaded plugins. Every broadcast in this control walks its values. The
        /// AllPluginConfigInfo setter looks entries up by a config's PlugInName, and
        /// ProcessPluginMessage by the caption it parses out of a menu key.
        /// </summary>
        private Dictionary<string, TTDPlugIn> TTDPlugInsCollDictionary = 
            new Dictionary<string, TTDPlugIn>();
        /// <summary>
        /// One messenger per plugin. OnMsg indexes this map with each plugin from the dictionary,
        /// so every plugin there needs an entry, otherwise the indexer throws and the remaining
        /// plugins get no messages.
        /// </summary>
        private Dictionary<TTDPlugIn, PluginMessenger> messengersByPlugin = 
            new Dictionary<TTDPlugIn, PluginMessenger>();
        /// <summary>
        /// Last workspace configuration received through OnConfigInfo. It starts as a new empty
        /// instance, and the Loaded handler pushes it to the tree view again.
        /// </summary>
        private WSpaceConfig wsc = new WSpaceConfig();

        private Automation.AutomationHandler automationHandler;

        #endregion

        #region Properties
        /// <summary>
        /// Builds a new Hashtable from the dictionary on every read. Callers therefore iterate a
        /// snapshot, and changes to the returned table never reach the plugin store. Each separate
        /// read, such as ContainsKey followed by the indexer, builds its own copy.
        /// </summary>
        public System.Collections.Hashtable TTDPlugInsColl
        {
            get
            {
                return new System.Collections.Hashtable(TTDPlugInsCollDictionary);
            }
        }


        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifies bound listeners with the given property name; does nothing when no one has
        /// subscribed.
        /// </summary>
        protected void RaiseOnPropertyChangedEvent(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Fire the PropertyChanged event passing it a single parameter representing the name of the changed property.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool registrationPluginLoaded = false;
        /// <summary>
        /// Raises PropertyChanged only when the value actually changes, so setting the same value
        /// twice sends one notification.
        /// </summary>
        public bool RegistrationPluginLoaded
        {
            get { return registrationPluginLoaded; }
            set
            {
                if (value != registrationPluginLoaded)
                {
                    registrationPluginLoaded = value;
                    RaiseOnPropertyChangedEvent("RegistrationPluginLoaded");
                }
            }
        }

        private bool treeInFocus = false;
        /// <summary>
        /// Follows the tree view's focus through TreeFocusChanged; like RegistrationPluginLoaded,
        /// it notifies only on a real change.
        /// </summary>
        public bool TreeInFocus
        {
            get { return treeInFocus; }
            set
            {
                if (value != treeInFocus)
                {
                    treeInFocus = value;
                    RaiseOnPropertyChangedEvent("TreeInFocus");
                }
            }
        }

        #endregion

        /// <summary>
        /// Signature of OnTTDPluginMenu, which carries plugin and automation menu keys up to the
        /// hosting container.
        /// </summary>
        public delegate void TTDPluginMenuDelegate(object sender, PluginMenuEventsArgs e);
        [Category("Plugins")]
        [Description("Will redirect menu messages to the parent container.")]
        public event TTDPluginMenuDelegate OnTTDPluginMenu;

        /// <summary>
        /// Read and written by the automation handler through GetCloseHidesUI and SetCloseHidesUI.
        /// OnTTDPluginHandler clears it when a plugin sends the Exit menu key.
        /// </summary>
        internal bool CloseHidesUI;
        /// <summary>
        /// Static, so it always points at the tree view of the most recently constructed instance.
        /// GetTesterConfiguration, OpenFileMenu, HandleRegistrationMessage and UpdateDLLVersions
        /// read the tree through it instead of through this instance's own tree view.
        /// </summary>
        public static TTDWpfTreeView TTDView;

        /// <summary>
        /// Passes straight through to the tree view's dirty flag, which the save prompts in
        /// OpenFile, OnNewXMLTree and Closing test.
        /// </summary>
        public bool TreeChanged
        {
            get { return ttdWpfTreeView.TreeChanged; }
            set { ttdWpfTreeView.TreeChanged = value; }
        }

        /// <summary>
        /// Gets or sets one ConfigInfo per plugin. Reading returns the current config of every
        /// plugin in the dictionary's enumeration order.
        /// </summary>
        public ArrayList AllPluginConfigInfo
        {
            set
            {
                // The first list is replaced at once by the incoming value. A null value makes the
                // second loop throw after every plugin has already been reset.
                ArrayList configs = new ArrayList();
                configs = value;

                // Resets every plugin to an empty ConfigInfo carrying only its name, so a plugin
                // with no entry in the incoming list ends up empty instead of keeping its old
                // settings.
                foreach (TTDPlugIn plugIn in TTDPlugInsCollDictionary.Values)
                {
                    ConfigInfo cNew = new ConfigInfo();
                    cNew.PlugInConfigNames = new ArrayList();
                    cNew.PlugInConfigValues = new ArrayList(); ;
                    cNew.PlugInName = plugIn.Name;
                    plugIn.PlugInConfigInfo = cNew;
                }

                // Copies each incoming config onto the plugin named by PlugInName. Names with no
                // matching plugin are ignored, and when two configs share a name the later one
                // wins. For example, configs for "A", "B" and "A" leave plugin A with the third
                // config.
                foreach (ConfigInfo c in configs)
                {
                    string testPlugInName = c.PlugInName;
                    if (TTDPlugInsCollDictionary.ContainsKey(testPlugInName))
                    {
                        TTDPlugIn tp = TTDPlugInsCollDictionary[testPlugInName];
                        if (tp != null)
                        {
                            tp.PlugInConfigInfo = c;
                        }
                    }
                }
            }

            get
            {
                // Collects the current config object of each plugin, in the dictionary's
                // enumeration order.
                ArrayList configs = new ArrayList();
                foreach (TTDPlugIn plugIn in TTDPlugInsCollDictionary.Values)
                {
                    configs.Add(plugIn.PlugInConfigInfo);
                }
                return configs;
            }
        }
        #endregion

        #region Constructors
        public WPFTestTreeWindowColl()
        {
            // The tree view exists only after InitializeComponent, so the static reference, the
            // event hookups and the automation bindings must all come after it.
            InitializeComponent();

            TTDView = ttdWpfTreeView;

            // Linked tree files found by the tree view are routed to OpenLinkedTree, and focus
            // changes to TreeFocusChanged, which sets TreeInFocus.
            ttdWpfTreeView.LinkFileFound += new TTDWpfTreeView.LinkedFileFoundEventHandler(OpenLinkedTree);
            ttdWpfTreeView.OnTestTreeFocusChanged += new TTDWpfTreeView.TestTreeFocusChanged(TreeFocusChanged);

            //Initialize Automation Handler
            InitAutomation();
        }

        public void TreeFocusChanged(bool focused)
        {
            TreeInFocus = focused;
        }

        /// <summary>
        /// Creates the automation handler and binds each of its callbacks. Some go to methods of
        /// this control that add prompts or plugin broadcasts. Others go directly to tree view
        /// methods, so those automation calls never pass through the plugins.
        /// </summary>
        void InitAutomation()
        {
            automationHandler = new AutomationHandler(this);
            automationHandler.NewTree = new AutomationHandler.OnNewTree(OnNewXMLTree);
            automationHandler.OpenFile = new AutomationHandler.OnOpenFile(OpenFile);
            automationHandler.OnPluginMenuCmd = new AutomationHandler.OnPluginMenuCmdHandler(OnAutomationMenuCmd);
            automationHandler.HandleToolsClick = new AutomationHandler.ToolsClickHandler(HandleToolsClick);
            automationHandler.GetTesterConfig = new AutomationHandler.GetTesterConfigHandler(GetTesterConfiguration);
            automationHandler.GetCloseHidesUI = new AutomationHandler.OnGetCloseHidesUI(GetCloseHidesUI);
            automationHandler.SetCloseHidesUI = new AutomationHandler.OnSetCloseHidesUI(SetCloseHidesUI);
            automationHandler.SaveFile = new AutomationHandler.OnSaveFile(ttdWpfTreeView.SaveFile);
            automationHandler.SaveAsFile = new AutomationHandler.OnSaveAsFile(ttdWpfTreeView.SaveAsFile);
            automationHandler.AddFolder = new AutomationHandler.OnAddFolder(ttdWpfTreeView.AddFolder);
            // The delegate is bound to the TestTreeEditor instance that exists now. If the tree
            // view later replaces its editor, this callback still calls the old one.
            automationHandler.EndTestNameEdit = new AutomationHandler.OnEndTestNameEdit(ttdWpfTreeView.TestTreeEditor.EndTestNameEdit);
            automationHandler.DeleteNode = new AutomationHandler.OnDeleteNode(ttdWpfTreeView.DeleteNode);
            automationHandler.ImportTestTree = new AutomationHandler.OnImportTestTree(ttdWpfTreeView.ImportTestTree);
            automationHandler.UpdateWindowBG = new AutomationHandler.OnUpdateWindowBG(UpdateWindowBgColor);
            automationHandler.AddContainer = new AutomationHandler.OnAddContainer(ttdWpfTreeView.AddContainer);
            automationHandler.AddTest = new AutomationHandler.OnAddTest(ttdWpfTreeView.AddTest);
            automationHandler.AddScriptParam = new AutomationHandler.OnAddScriptParam(ttdWpfTreeView.AddScriptParameter);
            automationHandler.EnableLoopRow = new AutomationHandler.OnEnableLoopRow(ttdWpfTreeView.EnableLoopRow);
            automationHandler.EnableParamDataLogging = new AutomationHandler.OnEnableDataLogging(ttdWpfTreeView.EnableDataLogging);
            automationHandler.GetLoopValues = new AutomationHandler.OnGetLoopValues(ttdWpfTreeView.GetLoopValues);
            automationHandler.ResetTestTree = new AutomationHandler.OnResetTestTree(ttdWpfTreeView.ResetTestTree);
            automationHandler.RegisterTree = new AutomationHandler.OnRegisterTree(RegisterTree);
            automationHandler.RunTest = new AutomationHandler.OnRunTest(ttdWpfTreeView.RunTest);
            automationHandler.RenameNode = new AutomationHandler.OnRenameNode(ttdWpfTreeView.RenameNode);
            automationHandler.SetTestParamLimits = new AutomationHandler.OnSetTestParamLimits(ttdWpfTreeView.SetTestParamLimits);
            automationHandler.SetTreeChanged = new AutomationHandler.OnSetTreeChanged(OnSetTreeChanged);
            automationHandler.SyncTest = new AutomationHandler.OnSyncTest(ttdWpfTreeView.SyncTest);
            automationHandler.CopyTest = new AutomationHandler.OnCopyTest(ttdWpfTreeView.CopyTest);
            automationHandler.ExportNodeToTextFile = new AutomationHandler.OnExportNodeToTextFile(ttdWpfTreeView.ExportNodeToTextFile);
        }

        /// <summary>
        /// Sets both the tree view's dirty flag and its data-collection change flag to the same
        /// value. Called with no argument, it marks the tree as changed.
        /// </summary>
        void OnSetTreeChanged(bool changed = true)
        {
            this.TreeChanged = changed;
            ttdWpfTreeView.TreeChangedDataCollection = changed;
        }

        /// <summary>
        /// Automation entry point for registering the current tree. It builds a semicolon-separated
        /// command from the RegisterTreeInfo carried in the event message, gives the Registration
        /// plugin the tree file name, and broadcasts the command. The outcome goes back in the
        /// caller's cInfo, and any exception becomes a false result whose message includes the
        /// exception text.
        /// </summary>
        internal CallbackResultInfo RegisterTree(TTDPluginEventArgs e, CallbackResultInfo cInfo)
        {
            try
            {
                RegisterTreeInfo regInfo = (RegisterTreeInfo)e.Message;

                // Example: server "srv", database "db" and registerWithoutDatabase false give
                // "RegisterTree;SERVER_NAME=srv;DB_NAME=db;NO_DB=False". With no server the result
                // is "RegisterTree;;DB_NAME=db;NO_DB=False". With neither value it is
                // "RegisterTree;;NO_DB=False".
                string menuCmd = "RegisterTree;";
                //Send a SERVER_NAME=sever;DB_NAME=database when doing the file registration
                if (!string.IsNullOrEmpty(regInfo.serverName))
                {
                    menuCmd += "SERVER_NAME=" + regInfo.serverName;
                }
                if (!string.IsNullOrEmpty(regInfo.databaseName))
                {
                    menuCmd += ";DB_NAME=" + regInfo.databaseName;
                }
                menuCmd += ";NO_DB=" + regInfo.registerWithoutDatabase.ToString();

                // Only a plugin whose Name is exactly "Registration" receives the tree file name
                // before the broadcast; the others keep whatever name they had.
                foreach (TTDPlugIn plugIn in TTDPlugInsColl.Values)
                {
                    if (plugIn.Name == "Registration")
                    {
                        plugIn.XmlTreeName = ttdWpfTreeView.XmlTreeName;
                    }
                }

                // True only when the tree view accepted the command. In that case every plugin has
                // also received it.
                bool pluginResult = SendMenuMsgToPlugins(menuCmd);
                if (pluginResult)
                {
                    cInfo.Result = true;
                    cInfo.Message = "Tree registered";
                }
                else
                {
                    cInfo.Result = false;
                    cInfo.Message = "Failed to add register tree.";
                }
            }
            catch (Exception ex)
            {
                cInfo.Result = false;
                cInfo.Message = "Failed to add test script parameter. " + ex.Message + ex.InnerException;
            }
            return cInfo;
        }

        /// <summary>
        /// Applies the linked tree's configuration file to the global variables when the tree view
        /// reports one. Both the returned list and the overwritten values are discarded here.
        /// </summary>
        private void OpenLinkedTree(object sender, string LinkedTreeFileName, string linkedConfigFile)
        {
            if (!string.IsNullOrEmpty(linkedConfigFile))
            {
                Dictionary<string, string> overwriteConfigs = new Dictionary<string, string>();
                UpdateGlobalVbleForLinkedTree(linkedConfigFile, out overwriteConfigs);
            }
        }

        /// <summary>
        /// Reads the tester configuration for a linked tree and writes its entries into the global
        /// variables. overwriteConfigs collects the value each overwritten global held before. The
        /// method returns an empty list for an empty file name, and null when reading the
        /// configuration failed. Exceptions are traced rather than thrown.
        /// </summary>
        public ArrayList UpdateGlobalVbleForLinkedTree(string ConfigFileName, out Dictionary<string, string> overwriteConfigs)
        {
            ArrayList linkedTreeConfiguration = new ArrayList();
            overwriteConfigs = new Dictionary<string, string>();

            if (ConfigFileName != "")
            {
                try
                {
                    linkedTreeConfiguration = GetTesterConfigurationForLinkedTree(ConfigFileName);

                    // A null or empty configuration leaves the globals untouched.
                    if (linkedTreeConfiguration != null && linkedTreeConfiguration.Count > 0)
                    {
                        foreach (TesterConfigurationInfo tc in linkedTreeConfiguration)
                        {
                            if (GlobalVariableManager.QTMGlobalVariable.Contains(tc.Name))
                            {
                                // An existing global is replaced only when the entry does not have
                                // OverwriteWhenLinked set and a test is running. In every other
                                // case the existing value is kept as it is.
                                if (!tc.OverwriteWhenLinked && ttdWpfTreeView._scheduler.GlobalStatus.TestRunning)
                                {
                                    string curVal;
                                    GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(tc.Name, out curVal);
                                    // Only the first old value per name is recorded. A later entry
                                    // with the same name still writes its own value but keeps the
                                    // earlier saved value in the map.
                                    if (curVal != null && !overwriteConfigs.ContainsKey(tc.Name))
                                    {
                                        overwriteConfigs.Add(tc.Name, curVal);
                                    }
                                    ttdWpfTreeView._scheduler.Registry.SetGlobalVariable(tc.Name, tc.Value);
                                }
                            }
                            else
                            {
                                // Names that are not yet globals are always created, whatever the
                                // run state or OverwriteWhenLinked.
                                ttdWpfTreeView._scheduler.Registry.SetGlobalVariable(tc.Name, tc.Value);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    RALNOZA.QsprShared.Trace.TraceMessage.Write("RALNOZA.QTMApplication.WPFTestTreeWindowColl", "UpdateGlobalVbleForLinkedTree " + ex.Message, QsprShared.Trace.TraceMessageType.Error);
                }
            }
            // Returns the list even when some entries were not applied; callers cannot tell from
            // it which globals changed.
            return linkedTreeConfiguration;
        }


        private void UpdateWindowBgColor(System.Drawing.Color color)
        {
            // The automation request is dropped when no container has set UpdateWindowBG.
            if (UpdateWindowBG != null)
                UpdateWindowBG(color);
        }

        private bool GetCloseHidesUI()
        {
            return this.CloseHidesUI;
        }

        private void SetCloseHidesUI(bool hide)
        {
            this.CloseHidesUI = hide;
        }


        private void OnAutomationMenuCmd(object sender, string menuKey)
        {
            // Raises automation menu keys to the container through the same event that plugin menu
            // callbacks use, keeping the original sender.
            if (OnTTDPluginMenu != null)
            {
                OnTTDPluginMenu(sender, new PluginMenuEventsArgs(menuKey));
            }
        }

        public void OnConfigInfo(WSpaceConfig wsc)
        {
            // Stores the configuration, then forwards it to the tree view and to every plugin. The
            // stored copy is what the Loaded handler sends again.
            this.wsc = wsc;
            if (ttdWpfTreeView != null)
                ttdWpfTreeView.OnConfigInfo(this.wsc);

            foreach (TTDPlugIn plugIn in TTDPlugInsCollDictionary.Values)
            {
                plugIn.OnConfigInfo(this.wsc);
            }
        }

        public void OnCustomMessage(object messageData, string pluginNames)
        {
        }

        public void OnGenericMessage(string messageType, GenericTestData data, string pluginNames)
        {
        }

        public void OnGenericParamMessage(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit, string pluginNames)
        {
        }

        public void OnDebugMsg(DebugMsgType msgType, object msgInfo)
        {
            // Only plugins whose GetDebugMsg flag is set receive debug messages; the others are
            // skipped.
            foreach (TTDPlugIn plIn in TTDPlugInsCollDictionary.Values)
            {
                if(plIn.GetDebugMsg)
                    plIn.OnDebugMsg(msgType, msgInfo);
            }
        }

        public Action<object> AutomationOnTestMessageRecieved
        { get; set; }

        /// <summary>
        /// Adding the tab item.
        /// </summary>
        /// <param name="tabItem"></param>
        private void AddTabItem(TabItem tabItem)
        {
            // Adds the tab to the tab control and registers it under its header. The header must
            // be a string, or the cast throws. A second tab with the same header makes
            // Dictionary.Add throw after the tab is already in the control.
            wpfTestTreeTabControl.Items.Add(tabItem);
            pluginTitleTabItemDictionary.Add((string)tabItem.Header, tabItem);
        }

        /// <summary>
        /// Handles a menu command.
        /// </summary>
        /// <param name="menu">Key of the menu item that was clicked.</param>
        public void HandleToolsClick(string menu)
        {
            // Dispatches a menu key. Most keys go to SendMenuMsgToPlugins, so the tree view
            // handles them first and the plugins follow only on success. New and Open go through
            // the prompting handlers. Any other key is treated as a recent-file entry or a
            // plugin-specific message. Exceptions are traced and never rethrown.
            try
            {
                switch (menu)
                {
                    case "New":
                        OnNewXMLTree(menu);
                        break;
                    case "Open":
                        OpenFileMenu();
                        break;
                    case "Stop Tree":
                        SendMenuMsgToPlugins(menu);
                        break;
                    case "Run Tree":
                    case "Rerun":
                        SendMenuMsgToPlugins(menu);
                        break;
                    case "SaveAs":
                        // After a successful SaveAs the tree view may hold a new file name, so
                        // each plugin is updated with it. If the save fails, the plugins keep the
                        // old name.
                        if (SendMenuMsgToPlugins(menu))
                        {
                            foreach (TTDPlugIn plugIn in TTDPlugInsCollDictionary.Values)
                            {
                                plugIn.XmlTreeName = ttdWpfTreeView.XmlTreeName;
                            }
                        }
                        break;
                    case "Save":
                    case "Save as Test Plan":
                    case "Cut":
                    case "Copy":
                    case "Paste":
                    case "Delete":
                    case "Add Script":
                    case "Run Test":
                    case "Loop Setup":
                    case "Add DLL":
                    case "Load DLL":
                    case "UnLoad DLL":
                    case "Delete DLL":
                    case "New Folder":
                    case "Stop Test":
                    case "Show Parameters":
                    case "Synchronize":    
                    case "Exit":
                    case "Reset Tree Icons":
                    case "Reset Test/Folder Icons":
                    case "Reset All":
                    case "Restore Window Layout":
                    case "Restore Customized Layout":
                    case "Save As Customized Layout":
                    case "Save Current Docking":
                    case "Abort":
                    case "Resume":
                    case "Pause":
                    case "Simulation Mode":
                    case "Run Setup Tests":
                    case "Enable All Breakpoints":
                    case "Disable All Breakpoints":
                    case "DeleteAllBreakpoints":
                    case "Enable All Logging":
                    case "Disable All Logging":
                    case "Search":
                    case "SearchSetting":
                    case "Restore Current Docking":
                    case "QTM Loaded":
                        SendMenuMsgToPlugins(menu);
                        break;
                    case "QSPR2.0 Window Layout":
                    case "Tree Edit Mode Layout":
                        // When no tab is selected and tabs exist, the first tab the dictionary
                        // enumerates is selected before the layout command is broadcast.
                        if (wpfTestTreeTabControl.SelectedItem == null && pluginTitleTabItemDictionary.Count > 0)
                        {
                            TabItem tabItem = pluginTitleTabItemDictionary.Values.FirstOrDefault();
                            wpfTestTreeTabControl.SelectedItem = tabItem;
                        }
                        SendMenuMsgToPlugins(menu);
                        break;
                    default:
                        {
                            // Recent-file items carry the path followed by the "Menu##Item"
                            // suffix. For example, "C:\trees\a.cxttMenu##Item" opens
                            // "C:\trees\a.cxtt".
                            if (menu.EndsWith("Menu##Item"))    // if it a file
                            {
                                string fileName = menu.Replace("Menu##Item", "");
                                OpenFile(fileName);
                            }

                            // Handle msg from a specific plugin
                            if (menu.Trim().IndexOf("#####") != -1)
                            {
                                // Keys shaped as plugin caption, "#####", message are routed to
                                // that one plugin. This check runs independently of the
                                // file-suffix check above.
                                ProcessPluginMessage(menu.Trim());
                            }
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "HandleToolsClick " + ex.Message, QsprShared.Trace.TraceMessageType.Error);

            }
        }



        /// <summary>
        /// Process messages coming from specific plugins
        /// </summary>
        /// <param name="msg"> name #### msg</param>
        private void ProcessPluginMessage(string msg)
        {
            // The split treats every '#' character as a separator, so mArr[0] is the text before
            // the first '#'. Example: "Logger#####Clear" gives the caption "Logger", and the
            // Replace below leaves "Clear" as the message.
            string[] mArr = msg.Split("#####".ToCharArray());
            string caption = mArr[0];
            string pMsg = msg.Replace(caption + "#####", "");

            // Messages for a caption that is not a key in the plugin store are silently ignored.
            if (TTDPlugInsColl.ContainsKey(caption))
            {
                (TTDPlugInsColl[caption] as TTDPlugIn).MenuMessages(pMsg);
            }
        }

        /// <summary>
        /// Handles new test tree.
        /// </summary>
        /// <param name="menu"></param>
        public void OnNewXMLTree(string menu)
        {
           // Creates a new tree: it asks about unsaved changes, then sends the menu key to the
           // tree view and, on success, to every plugin. Any exception is shown in an error
           // dialog.
           try
            {
                // The prompt appears only when the tree is dirty and the security group is not
                // locked. Cancel aborts the new tree, Yes saves in the QSPR 3.0 XML format first,
                // and No discards the changes.
                if (ttdWpfTreeView.TreeChanged && !QSecurity.LockedQGroup)
                {
                    System.Windows.Forms.DialogResult result =
                    QsprShared.Dialogs.AppMessageDialog.Show("Do you want to save the Test Tree?", "QSPR - Message Center",
                    System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                    System.Windows.Forms.MessageBoxIcon.Exclamation,
                    System.Windows.Forms.DialogResult.No,
                    QsprShared.Dialogs.MessageDialogType.YesNoCancel);
                    // If the user cancels, don't do anything
                    if (result == System.Windows.Forms.DialogResult.Cancel)
                        return;

                    else if (result == System.Windows.Forms.DialogResult.Yes)
                        ttdWpfTreeView.SaveFile(SaveAsFormat.QSPR3_0_XML_FILE);
                }

                // The plugins' tree names are cleared only after the tree view has accepted the
                // new tree, so a refused New leaves every plugin on the old file.
                if (ttdWpfTreeView.MenuMessages(menu))
                {
                    foreach (TTDPlugIn plugIn in TTDPlugInsColl.Values)
                    {
                        plugIn.XmlTreeName = "";
                        plugIn.MenuMessages(menu);
                    }
                }
            }
            catch (Exception ex)
            {
                QsprShared.Dialogs.AppMessageDialog.Show(ex.Message, System.Windows.Forms.DialogResult.OK, QsprShared.Dialogs.MessageDialogType.Error);
            }
        }

        /// <summary>
        /// Merges the tester configuration that every plugin returns. It reads the root's config
        /// file first, then the config location of each linked folder, keeping the first entry per
        /// name. On failure it shows an error, traces it and returns null.
        /// </summary>
        public ArrayList GetTesterConfiguration()
        {
            RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "GetTesterConfiguration", QsprShared.Trace.TraceMessageType.Progress);
            try
            {
                ArrayList testerConfigColl = new ArrayList();
                Hashtable configList = new Hashtable();

                QsprTestObjects.Tests.Base.RootTest currentRoot = TTDView.Root;
                // Config paths are resolved against the tree's file name, so a relative
                // ConfigFileName is taken relative to the tree file.
                string configLocation = QSPR.PathUtils.ConvertToAbsolute(TTDView.TreeName, currentRoot.RootProperties.ConfigFileName);
                foreach (TTDPlugIn plugin in TTDPlugInsCollDictionary.Values)
                {
                    ArrayList testerConfigInfo = plugin.GetConfiguration(configLocation, currentRoot.RootProperties.RefreshConfig);
                    if (testerConfigInfo != null)
                    {
                        foreach (TesterConfigurationInfo tc in testerConfigInfo)
                        {
                            testerConfigColl.Add(tc);
                            // A name seen twice at the root level triggers a warning, yet both
                            // entries stay in the returned list; only the lookup table keeps the
                            // first. Example: plugin A returns X=1 and plugin B returns X=2, so
                            // the list holds both and the table holds X=1.
                            if (configList.ContainsKey(tc.Name))
                            {
                                RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show(string.Format("Test config: {0} is duplicated. First value will be used.\n Please update your tester configuration file to avoid this message. ",tc.Name), 
                                    System.Windows.Forms.DialogResult.OK, QsprShared.Dialogs.MessageDialogType.Warning);
                            }
                            else
                            {
                                configList.Add(tc.Name,tc);
                            }
                        }
                    }
                }
                // Collects the linked folders below the root so that their own config files can
                // add names the root did not define.
                ArrayList displayFolders = new ArrayList();
                ((QsprTestObjects.Tests.Base.FolderTest)currentRoot).FindAllLinkedFolders((QsprTestObjects.Tests.Base.FolderTest)currentRoot, ref displayFolders);
                foreach (QsprTestObjects.Tests.Base.FolderTest folder in displayFolders)
                {
                    string folderConfigLocation = QSPR.PathUtils.ConvertToAbsolute(TTDView.TreeName, folder.FolderProperties.ConfigLocation);

                    foreach (TTDPlugIn plugin in TTDPlugInsCollDictionary.Values)
                    {
                        ArrayList testerConfigInfo = plugin.GetConfiguration(folderConfigLocation, currentRoot.RootProperties.RefreshConfig);
                        if (testerConfigInfo != null)
                        {
                            foreach (TesterConfigurationInfo tc in testerConfigInfo)
                            {
                                // Folder entries only fill gaps. A name already defined at the
                                // root or by an earlier folder is skipped without a warning, so
                                // with the root at X=1 a folder's X=3 is dropped.
                                if (!configList.ContainsKey(tc.Name))
                                {
                                    configList.Add(tc.Name, tc);
                                    testerConfigColl.Add(tc);
                                }
                            }
                        }
                    }
                }
                return testerConfigColl;
            }
            catch (Exception ex)
            {
                RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show("GetTesterConfiguration failed, " + ex.Message, System.Windows.Forms.DialogResult.OK, QsprShared.Dialogs.MessageDialogType.Error);
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "GetTesterConfiguration "+ex.Message, QsprShared.Trace.TraceMessageType.Error);
            }      
            // Reached only after an exception; callers must expect null as well as a list.
            return null;
        }

        /// <summary>
        /// The tree view gets the menu key first. The plugins are told only when it returns true,
        /// so they never act on a command the tree view refused. The tree view's result is returned
        /// as is.
        /// </summary>
        private bool SendMenuMsgToPlugins(string menu)
        {
            bool result = ttdWpfTreeView.MenuMessages(menu);
            if (result)
            {
                foreach (TTDPlugIn plugIn in TTDPlugInsCollDictionary.Values)
                {
                    plugIn.MenuMessages(menu);
                }
            }
            return result;
        }

        private void OpenFileMenu()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            openFileDialog1.Filter = "QSPR test tree files (*.cxtt, *.xtt)|*.cxtt;*.xtt|All files (*.*)|*.*";
            // Selects the tree-file filter when no tree is loaded or the current tree ends in
            // ".cxtt" (case-insensitive). Any other name, such as "plan.xtt", preselects "All
            // files".
            if (string.IsNullOrWhiteSpace(TTDView.TreeDisplayName) || TTDView.TreeDisplayName.ToLower().EndsWith(".cxtt"))
            {
                openFileDialog1.FilterIndex = 1;
            }
            else
            {
                openFileDialog1.FilterIndex = 2;
            }
            openFileDialog1.RestoreDirectory = true;

            // A cancelled dialog does nothing; an accepted one goes through OpenFile with its save
            // prompt and existence check.
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                OpenFile(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Callback that plugins use to reach the host. Menu keys are raised to the container;
        /// message keys either run a registration step or go to ProcessSpecialMessage. Other
        /// categories return a default result, and exceptions become a false result with the
        /// exception text.
        /// </summary>
        private CallbackResultInfo OnTTDPluginHandler(Object sender, TTDPluginEventArgs e)
        {
            CallbackResultInfo result = new CallbackResultInfo();
            try
            {
                switch (e.MessageCategory)
                {
                    case CallbackCategory.MenuCategory:
                        {
                            // CloseHidesUI is cleared before the event is raised, so the container
                            // sees it as false while it handles the Exit key.
                            if (e.Key == "Exit")
                                CloseHidesUI = false;
                            if (OnTTDPluginMenu != null)
                            {
                                OnTTDPluginMenu(this, new PluginMenuEventsArgs(e.Key));
                            }
                            result.Result = true;
                        }
                        break;
                    case CallbackCategory.MessageCategory:
                        {
                            if (e.Key == "Registration Begin")
                            {
                                HandleRegistrationMessage();
                                result.Result = true;
                            }
                            else if (e.Key == "Registration End")
                            {
                                HandleAfterRegistrationMessage();
                                result.Result = true;
                            }
                            else
                            {
                                // Every message key other than the two registration keys is handed
                                // to the automation handler through ProcessSpecialMessage.
                                result = ProcessSpecialMessage(e);
                            }
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                result.Result = false;
            }
            return result;
        }

        private void WPFTestTreeWindowColl_Loaded(object sender, RoutedEventArgs e)
        {
            // Sends the stored workspace configuration again, so a configuration set before the
            // control loaded still reaches the tree view.
            ttdWpfTreeView.OnConfigInfo(wsc);

            genericMsgDel = new HandleGenericMessageDelegate(HandleGenericMsg);
        }

        /// <summary>
        /// Reads the linked tree's configuration, asking only the plugins captioned "Tester
        /// Configuration" and always requesting a refresh. The path is resolved against the tree
        /// view's XmlTreeName. The method returns null after tracing an exception.
        /// </summary>
        public ArrayList GetTesterConfigurationForLinkedTree(string ConfigFileName)
        {
            // This conversion runs before the try block, so an exception here goes to the caller
            // instead of being traced.
            string configLocation = QSPR.PathUtils.ConvertToAbsolute(ttdWpfTreeView.XmlTreeName, ConfigFileName);
            RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "GetTesterConfigurationForLinkedTree", QsprShared.Trace.TraceMessageType.Progress);
            try
            {
                ArrayList testerConfigColl = new ArrayList();

                foreach (TTDPlugIn plugin in TTDPlugInsColl.Values)
                {
                    if (plugin.Caption == "Tester Configuration")
                    {
                        ArrayList testerConfigInfo = plugin.GetConfiguration(configLocation,true);
                        if (testerConfigInfo != null)
                        {
                            foreach (TesterConfigurationInfo tc in testerConfigInfo)
                            {
                                testerConfigColl.Add(tc);
                            }
                        }
                    }
                }
                return testerConfigColl;
            }
            catch (Exception ex)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "GetTesterConfigurationForLinkedTree " + ex.Message, QsprShared.Trace.TraceMessageType.Error);
            }
            return null;
        }

        /// <summary>
        /// Runs when a plugin sends "Registration Begin". It makes sure the tree is saved and
        /// writable, and asks before replacing an existing registration. Only then does it give the
        /// plugins the tree name and broadcast "RegisterTree". Any exception is shown in an error
        /// dialog.
        /// </summary>
        private void HandleRegistrationMessage()
        {
            try
            {
                System.Windows.Forms.DialogResult result;

                // A save is needed when the tree is dirty, has never been saved (empty file name)
                // or has a file name that differs from its display name.
                if (ttdWpfTreeView.TreeChanged || ttdWpfTreeView.XmlTreeName == "" || ttdWpfTreeView.XmlTreeName != ttdWpfTreeView.TreeDisplayName)
                {
                    result = QsprShared.Dialogs.AppMessageDialog.Show("Tree should be saved before continuing with registration.\n" + "Tree " + ttdWpfTreeView.TreeDisplayName + " would be saved!", "QSPR - Tree Registration",
                   System.Windows.Forms.MessageBoxButtons.OKCancel,
                   System.Windows.Forms.MessageBoxIcon.Asterisk,
                   System.Windows.Forms.DialogResult.No,
                   QsprShared.Dialogs.MessageDialogType.OkCancel);

                    if (result == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        // DLL versions are refreshed in the registry before the save, so the saved
                        // file carries them.
                        UpdateDLLVersions();
                        // Here Save goes through SendMenuMsgToPlugins, so the plugins save too.
                        // Registration follows only when the tree view's save succeeded.
                        if (SendMenuMsgToPlugins("Save"))
                        {
                            foreach (TTDPlugIn plugIn in TTDPlugInsColl.Values)
                            {
                                plugIn.XmlTreeName = ttdWpfTreeView.XmlTreeName;
                            }
                            SendMenuMsgToPlugins("RegisterTree");
                        }
                    }
                }
                else
                {
                    // A read-only tree file stops registration with a critical message, before any
                    // existing registration is touched.
                    FileInfo fi = new FileInfo(ttdWpfTreeView.XmlTreeName);
                    if (fi.IsReadOnly)
                    {
                        QsprShared.Dialogs.AppMessageDialog.Show(ttdWpfTreeView.XmlTreeName + " is read only. Registration cannot be performed.", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand,
                        System.Windows.Forms.DialogResult.OK,
                        QsprShared.Dialogs.MessageDialogType.Critical);
                        return;
                    }

                    if (ttdWpfTreeView.IsTreeRegistered)
                    {
                        QsprTestObjects.Tests.Base.RootTest root = TTDView.Root;
                        result = QsprShared.Dialogs.AppMessageDialog.Show("Tree is already registered at\n\n" + "Server: " + root.RootProperties.Server + "\nDatabase: " + root.RootProperties.Database + "\n\nDo you want to  continue with the new registration?", "QSPR - Tree Registration",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Exclamation,
                        System.Windows.Forms.DialogResult.Yes,
                        QsprShared.Dialogs.MessageDialogType.OkCancel);

                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The old registration data is removed from the root and the tree is
                            // saved through the tree view only. Its result is not checked, so
                            // registration continues whether or not the save succeeded.
                            root.RemoveRegistrationInformation();
                            UpdateDLLVersions();
                            ttdWpfTreeView.MenuMessages("Save");
                        }
                        else // this means no so there is no need to go ahead with registration
                        {                    
                            return;
                        }
                    }
                    foreach (TTDPlugIn plugIn in TTDPlugInsColl.Values)
                    {
                        plugIn.XmlTreeName = ttdWpfTreeView.XmlTreeName;
                    }
                    // This broadcast carries only "RegisterTree", without the server and database
                    // fields that the RegisterTree method adds.
                    SendMenuMsgToPlugins("RegisterTree");
                }
            }
            catch (Exception ex)
            {
                QsprShared.Dialogs.AppMessageDialog.Show(ex.Message, System.Windows.Forms.DialogResult.OK, QsprShared.Dialogs.MessageDialogType.Error);
            }
        }

        private void HandleAfterRegistrationMessage()
        {
            // After registration ends, the tree file is reopened through OpenFile, so the tree
            // view and the plugins reload it with its save prompt.
            OpenFile(ttdWpfTreeView.XmlTreeName);
        }

        private void UpdateDLLVersions()
        {
            // Uses the static TTDView, so it acts on the tree view of the most recently
            // constructed instance.
            TTDView._scheduler.Registry.UpdateDLLVersions();
        }

        /// <summary>
        /// Passes a generic message to the plugins chosen by GetPluginRecipients: all of them when
        /// pluginNames is null or empty, otherwise those whose caption matches. Errors are traced,
        /// not rethrown.
        /// </summary>
        public void HandleGenericMsg(string messageType, GenericTestData data, string pluginNames)
        {
            try
            {
                ArrayList recipients = GetPluginRecipients(pluginNames);

                foreach (object o in recipients)
                {
                    if (o is TTDPlugIn)
                    {
                        TTDPlugIn testTreeForm = (TTDPlugIn)o;
                        testTreeForm.OnGenericMessage(messageType, data); 
                    }
                }
            }
            catch (Exception ex)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "HandleGenericMsg " + ex.Message, QsprShared.Trace.TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Routes a plugin message key to the automation handler. "Run Tree" is queued
        /// asynchronously and reported as succeeded at once; every other key runs synchronously,
        /// and its result is returned. An exception leaves a default result and writes a trace.
        /// </summary>
        private CallbackResultInfo ProcessSpecialMessage(TTDPluginEventArgs e)
        {
            CallbackResultInfo result = new CallbackResultInfo();
            try
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "ProcessSpecialMessage for " + e.Key, QsprShared.Trace.TraceMessageType.Progress);
                if (e.Key == "Run Tree") //Run tree is handled differently since it is asynchronous and requires a call back to the UI.
                {
                    AsynchronousMethods(e);
                    result.Result = true;
                }
                else
                {
                    result = SynchronousMethods(e, result);
                }
            }
            catch (Exception ex)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "ProcessSpecialMessage failed, "+ ex.Message, QsprShared.Trace.TraceMessageType.Error);
            }
            return result;
        }

        /// <summary>
        /// When InvokeRequired reports a call from another thread, the whole ProcessSpecialMessage
        /// is re-entered on the UI thread through Invoke and its result is returned. On the UI
        /// thread the call goes straight to the automation handler, and an exception becomes a
        /// false result holding the full exception text.
        /// </summary>
        private CallbackResultInfo SynchronousMethods(TTDPluginEventArgs e, CallbackResultInfo result)
        {
            if (this.InvokeRequired())
            {
                result = (CallbackResultInfo)this.Invoke(new ProcessSpecialMessage_Delegate(ProcessSpecialMessage), e);
            }
            else
            {
                try
                {
                    result = automationHandler.SynchronousMethods(e);
                }
                catch (Exception ex)
                {
                    result.Message = ex.ToString();
                    result.Result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Signature Invoke needs to marshal ProcessSpecialMessage, result included, onto the UI
        /// thread.
        /// </summary>
        private delegate CallbackResultInfo ProcessSpecialMessage_Delegate(TTDPluginEventArgs e);

        /// <summary>
        /// Bundles a plugin with its own copy of the message queue; OnMsg sends the copy.
        /// </summary>
        private struct PluginData
        {
            public ArrayList messageQueue;
            public TTDPlugIn testTreeForm;
        }

        /// <summary>
        /// On the UI thread it runs the automation handler's asynchronous path and shows a dialog
        /// if that throws. From another thread it queues itself with BeginInvoke and returns a
        /// fresh default result right away, so callers off the UI thread never see the real
        /// outcome.
        /// </summary>
        private CallbackResultInfo AsynchronousMethods(TTDPluginEventArgs e)
        {
            CallbackResultInfo result = new CallbackResultInfo();
            if (this.InvokeRequired())
            {
                this.BeginInvoke(() => AsynchronousMethods(e));
            }
            else
            {
                try
                {
                    result = automationHandler.AsynchronousMethods(e);
                }
                catch (Exception ex)
                {
                    QsprShared.Dialogs.AppMessageDialog.Show("Failed to execute " + e.Key + "; Error: " + ex.Message, System.Windows.Forms.DialogResult.OK, QsprShared.Dialogs.MessageDialogType.Error);
                    result.Message = ex.Message;
                    result.Result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the plugins that should receive a message. pluginNames is a comma-separated
        /// caption list matched exactly, with no trimming, so "A, B" looks for " B". A caption
        /// listed twice adds the plugin twice. An empty or null list selects every plugin.
        /// </summary>
        private ArrayList GetPluginRecipients(string pluginNames)
        {
            ArrayList recipients = new ArrayList();
            try
            {
                string[] recipientPlugins = null;
                if (!string.IsNullOrEmpty(pluginNames))
                {
                    recipientPlugins = pluginNames.Split(',');
                }

                foreach (object hashObject in TTDPlugInsCollDictionary.Values)
                {
                    if (hashObject is TTDPlugIn)
                    {
                        try
                        {
                            TTDPlugIn testTreeForm = (TTDPlugIn)hashObject;
                            if (recipientPlugins != null && recipientPlugins.Length > 0)
                            {
                                foreach (string recipient in recipientPlugins)
                                {
                                    if (testTreeForm.Caption == recipient)
                                    {
                                        recipients.Add(testTreeForm);
                                    }
                                }
                            }
                            else
                            {
                                recipients.Add(testTreeForm);
                            }
                        }
                        catch (Exception ex)
                        {
                            RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message, QsprShared.Trace.TraceMessageType.Progress);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message, QsprShared.Trace.TraceMessageType.Error);
            }
            return recipients;
        }

        /// <summary>
        /// Opens a tree file. It asks about unsaved changes by security level, checks that the file
        /// exists, then sets the file on the tree view and sends Open. On success it updates the
        /// recent files, the TreeFileName global, analytics and every plugin, and finally refreshes
        /// the tree view. Exceptions are discarded without a trace or dialog.
        /// </summary>
        public void OpenFile(string fileName)
        {
            try
            {
                if (ttdWpfTreeView.TreeChanged && !QSecurity.LockedQGroup)
                {
                        // Engineers may save (Yes), discard (No) or cancel. Technicians cannot
                        // save and may only continue or stop. For any other level the changes are
                        // dropped without asking.
                        if (QSecurity.IsEngineer)
                        {
                            System.Windows.Forms.DialogResult result =
                            QsprShared.Dialogs.AppMessageDialog.Show("Do you want to save " + ttdWpfTreeView.TreeDisplayName + " ?", "QSPR - Message Center",
                            System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                            System.Windows.Forms.MessageBoxIcon.Exclamation,
                            System.Windows.Forms.DialogResult.No,
                            QsprShared.Dialogs.MessageDialogType.YesNoCancel);
                            // If the user cancels, don't do anything
                            if (result == System.Windows.Forms.DialogResult.Cancel)
                                return;

                            else if (result == System.Windows.Forms.DialogResult.Yes)
                                ttdWpfTreeView.MenuMessages("Save");
                        }
                        else if (QSecurity.IsTechnician)
                        {
                            System.Windows.Forms.DialogResult result =
                            QsprShared.Dialogs.AppMessageDialog.Show("Tree  " + ttdWpfTreeView.TreeDisplayName + " can not be saved in Technician mode. Do you want to proceed? ", "QSPR - Message Center",
                                            System.Windows.Forms.MessageBoxButtons.YesNo,
                                            System.Windows.Forms.MessageBoxIcon.Exclamation,
                                            System.Windows.Forms.DialogResult.Yes,
                                            QsprShared.Dialogs.MessageDialogType.YesNo);
                            if (result == System.Windows.Forms.DialogResult.No)
                            {
                                //Tree has been modified, save not possible Does the user want to continue loading the new tree?
                                //  If the user did not want to load a new file,don't do anything.
                                return;
                            }
                        }
                }

                // A missing file ends the call with a message before the tree view is touched, so
                // the current tree stays loaded.
                if (!System.IO.File.Exists(fileName))
                {
                    QsprShared.Dialogs.AppMessageDialog.Show("File could not be found.", "QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk,
                    System.Windows.Forms.DialogResult.OK,
                    QsprShared.Dialogs.MessageDialogType.OK);
                    return;
                }

                // The name is set before Open is sent because the tree view reads it from
                // XmlTreeName. If Open then fails, the name stays set even though no plugin is
                // told.
                ttdWpfTreeView.XmlTreeName = fileName;

                if (ttdWpfTreeView.MenuMessages("Open"))
                {
                    // QSPRWindow must be set before a successful open. If it is null, this call
                    // throws, the exception is discarded, and the plugins never receive Open.
                    QSPRWindow.AddRecentFile(ttdWpfTreeView.TreeDisplayName);

                    // The global and the analytics record use the display name, while the plugins
                    // below receive the full file name that was passed in.
                    GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("TreeFileName", ttdWpfTreeView.TreeDisplayName);
                    Analytics.WriteAnalytics("OpenTree", ttdWpfTreeView.TreeDisplayName);

                    foreach (TTDPlugIn plugIn in TTDPlugInsCollDictionary.Values)
                    {
                        plugIn.XmlTreeName = fileName;
                        plugIn.MenuMessages("Open");
                    }
                    // Plugins are notified before the window refreshes its globals and the tree
                    // view refreshes, so that step sees every plugin on the new file.
                    QSPRWindow.UpdateGlobalVble(true);
                    ttdWpfTreeView.MenuMessages("Refresh");
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Main window used by OpenFile for recent files and global refresh.
        /// </summary>
        public QSPRMainWindow QSPRWindow { get; set; }

        /// <summary>
        /// Adds the test cases plugin to the test tree view.
        /// </summary>
        public void AddTestCasesPlugIn(TestCasesPlugin dWin)
        {
            // Hands the test-cases plugin to the tree view; a failure is shown in an error dialog.
            try 
            {
                ttdWpfTreeView.AddTestCasesPlugin(dWin);
            }
            catch (Exception ex)
            {
                QsprShared.Dialogs.AppMessageDialog.Show(ex.Message, System.Windows.Forms.DialogResult.OK, QsprShared.Dialogs.MessageDialogType.Error);
            }
        }

        /// <summary>
        /// Parameter Window plugin.
        /// </summary>
        /// <param name="dWin"></param>
        public void AddParamPlugIn(ParamViewPlugIn dWin)
        {
            // Hands the parameter view plugin to the tree view; any exception is swallowed.
            try
            {
                ttdWpfTreeView.AddParamPlugIn(dWin);
            }
            catch 
            {

            }
        }

        /// <summary>
        /// This is for TTD.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ttdWpfTreeView_FirstSelectedTestChanged(object sender, RoutedPropertyChangedEventArgs<QsprTestObjects.Tests.Base.BaseTest> e)
        {

        }

        /// <summary>
        /// Send message queue to all plugins
        /// </summary>
        /// <param name="messageQueue"></param>
        public void OnMsg(ArrayList messageQueue)
        {
            // Delivers a batch of test messages to the tree view and then to each plugin's
            // messenger. An exception stops delivery to the remaining plugins and is only traced.
            RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "OnMsg", QsprShared.Trace.TraceMessageType.Progress);
            try
            {
                ttdWpfTreeView.OnMsg(messageQueue);
                //Send msg to plugins. 
                foreach (TTDPlugIn plugin in TTDPlugInsCollDictionary.Values)
                {
                    PluginData data = new PluginData();
                    // ArrayList.Clone is shallow: each plugin gets its own list, but the message
                    // objects inside are shared with the tree view and the other plugins.
                    data.messageQueue = (ArrayList)messageQueue.Clone();
                    data.testTreeForm = plugin;

                    // Logs each unit-end message in the batch per plugin with WriteAlways, so the
                    // trace shows it is being delivered to that plugin.
                    foreach (MsgData md in messageQueue)
                    {
                        if (md.msgType == TestMsgType.TEST_UNIT_END)
                        {
                            RALNOZA.QsprShared.Trace.TraceMessage.WriteAlways(this.ToString(), "Sending on unit end message to  plugin:" + plugin.Caption, QsprShared.Trace.TraceMessageType.Progress);
                        }
                    }

                    messengersByPlugin[plugin].SendMsg(data.messageQueue);
                }
            }
            catch (Exception ex)
            {
                RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "OnMsg " + ex.Message, QsprShared.Trace.TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Loads toolbar for all the plugins
        /// </summary>
        public void LoadPluginToolbars()
        {
            List<string> testInfo = new List<string>();

            foreach (TTDPlugIn plugIn in TTDPlugInsColl.Values)
            {
                if (plugIn.ToolbarItems != null)
                {
                    testInfo.Add(plugIn.Caption.Trim());
                }
            }

            foreach (TTDPlugIn plIn in TTDPlugInsColl.Values)
            {
                //Process toolbar items, get all images associated with it.
                if (plIn.ToolbarItems != null)
                {
                    string pluginCaption = plIn.Caption.Trim();
                    int imageCount = 0;
                    if (plIn.ToolImages != null)
                    {
                        imageCount = plIn.ToolbarItems.Count;
                        int collImgCnt = plIn.ToolImages.Images.Count;
                    }
                    foreach (string item in plIn.ToolbarItems)
                    {
                        string toolbarKey = pluginCaption + "#####" + item;   
                    }
                }
            }
        }

        /// <summary>
        /// Processes the window closing event.
        /// </summary>
        /// <returns></returns>
        public bool Closing()
        {
            // Returns false to cancel the close. An engineer with unsaved changes in an unlocked
            // group is asked first: Cancel vetoes, and Yes returns the save result directly, so
            // the plugins are not consulted. No, or no prompt at all, leads to the plugin checks.
            if (QSecurity.UserAccessLevel == AccessLevel.Engineer && ttdWpfTreeView.TreeChanged && !QSecurity.LockedQGroup)
            {
                System.Windows.Forms.DialogResult result =
                    QsprShared.Dialogs.AppMessageDialog.Show("Do you want to save the Test Tree?", "QSPR - Message Center",
                    System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                    System.Windows.Forms.MessageBoxIcon.Exclamation,
                    System.Windows.Forms.DialogResult.No,
                    QsprShared.Dialogs.MessageDialogType.YesNoCancel);

                // If the user cancels, don't do anything
                if (result == System.Windows.Forms.DialogResult.Cancel)
                    return false;

                else if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    return ttdWpfTreeView.SaveFile(SaveAsFormat.QSPR3_0_XML_FILE);
                }
            }
            // Any plugin returning false vetoes the close. A plugin that throws is traced and
            // treated as agreeing, and the loop moves on.
            foreach (TTDPlugIn p in TTDPlugInsColl.Values)
            {
                try
                {
                    if (!p.Closing())
                        return false;
                }
                catch (Exception ex)
                {
                    RALNOZA.QsprShared.Trace.TraceMessage.Write(this.ToString(), "Closing " + ex.Message,QsprShared.Trace.TraceMessageType.Error);
                }
            }

            return true;
        }

        /// <summary>
        /// Expands the test tree node.
        /// </summary>
        public void ExpandTestTreeProperties()
        {
            ttdWpfTreeView.ExpandTreeProperties();
        }

        /// <summary>
        /// Collapses the test tree properties node.
        /// </summary>
        public void CollpaseTestTreeProperties()
        {
            ttdWpfTreeView.CollapseTreeProperties();
        }

        /// <summary>
        /// True only when every plugin reports IsSafeToExit; with no plugins it returns true.
        /// </summary>
        public bool IsSafeToExit()
        {
            foreach (TTDPlugIn p in TTDPlugInsColl.Values)
            {
                if (!p.IsSafeToExit)
                    return false;
            }

            return true;
        }
        #endregion
    }
}
