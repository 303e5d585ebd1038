/*
 * Implements the test tree view's search, run-control and saving commands. Search walks a single
 * node at a time: SearchANode tests the BaseTest in the node's Tag against one search option, and
 * on a hit moves the selection there. Stop, pause and abort set shared GlobalStatus flags and
 * update the root node's image and the "Run Test Now" tool. Saving runs through SaveAsFile,
 * GetSaveFileName and SaveFile, with a Program Files check, a registration warning and an
 * older-format prompt. SaveFile serializes to TEMP_TREE_FILE, adds stylesheet instructions, then
 * copies the result over the target; SaveAsQSPR2Format handles the other format.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Linq;
using System.Xml.Linq;
using RALNOZA.Forms;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTree;
using System.Text.RegularExpressions;

namespace RALNOZA.QTMApplication
{
    public partial class TTDUltraTreeView : TTDPlugIn
    {
        #region PRIVATE FUNCTIONS
        /// <summary>
        /// Tests one node against one search option and, on a match, selects it, scrolls it into
        /// view and returns true. It does not recurse into child nodes; the caller supplies each
        /// node. String options honour the case setting through MatchCase. Flag-like options such
        /// as RetryCount, BreakPoint or BookKeepingTest ignore searchString and match on the
        /// property alone.
        /// </summary>
        bool SearchANode(UltraTreeNode currentNode, string searchString, WorkspaceConfig.SearchOptions searchtype)
        {
            // The node's Tag is cast to BaseTest, so every node passed in must carry one.
            BaseTest baseTest = (BaseTest)currentNode.Tag;
            bool gotNode = false;
            string pName = "";
            string propertyString = "";

            // A separate copy is uppercased in the TestName case, leaving searchString in its
            // original case for the regex fallback below.
            string speciSearchStr = searchString;

            switch (searchtype)
            {
                case WorkspaceConfig.SearchOptions.TestName:
                    propertyString = baseTest.Properties.TestName;

                    MatchCase(ref propertyString, ref speciSearchStr);

                    if (propertyString.Contains(speciSearchStr))
                    {
                        gotNode = true;
                    }
                    else if (GlobalStatus.AutomationMode && GlobalStatus.RegexSupportEnabled)
                    {
                        // Fallback used only in automation mode with regex support: the unchanged
                        // search text is a pattern matched against the node's backslash-separated
                        // path from TranslateTestPath.
                        Regex regExpr = new Regex(searchString);
                        propertyString = TranslateTestPath(baseTest,true);
                        if (regExpr.IsMatch(propertyString))
                        {
                            gotNode = true;
                        }
                    }
                    break;
                case WorkspaceConfig.SearchOptions.RealName:
                    propertyString = baseTest.Properties.RealName;

                    // Here searchString itself is passed by ref, so the uppercasing lasts for the
                    // rest of this call.
                    MatchCase(ref propertyString, ref searchString);

                    if (propertyString.Contains(searchString))
                    {
                        gotNode = true;
                    }
                    break;
                case WorkspaceConfig.SearchOptions.ParameterName:
                    if (baseTest.Properties.Parameters.HasParameter(searchString,false, out pName))
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.RetryCount:
                    if (baseTest.Properties.RetryCount > 0)
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.StopOnError:
                    if (baseTest.Properties.StopOnError != 0)
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.Loop:
                    // A loop counts as set when LoopSetup is neither empty nor the text "False".
                    if (baseTest.Properties.LoopSetup != string.Empty && baseTest.Properties.LoopSetup != bool.FalseString)
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.BreakPoint:
                    if (baseTest.Properties.BreakPoint == BreakPointTypes.Enable)
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.BranchOnError:
                    if (baseTest.Properties.BranchOnError != String.Empty)
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.PreCondition:
                    if (baseTest.Properties.PreCondition != null)
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.PostCondition:
                    if (baseTest.Properties.PostCondition != null)
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.BookKeepingTest:
                    if (baseTest.Properties.BookKeeping)
                        gotNode = true;
                    break;
                case WorkspaceConfig.SearchOptions.TestErrorCode:
                    propertyString = baseTest.Properties.TestErrorCode;
                    if (propertyString != null)
                    {
                        MatchCase(ref propertyString, ref searchString);

                        if (propertyString.Contains(searchString))
                        {
                            gotNode = true;
                        }
                    }
                    break;
                case WorkspaceConfig.SearchOptions.Comments:
                    propertyString = baseTest.Properties.Comment;
                    if (propertyString != null)
                    {
                        // An empty search string matches every node whose comment is not null.
                        if (string.IsNullOrEmpty(searchString))
                        {
                            gotNode = true;
                        }
                        else
                        {
                            MatchCase(ref propertyString, ref searchString);

                            if (propertyString.Contains(searchString))
                            {
                                gotNode = true;
                            }
                        }
                    }
                    break;
            }
            if (gotNode)
            {
                // The first currently selected node is deselected before this node is selected, so
                // the hit ends up as the selection.
                ultraTreeTTDView.SelectedNodes[0].Selected = false;
                currentNode.Selected = true;
                currentNode.Visible = true;
                currentNode.BringIntoView();

                //New change for search pulling to the selected parameter
                if (WorkspaceConfig.SearchOptions.ParameterName == searchtype)
                {
                    // Scrolls the parameter grid to the name that HasParameter returned, which can
                    // differ from the text typed.
                    ttdParamView1.HighlightParamRow(pName);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a backslash path by walking up the parents and prefixing each one's TestName. The
        /// walk includes Root's name and stops there. For T1 under folder F under root R, the loop
        /// gives "R\F\T1". With the flag true, a leading backslash is added, giving "\R\F\T1".
        /// </summary>
        string TranslateTestPath(BaseTest testNode, bool excludeRootFromPath=true)
        {
            string fullTestPath = testNode.Properties.TestName;
            FolderTest nextParent = testNode.Parent;
            
            while (null != nextParent)
            {
                fullTestPath = nextParent.Properties.TestName + "\\" + fullTestPath;

                // Stops at Root even if Root has a parent, so nothing above the tree root enters
                // the path.
                if (nextParent != Root)
                {
                    nextParent = nextParent.Parent;
                }
                else
                {
                    nextParent = null;
                }
            }

            if (excludeRootFromPath && !fullTestPath.StartsWith("\\"))
            {
                fullTestPath = "\\" + fullTestPath;
            }

            return fullTestPath;
        }
        /// <summary>
        /// When SearchCaseMatch is off, both strings are uppercased in place through ref, so a
        /// plain Contains acts as a case-insensitive test. With it on, both are left unchanged.
        /// </summary>
        void MatchCase(ref string propertyString, ref string searchString)
        {
            if (!QTM.WConfig.SearchCaseMatch)
            {
                propertyString = propertyString.ToUpper();
                searchString = searchString.ToUpper();
            }
        }

        /// <summary>
        /// Turns off dock-pane animation and sets the auto-hide delay after a layout is loaded.
        /// </summary>
        private void DisableSlidingWindows()
        {
            ultraDockManager1.AnimationEnabled = false;
            ultraDockManager1.AutoHideDelay = 300;
        }
        /// <summary>
        /// Loads the dock layout from an embedded resource. A missing resource gives a null stream,
        /// so nothing loads and the method still returns true. It returns false only when loading
        /// throws, after logging the exception.
        /// </summary>
        private bool LoadDefaultDockingConfiguration()
        {
            try
            {
                using (Stream fs_in = Assembly.GetExecutingAssembly().GetManifestResourceStream("RALNOZA.QTMApplication.DefaultConfigurations.DockingTTD.config"))
                {
                    if (fs_in != null)
                    {
                        ultraDockManager1.LoadFromBinary(fs_in);
                        DisableSlidingWindows();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "LoadDefaultConfiguration " + e.Message, TraceMessageType.Exception);
            }

            return false;
        }

        /// <summary>
        /// Same as the default loader, but takes the resource name from the caller and also selects
        /// the third tab (index 2) after loading.
        /// </summary>
        private bool LoadPredefinedDockingConfiguration(string resourceFile)
        {
            try
            {
                using (Stream fs_in = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceFile))
                {
                    if (fs_in != null)
                    {
                        ultraDockManager1.LoadFromBinary(fs_in);
                        DisableSlidingWindows();
                        ultraTabControl1.Tabs[2].Selected = true;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "LoadPredefinedDockingConfiguration " + e.Message + ", File " + resourceFile, TraceMessageType.Exception);
            }

            return false;
        }

        /// <summary>
        /// Requests a stop and returns false if the user declines the confirmation or an exception
        /// is logged. The confirmation is shown only when AskBeforeStoppingTree is set.
        /// </summary>
        private bool StopTree()
        {
            TraceMessage.Write(ToString(), "StopTree", TraceMessageType.Trace);
            try
            {
                if (QTM.WConfig.AskBeforeStoppingTree &&
                    DialogResult.No == AppMessageDialog.Show("Are you sure you want to stop the tree?",
                                                    "QSPR - Stop Tree",
                                                    MessageBoxButtons.YesNo,
                                                    DialogResult.Yes,
                                                    MessageDialogType.Information))
                    return false;

                // With no secondary queue running, the stop is a full stop: pause is cleared so a
                // paused run can see Stop, the breakpoint highlight is reset to white, the global
                // result becomes Stop, the root is marked failed and "Run Test Now" is hidden.
                if (!GlobalStatus.SecondaryQueueRunning)
                {
                    GlobalStatus.Pause = false;
                    if (currBreakPointNode != null)
                    {
                        currBreakPointNode.Override.NodeAppearance.BackColor = Color.White;
                    }
                    GlobalStatus.Stop = true;
                    GlobalStatus.GlobalTestResult = TestResult.Stop;

                    ((RootTest)TTDUltraRootNode.Tag).FolderProperties.Failed = true;
                    TTDUltraRootNode.Override.NodeAppearance.Image = ROOT_FAILED_IMAGE;
                    TTDUltraRootNode.Override.ExpandedNodeAppearance.Image = ROOT_FAILED_IMAGE;

                    ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Visible = false;
                    ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Enabled = false;
                }
                else
                {
                    // While the secondary queue runs, only the Stop flag is raised and "Run Test
                    // Now" is shown instead.
                    GlobalStatus.Stop = true;
                    ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Visible = true;
                    ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Enabled = true;
                }

                return true;
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "StopTree " + e.Message, TraceMessageType.Exception);
            }

            return false;
        }

        /// <summary>
        /// Toggles the shared Pause flag. "Run Test Now" is shown and enabled only while paused and
        /// no secondary queue is running; for example, pausing with the queue idle shows it, and a
        /// second call hides it again.
        /// </summary>
        private bool PauseTree()
        {
            TraceMessage.Write(ToString(), "PauseTree", TraceMessageType.Trace);
            try
            {
                GlobalStatus.Pause = !GlobalStatus.Pause;
                var showPauseButton = GlobalStatus.Pause && !GlobalStatus.SecondaryQueueRunning;
                ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Visible = showPauseButton;
                ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Enabled = showPauseButton;

                return true;
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "PauseTree " + e.Message, TraceMessageType.Exception);
            }

            return false;
        }

        /// <summary>
        /// Shows in the "Run Test" caption whether simulation mode is on, and always returns true.
        /// </summary>
        private bool SimulationModeChanged()
        {

            if (GlobalStatus.SimulatorMode)
            {
                ultraToolbarsManager1.Tools["Run Test"].SharedProps.Caption = "Run Test (Simulation Mode)";
            }
            else
            {
                ultraToolbarsManager1.Tools["Run Test"].SharedProps.Caption = "Run Test";
            }
            return true;
        }

        /// <summary>
        /// Like StopTree, but it raises Abort in both cases. With no secondary queue it records an
        /// Exception result, flags the root as failed and in exception, sends the "Abort" menu
        /// message and shows "Run Test Now". While the queue runs, it hides that tool.
        /// </summary>
        private bool AbortTree()
        {
            try
            {
                if (QTM.WConfig.AskBeforeStoppingTree &&
                    DialogResult.No == AppMessageDialog.Show("Are you sure you want to abort the tree?",
                                                    "QSPR - Abort Tree",
                                                    MessageBoxButtons.YesNo,
                                                    DialogResult.Yes,
                                                    MessageDialogType.Information))
                    return false;

                GlobalStatus.Abort = true;

                if (!GlobalStatus.SecondaryQueueRunning)
                {
                    GlobalStatus.GlobalTestResult = TestResult.Exception;

                    ((RootTest)TTDUltraRootNode.Tag).FolderProperties.Failed = true;
                    ((RootTest)TTDUltraRootNode.Tag).FolderProperties.Exception = true;
                    TTDUltraRootNode.Override.NodeAppearance.Image = EXCEPTION_IMAGE;
                    TTDUltraRootNode.Override.ExpandedNodeAppearance.Image = EXCEPTION_IMAGE;

                    QTM.theRegistry.MenuMessages("Abort");

                    ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Visible = true;
                    ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Enabled = true;
                }
                else
                {
                    ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Visible = false;
                    ultraToolbarsManager1.Tools["Run Test Now"].SharedProps.Enabled = false;
                }

                return true;
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "AbortTree " + e.Message, TraceMessageType.Exception);
            }
            return false;
        }

        #region New File Open Save etc.

        /// <summary>
        /// Resets the view to an empty tree and returns false only if a step throws.
        /// </summary>
        private bool NewTree()
        {
            TraceMessage.Write(ToString(), "New Tree", TraceMessageType.Trace);
            try
            {
                isQSPR2Tree = false;

                // The test tree is reinitialized before the registry is touched.
                InitTestTree();

                // Registry targets and the registry node's children are cleared before
                // ConstructRegistryTree, so the rebuild starts from an empty node list.
                QTM.theRegistry.ClearTargets();
                RegistryUltraRootNode.Nodes.Clear();

                ConstructRegistryTree(RegistryUltraRootNode, QTM.theRegistry);

                RegisterTreeTypeChangedEvent();

                if (RegistryUltraRootNode != null)
                {
                    RegistryUltraRootNode.Selected = true;
                }

                GlobalStatus.RegistrationStatus.Reset();
                // Re-runs the access-level handler with the current level so that controls match
                // the user's rights for the new tree.
                QSecurity_UserAccessLevelChanged(this, new UserAccessLevelChangedEventArgs(QSecurity.UserAccessLevel));
                QSecurity.LockedQGroup = false;
                propView.EnableControls(true);
                ttdParamView1.ClearParameterDescriptionBox();
                return true;
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "New Tree " + e.Message, TraceMessageType.Exception);
            }

            return false;
        }

        /// <summary>
        /// Returns false when the user cancels. Otherwise it returns true with newSavePath either
        /// unchanged or replaced by a path chosen in a dialog.
        /// </summary>
        private bool CheckForSaveToProgramFiles(string savePath, out string newSavePath)
        {
            newSavePath = savePath;

            // Both the 32-bit and 64-bit Program Files names are covered: a lowercased "c:\program
            // files (x86)" also yields "c:\program files", and the reverse appends " (x86)".
            string programFilesDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).ToLower();
            string programFilesDirNot = programFilesDir;

            if (programFilesDirNot.EndsWith(" (x86)"))
            {
                programFilesDirNot = programFilesDirNot.Remove(programFilesDirNot.LastIndexOf(" (x86)"));
            }
            else
            {
                programFilesDirNot += " (x86)";
            }

            // The prefix test is case-insensitive, so any file below either directory triggers the
            // warning.
            if (savePath.ToLower().StartsWith(programFilesDir.ToLower()) || savePath.ToLower().StartsWith(programFilesDirNot.ToLower()))
            {
                DialogResult showResult = AppMessageDialog.Show(this, "Saving to the Program Files directory is not recommended.\nWould you like to select a different directory?", "QSPR - Message Center", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, DialogResult.Yes, MessageDialogType.Warning);
                
                if (GlobalStatus.AutomationMode)
                {
                    // In automation mode the answer is forced to No, so the save goes ahead at the
                    // original path without a second dialog.
                    showResult = DialogResult.No;
                }

                if (showResult == DialogResult.Cancel)
                {
                    return false;
                }
                else if (DialogResult.Yes == showResult)
                {
                    // The dialog is seeded with the last path segment of TreeDisplayName cut at
                    // its first dot; "C:\Trees\my.tree.xtt" gives "my".
                    string[] displayNameArr = TreeDisplayName.Split('\\');
                    string treeName = displayNameArr[displayNameArr.Length - 1];
                    string[] nameArr = treeName.Split('.');

                    //Opens the save file dialog to save the converted file	
                    SaveFileDialog savefileDialog1 = new SaveFileDialog();
                    savefileDialog1.FileName = nameArr[0];
                    savefileDialog1.Title = "Save Converted file " + displayNameArr[displayNameArr.Length - 1] + " as";
                    savefileDialog1.Filter = "xtt files (*.xtt)|*.xtt|All files (*.*)|*.*";
                    savefileDialog1.FilterIndex = 1;

                    if (savefileDialog1.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    newSavePath = savefileDialog1.FileName;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the tree and returns true on success. It returns false when the user cancels, the
        /// user is not an engineer, no file name results or an exception occurs; exceptions are
        /// logged and shown in a dialog. Callers that have already checked the path set
        /// checkedSavePath beforehand.
        /// </summary>
        public bool SaveFile(SaveAsFormat selectedFormat)
        {
            TraceMessage.Write(ToString(), "Save File " + XmlTreeName, TraceMessageType.Trace);

            // The Program Files check runs only on OS major version 6 or later and only when
            // SaveAsFile has not already run it through GetSaveFileName.
            if (Environment.OSVersion.Version.Major >= 6 && checkedSavePath == false) //Vista and after OS Version check
            {
                string newDirectory = "";
                checkedSavePath = false;

                if (!CheckForSaveToProgramFiles(TreeDisplayName, out newDirectory))
                    return false;

                TreeDisplayName = newDirectory;
            }

            //We reset the checkSavePath after we've checked it
            checkedSavePath = false;

            if (QSecurity.IsEngineer == false)
            {
                return false;
            }
            // ask engineer whether to save tree without the registration information 
            DialogResult showResult;
            if (TestTreeWindow.TTDView.RegistrationRequired)
            {

                // Accepting removes the registration information from Root before anything is
                // written.
                showResult = AppMessageDialog.Show(this, "Saving Tree will lose the registration information. \nDo you want to continue?", "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
                if (showResult == DialogResult.Cancel)
                {
                    return false;
                }
                else  //remove registration information
                {
                    // Call method to remove registration 
                    Root.RemoveRegistrationInformation();
                }
            }
            // A tree loaded in the other format, saved with no explicit format, is handed to
            // SaveAsQSPR2Format, and this path reports true once that call returns.
            if (IsQSPR2Tree && selectedFormat == SaveAsFormat.None && QTM.FeatureConfigInfo.EnableSaveAsQSPR2)
            {
                SaveAsQSPR2Format();

                // Set QSPR.TreeFilename
                RALNOZA.GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("TreeFileName", TreeDisplayName);

                return true;
            }

            TextWriter WriteFileStream = null;
            try
            {
                // Runs when the stored file name and the display name differ, or when the file has
                // the ".xtt2" extension.
                if (XMLTreeFileName != TreeDisplayName || XMLTreeFileName.ToLower().EndsWith(".xtt2"))
                {
                    // Check to see if the tree is being converted from an older format
                    StringBuilder sb = new StringBuilder();
                    sb.Append("The Tree " + TreeDisplayName + " is from older version \n\n");
                    sb.Append("Click Yes to save the existing tree in the new version.   \n");

                    sb.Append("(New tree will be saved with extn .xtt)\n");
                    sb.Append("Click No to select a new filename\n");
                    sb.Append("Click Cancel to cancel the saving of the tree\n");
                    showResult = AppMessageDialog.Show(sb.ToString(), "QSPR - Message Center", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, DialogResult.Yes, MessageDialogType.Warning);
                    switch (showResult)
                    {
                        case DialogResult.Cancel:
                            return false;
                        case DialogResult.No:
                            {
                                string[] displayNameArr = TreeDisplayName.Split('\\');
                                string treeName = displayNameArr[displayNameArr.Length - 1];
                                string[] nameArr = treeName.Split('.');

                                //Opens the save file dialog to save the converted file	
                                SaveFileDialog savefileDialog1 = new SaveFileDialog();
                                savefileDialog1.FileName = nameArr[0];
                                savefileDialog1.Title = "Save Converted file " + displayNameArr[displayNameArr.Length - 1] + " as";
                                savefileDialog1.Filter = "xtt files (*.xtt)|*.xtt|All files (*.*)|*.*";
                                savefileDialog1.FilterIndex = 1;

                                if (savefileDialog1.ShowDialog() == DialogResult.Cancel)
                                {
                                    return false;
                                }
                                if (!savefileDialog1.FileName.ToLower().Contains(TREE_FILE_EXTENSION))
                                {
                                    savefileDialog1.FileName += TREE_FILE_EXTENSION;
                                }
                                XmlTreeName = savefileDialog1.FileName;
                                break;
                            }
                        default:
                            // Choosing Yes replaces an .xml, .xtt or .xtt2 extension with
                            // TREE_FILE_EXTENSION in the same folder; other extensions leave
                            // XmlTreeName as it was.
                            if (Path.GetExtension(TreeDisplayName).ToUpper() == ".XML" || Path.GetExtension(TreeDisplayName).ToUpper() == ".XTT" || Path.GetExtension(TreeDisplayName).ToUpper() == ".XTT2")
                            {
                                XmlTreeName = Path.ChangeExtension(TreeDisplayName, TREE_FILE_EXTENSION);
                            }
                            break;
                    }
                }
                XmlSerializer outserial = new XmlSerializer(typeof(SerializeComponents));
                //Opens the save file dialog to save the converted file	
                if ((XmlTreeName.Trim() == "") && !GetSaveFileName(out selectedFormat))
                {
                    return false;
                }

                if (XmlTreeName.Trim() != "")
                {
                    TreeDisplayName = XMLTreeFileName;
                    isQSPR2Tree = false;

                    // The tree is written to TEMP_TREE_FILE first. The real file is replaced only
                    // by the File.Copy further down, after serialization and stylesheet insertion
                    // have succeeded.
                    WriteFileStream = new StreamWriter(TEMP_TREE_FILE);

                    SerializeComponents sc = new SerializeComponents();
                    sc.theRegistry = QTM.theRegistry;
                    // SavingTree is raised for the duration of serialization and cleared right
                    // after.
                    GlobalStatus.SavingTree = true;
                    // Root's test count is set before the root is attached, so the saved document
                    // carries the current count.
                    Root.GetSetNumberOfTests();
                    Root.RootProperties.TreeFileName = TreeDisplayName.Trim();
                    sc.theRootTest = Root;

                    TTInfo.TestTreeVersion = 11d;
                    // Global variables are taken in sorted-name order.
                    TTInfo.QGlobalVariables = new GlobalVariables(RALNOZA.GlobalVariableManager.QTMGlobalVariable.SortedGVNames);
                    sc.theTestTreeInfo = TTInfo;
                    sc.thePlugInConfig = QTM.AllPlugInConfig;

                    // Only the data-logging part of the workspace configuration goes into the
                    // file.
                    sc.WConfig.CopyDataLoggingConfig(QTM.WConfig);

                    sc.DebugConfig = QTM.DebugConfig;

                    //write out the tree into a xml or xtt file
                    outserial.Serialize(WriteFileStream, sc);

                    GlobalStatus.SavingTree = false;

                    QTM.WConfig.AddRecentFile(TreeDisplayName);

                    // We need to pull the file in with inline stylesheet process instructions
                    // to pull in the stylesheets.
                    WriteFileStream.Close();
                    WriteFileStream = null;

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(TEMP_TREE_FILE.Trim());

                    // The stylesheet href is an absolute path built from the executable's folder
                    // and the configured stylesheet directory.
                    string processedErrorPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(QTM.FeatureConfigInfo.StyleSheetsDirectory, "qtmtesterrorcode.xsl")));
                    string processedDataValue = "type='text/xsl' href='" + processedErrorPath + "'";
                    XmlProcessingInstruction newXslt = xmlDoc.CreateProcessingInstruction("xml-stylesheet", processedDataValue);
                    XmlNode root = xmlDoc.FirstChild;
                    // Both instructions are inserted after the first child, which is normally the
                    // XML declaration. The one inserted later lands in front, so the tree
                    // stylesheet comes before the error-code stylesheet.
                    xmlDoc.InsertAfter(newXslt, root);

                    string processedStylesheetPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.Combine(QTM.FeatureConfigInfo.StyleSheetsDirectory, "QTMTestTree ver4.xsl")));
                    processedDataValue = "type='text/xsl' href='" + processedStylesheetPath + "'";
                    newXslt = xmlDoc.CreateProcessingInstruction("xml-stylesheet", processedDataValue);
                    xmlDoc.InsertAfter(newXslt, root);

                    xmlDoc.Save(TEMP_TREE_FILE.Trim());

                    ApplyLeftIcons(TTDUltraRootNode);

                    //We have to close the write before copying the file over.
                    if (WriteFileStream != null)
                    {
                        WriteFileStream.Close();
                        WriteFileStream = null;
                    }

                    GlobalStatus.RegistrationStatus.Reset();

                    // Overwrites any existing file at XmlTreeName.
                    File.Copy(TEMP_TREE_FILE, XmlTreeName, true);

                    // Cleared only once the target is written, so a failed copy leaves the tree
                    // marked changed.
                    TreeChanged = false;

                    HiveTest.SetTreeName(TreeDisplayName);

                    // Set QSPR.TreeFilename
                    RALNOZA.GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable("TreeFileName", TreeDisplayName);

                    return true;
                }
                else
                {
                    // SAVEAS filename does not exist! 
                    if (WriteFileStream != null)
                    {
                        WriteFileStream.Close();
                        WriteFileStream = null;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(),
                    "Save File " + XmlTreeName + " " + e.Message + ";\n " + e.InnerException + ";\n" + e.StackTrace, TraceMessageType.Exception);

                AppMessageDialog.Show(e.Message + ";\n " + e.InnerException,
                                        "Save Test Tree", MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        DialogResult.OK, MessageDialogType.Exception);
            }
            finally
            {
                if (WriteFileStream != null)
                {
                    WriteFileStream.Close();
                    WriteFileStream = null;
                }
            }

            return false;
        }

        /// <summary>
        /// Always returns true, whether the user declines, the plugin cannot create a test plan or
        /// no plugin exists.
        /// </summary>
        private bool SaveTestPlan()
        {
            // only the first plugin in the collection is considered: if it can create a testplan
            // and the engineer agrees, the test plan is saved
            foreach (TestCasesPlugin plugin in TestCasesPluginsColl.Values)
            {
                if (plugin.CanCreateTestPlan())
                {
                    DialogResult showResult = AppMessageDialog.Show("Do you want to update this testplan in the database?", "Update TestPlan in Database",
                                                                 MessageBoxButtons.YesNo, DialogResult.Yes,
                                                                 MessageDialogType.Information);
                  
                    if (showResult == DialogResult.Yes)
                    {
                        // DLL versions in the registry are refreshed before the plan data is built
                        // from Root.
                        QTM.theRegistry.UpdateDLLVersions();
                        RALNOZA.QTMInterface.TestPlanMaster tempTestPlan = _testPlanDragDrop.CreateTestPlanData(Root, @"C:\ExampleVendor\qspr\TestPlans\testplan.xtt");
                        plugin.SaveTestPlan(tempTestPlan);
                    }
                }
                break;
            }
            return true;
        }

        /// <summary>
        /// Returns the result of SaveFile, or false for non-engineers, a cancelled dialog or an
        /// exception.
        /// </summary>
        public bool SaveAsFile(string fileName, bool saveAsLatestFormat)
        {
            TraceMessage.Write(ToString(), "SaveAsFile", TraceMessageType.Trace);

            try
            {
                if (QSecurity.IsEngineer == false)
                {
                    return false;
                }
                else
                {
                    SaveAsFormat saveAsFormat;
                    if (fileName == null)
                    {
                        // With no file name a dialog is shown; the dialog has already checked for
                        // Program Files, so checkedSavePath stops SaveFile from asking again. A
                        // false result from GetSaveFileName, which includes the case where it has
                        // saved in the other format itself, returns false.
                        if (GetSaveFileName(out saveAsFormat))
                        {
                            checkedSavePath = true;
                            return SaveFile(saveAsFormat);
                        }
                    }
                    else
                    {
                        // The extension is tested with Contains on the lowercased name. An .xml or
                        // .xtt extension is replaced and any other name has TREE_FILE_EXTENSION
                        // appended; for example, "a.xml" becomes "a" plus that extension.
                        if (!fileName.ToLower().Contains(TREE_FILE_EXTENSION))
                        {
                            if (Path.GetExtension(fileName).ToUpper() == ".XML" || Path.GetExtension(fileName).ToUpper() == ".XTT")
                            {
                                fileName = Path.ChangeExtension(fileName, TREE_FILE_EXTENSION);
                            }
                            else
                            {
                                fileName += TREE_FILE_EXTENSION;
                            }
                        }

                        XmlTreeName = TreeDisplayName = fileName;
                        if (saveAsLatestFormat)
                        {
                            // Passing SaveAsFormat.QSPR skips the branch in SaveFile that hands
                            // off to the other format, because that branch requires None.
                            return SaveFile(SaveAsFormat.QSPR);
                        }
                        else
                        {
                            return SaveFile(SaveAsFormat.None);
                        }
                    }

                    return false;
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "SaveAsFile " + e.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Asks the user for a target file and sets XmlTreeName and TreeDisplayName to it. It
        /// returns true only when SaveFile should go on with its standard serialization.
        /// </summary>
        private bool GetSaveFileName(out SaveAsFormat selectedFormat)
        {
            selectedFormat = SaveAsFormat.QSPR;

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            if (QTM.FeatureConfigInfo.EnableSaveAsQSPR2)
            {
                saveFileDialog.Filter = "QSPR xtt files (*.xtt)|*.xtt|QSPR2 xtt files (*.xtt)|*.xtt|All files (*.*)|*.*";
            }
            else
            {
                saveFileDialog.Filter = "QSPR xtt files (*.xtt)|*.xtt|All files (*.*)|*.*";
            }

            // Filter 2 is preselected when the current tree is in the other format and that format
            // is enabled.
            if (IsQSPR2Tree && QTM.FeatureConfigInfo.EnableSaveAsQSPR2)
            {
                saveFileDialog.FilterIndex = 2;
            }
            else
            {
                saveFileDialog.FilterIndex = 1;
            }

            if (XmlTreeName.Trim().Length > 0)
            {
                // InitialDirectory is given the full TreeDisplayName and FileName the bare name
                // from treeDisplayName, so the dialog opens on the current tree.
                saveFileDialog.InitialDirectory = TreeDisplayName;
                saveFileDialog.FileName = Path.GetFileNameWithoutExtension(treeDisplayName);
            }

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (Environment.OSVersion.Version.Major >= 6) //Vista and after OS Version check
                {
                    string newDirectory = "";

                    if (!CheckForSaveToProgramFiles(saveFileDialog.FileName, out newDirectory))
                        return false;

                    saveFileDialog.FileName = newDirectory;
                }

                if (!saveFileDialog.FileName.ToLower().Contains(TREE_FILE_EXTENSION))
                {
                    saveFileDialog.FileName += TREE_FILE_EXTENSION;
                }

                // A locked group cannot overwrite its own file; the check is an exact string
                // comparison with XmlTreeName.
                if (QSecurity.LockedQGroup && XmlTreeName == saveFileDialog.FileName)
                {
                    AppMessageDialog.Show("You can not overwrite the tree file because the tree is locked.\nPlease choose a different file name.",
                                                    "Cannot overwrite file",
                                                    MessageBoxButtons.OK,
                                                    DialogResult.OK,
                                                    MessageDialogType.Warning);
                    return false;
                }

                XmlTreeName = TreeDisplayName = saveFileDialog.FileName;

                // When filter 2 is chosen, the file is saved here through SaveAsQSPR2Format, and
                // false is returned so the caller does not write it a second time.
                if (saveFileDialog.FilterIndex == 2 && QTM.FeatureConfigInfo.EnableSaveAsQSPR2)
                {
                    selectedFormat = SaveAsFormat.QSPR2;
                    SaveAsQSPR2Format();
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves Root in the other format through QSPR2Format. It returns early for non-engineers,
        /// a declined registration warning or a cancelled file prompt.
        /// </summary>
        private void SaveAsQSPR2Format()
        {
            if (QSecurity.IsEngineer == false)
            {
                return;
            }

            // Check for Registration Information before SaveAs
            DialogResult showResult;
            if (TestTreeWindow.TTDView.RegistrationRequired)
            {
                showResult = AppMessageDialog.Show(this, "Saving Tree will lose the registration information. \nDo you want to continue?", "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, DialogResult.OK, MessageDialogType.Warning);
                if (showResult == DialogResult.Cancel)
                {
                    return;
                }
                else  //remove registration information
                {
                    // Call method to remove registration 
                    Root.RemoveRegistrationInformation();
                }
            }
            
            SaveAsFormat selectedFormat;

            // If no name is set yet, GetSaveFileName is asked for one. A false return from it,
            // including one that follows a save it ran itself, ends this call.
            if (XmlTreeName.Trim() == "" && !GetSaveFileName(out selectedFormat))
            {
                return;
            }

            if (XmlTreeName.Trim() != "")
            {
                // The tree is synchronized before the save reads Root.
                Synchronize(null);

                GlobalStatus.SavingTree = true;

                QSPR2Format Saver = new QSPR2Format();

                bool result;

                // The return value means the file was saved and drives the recent-file entry, the
                // icons, the format flag and TreeChanged. The separate out result decides whether
                // the tree is reloaded.
                if (Saver.SaveAsQSPR2Format(TreeDisplayName, Root, out result))
                {
                    QTM.WConfig.AddRecentFile(TreeDisplayName);

                    ApplyLeftIcons(TTDUltraRootNode);

                    GlobalStatus.RegistrationStatus.Reset();

                    isQSPR2Tree = true;
                    TreeChanged = false;

                    HiveTest.SetTreeName(TreeDisplayName);
                }

                // Cleared whether the save succeeded or not.
                GlobalStatus.SavingTree = false;

                if (result)
                {
                    // On result, the tree is reopened from the saved file under its display name.
                    XmlTreeName = TreeDisplayName;
                    OpenTree();
                }
            }
        }
        #endregion New File Open Save etc.
        #endregion PRIVATE METHODS
    }
}
