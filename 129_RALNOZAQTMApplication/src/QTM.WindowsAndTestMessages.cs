/*
 * Part of the main QTM form: it routes test-engine and debug messages to the plug-in window
 * collections, and it saves and restores workspace and docking settings. Static properties give
 * other code shared state such as the status bar, registry, workspace and feature configs, and
 * tester configuration; setting WConfig also pushes the new config to the tree and results
 * collections. OnTestMessages takes each engine message, updates the status bar, registry and
 * kernel info, and then hands most types to HandleTestMessages. HandleTestMessages, under
 * messageMutex, gathers MsgData in messageQueue and flushes it to the results and debug
 * collections at points set by message type and hold state. Hold snapshots go onto retryMsgStack
 * and return to the head of the queue later. OnUnitEnd sets exitCode and, when asked, closes the
 * window once plug-in work is no longer flagged as pending.
 */
using System;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinDock;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.GlobalVariableManager;

namespace RALNOZA.QTMApplication
{
    public partial class QTM : System.Windows.Forms.Form, Infragistics.Win.IUIElementCreationFilter
    {
        /// <summary>
        /// Shared status bar; UpdateStatusBar passes every engine message to it on the UI thread.
        /// </summary>
        public static QTMStatusBar StatusBar
        {
            get
            {
                return statusBar;
            }
            set
            {
                statusBar = value;
            }
        }

        /// <summary>
        /// Tester configuration entries, each a TesterConfigurationInfo with a name and value,
        /// which UpdateGlobalVble writes into the registry as global variables.
        /// </summary>
        public static System.Collections.ArrayList TesterConfigurationList
        {
            get
            {
                return testerConfigurationList;
            }
            set
            {
                testerConfigurationList = value;
            }
        }


        /// <summary>
        /// Registry that receives global variables from UpdateGlobalVble and
        /// UpdateGlobalVbleForLinkedTree, and each message text and result from OnTestMessages.
        /// </summary>
        public static QTMRegistry theRegistry
        {
            get
            {
                return registry;
            }
            set
            {
                registry = value;
            }
        }


        public static PluginConfig theConfigs
        {
            get
            {
                return TheConfigs;
            }
            set
            {
                TheConfigs = value;
            }
        }

        /// <summary>
        /// Proxies DebugWinColl.DockedWindowCollection directly, so reads and writes go to that
        /// static list and not to a field of QTM.
        /// </summary>
        public static System.Collections.Generic.List<DebugWinColl.DockConfig> DebugConfig
        {
            get
            {
                return DebugWinColl.DockedWindowCollection;
            }
            set
            {
                DebugWinColl.DockedWindowCollection = value;
            }
        }
        public static WorkspaceConfig WConfig
        {
            get
            {
                return wc;
            }
            set
            {
                // The field is assigned before the push below, so the new config is stored even if
                // a collection fails to take it.
                wc = value;

                // Each collection that exists gets its own ExportToStruct result, and a null
                // collection is skipped. The debug collection is not told here. Any exception is
                // swallowed, so setting WConfig never fails from this block.
                try
                {
                    if (STestResultsCollection != null)
                    {
                        STestResultsCollection.OnConfigInfo(wc.ExportToStruct());
                    }
                    if (STestTreeWindowCollection != null)
                    {
                        STestTreeWindowCollection.OnConfigInfo(wc.ExportToStruct());
                    }
                }
                catch
                {
                }
            }
        }
        public static FeatureConfig FeatureConfigInfo
        {
            get
            {
                // Created on first read when unset, so the path building in the save and load
                // methods always has a FeatureConfig. Assigning null makes the next read create a
                // fresh default one.
                if (fc == null)
                    fc = new FeatureConfig();
                return fc;
            }
            set
            {
                fc = value;
            }
        }

        /// <summary>
        /// Form used for the title, background colour and show/hide methods below; each of them
        /// does nothing while this is null.
        /// </summary>
        public static System.Windows.Forms.Form Window
        {
            get
            {
                return window;
            }
            set
            {
                window = value;
            }
        }

        public static Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UltraToolbarsManager
        {
            get
            {
                return ultraToolbarsManager1;
            }
        }

        internal static System.Windows.Forms.ImageList ImagesList
        {
            get
            {
                return imageListMenu1;
            }
        }

        /// <summary>
        /// Pumps pending Windows messages on the calling thread so the UI can repaint and respond
        /// during long work.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Forms.Application.DoEvents();
        }

