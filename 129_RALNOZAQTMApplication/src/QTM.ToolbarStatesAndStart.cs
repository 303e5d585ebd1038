/*
 * Part of the main QTM form holds the static state and helpers that switch toolbar tools on and
 * off, and the StartApp entry point that starts the application. UpdateToolBar maps a
 * RegistrySelectedNode value to one of several setters, each of which writes Enabled or Visible
 * flags on named tools of the static UltraToolbarsManager. Many of those flags follow
 * QSecurity.LockedQGroup, so editing tools stay off while the group is locked. Main parses
 * arguments, loads Workspace.config into WConfig, prepares the plugin directory, builds the form,
 * loads plugins and runs the message loop, in that order, because later steps read what earlier
 * ones set.
 */
using System;
using System.IO;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Cryptography;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.Windows.Forms;

using Microsoft.Win32;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;


using RALNOZA.QTMInterface;
using RALNOZA.QTMKernel;
using RALNOZA.QTMApplication;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMEmbeddedClient;

namespace RALNOZA.QTMApplication
{
    public partial class QTM : System.Windows.Forms.Form, IUIElementCreationFilter
    {
        #region private class variables
        
        /// <summary>
        /// Static, so a single queue is shared by every QTM instance and thread; messageMutex below
        /// is the only lock declared alongside it.
        /// </summary>
        private static ArrayList messageQueue = new ArrayList();
        private static Stack<ArrayList> retryMsgStack = new Stack<ArrayList>();
        
        public static ScenarioHandler scenarioHandler = new ScenarioHandler();

        protected delegate void HandleStatusBarDelegate(TestMsgType msgType, string strMsg, string testIndex, TestResult Result, object Param, string serialNumber);
        private delegate void UpdateUICallback(object provider);
        public delegate void HandleTestResultMsgDelegate(object stateInfo);

        // The kernels this PC's target creates and runs (QTMThisPCTarget.LoadContainer); the COM kernels (CTS, SUITE) it does not load.
        public static SupportedKernels Kernels = new SupportedKernels { DotNetKernel = true, ScriptKernel = true, LabViewKernel = true };

        /// <summary>
        /// Main returns this value once Application.Run ends; it starts at 1, and the early failure
        /// paths in Main return -2 or -1 instead.
        /// </summary>
        private static int exitCode = 1;
        private static QTMArguments qArguments = new QTMArguments();

        private static string currentTreeName = "";

        static FeatureConfig fc = new FeatureConfig(true);
        
        static QTMRegistry registry = new QTMRegistry();

        static PluginConfig TheConfigs = new PluginConfig();

        static WorkspaceConfig wc = new WorkspaceConfig();

        static Mutex messageMutex = new Mutex(false);

        static ArrayList testerConfigurationList = new ArrayList();

        #endregion

        #region private class methods

       

        /// <summary>
        /// Puts the tree tools in their no-selection state. Copy, the parameter views and
        /// Synchronize are forced off, while Cut, Delete, Loop Setup and New Folder stay on only
        /// when QSecurity.LockedQGroup is false.
        /// </summary>
        static void SetEmptyNodeState()
        {

            UltraToolbarsManager.Tools["Copy"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Cut"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Delete"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Loop Setup"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["New Folder"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Synchronize"].SharedProps.Enabled = false;
        }

