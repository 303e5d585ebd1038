/*
 * Handles saving the test tree to disk and running it, and holds the tree-menu helpers that change
 * breakpoint and logging flags. Saving checks where the file goes and who may write it, serializes
 * the tree, root data and configuration to a temporary file, and adds stylesheet instructions to
 * that XML. The temporary file is then copied or compressed to the target. Running checks the plan
 * and version, builds the dynamic limits and tester configuration, hands the root to the
 * scheduler, and afterwards restores the menu and status flags. Both paths share the tree-name
 * fields, TreeChanged, GlobalStatus and the scheduler.
 */
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QSPR.Utils;
using RALNOZA.QsprShared.Config;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprTestObjects;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QTMInterface;
using RALNOZA.QTMInterface.Business_Objects;
using RALNOZA.QTMSecurity;
using QsprMiscShared.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shell;
using System.Xml;
using System.Xml.Serialization;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
namespace RALNOZA.QTMApplication
{
    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
    {
        #region Save, Load Tree

        /// <summary>
        /// Save tree as xml file
        /// </summary>
        public bool SaveFile(SaveAsFormat selectedFormat, bool suppressTreeUpgradeWarning = false)
        {
            TraceMessage.Write(this.ToString(), "Save File " + XmlTreeName);
            // The Program Files check is skipped when checkedSavePath is set, which SaveAsFile
            // does after GetSaveFileName has already run the same check on the chosen name. The
            // flag is cleared right after, so only the next save skips the check.
            if (Environment.OSVersion.Version.Major >= 6 && !checkedSavePath) //Windows Vista or higher
            {
                checkedSavePath = false;
                string newSavePath = "";
                if (!CheckForSaveToProgramFiles(TreeDisplayName, out newSavePath))
                {                    
                    return false;
                }
                else
                {
                    // CheckForSaveToProgramFiles hands back the original path unless the user
                    // picked a new one, so this assignment only changes the name when a new folder
                    // was chosen.
                    TreeDisplayName = newSavePath;
                }
            }
            this.checkedSavePath = false;

            // Non-engineers return before anything is written; the path check above can still show
            // its prompt first.
            if (!QSecurity.IsEngineer)
                return false;

            if (WPFTestTreeWindowColl.TTDView.RegistrationRequired)
            {
                DialogResult resultt = AppMessageDialog.Show("Saving Tree will lose the registration information. \nDo you want to continue?", "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.EngineerMode);
                if (resultt == DialogResult.Cancel)
                    return false;

                // Registration data is stripped from the in-memory tree before serialization, so
                // the saved file carries none of it.
                Root.RemoveRegistrationInformation();
            }

            TextWriter tw = null;

            try
            {


                //Check to see if we are saving a tree from an older version and 
                //ask to save it in Qsprv8 version if different file name.
                if (!suppressTreeUpgradeWarning)
                {
                    string oldDisplayname = TreeDisplayName;
                    // The upgrade prompt appears when the two file-name properties disagree or the
                    // name still has the .xtt2 extension.
                    if (XMLTreeFileName != oldDisplayname || XMLTreeFileName.ToLower().EndsWith(".xtt2"))
                    {
                        StringBuilder message = new StringBuilder();
                        message.Append("The Tree " + TreeDisplayName + " is from older version \n\n");
                        message.Append("Click Yes to save the existing tree in the new version.   \n");
                        message.Append("(New tree will be saved with extn .xtt)\n");
                        message.Append("Click No to select a new filename\n");
                        message.Append("Click Cancel to cancel the saving of the tree\n");
                        DialogResult result = AppMessageDialog.Show(message.ToString(), "QSPR - Message Center", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, DialogResult.Yes, MessageDialogType.EngineerMode);
                        switch (result)
                        {
                            case DialogResult.Cancel:
                                return false;
                            case DialogResult.No:
                                {
                                    // Only the last path segment is used, and the dialog is seeded
                                    // with the text before its first dot: "C:\Trees\plan.v2.xtt"
                                    // becomes "plan".
                                    string[] pathParts = TreeDisplayName.Split('\\');
                                    string fileName = pathParts[pathParts.Length - 1];
                                    string[] parts = fileName.Split('.');
                                    SaveFileDialog svDialog = new SaveFileDialog();
                                    svDialog.FileName = parts[0];
                                    svDialog.Title = "Save Converted file " + pathParts[pathParts.Length - 1] + " as";
                                    svDialog.Filter = TEST_TREE_DIALOG_FILTER;
                                    svDialog.AddExtension = true;
                                    svDialog.FilterIndex = 1;
                                    if (svDialog.ShowDialog() == DialogResult.Cancel)
                                    {
                                        return false;
                                    }
                                    // Only XmlTreeName takes the new name here; TreeDisplayName
                                    // keeps the old value.
                                    XmlTreeName = svDialog.FileName;
                                    break;
                                }
                            default:
                                // Yes, or any result other than Cancel and No, renames a .xml,
                                // .xtt or .xtt2 target to TREE_FILE_EXTENSION; other extensions
                                // leave XmlTreeName as it is.
                                if (Path.GetExtension(TreeDisplayName).ToUpper() == ".XML" || Path.GetExtension(TreeDisplayName).ToUpper() == ".XTT" || Path.GetExtension(TreeDisplayName).ToUpper() == ".XTT2")
                                {
                                    XmlTreeName = Path.ChangeExtension(TreeDisplayName, TREE_FILE_EXTENSION);
                                }
                                break;
                        }                                
                    }
                }


                //Save	
                XmlSerializer serializer = new XmlSerializer(typeof(SerializeComponents));

                // For stand alone test tree check if file name is empty and get the file name from user
                if (XmlTreeName.Trim() == "")
                {
                    // The incoming format is replaced; GetSaveFileName then sets it through its
                    // out parameter and also fills XmlTreeName and TreeDisplayName when the user
                    // confirms.
                    selectedFormat = SaveAsFormat.XtXmlFormat;
                    if (false == GetSaveFileName(out selectedFormat))
                    {
                        return false;
                        
                    }

                }

                // Now save the tree object along with the tree level informations.

                if (XmlTreeName.Trim() != "")
                {
                    isQSPR2Tree = false;

                    // The tree is first written to a fixed temporary file and only later copied or
                    // compressed to the real target.
                    tw = new StreamWriter(TEMP_TREE_FILE);
                    SerializeComponents st = new SerializeComponents();
                    st.theRegistry = RegistryRoot;

                    this.GlobalStatus.SavingTree = true;
                    // Test counts are refreshed before the root is attached, so the serialized
                    // root carries current totals.
                    Root.GetSetNumberOfTests();

                    Root.RootProperties.TreeFileName = TreeDisplayName.Trim();
                    st.theRootTest = Root;
                    TTInfo.TestTreeVersion = 13.0;

                    // Global variables are captured in sorted-name order at save time, so the file
                    // holds the values current at this moment.
                    TTInfo.QGlobalVariables = new QsprTestObjects.Tests.Base.GlobalVariables(GlobalVariableManager.QTMGlobalVariable.SortedGVNames);

                    st.theTestTreeInfo = TTInfo;
                    st.thePlugInConfig = QSPRMainWindow.AllPlugInConfig;

                    st.WConfig.CopyDataLoggingConfig(_scheduler.QTMData.WConfig);
                    st.DebugConfig = null;

                    // SavingTree is raised only around serialization so other code can tell that a
                    // save is in progress.
                    serializer.Serialize(tw, st);

                    GlobalStatus.SavingTree = false;


                    AddRecentFile.Invoke(this.TreeDisplayName);
                    // The writer must be closed before XmlDocument reloads the same temporary
                    // file, or the load can see an unflushed or locked file.
                    tw.Close();
                    tw = null;


                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading the file does not fetch any external DTDs or
                    // entities.
                    doc.XmlResolver = null;
                    doc.Load(@TEMP_TREE_FILE.Trim());
                    string xslFilePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),
                                                                        Path.Combine(QSPRMainWindow.FeatureConfigInfo.StyleSheetsDirectory, "qtmtesterrorcode.xsl")));
                    string param = "type='text/xsl' href='" + xslFilePath + "'";
                    XmlProcessingInstruction pi = doc.CreateProcessingInstruction("xml-stylesheet", param);

                    XmlNode root = doc.FirstChild;
                    // Both instructions are inserted right after the first node, so the second one
                    // inserted, the ver4 stylesheet, ends up ahead of the error-code stylesheet in
                    // the saved file.
                    doc.InsertAfter(pi, root);

                    string xslFile = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),
                                                                    Path.Combine(QSPRMainWindow.FeatureConfigInfo.StyleSheetsDirectory, "QTMTestTree ver4.xsl")));
                    param = "type='text/xsl' href='" + xslFile + "'";
                    pi = doc.CreateProcessingInstruction("xml-stylesheet", param);

                    doc.InsertAfter(pi, root);

                    doc.Save(@TEMP_TREE_FILE.Trim());


                    // Icons are refreshed from the root, so state changed by the save, such as
                    // removed registration, shows in the tree.
                    ApplyLeftIcons(this.Root);

                    if (tw != null)
                    {
                        tw.Close();
                        tw = null;
                    }


                    // Registration status is reset together with RemoveRegistrationInformation
                    // above, because a saved tree is no longer registered.
                    GlobalStatus.RegistrationStatus.Reset();


                    // The choice depends on TreeDisplayName's extension. Compressed output goes to
                    // TreeDisplayName, and a plain copy overwrites XmlTreeName.
                    if (TreeDisplayName.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
                    {
                        FileCompressionUtility.CompressFile(TEMP_TREE_FILE, TreeDisplayName);
                    }
                    else
                    {
                        File.Copy(TEMP_TREE_FILE, XmlTreeName, true);
                    }
                    // TreeChanged is cleared only once the target is written. If the copy or the
                    // compression throws, the tree is still reported as changed.
                    TreeChanged = false;

                    // The kernel and the TreeFileName global variable are updated only after a
                    // successful write, so both reflect the file actually on disk.
                    _scheduler.KernelMgr.SetTreeName(this.TreeDisplayName);
                    QTMGlobalVariable.SetGlobalVariable("TreeFileName", this.TreeDisplayName);

                    return true; //success

                }
                else
                {
                    if (tw != null)
                    {
                        tw.Close();
                        tw = null;
                    }

                    return false;
                }

            }
            catch (Exception ex)
            {
                // Any failure, including serialization or copy errors, is traced and shown, then
                // the method falls through to return false.
                TraceMessage.Write(this.ToString(), "Save File " + XmlTreeName + " " + ex.Message + ";\n " + ex.InnerException + ";\n" + ex.StackTrace, TraceMessageType.Exception);

                AppMessageDialog.Show(ex.Message + ";\n " + ex.InnerException, "Save Test Tree", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK);
            }
            finally
            {
                // Closes the writer on every exit path, including a throw in the middle of
                // serialization.
                if (tw != null)
                {
                    tw.Close();
                    tw = null;
                }
            }

            return false;
        }

        private bool SaveTestPlan()
        {
            // Only the first plugin in the collection is ever considered, because both branches
            // end in break.
            foreach (TestCasesPlugin testCasesPlugin in TestCasesPluginsColl.Values)
            {
                // The prompt appears only when the plugin can create a plan; if the user says
                // anything but Yes, nothing is written.
                if (!testCasesPlugin.CanCreateTestPlan()
                    || AppMessageDialog.Show("Do you want to update this testplan in the database?", "Update TestPlan in Database", MessageBoxButtons.YesNo,
                                        DialogResult.Yes, MessageDialogType.Normal) != DialogResult.Yes)
                {
                    break;
                }

                // DLL versions and the dynamic limits XML are refreshed before the plan data is
                // built, so the plan captures current values.
                RegistryRoot.UpdateDLLVersions();

                GenerateDynamicLimitsXmlFile();

                TestPlanMaster testPlanMaster = _testPlanDragDrop.CreateTestPlanData(Root, @"C:\talvavan\qspr\TestPlans\testplan.xtt");

                testCasesPlugin.SaveTestPlan(testPlanMaster);
                break; //even if user cancels, don't proceed to other plugins.
            }
            // Returns true in all cases, including when no plugin exists or the user declined.
            return true;

        }

        /// <summary>
        /// Save to a different file
        /// </summary>
        public bool SaveAsFile(string fileName, bool saveAsLatestFormat)
        {
            TraceMessage.Write(this.ToString(), "SaveAsFile");
            try
            {
                if (!QSecurity.IsEngineer)
                    return false;

                // A null name opens the save dialog. If the dialog is cancelled or refused,
                // nothing is saved and the method returns false.
                if (fileName == null)
                {
                    SaveAsFormat selectedFormat = SaveAsFormat.XtXmlFormat;
                    if (GetSaveFileName(out selectedFormat))
                    {
                        // GetSaveFileName has already applied the Program Files check, so SaveFile
                        // is told to skip it once.
                        checkedSavePath = true;
                        return this.SaveFile(selectedFormat);
                    }
                }
                else
                {
                    // A name is normalised to a tree extension: "a.xml" or "a.xtt" become "a" plus
                    // TREE_FILE_EXTENSION, and "a.txt" keeps its extension and gets
                    // TREE_FILE_EXTENSION appended.
                    if (!fileName.ToLower().EndsWith(TREE_FILE_EXTENSION) && !fileName.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
                    {
                        if (Path.GetExtension(fileName).ToUpper() == ".XML" || Path.GetExtension(fileName).ToUpper() == ".XTT")
                        {
                            fileName = Path.ChangeExtension(fileName, TREE_FILE_EXTENSION);
                        }
                        else
                        {
                            fileName = fileName + TREE_FILE_EXTENSION;
                        }
                    }
                    // Both name properties are set to the same value, so SaveFile's upgrade prompt
                    // depends only on the extension.
                    XmlTreeName = TreeDisplayName = fileName;
                    if (saveAsLatestFormat)
                    {
                        return this.SaveFile(SaveAsFormat.LatestFormat);
                    }
                    else
                    {
                        return this.SaveFile(SaveAsFormat.TestPlanFormat);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "SaveAsFile " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Shows the save dialog. On OK it runs the Program Files check and the locked-tree check,
        /// then sets both name properties; any refusal returns false and leaves the names as they
        /// were.
        /// </summary>
        private bool GetSaveFileName(out SaveAsFormat selectedFormat)
        {
            selectedFormat = SaveAsFormat.XtXmlFormat;
            SaveFileDialog svDialog = new SaveFileDialog();

            svDialog.Filter = TEST_TREE_DIALOG_FILTER;

            // FilterIndex is 1-based: an empty name or a compressed tree preselects the first
            // filter, and any other name preselects the second.
            if (string.IsNullOrWhiteSpace(TreeDisplayName) || TreeDisplayName.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
            {
                svDialog.FilterIndex = 1;
            }
            else
            {
                svDialog.FilterIndex = 2;
            }
            svDialog.AddExtension = true;

            if (XmlTreeName.Trim().Length > 0)
            {
                // These are only seeded when XmlTreeName is non-blank; the initial directory is
                // the full TreeDisplayName path.
                svDialog.InitialDirectory = TreeDisplayName;
                svDialog.FileName = Path.GetFileNameWithoutExtension(TreeName);
            }

            if (svDialog.ShowDialog() == DialogResult.OK)
            {
                if (Environment.OSVersion.Version.Major >= 6) //Windows Vista or higher
                {
                    string newSavePath = "";
                    if (!CheckForSaveToProgramFiles(svDialog.FileName, out newSavePath))
                    {
                        return false;
                    }
                    else
                    {
                        svDialog.FileName = newSavePath;
                    }
                }

                // In a locked group, the current file cannot be overwritten. The comparison is an
                // exact string match, so a different case or path form is not caught.
                if (QSecurity.LockedQGroup)
                {
                    if (XmlTreeName == svDialog.FileName)
                    {
                        AppMessageDialog.Show("You can not overwrite the tree file because the tree is locked.\nPlease choose a different file name.", "Cannot overwrite file", MessageBoxButtons.OK, DialogResult.OK, MessageDialogType.EngineerMode);
                        return false;
                    }
                }


                // Both names take the chosen path only after every check has passed.
                XmlTreeName = TreeDisplayName = svDialog.FileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false only when the user cancels; otherwise newSavePath holds either the
        /// original path or a new one chosen by the user.
        /// </summary>
        private bool CheckForSaveToProgramFiles(string savePath, out string newSavePath)
        {
            newSavePath = savePath;

            //Check if a non admin user is trying to save to the Program Files directory
            string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).ToLower();
            string altProgramFiles = programFiles; //Windows 7 (x64) will have (x86) in program files path, so need to check for this also
            if (altProgramFiles.EndsWith(" (x86)"))
            {
                // Both the 32-bit and 64-bit folder names are checked: "c:\program files (x86)"
                // also yields "c:\program files", and the reverse appends " (x86)".
                altProgramFiles = altProgramFiles.Remove(altProgramFiles.LastIndexOf(" (x86)"));
            }
            else
            {
                altProgramFiles = altProgramFiles + " (x86)";
            }
            // This is a plain prefix match, so any path beginning with either folder name counts,
            // including a sibling folder that shares the prefix.
            if (savePath.ToLower().StartsWith(programFiles.ToLower()) || savePath.ToLower().StartsWith(altProgramFiles.ToLower()))
            {
                DialogResult result = AppMessageDialog.Show("Saving to the Program Files directory is not recommended.\nWould you like to select a different directory?", "QSPR - Message Center", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.EngineerMode);
                // In automation mode the answer is forced to No after the dialog, so the original
                // path is kept and saving goes on.
                if (GlobalStatus.AutomationMode)
                    result = DialogResult.No;
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                else if (result == DialogResult.Yes)
                {
                    // The replacement dialog is seeded from TreeDisplayName, not from savePath,
                    // using the text before the first dot of its last segment.
                    string[] pathParts = TreeDisplayName.Split('\\');
                    string fileName = pathParts[pathParts.Length - 1];
                    string[] parts = fileName.Split('.');
                    SaveFileDialog svDialog = new SaveFileDialog();
                    svDialog.FileName = parts[0];
                    svDialog.Title = "Save Converted file " + pathParts[pathParts.Length - 1] + " as";
                    svDialog.Filter = TEST_TREE_DIALOG_FILTER;
                    svDialog.FilterIndex = 1;

                    if (svDialog.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    newSavePath = svDialog.FileName;
                }
            }
            return true;
        }

        #endregion

        #region Private - Tree Node Menu Item Processor
       
        #region Break Point
        /// <summary>
        /// Break point action.
        /// </summary>
        private void BreakPointAction(BreakPointTypes action, BaseTest node)
        {
            try
            {
                // A null node is ignored, which also ends recursion on null entries in a folder's
                // TestList.
                if (node != null)
                {
                    // Only nodes that already have a breakpoint are changed. Once a node is set to
                    // None, later calls leave it untouched, so this can clear or retype
                    // breakpoints but never add one.
                    if (node.Properties.BreakPoint != BreakPointTypes.None)
                    {
                        node.Properties.BreakPoint = action;
                        ApplyLeftIcons(node);

                        TreeChanged = true;
                    }

                    // Folders recurse whether or not the folder itself changed. Each recursive
                    // call catches its own exceptions, so a failing child is traced and its
                    // siblings still run.
                    if (node is FolderTest)
                    {
                        FolderTest folderTestNode = node as FolderTest;
                        foreach (BaseTest testNode in folderTestNode.TestList)
                        {
                            BreakPointAction(action, testNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "BreakPointAction " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Sets the logging flag on every node in the subtree, with no condition on its current
        /// value. TreeChanged is raised even if nothing actually differs.
        /// </summary>
        private void EnableLoggingAction(bool action, BaseTest node)
        {
            try
            {
                if (node != null)
                {
                    node.Properties.LoggingEnabled = action;
                    ApplyLeftIcons(node);

                    TreeChanged = true;

                    if (node is FolderTest)
                    {
                        FolderTest folderTestNode = node as FolderTest;
                        foreach (BaseTest testNode in folderTestNode.TestList)
                        {
                            EnableLoggingAction(action, testNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "EnableLoggingAction " + ex.Message, TraceMessageType.Exception);
            }
        }

        #endregion

        #endregion

        #region Tree Processing

        /// <summary>
        /// Runs the whole tree once and returns true when the run completes. When the scheduler's
        /// post-condition asks to go to the beginning or end, it calls itself again, and that
        /// call's result is returned.
        /// </summary>
        private bool RunTree(bool rerun = false)
        {
            TraceMessage.Write(this.ToString(), "RunTree");
            try
            {
                #region TestPlan

                if (Root.RootProperties.TreeType == TreeTypes.TestPlan)
                {
                    // A TestPlan tree must have TestPlanProperties as its root properties; later
                    // casts to that type depend on this check.
                    if (!(Root.RootProperties is TestPlanProperties))
                    {
                        string errorMsg = @"The properties for this Plan are invalid.  Expected <RootProperties xsi:type=""TestPlanProperties"" NodeType=""RootProperty""> was not found.";
                        AppMessageDialog.Show(errorMsg, "Invalid TestPlan file", DialogResult.OK, MessageDialogType.Error);
                        return false;
                    }
                    // The draft test-case warning takes precedence. The plan-status warning is
                    // asked only when no draft cases are found, and the status must equal
                    // "Approved" exactly, including case.
                    if (Scheduler.ContainsDraftTestCases(Root))
                    {
                        if (AppMessageDialog.Show("This TestPlan contains DRAFT test cases and results will not show in reporting.", "Test Plan contains DRAFT cases", MessageBoxButtons.OKCancel, DialogResult.OK, MessageDialogType.EngineerMode) == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                    else if ((Root.RootProperties as TestPlanProperties).Status != "Approved" &&
                            AppMessageDialog.Show("This TestPlan is in DRAFT state and results will not show in reporting.", "Test Plan in DRAFT state", MessageBoxButtons.OKCancel, DialogResult.OK, MessageDialogType.EngineerMode) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }

                #endregion

                if (!ValidateVersion())
                {
                    // A failed version check tells the scheduler the GoNoGo run did not start, so
                    // it is reported differently from a cancelled prompt, which just returns
                    // false.
                    _scheduler.SendGoNoGoDidNotStartMsg();
                    return false;
                }

                InitalizeDynamicLimits();

                Analytics.WriteAnalytics("RunTree", "GoNoGo tree run started");
                // Node states and global status are reset before the menu flips, so the run starts
                // from a clean tree.
                ResetTestTree(Root);
                GlobalStatus.Reset();

                menuToolBarManager.SetEnabled("Run Test", false);
                menuToolBarManager.SetEnabled("Stop Test", true);

                // LOGGING_ENABLED is cleared to an empty string at the start of each run.
                QTMGlobalVariable.SetGlobalVariable("LOGGING_ENABLED", "");

                if (Root.RootProperties.TreeType == TreeTypes.TestPlan && Root.RootProperties is TestPlanProperties)
                {
                    string testPlanName = (((Root as BaseTest).Properties as TestPlanProperties).TestPlanName);
                    QTMGlobalVariable.SetGlobalVariable("TESTPLAN_NAME", testPlanName);
                }
                else
                {
                    QTMGlobalVariable.SetGlobalVariable("TESTPLAN_NAME", "");
                }

                #region Generate Tester configuration Info
                // Entries are appended to TesterConfigurationList on each run; this method does
                // not clear the list.
                TesterConfigurationInfo testerConfigInfo = new TesterConfigurationInfo();
                testerConfigInfo.Name = "TreeFileName";
                testerConfigInfo.Value = TreeDisplayName;
                testerConfigInfo.IncludeInTestResults = true;
                TesterConfigurationList.Add(testerConfigInfo);

                testerConfigInfo = new TesterConfigurationInfo();
                testerConfigInfo.IncludeInTestResults = true;
                testerConfigInfo.Name = "TreeType";
                if (!GlobalStatus.SimulatorMode)
                {

                    // DVT mode reports the tree type as Investigation whatever the root's type.
                    // Simulator mode shows a warning and reports "Simulation" instead.
                    testerConfigInfo.Value = GlobalStatus.DVTMode ? TreeTypes.Investigation.ToString() : Root.RootProperties.TreeType.ToString();
                }
                else
                {
                    AppMessageDialog.Show("Running tests in Simulation Mode.", DialogResult.OK, MessageDialogType.Warning);
                    testerConfigInfo.Value = "Simulation";
                }
                TesterConfigurationList.Add(testerConfigInfo);

                if (IsTreeRegistered)
                {
                    testerConfigInfo = new TesterConfigurationInfo();
                    testerConfigInfo.IncludeInTestResults = true;
                    testerConfigInfo.Name = "Server";
                    testerConfigInfo.Value = Root.RootProperties.Server;
                    TesterConfigurationList.Add(testerConfigInfo);

                    testerConfigInfo = new TesterConfigurationInfo();
                    testerConfigInfo.IncludeInTestResults = true;
                    testerConfigInfo.Name = "Database";
                    testerConfigInfo.Value = Root.RootProperties.Database;
                    TesterConfigurationList.Add(testerConfigInfo);

                    testerConfigInfo = new TesterConfigurationInfo();
                    // Server and Database appear in results, while the site ID, key and machine
                    // entries are kept out of them.
                    testerConfigInfo.IncludeInTestResults = false;
                    testerConfigInfo.Name = "SiteTreeID";
                    testerConfigInfo.Value = Root.RootProperties.SiteTreeID.ToString();
                    TesterConfigurationList.Add(testerConfigInfo);

                    testerConfigInfo = new TesterConfigurationInfo();
                    testerConfigInfo.IncludeInTestResults = false;
                    testerConfigInfo.Name = "SiteKey";
                    testerConfigInfo.Value = Root.RootProperties.SiteKey;
                    TesterConfigurationList.Add(testerConfigInfo);

                    testerConfigInfo = new TesterConfigurationInfo();
                    testerConfigInfo.IncludeInTestResults = false;
                    testerConfigInfo.Name = "RegisteredMachine";
                    testerConfigInfo.Value = Root.RootProperties.RegisteredMachine;
                    TesterConfigurationList.Add(testerConfigInfo);
                }

                //Latest values for Server/Database can only be obtained from testtree root properties
                //BUT, DB option may not be configured in registered tree. In this case, get from TestManagement EntityTypeURL
                else if (Root.RootProperties.TreeType == TreeTypes.TestPlan && TestCasesPluginsColl.Count > 0)
                {
                    testerConfigInfo = new TesterConfigurationInfo();
                    testerConfigInfo.IncludeInTestResults = true;
                    testerConfigInfo.Name = "Server";
                    // This branch relies on the collection having a "Test Management" key; any
                    // other single plugin makes the lookup throw, and the outer catch returns
                    // false.
                    testerConfigInfo.Value = this.TestCasesPluginsColl["Test Management"].GetTestCaseServerName();
                    TesterConfigurationList.Add(testerConfigInfo);

                    testerConfigInfo = new TesterConfigurationInfo();
                    testerConfigInfo.IncludeInTestResults = true;
                    testerConfigInfo.Name = "Database";
                    testerConfigInfo.Value = this.TestCasesPluginsColl["Test Management"].GetTestCaseDatabaseName();
                    TesterConfigurationList.Add(testerConfigInfo);
                }
                #endregion

                // A rerun resets the tree from the root through ResetFailedTestTreeNodes before
                // the scheduler runs again.
                _scheduler.RerunStarted = () => { ResetFailedTestTreeNodes(Root); };

                // Everything after this call restores the UI and status as for a finished run.
                _scheduler.ScheduleTests(Root, Scheduler.TestingType.NormalRun, rerun);

                // The results dialog is skipped when the run will restart through the
                // post-condition, when the configuration suppresses it, or in automation mode.
                if (_scheduler.postConditionAction != PostConditionActions.Goto_beginning && _scheduler.postConditionAction != PostConditionActions.Goto_end && !_scheduler.QTMData.WConfig.SuppressResultsDialog && !GlobalStatus.AutomationMode)
                {
                    ShowResultsDialog();
                }
                // After an abort, GlobalStatus is left as it stands, so the abort state stays
                // visible; otherwise it is reset.
                if (!GlobalStatus.Abort)
                {
                    GlobalStatus.Reset();
                }
                GlobalStatus.TestRunning = false;
                GlobalStatus.TestCaseRunning = false;
                // The highlight on the last breakpoint node is cleared so it does not stay
                // coloured after the run.
                if (currBreakPointNode != null) currBreakPointNode.TestUserInterfaceProperties.BackColor = Colors.Transparent.ToString();
                menuToolBarManager.SetEnabled("Run Test", true);
                menuToolBarManager.SetEnabled("Stop Test", false);

                Analytics.WriteAnalytics("RunTree", "GoNoGo tree run finished with result: " + GlobalStatus.GlobalTestResult);

                // The restart call passes no argument, so a restarted run always has rerun set to
                // false.
                if (_scheduler.postConditionAction == PostConditionActions.Goto_beginning || _scheduler.postConditionAction == PostConditionActions.Goto_end)
                    return RunTree();
                else
                    return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "RunTree " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// ReportGenerator is cleared first, so it stays null when no Excel limits file is
        /// configured or generation fails. It is created only after the XML is ready, and is loaded
        /// only when that XML path is set and the file exists.
        /// </summary>
        private void InitalizeDynamicLimits()
        {
            _scheduler.RootFolder.ReportGenerator = null;

            try
            {
                if (GenerateDynamicLimitsXmlFile() == false)
                    return;

                _scheduler.RootFolder.ReportGenerator = new RALNOZA.ELNEVIK.DM.ApplicationsManager.ReportGenerator();

                if (string.IsNullOrWhiteSpace(Root.RootProperties.DynamicLimitsFileXML))
                    return;

                if (!File.Exists(Root.RootProperties.DynamicLimitsFileXML))
                    return;

                _scheduler.RootFolder.ReportGenerator.LoadLimitDescriptor(Root.RootProperties.DynamicLimitsFileXML);

                //DEFAULT LIMIT GROUP
                List<string> allLimGroups = _scheduler.RootFolder.ReportGenerator.GetAllLimitDescriptorGroupType().Select(t => t.Name).ToList();
                string limitGroup = string.Empty;
                // The picker appears when LIMIT_GROUP is unset or names a group missing from the
                // loaded descriptor. If the picker is cancelled, the variable keeps its old value.
                if (!QTMGlobalVariable.GetGlobalVariable("LIMIT_GROUP", out limitGroup) || !allLimGroups.Contains(limitGroup))
                {
                    Dialogs.LimitGroupPicker picker = new Dialogs.LimitGroupPicker(allLimGroups);
                    if (picker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        QTMGlobalVariable.SetGlobalVariable("LIMIT_GROUP", picker.SelectedLimitGroupName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown but not rethrown, so RunTree continues with whatever
                // ReportGenerator state was reached.
                AppMessageDialog.Show("An error occured initializing dynamic limits.\n" + Root.RootProperties.DynamicLimitsFileExcel + "\n" + ex.ToString(), "Dynamic limits file error", DialogResult.OK, MessageDialogType.Error);
            }
        }

        /// <summary>
        /// Returns true only when an Excel limits path is set and the XML is present or
        /// regenerated. An empty Excel path falls through to false, as does a missing Excel file or
        /// any exception.
        /// </summary>
        private bool GenerateDynamicLimitsXmlFile()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Root.RootProperties.DynamicLimitsFileExcel))
                {
                    if (!string.IsNullOrWhiteSpace(Root.RootProperties.DynamicLimitsFileXML))
                    {
                        FileInfo excelFileInfo = new FileInfo(Root.RootProperties.DynamicLimitsFileExcel);
                        FileInfo xmlFileInfo = new FileInfo(Root.RootProperties.DynamicLimitsFileXML);

                        if (!excelFileInfo.Exists)
                        {
                            AppMessageDialog.Show("The dynamic limits file specified does not exist.\nYou can change the file selection in the Root nodes Properties.\n" + Root.RootProperties.DynamicLimitsFileExcel, "Dynamic limits file not found", DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }

                        // The macro reruns only when the workbook is newer than the XML. A missing
                        // XML file reports the earliest possible write time, so it is always
                        // regenerated.
                        if (excelFileInfo.LastWriteTime > xmlFileInfo.LastWriteTime)
                        {
                            ExcelManager.RunMacro(Root.RootProperties.DynamicLimitsFileExcel, "GenerateLimDesc", Root.RootProperties.DynamicLimitsFileXML);
                        }
                    }
                    else
                    {
                        // With no XML path set, one is derived by text replacement: "limits.xls"
                        // becomes "limits.xml". It is stored on the root properties, so the tree
                        // is changed in memory.
                        Root.RootProperties.DynamicLimitsFileXML = Root.RootProperties.DynamicLimitsFileExcel.Replace(".xls", ".xml");
                        ExcelManager.RunMacro(Root.RootProperties.DynamicLimitsFileExcel, "GenerateLimDesc", Root.RootProperties.DynamicLimitsFileXML);
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                AppMessageDialog.Show("An error occured processing the dynamic limits file.\n" + Root.RootProperties.DynamicLimitsFileExcel + "\n" + ex.ToString(), "Dynamic limits file error", DialogResult.OK, MessageDialogType.Error);
                return false;
            }
            return false;
        }

        private void ShowResultsDialog()
        {
            // When called off the UI thread, the call is re-posted through Invoke and this call
            // returns, so the dialog is always built on the UI thread.
            if (this.InvokeRequired())
            {
                this.Invoke(() =>
                {
                    this.ShowResultsDialog();
                });
                return;
            }

            // The dialog is filled from GlobalStatus as it stands at this moment, so it must run
            // before RunTree resets that status.
            GoNoGoResults gngResults = new GoNoGoResults()
            {
                Result = GlobalStatus.GlobalTestResult,
                FailedTests = GlobalStatus.ListOfFailedTests,
                ShowFailedTests = GlobalStatus.ShowFailedTests,

            };

            gngResults.ShowDialog(WpfToWin32Window.GetCurrentWin32Window());
        }

        public void ResetTestTreeUsingRootNode()
        {
            ResetTestTree(this.Root);
        }

        /// <summary>
        /// Resets every node under the given parent through ResetTestTree, passed and failed alike;
        /// RunTree uses it as the scheduler's rerun callback.
        /// </summary>
        private void ResetFailedTestTreeNodes(BaseTest ParentNode)
        {
            ResetTestTree(ParentNode);
        }
        #endregion
    }
}
