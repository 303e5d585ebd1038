/*
 * Hosts a set of debug-window plugins, keyed by caption, in a WPF control, and routes messages,
 * text and menu commands to them. The public On... entry points queue their work with BeginInvoke
 * through delegate fields that are wired when the control is built. That work then reaches every
 * plugin, or only the plugins named in a comma-separated list. Debug text for a window name that
 * is not yet registered creates a new DebugWin and adds it to the current layout. Plugins are laid
 * out as tabs, stacked rows or side-by-side columns inside DebugWinDockPanel. The chosen grouping
 * is read from an XML docking file at construction and written back when the "Exit" tool command
 * arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using RALNOZA.QsprShared;
using RALNOZA.QsprShared.Config;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Utilities;
using RALNOZA.QTMInterface;
using QSPRUtility = RALNOZA.QsprShared.Utilities.QTMUtility;
using TabControl = System.Windows.Controls.TabControl;
using UserControl = System.Windows.Controls.UserControl;


using QsprMiscShared.Utilities;
namespace RALNOZA.QTMApplication
{
    /// <summary>
    ///     Interaction logic for WPFDebugWindowColl.xaml
    /// </summary>
    public partial class WPFDebugWindowColl : UserControl
    {
        #region Variables

        private const string DEBUG_DOCKING_FNAME = "DebugDocking.config";

        /// <summary>
        /// Holds every hosted plugin, keyed by caption or window name with case-sensitive ordinal
        /// matching. The key is also the tab or header text in the layouts. Dictionary iteration
        /// order decides the order in which windows are laid out and messaged. Adding a duplicate
        /// key throws, so each caption can appear only once.
        /// </summary>
        private Dictionary<string, DebugWindowPlugIn> winCollection =
            new Dictionary<string, DebugWindowPlugIn>(StringComparer.Ordinal);

        /// <summary>
        /// Each delegate field here is called inside a BeginInvoke lambda by the matching On...
        /// method. The fields stay null until WPFDebugWinColl_Loaded assigns them.
        /// </summary>
        private HandleCreateWinDelegate del;
        private HandleHTMLWinDelegate htmlDel;
        private HandlePrintWinDelegate printDel;
        private HandleTPL2WinDelegate tpl2Del;
        private HandleGenericMessageDelegate genericMsgDel;

        private HandleGenericParamMessageDelegate genericParamMsgDel;
        private HandleCustomMessageDelegate customMsgDel;

        private HandleClearDebugMsgDelegate clearDelegate;
        private HandleSaveDebugMsgDelegate saveDelegate;

        private HandleClearAllDebugMsgDelegate clearAllDelegate;
        private HandleSaveAllDebugMsgDelegate saveAllDelegate;

        private HandleSetDebugWindowInFocusDelegate setDebugWindowInFocusDelegate;

        private HandleRemoveDebugWindowDelegate removeDebugWinDelegate;

        /// <summary>
        /// Name of the window whose text is still shown when the current test has logging off,
        /// provided ShowDebugMessages is on (see OnTextOut).
        /// </summary>
        private string TEMP_DEBUG_WINDOW = "Temp";

        private QSPRMainWindow qsprWindow;

        /// <summary>
        /// Static, so one value is shared by every instance; it is read through
        /// IsDebugWindowsMaximized.
        /// </summary>
        private static bool maximized = false;

        /// <summary>
        /// Last workspace configuration received in OnConfigInfo. It is handed to plugins and
        /// DebugWins registered later, and stays null until OnConfigInfo runs.
        /// </summary>
        private WSpaceConfig wsc;
        
        /// <summary>
        /// Static list shared by all instances, holding at most one entry per WindowName when
        /// filled through the DockedWindowCollection setter.
        /// </summary>
        private static List<DockConfig> dockedWindowCollection = new List<DockConfig>();

        /// <summary>
        /// Raised just before an on-demand DebugWin is placed in the layout; CreatedNewWindowEvent
        /// is raised just after.
        /// </summary>
        public event CreatingNewWindowEventHandler CreatingNewWindowEvent;
       
        public event CreatedNewWindowEventHandler CreatedNewWindowEvent;

        public event DebugCollDelegate OnDebugCollEvent;

        public delegate void CreatingNewWindowEventHandler(object sender, EventArgs e);

        public delegate void CreatedNewWindowEventHandler(object sender, EventArgs e);

        public delegate void DebugCollDelegate(object sender, PluginMenuEventsArgs e);

        public delegate void HandleClearAllDebugMsgDelegate();

        public delegate void HandleClearDebugMsgDelegate(string windowName);

        public delegate void HandleCreateWinDelegate(object stateInfo);

        public delegate void HandleCustomMessageDelegate(object customData, string pluginNames);

        public delegate void HandleGenericMessageDelegate(string messageType, GenericTestData data, string pluginNames);

        public delegate void HandleGenericParamMessageDelegate(string messageType, string id, string name, string value, string units,
                                                              string lowerLimit, string upperLimit, string pluginNames);

        public delegate void HandleHTMLWinDelegate(string windowName, HTMLCommand command, string info);

        public delegate void HandlePrintWinDelegate(object stateInfo);

        public delegate void HandleRemoveDebugWindowDelegate(string debugWindowName);

        public delegate void HandleSaveAllDebugMsgDelegate(bool appendText);

        public delegate void HandleSaveDebugMsgDelegate(string windowName, bool appendText);

        public delegate void HandleSetDebugWindowInFocusDelegate(string debugWindowName);

        public delegate void HandleTPL2WinDelegate(string windowName, Tpl2Command command, Tpl2Info info);

        /// <summary>
        /// Must be set before text or messages arrive, because filtering and on-demand window
        /// creation read QSPRWindow.WConfig.
        /// </summary>
        public QSPRMainWindow QSPRWindow
        {
            get { return qsprWindow; }
            set { qsprWindow = value; }
        }


        /// <summary>
        /// Replaced by LoadLayout when a docking file exists, and written back by
        /// SaveDockingConfiguration.
        /// </summary>
        private DebugWinCollectionUISettings debugWinCollUISettings = new DebugWinCollectionUISettings();

        public const string MAXIMIZE = "Maximize";

        public const string RESTORE = "Restore";

        public const string TAB_GROUP = "Tab Group";
        public const string HORIZ_SPLIT = "Horizontal Split";
        public const string VERT_SPLIT = "Vertical Split";
        public const string SLIDING_GROUP = "Sliding Group";

        /// <summary>
        /// Selects which layout ArrangeDebugWindows builds. It keeps the enum's default value until
        /// LoadLayout reads a saved file or DebugGrouping is set.
        /// </summary>
        private DebugWindowsGroupings currentGrouping;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: delegates are wired first, then the saved grouping is read, then an
        /// empty container for that grouping is put in the panel. AddNewDebugWindow later appends
        /// windows into that container.
        /// </summary>
        public WPFDebugWindowColl()
        {
            InitializeComponent();
            WPFDebugWinColl_Loaded(this, null);
            LoadLayout();
            ArrangeDebugWindows();
        }


        /// <summary>
        /// The grouping is taken from the settings only when the file exists. If deserializing
        /// yields null, fresh default settings are used and their grouping applies.
        /// </summary>
        private void LoadLayout()
        {
            string dockingFilePath = GetDockingFilePath();
            if (System.IO.File.Exists(dockingFilePath))
            {
                debugWinCollUISettings = QSPRUtility.Deserialize<DebugWinCollectionUISettings>(GetDockingFilePath(), SerializationTypes.XML);
                if (debugWinCollUISettings == null)
                {
                    debugWinCollUISettings = new DebugWinCollectionUISettings();
                }
                currentGrouping = debugWinCollUISettings.DebugWinGrouping;
            }
        }

        private void WPFDebugWinColl_Loaded(object sender, RoutedEventArgs e)
        {
            // The dispatch delegates are assigned here, which the constructor also calls, so
            // messages marshalled before Loaded runs find them set.
            del = HandleDebugMsg;
            genericMsgDel = HandleGenericMsg;
            genericParamMsgDel = HandleGenericParamMsg;
            customMsgDel = HandleCustomMsg;
            tpl2Del = HandleTPL2Msg;
            htmlDel = HandleHTMLMsg;
            clearDelegate = HandleClearDebugMsg;
            saveDelegate = HandleSaveDebugMsg;
            clearAllDelegate = HandleClearAllDebugMsg;
            saveAllDelegate = HandleSaveAllDebugMsg;
            setDebugWindowInFocusDelegate = HandleSetDebugWindowInFocusMsg;
            removeDebugWinDelegate = HandleRemoveDebugWindow;
        }

        #endregion

        #region IMessaging interface

        /// <summary>
        /// Like every IMessaging method below, this only queues the handler with BeginInvoke and
        /// returns. The handler catches and traces its own failures.
        /// </summary>
        public void OnGenericMessage(string messageType, GenericTestData data, string pluginNames)
        {
            this.BeginInvoke(()=>
            {
                this.genericMsgDel(messageType, data, pluginNames);
            });
        }

        public void OnGenericParamMessage(string messageType, string id, string name, string value, string units,
                                     string lowerLimit, string upperLimit, string pluginNames)
        {
            this.BeginInvoke(()=>
            {
                this.genericParamMsgDel(messageType, id, name, value, units, lowerLimit, upperLimit, pluginNames);
            });
        }

        public void OnCustomMessage(object messageData, string pluginNames)
        {
            this.BeginInvoke(()=>
            {
                this.customMsgDel(messageData, pluginNames);
            });
        }

        public void OnTPL2WindowMessage(string windowName, Tpl2Command command, Tpl2Info info)
        {
            this.BeginInvoke(()=>
            {
                this.tpl2Del(windowName, command, info);
            });
        }

        public void OnHTMLWindowMessage(string windowName, HTMLCommand command, string info)
        {
            this.BeginInvoke(()=>
            {
                this.htmlDel(windowName, command, info);
            });
        }

        public void OnClearMessage(string strWindowName)
        {
            this.BeginInvoke(()=>
            {
                this.clearDelegate(strWindowName);
            });
        }

        public void OnSaveMessage(string strWindowName, bool appendText)
        {
            this.BeginInvoke(()=>
            {
                this.saveDelegate(strWindowName, appendText);
            });
        }

        public void OnClearAllMessage()
        {
            this.BeginInvoke(()=>
            {
                this.clearAllDelegate();
            });
        }

        public void OnSaveAllMessages(bool appendText)
        {
            this.BeginInvoke(()=>
            {
                this.saveAllDelegate(appendText);
            });
        }

        public void OnSetDebugWindowInFocus(string debugWindowName)
        {
            this.BeginInvoke(()=>
            {
                this.setDebugWindowInFocusDelegate(debugWindowName);
            });
        }

        /// <summary>
        /// HandleRemoveDebugWindow only removes DebugWin instances, so other plugin types ignore
        /// this request.
        /// </summary>
        public void OnRemoveDebugWindow(string debugWindowName)
        {
            this.BeginInvoke(()=> {

                this.removeDebugWinDelegate(debugWindowName);
            });
        }

        #endregion

        #region Arrange Docking

        /// <summary>
        /// Setting the grouping rebuilds the whole layout from winCollection, discarding the
        /// previous container in the panel.
        /// </summary>
        public DebugWindowsGroupings DebugGrouping
        {
            get { return currentGrouping; }
            set
            {
                currentGrouping = value;
                ArrangeDebugWindows();
            }
        }

        /// <summary>
        /// Filters, renames and queues one piece of text. Text passes the first gate when the
        /// current test's MsgData has LoggingEnabled, or when it targets the Temp window and
        /// ShowDebugMessages is on. Then its level must be within DebugTraceLevel.
        /// </summary>
        public void OnTextOut(string strWindowName, string strWindowText, TraceLevel traceLevel, bool NoEndOfLine)
        {

            object _testDataFromGlobal;
            // The stored object is cast to MsgData, so the global must hold a MsgData or be null.
            RALNOZA.GlobalVariableManager.QTMGlobalVariable.GetGlobalVariableObject("CurrentTestDetails", out _testDataFromGlobal);
            if ((_testDataFromGlobal != null && ((MsgData)_testDataFromGlobal).LoggingEnabled) 
                ||//Showing the debug message based on the show debug message flag.
                (strWindowName == TEMP_DEBUG_WINDOW && QSPRWindow.WConfig.ShowDebugMessages))
            {
                // TraceLevel runs Off=0, Error=1, Warning=2, Info=3, Verbose=4. With
                // DebugTraceLevel=Warning, Error (1) and Warning (2) pass, while Info (3) and
                // Verbose (4) are dropped. Off on either side drops everything.
                if ((traceLevel <= QSPRWindow.WConfig.DebugTraceLevel) && (QSPRWindow.WConfig.DebugTraceLevel != TraceLevel.Off) && (traceLevel != TraceLevel.Off))
                {
                    // Splits text by level into sibling windows. For example, Error text for
                    // "Main" goes to "Main - Error", while Verbose text stays in "Main". Each
                    // derived name becomes its own DebugWin when first used.
                    if (QSPRWindow.WConfig.SeperateTraceLevelWindows == true)
                    {
                        switch (traceLevel)
                        {
                            case TraceLevel.Verbose:
                                break;
                            case TraceLevel.Error:
                                strWindowName = strWindowName + " - Error";
                                break;
                            case TraceLevel.Warning:
                                strWindowName = strWindowName + " - Warning";
                                break;
                            case TraceLevel.Info:
                                strWindowName = strWindowName + " - Info";
                                break;
                        }
                    }
                    // Callers pass NoEndOfLine=true to keep writing on the same line; otherwise
                    // CRLF is appended.
                    if (!NoEndOfLine)
                    {
                        strWindowText += "\r\n";
                    }
                    // The final name and text are fixed into DebugInfo now, so the queued call
                    // uses the values chosen here.
                    DebugInfo debugInfo = new DebugInfo(strWindowName, strWindowText, traceLevel);
                    this.BeginInvoke(() => {

                        del(debugInfo);
                    });
                }
            }
        }
        #endregion

        /// <summary>
        /// Registration happens in this order: dictionary, scheduler plugin list, layout, then
        /// configuration. A duplicate caption throws at the first step and is shown in a dialog. If
        /// a later step fails, the plugin remains in the earlier collections.
        /// </summary>
        public void AddDebugWindowPlugIn(DebugWindowPlugIn dWin)
        {
            try
            {
                winCollection.Add(dWin.Caption, dWin);
                QSPRWindow._scheduler.GlobalStatus.PluginList.Add(dWin.Caption);
                CreateWindow(dWin);
                dWin.OnConfigInfo(wsc);
            }
            catch (Exception ex)
            {
                AppMessageDialog.Show(ex.Message, DialogResult.OK);
            }
        }

        /// <summary>
        /// When called off the control's thread, re-queues itself with BeginInvoke and returns, so
        /// placement happens later on the control's thread. Failures are logged, then rethrown as a
        /// new Exception whose message carries the original message, inner exception and source as
        /// text.
        /// </summary>
        private void CreateWindow(DebugWindowPlugIn dWin)
        {
            try
            {
                QSPRUtility.WriteLogMsg("In CreateWindow method before doing the begin Invoke",
                                QSPRUtility.IssueType.FileLog);
                QSPRUtility.WriteLogMsg("Current Thread ID: " + Thread.CurrentThread.ManagedThreadId,
                                QSPRUtility.IssueType.FileLog);
                QSPRUtility.WriteLogMsg("Current Thread aparment state: " + Thread.CurrentThread.GetApartmentState(),
                                QSPRUtility.IssueType.FileLog);
                QSPRUtility.WriteLogMsg("Current stackTrace: "+Environment.StackTrace,
                                QSPRUtility.IssueType.FileLog);

                if (this.InvokeRequired())
                {
                    this.BeginInvoke(()=>
                    {
                        this.CreateWindow(dWin);
                    });
                    return;
                }
                // Makes the plugin fill whatever host LoadPluginContainer gives it.
                dWin.Dock = DockStyle.Fill;
                AddNewDebugWindow(dWin, dWin.Caption);
            }
            catch (Exception ex)
            {
                QSPRUtility.WriteLogMsg("Exception in CreateWindow; Error: " + ex.Message + ex.InnerException + ex.Source, QSPRUtility.IssueType.FileLog);
                throw new Exception("Create Window failed, " + ex.Message + ex.InnerException + ex.Source);
            }
        }

        /// <summary>
        /// Uses the same thread check and re-queue as CreateWindow. It removes the window from the
        /// layout only; winCollection is left unchanged.
        /// </summary>
        private void RemoveWindow(DebugWindowPlugIn dWin)
        {
            try
            {
                QSPRUtility.WriteLogMsg("In RemoveWindow method before doing the begin Invoke", QSPRUtility.IssueType.FileLog);
                QSPRUtility.WriteLogMsg("Current Thread ID: " + Thread.CurrentThread.ManagedThreadId, QSPRUtility.IssueType.FileLog);
                QSPRUtility.WriteLogMsg("Current Thread aparment state: " + Thread.CurrentThread.GetApartmentState(), QSPRUtility.IssueType.FileLog);
                QSPRUtility.WriteLogMsg("Current stackTrace: " + Environment.StackTrace, QSPRUtility.IssueType.FileLog);

                if (this.InvokeRequired())
                {
                    this.BeginInvoke(() => {

                        this.RemoveWindow(dWin);
                    });
                    return;
                }
                RemoveDebugWindow(dWin, dWin.Caption);
            }
            catch (Exception ex)
            {
                QSPRUtility.WriteLogMsg("Exception in RemoveWindow; Error: " + ex.Message + ex.InnerException + ex.Source, QSPRUtility.IssueType.FileLog);
                throw new Exception("Remove Window failed, " + ex.Message + ex.InnerException + ex.Source);
            }
        }

        /// <summary>
        /// Stores the config for windows created later, then forwards it to each plugin. A plugin
        /// that throws is skipped silently so the rest still receive it.
        /// </summary>
        public void OnConfigInfo(WSpaceConfig wsc)
        {
            this.wsc = wsc;

            foreach (DebugWindowPlugIn dWin in winCollection.Values)
            {
                try
                {
                    dWin.OnConfigInfo(wsc);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Each plugin decides for itself whether it handles the file.
        /// </summary>
        public void OpenFile(string fileName)
        {
            try
            {
                //If the file doesn't exist, don't bother passing it to the plugin.
                if (!System.IO.File.Exists(fileName))
                {
                    RALNOZA.QsprShared.Dialogs.AppMessageDialog.Show("File could not be found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK);
                    return;
                }

                // A single try surrounds the loop, so if one plugin throws, the remaining plugins
                // do not get the file; the failure is only traced.
                try
                {
                    foreach (DebugWindowPlugIn dWin in winCollection.Values)
                    {
                        dWin.OpenFile(fileName);
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(this.ToString(), "OpenFile " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "Open file for DebugWinColl failed, " + ex.Message);
            }
        }

        /// <summary>
        /// Forwards the whole queue to every plugin, then may pre-create the configured debug
        /// windows.
        /// </summary>
        public void OnMsg(ArrayList messageQueue)
        {
            TraceMessage.Write(this.ToString(), "OnMsg", TraceMessageType.Information);
            try
            {
                foreach (DebugWindowPlugIn dWin in winCollection.Values)
                {
                    dWin.OnMsg(messageQueue);
                }

                //Show all the debug windows only when the
                //file has been loaded with QSPR configuration
                if (QSPRWindow.WConfig.CreateDebugWindowsOnLoading && !String.IsNullOrEmpty(QSPRWindow.WConfig.ListofDebugWinNames))
                {
                    // Each element is cast to MsgData, so any other type ends the method through
                    // the outer catch.
                    foreach (MsgData msgData in messageQueue)
                    {
                        if (msgData.msgType == TestMsgType.tmtOpenFile)
                        {
                            foreach (string windowName in QSPRWindow.WConfig.ListofDebugWinNames.Split(','))
                            {
                                // Empty Verbose text goes through HandleDebugMsg, which creates
                                // the window if missing and writes nothing visible.
                                HandleDebugMsg(new DebugInfo(windowName, "", TraceLevel.Verbose));
                            }
                            // Stops after the first open-file message, so the list is processed
                            // once per queue even if several are present.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "OnMsg " + ex.Message);
            }
        }

        /// <summary>
        /// Delivery runs inside one try, so a plugin that throws stops delivery to the plugins
        /// after it.
        /// </summary>
        public void HandleGenericMsg(string messageType, GenericTestData data, string pluginNames)
        {
            try
            {
                List<DebugWindowPlugIn> recipients = GetPluginRecipients(pluginNames);
                foreach (DebugWindowPlugIn dWin in recipients)
                {
                    dWin.OnGenericMessage(messageType, data);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleGenericMsg " + ex.Message);
            }
        }

        public void HandleGenericParamMsg(string messageType, string id, string name, string value, string units,
                                                 string lowerLimit, string upperLimit, string pluginNames)
        {
            try
            {
                List<DebugWindowPlugIn> recipients = GetPluginRecipients(pluginNames);
                foreach (DebugWindowPlugIn dWin in recipients)
                {
                    dWin.OnGenericParamMessage(messageType, id, name, value, units, lowerLimit, upperLimit);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleGenericParamMsg " + ex.Message);
            }
        }

        /// <summary>
        /// Selects target plugins from a comma-separated caption list. A null or empty list selects
        /// every plugin. Otherwise each caption must match exactly, case-sensitive and untrimmed.
        /// With "Main,Graph", the plugins captioned "Main" and "Graph" are returned in
        /// winCollection order, not list order. "Main,Main" adds the same plugin twice, so it
        /// receives the message twice. Errors return whatever was collected so far.
        /// </summary>
        private List<DebugWindowPlugIn> GetPluginRecipients(string pluginNames)
        {
            List<DebugWindowPlugIn> recipients = new List<DebugWindowPlugIn>();
            try
            {
                string[] recips = null;
                if (!string.IsNullOrEmpty(pluginNames))
                {
                    recips = pluginNames.Split(new char[] { ',' });
                }
                foreach (DebugWindowPlugIn dWin in winCollection.Values)
                {
                    try
                    {
                        if (recips != null && recips.Length > 0)
                        {
                            foreach (string recip in recips)
                            {
                                if (dWin.Caption == recip)
                                {
                                    recipients.Add(dWin);
                                }
                            }
                        }
                        else
                        {
                            recipients.Add(dWin);
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message, TraceMessageType.Information);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "GetPluginRecipients " + ex.Message);
            }

            return recipients;
        }

        public void HandleCustomMsg(object customData, string pluginNames)
        {
            try
            {
                List<DebugWindowPlugIn> recipients = GetPluginRecipients(pluginNames);
                foreach (DebugWindowPlugIn dWin in recipients)
                {
                    dWin.OnCustomMessage(customData);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleCustomMsg " + ex.Message);
            }
        }

        /// <summary>
        /// Broadcasts to every plugin with the window name attached, leaving each plugin to decide
        /// whether the command is for it. A plugin that throws is traced at Information level and
        /// the rest still receive the command.
        /// </summary>
        public void HandleTPL2Msg(string windowName, Tpl2Command command, Tpl2Info commandInfo)
        {
            try
            {
                foreach (DebugWindowPlugIn dWin in winCollection.Values)
                {
                    try
                    {
                        dWin.OnTpl2Message(windowName, command, commandInfo);
                    }
                    catch (Exception ex)
                    {
                        TraceMessage.Write(this.ToString(), "HandleTPL2Msg " + ex.Message, TraceMessageType.Information);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleTPL2Msg " + ex.Message);
            }
        }

        /// <summary>
        /// Same broadcast and per-plugin error handling as HandleTPL2Msg, for HTML commands.
        /// </summary>
        public void HandleHTMLMsg(string windowName, HTMLCommand command, string commandInfo)
        {
            try
            {
                foreach (DebugWindowPlugIn dWin in winCollection.Values)
                {
                    try
                    {
                        dWin.OnHTMLMessage(windowName, command, commandInfo);
                    }
                    catch (Exception ex)
                    {
                        TraceMessage.Write(this.ToString(), "HandleHTMLMsg " + ex.Message, TraceMessageType.Information);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleHTMLMsg " + ex.Message);
            }
        }

        /// <summary>
        /// Unknown names and plugins that are not DebugWin are ignored. The entry is removed from
        /// winCollection before the layout update, so a grid rebuild no longer includes it. The
        /// scheduler's plugin list is not changed here.
        /// </summary>
        public void HandleRemoveDebugWindow(string windowName)
        {
            if (winCollection.ContainsKey(windowName))
            {
                DebugWindowPlugIn plugIn = winCollection[windowName];

                if (plugIn is DebugWin)
                {
                    winCollection.Remove(windowName);
                    RemoveDebugWindow(plugIn, windowName);                    
                }
            }
        }

        /// <summary>
        /// First offers the text to every registered plugin through DebugText, then makes sure a
        /// DebugWin exists for the name and writes the text into it. A window created here was not
        /// in the collection during the DebugText loop, so it gets the text only through OnTextOut.
        /// </summary>
        public void HandleDebugMsg(object stateInfo)
        {
            // This cast is outside the try, so a non-DebugInfo argument throws to the caller.
            DebugInfo di = (DebugInfo)stateInfo;
            try
            {
                foreach (DebugWindowPlugIn dWin in winCollection.Values)
                {
                    try
                    {
                        dWin.DebugText(di.strWindowName, di.strWindowText);
                    }
                    catch (Exception ex)
                    {
                        TraceMessage.Write(this.ToString(), "HandleDebugMsg " + ex.Message, TraceMessageType.Information);
                        continue;
                    }
                }

                DebugWin d = null;
                if (!winCollection.ContainsKey(di.strWindowName))
                {
                    // Configuration is applied before CreateWindow. If CreateWindow re-queues
                    // itself from another thread, CreatedNewWindowEvent fires before the window is
                    // actually placed.
                    d = new DebugWin(QSPRWindow.WConfig);
                    d.WindowName = di.strWindowName;
                    winCollection.Add(di.strWindowName, d);
                    d.OnConfigInfo(wsc);
                    OnCreatingNewWindow();
                    CreateWindow(d);
                    OnCreatedNewWindow();
                    
                }
                else
                {
                    // If the name belongs to a plugin that is not a DebugWin, this cast throws,
                    // and the text is only traced.
                    d = (DebugWin)winCollection[di.strWindowName];
                }
                d.OnTextOut(di.strWindowName, di.strWindowText);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleDebugMsg " + ex.Message);
            }
        }

        public bool IsDebugWindowsMaximized
        {
            get
            {
                return maximized;
            }
        }

        protected void OnCreatingNewWindow()
        {
            if (CreatingNewWindowEvent != null)
            {
                this.CreatingNewWindowEvent(this, EventArgs.Empty);
            }
        }

        protected void OnCreatedNewWindow()
        {
            if (CreatedNewWindowEvent != null)
            {
                this.CreatedNewWindowEvent(this, EventArgs.Empty);
            }
        }


        public void OnPrintMessage(string strWindowName, PrintMsgOptions IsHeader, string[] Headers)
        {
        }

        /// <summary>
        /// An unknown name makes the indexer throw KeyNotFoundException, which is traced, so the
        /// call does nothing else.
        /// </summary>
        public void HandleClearDebugMsg(string windowName)
        {
            try
            {
                DebugWindowPlugIn dWin = winCollection[windowName];
                if (dWin != null)
                {
                    dWin.MenuMessages("Clear Debug Windows");
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleClearDebugMsg " + ex.Message);
            }

        }

        /// <summary>
        /// AppendText is set before the save command so the plugin sees the mode when it saves.
        /// </summary>
        public void HandleSaveDebugMsg(string windowName, bool appendText)
        {
            try
            {
                DebugWindowPlugIn dWin = winCollection[windowName];
                if (dWin != null)
                {
                    dWin.AppendText = appendText;
                    dWin.MenuMessages("Save Debug Windows");
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleSaveDebugMsg " + ex.Message);
            }
        }

        /// <summary>
        /// Goes through HandleToolsClick so every plugin gets the clear command. The string matches
        /// no case in its switch, so nothing else happens.
        /// </summary>
        public void HandleClearAllDebugMsg()
        {
            try
            {
                HandleToolsClick("Clear Debug Windows");
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleClearAllDebugMsg " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the single-window version, a plugin that throws is traced and the loop moves on
        /// to the next plugin.
        /// </summary>
        public void HandleSaveAllDebugMsg(bool appendText)
        {
            try
            {
                foreach (DebugWindowPlugIn dWin in winCollection.Values)
                {
                    try
                    {
                        dWin.AppendText = appendText;
                        dWin.MenuMessages("Save Debug Windows");
                    }
                    catch (Exception ex)
                    {
                        TraceMessage.Write(this.ToString(), "HandleToolsClick " + ex.Message);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleSaveAllDebugMsg " + ex.Message);
            }
        }

        /// <summary>
        /// In tabbed mode, selects the first tab whose header equals the name, since headers are
        /// the winCollection keys. The plugin is then focused. An unknown name throws at the
        /// dictionary lookup after the tab step and is only traced.
        /// </summary>
        public void HandleSetDebugWindowInFocusMsg(string debugWindowName)
        {
            try
            {
                if (currentGrouping == DebugWindowsGroupings.Tabbed)
                {
                    TabControl tabControl = DebugWinDockPanel.Children[0] as TabControl;
                    if (tabControl != null)
                    {
                        foreach (TabItem item in tabControl.Items)
                        {
                            if (item.Header.ToString() == debugWindowName)
                            {
                                item.IsSelected = true;
                                break;
                            }
                        }
                    }
                }

                DebugWindowPlugIn dWin = winCollection[debugWindowName];
                dWin.Focus();
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "HandleSetDebugWindowInFocusMsg " + ex.Message);
            }
        }

        /// <summary>
        /// Every plugin receives the menu string first, with failures traced per plugin. Then the
        /// control runs its own action: "Exit" persists the grouping, and "New"/"Open" recreate the
        /// configured windows as OnMsg does.
        /// </summary>
        public void HandleToolsClick(string menu)
        {
            foreach (DebugWindowPlugIn dWin in winCollection.Values)
            {
                try
                {
                    dWin.MenuMessages(menu);
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(this.ToString(), "HandleToolsClick " + ex.Message);
                    continue;
                }
            }

            switch (menu)
            {
                case "Exit":
                    SaveDockingConfiguration();
                    break;
                case "Save":
                    GetDockedWinCollection();
                    break;
                case "New":
                case "Open":
                    //If Show debug windows setting is turned on, 
                    //we need to show the debug windows after QSPR
                    //Reset / switching projects.
                    if (QSPRWindow.WConfig.CreateDebugWindowsOnLoading && !String.IsNullOrEmpty(QSPRWindow.WConfig.ListofDebugWinNames))
                    {
                        foreach (string windowName in QSPRWindow.WConfig.ListofDebugWinNames.Split(','))
                        {
                            HandleDebugMsg(new DebugInfo(windowName, "", TraceLevel.Verbose));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Only the grouping is refreshed before saving; any other settings fields keep the values
        /// LoadLayout read.
        /// </summary>
        private void SaveDockingConfiguration()
        {
            debugWinCollUISettings.DebugWinGrouping = currentGrouping;
            QSPRUtility.Serialize<DebugWinCollectionUISettings>(GetDockingFilePath(), debugWinCollUISettings,SerializationTypes.XML);
        }

        /// <summary>
        /// Combines the executable's folder, ConfigDirectory and the file name, e.g. &lt;exe
        /// folder&gt;\Config\WPFDebugDocking.config when ConfigDirectory is "Config". Path.Combine
        /// ignores the executable folder if ConfigDirectory is rooted.
        /// </summary>
        private string GetDockingFilePath()
        {
            return System.IO.Path.Combine( System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), System.IO.Path.Combine(QSPRMainWindow.FeatureConfigInfo.ConfigDirectory, "WPFDebugDocking.config"));
        }

        private void GetDockedWinCollection()
        {
        }

        /// <summary>
        /// The setter merges instead of replacing. A null or empty list is ignored, entries whose
        /// WindowName already exists are updated in place, and new names are appended.
        /// </summary>
        public static List<DockConfig> DockedWindowCollection
        {
            get
            {
                return dockedWindowCollection;
            }
            set
            {
                if (value != null && value.Count > 0)
                {
                    foreach (DockConfig d in value)
                    {
                        AddToCollection(d);
                    }
                }
            }
        }

        /// <summary>
        /// Failures are rethrown as a new Exception that carries only the original message.
        /// </summary>
        private static void AddToCollection(DockConfig dConfig)
        {
            try
            {
                int index = GetDebugWindowIndex(dConfig.WindowName);
                if (index != -1)
                {
                    dockedWindowCollection[index].Copy(dConfig);
                }
                else
                {
                    dockedWindowCollection.Add(dConfig);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AddToCollection failed, " + ex.Message);
            }
        }

        /// <summary>
        /// Linear scan returning the first exact, case-sensitive WindowName match, or -1 when there
        /// is none.
        /// </summary>
        private static int GetDebugWindowIndex(string windowName)
        {
            for (int n = 0; n < dockedWindowCollection.Count; n++)
            {
                DockConfig d = dockedWindowCollection[n];
                if (d.WindowName == windowName)
                {
                    return n;
                }
            }
            return -1;
        }

        public void ResizeDebugWindows(int width, int height)
        {
        }

        public void ShowDebugLayout(int width, int height, string debugWinName)
        {
        }

        public void HideDebugLayout()
        {
        }

        /// <summary>
        /// Returns false at the first plugin that reports unsafe. A plugin that throws is traced
        /// and counts as safe. No plugins means true.
        /// </summary>
        public bool IsSafeToExit()
        {
            foreach (DebugWindowPlugIn dWin in winCollection.Values)
            {
                try
                {
                    if (!dWin.IsSafeToExit)
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(this.ToString(), "IsSafeToExit " + ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule as IsSafeToExit: the first plugin that refuses stops the check, and a throwing
        /// plugin does not block closing.
        /// </summary>
        public bool Closing()
        {
            foreach (DebugWindowPlugIn dWin in winCollection.Values)
            {
                try
                {
                    if (!dWin.Closing())
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(this.ToString(), "Closing " + ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Each case builds a new container holding all current windows and replaces the panel's
        /// content. Any other grouping value leaves the panel untouched.
        /// </summary>
        private void ArrangeDebugWindows()
        {
            switch (currentGrouping)
            {
                case DebugWindowsGroupings.Tabbed:
                    ArrangeDebugWindowsInTabbedGrouping();
                    break;
                case DebugWindowsGroupings.Horizontal:
                    ArrangeDebugWindowsInHorizontalGrouping();
                    break;
                case DebugWindowsGroupings.Vertical:
                    ArrangeDebugWindowsInVerticalGrouping();
                    break;
                default:
                    break;
            }            
        }

        private void ArrangeDebugWindowsInTabbedGrouping()
        {
            // The new control is filled completely before the panel's old content is cleared and
            // replaced.
            TabControl tabControl = new TabControl();
            tabControl.TabStripPlacement = Dock.Bottom;

            foreach (var item in winCollection)
            {
                AddDebugWindowInTabbedGrouping(tabControl, item.Value, item.Key);
            }
            DebugWinDockPanel.Children.Clear();
            DebugWinDockPanel.Children.Add(tabControl);
        }

        void AddDebugWindowInTabbedGrouping(TabControl tabCtrl, DebugWindowPlugIn debugWindowPlugin, string caption)
        {
            TabItem newTabItem = new TabItem()
                                     {
                                         Header = caption
                                     };
            // LoadPluginContainer puts the plugin into the tab item as its content.
            newTabItem.LoadPluginContainer(debugWindowPlugin);
            tabCtrl.Items.Add(newTabItem);
        }

        private void ArrangeDebugWindowsInHorizontalGrouping()
        {
            Grid gridControl = new Grid();            
            foreach (var item in winCollection)
            {
                AddDebugWindowInHorizontalGrouping(gridControl, item.Value, item.Key);                
            }
            DebugWinDockPanel.Children.Clear();
            DebugWinDockPanel.Children.Add(gridControl);
        }

        /// <summary>
        /// Each window adds two rows: a star-sized content row, then a fixed 3-pixel row for its
        /// splitter. The first window lands in row 0 with its splitter in row 1, the second in row
        /// 2 with its splitter in row 3. After n windows there are 2n rows, ending with a splitter.
        /// </summary>
        void AddDebugWindowInHorizontalGrouping(Grid gridCtrl, DebugWindowPlugIn debugWindowPlugin, string caption)
        {
            var pluginContainer = new HeaderedContentControl()
                                      {
                                          Header = caption
                                      };
            pluginContainer.LoadPluginContainer(debugWindowPlugin);            
            gridCtrl.Children.Add(pluginContainer);
            gridCtrl.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1.0, GridUnitType.Star) });
            // Count - 1 is the index of the row added just above.
            pluginContainer.SetValue(Grid.RowProperty, gridCtrl.RowDefinitions.Count - 1);

            GridSplitter splitter = new GridSplitter()
                                        {
                                            Height = 3.0,
                                            VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch
                                        };

            gridCtrl.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(3) });
            gridCtrl.Children.Add(splitter);
            splitter.SetValue(Grid.RowProperty, gridCtrl.RowDefinitions.Count - 1);
        }

        private void ArrangeDebugWindowsInVerticalGrouping()
        {
            Grid gridControl = new Grid();
            foreach (var item in winCollection)
            {
                AddDebugWindowInVeritcalGrouping(gridControl, item.Value, item.Key);
            }
            DebugWinDockPanel.Children.Clear();
            DebugWinDockPanel.Children.Add(gridControl);
        }

        /// <summary>
        /// Column version of the horizontal layout. Each window takes a star-sized column followed
        /// by a 3-pixel splitter column, so the second window sits in column 2.
        /// </summary>
        void AddDebugWindowInVeritcalGrouping(Grid gridCtrl, DebugWindowPlugIn debugWindowPlugin, string caption)
        {
            var pluginContainer = new HeaderedContentControl()
            {
                Header = caption
            };
            pluginContainer.LoadPluginContainer(debugWindowPlugin);
            gridCtrl.Children.Add(pluginContainer);
            gridCtrl.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1.0, GridUnitType.Star) });
            pluginContainer.SetValue(Grid.ColumnProperty, gridCtrl.ColumnDefinitions.Count - 1);

            GridSplitter splitter = new GridSplitter()
            {
                Width = 3.0,
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch
            };

            gridCtrl.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(3) });
            gridCtrl.Children.Add(splitter);
            splitter.SetValue(Grid.ColumnProperty, gridCtrl.ColumnDefinitions.Count - 1);
        }

        /// <summary>
        /// Appends one window into the container already in the panel. If that container is missing
        /// or does not match the current grouping, the as-cast gives null and nothing is added.
        /// </summary>
        private void AddNewDebugWindow(DebugWindowPlugIn plugin, string caption)
        {
            switch (currentGrouping)
            {
                case DebugWindowsGroupings.Tabbed:
                    
                    TabControl tabControl = DebugWinDockPanel.Children[0] as TabControl;
                    if (tabControl != null)
                    {
                        AddDebugWindowInTabbedGrouping(tabControl, plugin, caption);
                    }
                    break;
                case DebugWindowsGroupings.Horizontal:
                    Grid horzGridControl = DebugWinDockPanel.Children[0] as Grid;
                    if (horzGridControl != null)
                    {
                        AddDebugWindowInHorizontalGrouping(horzGridControl, plugin, caption);
                    }
                    break;
                case DebugWindowsGroupings.Vertical:
                    Grid vertGridControl = DebugWinDockPanel.Children[0] as Grid;
                    if (vertGridControl != null)
                    {
                        AddDebugWindowInVeritcalGrouping(vertGridControl, plugin, caption);
                    }
                    break;
            }
        }

        private void RemoveDebugWindow(DebugWindowPlugIn plugin, string caption)
        {            
            // Tabbed mode removes the window's tab; the grid groupings are rebuilt from the
            // remaining windows.
            switch (currentGrouping)
            {
                case DebugWindowsGroupings.Tabbed:

                    TabControl tabControl = DebugWinDockPanel.Children[0] as TabControl;
                    if (tabControl != null)
                    {
                        RemoveDebugWindowInTabbedGrouping(tabControl, plugin, caption);
                    }
                    break;
                case DebugWindowsGroupings.Horizontal:
                case DebugWindowsGroupings.Vertical:
                    // The rebuild reflects winCollection as it stands, so the window disappears
                    // only if its entry is already gone. HandleRemoveDebugWindow removes it first.
                    ArrangeDebugWindows();
                    break;
            }
        }

        /// <summary>
        /// Finds the first tab whose header matches and removes it by index after the loop ends, so
        /// the item collection is not changed while it is being enumerated. With no match, the tabs
        /// stay as they are.
        /// </summary>
        void RemoveDebugWindowInTabbedGrouping(TabControl tabControl, DebugWindowPlugIn plugin, string caption)
        {
            int itemCount = -1;
            foreach (TabItem item in tabControl.Items)
            {
                if (item.Header.ToString() == caption)
                {
                    itemCount = tabControl.Items.IndexOf(item);
                    break;
                }
            }                       

            if(itemCount>-1)            
            {
                tabControl.Items.RemoveAt(itemCount);
            }            
        }
    }
}
