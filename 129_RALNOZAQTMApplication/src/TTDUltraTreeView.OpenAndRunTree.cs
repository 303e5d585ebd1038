/*
 * Opens a saved test tree from disk into the tree view, runs it through the scheduler, and updates
 * or reverts test cases through the test-case plugins. OpenTree first resets to an empty tree.
 * ConvertTree may rewrite a tree below version 11 into a per-process temporary file. The
 * serialized components then fill Root, the registry, the tree info and the QTM configuration, and
 * HandleSynchronization adjusts older formats. RunTree checks DLL versions, records tester
 * configuration entries, schedules a GoNoGo run and calls itself again when the post-condition
 * action asks for a restart. The test-case methods queue one request per plugin on the thread pool
 * and share the _testCasePluginsWaiting counter, which WaitForTestCasePluginsToFinishWork polls
 * while pumping UI events.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Shared;

using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.Validation;
using RALNOZA.QTMApplication.Registry;
using RALNOZA.QTMApplication.NonQTM;
using RALNOZA.QTMApplication.Utilities;
using RALNOZA.QTMSecurity;
using RALNOZA.GlobalVariableManager;
using RALNOZA.Utils;
using RALNOZA.QTMInterface.Business_Objects;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        #region File Menu - New, Open, Save, SaveAs, Saveall
        /// <summary>
        /// Loads the file named by XmlTreeName and returns whether it succeeded. A failed
        /// conversion returns false and leaves the empty tree that NewTree set up. An exception
        /// shows a dialog, logs the stack trace and calls NewTree again before returning false.
        /// </summary>
        private bool OpenTree()
        {
            // The absolute path is saved in displayName before NewTree and assigned back right
            // after it, so both the file name and the display name hold the user's full path.
            XmlTreeName = Path.GetFullPath(XmlTreeName);
            string displayName = XmlTreeName;

            NewTree();
            XmlTreeName = TreeDisplayName = displayName;
            TraceMessage.Write(ToString(), "Open Tree " + XmlTreeName, TraceMessageType.Trace);
            bool success = true;

            FileStream fileStream = null;
            bool isPreqsTreeChanged;
            try
            {
                // At this point LockedQGroup still holds the value from the previous tree; it is
                // recomputed below from this tree's EditQGroups, so Save visibility follows the
                // earlier state.
                QTM.UltraToolbarsManager.Tools["Save"].SharedProps.Visible = !QSecurity.LockedQGroup;
                QTM.UltraToolbarsManager.Tools["SaveAs"].SharedProps.Visible = true;

                double oldTreeVersion;
                string newTreeName;
                // On success XmlTreeName may point at a temporary converted copy, while
                // TreeDisplayName keeps the path the user opened; later steps that report the tree
                // use the display name.
                if (!ConvertTree(XmlTreeName, out oldTreeVersion, out newTreeName, out isQSPR2Tree))
                {
                    TraceMessage.Write(ToString(), "ConvertTree() failed", TraceMessageType.Error);
                    return false;
                }

                XmlTreeName = newTreeName;

                XmlSerializer serializer = new XmlSerializer(typeof(SerializeComponents));
                // Opened read-only with shared read access; the stream is closed right after
                // deserializing and again in finally when an exception skips that close.
                fileStream = new FileStream(XmlTreeName, FileMode.Open, FileAccess.Read, FileShare.Read);
                if (fileStream != null)
                {
                    // The debug configuration is cleared before reading and replaced by the copy
                    // stored in the file once deserialization succeeds.
                    QTM.DebugConfig.Clear();
                    TraceMessage.Write(ToString(), "OpenTree(), Deserializing tree: " + XmlTreeName, TraceMessageType.Trace);
                    SerializeComponents components = (SerializeComponents)serializer.Deserialize(fileStream);
                    Root = components.theRootTest;
                    QTMRegistry registry = components.theRegistry;
                    // CreateHastable is called before the registry is installed as
                    // QTM.theRegistry, which HandleSynchronization later reads targets and
                    // containers from.
                    registry.CreateHastable();
                    TTInfo = components.theTestTreeInfo;
                    QTM.theRegistry = registry;

                    // True only when the tree lists edit groups and none of them exist among the
                    // security groups; see GetLockedQGroup.
                    QSecurity.LockedQGroup = GetLockedQGroup(components.theRootTest.RootProperties.EditQGroups);

                    // Each global variable declared by the tree that is not already known is
                    // registered with an empty value; variables that already exist keep their
                    // current values.
                    foreach (GlobalVariable gv in components.theTestTreeInfo.QGlobalVariables.QGlobalVariable)
                    {
                        if (!GlobalVariableManager.QTMGlobalVariable.Contains(gv.Name))
                        {
                            TraceMessage.Write(ToString(), "OpenTree(), Clearing Gv from tree: name=" + gv.Name, TraceMessageType.Trace);
                            GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable(gv.Name, "");
                        }
                    }

                    QTM.CurrentTreeName = XmlTreeName;
                    QTM.AllPlugInConfig = components.thePlugInConfig;
                    QTM.WConfig.CopyDataLoggingConfig(components.WConfig);
                    QTM.DebugConfig = components.DebugConfig;
                    QTM.UltraToolbarsManager.Tools["CustomLink"].SharedProps.ToolTipText = QTM.WConfig.CustomAppToolTip;

                    fileStream.Close();

                    // bLoadingTree makes RootProperties_OnTreeTypeChanged return early, so
                    // property changes made while the tree is rebuilt raise no dialogs.
                    bLoadingTree = true;
                    LoadTrees();

                    GlobalStatus.RegistrationStatus.Reset();
                    UpdateCurrLinkStatus();
                    UpdateLinkedTrees(null, false, true);

                    // The change state is captured after the views are built and before
                    // synchronization and the access-level refresh run, and is assigned back
                    // further down so opening alone does not decide whether the tree is dirty.
                    isPreqsTreeChanged = TreeChanged;
                    RefreshTreeViewList(TTDUltraRootNode.Nodes);
                    ResetTestTree(TTDUltraRootNode);

                    CopiedNodes = null;
                    HandleSynchronization(oldTreeVersion, isPreqsTreeChanged, null);
                    // Only a tree whose stored version equals QSPR_TREE_VERSION (and is below 11)
                    // takes its root name, notes and description from the first test in the root's
                    // list.
                    if (oldTreeVersion < 11 && TreeConverter.QSPR_TREE_VERSION == oldTreeVersion)
                    {
                        SetRootName(((BaseTest)RootNode.TestList[0]).Properties.TestName);
                        SetRootNotesAndDescription((BaseTest)RootNode.TestList[0]);
                    }

                    // HiveTest receives the user's path, not the temporary converted file name.
                    HiveTest.SetTreeName(TreeDisplayName);

                    // treeview nodes would be enabled/disabled for user access,
                    // for modifier group users at this point treeview nodes would be disabled

                    QSecurity_UserAccessLevelChanged(this, new UserAccessLevelChangedEventArgs(QSecurity.UserAccessLevel));

                    // expand all nodes
                    CollapseExpandAll(true);
                    // The loading flag stays set while TreeChanged is reassigned and the tree-type
                    // handler is attached, so the handler ignores any event raised meanwhile; it
                    // is cleared only after the parameter box is emptied.
                    bLoadingTree = true;

                    // Restore the change state of the tree
                    TreeChanged = isPreqsTreeChanged;
                    
                    // tree should not be changed if the user has opened a qspr2 tree
                    // based on user feedback
                    if (isQSPR2Tree)
                    {
                        // A QSPR2 tree always opens as unchanged, whatever synchronization or the
                        // saved state set.
                        TreeChanged = false;
                    }
                    // Attached after loading, so only later edits to the tree type reach the
                    // handler.
                    RegisterTreeTypeChangedEvent();
                    ttdParamView1.ClearParameterDescriptionBox(); // clear out the parameter view
                    bLoadingTree = false;
                }
            }
            catch (Exception ex)
            {
                // The dialog text joins the exception message with its inner exception, which is
                // empty when there is none.
                AppMessageDialog.Show(ex.Message + ";\n " + ex.InnerException, "Error Opening Test Tree",
                MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.Exception);

                TraceMessage.Write(ToString(), "Open Tree " + XmlTreeName + " " + ex.Message + ";\n " + ex.InnerException + ";\n" + ex.StackTrace, TraceMessageType.Exception);

                success = false;
                // Resets to an empty tree so the view does not keep partially loaded data after a
                // failure.
                NewTree();
            }
            finally
            {
                if (null != fileStream)
                {
                    fileStream.Close();
                }
            }
            TraceMessage.Write(ToString(), "OpenTree, returning " + success.ToString(), TraceMessageType.Trace);
            return success;
        }


        /// <summary>
        /// Subscribes the handler to the current root's properties; it does nothing when the root
        /// node is missing or its Tag is not a RootTest.
        /// </summary>
        private void RegisterTreeTypeChangedEvent()
        {
            if (TTDUltraRootNode != null && TTDUltraRootNode.Tag is RootTest)
            {
                ((RootTest)TTDUltraRootNode.Tag).RootProperties.OnTreeTypeChanged += RootProperties_OnTreeTypeChanged;
            }
        }

        /// <summary>
        /// Ignored while a tree is loading. A change to TestPlan is refused by setting e.Cancel and
        /// showing a warning. A change away from TestPlan clears both file names and swaps in fresh
        /// RootTestProperties, moving the subscription to the new object.
        /// </summary>
        private void RootProperties_OnTreeTypeChanged(object sender, RootTestProperties.TreeTypeChangedEventArgs e)
        {
            if (bLoadingTree)
            {   // we don't want to display these messages while loading tree
                return;
            }
            // get the root test object
            RootTest rt = TTDUltraRootNode.Tag as RootTest;
            if (e.NewTreeType == TreeTypes.TestPlan)
            {   // can't change to a testplan - inform the user
                AppMessageDialog.Show("To change a tree to a testplan, drop it in the testplan plugin.", System.Windows.Forms.DialogResult.OK, MessageDialogType.Warning);
                e.Cancel = true;
                return;
            }
            if (e.NewTreeType != TreeTypes.TestPlan && e.OldTreeType == TreeTypes.TestPlan)
            {   // this was a testplan and it's not anymore, since it's not opened from db it doesn't have a filename
                // so we need to clear the filename referenced for the next save
                XmlTreeName = string.Empty;
                TreeDisplayName = string.Empty;

                // It's a copy so we need to reset properties to be registered
                rt.RootProperties.OnTreeTypeChanged -= RootProperties_OnTreeTypeChanged;
                rt.RootProperties = new RootTestProperties();
                RegisterTreeTypeChangedEvent();
            }
        }

        /// <summary>
        /// Determines if locked QGroup is present
        /// </summary>
        /// <param name="qGroupsCollection"></param>
        /// <returns></returns>
        private bool GetLockedQGroup(QGroupsCollection qGroupsCollection)
        {
            try
            {
                // An empty group list means the tree restricts no one, so it is not locked.
                if (qGroupsCollection.Count == 0)
                {
                    return false;
                }

                BindingList<String> bindingList = QSecurity.GetAllGroups();
                foreach (Object obj in qGroupsCollection)
                {
                    // Returns false as soon as any listed group exists in the security database;
                    // true only if none match. Example: tree lists {"A","B"}, database has {"B"}
                    // gives false; database has {"C"} gives true.
                    if (((IEnumerable<object>)bindingList).Contains(obj))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // If security database goes away in the middle of this, should still lock 
                return true;
            }
        }


        /// <summary>
        /// Version 1 trees get NonQTM loop links and are marked changed. Below 11, only a tree at
        /// QSPR_TREE_VERSION loads every test container of THISPC, synchronizes, sets retry counts,
        /// updates branch indexes and resets the tree. Version 11 and above need nothing. A failure
        /// only shows a warning, so the open still succeeds.
        /// </summary>
        private void HandleSynchronization(double oldTreeVersion, bool isTreeChanged, FolderTest multiSelectTests)
        {
            TraceMessage.Write(ToString(), "HandleSynchronization, oldTreeVersion=" + oldTreeVersion, TraceMessageType.Trace);

            if (oldTreeVersion == 1)
            {
                AddNonQTMLoopLinks();
                TreeChanged = true;
            }
            else if (oldTreeVersion < 11)
            {
                try
                {
                    if (TreeConverter.QSPR_TREE_VERSION == oldTreeVersion)
                    {
                        QTMTarget thisPC = QTM.theRegistry.GetTarget(THISPC);
                        foreach (QTMTestContainer cont in thisPC.TestContainers)
                        {
                            QTM.theRegistry.LoadContainer(cont, false);
                        }

                        // The incoming flag is replaced by the current TreeChanged, so the value
                        // put back after synchronizing is the state just before it.
                        isTreeChanged = TreeChanged;
                        Synchronize(multiSelectTests);
                        SetRetryCount();
                        UpdateBranchOnTestIndexForQSPR2Tree(RootNode, RootNode);
                        ResetTestTree(TTDUltraRootNode);
                        TreeChanged = isTreeChanged;
                    }
                }
                catch (Exception ex)
                {
                    AppMessageDialog.Show("Synchronize the new tree failed. \n " + ex.Message + " \n Make sure to   Synchronize on the tree once before running the tree", "Warning",
                                           MessageBoxButtons.OK, DialogResult.OK, MessageDialogType.Exception);
                }
            }
        }

        private bool ConvertTree(string treeName, out double oldTreeVersion, out string newTreeName, out bool isQSPR2Tree)
        {
            TraceMessage.Write(ToString(), "ConvertTree " + treeName, TraceMessageType.Trace);
            // Out parameters get defaults before the try because they must be assigned on every
            // path, including when an exception is caught and false is returned.
            oldTreeVersion = 1;
            newTreeName = treeName;
            isQSPR2Tree = false;
            try
            {
                // A relative name is resolved against TreeName for reading the version, while
                // newTreeName keeps treeName as given unless a conversion replaces it.
                string absTreeName = PathUtils.ConvertToAbsolute(TreeName, treeName);
                TreeConverter converter = new TreeConverter(absTreeName);
                double version = converter.GetTreeVersion();
                oldTreeVersion = version;

                if (version < 11)
                {
                    // a qspr2 tree carries the QSPR tree version number,
                    // so we need to set this flag so that
                    // we can correctly perform some specific operations for qspr2 tree
                    if (version == TreeConverter.QSPR_TREE_VERSION && treeName.ToUpper().EndsWith("XTT"))
                    {
                        isQSPR2Tree = true;
                    }
                    // The temporary name includes the process id, e.g. process 4242 gives
                    // TEMP_FOLDER\qtmTemp_4242 plus TREE_FILE_EXTENSION; separate processes do not
                    // share a file, but every conversion in one process writes the same path.
                    newTreeName = TEMP_FOLDER + "\\qtmTemp_" + Process.GetCurrentProcess().Id + TREE_FILE_EXTENSION;
                    converter.OutputFile = newTreeName;
                    TraceMessage.Write(ToString(), "ConvertTree(), newTreeName: " + newTreeName, TraceMessageType.Trace);
                    if (!converter.Convert())
                    {
                        TraceMessage.Write(ToString(), "TreeConverter.Convert() failed", TraceMessageType.Error);
                        return false;
                    }
                }
                else if (version > 11)
                {
                    // This is a newer version than I know about
                    AppMessageDialog.Show("This is a newer version of the tree. You may lose information, or have problems opening the tree.", DialogResult.OK, MessageDialogType.Warning);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "ConvertTree failed, " + ex.Message, TraceMessageType.Exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the folder's ToolTest, FolderMustRun and TreeMustRun flags down to every
        /// descendant. A flag is only ever set, never cleared. Children of any test type are
        /// handled.
        /// </summary>
        private void ApplyLinkRootProperties(UltraTreeNode pNode)
        {
            // The node's Tag must be a FolderTest or the cast throws. Each enabled flag starts its
            // own recursive pass over every child, so up to three full traversals run per child.
            FolderTest mlFolder = ((FolderTest)pNode.Tag);
            foreach (BaseTest cTest in mlFolder.TestList)
            {
                if (mlFolder.Properties.ToolTest)
                {
                    ApplyProperty(cTest, 0);
                }
                if (mlFolder.Properties.FolderMustRun)
                {
                    ApplyProperty(cTest, 1);
                }
                if (mlFolder.Properties.TreeMustRun)
                {
                    ApplyProperty(cTest, 2);
                }
            }
        }

        private void ApplyProperty(BaseTest cTest, int propertyID)
        {
            // Property IDs: 0 sets ToolTest, 1 FolderMustRun, 2 TreeMustRun; any other value sets
            // nothing but still recurses.
            switch (propertyID)
            {
                case 0:
                    cTest.Properties.ToolTest = true;
                    break;
                case 2:
                    cTest.Properties.TreeMustRun = true;
                    break;
                case 1:
                    cTest.Properties.FolderMustRun = true;
                    break;
            }

            // Recursion follows nested folders to any depth, applying the same property to every
            // test beneath.
            if (cTest is FolderTest)
            {
                foreach (BaseTest mlTest in ((FolderTest)cTest).TestList)
                {
                    ApplyProperty(mlTest, propertyID);
                }
            }
        }

        private void AddNonQTMLoopLinks()
        {
            // The root node's Tag must be a RootTest; the link work is done by
            // RootTest.AddNonQTMLoopLinks.
            RootTest rootTest = (RootTest)TTDUltraRootNode.Tag;
            rootTest.AddNonQTMLoopLinks();
        }

        /// <summary>
        /// Returns true after a scheduling pass finishes (or the result of a restarted run), and
        /// false when the user cancels, DLL versions are invalid, or an exception occurs. Each call
        /// appends its entries to QTM.TesterConfigurationList.
        /// </summary>
        private bool RunTree()
        {
            TraceMessage.Write(ToString(), "RunTree", TraceMessageType.Trace);

            try
            {
                // The draft search only runs for TestPlan trees because of short-circuit
                // evaluation; OK in the warning continues the run, Cancel stops it.
                if ((((RootTest)TTDUltraRootNode.Tag).RootProperties.TreeType == TreeTypes.TestPlan) && ContainsDraftTestCases(TTDUltraRootNode) && AppMessageDialog.Show("This TestPlan contains DRAFT test cases and results will not be saved in the database.", "Test Plan contains DRAFT cases", MessageBoxButtons.OKCancel, DialogResult.OK, MessageDialogType.Warning) == DialogResult.Cancel)
                {
                    return false;
                }

                // When versions fail, the scheduler is told the GoNoGo run did not start.
                if (!ValidateVersion())
                {
                    Scheduler.SendGoNoGoDidNotStartMsg();
                    return false;
                }

                // The tree and the global status are reset before the run starts so earlier
                // results do not carry over.
                ResetTestTree(TTDUltraRootNode);
                GlobalStatus.TestRunning = true;
                GlobalStatus.Reset();

                // LOGGING_ENABLED is set to an empty value at the start of every run.
                GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("LOGGING_ENABLED", "");

                // Run is disabled and Stop enabled here; both the normal path and the catch block
                // switch them back.
                ultraToolbarsManager1.Tools["Run Test"].SharedProps.Enabled = false;
                ultraToolbarsManager1.Tools["Stop Test"].SharedProps.Enabled = true;

                string testplanName;
                // The test plan name is read through Root.Properties after checking that
                // RootProperties is a TestPlanProperties; other trees get an empty TESTPLAN_NAME.
                if (Root.RootProperties.TreeType == TreeTypes.TestPlan && Root.RootProperties is TestPlanProperties)
                {
                    testplanName = ((TestPlanProperties)Root.Properties).TestPlanName;
                    GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("TESTPLAN_NAME", testplanName);
                }
                else
                {
                    GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("TESTPLAN_NAME", "");
                }

                // The recorded file name is TreeDisplayName, so results show the user's path
                // rather than a temporary converted file.
                QTM.TesterConfigurationList.Add(new TesterConfigurationInfo
                                                {
                                                    Name = "TreeFileName",
                                                    Value = TreeDisplayName,
                                                    IncludeInTestResults = true
                                                });

                TesterConfigurationInfo configData = new TesterConfigurationInfo();
                configData.IncludeInTestResults = true;
                configData.Name = "TreeType";
                // TreeType is "Simulation" in simulator mode (with a warning), DVT when DVTMode is
                // on, otherwise the root's own tree type.
                if (!GlobalStatus.SimulatorMode)
                {
                    //We need to be able to distinguish DVT trees from Registered trees when running Hive loops as the two tree types
                    //have different handling such as ability to skip must runs.
                    configData.Value = GlobalStatus.DVTMode ? TreeTypes.DVT.ToString() : Root.RootProperties.TreeType.ToString();
                }
                else
                {
                    AppMessageDialog.Show("Running tests in Simulation Mode.", DialogResult.OK, MessageDialogType.UIWarning);
                    configData.Value = "Simulation";
                }
                QTM.TesterConfigurationList.Add(configData);

                // A registered tree records five entries: Server and Database go into results,
                // while SiteTreeID, SiteKey and RegisteredMachine are kept out of them.
                if (IsTreeRegistered)
                {
                    configData = new TesterConfigurationInfo();
                    configData.IncludeInTestResults = true;
                    configData.Name = "Server";
                    configData.Value = Root.RootProperties.Server;
                    QTM.TesterConfigurationList.Add(configData);

                    configData = new TesterConfigurationInfo();
                    configData.IncludeInTestResults = true;
                    configData.Name = "Database";
                    configData.Value = Root.RootProperties.Database;
                    QTM.TesterConfigurationList.Add(configData);

                    configData = new TesterConfigurationInfo();
                    configData.IncludeInTestResults = false;
                    configData.Name = "SiteTreeID";
                    configData.Value = Root.RootProperties.SiteTreeID.ToString();
                    QTM.TesterConfigurationList.Add(configData);

                    configData = new TesterConfigurationInfo();
                    configData.IncludeInTestResults = false;
                    configData.Name = "SiteKey";
                    configData.Value = Root.RootProperties.SiteKey;
                    QTM.TesterConfigurationList.Add(configData);

                    configData = new TesterConfigurationInfo();
                    configData.IncludeInTestResults = false;
                    configData.Name = "RegisteredMachine";
                    configData.Value = Root.RootProperties.RegisteredMachine;
                    QTM.TesterConfigurationList.Add(configData);
                }
                else if (Root.RootProperties.TreeType == TreeTypes.TestPlan && TestCasesPluginsColl.Count > 0)
                {
                    configData = new TesterConfigurationInfo();
                    configData.IncludeInTestResults = true;
                    configData.Name = "Server";
                    configData.Value = ((TestCasesPlugin)TestCasesPluginsColl["Test Management"]).GetTestCaseServerName();
                    QTM.TesterConfigurationList.Add(configData);

                    configData = new TesterConfigurationInfo();
                    configData.IncludeInTestResults = true;
                    configData.Name = "Database";
                    configData.Value = ((TestCasesPlugin)TestCasesPluginsColl["Test Management"]).GetTestCaseDatabaseName();
                    QTM.TesterConfigurationList.Add(configData);
                }

                // The results dialog, status reset and toolbar restore follow this call, using
                // Scheduler.postConditionAction as it stands afterwards.
                Scheduler.ScheduleTests((RootTest)TTDUltraRootNode.Tag, Scheduler.TestingType.GoNoGo);

                // Show the results unless the custom action is to restart the test tree
                if (Scheduler.postConditionAction != PostConditionActions.RestartTestTree && Scheduler.postConditionAction != PostConditionActions.RestartTestTreeWithoutMustRuns)
                {
                    // Results are shown only when not suppressed by configuration and not in
                    // automation mode, and never for restart actions.
                    if (!QTM.WConfig.SuppressResultsDialog && !GlobalStatus.AutomationMode)
                    {
                        ShowResultsDialog();
                    }
                }

                // If Stopped is pressed, the globalstatus is already been set
                // to aborted, so we don't want to over write that
                if (!(GlobalStatus.Abort))
                {
                    GlobalStatus.Reset();
                }

                GlobalStatus.TestRunning = false;
                GlobalStatus.TestCaseRunning = false;

                // Clears the highlight left on a breakpoint node during the run.
                if (currBreakPointNode != null)
                {
                    currBreakPointNode.Override.NodeAppearance.BackColor = System.Drawing.Color.White;
                }

                ultraToolbarsManager1.Tools["Run Test"].SharedProps.Enabled = true;
                ultraToolbarsManager1.Tools["Stop Test"].SharedProps.Enabled = false;

                // For a restart action the whole setup runs again by recursion, and that run's
                // result is returned.
                if (Scheduler.postConditionAction == PostConditionActions.RestartTestTree || Scheduler.postConditionAction == PostConditionActions.RestartTestTreeWithoutMustRuns)
                {
                    return RunTree();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are only logged; the running flags and the Run and Stop tools are
                // restored before returning false.
                TraceMessage.Write(ToString(), "RunTree " + ex.Message, TraceMessageType.Exception);
                GlobalStatus.TestRunning = false;
                GlobalStatus.TestCaseRunning = false;
                ultraToolbarsManager1.Tools["Run Test"].SharedProps.Enabled = true;
                ultraToolbarsManager1.Tools["Stop Test"].SharedProps.Enabled = false;
            }
            return false;
        }

        /// <summary>
        /// The Results dialog displays the run status of the tree and a spreadsheet of any tests that failed.
        /// </summary>
        private void ShowResultsDialog()
        {
            MethodInvoker MItestFinished = null;

            // When called off the UI thread, the call is posted with BeginInvoke and returns at
            // once without waiting for the dialog.
            if (InvokeRequired)
            {
                if (MItestFinished == null)
                {
                    MItestFinished = delegate { ShowResultsDialog(); };
                }
                BeginInvoke(MItestFinished);
                return;
            }
            else
            {
                GoNoGoResults resultsDialog = new GoNoGoResults();
                resultsDialog.Result = GlobalStatus.GlobalTestResult;
                resultsDialog.FailedTests = GlobalStatus.ListOfFailedTests;
                resultsDialog.ShowFailedTests = GlobalStatus.ShowFailedTests;
                // Modal and owned by this control, showing the global result and the failed test
                // list.
                resultsDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Returns true at once when the root does not enforce DLL versions. Otherwise the registry
        /// versions are checked first, then the tests under startingNode, or the whole tree when
        /// none is given.
        /// </summary>
        private bool ValidateVersion(UltraTreeNode startingNode = null)
        {
            DLLVersionValidator validator = new DLLVersionValidator(QTM.theRegistry);

            if (!((RootTest)TTDUltraRootNode.Tag).RootProperties.EnforceTestDllVersions)
            {
                return true;
            }

            string errString;
            if (!validator.ValidateRegistryVersions(out errString))
            {
                AppMessageDialog.Show(errString, DialogResult.OK, MessageDialogType.Error);
                return false;
            }

            // If invoked from a node, only its subtree needs to be validated.
            if (startingNode == null)
            {
                startingNode = TTDUltraRootNode;
            }

            // Set Background Color on the node for the test that failed
            NodeAppearanceUtility.SetNodeColorRecursive(TTDUltraRootNode, Color.White);
            List<string> invalidTests = new List<string>();
            if (!validator.Validate((BaseTest)startingNode.Tag, out invalidTests))
            {
                foreach (string invalidTest in invalidTests)
                {
                    // A GUID with no matching node is not colored but still counts in the message.
                    var badTest = FindNodeByGUID(invalidTest, null);
                    if (null != badTest)
                    {
                        NodeAppearanceUtility.SetNodeColorRecursiveUp(badTest, Color.Red);
                    }
                }

                // Worked wording: 1 invalid test gives "1 test requires"; 3 give "3 tests
                // require".
                bool multiple = invalidTests.Count > 1;
                errString = string.Format("{0} test{1} require{2} a higher DLL version than you have loaded.\nThe invalid tests are marked in red.",
                    invalidTests.Count, multiple ? "s" : "", multiple ? "" : "s");
                AppMessageDialog.Show(errString, DialogResult.OK, MessageDialogType.Error);
                return false;
            }
            NodeAppearanceUtility.SetNodeColorRecursive(TTDUltraRootNode, Color.White);
            return true;
        }

        /// <summary>
        /// Depth-first search that checks the node before its children and stops at the first
        /// TestCaseTest whose status is Draft.
        /// </summary>
        public static bool ContainsDraftTestCases(UltraTreeNode node)
        {
            if (node.Tag is TestCaseTest && (node.Tag as TestCaseTest).TestCaseProperties.Status == ApprovalStates.Draft)
            {
                return true;
            }

            foreach (UltraTreeNode childNode in node.Nodes)
            {
                if (ContainsDraftTestCases(childNode))
                {
                    return true;
                }
            }
            return false;
        }

        private void RevertSelectedTestCases()
        {
            // Get all the test cases from the selected nodes
            List<TestCaseTest> allTestCases = new List<TestCaseTest>();
            // Overlapping selections, such as a folder and one of its children, collect the same
            // test case twice; Distinct below removes repeats before reverting.
            foreach (UltraTreeNode selectedNode in ultraTreeTTDView.SelectedNodes)
            {
                allTestCases.AddRange(GetTestCasesFromNodeAndChildren(selectedNode));
            }

            // Revert the dirty ones
            foreach (TestCaseTest tc in allTestCases.Where(tc => tc.TestCaseProperties.Dirty).Distinct())
            {
                RevertTestCase(tc);
            }

        }

        /// <summary>
        /// Waits for earlier plugin work first so the shared counter is not reset while requests
        /// are still pending, then queues one request per plugin and waits again before returning.
        /// </summary>
        private void RevertTestCase(TestCaseTest testCase)
        {
            // Make sure all plugins are finished processing any existing work.
            WaitForTestCasePluginsToFinishWork();

            _testCasePluginsWaiting = 0;

            // Ask each plugin to update
            foreach (TestCasesPlugin plugin in TestCasesPluginsColl.Values)
            {
                // Create a fake TestCaseMasterList to hold the test information we've got
                TestCaseMaster tcData = CreateFakeTestCaseMasterFromTestCaseTest(testCase);

                // Set the test case version number to 0, which means get latest approved version
                tcData.LatestVersion.VersionNumber = 0;

                ThreadPool.QueueUserWorkItem(
                    (state) =>
                    {
                        plugin.RequestTestCases(new List<TestCaseMaster> { tcData }, true, true);
                    }
                );

                _testCasePluginsWaiting++;
            }

            // Wait for them to all complete
            WaitForTestCasePluginsToFinishWork();
        }

        /// <summary>
        /// Works only on the first selected node and its descendants. With no test cases found,
        /// nothing is queued and the wait returns at once. Returns true when _testCasesUpdatedCount
        /// is non-zero afterwards.
        /// </summary>
        private bool UpdateTestCases(bool wasManualUpdateRequest, bool forceUpdate)
        {
            // get the tree's first selected node
            if (ultraTreeTTDView.SelectedNodes.Count == 0)
            {
                return false;
            }

            var node = ultraTreeTTDView.SelectedNodes[0];

            _testCasePluginsWaiting = 0;

            // Create a fake TestCaseMasterList for each tcData and each version. Override stuff that doesn't imatter
            List<TestCaseMaster> testCaseList = new List<TestCaseMaster>();
            List<TestCaseTest> testCases = GetTestCasesFromNodeAndChildren(node);
            foreach (TestCaseTest tc in testCases)
            {
                TestCaseMaster tcData = CreateFakeTestCaseMasterFromTestCaseTest(tc);
                testCaseList.Add(tcData);
            }

            if (testCaseList.Count > 0)
            {
                // Ask each plugin to send us switch the selected test cases to their latest versions
                foreach (TestCasesPlugin plugin in TestCasesPluginsColl.Values)
                {
                    ThreadPool.QueueUserWorkItem(
                        (state) =>
                        {
                            // Every plugin receives the same testCaseList instance.
                            plugin.RequestTestCases(testCaseList, wasManualUpdateRequest, forceUpdate);
                        }
                    );

                    _testCasePluginsWaiting++;
                }
            }

            // Wait for them to all complete
            WaitForTestCasePluginsToFinishWork();

            // If any test cases were updated, we've changed and need to save
            return _testCasesUpdatedCount != 0;
        }

        /// <summary>
        /// Builds a TestCaseMaster holding a single version taken from the tree's test case, with
        /// the stored version converted to int.
        /// </summary>
        private static TestCaseMaster CreateFakeTestCaseMasterFromTestCaseTest(TestCaseTest tc)
        {
            TestCaseMaster tcData = new TestCaseMaster
            {
                Id = tc.TestCaseProperties.TestCaseMasterID,
                Versions = new List<TestCaseVersion>()
            };

            TestCaseVersion tcVersion = new TestCaseVersion
            {
                Id = tc.TestCaseProperties.TestCaseID,
                ApprovalState = tc.TestCaseProperties.Status,
                ModifiedDate = tc.TestCaseProperties.ModifiedDate,
                VersionNumber = (int)tc.TestCaseProperties.Version
            };
            tcData.Versions.Add(tcVersion);
            return tcData;
        }

        /// <summary>
        /// Polls every 10 ms while pumping UI events so plugin callbacks can be processed; it ends
        /// only when the counter drops to zero or below.
        /// </summary>
        private void WaitForTestCasePluginsToFinishWork()
        {
            while (_testCasePluginsWaiting > 0)
            {
                QTM.DoEvents();
                Thread.Sleep(10);
            }
        }

        private List<TestCaseTest> GetTestCasesFromNodeAndChildren(UltraTreeNode node)
        {
            List<TestCaseTest> returnedTCs = new List<TestCaseTest>();
            // Matches the exact type with GetType, so subclasses of TestCaseTest are not
            // collected, unlike the is check in ContainsDraftTestCases.
            if (node.Tag != null && node.Tag.GetType() == typeof(TestCaseTest))
            {
                returnedTCs.Add((TestCaseTest)node.Tag);
            }

            foreach (var childNode in node.Descendants().Where(childNode => childNode.Tag.GetType() == typeof(TestCaseTest)))
            {
                TestCaseTest p = (TestCaseTest)childNode.Tag;
                returnedTCs.Add(p);
            }
            return returnedTCs;
        }
        #endregion
    }
}