        public static void UpdateWindowName(string name)
        {
            try
            {
                // Example: name "Board.tree" gives the title "QSPR - Board.tree". Failures are
                // only logged and never raised.
                if (Window != null)
                    Window.Text = "QSPR - " + name;
            }
            catch (Exception e)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.QTM", "UpdateWindowName " + e.Message, TraceMessageType.Exception);
            }
        }

        public static void UpdateWindowBG(System.Drawing.Color bgColor)
        {
            try
            {
                if (Window != null)
                    Window.BackColor = bgColor;
            }
            catch (Exception e)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.QTM", "UpdateWindowBG " + e.Message, TraceMessageType.Exception);
            }
        }

        public static void HideWindow()
        {
            try
            {
                if (Window != null)
                {
                    // The taskbar entry is removed as well as the form hidden; ShowWindow restores
                    // both.
                    Window.ShowInTaskbar = false;
                    Window.Hide();
                }
            }
            catch(Exception e)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.QTM", "HideWindow " + e.Message, TraceMessageType.Exception);
                // Unlike the title and colour updates, a failure here is logged and then raised
                // again to the caller as a new Exception that carries the method name.
                throw new Exception("RALNOZA.QTMApplication.QTM, HideWindow " + e.Message, e.InnerException);
            }
        }

        public static void ShowWindow()
        {
            try
            {
                if (Window != null)
                {
                    Window.ShowInTaskbar = true;
                    Window.Show();
                    // The form is shown, then maximized, then activated, so it ends up in front at
                    // full size.
                    Window.WindowState = FormWindowState.Maximized;
                    Window.Activate();
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.QTM", "ShowWindow " + e.Message, TraceMessageType.Exception);
                throw new Exception("RALNOZA.QTMApplication.QTM, ShowWindow " + e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// With GetFromTesterConfig true, the list is first refreshed from the test tree
        /// collection; with false, the list already held is reused. Each entry is then written to
        /// the registry as a global variable. A null list writes nothing. An exception is logged
        /// and stops the loop, so entries after the failing one are not written.
        /// </summary>
        public static void UpdateGlobalVble(bool GetFromTesterConfig)
        {
            try
            {
                if (GetFromTesterConfig)
                {
                    TesterConfigurationList = STestTreeWindowCollection.GetTesterConfiguration();
                }
                if (TesterConfigurationList != null)
                {
                    foreach (TesterConfigurationInfo tst in TesterConfigurationList)
                    {
                        theRegistry.SetGlobalVariable(tst.Name, tst.Value);
                    }
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.QTM", "UpdateGlobalVble " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Since a linked tree doesnt contain test engine configuration info in it,we rely on 
        /// the config files that exists for those linked trees to send the config info to store in repository
        /// </summary>
        public static System.Collections.ArrayList UpdateGlobalVbleForLinkedTree(string ConfigFileName,out Dictionary<string,string> overwriteConfigs)
        {
            // With an empty file name this list is returned unchanged, so the caller gets an empty
            // list rather than null. overwriteConfigs is always created before any work, so the
            // out value is never left unset.
            System.Collections.ArrayList overrides = new System.Collections.ArrayList();
            overwriteConfigs = new Dictionary<string, string>();
            if (ConfigFileName != "")
            {
                try
                {
                    // The linked tree's own config file supplies the entries. The result may be
                    // null or empty; then nothing is written and that value is returned as it is.
                    overrides = STestTreeWindowCollection.GetTesterConfigurationForLinkedTree(ConfigFileName);
                    if (overrides != null && overrides.Count > 0)
                    {
                        foreach (TesterConfigurationInfo tst in overrides)
                        {
                            string temp;
                            // Each entry has one of three outcomes. A name not yet present is
                            // always created. A present name is overwritten only when the entry is
                            // not marked OverwriteWhenLinked and a test is running. In every other
                            // case the existing value is kept.
                            if (QTMGlobalVariable.Contains(tst.Name))
                            {
                                if (!tst.OverwriteWhenLinked && GlobalStatus.TestRunning)
                                {
                                    //Store the overridden config
                                    QTMGlobalVariable.GetGlobalVariable(tst.Name, out temp);
                                    // The value being replaced is recorded so the caller can put
                                    // it back. Example: global Port is "A" and the linked file
                                    // sets "B" during a run; then overwriteConfigs gets Port = "A"
                                    // and the registry gets "B". Only the first non-null value per
                                    // name is recorded; a null current value is not recorded, but
                                    // the new value is still written.
                                    if (temp != null && !overwriteConfigs.ContainsKey(tst.Name))
                                    {
                                        overwriteConfigs.Add(tst.Name, temp);
                                    }                                    
                                    theRegistry.SetGlobalVariable(tst.Name, tst.Value);
                                }
                            }
                            else
                            {
                                theRegistry.SetGlobalVariable(tst.Name, tst.Value);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    TraceMessage.Write("RALNOZA.QTMApplication.QTM", "UpdateGlobalVbleForLinkedTree " + e.Message, TraceMessageType.Exception);
                }
                
            }
            // If an exception occurred, the list read before the failure is still returned, and
            // overwriteConfigs keeps whatever was recorded up to that point.
            return overrides;
        }

        private void SaveSettings()
        {
            // In mini mode nothing is saved: no docking layout, no workspace file, and the trace
            // log endings below are not called.
            if (qArguments.MiniMode)
            {
                TraceMessage.Write(ToString(), "SaveSettings - mini mode", TraceMessageType.Trace);
                return;
            }
            TraceMessage.Write(ToString(), "SaveSettings", TraceMessageType.Trace);

            TextWriter text = null;

            try
            {
                // Docking is written first. SaveWindowsDocking catches its own errors, so a
                // docking failure does not stop the workspace save.
                SaveWindowsDocking("QTMDocking.config");
                
                // The workspace file lives under the configured directory next to the executable;
                // StreamWriter replaces any existing file of that name.
                string dockConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.ConfigDirectory, "Workspace.config"));
                text = new StreamWriter(dockConfigFile);

                XmlSerializer s = new XmlSerializer(typeof(WorkspaceConfig));
                s.Serialize(text, WConfig);
                text.Close();

                //write the xmlTrace.log to the xmlTrace folder.				
                TraceMessage.EndXMLLogging();
                TraceMessage.EndSuppressedMsgLogging();
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "SaveSettings " + e.Message, TraceMessageType.Exception);
            }
            finally
            {
                // Closes the writer when serialization threw before the Close above was reached.
                if (text != null)
                    text.Close();
            }
        }

        private void SaveWindowsDocking(string configFileName)
        {
            FileStream fs = null;
            try
            {
                // Window settings are stored before the layout file is opened, so they are stored
                // even when the file cannot be created.
                StoreAppWindowSettings();

                string dockConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.ConfigDirectory, configFileName));
                // FileMode.Create truncates an existing file, and FileShare.None keeps other
                // readers out while it is written.
                fs = new FileStream(dockConfigFile, FileMode.Create, FileAccess.ReadWrite, FileShare.None);                
                // The dock manager's layout is written first and the tabbed MDI layout right after
                // it in the same stream. LoadDockingConfiguration reads them back in this same
                // order, so the two methods must stay in step.
                ultraDockManager1.SaveAsBinary(fs);
                ultraTabbedMdiManager1.SaveAsBinary(fs);
                fs.Close();
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "SaveWindowsDocking for file " + configFileName + " Error: " + e.Message, TraceMessageType.Exception);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        private void LoadDockingConfiguration(string resourceFileName, bool loadDefault)
        {
            TraceMessage.Write(ToString(), "LoadDockingConfiguration", TraceMessageType.Trace);
            try
            {
                // Same path rule as the save: the file name under the configured directory next to
                // the executable.
                string dockConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.ConfigDirectory, resourceFileName));
                if (File.Exists(dockConfigFile))
                {
                    using(Stream fs = new FileStream(dockConfigFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // Reads the two layouts in the order SaveWindowsDocking wrote them;
                        // swapping these calls would feed each manager the other's data.
                        ultraDockManager1.LoadFromBinary(fs);
                        ultraTabbedMdiManager1.LoadFromBinary(fs);
                        // Sliding windows are turned off once the file's layout has been applied.
                        DisableSlidingWindows();
                    }
                }
                else
                {
                    // A missing file falls back to the embedded default only when loadDefault is
                    // set; otherwise the current layout stays as it is.
                    if (loadDefault)
                    {
                        LoadPredefinedDockingConfiguration("RALNOZA.QTMApplication.DefaultConfigurations.QTMDocking.config");
                    }

                }

            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "LoadDockingConfiguration " + e.Message, TraceMessageType.Exception);
                // Any failure, such as an unreadable layout, loads the embedded default whatever
                // loadDefault says.
                LoadPredefinedDockingConfiguration("RALNOZA.QTMApplication.DefaultConfigurations.QTMDocking.config");
            }
        }

        private void LoadPluginToolbars()
        {
            try
            {
                // Errors from loading plug-in toolbars are logged, not raised.
                TestTreeWindowCollection.LoadPluginToolbars();
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "LoadPluginToolbars " + e.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Restores the session from WConfig in this order: the collections get the config, the
        /// recent-file menu is built, a tree file is opened, a debug file is opened if asked, and
        /// last the tracing prompt is shown. Nothing happens when WConfig is null.
        /// </summary>
        public void LoadWorkspaceConfiguration()
        {
            TraceMessage.Write(ToString(), "LoadWorkspaceConfiguration", TraceMessageType.Trace);
            try
            {
                if (WConfig != null)
                {

                    try
                    {
                        // Each collection gets its own exported copy. A failure in one skips the
                        // rest of this block but not the steps below it.
                        TestTreeWindowCollection.OnConfigInfo(WConfig.ExportToStruct());
                        DebugWindowCollection.OnConfigInfo(WConfig.ExportToStruct());
                        TestResultsCollection.OnConfigInfo(WConfig.ExportToStruct());
                    }
                    catch
                    {
                    }

                    try
                    {
                        //Populate Menu
                        ArrayList list = WConfig.RecentFileList;
                        // Items are cast to String. A non-string entry throws and silently ends
                        // menu building, keeping the items already added.
                        foreach (String fileName in list)
                        {
                            AddMenuItem(fileName);
                        }
                    }
                    catch
                    {
                    }


                    // A file named on the command line wins over both workspace options, and
                    // OpenPreviousFile in turn wins over AlwaysOpenFile.
                    if (qArguments.Filename != "")
                    {
                        if (File.Exists(qArguments.Filename))
                        {
                            TestTreeWindowCollection.OpenFile(qArguments.Filename);
                            // /runtree: the tree runs as Run Tree runs it once the window is up (with /close, QTM then exits with its result).
                            if (qArguments.RunTree)
                                BeginInvoke((MethodInvoker)delegate { MenuMessage("Run Tree"); });
                        }
                        else
                        {                            
                            // A missing command-line file shows an error and nothing else is
                            // opened; the workspace options are not tried in its place.
                            AppMessageDialog.Show(this, qArguments.Filename + " not found.", "QSPR - Message Center",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                        }
                    }
                    else
                        if (WConfig.OpenPreviousFile)
                        {
                            // Only entry 0 of the recent list is tried, and only when that file
                            // still exists on disk.
                            if ((WConfig.RecentFileList.Count > 0) && (File.Exists(WConfig.RecentFileList[0].ToString())))
                            {
                                TestTreeWindowCollection.OpenFile(WConfig.RecentFileList[0].ToString());                                
                            }
                        }
                        else
                        {
                            if (File.Exists(WConfig.AlwaysOpenFile))                                
                            {
                                TestTreeWindowCollection.OpenFile(WConfig.AlwaysOpenFile);                                
                            }
                        }
                    // A debug file from the command line is handled on its own, whatever tree file
                    // was or was not opened above.
                    if (qArguments.DebugArg != "")
                    {
                        if (File.Exists(qArguments.DebugArg))
                        {
                            DebugWindowCollection.OpenFile(qArguments.DebugArg);
                        }
                        else
                        {                            
                            AppMessageDialog.Show(this, qArguments.DebugArg + " not found.", "QSPR - Message Center",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                        }
                    }
                    if (WConfig.EnableTracing)
                    {
                        try
                        {
                            // The default button is No, so pressing Enter keeps tracing on.
                            DialogResult dresult = AppMessageDialog.Show(this, "Trace Logs are Enabled! \nDo you want to disable trace logging?\n\nWarning:\n    *Tracing may SLOW the application.", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.No, MessageDialogType.Warning);
                            
                            if (dresult == DialogResult.Yes)
                            {
                                // On Yes the flag is cleared and each collection gets the changed
                                // config before the trace folder is deleted and recreated empty.
                                // Any failure in this step is swallowed.
                                WConfig.EnableTracing = false;
                                TestResultsCollection.OnConfigInfo(WConfig.ExportToStruct()); //to perform clean up
                                TestTreeWindowCollection.OnConfigInfo(WConfig.ExportToStruct()); //to perform clean up
                                DebugWindowCollection.OnConfigInfo(WConfig.ExportToStruct()); //to perform clean up

                                //since there are open files in xml folder, it will cause exceptions, so delete message folder before starting.
                                Directory.Delete(FeatureConfigInfo.TraceMsgDirectory, true);
                                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), FeatureConfigInfo.TraceMsgDirectory)); //create a new message folder.
                            }
                        }
                        catch
                        {
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // The splash screen is closed before the error dialog is shown, so it cannot cover
                // the dialog.
                SplashScreen.CloseForm();
                TraceMessage.Write(ToString(), "LoadWorkspaceConfiguration failed, " + e.Message, TraceMessageType.Exception);
                AppMessageDialog.Show("Error loading workspace configuration.", "QSPR - Message Center",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Exception);
            }
        }

        /// <summary>
        /// This peeks for all messages that are failed while in messageQueue.
        /// </summary>
        public static bool PeekForFailedMessageInQueue()
        {

            
            // This returns true if any queued OnTestResult entry has a Fail or ProgramError result.
            // An empty queue gives false.
            foreach (MsgData msg in messageQueue)
            {
                // Only OnTestResult entries count; a failed OnUnitEnd or Fail-type entry in the
                // queue does not make this return true.
                if (msg.msgType == TestMsgType.OnTestResult &&
                    (msg.Result == TestResult.Failed || msg.Result == TestResult.Exception))
                    return true;
            }

            return false;
        }
        
        //Set the current label on the state bar of the Test shell
        public void UpdateStatusBar(TestMsgType msgType, String strMsg, string testIndex, TestResult Result, object Param, string serialNumber)
        {
            // Engine threads call this. Invoke blocks the caller until the status bar has handled
            // the message on the UI thread, unlike the BeginInvoke used by the text and generic
            // message methods.
            if (this.InvokeRequired)
            {
                HandleStatusBarDelegate d = new HandleStatusBarDelegate(UpdateStatusBar);
                this.Invoke(d, new object[] { msgType, strMsg, testIndex, Result, Param, serialNumber });
                return;
            }

            statusBar.HandleTestMessage(msgType, strMsg, testIndex, Result, Param, serialNumber);
        }

        /// <summary>
        /// Entry point for every engine message. The steps run in this order: scenario handler,
        /// status bar, registry message window, kernel info, routing by type, the mini window, and
        /// then exit handling on OnUnitEnd.
        /// </summary>
        public void OnTestMessages(TestMsgType msgType, TestMessage message)
        {
            TraceMessage.Write(ToString(), "OnTestMessages " + msgType.ToString(), TraceMessageType.Trace);
            scenarioHandler.ProcessMessage(msgType, message);
            //Update the message to Statusbar - UI Thread
            UpdateStatusBar(msgType, message.Message, message.TestIndex, message.Result, message.Object, message.SerialNumber);


            //write a message to the message window
            theRegistry.OnTestMessage(msgType, message.Message, message.Result);
            // The MsgData sent to the kernel has no msgType set; the type goes as a separate
            // argument.
            RALNOZA.QTMDotNetKernelInterface.QTMInfo.OnMsgFromQTM(msgType, GetMsgDataFromTestMsg(message));            

            switch (msgType)
            {
                // Console output goes straight to the test tree windows, with the message's object
                // cast to an ArrayList. It never enters messageQueue and never reaches the results
                // plug-ins.
                case TestMsgType.Stdout:
                case TestMsgType.StdoutStdout:
                    TestTreeWindowCollection.OnMsg((ArrayList)message.Object);
                    break;

                case TestMsgType.Handler:
                    // A handler message marks the run as an exception unless it is already
                    // cancelled, so a cancel is never overwritten by it.
                    if (GlobalStatus.GlobalTestResult != TestResult.Cancel)
                    {
                        GlobalStatus.GlobalTestResult = TestResult.Exception;
                    }
                    HandleTestMessages(msgType, message);
                    break;

                default:
                    // Marks plug-in work as pending; the close-after-run loop below waits until
                    // this flag is false again.
                    GlobalStatus.ProcessTestResultsPlugIns = true;
                    HandleTestMessages(msgType, message);
                    break;
            }

            // When the mini window exists, it sees every message after the main routing is done.
            if (miniQTM != null)
            {
                miniQTM.OnTestMessage(msgType, message);
            }

            //Command line arguments processing
            if (msgType == TestMsgType.OnUnitEnd)
            {
                // The exit code comes from the OnUnitEnd result: Pass gives 1, Fail gives -2,
                // ProgramError gives -1, and any other result gives -3.
                if (message.Result == TestResult.Passed)
                {
                    exitCode = 1;
                }
                else 
                    if (message.Result == TestResult.Failed)
                    {
                        exitCode = -2;
                    }
                    else if (message.Result == TestResult.Exception)
                    {
                        exitCode = -1;
                    }
                    else
                        exitCode = -3;

                if (qArguments.CloseAfterRunning)
                {
                    // Polls once a second on the calling thread until the flag is cleared; if it
                    // is never cleared, the window is never closed.
                    while(GlobalStatus.ProcessTestResultsPlugIns)
                    {
                        Thread.Sleep(1000);
                    }

                    // In mini mode the mini window is closed rather than the main form.
                    if (miniQTM != null)
                        miniQTM.Close();
                    else
                        Close();
                }
                
            }
        }

        /// <summary>
        /// Builds a new list on each call, leaving out entries marked DoNotSendToPlugins; the queue
        /// passed in is not changed.
        /// </summary>
        private ArrayList GetMessagesForPlugins(ArrayList messageQueue)
        {
            ArrayList list = new ArrayList();
            foreach (MsgData data in messageQueue)
            {
                if (!data.DoNotSendToPlugins)
                    list.Add(data);
            }
            return list;
        }

        private MsgData GetMsgDataFromTestMsg(TestMessage testMsg)
        {
            // Copies the message's fields and stamps the current local time. msgType is left at
            // its default, so HandleTestMessages sets it after this call.
            MsgData msgData = new MsgData();
            msgData.ParamResult = testMsg.Object;

            msgData.TestFullPath = testMsg.Message;
            msgData.Result = testMsg.Result;
            msgData.time = DateTime.Now;
            msgData.TestIndex = testMsg.TestIndex;
            msgData.NodeRID = testMsg.NodeRID;
            msgData.UnitIndex = testMsg.UnitIndex;
            msgData.SerialNumber = testMsg.SerialNumber;
            msgData.ErrorCode = testMsg.ErrorCode;
            msgData.IsLinkedRoot = testMsg.IsLinkedRoot;
            msgData.TestName = testMsg.ErrorCode;
            msgData.TestCaseID = testMsg.TestCaseID;
            msgData.TestCaseRefID = testMsg.TestCaseRefID;
            msgData.TestCaseName = testMsg.TestCaseName;
            msgData.BlockedCRNumber = testMsg.BlockedCRNumber;
            msgData.DoNotSendToPlugins = testMsg.DoNotSendToPlugins;
            msgData.TestPathInTree = testMsg.TestPathInTree;
            msgData.ResultDetails = testMsg.ResultDetails;
            msgData.IsApprovedTestPlan = testMsg.IsApprovedTestPlan;
            msgData.RealName = testMsg.RealName;
            msgData.ContainerInfo = testMsg.ContainerInfo;
            return msgData;
        }

        private void HandleTestMessages(TestMsgType msgType, TestMessage testMsg)
        {
            ///FIFO message handle
            /// Test Start flushes the queue for previous test
            /// Test Updates adds to queue on top
            /// on multi test run the queue is flushed at CLEARQUEUE.

            bool mutexTaken = false;
            try
            {
                // messageMutex serializes queue changes across engine threads. mutexTaken tells
                // the finally block whether it must release, because the normal path releases
                // before leaving the try.
                messageMutex.WaitOne();
                mutexTaken = true;
                TraceMessage.Write(ToString(), "HandleTestMessage " + msgType.ToString(), TraceMessageType.Trace);
                
                // processMsgQueue sends a filtered copy to the results and debug plug-ins and then
                // clears the queue; refreshTestTree only hands a copy to the test trees and keeps
                // the queue as it is.
                bool processMsgQueue = false;
                bool refreshTestTree = false;
                //OnTestMessage of QTMDotNetKernal - handles the QTMInfo, so if you move the below lines, it may break.
                MsgData newMsg = GetMsgDataFromTestMsg(testMsg);
                newMsg.msgType = msgType;
                switch (msgType)
                {
                    case TestMsgType.OnTestStart:

                        // A new test drops anything still queued from the previous one.
                        messageQueue.Clear();
                        messageQueue.Add(newMsg);

                        break;

                    case TestMsgType.OnTestMsgHold:
                        refreshTestTree = true;
                        // A nested hold, when a hold is already active, saves a snapshot of the
                        // queue on retryMsgStack. The first hold instead flushes what is queued so
                        // far. The hold message itself is never queued.
                        if (GlobalStatus.TestMsgHold)
                        {
                            retryMsgStack.Push((ArrayList)messageQueue.Clone());                            
                        }
                        else
                        {
                            processMsgQueue = true;
                        }
                        GlobalStatus.TestMsgHold = true;
                        break;

                    case TestMsgType.OnTestMsgClear:
                        
                        // Discards the queue without sending it anywhere.
                        messageQueue.Clear();
                        break;
                    
                    case TestMsgType.RetryMessageReset:                        
                        // Puts the latest snapshot back in front of the current entries, keeping
                        // both in order; with an empty stack nothing changes.
                        if (retryMsgStack.Count > 0)
                        {
                            messageQueue.InsertRange(0, retryMsgStack.Pop());
                        }
                        break;

                    case TestMsgType.HoldTestProcessPass:
                        processMsgQueue = true;
                        refreshTestTree = true;
                        // Ends the hold; the queue is flushed below after the overall result has
                        // been set from it.
                        GlobalStatus.TestMsgHold = false;

                        // When the held step passes, the queue is scanned from newest to oldest.
                        // The first OnTestResult entry that did not pass sets the global result,
                        // unless the result is already Fail. For example, a queue of [OnTestResult
                        // Pass, OnTestResult ProgramError] sets ProgramError.
                        if (GlobalStatus.GlobalTestResult != TestResult.Failed)
                        {
                            for (int i = messageQueue.Count - 1; i >= 0; i--)
                            {
                                MsgData data = (MsgData)messageQueue[i];
                                if (data.msgType == TestMsgType.OnTestResult)
                                {
                                    if (data.Result != TestResult.Passed)
                                    {
                                        GlobalStatus.GlobalTestResult = data.Result;
                                        break;
                                    }
                                }
                            }
                        }

                        // The snapshot is restored before the flush below, so its entries are sent
                        // together with the current ones.
                        if (retryMsgStack.Count > 0)
                        {
                           messageQueue.InsertRange(0, retryMsgStack.Pop());
                        }
                        break;

                    case TestMsgType.OnUnitEnd:                        
                    case TestMsgType.OnTestResult:                    
                    case TestMsgType.Complete:                    
                    case TestMsgType.Fail:                    
                    case TestMsgType.Prompt:                    
                    case TestMsgType.TestUpdate:                    
                    case TestMsgType.OnTestStop:                    
                    case TestMsgType.SendException:                    
                    case TestMsgType.BlockingCR:                    
                    case TestMsgType.SubmitTestData:
                        
                        // Each of these is stamped with the current loop details and tester
                        // configuration before it is queued.
                        newMsg.LoopDetails = GlobalStatus.LoopDetails;
                        newMsg.TesterConfiguration = Scheduler.GetTesterConfig();
                        messageQueue.Add(newMsg);
                        refreshTestTree = true;

                        // OnTestResult and Complete are held in the queue while a test is on hold.
                        // The other types in this group always flush the queue.
                        if (msgType == TestMsgType.OnTestResult ||
                            msgType == TestMsgType.Complete)
                        {

                            if (!GlobalStatus.TestMsgHold)
                            {
                                processMsgQueue = true;
                                            
                            }
                        }
                        else
                        {
                            processMsgQueue = true;                                        
                        }

                        break;

                    case TestMsgType.HoldTestProcessFail:
                    case TestMsgType.HoldTestProcessComplete:
                        newMsg.TesterConfiguration = Scheduler.GetTesterConfig();
                        // Loop details gain the linked loop's name and value when either one is
                        // set. Example: LoopDetails "A__1", linked name "B" and value "2" give
                        // "A__1_._B__2"; with empty LoopDetails the result is "B__2".
                        if (!string.IsNullOrEmpty(Scheduler.LinkedLoopName) || !string.IsNullOrEmpty(Scheduler.LinkedLoopValue))
                        {
                            if (string.IsNullOrEmpty(GlobalStatus.LoopDetails))
                            {
                                newMsg.LoopDetails = Scheduler.LinkedLoopName + "__" + Scheduler.LinkedLoopValue;
                            }
                            else
                            {
                                newMsg.LoopDetails = GlobalStatus.LoopDetails + "_._" + Scheduler.LinkedLoopName + "__" + Scheduler.LinkedLoopValue;
                            }
                        }
                        else
                        {
                            newMsg.LoopDetails = GlobalStatus.LoopDetails;
                        }
                        messageQueue.Add(newMsg);
                        refreshTestTree = true;

                        // These do not end the hold; while a hold is active they wait in the queue
                        // for HoldTestProcessPass or another flush.
                        if (!GlobalStatus.TestMsgHold)
                        {                            
                            processMsgQueue = true;
                        }
                        break;

                    case TestMsgType.ExitTestSequence:
                    case TestMsgType.VisibleTreeChanged:
                    // A container's tests, for the tree views' library (UpdateLoadedDLL).
                    case TestMsgType.OnDLLLoaded:
                        //These messages are meant for other plugins then the TestResults (Timers,TestTrees). so build the msg queue but dont process it.
                        messageQueue.Add(newMsg);
                        // They stay queued until a later flush sends them on or a clear drops
                        // them.
                        refreshTestTree = true;

                        break;

                    case TestMsgType.OnLoopStart:
                    case TestMsgType.OnLoopEnd:
                        // Loop start and end are queued with loop details but neither refresh the
                        // trees nor flush.
                        newMsg.LoopDetails = GlobalStatus.LoopDetails;
                        messageQueue.Add(newMsg);
                        break;

                    case TestMsgType.OnUnitStart:
                    // The tree's end and its logging done reach the plug-ins (the automation plug-in's go/no-go) now, not at the next unit's start.
                    case TestMsgType.OnSessionStop:
                    case TestMsgType.OnLoggingPluginComplete:
                    case TestMsgType.OnAllLoggingDone:
                        // These flush at once even during a hold, since TestMsgHold is not checked
                        // here.
                        processMsgQueue = true;
                        refreshTestTree = true;
                        messageQueue.Add(newMsg);
                        break;

                    case TestMsgType.StepEnd:
                        // Step end flushes at once, hold or not, like the unit and session
                        // messages above.
                        processMsgQueue = true;
                        refreshTestTree = true;
                        messageQueue.Add(newMsg);
                        break;

                    case TestMsgType.OnTestNodeSelected:
                        // Selecting a node flushes the queue at once and refreshes the trees.
                        processMsgQueue = true;
                        refreshTestTree = true;
                        messageQueue.Add(newMsg);
                        break;


                    // Dropped: not queued, and sent neither to the trees nor to the plug-ins.
                    case TestMsgType.SetLoopTestResult:
                        break;
                    default:
                        // Any other type is queued with no refresh or flush and waits for the next
                        // flush point.
                        messageQueue.Add(newMsg);
                        break;
                }

                if (refreshTestTree)
                {
                    try
                    {
                        // The trees get a shallow copy, so the Clear below does not empty the list
                        // they were given.
                        TestTreeWindowCollection.OnMsg((ArrayList)messageQueue.Clone());
                        TraceMessage.Write(ToString(), "HandleTestMessage Processing for test trees only - Done ", TraceMessageType.Trace);
                    }
                    catch (Exception exc)
                    {
                        TraceMessage.Write(ToString(), string.Format("HandleTestMessage Processing for test trees only {0}", exc.ToString()), TraceMessageType.Exception);
                    }
                }
                // If the current message is marked DoNotSendToPlugins, no flush happens and the
                // queue keeps its entries until a later flush; marked entries are left out of
                // every flush.
                if (processMsgQueue && !newMsg.DoNotSendToPlugins)
                {
                    try
                    {
                        //Pass the messageQueue to Testresults Window
                        GlobalStatus.ProcessTestResultsPlugIns = true;                        
                        // Each collection gets its own filtered list; the results collection also
                        // gets newMsg as the message that caused the flush.
                        TestResultsCollection.OnMsg(GetMessagesForPlugins(messageQueue), newMsg);                        
                        DebugWindowCollection.OnMsg(GetMessagesForPlugins(messageQueue));
                        
                        
                        // The queue is cleared only after both collections were called. If either
                        // throws, the clear is skipped and the same entries are sent again at the
                        // next flush.
                        messageQueue.Clear();

                        TraceMessage.Write(ToString(), "HandleTestMessage Processing- Done ", TraceMessageType.Trace);
                    }
                    catch (Exception e)
                    {
                        TraceMessage.Write(ToString(), "HandleTestMessage Processing" + e.Message, TraceMessageType.Exception);
                    }
                }

                // Released on the normal path; resetting the flag stops the finally block from
                // releasing a second time.
                messageMutex.ReleaseMutex();
                mutexTaken = false;
                
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "HandleTestMessage Outermost" + msgType.ToString() + " " + e.Message, TraceMessageType.Exception);
            }
            finally
            {
                // The flag is still true only when an exception escaped after WaitOne, so such an
                // exception does not leave the mutex held.
                if (mutexTaken)
                    messageMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Used to update GUI of the QTM shell if theres any custom Plug-In config read from the Repository
        /// </summary>
        public static PluginConfig AllPlugInConfig
        {
            // Builds a new PluginConfig from the tree and results collections on each read.
            // Changing fields on the returned object does not reach the collections until it is
            // assigned back through the setter.
            get
            {
                PluginConfig plgConfig = new PluginConfig();
                plgConfig.AllConfig = STestTreeWindowCollection.AllPluginConfigInfo;
                plgConfig.TestResultsConfig = STestResultsCollection.AllPluginConfigInfo;
                return plgConfig;
            }
            set
            {
                // Pushes the two parts back to their collections; value must not be null.
                PluginConfig plgConfig = value;
                STestTreeWindowCollection.AllPluginConfigInfo = plgConfig.AllConfig;
                STestResultsCollection.AllPluginConfigInfo = plgConfig.TestResultsConfig;
            }
        }
        
        public void OnTextOut(string strWindowName, string strWindowText, TraceLevel traceLevel, bool NoEndOfLine)
        {

            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                MethodInvoker mi = delegate()
               {
                   OnTextOut(strWindowName, strWindowText, traceLevel, NoEndOfLine);
               };
                // Queued with BeginInvoke, so the call returns at once and the text is handled
                // later on the UI thread, in the order it was posted.
                this.BeginInvoke(mi);
                return;
            }
            TraceMessage.Write(ToString(), "OnTextOut " + strWindowText, TraceMessageType.Trace);
            try 
            {
                // The debug windows get the raw text, while the trees and results get the same
                // data wrapped once in a DebugInfo.
                DebugWindowCollection.OnTextOut(strWindowName, strWindowText, traceLevel, NoEndOfLine);
                DebugInfo dbgData = new DebugInfo(strWindowName, strWindowText, traceLevel);
                TestTreeWindowCollection.OnDebugMsg(DebugMsgType.OnTextMsg, dbgData);
                TestResultsCollection.OnDebugMsg(DebugMsgType.OnTextMsg, dbgData);
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "OnTextOut " + e.Message, TraceMessageType.Exception);
            }
        }
        public void OnPrintDebugMsg(string strWindowName, PrintMsgOptions IsHeader, params string[] Values)
        {
            TraceMessage.Write(ToString(), "OnPrintDebugMsg " + strWindowName, TraceMessageType.Trace);
            try
            {
                // Unlike OnTextOut, this does not switch to the UI thread; the collections are
                // called on the caller's thread.
                DebugWindowCollection.OnPrintMessage(strWindowName, IsHeader, Values);
                PrintMsgInfo msgInfo = new PrintMsgInfo(strWindowName, Values, IsHeader);
                TestTreeWindowCollection.OnDebugMsg(DebugMsgType.OnPrintMsg, msgInfo);
                TestResultsCollection.OnDebugMsg(DebugMsgType.OnPrintMsg, msgInfo);
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "OnTextOut " + e.Message, TraceMessageType.Exception);
            }
        }

        public void OnGenericMsg(string messageType, GenericTestData data, byte pluginTypes, string pluginNames)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                MethodInvoker mi = delegate()
               {
                   OnGenericMsg(messageType, data, pluginTypes, pluginNames);
               };
                this.BeginInvoke(mi);
                return;
            }
            TraceMessage.Write(ToString(), "OnGenericMsg " + messageType, TraceMessageType.Trace);
            try
            {
                if (messageType == "OnEndLog" || messageType == "OnStartLog")
                {
                    //Start log would be called twice so process only if not debug mode.
                    if (GlobalStatus.IsDebugMode)
                        return;

                    // For log start and end, the caller's data is replaced by a fresh object
                    // holding only the overall result as text: Passed when GlobalTestResult is
                    // Passed, and Failed for any other result, including cancel or exception.
                    data = new GenericTestData();
                    data.TestResult = (GlobalStatus.GlobalTestResult == TestResult.Passed) ? TestResult.Passed.ToString() : TestResult.Failed.ToString();
                }

                // pluginTypes is a bit mask: 1 for test trees, 2 for test results, 4 for debug
                // windows. Example: 5 sends to the trees and debug windows but not the results;
                // other bits are ignored.
                if ((pluginTypes & 1) == 1)
                {
                    TestTreeWindowCollection.OnGenericMessage(messageType, data, pluginNames); 
                }
                
                if((pluginTypes & 2) == 2)
                {
                    TestResultsCollection.OnGenericMessage(messageType, data, pluginNames);
                }
                
                if((pluginTypes & 4) == 4)
                {
                    DebugWindowCollection.OnGenericMessage(messageType, data, pluginNames);
                }
                
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "OnGenericMsg " + e.Message, TraceMessageType.Exception);
            }
        }
        public void OnGenericParamMsg(string messageType, string id, string name, string value, string units, 
                            string lowerLimit, string upperLimit, byte pluginTypes, string pluginNames)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                MethodInvoker mi = delegate()
                {
                    OnGenericParamMsg(messageType, id, name, value, units, lowerLimit, upperLimit, pluginTypes, pluginNames);
                };
                this.BeginInvoke(mi);
                return;
            }
            TraceMessage.Write(ToString(), "OnGenericParamMsg " + messageType, TraceMessageType.Trace);
            try
            {
                // Same bit mask as OnGenericMsg; each chosen collection gets every parameter field
                // as a string, unchanged.
                if ((pluginTypes & 1) == 1)
                {
                    TestTreeWindowCollection.OnGenericParamMessage(messageType, id, name, value, units, lowerLimit, upperLimit, pluginNames);
                }
                if ((pluginTypes & 2) == 2)
                {
                    TestResultsCollection.OnGenericParamMessage(messageType, id, name, value, units, lowerLimit, upperLimit, pluginNames);
                }
                if ((pluginTypes & 4) == 4)
                {
                    DebugWindowCollection.OnGenericParamMessage(messageType, id, name, value, units, lowerLimit, upperLimit, pluginNames);
                }
                
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "OnGenericMsg " + e.Message, TraceMessageType.Exception);
            }
        }
        public void OnCustomMsg(object customData, byte pluginTypes, string pluginNames)
        {
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                MethodInvoker mi = delegate()
                {
                    OnCustomMsg(customData, pluginTypes, pluginNames);
                };
                this.BeginInvoke(mi);
                return;
            }
            TraceMessage.Write(ToString(), "OnCustomMsg ", TraceMessageType.Trace);
            try
            {

                // Same bit mask; customData is passed unchanged to each chosen collection, and
                // pluginNames goes along with it.
                if ((pluginTypes & 1) == 1)
                {
                    TestTreeWindowCollection.OnCustomMessage(customData, pluginNames);
                }
                
                if ((pluginTypes & 2) == 2)
                {
                    TestResultsCollection.OnCustomMessage(customData, pluginNames);
                }
                
                if ((pluginTypes & 4) == 4)
                {
                    DebugWindowCollection.OnCustomMessage(customData, pluginNames);
                }
                
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "OnCustomMsg " + e.Message, TraceMessageType.Exception);
            }
        }
    }
}
