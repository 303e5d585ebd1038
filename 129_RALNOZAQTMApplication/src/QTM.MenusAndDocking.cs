/*
 * Routes every menu and toolbar command of the main QTM form by its key string. MenuMessage moves
 * each call onto the UI thread and then either forwards the key to one or more of
 * TestTreeWindowCollection, TestResultsCollection and DebugWindowCollection, runs a local action
 * (a process, a dialog or the status bar), or switches the docking layout. The layout toggles
 * share one save/restore pair: SaveCurrDocking writes QTMDocking.config before a layout is loaded,
 * and RestoreCurrDocking reads that file back when the checkState field shows the button was
 * unchecked. Running a tree goes through RunGoNoGo, which forwards the key only after
 * UnitTestingBegins has passed its checks, the setup tests and serial number entry. Static helpers
 * keep the Recent Files menu and the enabled state of toolbar tools in step with the selected tree
 * node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinDock;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using RALNOZA.UtilityDotNetKernel;
using RALNOZA.TestDataSetup;
using RALNOZA.QTMInterface;
using RALNOZA.UtilityHiveComLib;
using RALNOZA.UtilityQSPR;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMScriptKernelLibrary;
using RALNOZA.QTMLabViewKernel;
using QSPRTestCaseKernelLibrary;
using RALNOZA.GlobalVariableManager;
using Microsoft.Win32;
using System.Diagnostics;
using System.Management;
using System.Xml.Schema;
using RALNOZA.QTMEmbeddedClient;




namespace RALNOZA.QTMApplication
{
	#region QSPR application...

    public partial class QTM : Form, IUIElementCreationFilter
    {
        #region Commands

        #region MenuMessage...
        /// <summary>
        /// Each case either forwards the key, acts locally, or falls to default, which sends an
        /// unknown key to all three collections. Any exception from a case is traced and swallowed,
        /// so callers never see it. The finally block then re-applies the access level after every
        /// key that reaches the try, including the recursive logging calls made from the
        /// configuration case.
        /// </summary>
        private void MenuMessage(string key)
        { 
            // Off the UI thread the method posts itself with BeginInvoke and returns at once,
            // without waiting. That return comes before the try, so the access-level refresh runs
            // only once, for the posted call on the UI thread.
            if (InvokeRequired)
            {
                MethodInvoker act = () => { MenuMessage(key); };
                BeginInvoke(act);
                return;
            }

            TraceMessage.Write(ToString(), "MenuMessage " + key, TraceMessageType.Trace);
            try
            {
                switch (key)
                {
                    #region Edit Menu Items
                            
                        // Breakpoint and logging keys go only to the test tree windows. The
                        // workspace configuration case below also sends ENABLE_ALL_LOGGING or
                        // DISABLE_ALL_LOGGING through this path.
                        case "Enable All Breakpoints":
                        case "Disable All Breakpoints":
                        case "DeleteAllBreakpoints":
                        case ENABLE_ALL_LOGGING:
                        case DISABLE_ALL_LOGGING:
                            TestTreeWindowCollection.HandleToolsClick(key);
                            break;

                        #endregion Edit Menu Items

                        #region Tools Menu Items

                        // Path.Combine drops the executable directory if ToolsDirectory is
                        // absolute. The working directory is built the same way as the file name.
                        // A failed start is only traced.
                        case "Compare Test Trees":
                            (new Process
                                {
                                    StartInfo =
                                        {
                                            FileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                                                            Path.Combine(FeatureConfigInfo.ToolsDirectory, "QTMTreeCompare\\QTMTreeCompare.exe")),
                                            WorkingDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                                                            Path.Combine(FeatureConfigInfo.ToolsDirectory, "QTMTreeCompare\\"))
                                        }
                                }).Start();
                            break;
                        // Flips the status bar's visibility on each call, so two clicks bring it
                        // back to where it started.
                        case "ShowStatusBar":
                            if (ultraStatusBar1.Visible)
                                ultraStatusBar1.Visible = false;
                            else
                                ultraStatusBar1.Visible = true;
                            break;
                        // The global flag is flipped before the three collections are notified, so
                        // any collection that reads GlobalStatus.SimulatorMode while handling the
                        // key already sees the new value.
                        case "Simulation Mode":
                            GlobalStatus.SimulatorMode = !GlobalStatus.SimulatorMode;
                            TestTreeWindowCollection.HandleToolsClick(key);
                            TestResultsCollection.HandleToolsClick(key);
                            DebugWindowCollection.HandleToolsClick(key);
                            break;

                        // ShowDebugMessages is captured before the dialog opens so that a change
                        // can be detected after it closes. Nothing is applied unless the dialog
                        // returns OK. Each collection then gets its own struct from
                        // WConfig.ExportToStruct. If the setting changed, for example from false
                        // to true, MenuMessage calls itself with ENABLE_ALL_LOGGING. That call
                        // runs at once, because it is already on the UI thread.
                        case "Edit Work Space Configuration":
                            {
                                var dlg = new Configuration(this);

                                bool before_setting = WConfig.ShowDebugMessages;

                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    // Only a changed tree marks the tree collection and refreshes
                                    // the CustomLink tooltip from WConfig.CustomAppToolTip. The
                                    // config push below happens on every OK, whether or not the
                                    // tree changed.
                                    if (dlg.TreeChanged)
                                    {
                                        TestTreeWindowCollection.TreeChanged = true;
                                        UltraToolbarsManager.Tools["CustomLink"].SharedProps.ToolTipText = WConfig.CustomAppToolTip;
                                    }
                                    TestTreeWindowCollection.OnConfigInfo(WConfig.ExportToStruct());
                                    TestResultsCollection.OnConfigInfo(WConfig.ExportToStruct());
                                    DebugWindowCollection.OnConfigInfo(WConfig.ExportToStruct());
                                    if (before_setting != WConfig.ShowDebugMessages)
                                    {
                                        if (WConfig.ShowDebugMessages)
                                            MenuMessage(ENABLE_ALL_LOGGING);
                                        else
                                            MenuMessage(DISABLE_ALL_LOGGING);
                                    }
                                }
                            }
                            break;
                        #endregion Tools Menu Items


                        #region Exit
                        // Close starts the form's closing sequence, and the finally block still
                        // refreshes the access level afterward.
                        case "Exit":
                            Close();
                            break;

                        #endregion Exit

                        #region Format Menu Items
                        // Debug cut, copy and paste are handled by the debug windows alone.
                        case "DebugCut":
                        case "DebugCopy":
                        case "DebugPaste":
                            DebugWindowCollection.HandleToolsClick(key);
                            break;

                        #region Test Results Menu
                            
                        // These three keys are sent to TestTreeWindowCollection;
                        // TestResultsCollection does not receive them here.
                        case "TestResultsCut":
                        case "TestResultsCopy":
                        case "TestResultsPaste":
                            TestTreeWindowCollection.HandleToolsClick(key);
                            break;

                        #endregion Test Results Menu


                        #endregion Format Menu Items

                        #region Window Menu Items
                        case "Reset Tree Icons":
                            TestTreeWindowCollection.HandleToolsClick(key);
                            break;

                        case "Clear Debug Windows":
                            DebugWindowCollection.HandleToolsClick(key);
                            break;

                        case "Clear Test Results":
                            TestResultsCollection.HandleToolsClick(key);
                            break;

                        // Only the status bar is cleared; the window collections are not told.
                        case "Clear Status Bar":
                            statusBar.Clear();
                            break;

                        // Resets all three collections and then clears the status bar, which
                        // combines the separate clear commands above.
                        case "Reset All":
                            TestTreeWindowCollection.HandleToolsClick(key);
                            TestResultsCollection.HandleToolsClick(key);
                            DebugWindowCollection.HandleToolsClick(key);

                            statusBar.Clear();
                            break;

                        #endregion Window Menu Items

                        #region Test Tree Menu Items

                        // Run Tree clears DVT mode before taking the shared run path. DVTTest
                        // below sets DVT mode and passes the same "Run Tree" key, so the tree
                        // window receives one key for both kinds of run.
                        case "Run Tree":
                            GlobalStatus.DVTMode = false;
                            RunGoNoGo(key);
                            break;

                        case "Open":
                            {
                                // The tree name is recorded before the tree window handles Open.
                                // Results and debug windows are told only when CurrentTreeName
                                // differs afterward, so an Open that leaves the name unchanged
                                // does not touch them.
                                String oldName = CurrentTreeName;

                                TestTreeWindowCollection.HandleToolsClick(key);
                                if (oldName != CurrentTreeName)
                                {
                                    TestResultsCollection.HandleToolsClick(key);
                                    DebugWindowCollection.HandleToolsClick(key);
                                }

                            }
                            break;

                        case "Save":
                            {

                                // Save is sent to every collection in a fixed order: debug
                                // windows, then the tree, then results.
                                DebugWindowCollection.HandleToolsClick(key);
                                TestTreeWindowCollection.HandleToolsClick(key);
                                TestResultsCollection.HandleToolsClick(key);


                            }
                            break;
                        
                        case "DVTTest":
                            GlobalStatus.DVTMode = true;
                            RunGoNoGo("Run Tree");
                            break;

                        #endregion Test Tree Menu Items

                        #region Help Menu Items

                        #region QSPR Help
                        case "QSPR Help":
                            // Opens the help provider's HelpNamespace file with an empty keyword.
                            Help.ShowHelp(this, helpProvider.HelpNamespace, "");
                            break;

                        #endregion QSPR Help

                        #region ELBERIA Help
                        case "ELBERIA Help":
                            try
                            {
                                // The path is built from the entry assembly's directory: <assembly
                                // dir>\..\help\ELBERIA_Help.chm, which is a help folder beside the
                                // assembly's folder. Unlike the tree-compare tool, a failed launch
                                // is shown to the user in a dialog instead of only being traced.
                                new Process
                                {
                                    StartInfo = {
                                                    FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)
                                                    , "..\\help\\ELBERIA_Help.chm"), WindowStyle=ProcessWindowStyle.Maximized
                                                }
                                }.Start();
                            }
                            catch (Exception ex)
                            {
                                AppMessageDialog.Show("Failed to launch ELBERIA help. " + ex.Message, DialogResult.OK, MessageDialogType.Exception);
                            }
                            break;
                        #endregion ELBERIA Help

                        #region About QSPR
                        case "About QSPR":
                        {
                            // The About dialog is modal and is not disposed here.
                            var dlg = new About();
                            dlg.ShowDialog();
                        }
                            break;
                        #endregion About QSPR
                        
                        #endregion Help Menu Items

                        #region View Menu (Layouts) Items

                        // Loads the embedded default layout directly. It does not save the current
                        // docking and ignores checkState, so the previous arrangement is not kept
                        // for a later restore. Layout stays suspended while loading and resumes in
                        // finally, even on error. The rethrow lets the outer catch trace the
                        // failure.
                        case "Restore Window Layout":
                            try
                            {
                                ultraDockManager1.SuspendLayout();

                                LoadPredefinedDockingConfiguration("RALNOZA.QTMApplication.DefaultConfigurations.QTMDocking.config");

                                TestTreeWindowCollection.HandleToolsClick(key);
                                TestResultsCollection.HandleToolsClick(key);
                                DebugWindowCollection.HandleToolsClick(key);
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            finally
                            {
                                ultraDockManager1.ResumeLayout();
                            }
                            break;
                        // The checkState field decides the branch. When checked, the current
                        // docking is saved to QTMDocking.config, the embedded tree-edit layout is
                        // loaded, and the key is broadcast. When unchecked, the saved file is
                        // loaded back through RestoreCurrDocking.
                        case "Tree Edit Mode Layout":
                            try
                            {
                                ultraDockManager1.SuspendLayout();
                                if (checkState)
                                {
                                    SaveCurrDocking();

                                    LoadPredefinedDockingConfiguration("RALNOZA.QTMApplication.TreeEditConfigurations.QTMDocking.config");

                                    SendLoadLayoutMsg(key);
                                }
                                else
                                {
                                    RestoreCurrDocking();
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            finally
                            {
                                ultraDockManager1.ResumeLayout();
                            }
                            break;
                        // Same save/load/broadcast pattern as the tree-edit layout, but the pane
                        // sizes are then set from the form width. The nested SuspendLayout and
                        // BeginUpdate inside the branch are closed before the branch ends, and the
                        // finally resumes the outer suspension.
                        case "QSPR2.0 Window Layout":
                            try
                            {
                                ultraDockManager1.SuspendLayout();
                                if (checkState)
                                {
                                    SaveCurrDocking();

                                    LoadPredefinedDockingConfiguration("RALNOZA.QTMApplication.QSPR2LayoutConfigs.QTMDocking.config");

                                    SendLoadLayoutMsg(key);
                                    ultraDockManager1.SuspendLayout();
                                    ultraDockManager1.BeginUpdate();

                                    // The tree pane gets one third of the form width and the debug
                                    // pane gets two thirds, each keeping its current actual
                                    // height. With integer division, Width 1200 gives 400 and 800,
                                    // and Width 1000 gives 333 and 666.
                                    ultraDockManager1.ControlPanes[TestTreeWindowCollection].DockAreaPane.Size = new Size(Width / 3, ultraDockManager1.ControlPanes[TestTreeWindowCollection].DockAreaPane.ActualSize.Height);
                                    ultraDockManager1.ControlPanes[DebugWindowCollection].DockAreaPane.Size = new Size((Width / 3 )* 2, ultraDockManager1.ControlPanes[DebugWindowCollection].DockAreaPane.ActualSize.Height);

                                    // The debug windows receive the full form size, not the pane
                                    // size just assigned.
                                    DebugWindowCollection.ResizeDebugWindows(Width, Height);
                                
                                    ultraDockManager1.ResumeLayout();
                                    ultraDockManager1.EndUpdate();
                                }
                                else
                                {
                                    RestoreCurrDocking();
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            finally
                            {
                                ultraDockManager1.ResumeLayout();
                            }
                            break;

                        // Reads the file written by "Save As Customized Layout". This toggle does
                        // not suspend the dock manager's layout, unlike the other layout toggles.
                        case "Restore Customized Layout":
                            if (checkState)
                            {
                                SaveCurrDocking();
                                LoadDockingConfiguration("CustomQTMDocking.config", false);

                                SendLoadLayoutMsg(key);
                            }
                            else
                            {
                                RestoreCurrDocking();
                            }
                            break;
                        case "Save As Customized Layout":
                            // Writes CustomQTMDocking.config, the file the "Restore Customized
                            // Layout" toggle loads.
                            SaveCustomizedDocking(key);
                            break;
                        // When checked, this saves the docking, calls DebugLayout, and then lets
                        // the debug windows lay themselves out for the form size. When unchecked,
                        // the debug windows leave that layout before the saved docking is
                        // restored, and that order is kept.
                        case "Debug Layout":
                            try
                            {
                                ultraDockManager1.SuspendLayout();

                                if (checkState)
                                {
                                    SaveCurrDocking();

                                    DebugLayout();

                                    DebugWindowCollection.ShowDebugLayout(Width, Height, null);
                                }
                                else
                                {
                                    DebugWindowCollection.HideDebugLayout();
                                    RestoreCurrDocking();
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            finally
                            {
                                ultraDockManager1.ResumeLayout();
                            }
                            break;

                        // Same toggle pattern as the debug layout, but nothing is broadcast to the
                        // collections when the layout is applied.
                        case "Test Results Layout":
                            try
                            {
                                ultraDockManager1.SuspendLayout();

                                if (checkState)
                                {
                                    SaveCurrDocking();
                                    TestResultsLayout();
                                }
                                else
                                {
                                    RestoreCurrDocking();
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            finally
                            {
                                ultraDockManager1.ResumeLayout();
                            }
                            break;

                        #endregion View Menu (Layouts) Items

                        #region Toolbar Items

                        case "Abort":
                            // Abort goes only to the test tree windows.
                            TestTreeWindowCollection.HandleToolsClick(key);
                            break;
                        case "MessageUI":
                        {
                                // Each click opens a new non-modal trace window; earlier ones stay
                                // open.
                                var messageUI = new TraceMessageUI();
                                messageUI.Show();
                        }
                            break;

                        #region Tutorial Items

                           // Every tutorial key is handed to RunTutorial, which maps it to a help
                           // file.
                           case CHARTING_KEY:
                            case CTS_DVT_TREE_KEY:
                            case LOOPING_KEY:
                            case PARAMETER_KEY:
                            case PROPERTIES_KEY:
                            case TESTER_CONFIGURATION_KEY:
                            case TEST_RESULTS_KEY:
                            case IMPORTING_LINKING_KEY:
                            case ADDING_REMOTE_TARGET_KEY:
                            case ADDING_SCRIPTS_KEY:
                                RunTutorial(key);
                                break;

                            #endregion

                        case "Login":
                            // SetSecurity may change the user; the finally block below then
                            // re-applies the access level right after login.
                            SetSecurity();
                            break;

                        case "CustomLink":
                        {
                            // Nothing happens when no custom application name is configured. There
                            // is no local try, so a failed start is traced by the outer catch.
                            if (WConfig.CustomLinkAppName != "")
                                new Process()
                                {
                                    StartInfo = { FileName = WConfig.CustomLinkAppName, Arguments = WConfig.CustomLinkAppArgs }
                                }.Start();
                        }
                            break;

                        // No action is taken, but the access-level refresh in finally still runs.
                        case "Submit Bug":
                            break;

                        #endregion Toolbar Items

                        // Keys with no case of their own are broadcast to all three collections,
                        // each of which decides whether the key applies to it.
                        default:
                            TestTreeWindowCollection.HandleToolsClick(key);
                            TestResultsCollection.HandleToolsClick(key);
                            DebugWindowCollection.HandleToolsClick(key);

                            break;
                    }


            }
            catch (Exception e)
            {
                // Only the exception message is traced; the key that failed appears in the trace
                // only through the earlier "MenuMessage" entry.
                TraceMessage.Write(ToString(), "MenuMessage " + e.Message, TraceMessageType.Exception);
            }
            finally
            {
                // Calls the access-level-changed handler with the current
                // QSecurity.UserAccessLevel after every dispatched key, whether the case
                // succeeded, failed or did nothing.
                QSecurity_UserAccessLevelChanged(this, new UserAccessLevelChangedEventArgs(QSecurity.UserAccessLevel));
            }    
        }
        #endregion MenuMessage

        #region Restore Current Docking...
        /// <summary>
        /// Reads back the QTMDocking.config written by SaveCurrDocking, then tells each collection
        /// to restore its own state. It relies on that save having happened first; the layout
        /// toggles pair the two calls.
        /// </summary>
        private void RestoreCurrDocking()
        {
            LoadDockingConfiguration("QTMDocking.config", true);
            TestTreeWindowCollection.HandleToolsClick("Restore Current Docking");
            TestResultsCollection.HandleToolsClick("Restore Current Docking");
            DebugWindowCollection.HandleToolsClick("Restore Current Docking");
        }
        #endregion Restore Current Docking...

        #region Load Layout Message...
        /// <summary>
        /// Broadcasts a layout key after the layout has been loaded, so each collection handles it
        /// against the new docking.
        /// </summary>
        private void SendLoadLayoutMsg(string key)
        {
            TestTreeWindowCollection.HandleToolsClick(key);
            TestResultsCollection.HandleToolsClick(key);
            DebugWindowCollection.HandleToolsClick(key);
        }
        #endregion Load Layout Message

        #region Save Current Docking...
        /// <summary>
        /// Each checked layout overwrites the same QTMDocking.config. If Tree Edit is checked and
        /// then QSPR2.0 is checked, the file holds the Tree Edit layout, and unchecking restores
        /// that layout.
        /// </summary>
        private void SaveCurrDocking()
        {
            SaveWindowsDocking("QTMDocking.config");

            TestTreeWindowCollection.HandleToolsClick("Save Current Docking");
            TestResultsCollection.HandleToolsClick("Save Current Docking");
            DebugWindowCollection.HandleToolsClick("Save Current Docking");
        }
        #endregion Save Current Docking...

        #region SaveCustomizedDocking...
        /// <summary>
        /// Writes the custom file, forwards the key so each collection can save its part, then
        /// confirms to the user. The confirmation is shown whether or not the collections did
        /// anything.
        /// </summary>
        private void SaveCustomizedDocking(string key)
        {
            SaveWindowsDocking("CustomQTMDocking.config");

            TestTreeWindowCollection.HandleToolsClick(key);
            TestResultsCollection.HandleToolsClick(key);
            DebugWindowCollection.HandleToolsClick(key);

            AppMessageDialog.Show("Customized Layout saved.", DialogResult.OK, MessageDialogType.Information);
        }

        #endregion SaveCustomizedDocking...

        #region Run Go or NoGo...
        /// <summary>
        /// The key reaches the tree window only when UnitTestingBegins returns true. On false
        /// nothing more happens here, because UnitTestingBegins has already informed the user or
        /// the scheduler.
        /// </summary>
        private void RunGoNoGo(string key)
        {
            if (UnitTestingBegins())
            {
                TestTreeWindowCollection.HandleToolsClick(key);
               
            }                
        }
        #endregion Run Go or NoGo

        #region RunTutorial...
        /// <summary>
        /// Each tutorial key maps to its own file constant under FeatureConfigInfo.HelpDirectory,
        /// combined with the executable's directory. A key with no match leaves the path empty.
        /// </summary>
        private void RunTutorial(String key)
        {
            try
            {
                string tutorialPath = "";
                switch (key)
                {
                    case CHARTING_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, CHARTING_FILENAME_KEY));
                        break;
                    case CTS_DVT_TREE_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, CTS_DVT_TREE_FILENAME_KEY));
                        break;
                    case LOOPING_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, LOOPING_FILENAME_KEY));
                        break;
                    case PARAMETER_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, PARAMETER_FILENAME_KEY));
                        break;
                    case PROPERTIES_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, PROPERTIES_FILENAME_KEY));
                        break;
                    case TESTER_CONFIGURATION_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, TESTER_CONFIGURATION_FILENAME_KEY));
                        break;
                    case TEST_RESULTS_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, TEST_RESULTS_FILENAME_KEY));
                        break;
                    case IMPORTING_LINKING_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, IMPORTING_LINKING_FILENAME_KEY));
                        break;
                    case ADDING_REMOTE_TARGET_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, ADDING_REMOTE_TARGET_FILENAME_KEY));
                        break;
                    case ADDING_SCRIPTS_KEY:
                        tutorialPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(FeatureConfigInfo.HelpDirectory, ADDING_SCRIPT_FILENAME_KEY));
                        break;
                }

                // An empty path starts nothing. Any exception from building the path or starting
                // the process is dropped without a trace by the catch below.
                if (tutorialPath != "")
                    new Process() { StartInfo = { FileName = tutorialPath } }.Start();
            }
            catch
            {
                return;
            }
        }
     #endregion RunTutorial...

     #region DisableSlidingWindows...
        /// <summary>
        /// Turns off pane animation and sets the auto-hide delay to 300. These are reapplied after
        /// each predefined load, so they override whatever the loaded layout holds for these two
        /// settings.
        /// </summary>
        private void DisableSlidingWindows()
        {
            ultraDockManager1.AnimationEnabled = false;
            ultraDockManager1.AutoHideDelay = 300;
        }
        #endregion DisableSlidingWindows...

     #region LoadPredefinedDockingConfiguration...
        /// <summary>
        /// Looks up an embedded manifest resource by its full name. One stream feeds the dock
        /// manager first and then the tabbed MDI manager, so the resource has to hold both blocks
        /// in that order. A missing resource gives a null stream, which is skipped with no message;
        /// other errors are traced.
        /// </summary>
        private void LoadPredefinedDockingConfiguration(String resourceFile)
        {
            try
            {
                using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceFile))
                {
                    if (resourceStream != null)
                    {
                        ultraDockManager1.LoadFromBinary(resourceStream);
                        ultraTabbedMdiManager1.LoadFromBinary(resourceStream);
                        DisableSlidingWindows();
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "LoadDefaultConfiguration for file " + resourceFile + " Error: " + ex.Message, TraceMessageType.Exception);
            }
        }
     #endregion LoadDefaultConfiguration

      #region UnitTestingBegins...
        /// <summary>
        /// This function will begin unit testing of the tests within the current tree
        /// </summary>
        public bool UnitTestingBegins()
        {
            // The checks run in a fixed order, and the first refusal returns false. Most refusals
            // store a reason in the "SetupTest Message" global and call SendGoNoGoDidNotStartMsg.
            // A failed setup test skips the message, and an exception skips both.
            TraceMessage.Write(ToString(), "RunUnitTree", TraceMessageType.Trace);
            try
            {

                #region Begin unit testing...
                //start test run...
                #region if another tree is still running...
                string isGonGoRunning;
                // A missing or empty GONOGO_RUNNING value counts as not running. Text other than
                // "true" or "false" in any case, such as "1", makes Convert.ToBoolean throw, and
                // the catch then returns false.
                GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable("GONOGO_RUNNING", out isGonGoRunning);
                if (!string.IsNullOrEmpty(isGonGoRunning) && Convert.ToBoolean(isGonGoRunning))
                {
                    AppMessageDialog.Show("Invalid request, QSPR is already running another tree.", "QSPR - Error", DialogResult.OK, MessageDialogType.Error);
                    GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("SetupTest Message", "Invalid request, QSPR is already running another tree.");
                    Scheduler.SendGoNoGoDidNotStartMsg();
                    return false;
                }
                #endregion if another tree is still running

                #region ...

                #region registration required...
                // A changed registered tree runs only after the user agrees. Yes strips the
                // registration information and refreshes the icons from the root node before the
                // run goes on.
                if (TestTreeWindow.TTDView.RegistrationRequired)
                {
                    DialogResult res = AppMessageDialog.Show("                      Registered tree has changed.\n" +
                                                      "Data will not be stored in database. Tree will lose registration information. \n" +
                                                      "                         Do you want to Continue?",
                                                    "QSPR - Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.CriticalWarning);
                    if (res == DialogResult.No)
                    {
                        GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("SetupTest Message", "Registered tree has changed.\nUser selected not to continue.");
                        Scheduler.SendGoNoGoDidNotStartMsg();
                        return false;
                    }
                    TestTreeWindow.TTDView.RootNode.RemoveRegistrationInformation();
                    TestTreeWindow.TTDView.ApplyLeftIcons(TTDUltraTreeView.TTDUltraRootNode);
                }
                #endregion registration required

                #region tree not registered...
                // Unregistered trees are blocked only when the user is not a technician and the
                // configuration does not let operators run them; a technician always passes this
                // check.
                if (!TestTreeWindow.TTDView.TreeRegistered && !QSecurity.IsTechnician && !WConfig.AllowOperatorRunUnregisteredTrees)
                {
                    AppMessageDialog.Show("Tree not registered. Tests will not run.", "QSPR - Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.CritialError);

                    GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("SetupTest Message", "The tree is not registered.\nSettings specify operators are not allowed to run unregistered trees.");
                    Scheduler.SendGoNoGoDidNotStartMsg();
                    return false;
                }
                // Non-technicians cannot run in simulator mode from here: the Simulation Mode
                // state button is unchecked before the run continues.
                if (!QSecurity.IsTechnician && GlobalStatus.SimulatorMode)
                {
                    StateButtonTool simulationMode = (StateButtonTool)UltraToolbarsManager.Tools["Simulation Mode"];
                    simulationMode.Checked = false;
                }
                DialogResult toContinue;
                // The database warning appears only for a tree that is unregistered, has the
                // database enabled and is not a TestPlan. Yes is the default answer.
                if (!TestTreeWindow.TTDView.TreeRegistered && TestTreeWindow.TTDView.DatabaseEnabled && TestTreeWindow.TTDView.RootNode.RootProperties.TreeType != TreeTypes.TestPlan)
                {
                    toContinue = AppMessageDialog.Show("Tree not registered. Data will not be stored in the database.\n" +
                                                       "                      Do you want to Continue?\n\n" +
                                                       "Note: If registration is not required, set EnableDatabase property of \n" +
                                                       "the Root node to False to not show this message again.",
                      "QSPR - Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);
                          if (toContinue == DialogResult.No)
                          {
                              GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("SetupTest Message", "Tree not registered.\nUser selected not to continue.");
                              Scheduler.SendGoNoGoDidNotStartMsg();
                              return false;
                          }
                }
                // A registered tree without XMLDB_PLUGIN in the plugin list warns that no database
                // data will be written, and No stops the run.
                if (TestTreeWindow.TTDView.TreeRegistered && !GlobalStatus.PluginList.Contains(XMLDB_PLUGIN))
                {
                     toContinue = AppMessageDialog.Show("Data will NOT be written to the database.\nXML DB Plugin missing. Do you want to Continue?", "QSPR - Fatal Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Error, DialogResult.Yes, MessageDialogType.Error);
                          if (toContinue == DialogResult.No)
                          {
                              GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("SetupTest Message", "XmlForDB plugin is missing.\nUser selected not to continue.");
                              Scheduler.SendGoNoGoDidNotStartMsg();
                              return false;
                          }
                }
                #endregion tree not registered

                #region run setup tests...
                // SetupTestMode is on only for the "Run Setup Tests" call.
                // GlobalStatus.SetupTestStatus is read right after the call returns, and any value
                // other than Passed stops the run.
                GlobalStatus.SetupTestMode = true;
                TestTreeWindowCollection.HandleToolsClick("Run Setup Tests");
                GlobalStatus.SetupTestMode = false;

                DialogResult proceed;
                if (GlobalStatus.SetupTestStatus == TestResult.Passed)
                {
                    // The tester configuration list is kept in a field. An empty list stops the
                    // run only when the tree type is None and the user answers No.
                    TesterConfigurationList = TestTreeWindowCollection.GetTesterConfiguration();
                    if (TesterConfigurationList.Count == 0 && TestTreeWindow.TTDView.RootNode.RootProperties.TreeType == TreeTypes.None)
                    {
                        proceed = AppMessageDialog.Show("No Tester Configuration Present. \n" +
                                                        "   Do you want to Continue?\n\n" +
                                                        "Note: If tester config file is not required, \n" +
                                                        "set TreeType property of the Root node to DVT \n" +
                                                        "to not show this message again.", "Warning"
                                                        , MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, DialogResult.Yes, MessageDialogType.Warning);
                        if (proceed == DialogResult.No)
                        {
                            GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("SetupTest Message", "No Tester Configuration Present.\nUser selected not to continue.");
                            Scheduler.SendGoNoGoDidNotStartMsg();
                            return false;
                        }
                    }

                    GlobalStatus.ShowFailedTests = WConfig.ShowFailedTests;

                    // The serial number dialog is skipped when the configuration suppresses it or
                    // automation mode is on. ClearSerialNumber blanks the suggested value first.
                    // OK returns true at once, so the command-line serial number block below
                    // applies only when the dialog is skipped.
                    if (!WConfig.SuppressSerialNumberDialog && !GlobalStatus.AutomationMode)
                    {
                        if (WConfig.ClearSerialNumber)
                        {
                            WConfig.LastUsedSerialNumber = "";
                        }

                        using (var inputSerialNum = new GetSerialNo(TesterConfigurationList, WConfig.LastUsedSerialNumber, GlobalStatus.SimulatorMode))
                        {
                            if (inputSerialNum.ShowDialog() == DialogResult.OK)
                            {
                                WConfig.LastUsedSerialNumber = inputSerialNum.SerialNo;
                                return true;
                            }
                            else
                            {
                                //If user hits cancel
                                GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("SetupTest Message", "GetSerialNo dialog was cancelled by user.");
                                Scheduler.SendGoNoGoDidNotStartMsg();
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Without the dialog, the last serial number is taken from the SN global
                        // variable.
                        string oldSN = "";
                        GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable("SN", out oldSN);
                        WConfig.LastUsedSerialNumber = oldSN;
                    }
                }
                else
                {
                    AppMessageDialog.Show("Setup Tests failed. GoNoGo will not continue", DialogResult.OK, MessageDialogType.Error);

                    Scheduler.SendGoNoGoDidNotStartMsg();
                    return false;
                }
                #endregion run setup tests

                #region serial number is from a command-line
                // This is reached only when the dialog was skipped. ClearSerialNumber sets "NA",
                // and a non-empty command-line serial number replaces either value. For example,
                // SN "X1" with ClearSerialNumber set and no argument gives "NA"; an argument "ABC"
                // gives "ABC".
                if (WConfig.ClearSerialNumber)
                {
                    WConfig.LastUsedSerialNumber = "NA";
                }
                if (qArguments.SerialNumber.Length > 0)
                {
                    WConfig.LastUsedSerialNumber = qArguments.SerialNumber;
                }
                #endregion serial number is from a command-line

                return true;
                #endregion ...

                #endregion Begin unit testing
            }
            catch (Exception e)
            {
                // The exception is traced and the method falls through to return false, without
                // the did-not-start message.
                TraceMessage.Write(ToString(), "RunUnitTree " + e.Message, TraceMessageType.Exception);
            }
            return false;        
        }
        #endregion UnitTestingBegins

        #region DeleteMenuItem...
        /// <summary>
        /// Matches tools by the key + "Menu##Item" pattern that AddMenuItem uses, so the key passed
        /// in is the plain file name.
        /// </summary>
        public static void DeleteMenuItem(string key)
        {
            foreach (ToolBase tb in UltraToolbarsManager.Tools)
            {
                if (tb.Key.ToString() == key + "Menu##Item")
                {
                    UltraToolbarsManager.Tools.Remove(tb);
                }
            }
        }
        #endregion DeleteMenuItem

        #region ShowTestCaseCommands...
        /// <summary>
        /// Shows or hides the test plan save command and the tree window's test case commands
        /// together. A failure is traced with the full exception text.
        /// </summary>
        private void ShowTestCaseCommands(bool show)
        {
            try
            {
                ShowToolbarCommandIfExists("Save as Test Plan", show);
                TestTreeWindowCollection.ShowTestCaseMenuCommands(show);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ShowTestCaseCommands failed: " + ex.ToString(), TraceMessageType.Exception);
            }
        }
        #endregion ShowTestCaseCommands

        #region ShowToolbarCommandIfExists...
        /// <summary>
        /// Uses the instance field ultraToolbarsManager, while the static helpers use
        /// UltraToolbarsManager. Visibility is set only when the indexer returns a tool.
        /// </summary>
        private void ShowToolbarCommandIfExists(string name, bool show)
        {
            if (ultraToolbarsManager.Tools[name] != null)
            {
                ultraToolbarsManager.Tools[name].SharedProps.Visible = show;
            }
        }

        #endregion ShowToolbarCommandIfExists

        #region AddMenuItem...
        /// <summary>
        /// The tool is created under the key fileName + "Menu##Item" with the plain file name as
        /// its caption. It is added to the manager's root collection first, because the Recent
        /// Files popup adds it by that key. Any exception is swallowed with no trace.
        /// </summary>
        public static void AddMenuItem(String fileName)
        {
            try
            {
                ButtonTool newmi = new ButtonTool(fileName + "Menu##Item");
                UltraToolbarsManager.Tools.Add(newmi);
                newmi.SharedProps.Caption = fileName;
                PopupMenuTool rmenu = (PopupMenuTool)UltraToolbarsManager.Tools["Recent Files"];
                rmenu.Tools.AddTool(fileName + "Menu##Item");
           }
            catch
            {
            }
        }
        #endregion AddMenuItem

        #region UpdateToolBar...
        /// <summary>
        /// Does nothing when the static manager is null. Every update starts from
        /// ResetToolbarTestTree, so node types with no case here keep the reset state.
        /// </summary>
        public static void UpdateToolBar(TestTreeSelectedNode nodeStatus)
        {
            if (UltraToolbarsManager != null)
            {
                //Reset the toolbar to a default so we know everything always starts from a known position.
                ResetToolbarTestTree();
                switch (nodeStatus)
                {
                    case TestTreeSelectedNode.RootNode:
                        SetRootNodeState();
                        break;

                    case TestTreeSelectedNode.LoopDisabledFolderNode:
                        SetLoopDisabledFolderNodeState();
                        break;

                    case TestTreeSelectedNode.LoopEnabledFolderNode:
                        SetLoopEnabledFolderNodeState();
                        break;

                    case TestTreeSelectedNode.Empty:
                        SetEmptyNodeState();
                        break;

                }
            }
        }

        /// <summary>
        /// On the root node, the copy, cut, delete and loop setup tools are disabled.
        /// </summary>
        private static void SetRootNodeState()
        {
            UltraToolbarsManager.Tools["Copy"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Cut"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Delete"].SharedProps.Enabled = false;
            UltraToolbarsManager.Tools["Loop Setup"].SharedProps.Enabled = false;
        }

        /// <summary>
        /// Folders with looping disabled lose only the loop setup tool.
        /// </summary>
        private static void SetLoopDisabledFolderNodeState()
        {
            UltraToolbarsManager.Tools["Loop Setup"].SharedProps.Enabled = false;
        }

        /// <summary>
        /// For a loop-enabled folder, loop setup is enabled only while QSecurity.LockedQGroup is
        /// false.
        /// </summary>
        private static void SetLoopEnabledFolderNodeState()
        {
            UltraToolbarsManager.Tools["Loop Setup"].SharedProps.Enabled = !QSecurity.LockedQGroup;
        }
        #endregion UpdateToolBar
	    #endregion Commands
    }
    #endregion QSPR application...
}