        /// <summary>
        /// Matches SetEmptyNodeState for the lock-dependent tools, but switches Copy, both
        /// parameter views and Synchronize back on without checking the lock.
        /// </summary>
        private static void ResetToolbarTestTree()
        {
            UltraToolbarsManager.Tools["Copy"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["Cut"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Delete"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Loop Setup"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["New Folder"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["Synchronize"].SharedProps.Enabled = true;

        }


        /// <summary>
        /// Write-only: Paste is the one tool toggled from outside through this setter, and the tree
        /// enter and leave setters only change its visibility or switch it off.
        /// </summary>
        static public bool PasteEnabled
        {
            set { UltraToolbarsManager.Tools["Paste"].SharedProps.Enabled = value; }
        }

        /// <summary>
        /// Nothing happens while UltraToolbarsManager is still null, so calls made before the
        /// toolbars exist are ignored rather than throwing. RemoteTargetConnected,
        /// RemoteTargetDisConnected, DllNodeDisconnectedTarget, TestNode and ScriptNode fall
        /// through with no change, and any value without a case leaves the toolbar as it was.
        /// </summary>
        static public void UpdateToolBar(RegistrySelectedNode nodeStatus)
        {

            if (UltraToolbarsManager != null)
            {
                switch (nodeStatus)
                {
                   
                    case RegistrySelectedNode.DllLoadedNode:
                         SetDllLoadedState();
                      break;
                    case RegistrySelectedNode.DllUnLoadedNode:
                        SetDllUnLoadedState();
                        break;
                    case RegistrySelectedNode.RemoteTargetConnected:
			break;
                    case RegistrySelectedNode.RemoteTargetDisConnected:
			break;
                    case RegistrySelectedNode.ThisPCNode:
                         SetThisPCNodeState();
                        break;
                    case RegistrySelectedNode.DllNodeDisconnectedTarget:
                        break;
                    case RegistrySelectedNode.Empty:
                        SetRegistryEmptyNodeState();
                        break;
                    case RegistrySelectedNode.EntersRegistryTree:
                            SetRegistryEnterState();
                        break;
                    case RegistrySelectedNode.LeavesRegistryTree:
                            SetRegistryLeaveState();
                        break;
                    case RegistrySelectedNode.TestNode:
                        
                        break;
                    case RegistrySelectedNode.ScriptNode:
                        break;
                    
                    case RegistrySelectedNode.EntersTreePanel:
                           SetTreeViewEnterStatus();
                       
                        break;
                    case RegistrySelectedNode.LeavesTreePanel:
                         SetTreeViewLeaveStatus();
                        break;


                }
          }

        }

        /// <summary>
        /// The four DLL setters below each write all four DLL tools, so every call fully replaces
        /// the previous DLL state. For a loaded DLL only UnLoad DLL is on; an unloaded one allows
        /// Load DLL and Delete DLL.
        /// </summary>
        private static void SetDllLoadedState()
        {
            UltraToolbarsManager.Tools["Add DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["UnLoad DLL"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["Load DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Delete DLL"].SharedProps.Enabled = false;
          
        }

        private static void SetDllUnLoadedState()
        {
            UltraToolbarsManager.Tools["Add DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["UnLoad DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Load DLL"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["Delete DLL"].SharedProps.Enabled = true;
            
        }


        /// <summary>
        /// Only Add DLL is offered on the this-PC node; the other three DLL tools need a DLL node.
        /// </summary>
        private static void SetThisPCNodeState()
        {
            UltraToolbarsManager.Tools["Add DLL"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["UnLoad DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Load DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Delete DLL"].SharedProps.Enabled = false;


        }

        /// <summary>
        /// With no registry node selected, all four DLL tools are switched off.
        /// </summary>
        private static void SetRegistryEmptyNodeState()
        {
            UltraToolbarsManager.Tools["Add DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["UnLoad DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Load DLL"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Delete DLL"].SharedProps.Enabled = false;
        }

        /// <summary>
        /// The Targets tool is hidden both on entering and on leaving the registry tree; no shown
        /// setter makes it visible again.
        /// </summary>
        private static void SetRegistryEnterState()
        {
            UltraToolbarsManager.Tools["Targets"].SharedProps.Visible = false;
         
        }

        private static void SetRegistryLeaveState()
        {
            UltraToolbarsManager.Tools["Targets"].SharedProps.Visible = false;
        }

        /// <summary>
        /// Leaving the tree panel hides the edit tools and also disables them, so they are inert
        /// even if another path makes them visible again.
        /// </summary>
        private static void SetTreeViewLeaveStatus()
        {
            UltraToolbarsManager.Tools["Edit"].SharedProps.Visible = false;
            UltraToolbarsManager.Tools["Cut"].SharedProps.Visible = false;
            UltraToolbarsManager.Tools["Copy"].SharedProps.Visible = false;
            UltraToolbarsManager.Tools["Paste"].SharedProps.Visible = false;
            
            UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Visible = false;
            UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Visible = false;
            UltraToolbarsManager.Tools["Synchronize"].SharedProps.Visible = false;

            UltraToolbarsManager.Tools["Edit"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Loop Setup"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Delete"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Cut"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Copy"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Paste"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Synchronize"].SharedProps.Enabled = false;


        }

        /// <summary>
        /// Entering the tree panel shows Cut and Paste only when the group is not locked, and here
        /// Copy is also gated by the lock, unlike ResetToolbarTestTree. Paste is made visible but
        /// not enabled; its enabled state comes through PasteEnabled.
        /// </summary>
        private static void SetTreeViewEnterStatus()
        {
            UltraToolbarsManager.Tools["Edit"].SharedProps.Visible = true;
            UltraToolbarsManager.Tools["Cut"].SharedProps.Visible = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Copy"].SharedProps.Visible = true;
            UltraToolbarsManager.Tools["Paste"].SharedProps.Visible = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Synchronize"].SharedProps.Visible = true;

            UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Visible = true;
            UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Visible = true;

            UltraToolbarsManager.Tools["Edit"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["Loop Setup"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Delete"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Cut"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Copy"].SharedProps.Enabled = !QSecurity.LockedQGroup;
            UltraToolbarsManager.Tools["Synchronize"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["Show Static View of Parameters"].SharedProps.Enabled = true;
            UltraToolbarsManager.Tools["Show Parameters"].SharedProps.Enabled = true;


        }
        
        /// <summary>
        /// Rebuilds the whole tooltip on each hover from seven statusBar values, one per line, such
        /// as "Test Running : ..." followed by "Message : ...". Elements other than
        /// UltraStatusBarUIElement are ignored.
        /// </summary>
        private void ultraStatusBar1_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            try
            {
                if (e.Element is UltraStatusBarUIElement)
                {
                    UltraStatusBarUIElement uiElement = (UltraStatusBarUIElement)e.Element;

                    string ttsMsg = "";

                    ttsMsg += "Test Running : " + statusBar.TestMessage;
                    ttsMsg += "\nMessage : " + statusBar.DebugMessage;
                    ttsMsg += "\nLoop Details : " + statusBar.LoopMessage;
                    ttsMsg += "\nCurrent Unit : " + statusBar.UnitMessage;
                    ttsMsg += "\nPlugin Message : " + statusBar.PluginMessage;
                    ttsMsg += "\nTest Elapsed Time : " + statusBar.CurrentTestElapsedTime;
                    ttsMsg += "\nTotal Elapsed Time : " + statusBar.ElapsedTime;


                    // The tooltip is set and activated only when WConfig.ShowToolTips is on;
                    // otherwise whatever tooltip was set earlier is left in place.
                    if ((ttsMsg != null) && (WConfig.ShowToolTips == true))
                    {

                        toolTip1.SetToolTip(ultraStatusBar1, ttsMsg);
                        toolTip1.Active = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the status values is written to the trace log and
                // swallowed, so a hover never surfaces an error to the user.
                TraceMessage.Write(this.ToString(), "ultraTreeTTDView_MouseEnterElement " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Only a TestResultPlugin is passed on to the Scheduler; a null plugin or any other plugin
        /// type fails the as-cast and is ignored.
        /// </summary>
        internal static void SendLogDoneMessage(BasePlugin plugin)
        {
            TestResultPlugin resultplugin = plugin as TestResultPlugin;
            if (resultplugin != null)
            {
                Scheduler.SendLogDoneMessage(resultplugin);
            }
        }
        #endregion
        
        /// <summary>
        /// Passed-in default tooltip info is returned for every element; only a ButtonUIElement has
        /// its text replaced, so other elements keep the default text.
        /// </summary>
        internal class EditorButtonToolTipProvider : IToolTipItem
        {
            #region IToolTipItem Members

            ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition,
                UIElement element,
                UIElement previousToolTipElement,

                ToolTipInfo toolTipInfoDefault)
            {
                // Show the button's own text as its tooltip.
                if (element is ButtonUIElement)
                {
                    ButtonUIElement btn = element as ButtonUIElement;
                    toolTipInfoDefault.ToolTipText = btn.Text;
                }

                return toolTipInfoDefault;
            }

            #endregion IToolTipItem Members
        }
        #region Nested classes

        /// <summary>
        /// Bundles a test id, a pass/fail flag and an untyped payload; note the constructor takes
        /// id, result, then payload, which is not the field order.
        /// </summary>
        public class TestResultInfo
        {
            public int iTestID;
            public object obj;
            public bool bResult;

            public TestResultInfo(int iID, bool bRes, object obj1)
            {
                iTestID = iID;
                obj = obj1;
                bResult = bRes;
            }
        }

        /// <summary>
        /// Class that contains QTM Application Startup code
        /// </summary>
        public class StartApp
        {
            /// <summary>
            /// Windows Forms needs the single-threaded apartment for the main UI thread, including
            /// for common dialogs such as the folder browser used in the property editors.
            /// </summary>
            [STAThread]
            public static int Main(string[] args)
            {
                try
                {
                    TraceMessage.StartXMLLogging();

                    bool configError = false;

                    CustomExceptionHandler customException = new CustomExceptionHandler();
                    // UI-thread exceptions and unhandled exceptions from any other thread both go
                    // to the same CustomExceptionHandler instance.
                    Application.ThreadException += new ThreadExceptionEventHandler(customException.OnUIThreadException);
                    AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(customException.OnThreadException);
                    
                   
                    Application.EnableVisualStyles();
                    Application.DoEvents();

                    QTMArguments qArguments = new QTMArguments();

                    // A failed parse prints usage and returns -2 before any configuration, splash
                    // screen or form is created.
                    bool argumentsSucceeded = qArguments.Parse(args);

                    if (argumentsSucceeded == false)
                    {
                        qArguments.Usage();
                        return -2;
                    }

                    TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM.StartApp.Main", "FeatureConfigInfo.ExportToStruct();", TraceMessageType.Trace);

                    // RunTimeConfig is filled before LoadWConfig, and the workspace config must
                    // load before the splash check below, which reads WConfig.SuppressSpashScreen.
                    GlobalInformation.RunTimeConfig = FeatureConfigInfo.ExportToStruct();
                    TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM.StartApp.Main", "LoadWConfig()", TraceMessageType.Trace);
                    // A load failure does not stop startup: LoadWConfig has already put defaults
                    // into WConfig, and the error dialog waits until the splash screen is closed.
                    if (!LoadWConfig())
                        configError = true;


                    TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM.StartApp.Main", "QSPR Arguments " + String.Join(" ", args), TraceMessageType.Trace);
                    TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM.StartApp.Main", "Automation mode set to " + GlobalStatus.AutomationMode.ToString(), TraceMessageType.Trace);

                    // The splash is shown only when the workspace config does not suppress it and
                    // the arguments ask for it; either one alone turns it off.
                    if (QTM.WConfig.SuppressSpashScreen == false && qArguments.ShowSplashScreen)
                    {
                        SplashScreen.ShowSplashScreen(true);
                    }
                    else
                    {
                        SplashScreen.ShowSplashScreen(false);
                    }

                    // Creates the plugins folder and sets PluginManager.FullTrustPath before the
                    // form is built and LoadPlugins runs.
                    QTM.StartApp.InitPluginDirectories();

                    // The constructor receives only HideWindow; the full parsed arguments are
                    // stored in QTM.QArguments after the constructor returns, and the global
                    // variables are set after that.
                    QTM form = new QTM(qArguments.HideWindow);
                    QTM.QArguments = qArguments;
                    // Each /gv:NAME=VALUE is a global variable from the start (the automation plug-in reads its server's port so).
                    foreach (KeyValuePair<string, string> gv in qArguments.GlobalVariables)
                        GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable(gv.Key, gv.Value);

                    SplashScreen.Message = "Loading Configurations ...";
                    SplashScreen.Message = "Loading Plugins ...";
                    form.LoadPlugins();
                    SplashScreen.CloseForm();

                    if (configError)
                        AppMessageDialog.Show("Loading Workspace config failed. QSPR is using the defaults. Please re do the workspace changes from 'Options\\EditConfigurations'.",
                            "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);

                    // ApplicationLoaded is set only after plugins are loaded and the parameter
                    // view drop-down is prepared, just before the message loop begins.
                    QTM.STestTreeWindowCollection.SetupParamViewDropDown();

                    GlobalStatus.ApplicationLoaded = true;
                    // Application.Run blocks until the main form closes, after which exitCode is
                    // returned.
                    Application.Run(form);

                    return QTM.exitCode;
                }
                catch (System.Security.SecurityException ex)
                {
                    TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM", "Main Security Exception" + ex.ToString(), TraceMessageType.Exception);
                    AppMessageDialog.Show("This application must be fully trusted to implement plugin functionality. Please run from a local drive.",
                        "Insufficient Permissions", DialogResult.OK, MessageDialogType.CriticalException);
                }
                catch (Exception ex)
                {
                    TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM", "Main " + ex.ToString(), TraceMessageType.Exception);
                    AppMessageDialog.Show("ERROR: " + ex.ToString(), "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.CriticalException);
                }

                return -1;
            }

            /// <summary>
            /// Only a SecurityException raised on a thread produces a dialog here; every other
            /// exception passes through with no action.
            /// </summary>
            private static void OnThreadException(object sender, ThreadExceptionEventArgs args)
            {
                if (args.Exception is System.Security.SecurityException)
                {
                    AppMessageDialog.Show("One of the plugins attempted an operation that was not allowed by security policy!", "Bad Plugin Behavior Error", DialogResult.OK,
                        MessageDialogType.CriticalException);
                }
                
            }

            /// <summary>
            /// Loads the basic configuration file
            /// </summary>
            /// <returns>True if everything goes well, false otherwise</returns>
            private static bool LoadWConfig()
            {
                TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM.StartApp", "LoadWConfig", TraceMessageType.Trace);

                bool retVal = true;
                FileStream fs = null;

                try
                {
                    // The path is the executable's folder joined with
                    // FeatureConfigInfo.ConfigDirectory and "Workspace.config"; for example a
                    // ConfigDirectory of "Config" gives <exe folder>\Config\Workspace.config. If
                    // ConfigDirectory were an absolute path, Path.Combine would drop the
                    // executable folder.
                    string fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.ConfigDirectory, "Workspace.config"));
                    XmlSerializer serializer = new XmlSerializer(typeof(WorkspaceConfig));

                    // A missing file is not an error: defaults are used and the method still
                    // returns true. Only an exception, such as XML that does not deserialize,
                    // returns false.
                    if (File.Exists(fileName))
                    {
                        fs = new FileStream(fileName,
                        System.IO.FileMode.Open,
                        System.IO.FileAccess.Read,
                        System.IO.FileShare.Read);

                        if (fs != null)
                        {
                            TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM.StartApp", "Loading config from " + fileName, TraceMessageType.Trace);
                            WorkspaceConfig config = (WorkspaceConfig)serializer.Deserialize(fs);
                            WConfig = config;
                            fs.Close();
                        }
                    }
                    else
                    {
                        TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM.StartApp", "No config file found reverting to default config ", TraceMessageType.Trace);
                        WConfig = new WorkspaceConfig();
                    }

                }
                catch (Exception ex)
                {
                    // Even on failure WConfig is replaced with a fresh default, so callers can
                    // always read it after this method.
                    WConfig = new WorkspaceConfig();
                    retVal = false;
                    TraceMessage.WriteAlways("RALNOZA.QTMApplication.QTM.StartApp", "LoadWConfig " + ex.ToString(), TraceMessageType.Exception);
                }
                finally
                {
                    // The stream is closed here as well, so it is released when Deserialize throws
                    // before the Close in the try block.
                    if (fs != null)
                        fs.Close();
                }

                return retVal;
            }

            private static void InitPluginDirectories()
            {
                TraceMessage.Write("RALNOZA.QTMApplication.QTM", "InitPluginDirectories", TraceMessageType.Trace);

                try
                {
                    //Initialize FullTrustPath with full directory
                    string fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), FeatureConfigInfo.PluginsDirectory);
                    // CreateDirectory does nothing when the folder exists, so this is safe on
                    // every start; it throws only for problems such as an invalid path or a denied
                    // write.
                    Directory.CreateDirectory(fileName);

                    Wintellect.Extensibility.PluginManager.FullTrustPath = fileName;
                }
                catch (Exception ex)
                {
                    // A failure is only traced; FullTrustPath is then left unset and startup
                    // continues without it.
                    TraceMessage.Write("RALNOZA.QTMApplication.QTM" , "InitPluginDirectories " + ex.Message , TraceMessageType.Exception);
                }
            }
        }
        #endregion
    }
}
