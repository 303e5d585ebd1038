/*
 * Hosts the test tree view and a row of tab-hosted TTDPlugIn panels in one user control, and links
 * them to the parent application. Plugins call back into OnTTDPluginHandler. It forwards menu
 * messages to the parent through the OnTTDPluginMenu event and dispatches special messages by key
 * string. "Run Tree" goes through BeginInvoke in AsynchronousMethods; every other key is handled
 * on the UI thread in SynchronousMethods. Run-time messages from OnMsg go to the tree view first
 * and then to each plugin's PluginMessenger; generic, parameter and custom messages are marshaled
 * with BeginInvoke and filtered by plugin caption. File, registration and closing operations act
 * on the tree view first and then pass to the plugins, which are held in TTDPlugInsColl keyed by
 * caption and must be added through AddTTDPlugIn.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using RALNOZA;
using System.IO;
using RALNOZA.QTMInterface.Xml;
using RALNOZA.QTMInterface.Registry;
using RALNOZA.QTMInterface.TdmDll;
using System.Threading;
using RALNOZA.QTMInterface.HiveMP;
using RALNOZA.QTMInterface.Hive;
using RALNOZA.QTMInterface.Plugin;
using RALNOZA.QTMTdmDotNetKernel;
using RALNOZA.QTMTargetHelper;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTabControl;
using RALNOZA.EmbeddedClient;
using RALNOZA.Client.PluginHost;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QTMScriptKernel;
using RALNOZA.QTMSecurity;
using QSPR.QsprTestCaseKernel;
using QSPR.QTMTestBase;
using RALNOZA.QTMApplication.Plugin.Common;
using RALNOZA.QTMInterface.Client;
using RALNOZA.GUI.Common.Host;
using RALNOZA.Target.Helper;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Summary description for TestTreeWindow.
    /// </summary>
    public class TestTreeWindow : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Delegate types for moving host messages onto the UI thread: OnGenericMessage,
        /// OnGenericParamMessage and OnCustomMessage pass instances of these to BeginInvoke, and
        /// each matches the signature of the matching Handle*Msg method that does the work.
        /// </summary>
        public delegate void HandleGenericMessageDelegate(string messageType, GenericTestData data, string pluginNames);
        public delegate void HandleCustomMessageDelegate(object customData, string pluginNames);
        public delegate void HandleGenericParamMessageDelegate(string messageType, string id, string name, string value, string units,
            string lowerLimit, string upperLimit, string pluginNames);

        /// <summary>
        /// Created in TestTreeWindow_Load, so they stay null until the control has loaded; the
        /// On*Message methods hand them to BeginInvoke and therefore must not be called before Load
        /// has run.
        /// </summary>
        private HandleGenericMessageDelegate genericMsgDel;
        private HandleGenericParamMessageDelegate genericParamMsgDel;
        private HandleCustomMessageDelegate customMsgDel;

        /// <summary>
        /// Signature of subscribers to OnTTDPluginMenu; the PluginMenuEventsArgs carries the menu
        /// key, such as "Exit" or "Run Tree", that a plugin or this control wants the parent
        /// container to act on.
        /// </summary>
        public delegate void TTDPluginMenuDelegate(object sender, PluginMenuEventsArgs e);

        /// <summary>
        /// Backing field for OnTTDPluginMenu, raised directly by OnTTDPluginHandler and
        /// AsynchronousMethods. With no subscriber it is null, and raising it throws
        /// NullReferenceException, which those methods catch and report.
        /// </summary>
        TTDPluginMenuDelegate pluginMenuHandler;
        /// <summary>
        /// Registration Plugin Handler
        /// </summary>
        [Category("Plugins"), Description("Will redirect menu messages to the parent container.")]
        public event TTDPluginMenuDelegate OnTTDPluginMenu
        {
            // Lock-free add: read the current delegate, build the combined one, and store it only
            // if the field still holds what was read.
            add
            {
                TTDPluginMenuDelegate previousHandler;

                // If another thread changed the handler between the read and CompareExchange, the
                // comparison fails and the loop retries with the newer value, so no concurrent
                // subscription is lost.
                do
                {
                    previousHandler = this.pluginMenuHandler;
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.pluginMenuHandler, (TTDPluginMenuDelegate)Delegate.Combine(previousHandler, value), previousHandler) != previousHandler);

            }
            // Lock-free remove using the same retry pattern. Delegate.Remove yields null once the
            // last subscriber is gone, which returns the event to its unsubscribed state.
            remove
            {
                TTDPluginMenuDelegate previousHandler;

                do
                {
                    previousHandler = this.pluginMenuHandler;
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.pluginMenuHandler, (TTDPluginMenuDelegate)Delegate.Remove(previousHandler, value), previousHandler) != previousHandler);

            }
        }

        /// <summary>
        /// Pairs one plugin with its own copy of a message queue so the plugin can be handed its
        /// data as a single object, as SendMsgToWindows expects.
        /// </summary>
        private struct PlugginData
        {
            public ArrayList messageQueue;
            public TTDPlugIn testTreeForm;
        }
        /// <summary>
        /// dictionary that holds the plugins that are added to the tree
        /// </summary>
        internal Hashtable TTDPlugInsColl = new Hashtable();

        /// <summary>
        /// Workspace configuration passed to the tree view and to every plugin. It starts as a
        /// fresh WSpaceConfig and is replaced by OnConfigInfo; plugins added later receive
        /// whichever instance is current when AddTTDPlugIn runs.
        /// </summary>
        private WSpaceConfig wsc = new WSpaceConfig();
        /// <summary>
        /// The tree view placed on the "Tree View" tab. Nearly every special message and menu
        /// command is carried out on it before, or instead of, reaching the plugins.
        /// </summary>
        protected TTDUltraTreeView ttdTreeView;
        /// <summary>
        /// One PluginMessenger per plugin, created at the end of AddTTDPlugIn. OnMsg delivers run
        /// messages only through these, never by calling the plugin directly.
        /// </summary>
        private Dictionary<TTDPlugIn, PluginMessenger> messengersByPlugin = new Dictionary<TTDPlugIn, PluginMessenger>();
        /// <summary>
        /// Static reference set by each constructor call, so it points at the tree view of the most
        /// recently created window. AddTestCasesPlugIn and AddParamPlugIn go through it rather than
        /// the instance field.
        /// </summary>
        public static TTDUltraTreeView TTDView;

        private System.Windows.Forms.MainMenu mnuTree;
        private System.Windows.Forms.MenuItem mnuTreeFunctions;
        /// <summary>
        /// Tab 0 is the "Tree View" page built in InitializeComponent. Each AddTTDPlugIn appends
        /// one more tab, so plugin tabs start at index 1.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        /// <summary>
        /// Read by "Get Close Hides UI", set by "Set Close Hides UI" and forced back to false when
        /// an "Exit" menu message passes through OnTTDPluginHandler.
        /// </summary>
        internal bool CloseHidesUI = false; // Flag to indicate whether applcation should close hides UI
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Signature of ProcessSpecialMessage. SynchronousMethods uses it with Control.Invoke to
        /// re-enter the dispatch on the UI thread.
        /// </summary>
        delegate CallbackResultInfo ProcessSpecialMessage_Delegate(TTDPluginEventArgs e);

        #region Tree Test Designer UI Interface

        /// <summary>
        /// Constructor. Creates the TestTreeWindow.
        /// </summary>
        public TestTreeWindow()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
            // The tree view is created after InitializeComponent because it is added to
            // ultraTabPageControl1, which only exists once the designer code has run.
            this.ttdTreeView = new TTDUltraTreeView();
            // When the tree view finds a linked tree node, OpenLinkedTree loads that link's
            // configuration into global variables.
            this.ttdTreeView.LinkFileFound += new TTDUltraTreeView.LinkedFileFoundEventHandler(OpenLinkedTree);
            ultraTabPageControl1.Controls.Add(this.ttdTreeView);
            this.ttdTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            // Publishes this tree view through the static TTDView; a second window created later
            // would replace it.
            TTDView = this.ttdTreeView;
            // The handle is made with the window, so a call from another thread (the automation
            // plug-in's) is invoked on this one: Mono's InvokeRequired is false while no handle is made.
            CreateHandle();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: designer components are released only on explicit
            // disposal, not from a finalizer, and the base class always gets the call.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.mnuTree = new System.Windows.Forms.MainMenu();
            this.mnuTreeFunctions = new System.Windows.Forms.MenuItem();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuTree
            // 
            this.mnuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuTreeFunctions});
            // 
            // mnuTreeFunctions
            // 
            this.mnuTreeFunctions.Index = 0;
            this.mnuTreeFunctions.Text = "TreeFunctions";
            // 
            // tabControl
            // 
            this.tabControl.AllowDrop = true;
            this.tabControl.AllowTabMoving = true;
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControl.Size = new System.Drawing.Size(464, 462);
            this.tabControl.TabIndex = 0;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Tree View";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            this.tabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(460, 436);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(460, 436);
            // 
            // TestTreeWindow
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "TestTreeWindow";
            this.Size = new System.Drawing.Size(464, 462);
            this.Load += new System.EventHandler(this.TestTreeWindow_Load);
            this.Enter += new System.EventHandler(this.TestTreeWindow_Enter);
            this.Leave += new System.EventHandler(this.TestTreeWindow_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Gets Main Menu object for the tree.
        /// </summary>
        public MainMenu GetMainMenu
        {
            // Exposes the designer-built menu, whose single item is captioned "TreeFunctions".
            get { return this.mnuTree; }
        }

        private void TestTreeWindow_Load(object sender, System.EventArgs e)
        {
            // Gives the tree view the current workspace configuration once the control loads;
            // OnConfigInfo can push a newer one later.
            ttdTreeView.OnConfigInfo(wsc);
            // Binding the marshaling delegates here, rather than in the constructor, is why the
            // On*Message methods depend on Load having run.
            genericMsgDel = new HandleGenericMessageDelegate(HandleGenericMsg);
            genericParamMsgDel = new HandleGenericParamMessageDelegate(HandleGenericParamMsg);
            customMsgDel = new HandleCustomMessageDelegate(HandleCustomMsg);
        }

        /// <summary>
        /// Adds the TTD PlugIn to the TestTreeWindow
        /// </summary>
        ///<param name="dWin">TTDPlugIn object to be added.</param>
        public void AddTTDPlugIn(TTDPlugIn dWin)
        {
            // Any failure while wiring the plugin is shown in an exception dialog rather than
            // thrown to the caller; steps already done, such as the tab, are not rolled back.
            try
            {
                int selectedTabIndex = 0;
                //store the index of the selected tab before adding a new tabpage. This happens in the 
                // add controls call below.
                try
                {
                    // Reading the selected tab may fail before the tab control is fully set up, so
                    // any exception is ignored and index 0 (the tree tab) is used.
                    if (this.tabControl.SelectedTab != null)
                        selectedTabIndex = this.tabControl.SelectedTab.Index;
                }
                catch { }
                // Adding a page control creates a new tab at the end of the Tabs collection, so
                // the last tab is treated as the one for this plugin and gets its caption.
                UltraTabPageControl tabPage = new UltraTabPageControl();
                this.tabControl.Controls.Add(tabPage);
                this.tabControl.Tabs[this.tabControl.Tabs.Count - 1].Text = dWin.Caption;
                // The caption is the key in TTDPlugInsColl. Hashtable.Add throws for a caption
                // already present; that exception goes to the dialog below, after the tab has been
                // created.
                TTDPlugInsColl.Add(dWin.Caption, dWin);
                // Also records the caption in the application-wide plugin list.
                GlobalStatus.PluginList.Add(dWin.Caption);

                tabPage.Controls.Add(dWin);
                dWin.Dock = DockStyle.Fill;
                // Adding the page moves the selection to it. The earlier selection is restored
                // unless this plugin is the configured startup plugin, which keeps its tab
                // selected.
                if (QTM.WConfig.StartUpTTDPlugin != dWin.Caption)
                    this.tabControl.Tabs[selectedTabIndex].Selected = true;
                // Routes the plugin's callbacks (menu and special messages) into
                // OnTTDPluginHandler, so every plugin shares one dispatch point.
                dWin.OnTTDPluginHandler = new TTDPlugIn.TTDPluginHandler(OnTTDPluginHandler);
                dWin.OnConfigInfo(wsc);
                // The messenger is created last, so a plugin whose setup threw earlier is in
                // TTDPlugInsColl without a messenger.
                messengersByPlugin.Add(dWin, new PluginMessenger(dWin));
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show(ex.Message, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        /// <summary>
        /// Test-case and parameter-view plugins are not given tabs; they are handed to the static
        /// tree view, which hosts them itself. Errors are shown in a dialog.
        /// </summary>
        public void AddTestCasesPlugIn(TestCasesPlugin dWin)
        {
            try
            {
                TTDView.AddTestCasesPlugin(dWin);
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show(ex.Message, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        public void AddParamPlugIn(ParamViewPlugIn dWin)
        {
            try
            {
                TTDView.AddParamPlugIn(dWin);
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show(ex.Message, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        /// <summary>
        /// Sets the start plugin name
        /// </summary>
        /// <param name="PlugInName">start plgin name</param>
        public void SetAsStartTab(string PlugInName)
        {
            // Set the selected tab
            this.tabControl.Tabs[1].Active = true;
            // Selects the tab at index 1, the first tab added after "Tree View", so at least one
            // plugin must have been added. Activating and then selecting both makes it the visible
            // and focused tab.
            this.tabControl.Tabs[1].Selected = true;
        }

        #endregion

        #region TTDPlugIn Interface

        /// <summary>
        /// OnTTDPluginEventHandler
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        /// <returns>returns CallbackResultInfo</returns>
        private CallbackResultInfo OnTTDPluginHandler(object sender, TTDPluginEventArgs e)
        {
            // Entry point for every plugin callback. The result starts as a fresh
            // CallbackResultInfo and is only filled in by the branch that handles the category.
            CallbackResultInfo cInfo = new CallbackResultInfo();
            try
            {
                switch (e.MessageCategory)
                {
                    case CallbackCategory.MENU_MESSAGE:
                        if (e.Key == "Exit")
                        {
                            //Make sure Closing hides the UI is turned off if exit is sent
                            CloseHidesUI = false;
                        }
                        // Forwards the menu key to the parent container through OnTTDPluginMenu.
                        // If nothing is subscribed this throws, and the catch below returns Result
                        // false with the exception text.
                        pluginMenuHandler(this, new PluginMenuEventsArgs(e.Key));
                        cInfo.Result = true;
                        break;
                    case CallbackCategory.SPECIAL_MESSAGE:
                        // Special messages replace the whole result with the one built by the
                        // key-specific handling.
                        cInfo = ProcessSpecialMessage(e);
                        break;
                    default:
                        // Other categories return the untouched CallbackResultInfo.
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including from a parent event handler, is turned into a failed
                // result instead of propagating into the plugin.
                cInfo.Message = ex.Message;
                cInfo.Result = false;
            }
            return cInfo;
        }

        /// <summary>
        /// Splits special messages into the one that must not block the caller ("Run Tree") and all
        /// others, which are answered synchronously with a result.
        /// </summary>
        private CallbackResultInfo ProcessSpecialMessage(TTDPluginEventArgs e)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            try
            {
                TraceMessage.Write(this.ToString(), "ProcessSpecialMessage for " + e.Key, TraceMessageType.Trace);

                if (e.Key == "Run Tree")
                {
                    //this call needs async so that users can stop the tree run.
                    AsynchronousMethods(e);
                    // Success is reported as soon as the run has been queued; failures of the run
                    // itself show up later as a dialog in AsynchronousMethods, not in this result.
                    cInfo.Result = true;
                }
                else
                    cInfo = SynchronousMethods(e, cInfo);
            }
            catch (Exception ex)
            {
                // Exceptions here are only traced; the caller receives whatever cInfo held at that
                // point.
                TraceMessage.Write(this.ToString(), "ProcessSpecialMessage failed, " + ex.Message, TraceMessageType.Exception);
            }
            return cInfo;
        }

        /// <summary>
        /// Answers a special message by key. Off the UI thread it blocks on Control.Invoke,
        /// re-running ProcessSpecialMessage on the UI thread, which then reaches the switch below
        /// because InvokeRequired is false there.
        /// </summary>
        private CallbackResultInfo SynchronousMethods(TTDPluginEventArgs e, CallbackResultInfo cInfo)
        {
            if (this.InvokeRequired)
            {
                // Invoke waits for the UI thread and returns its result, so the calling plugin
                // still gets a real answer. A "Run Tree" key never reaches here, since
                // ProcessSpecialMessage diverts it first.
                cInfo = (CallbackResultInfo)this.Invoke(new ProcessSpecialMessage_Delegate(this.ProcessSpecialMessage), new object[] { e });
            }
            else
            {
                try
                {
                    // Keys not listed fall to the default branch and return cInfo unchanged. Each
                    // case expects a specific payload type in e.Message; a wrong type usually
                    // throws on a cast and ends in the outer catch as Result false with the
                    // exception text.
                    switch (e.Key)
                    {
                        case "Suppress All Messages":
                            // The payload must be a boxed bool; anything else, including null,
                            // fails the cast.
                            GlobalStatus.SuppressAllMessagesMode = (bool)e.Message;
                            cInfo.Result = true;
                            break;
                        case "Register Test Plan":
                            // Writes the plan's status, name and ID into the root properties; no
                            // Result is set on success.
                            HandleRegisterTestPlan((Hashtable)e.Message);
                            break;
                        case "Registration Begin":
                            // Starts registration: may prompt the user, save the tree and send
                            // "RegisterTree" to the tree view and plugins.
                            HandleRegistrationMessage();
                            cInfo.Result = true;
                            break;
                        case "Registration End":
                            // After registration, reloads the tree file so the tree and plugins
                            // reflect what registration wrote.
                            HandleAfterRegistrationMessage();
                            cInfo.Result = true;
                            break;
                        case "Bring Tree In Focus":
                            // Tab 0 is the "Tree View" tab created in InitializeComponent.
                            this.tabControl.Tabs[0].Selected = true;
                            cInfo.Result = true;
                            break;
                        case "Status Bar":
                            // The payload must be a string; it is shown as the plugin message on
                            // the main status bar.
                            QTM.StatusBar.PluginMessage = (string)e.Message;
                            cInfo.Result = true;
                            break;
                        case "Tree Changed":
                            // Marks the tree as unsaved and flags registration data as changed, so
                            // later save prompts and the registration path treat the tree as
                            // modified.
                            ttdTreeView.TreeChanged = true;
                            GlobalStatus.RegistrationStatus.PluginDataChanged = true;
                            cInfo.Result = true;
                            break;
                        case "Open":
                            // Opens the given path directly, without a file dialog, but still goes
                            // through OpenFile's save prompt and existence check.
                            OpenFile((string)e.Message);
                            cInfo.Result = true;
                            break;
                        case "Select Test Node":
                            SelectNodeInfo info = (SelectNodeInfo)e.Message;
                            // The payload must be a SelectNodeInfo; the tree view's return value
                            // becomes Result.
                            cInfo.Result = ttdTreeView.SelectTestNode(info);
                            break;
                        case "Run Selected Test":
                            ArrayList selectedPathes = null;
                            // A null payload is passed on as a null list, leaving the tree view to
                            // decide what it runs.
                            if (e.Message != null)
                                selectedPathes = (ArrayList)e.Message;
                            cInfo.Result = ttdTreeView.RunSelectedTest(selectedPathes);
                            break;
                        case "Get Selected Test Parameters":
                            ArrayList testParameters;
                            // The tree view fills the list through the out parameter; the list is
                            // returned in Message even when Result is false.
                            cInfo.Result = ttdTreeView.GetTestParameter(out testParameters);
                            cInfo.Message = testParameters;
                            break;
                        case "Get Selected Test Result":
                            // Initialized only because an out argument needs a variable;
                            // GetTestResult overwrites it.
                            TestResult result = TestResult.Exception;
                            cInfo.Result = ttdTreeView.GetTestResult(out result);
                            cInfo.Message = result;
                            break;
                        #region API: Start Tree Message
                        case "Update Global Variables with Tester Config":
                            // Refreshes global variables from the tester configuration; the true
                            // argument is passed as is.
                            QTM.UpdateGlobalVble(true);
                            cInfo.Result = true;
                            break;
                        #endregion

                        #region API: Registration Messages

                        case "Set Serial Number":
                            // Accepts only a SetSNInfo with a non-null serial number; anything
                            // else returns Result false and "Invalid userInput".
                            if (e.Message != null && e.Message is QTMInterface.SetSNInfo && ((SetSNInfo)e.Message).SerialNumber != null)
                            {
                                QTMInterface.SetSNInfo setSNInfo = (QTMInterface.SetSNInfo)e.Message;
                                // The serial number is stored as the last used one and also
                                // written to the "SN" global variable.
                                QTM.WConfig.LastUsedSerialNumber = setSNInfo.SerialNumber;
                                QTMGlobalVariable.SetGlobalVariable("SN", setSNInfo.SerialNumber);
                                string variableName;
                                // PhoneIndex 0 names the single-unit variable; otherwise the index
                                // is inserted, e.g. PhoneIndex 2 gives "Multiple UUT ID:UUT ID
                                // 2:".
                                if (setSNInfo.PhoneIndex == 0) variableName = "Single UUT ID:UUT ID :";
                                else variableName = string.Format("Multiple UUT ID:UUT ID {0}:", setSNInfo.PhoneIndex);
                                QTMGlobalVariable.SetGlobalVariable(variableName, setSNInfo.SerialNumber);
                                // With the Hive kernel active, the same variable is also sent on
                                // to Hive.
                                if (QTM.Kernels.HiveKernel) HiveTest.SendGlobalVariable(variableName, setSNInfo.SerialNumber);
                                cInfo.Result = true;
                            }
                            else
                            {
                                cInfo.Message = "Invalid userInput";
                                cInfo.Result = false;
                            }
                            break;
                        case "Set User Input":
                            // Caption, Label and UserInput must all be non-null. The variable name
                            // joins caption and label with a colon, e.g. Caption "Operator" and
                            // Label "Badge" give "Operator:Badge".
                            if (e.Message != null && e.Message is QTMInterface.UserInputInfo && ((UserInputInfo)e.Message).Caption != null
                                && ((UserInputInfo)e.Message).Label != null && ((UserInputInfo)e.Message).UserInput != null)
                            {
                                QTMInterface.UserInputInfo userInput = (QTMInterface.UserInputInfo)e.Message;
                                string variableName = ((QTMInterface.UserInputInfo)e.Message).Caption + ":" + ((QTMInterface.UserInputInfo)e.Message).Label;
                                QTMGlobalVariable.SetGlobalVariable(variableName, ((QTMInterface.UserInputInfo)e.Message).UserInput);
                                if (QTM.Kernels.HiveKernel) HiveTest.SendGlobalVariable(variableName, ((QTMInterface.UserInputInfo)e.Message).UserInput);
                                cInfo.Result = true;
                            }
                            else
                            {
                                cInfo.Message = "Invalid userInput";
                                cInfo.Result = false;
                            }
                            break;
                        case "Set Test Parameter In All Tests":
                            // The tree view builds the whole result, so cInfo is replaced. A null
                            // or non-ParamInfo payload leaves the default result.
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                cInfo = ttdTreeView.SetTestParameterInAllTests(paramInfo);
                            }
                            break;
                        case "Set Skip Run Sequence":
                            if (e.Message != null && e.Message is SkipRunSequenceInfo)
                            {
                                QTMInterface.SkipRunSequenceInfo skipSeq = (QTMInterface.SkipRunSequenceInfo)e.Message;
                                cInfo.Result = ttdTreeView.SetSkipRun(skipSeq);
                            }
                            break;
                        case "Set Test Parameter":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                cInfo = ttdTreeView.SetTestParameter(paramInfo);
                            }
                            break;
                        case "Set Test Param GV Get":
                        // Four keys share one call; the key itself tells SetTestParamGV which of
                        // the four operations to perform.
                        case "Set Test Param GV Set":
                        case "Set Test Param GV Get LL":
                        case "Set Test Param GV Get UL":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                cInfo = ttdTreeView.SetTestParamGV(e.Key, paramInfo);
                            }
                            break;

                        case "Set Test Parameter In Folder":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                cInfo = ttdTreeView.SetTestParameterInFolder(paramInfo);
                            }
                            break;
                        case "Set Root Name":
                            if (e.Message != null)
                            {
                                // Any non-null payload is turned into text with ToString before it
                                // becomes the root name.
                                cInfo.Result = ttdTreeView.SetRootName((string)e.Message.ToString());
                            }
                            break;
                        case "Import Tests":
                            if (e.Message != null && e.Message is QTMInterface.ImportTestsInfo)
                            {
                                QTMInterface.ImportTestsInfo info1 = (QTMInterface.ImportTestsInfo)e.Message;
                                cInfo.Result = ttdTreeView.ImportTests(info1);
                            }
                            break;
                        case "Rename Test":
                            if (e.Message != null && e.Message is QTMInterface.TestInfo)
                            {
                                QTMInterface.TestInfo testInfo1 = (QTMInterface.TestInfo)e.Message;
                                cInfo.Result = ttdTreeView.RenameNode(testInfo1);
                            }
                            break;
                        case "Get GoNoGo Status":
                            // The overall tree result comes back through the out parameter and is
                            // returned in Message; Exception is only the starting value.
                            QTMInterface.TestResult overallResult = TestResult.Exception;
                            cInfo.Result = ttdTreeView.GetTreeResult(out overallResult);
                            cInfo.Message = overallResult;
                            break;
                        case "Exit":
                            cInfo.Result = true;
                            break;
                        case "New":
                            // Same path as the "New" menu command, including the save prompt when
                            // the tree has unsaved changes.
                            OnNewXMLTree("New");
                            cInfo.Result = true;
                            break;
                        case "DeleteTest":
                            // The payload's text is passed as the node to delete; a null or empty
                            // payload returns the default result.
                            if (e.Message != null && !(String.IsNullOrEmpty(e.Message.ToString())))
                            {
                                cInfo.Result = ttdTreeView.DeleteTest(e.Message.ToString());
                            }
                            break;
                        case "Save":
                            // Saves in the tree's own format; the tree view's return value is the
                            // result.
                            cInfo.Result = ttdTreeView.SaveFile(SaveAsFormat.None);
                            break;
                        case "SaveAs":
                            if (e.Message != null && !(String.IsNullOrEmpty(e.Message.ToString())))
                            {
                                // The false argument marks a normal save; "Save As QSPR Format"
                                // uses the same call with true.
                                cInfo.Result = ttdTreeView.SaveAsFile(e.Message.ToString(), false);
                            }
                            break;
                        case "Enable Tracing":
                            // The non-empty check passes any payload with text, but the cast then
                            // needs a boxed bool. A string "true" fails the cast and ends in the
                            // outer catch.
                            if (e.Message != null && !(String.IsNullOrEmpty(e.Message.ToString())))
                            {
                                QTM.WConfig.EnableTracing = (bool)e.Message;
                                cInfo.Result = true;
                            }
                            else
                            {
                                cInfo.Message = "Please provide true or false to enable tracing.";
                                cInfo.Result = false;
                            }
                            break;
                        case "Suppress SN Dialog":
                            if (e.Message != null && !(String.IsNullOrEmpty(e.Message.ToString())))
                            {
                                // Like the other Suppress keys, only a non-empty payload that is a
                                // boxed bool changes the setting.
                                QTM.WConfig.SuppressSerialNumberDialog = (bool)e.Message;
                                cInfo.Result = true;
                            }
                            break;
                        case "Suppress Results Dialog":
                            if (e.Message != null && !(String.IsNullOrEmpty(e.Message.ToString())))
                            {
                                QTM.WConfig.SuppressResultsDialog = (bool)e.Message;
                                cInfo.Result = true;
                            }
                            break;
                        case "Set Window Background Color":
                            try
                            {
                                // The payload must be a boxed System.Drawing.Color. A failed cast
                                // or update is caught here, leaving Result unset and explaining in
                                // Message.
                                QTM.UpdateWindowBG((Color)e.Message);
                                cInfo.Result = true;
                            }
                            catch (Exception ex)
                            {
                                cInfo.Message = "Failed to set window background. Please provide a valid color from System.Drawing.Color. " + ex.Message;
                            }
                            break;
                        case "Hide Window":
                            try
                            {
                                QTM.HideWindow();
                                cInfo.Result = true;
                            }
                            catch (Exception ex)
                            {
                                cInfo.Message = "Failed to hide window. " + ex.Message;
                            }
                            break;
                        case "Show Window":
                            try
                            {
                                QTM.ShowWindow();
                                cInfo.Result = true;
                            }
                            catch (Exception ex)
                            {
                                cInfo.Message = "Failed to hide window. " + ex.Message;
                            }
                            break;

                        // The tree view returns the new folder's identifier, or null on failure;
                        // the identifier is passed back in Message with Result true.
                        case "Create Folder":
                            try
                            {
                                if (e.Message != null && e.Message is QTMInterface.CreateFolderInfo)
                                {
                                    string result1 = ttdTreeView.CreateFolder((QTMInterface.CreateFolderInfo)e.Message);
                                    if (result1 != null)
                                    {
                                        cInfo.Message = result1;
                                        cInfo.Result = true;
                                    }
                                    else
                                    {
                                        cInfo.Message = null;
                                        cInfo.Result = false;
                                    }
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = null;
                                }
                                break;
                            }
                            catch (System.Exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = null;
                                break;
                            }

                        // Needs a LoopInfo payload; otherwise Result false with a hint in Message.
                        // Exceptions keep their message and inner exception in the text.
                        case "Set Loop Type":
                            try
                            {
                                if (e.Message != null && e.Message is QTMInterface.LoopInfo)
                                    cInfo.Result = ttdTreeView.SetLoopType((QTMInterface.LoopInfo)e.Message);
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Please provide LoopInfo object to the message.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to set Loop Type " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Set Loop Type In Folder":
                            try
                            {
                                if (e.Message != null && e.Message is QTMInterface.LoopInfo)
                                {
                                    // Folder-wide loop setup lets the tree view build the whole
                                    // result.
                                    cInfo = ttdTreeView.SetLoopTypeInFolder((QTMInterface.LoopInfo)e.Message);
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Please provide LoopInfo object to the message.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to set Loop Type " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Enable Loop Row":
                            try
                            {
                                if (e.Message != null && e.Message is QTMInterface.LoopRowInfo)
                                    cInfo.Result = ttdTreeView.EnableLoopRow((QTMInterface.LoopRowInfo)e.Message);
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Please provide LoopRowInfo object to the message.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to enable Loop Row " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Get Loop Names":
                            try
                            {
                                if (e.Message != null)
                                {
                                    // The payload's text identifies the test; the loop names come
                                    // back as one string in Message.
                                    string names = ttdTreeView.GetLoopNames((e.Message).ToString());
                                    cInfo.Result = true;
                                    cInfo.Message = names;
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "The test index is null.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to get loop names " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Get Loop Rows Enabled":
                            try
                            {
                                if (e.Message != null)
                                {
                                    string enabledRows = ttdTreeView.GetLoopRowsEnabled((e.Message).ToString());
                                    cInfo.Result = true;
                                    cInfo.Message = enabledRows;
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "The test index is null.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to get loop names " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Get Param Looped Test Name":
                            try
                            {
                                if (e.Message != null)
                                {
                                    // The payload is "first;second" text, split on ';'. Fewer than
                                    // two parts throws IndexOutOfRangeException, caught below. The
                                    // false argument asks for the looped test name.
                                    string[] parameters = (e.Message).ToString().Split(';');
                                    string loopedName = ttdTreeView.GetParamLoopedName(parameters[0], parameters[1], false);
                                    cInfo.Result = true;
                                    cInfo.Message = loopedName;
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "The parameters were null.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to get the parameter looped test name " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Get Loop Param Name":
                            try
                            {
                                if (e.Message != null)
                                {
                                    string[] parameters = (e.Message).ToString().Split(';');
                                    // Same input format as "Get Param Looped Test Name"; true asks
                                    // for the looped parameter name instead.
                                    string loopedParamName = ttdTreeView.GetParamLoopedName(parameters[0], parameters[1], true);
                                    cInfo.Result = true;
                                    cInfo.Message = loopedParamName;
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "The parameters were null.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to get the parameter looped test name " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Set Node Description":
                            try
                            {
                                // The type test is false for null, so a null payload lands in the
                                // else branch with Result false.
                                if (e.Message is NodeDescriptionInfo)
                                {
                                    cInfo = ttdTreeView.SetNodeDescription((QTMInterface.NodeDescriptionInfo)e.Message);
                                }
                                else
                                {
                                    cInfo.Result = false;
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to set node description" + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Synchronize":
                            try
                            {
                                // A non-string payload becomes null and is passed on as such; the
                                // tree view's result replaces cInfo.
                                string nodeIndex = e.Message as string;
                                cInfo = ttdTreeView.SyncTest(nodeIndex);

                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to synchronize" + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Set Node Notes":
                            try
                            {
                                if (e.Message is NodeNotesInfo)
                                {
                                    cInfo = ttdTreeView.SetNodeNotes((QTMInterface.NodeNotesInfo)e.Message);
                                }
                                else
                                {
                                    cInfo.Result = false;
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to setup node notes" + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Get Node Description":
                            try
                            {
                                if (e.Message is NodeDescriptionInfo)
                                {
                                    // A payload of another type leaves the default result and no
                                    // message.
                                    cInfo = ttdTreeView.GetNodeDescription((QTMInterface.NodeDescriptionInfo)e.Message);
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to get node description " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Get Node Notes":
                            try
                            {
                                if (e.Message is NodeNotesInfo)
                                {
                                    cInfo = ttdTreeView.GetNodeNotes((QTMInterface.NodeNotesInfo)e.Message);
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to get node notes " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Get Test Index":
                            try
                            {
                                string testName = e.Message as string;
                                if (testName != null)
                                {
                                    // Searches by test name with an empty second argument. A found
                                    // index goes in Message with Result true; a non-string payload
                                    // leaves the default result.
                                    string index = ttdTreeView.GetIndexFromTestName(testName, "");
                                    if (index != null)
                                    {
                                        cInfo.Message = index;
                                        cInfo.Result = true;
                                    }
                                    else
                                    {
                                        cInfo.Message = null;
                                        cInfo.Result = false;
                                    }
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Message = "Failed to get test index " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Add DLL":
                        case "Add Script":
                            try
                            {
                                // Containers can only be added when the registry has at least one
                                // target. The payload must be an AddTestContainerInfo whose path
                                // exists on disk.
                                if (QTM.theRegistry.Targets.Count > 0)
                                {
                                    AddTestContainerInfo testToAdd = (AddTestContainerInfo)e.Message;
                                    if (File.Exists(testToAdd.containerPath))
                                    {
                                        // The container path is passed as a one-element array,
                                        // together with the test type taken from the payload.
                                        if (ttdTreeView.AddContainer(testToAdd.testType, new string[] { testToAdd.containerPath }))
                                        {
                                            cInfo.Message = "Added test container " + testToAdd.containerPath;
                                            cInfo.Result = true;
                                        }
                                        else
                                        {
                                            cInfo.Message = "Failed to add test container " + testToAdd.containerPath;
                                            cInfo.Result = false;
                                        }
                                    }
                                    else
                                    {
                                        cInfo.Message = "Failed to add test container. The path doesn't exist: " + testToAdd.containerPath;
                                        cInfo.Result = false;
                                    }
                                }
                                else
                                {
                                    cInfo.Message = "Failed to add test container, no targets exist in the tree registry";
                                    cInfo.Result = false;
                                }
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to add test container " + exception.Message + exception.InnerException;
                            }

                            break;
                        case "AddTest":
                            try
                            {
                                // The payload must be an AddTestInfo. The new test's identifier
                                // comes back in Message; any failure, including a bad cast, gives
                                // Result false with a null Message.
                                QTMInterface.AddTestInfo engineInfo = (QTMInterface.AddTestInfo)e.Message;
                                string result1 = ttdTreeView.AddTest(engineInfo);
                                if (result1 != null)
                                {
                                    cInfo.Message = result1;
                                    cInfo.Result = true;
                                }
                                else
                                {
                                    cInfo.Message = null;
                                    cInfo.Result = false;
                                }
                                break;
                            }
                            catch (System.Exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = null;
                                break;
                            }

                        case "Copy":
                            try
                            {
                                // Expects "parentIndex;testIndex;name;type". Fewer than four parts
                                // throws IndexOutOfRangeException, which the catch turns into
                                // Result false.
                                string[] parameters = ((System.String)e.Message).Split(';');
                                string parentIndex = parameters[0];
                                string testIndex = parameters[1];
                                string toCopyTestName = parameters[2];
                                string toCopyTestType = parameters[3];
                                string result1 = ttdTreeView.CopyTest(parentIndex, testIndex, toCopyTestName, toCopyTestType);
                                if (result1 != null)
                                {
                                    cInfo.Message = result1;
                                    cInfo.Result = true;
                                }
                                else
                                {
                                    cInfo.Message = null;
                                    cInfo.Result = false;
                                }
                                break;
                            }
                            catch (System.Exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = null;
                                break;
                            }

                        case "Add DLL Path":
                            try
                            {
                                // The payload must be a string path; the list of DLL search paths
                                // is created on first use.
                                string path = ((System.String)e.Message);
                                if (QTM.WConfig.DLLPaths == null)
                                    QTM.WConfig.DLLPaths = new List<string>();

                                // Stays true only when no existing entry matches the path ignoring
                                // case, so true here means the path is added. For example,
                                // "C:\Libs" is not added again if "c:\libs" is already listed.
                                bool pathExists = true;
                                foreach (string item in QTM.WConfig.DLLPaths)
                                {
                                    if (item.ToUpper() == path.ToUpper())
                                    {
                                        pathExists = false;
                                        break;
                                    }
                                }
                                if (pathExists)
                                {
                                    QTM.WConfig.DLLPaths.Add(path);
                                    cInfo.Message = "Added dll path: " + path;
                                }
                                else
                                {
                                    cInfo.Message = "Dll path already exists in the list: " + path;
                                }
                                // Result is true whether the path was added or already present;
                                // Message says which.
                                cInfo.Result = true;
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to add dll path " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Enable DLL Paths":
                            try
                            {
                                int enable = 0;
                                // The payload must be an integer string: "0" disables DLL search
                                // paths and any other integer, such as "1" or "-1", enables them.
                                // Non-numeric text returns Result false.
                                if (Int32.TryParse(((System.String)e.Message), out enable))
                                {
                                    if (enable == 0)
                                    {
                                        QTM.WConfig.UseDllSearch = false;
                                        cInfo.Message = "Dll search paths are disabled";
                                    }
                                    else
                                    {
                                        QTM.WConfig.UseDllSearch = true;
                                        cInfo.Message = "Dll search paths are enabled";
                                    }

                                    cInfo.Result = true;
                                }
                                else
                                {
                                    cInfo.Message = "Failed to enable/disable dll search paths. Enable flag is not an integer value.";
                                    cInfo.Result = false;
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to enable/disable dll search paths. " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Enable Regular Expression Support":
                            
                            try
                            {
                                int enable = 0;
                                // Same "0"/non-zero rule as "Enable DLL Paths", applied to the
                                // global regular expression switch.
                                if (Int32.TryParse(((System.String)e.Message), out enable))
                                {
                                    if (enable == 0)
                                    {
                                        GlobalStatus.RegexSupportEnabled = false;
                                        cInfo.Message = "Regular expression support disabled";
                                    }
                                    else
                                    {
                                        GlobalStatus.RegexSupportEnabled = true;
                                        cInfo.Message = "Regular expression support enabled";
                                    }

                                    cInfo.Result = true;
                                }
                                else
                                {
                                    cInfo.Message = "Failed to enable/disable regular expression support. Enable flag is not an integer value.";
                                    cInfo.Result = false;
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to enable/disable regular expression support. " + exception.Message + exception.InnerException;
                                break;
                            }
                        case "Create Condition On Test Parameter":
                        case "Create Condition On Test Result":
                        case "Create Condition On Global Variable":
                            try
                            {
                                CreateConditionInfo info2 = (CreateConditionInfo)e.Message;
                               
                                bool returnValue = false;
                                // The three keys share one payload type, so the key is checked
                                // again to choose which kind of condition the tree view creates.
                                if (e.Key == "Create Condition On Test Parameter")
                                    returnValue = ttdTreeView.CreateConditionOnTestParam(info2);
                                else if (e.Key == "Create Condition On Test Result")
                                    returnValue = ttdTreeView.CreateConditionOnTestResult(info2);
                                else if (e.Key == "Create Condition On Global Variable")
                                    returnValue = ttdTreeView.CreateConditionOnGlobal(info2);

                                if (returnValue)
                                {
                                    cInfo.Result = true;
                                    // The message reports the condition and test from the payload,
                                    // e.g. "Test condition C1 created for test 3."
                                    cInfo.Message = "Test condition " + info2.conditionName + " created for test " + info2.testIndex + ".";
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Failed to create test condition.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to create test condition. " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Set Test Condition":
                            try
                            {
                                QTMInterface.SetConditionInfo conditionInfo = (QTMInterface.SetConditionInfo)e.Message;
                                // The payload must be a SetConditionInfo; the tree view's bool
                                // decides Result, and the test index is echoed in Message.
                                bool returnValue = ttdTreeView.SetCondition(conditionInfo);

                                if (returnValue)
                                {
                                    cInfo.Result = true;
                                    cInfo.Message = "Condition set for " + conditionInfo.testIndex + ".";
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Failed to set condition.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to set condition. " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Set Test Condition Active":
                            try
                            {
                                QTMInterface.SetConditionInfo conditionInfo = (QTMInterface.SetConditionInfo)e.Message;
                                // Same payload as "Set Test Condition" but toggles whether the
                                // condition is active.
                                bool returnValue = ttdTreeView.SetConditionActive(conditionInfo);

                                if (returnValue)
                                {
                                    cInfo.Result = true;
                                    cInfo.Message = "Condition set for " + conditionInfo.testIndex + ".";
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Failed to set condition.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to set condition. " + exception.Message + exception.InnerException;
                                break;
                            }


                        case "Set Test Property":
                            try
                            {
                                QTMInterface.TestPropertyInfo testPropertyInfo = (QTMInterface.TestPropertyInfo)e.Message;
                                // The payload must be a TestPropertyInfo; a bad cast ends in the
                                // catch with Result false.
                                bool returnValue = ttdTreeView.SetTestProperty(testPropertyInfo);

                                if (returnValue)
                                {
                                    cInfo.Result = true;
                                    cInfo.Message = "Test property set for " + testPropertyInfo.testIndex + ".";
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Failed to set test property.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to set test property. " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Export Node to Text File":
                            try
                            {
                                QTMInterface.ExportNodeInfo exportNodeInfo = (QTMInterface.ExportNodeInfo)e.Message;
                                // The export target is described by the ExportNodeInfo payload;
                                // Message echoes the exported test index.
                                bool returnValue = ttdTreeView.ExportNodeToTextFile(exportNodeInfo);

                                if (returnValue)
                                {
                                    cInfo.Result = true;
                                    cInfo.Message = "Test node exported: " + exportNodeInfo.testIndex + ".";
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Failed to export test node.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to export test node. " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Add Script Parameter":
                            try
                            {
                                QTMInterface.AddScriptParamInfo scriptParamInfo = (QTMInterface.AddScriptParamInfo)e.Message;
                                // On success the message names the script test taken from the
                                // payload.
                                bool returnValue = ttdTreeView.AddScriptParameter(scriptParamInfo);

                                if (returnValue)
                                {
                                    cInfo.Result = true;
                                    cInfo.Message = "Script parameter added to test: " + scriptParamInfo.scriptTestName + ".";
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Failed to add test script parameter.";
                                }
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to add test script parameter. " + exception.Message + exception.InnerException;
                                break;
                            }
                            break;

                        case "RegisterTree":
                            try
                            {
                                // The payload must be a RegisterTreeInfo, turned below into the
                                // text command the plugins understand.
                                QTMInterface.RegisterTreeInfo registerTreeInfo = (QTMInterface.RegisterTreeInfo)e.Message;

                                // Built as "RegisterTree;" plus optional server and database parts
                                // and a mandatory NO_DB part, e.g. server "S1", database "D1", not
                                // database-free gives
                                // "RegisterTree;SERVER_NAME=S1;DB_NAME=D1;NO_DB=False".
                                string registerTreeMsg = "RegisterTree;";
                                if (!String.IsNullOrEmpty(registerTreeInfo.serverName))
                                {
                                    registerTreeMsg += "SERVER_NAME=" + registerTreeInfo.serverName;
                                }

                                if (!String.IsNullOrEmpty(registerTreeInfo.databaseName))
                                {
                                    registerTreeMsg += ";DB_NAME=" + registerTreeInfo.databaseName;
                                }

                                // bool.ToString writes "True" or "False", so the flag is always
                                // present in the command.
                                registerTreeMsg += ";NO_DB=" + registerTreeInfo.registerWithoutDatabase.ToString();

                                // Only the plugin whose Name (not Caption) is "Registration" is
                                // told the current tree file before the command is sent.
                                foreach (TTDPlugIn pPlugIn in this.TTDPlugInsColl.Values)
                                {
                                    if (pPlugIn.Name == "Registration")
                                    {
                                        pPlugIn.XmlTreeName = ttdTreeView.XmlTreeName;
                                    }
                                }

                                // The result reflects only whether the tree view accepted the
                                // command; plugin replies are not collected.
                                if (SendMenuMsgToPluggins(registerTreeMsg))
                                {
                                    cInfo.Result = true;
                                    cInfo.Message = "Tree registered";
                                }
                                else
                                {
                                    cInfo.Result = false;
                                    cInfo.Message = "Failed to add register tree.";
                                }
                                break;
                            }
                            catch (System.Exception exception)
                            {
                                cInfo.Result = false;
                                cInfo.Message = "Failed to add test script parameter. " + exception.Message + exception.InnerException;
                                break;
                            }

                        case "Set Parameter Limits":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                // Limits are set from the ParamInfo payload, and the tree view's
                                // result replaces cInfo.
                                cInfo = ttdTreeView.SetTestParamLimits(paramInfo);
                            }
                            break;
                        #endregion

                        case "Get Version":
                            // Reports the product version of the running application.
                            cInfo.Message = Application.ProductVersion;
                            cInfo.Result = true;
                            break;
                        case "Save As QSPR Format":
                            if (e.Message != null && !(String.IsNullOrEmpty(e.Message.ToString())))
                            {
                                // The true argument selects the QSPR format for the file name
                                // given as payload text.
                                cInfo.Result = ttdTreeView.SaveAsFile(e.Message.ToString(), true);
                            }
                            break;
                        case "Get Test Parameter Value":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                // The key is passed through so GetTestParameterValue knows which
                                // value to read. Result is true only when a value comes back.
                                cInfo.Message = ttdTreeView.GetTestParameterValue(paramInfo, e.Key);
                                cInfo.Result = cInfo.Message != null ? true : false;
                            }
                            break;
                        case "Get Test Property Value":
                            if (e.Message != null && e.Message is TestPropertyInfo)
                            {
                                QTMInterface.TestPropertyInfo testPropertyInfo = (QTMInterface.TestPropertyInfo)e.Message;
                                cInfo.Message = ttdTreeView.GetTestPropertyValue(testPropertyInfo);
                                cInfo.Result = cInfo.Message != null ? true : false;
                            }
                            break;
                        case "Get Next Node":
                            if (e.Message != null && e.Message is GetNextNodeInfo)
                            {
                                GetNextNodeInfo info3 = (QTMInterface.GetNextNodeInfo)e.Message;
                                // The next node from GetNextNode is returned in Message, and
                                // Result is set to true whatever it returns.
                                string next = ttdTreeView.GetNextNode(info3);
                                cInfo.Message = next;
                                cInfo.Result = true;
                            }
                            break;
                        case "Get Parent Node":
                            if (e.Message != null && e.Message is String)
                            {
                                string testIndex = e.Message.ToString();
                                // The payload must be a string node index; the parent returned by
                                // the tree view goes in Message with Result true.
                                string parent = ttdTreeView.GetParentNode(testIndex);
                                cInfo.Message = parent;
                                cInfo.Result = true;
                            }
                            break;
                        case "Get Parameter Limit":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                // Uses the same lookup as "Get Test Parameter Value", told by the
                                // key to return the limit; the value is returned as text.
                                string limit = ttdTreeView.GetTestParameterValue(paramInfo, e.Key).ToString();
                                if (limit != null)
                                {
                                    cInfo.Message = limit;
                                    cInfo.Result = true;
                                }
                                else
                                {
                                    cInfo.Message = null;
                                    cInfo.Result = false;
                                }
                            }
                            break;
                        case "Set Parameter Limit":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                // One setter serves limits and units; the key tells it which field
                                // to write from the ParamInfo.
                                cInfo = ttdTreeView.SetTestParameterValue(paramInfo, e.Key);                                
                            }
                            break;
                        case "Get Parameter Units":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                // Same lookup with the units key; the units are returned as text
                                // in Message.
                                string units = ttdTreeView.GetTestParameterValue(paramInfo, e.Key).ToString();
                                if (units != null)
                                {
                                    cInfo.Message = units;
                                    cInfo.Result = true;
                                }
                                else
                                {
                                    cInfo.Message = null;
                                    cInfo.Result = false;
                                }
                            }
                            break;
                        case "Set Parameter Units":
                            if (e.Message != null && e.Message is ParamInfo)
                            {
                                QTMInterface.ParamInfo paramInfo = (QTMInterface.ParamInfo)e.Message;
                                cInfo = ttdTreeView.SetTestParameterValue(paramInfo, e.Key);
                            }
                            break;
                        case "Is Node Folder":
                            if (e.Message != null)
                            {
                                // Answers with the integer 1 for a folder and 0 otherwise, with
                                // Result true as long as a payload was given.
                                bool isFolder = ttdTreeView.IsNodeAFolder((e.Message).ToString());
                                if (isFolder)
                                    cInfo.Message = 1;
                                else
                                    cInfo.Message = 0;

                                cInfo.Result = true;
                            }
                            break;
                        case "Get Test Checked":
                            if (e.Message != null)
                            {
                                // The payload's text identifies the test; its checked state is
                                // returned in Message.
                                cInfo.Message = ttdTreeView.GetTestChecked((e.Message).ToString());
                                cInfo.Result = true;
                            }
                            break;
                        case "Set Test Checked":
                            if (e.Message != null)
                            {
                                // Expects "index;state", e.g. "3;1". A non-integer state makes
                                // int.Parse throw, and the outer catch returns Result false with
                                // the parse error.
                                string[] parameters = ((System.String)e.Message).Split(';');
                                //Param0 index; Param1 isChecked value
                                cInfo.Result = ttdTreeView.SetTestChecked(parameters[0], int.Parse(parameters[1]));
                            }
                            break;
                        case "Run Test":
                            if (e.Message != null)
                            {
                                // The tree view runs the test identified by the payload's text and
                                // builds the whole result.
                                cInfo = ttdTreeView.RunTest(e.Message.ToString());
                            }
                            break;
                        case "Get Close Hides UI":
                            if (e.Message != null)
                            {
                                // A non-null payload is required even though only the field is
                                // read; the answer is "True" or "False".
                                bool returnValue = CloseHidesUI;

                                cInfo.Message = returnValue.ToString();
                                cInfo.Result = true;
                            }
                            break;

                        case "Set Close Hides UI":
                            //Make sure the force close value sent is true or false
                            if (e.Message != null)
                            {
                                // Boolean.Parse accepts "true" or "false" in any case; other text
                                // such as "1" throws and ends in the outer catch.
                                CloseHidesUI = Boolean.Parse(e.Message.ToString());
                                cInfo.Result = true;
                            }
                            break;

                        // Unknown keys leave cInfo as it was when passed in.
                        default:
                            break;

                    }
                }
                catch (System.Exception ex)
                {
                    // Catches cast and parse failures from all cases above and returns them as a
                    // failed result with the exception text.
                    cInfo.Message = ex.Message;
                    cInfo.Result = false;
                }
            }

            return cInfo;
        }

        /// <summary>
        /// Runs long operations, currently only "Run Tree", without blocking the plugin that asked.
        /// Off the UI thread it queues itself with BeginInvoke and returns a fresh result
        /// immediately.
        /// </summary>
        private CallbackResultInfo AsynchronousMethods(TTDPluginEventArgs e)
        {
            CallbackResultInfo cInfo = new CallbackResultInfo();
            MethodInvoker methodInvokerDelegate = null;

            if (this.InvokeRequired)
            {
                if (methodInvokerDelegate == null)
                {
                    methodInvokerDelegate = delegate
                    {
                        AsynchronousMethods(e);
                    };
                }
                // BeginInvoke does not wait, so the outcome of the queued call never reaches this
                // return value; ProcessSpecialMessage does not read it anyway.
                this.BeginInvoke(methodInvokerDelegate);
            }
            else
            {
                try
                {
                    switch (e.Key)
                    {
                        #region API: Start Tree Message
                        case "Run Tree":
                            cInfo.Result = true;
                            // Rebuilds the tester configuration from the plugins before each run.
                            // If that lookup fails it returns null and the loop below throws,
                            // which the catch shows in a dialog.
                            QTM.TesterConfigurationList = GetTesterConfiguration();

                            // A serial number from the payload is used only when UseLastSN is
                            // false and the number is non-empty; otherwise the last used serial
                            // number stays in effect.
                            if (!((RunTreeInfo)e.Message).UseLastSN && ((QTMInterface.RunTreeInfo)e.Message).UUT_SN.Length > 0)
                            {
                                QTM.WConfig.LastUsedSerialNumber = ((QTMInterface.RunTreeInfo)e.Message).UUT_SN;
                                QTMGlobalVariable.SetGlobalVariable("SN", ((QTMInterface.RunTreeInfo)e.Message).UUT_SN);
                            }

                            // Checks whether any plugin already supplied an "Index" entry; one
                            // from configuration takes precedence.
                            bool indexSetInTesterConfig = false;
                            foreach (TesterConfigurationInfo testerConfig in QTM.TesterConfigurationList)
                            {
                                if (testerConfig.Name == "Index")
                                {
                                    indexSetInTesterConfig = true;
                                }
                            }

                            // Without one, an "Index" entry is added from the payload's
                            // PhoneIndex, read-only and hidden at Go/NoGo but included in test
                            // results.
                            if (!indexSetInTesterConfig)
                            {
                                TesterConfigurationInfo info = new TesterConfigurationInfo();
                                info.Name = "Index"; info.Value = ((QTMInterface.RunTreeInfo)e.Message).PhoneIndex.ToString();
                                info.Description = "Unit Index"; info.Editable = false; info.DisplayAtGoNoGo = false;
                                info.IncludeInTestResults = true;
                                QTM.TesterConfigurationList.Add(info);
                            }

                            // The run itself is started by the parent container, reached through
                            // the same event as menu messages.
                            pluginMenuHandler(this, new PluginMenuEventsArgs("Run Tree"));
                            break;
                        #endregion

                        default:
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    // Runs on the UI thread, so the failure can be shown to the user directly.
                    AppMessageDialog.Show("Failed to execute " + e.Key + "; Error: " + ex.Message, DialogResult.OK, MessageDialogType.Exception);
                    cInfo.Message = ex.Message;
                    cInfo.Result = false;
                }
            }
         
            return cInfo;
        }

        /// <summary>
        /// Reloads the current tree file through OpenFile, so unsaved changes still get the usual
        /// save prompt.
        /// </summary>
        private void HandleAfterRegistrationMessage()
        {
            OpenFile(ttdTreeView.XmlTreeName);
        }

        /// <summary>
        /// Copies the existing root properties, overwrites three fields from the table and assigns
        /// the copy back. "TESTPLANID" must hold a boxed int; a missing or null entry makes the
        /// unboxing throw.
        /// </summary>
        private void HandleRegisterTestPlan(Hashtable propertiesTable)
        {
            TestPlanProperties props = new TestPlanProperties(ttdTreeView.RootNode.RootProperties);
            props.Status = (string)propertiesTable["STATUS"];
            props.TestPlanName = (string)propertiesTable["TESTPLANNAME"];
            props.TestPlanVersionID = (int)propertiesTable["TESTPLANID"];
            ttdTreeView.RootNode.RootProperties = props;
        }

        /// <summary>
        /// Gets the tree into a saved, writable state and then asks the tree view and plugins to
        /// register it. Any exception is shown in a dialog and stops the process.
        /// </summary>
        private void HandleRegistrationMessage()
        {
            #region Prepare Tree For Registration

            //create the registration info. Take the informaiton from the Tree First. If the information is not for the tree open, then use the information
            //in the registration.
            try
            {
                //if tree hasn't been saved, then first save the tree with current information.
                if (ttdTreeView.TreeChanged || ttdTreeView.XmlTreeName == "" || ttdTreeView.XmlTreeName != ttdTreeView.TreeDisplayName)
                {
                    // Saving is required when the tree has changes, has no file name yet, or its
                    // file name differs from its display name.
                    DialogResult dr = AppMessageDialog.Show("Tree should be saved before continuing with registration." + "\n" + "Tree " + ttdTreeView.TreeDisplayName + " would be saved!", "QSPR - Tree Registration", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, DialogResult.No, MessageDialogType.Warning);
                    if (dr == DialogResult.Cancel)
                        return;
                    else if (dr == DialogResult.OK)
                    {
                        // DLL versions are refreshed before saving so the saved tree records
                        // current versions.
                        UpdateDLLVersions();
                        // Registration continues only if the tree view accepted the save; the
                        // plugins then get the possibly new file name before "RegisterTree" is
                        // sent.
                        if (SendMenuMsgToPluggins("Save"))
                        {
                            //Set the file name in the plugin so the registration plugin relaods the tree when it is doing any stuff.   
                            foreach (TTDPlugIn pPlugIn in this.TTDPlugInsColl.Values)
                            {
                                pPlugIn.XmlTreeName = ttdTreeView.XmlTreeName;
                            }
                            //regiter the tree now. Registration will happen for the saved title.
                            SendMenuMsgToPluggins("RegisterTree");
                        }
                    }
                }
                else
                {
                    // A tree that is already saved but read-only cannot be registered, because
                    // registration writes back to the file.
                    FileInfo treeFile = new FileInfo(ttdTreeView.XmlTreeName);
                    if (treeFile.IsReadOnly)
                    {
                        AppMessageDialog.Show(ttdTreeView.XmlTreeName + " is read only. Registration cannot be performed.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.CritialError);
                        return;
                    }

                    // Re-registration clears the old registration data and saves the tree before
                    // registering again; answering No stops here.
                    if (ttdTreeView.IsTreeRegistered)
                    {
                        RootTest root = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;
                        DialogResult dr = AppMessageDialog.Show("Tree is already registered at" + "\n\n" + "Server: " + root.RootProperties.Server + "\n" + "Database: " + root.RootProperties.Database + "\n\n" + "Do you want to  continue with the new registration?", "QSPR - Tree Registration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);
                        if (dr == DialogResult.Yes)
                        {
                            root.RemoveRegistrationInformation();
                            UpdateDLLVersions();
                            ttdTreeView.MenuMessages("Save");
                        }
                        else
                            return;
                    }
                    //let the registration plugin re-register the tree.
                    foreach (TTDPlugIn pPlugIn in this.TTDPlugInsColl.Values)
                    {
                        // Every plugin gets the current file name so the registration plugin works
                        // on the saved file.
                        pPlugIn.XmlTreeName = ttdTreeView.XmlTreeName;
                    }
                    SendMenuMsgToPluggins("RegisterTree");
                }

            }
            catch (System.Exception e)
            {
                AppMessageDialog.Show(e.Message, DialogResult.OK, MessageDialogType.Exception);
            }
            #endregion

        }

        /// <summary>
        /// Updates the dll versions before register.
        /// </summary>
        private void UpdateDLLVersions()
        {
            // Refreshes the DLL versions held in the registry so registration and save record
            // current versions.
            QTM.theRegistry.UpdateDLLVersions();
        }

        /// <summary>
        /// Gets and Sets the event handler for tree selection event
        /// </summary>
        public OnNodeSelectedDelegate NodeSelectedDel
        {
            set
            {
                // A null value is ignored, so the tree view keeps its current selection handler.
                if (value != null)
                    this.ttdTreeView.NodeSelectedDel = value;
            }
        }

        /// <summary>
        /// Called from Tools menu handler when a property of the tree has changed
        /// </summary>
        /// <param name="e">The event object</param>
        public void OnPropChanged(PropertyValueChangedEventArgs e)
        {
            // Passes property-grid edits straight to the tree view; plugins are not told.
            this.ttdTreeView.OnPropChanged(e);
        }

        /// <summary>
        /// This method is used to send a message to the TestTreeWindow. In here the ModifyProperties() method of each individual tree node is
        /// called so as to construct the hashtable TestTreeProperties at each node next the messageQueue which is 
        /// an arraylist of MsgData objects that contain the TestTreeProperty hashtable is sent to the ModifyTestTreeProperties which
        /// modfies the properites of the selected tree node
        /// </summary>
        /// <param name="messageQueue">An ArrayList of MsgData objects</param>
        public void OnMsg(ArrayList messageQueue)
        {
            // Delivers a batch of run-time messages. The tree view processes the original queue
            // first, then each plugin receives its own shallow copy through its PluginMessenger,
            // so a plugin reordering or removing items does not affect the others.
            TraceMessage.Write(this.ToString(), "OnMsg", TraceMessageType.Trace);
            try
            {
                this.ttdTreeView.OnMsg(messageQueue);

                //pass message to the individual plugins

                foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                {
                    PlugginData data = new PlugginData();
                    // ArrayList.Clone copies only the list, so plugins still share the MsgData
                    // objects inside it.
                    data.messageQueue = (ArrayList)messageQueue.Clone();
                    data.testTreeForm = tfrm;

                    foreach (MsgData m in messageQueue)
                    {
                        if(m.msgType == TestMsgType.OnUnitEnd)
                        {
                            TraceMessage.WriteAlways(this.ToString(), "Sending on unit end message to  plugin:"+ tfrm.Caption,TraceMessageType.Trace);
                        }
                    }

                    // The messenger lookup throws KeyNotFoundException for a plugin that has none;
                    // the catch below then ends delivery to the remaining plugins.
                    messengersByPlugin[tfrm].SendMsg(data.messageQueue);
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(this.ToString(), "OnMsg " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Signature matches a thread-pool WaitCallback: the state must be a boxed PlugginData, and
        /// any other object fails the unboxing, which is traced.
        /// </summary>
        public void SendMsgToWindows(object stateInfo)
        {
            TraceMessage.Write(this.ToString(), "SendMsgToWindows", TraceMessageType.Trace);
            try
            {
                PlugginData data = (PlugginData)stateInfo;
               
                foreach (MsgData m in data.messageQueue)
                {
                    if (m.msgType == TestMsgType.OnUnitEnd)
                    {
                        TraceMessage.WriteAlways(this.ToString(), "In SendMsgToWindows(object stateInfo) from Thread pool:" + data.testTreeForm.Caption, TraceMessageType.Trace);
                    }
                   
                }

                // The plugin handles the queue on whatever thread calls this method; the copy
                // inside data belongs to this plugin alone.
                data.testTreeForm.OnMsg(data.messageQueue);
            }
            catch (Exception e)
            {
                TraceMessage.WriteAlways(this.ToString(), "SendMsgToWindows " + e.Message, TraceMessageType.Exception);
            }
        }

        private bool SendMenuMsgToPluggins(string menu)
        {
            // The tree view handles the menu first; plugins hear about it only when the tree view
            // returns true. The returned value is the tree view's alone, and plugin results are
            // ignored.
            bool returnValue = ttdTreeView.MenuMessages(menu);
            if (returnValue)
            {
                foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                {
                    tfrm.MenuMessages(menu);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This method is used to send a message to the TestTreeWindow. In here the ModifyProperties() method of each individual tree node is
        /// called so as to construct the hashtable TestTreeProperties at each node next the messageQueue which is 
        /// an arraylist of MsgData objects that contain the TestTreeProperty hashtable is sent to the ModifyTestTreeProperties which
        /// modfies the properites of the selected tree node
        /// </summary>
        /// <param name="msgType">Debug message type sent from the dll used to show the debug status</param>
        /// <param name="msgInfo">Debug message</param>
        public void OnDebugMsg(DebugMsgType msgType, object msgInfo)
        {
            // Only plugins that ask for debug output through GetDebugMsg receive it.
            foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
            {
                if (tfrm.GetDebugMsg)
                    tfrm.OnDebugMsg(msgType, msgInfo);
            }

        }

        /// <summary>
        /// Handles a generic message from the app host
        /// </summary>
        public void OnGenericMessage(string messageType, GenericTestData data, string pluginNames)
        {
            // Queued with BeginInvoke so plugins are updated on the UI thread; the caller does not
            // wait for delivery.
            this.BeginInvoke(genericMsgDel, messageType, data, pluginNames);
        }

        /// <summary>
        /// Handles a generic parameter message from the app host
        /// </summary>
        public void OnGenericParamMessage(string messageType, string id, string name, string value, string units, 
            string lowerLimit, string upperLimit, string pluginNames)
        {
            // Same marshaling as OnGenericMessage, with each parameter field passed separately.
            this.BeginInvoke(genericParamMsgDel, messageType, id, name, value, units, lowerLimit, upperLimit, pluginNames);
        }

        /// <summary>
        /// Handles a custom message from a test
        /// </summary>
        public void OnCustomMessage(object messageData, string pluginNames)
        {
            // Same marshaling as OnGenericMessage for custom test data.
            this.BeginInvoke(customMsgDel, messageData, pluginNames);
        }

        /// <summary>
        /// Exit is allowed only when no plugin reports that it is busy; the first plugin that
        /// refuses stops the check. With no plugins the answer is true.
        /// </summary>
        public bool IsSafeToExit()
        {
            foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
            {
                if (!tfrm.IsSafeToExit)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets one config object per plugin, in TTDPlugInsColl's enumeration order. Setting first
        /// gives every plugin a config with empty name and value lists, then overwrites it for
        /// plugins that have an entry in the new list.
        /// </summary>
        public ArrayList AllPluginConfigInfo
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                {
                    list.Add(tfrm.PlugInConfigInfo);
                }
                return list;
            }
            set
            {
                //initialize all plugins with a new config info object. This is done
                //so that all plugins are always called so as to do their initial setup
                ArrayList list;
                list = value;
                // Giving every plugin a config, even one missing from the saved list, lets each
                // run its initial setup.
                ConfigInfo tempConfigInfo = new ConfigInfo();
                tempConfigInfo.PlugInConfigNames = new ArrayList();
                tempConfigInfo.PlugInConfigValues = new ArrayList();

                foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                {
                    tempConfigInfo.PlugInName = tfrm.Name;
                    tfrm.PlugInConfigInfo = tempConfigInfo;
                }

                //go through list and update specific plugins in the config info
                foreach (ConfigInfo plugCfg in list)
                {
                    String plugName = plugCfg.PlugInName;
                    // Entries are matched by PlugInName against the caption keys of
                    // TTDPlugInsColl; an entry with no matching caption is skipped.
                    TTDPlugIn pPlug = (TTDPlugIn)this.TTDPlugInsColl[plugName];
                    if (pPlug != null)
                    {
                        pPlug.PlugInConfigInfo = plugCfg;
                    }
                }
            }
        }

        #endregion

        private void OpenFileMenu()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // Only .xml and .xtt tree files are offered; the chosen path goes through OpenFile
            // with its save prompt.
            dlg.Filter = "Test Tree Files (*.xml;*.xtt)|*.xml;*.xtt";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                OpenFile(dlg.FileName);
            }
        }

        public string Caption
        {
            get { return ttdTreeView.Caption; }
        }

        /// <summary>
        /// Opens the Test Tree.
        /// </summary>
        /// <param name="fileName">Fully qualified name of test tree file.</param>
        public void OpenFile(string fileName)
        {
            try
            {
                // With unsaved changes, and unless the security group is locked, engineers may
                // save, skip or cancel; technicians cannot save and may only continue (losing the
                // changes) or stop.
                if (ttdTreeView.TreeChanged && !QSecurity.LockedQGroup)
                {
                    if (QSecurity.IsEngineer)
                    {
                        DialogResult dr = AppMessageDialog.Show("Do you want to save " + ttdTreeView.TreeDisplayName + " ?", "QSPR - Message Center", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, DialogResult.No, MessageDialogType.UIWarning);
                        if (dr == DialogResult.Cancel)
                            return;
                        else if (dr == DialogResult.Yes)
                            ttdTreeView.SaveFile(SaveAsFormat.None);
                    }
                    else if (QSecurity.IsTechnician) // If uses are Technician or lower group, do not allow saving changes.
                    {
                        DialogResult dr = AppMessageDialog.Show("Tree  " + ttdTreeView.TreeDisplayName + " can not be saved in Technician mode. Do you want to proceed? ",
                            "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.CriticalWarning);

                        if (dr == DialogResult.No)
                            return;
                    }
                }

                // A missing file stops the open after a message, leaving the current tree loaded.
                if (!File.Exists(fileName))
                {
                    AppMessageDialog.Show("File could not be found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        DialogResult.OK, MessageDialogType.Error);
                    return;
                }
                // The tree view reads the file name from XmlTreeName when it handles "Open", so it
                // must be set first.
                ttdTreeView.XmlTreeName = fileName;
                // Plugins, recent files and the "TreeFileName" global variable are updated only if
                // the tree view opened the file; errors anywhere in this method are swallowed
                // without a message.
                if (ttdTreeView.MenuMessages("Open"))
                {
                    QTM.WConfig.AddRecentFile(ttdTreeView.TreeDisplayName);
                    QTMGlobalVariable.SetGlobalVariable("TreeFileName", ttdTreeView.TreeDisplayName);
                    foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                    {
                        tfrm.XmlTreeName = fileName;
                        tfrm.MenuMessages("Open");
                    }
                    // Global variables are refreshed from the tester configuration after the
                    // plugins have loaded the new tree; the final "Refresh" then redraws the tree
                    // view.
                    QTM.UpdateGlobalVble(true);

                    ttdTreeView.MenuMessages("Refresh");
                }
            }
            catch { }
        }


        //This function is called by the event handler when a load tree node is found in the tree
        //This fucntion goes through the main config files for the main tree and the linked files, reads them and gets the tester configurations
        //and updates the global variables accordinly.

        private void OpenLinkedTree(object sender, string LinkedTreeFileName, string linkedConfigFile)
        {
            // Called for each linked tree the tree view finds; a link without a config file
            // changes nothing, otherwise global variables are updated from that file.
            if (!string.IsNullOrEmpty(linkedConfigFile))
            {
                Dictionary<string, string> testerConfigDictionary;
                QTM.UpdateGlobalVbleForLinkedTree(linkedConfigFile, out testerConfigDictionary);
            }
        }

        /// <summary>
        /// Returns false to veto closing. Only "CESCheckoutUser" users are asked about unsaved
        /// changes here; after that each plugin may veto in turn.
        /// </summary>
        public bool Closing()
        {
            //DE 1137, 1143, 1207, 1242 - checks CES Checkout
            if (QSecurity.UserAccessLevel.ToString() == "CESCheckoutUser")
            {
                if (ttdTreeView.TreeChanged && !QSecurity.LockedQGroup)
                {
                    // Yes returns the save result straight away, without consulting the plugins;
                    // No falls through to them; Cancel vetoes.
                    DialogResult dr = AppMessageDialog.Show("Do you want to save the Test Tree?", "QSPR - Message Center", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                        DialogResult.No, MessageDialogType.UIWarning);
                    if (dr == DialogResult.Cancel)
                        return false;
                    else if (dr == DialogResult.Yes)
                    {
                        if (ttdTreeView.SaveFile(SaveAsFormat.None))
                            return true;
                        else
                            return false;
                    }
                }
            }
            // Plugins are asked in TTDPlugInsColl's order, and the first false stops closing.
            foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
            {
                try
                {
                    //give chance to all plugins to do whatever they might have to
                    if (!tfrm.Closing())
                        return false;
                }
                catch (Exception ex)
                {
                    // A plugin that throws is logged and treated as agreeing, so it cannot block
                    // closing.
                    TraceMessage.Write(this.ToString(), "Closing " + ex.Message, TraceMessageType.Exception);
                }
            }

            return true;
        }

        public bool TreeChanged
        {
            get { return ttdTreeView.TreeChanged; }
            set { ttdTreeView.TreeChanged = value; }
        }

        /// <summary>
        /// Clears the tree for "New" after the usual save prompt. If the tree view handles the
        /// menu, every plugin's file name is blanked before it gets the same command.
        /// </summary>
        public void OnNewXMLTree(string menu)
        {
            try
            {
                if (ttdTreeView.TreeChanged && !QSecurity.LockedQGroup)
                {
                    DialogResult dr = AppMessageDialog.Show("Do you want to save the Test Tree?", "QSPR - Message Center", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, DialogResult.No, MessageDialogType.UIWarning);
                    if (dr == DialogResult.Cancel)
                        return;
                    else if (dr == DialogResult.Yes)
                        ttdTreeView.SaveFile(SaveAsFormat.None);
                }

                if (ttdTreeView.MenuMessages(menu))
                {
                    foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                    {
                        tfrm.XmlTreeName = "";
                        tfrm.MenuMessages(menu);
                    }
                }
            }
            catch (Exception e)
            {
                AppMessageDialog.Show(e.Message, DialogResult.OK, MessageDialogType.Exception);
            }
        }


        private void mnuLoopSetup_Click(object sender, System.EventArgs e)
        {
        }

        #region Finding the tester configurations and other information based on the tree

        /// <summary>
        /// Collects tester configuration entries from every plugin, first for the root tree's
        /// config file and then for each linked folder's config file. On any exception it shows a
        /// dialog, traces, and returns null.
        /// </summary>
        public ArrayList GetTesterConfiguration()
        {
            TraceMessage.Write(this.ToString(), "GetTesterConfiguration", TraceMessageType.Trace);
            try
            {
                ArrayList testerConfigurations = new ArrayList();

                // hashtable used to check for duplications
                Hashtable configHash = new Hashtable();
                // fully qualified file name

                RootTest rootTest = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;
                // Config paths stored in the tree may be relative and are resolved against the
                // tree file's location.
                string fqConfigFile = PathUtils.ConvertToAbsolute(TTDUltraTreeView.TreeName, rootTest.RootProperties.ConfigFileName);

                foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                {
                    //This method call should NOT return more than one value per key
                    ArrayList pluginTesterConfigurations = (ArrayList)tfrm.GetConfiguration(fqConfigFile, rootTest.RootProperties.RefreshConfig);

                    if (pluginTesterConfigurations != null)
                    {
                        foreach (TesterConfigurationInfo config in pluginTesterConfigurations)
                        {
                            // Entries from the root config are added to the list even when
                            // duplicated. The hash keeps the first, and the user is told about
                            // each repeat, e.g. plugins returning X, Y and Y give a list of X, Y,
                            // Y and one warning for Y.
                            testerConfigurations.Add(config);
                            {
                                if (configHash.ContainsKey(config.Name))
                                {
                                    AppMessageDialog.Show(String.Format("Test config: {0} is duplicated. First value will be used.\n Please update your tester configuration file to avoid this message. ", config.Name), DialogResult.OK, MessageDialogType.Information);
                                }
                                else configHash.Add(config.Name, config);
                            }
                        }
                    }
                }

                ArrayList linkedFoldersList = new ArrayList();
                // Gathers every linked folder under the root into linkedFoldersList.
                rootTest.FindAllLinkedFolders(rootTest, ref linkedFoldersList);

                foreach (FolderTest testFolder in linkedFoldersList)
                {
                    // Each linked folder's config path is also resolved against the tree file's
                    // location, not the folder's.
                    string fqLinkedConfigFile = PathUtils.ConvertToAbsolute(TTDUltraTreeView.TreeName, testFolder.FolderProperties.ConfigLocation);

                    foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                    {
                        //This method call should NOT return more than one value per key
                        ArrayList pluginTesterConfigurations = (ArrayList)tfrm.GetConfiguration(fqLinkedConfigFile, rootTest.RootProperties.RefreshConfig);

                        if (pluginTesterConfigurations != null)
                        {
                            foreach (TesterConfigurationInfo config in pluginTesterConfigurations)
                            {
                                // dont add if we already have one
                                if (!configHash.ContainsKey(config.Name))
                                {
                                    // Linked entries are added only under a name not yet seen, so
                                    // root values win; e.g. after X and Y, a linked file with Y
                                    // and Z adds only Z, with no warning.
                                    configHash.Add(config.Name, config);
                                    testerConfigurations.Add(config);
                                }
                            }
                        }
                    }
                }
                return testerConfigurations;
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("GetTesterConfiguration failed, " + ex.Message, DialogResult.OK, MessageDialogType.Exception);
                TraceMessage.Write(this.ToString(), "GetTesterConfiguration " + ex.Message, TraceMessageType.Exception);
            }
            // Reached only after the exception branch; callers must handle a null list.
            return null;
        }

        //Gets Tester Configutaion for all the linked files to the tree
        public ArrayList GetTesterConfigurationForLinkedTree(string ConfigFileName)
        {
            // Path conversion runs before the try, so an exception there reaches the caller
            // instead of returning null.
            string fqLinkedConfigFile = PathUtils.ConvertToAbsolute(TTDUltraTreeView.TreeName, ConfigFileName);

            TraceMessage.Write(this.ToString(), "GetTesterConfigurationForLinkedTree", TraceMessageType.Trace);
            try
            {
                ArrayList testerConfigurations = new ArrayList();

                foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                {
                    // Only the plugin captioned "Tester Configuration" is asked, always with a
                    // refresh, and its entries are returned without the duplicate checks used for
                    // the root tree.
                    if (tfrm.Caption == "Tester Configuration")
                    {
                        //This method call should NOT return more than one value per key
                        ArrayList pluginTesterConfigurations = (ArrayList)tfrm.GetConfiguration(fqLinkedConfigFile, true);

                        if (pluginTesterConfigurations != null)
                        {
                            foreach (TesterConfigurationInfo config in pluginTesterConfigurations)
                            {
                                testerConfigurations.Add(config);
                            }
                        }
                    }
                }

                return testerConfigurations;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "GetTesterConfigurationForLinkedTree " + ex.Message, TraceMessageType.Exception);

                //cannot call AppMessageDialog as we are not on GUI thread
            }

            return null;
        }
        #endregion
        #region Window Config Information

        /// <summary>
        /// Stores the new workspace configuration and pushes it to the tree view and every plugin
        /// added so far; later plugins receive it in AddTTDPlugIn.
        /// </summary>
        public void OnConfigInfo(WSpaceConfig wsc)
        {
            this.wsc = wsc;
            if (this.ttdTreeView != null)
            {
                this.ttdTreeView.OnConfigInfo(this.wsc);
            }
            foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
            {
                tfrm.OnConfigInfo(this.wsc);
            }
        }
        #endregion

        #region Handle and Process Menu Clicks

        /// <summary>
        /// Routes a toolbar or menu command. Named commands are handled in the switch; afterwards
        /// any command is also checked for the recent-file and plugin-tool formats, so both checks
        /// run even for a named command.
        /// </summary>
        public void HandleToolsClick(string menu)
        {
            try
            {
                switch (menu)
                {
                    case "New":
                        OnNewXMLTree(menu);
                        break;
                    case "Open":
                        // Unlike the "Open" special message, this shows a file dialog.
                        OpenFileMenu();
                        break;
                    case "Stop Tree":
                    case "Run Tree":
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
                    case "Show Static View of Parameters":
                    case "Show Parameters":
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
                        // These commands are passed to the tree view and, if it accepts, to every
                        // plugin.
                        SendMenuMsgToPluggins(menu);
                        break;
                    case "QSPR2.0 Window Layout":
                    case "Tree Edit Mode Layout":
                        // Layout commands bring the "Tree View" tab to the front before the layout
                        // is applied.
                        this.tabControl.Tabs[0].Selected = true;
                        SendMenuMsgToPluggins(menu);
                        break;
                    case "Synchronize":
                        SendMenuMsgToPluggins(menu);
                        break;
                    case "SaveAs":
                        // After Save As, plugins get the tree's new file name only if the tree
                        // view accepted the command.
                        if(SendMenuMsgToPluggins(menu))
                        {
                            foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
                            {
                                tfrm.XmlTreeName = ttdTreeView.XmlTreeName;
                            }
                        }
                        break;
                }
                // A recent-file entry carries its path followed by "Menu##Item"; removing that
                // text leaves the path, e.g. "D:\Trees\a.xmlMenu##Item" opens "D:\Trees\a.xml".
                if (menu.EndsWith("Menu##Item"))
                {
                    string newMenu = menu.Replace("Menu##Item", "");
                    OpenFile(newMenu);
                }
                // Commands containing "#####" are plugin toolbar tools, in the caption#####item
                // form built by LoadPluginToolbars.
                if (menu.Trim().IndexOf("#####") != -1)
                {
                    ProcessPluginMessage(menu.Trim());
                }
            }
            catch (System.Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleToolsClick " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Picks which plugins get a generic or custom message. A null or empty name list selects
        /// every plugin; otherwise captions must match the comma-separated names exactly, so "A,B"
        /// selects plugins captioned "A" and "B" while "A, B" looks for " B".
        /// </summary>
        private ArrayList GetPluginRecipients(string pluginNames)
        {
            ArrayList recipientObjectList = new ArrayList();
            try
            { 
                string[] recipientList = null;

                if (!string.IsNullOrEmpty(pluginNames))
                {
                    // Splits only on commas and does not trim, so callers should send names
                    // without surrounding spaces.
                    recipientList = pluginNames.Split(new char[] { ',' });
                }
              
                foreach (object tfrm in this.TTDPlugInsColl.Values)
                {
                    if (tfrm is TTDPlugIn)
                    {
                        try
                        {
                             TTDPlugIn plugIn = (TTDPlugIn)tfrm;
                             if (recipientList != null && recipientList.Length > 0)
                             {
                                 foreach (string name in recipientList)
                                 {
                                     // A plugin is added once for each matching name, so a name
                                     // repeated in the list makes that plugin receive the message
                                     // twice.
                                     if (plugIn.Caption == name)
                                     {                                    
                                         recipientObjectList.Add(plugIn);                                    
                                     }
                                 }
                             }
                             else recipientObjectList.Add(plugIn);
                           
                        }
                        catch (System.Exception ex)
                        {
                            TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message, TraceMessageType.Trace);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                TraceMessage.Write(this.ToString(), "GetPluginRecipients " + e.Message, TraceMessageType.Exception);
            }
            return recipientObjectList;
        }

        /// <summary>
        /// Runs on the UI thread via BeginInvoke from OnGenericMessage and hands the message to
        /// each selected plugin; an exception from one plugin is traced and stops delivery to the
        /// rest.
        /// </summary>
        public void HandleGenericMsg(string messageType, GenericTestData data, string pluginNames)
        {
            try
            {
                ArrayList recipientObjectList = GetPluginRecipients(pluginNames);
                foreach (object tfrm in recipientObjectList)
                {
                    if (tfrm is TTDPlugIn)
                    {
                        TTDPlugIn plugin = (TTDPlugIn)tfrm;                        
                        plugin.OnGenericMessage(messageType, data);                       
                    }
                }
            }
            catch (System.Exception e)
            {
                TraceMessage.Write(this.ToString(), "HandleGenericMsg " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Same delivery as HandleGenericMsg for parameter messages, with the fields passed through
        /// unchanged.
        /// </summary>
        public void HandleGenericParamMsg(string messageType, string id, string name, string value, 
            string units, string lowerLimit, string upperLimit, string pluginNames)
        {
            try
            {
                ArrayList recipientObjectList = GetPluginRecipients(pluginNames);

                foreach (object tfrm in recipientObjectList)
                {
                    if (tfrm is TTDPlugIn)
                    {
                        TTDPlugIn plugin = (TTDPlugIn)tfrm;
                        plugin.OnGenericParamMessage(messageType, id, name, value, units, lowerLimit, upperLimit);
                    }
                }
            }
            catch (System.Exception e)
            {
                TraceMessage.Write(this.ToString(), "HandleGenericMsg " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Same delivery as HandleGenericMsg for custom data objects.
        /// </summary>
        public void HandleCustomMsg(object customData, string pluginNames)
        {
            try
            {

                ArrayList recipientObjectList = GetPluginRecipients(pluginNames);
                foreach (object tfrm in recipientObjectList)
                {
                    if (tfrm is TTDPlugIn)
                    {
                        TTDPlugIn plugin = (TTDPlugIn)tfrm;
                        plugin.OnCustomMessage(customData);
                    }
                }
            }
            catch (System.Exception e)
            {
                TraceMessage.Write(this.ToString(), "HandleCustomMsg " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Sends a toolbar command to one plugin. The first part of the text names the plugin and
        /// the rest becomes its message, e.g. "Plot#####Zoom In" sends "Zoom In" to the plugin
        /// captioned "Plot".
        /// </summary>
        private void ProcessPluginMessage(string msg)
        {
            // Splitting on the characters of "#####" cuts at every '#', so arr[0] is the text
            // before the first '#', taken as the plugin caption.
            string[] arr = msg.Split("#####".ToCharArray());

            //the first item in the array is the plugin name. The rest of the message should
            //be passed on to that plugin.
            string plgName = arr[0];
            // Removes the caption and separator wherever they occur, leaving the item text.
            string sendMsg = msg.Replace(plgName + "#####", "");

            // Commands naming a caption that is not in TTDPlugInsColl are dropped silently.
            if (this.TTDPlugInsColl.ContainsKey(plgName))
            {
                //if we have the plugin then send the message string
                ((TTDPlugIn)this.TTDPlugInsColl[plgName]).MenuMessages(sendMsg);
            }
        }
        #endregion

        #region Plugin Toolbars

        /// <summary>
        /// Creates one toolbar per plugin that supplies toolbar items and fills it with one button
        /// per item. Each button key is caption#####item, which HandleToolsClick later routes back
        /// to that plugin through ProcessPluginMessage.
        /// </summary>
        public void LoadPluginToolbars()
        {
            // Toolbars are docked in row 1 from column 1 onward, in the order their plugins are
            // enumerated.
            int iToolbarCounter = 1;

            List<string> plugins = new List<string>();
            foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
            {
                if (tfrm.ToolbarItems != null)
                {
                    plugins.Add(tfrm.Caption.Trim());
                }
            }

            // All toolbars are created in one call, named by trimmed caption, before any buttons
            // are added.
            QTM.UltraToolbarsManager.Toolbars.AddToolbarRange(plugins.ToArray());

            foreach (TTDPlugIn tfrm in this.TTDPlugInsColl.Values)
            {
                bool available = true;

                if (tfrm.ToolbarItems != null)
                {
                    #region Process Added Plugins to be added to the toolbar
                    string plugName = tfrm.Caption.Trim();
                    Infragistics.Win.UltraWinToolbars.UltraToolbar pToolBar = null;
                    if (QTM.UltraToolbarsManager.Toolbars.Exists(plugName))
                    {
                        pToolBar = QTM.UltraToolbarsManager.Toolbars[plugName];
                        pToolBar.DockedRow = 1;
                        // The column counter advances only for toolbars that exist, so docked
                        // toolbars stay next to each other.
                        pToolBar.DockedColumn = iToolbarCounter++;

                        // Images are used only when the plugin supplies exactly one per item;
                        // otherwise the toolbar shows text only and no images are assigned.
                        if (tfrm.ToolImages == null || tfrm.ToolbarItems.Count != tfrm.ToolImages.Images.Count)
                        {
                            QTM.UltraToolbarsManager.Toolbars[tfrm.Caption.Trim()].Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
                            available = false;
                        }

                        int iCounter = 0;

                        foreach (string item in tfrm.ToolbarItems)
                        {
                            string key = tfrm.Caption.Trim() + "#####" + item;

                            Infragistics.Win.UltraWinToolbars.ButtonTool toolBarButton;

                                // An existing tool with the same key is reused, so running this
                                // again does not create duplicate tools.
                                if (QTM.UltraToolbarsManager.Tools.Exists(key))
                                    toolBarButton = (Infragistics.Win.UltraWinToolbars.ButtonTool)QTM.UltraToolbarsManager.Tools[key];
                                else
                                {
                                    toolBarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool(key);
                                    QTM.UltraToolbarsManager.Tools.Add(toolBarButton);
                                }
                        
                            toolBarButton.SharedProps.Caption = item;

                            // Item i takes image i, e.g. items Zoom and Pan with two images give
                            // Zoom image 0 and Pan image 1.
                            if (available)
                                QTM.UltraToolbarsManager.Tools[key].SharedProps.AppearancesSmall.Appearance.Image = tfrm.ToolImages.Images[iCounter];

                            QTM.UltraToolbarsManager.Toolbars[plugName].Tools.AddTool(key);
                            // The first button starts a group, separating it from what comes
                            // before it.
                            if (iCounter == 0)
                            {
                                QTM.UltraToolbarsManager.Toolbars[plugName].Tools[key].InstanceProps.IsFirstInGroup = true;
                            }
                            iCounter++;
                        }
                    }
                    #endregion
                }
            }
        }

        #endregion

        #region Ref Edit: Tree Edit Mode Layout

        private void TestTreeWindow_Enter(object sender, EventArgs e)
        {
        }

        private void TestTreeWindow_Leave(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// The drop-down must be built before a default view can be selected in it.
        /// </summary>
        internal void SetupParamViewDropDown()
        {
            ttdTreeView.SetupParamViewDropDown();
            ttdTreeView.SelectDefaultParamView();
        }

        /// <summary>
        /// Shows or hides the test-case commands in the tree view's menus.
        /// </summary>
        internal void ShowTestCaseMenuCommands(bool show)
        {
            ttdTreeView.ShowTestCaseMenuCommands(show);
        }
    }
}
