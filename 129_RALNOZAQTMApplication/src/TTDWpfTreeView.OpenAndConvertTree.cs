/*
 * Loads a test tree file, which may be compressed, into this view and restores each node's display
 * state. OpenTree first resets to an empty tree with NewTree, then calls ConvertTree, which
 * decompresses the file and upgrades trees older than version 13 into a temporary file. OpenTree
 * then deserializes a SerializeComponents object and copies its root settings, registry, global
 * variables and configs into the scheduler and main window. LoadTrees rebuilds the bound
 * collections and editors. UpdateCurrLinkStatus and ResetTestTree then set icons, colours, locks
 * and read-only flags from each node's link state. The bLoadingTree flag makes the
 * tree-type-change handler ignore events during a load, and the same partial class also converts
 * test plans back into trees and handles registry container renames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using RALNOZA.ClientSideLib.EVNEZO;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using RALNOZA.ELNEVIK.DM.ApplicationsManager;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QSPR;
using RALNOZA.QSPR.Utils;
using RALNOZA.QSPR.WPFControls.WPFToolTipHolder;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QsprShared.Utilities;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Registry.Containers;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMInterface;
using RALNOZA.QTMSecurity;
using RALNOZA.QTMTargetHelper;
using RALNOZA.QTMApplication.Utilities;
using QsprMiscShared.Utilities;
using QSPRMainWindow = RALNOZA.QTMApplication.Views.QSPRMainWindow;
using RALNOZA.QSPR.Enums;
using RALNOZA.QsprTestObjects;
using RALNOZA.QsprTestObjects.Containers;
using Application = System.Windows.Forms.Application;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using TreeView = System.Windows.Controls.TreeView;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Interaction logic for TTDWpfTreeView.xaml
    /// </summary>
    public partial class TTDWpfTreeView
    {
        /// <summary>
        /// Walks the tree recursively and puts each node's icon, colour, failure flags, lock and
        /// read-only state back to their idle values. It returns false only when a folder is
        /// skipped in rerun mode. The recursive calls ignore that result, so a skipped folder does
        /// not stop its siblings from being reset. Any exception is caught and the method still
        /// returns true.
        /// </summary>
        internal bool ResetTestTree(BaseTest node)
        {
            TraceMessage.Write(ToString(), "ResetTestTree");
            try
            {
                // When the wsc font is not bold, the node's weight is set back to Normal;
                // otherwise the weight is left as it is.
                if (!wsc.Font.Bold)
                {
                    node.TestUserInterfaceProperties.FontWeight = FontWeights.Normal;
                }
                ApplyLeftIcons(node);
                // The root gets the root icon and black text, has its Failed and Exception flags
                // cleared, and then each of its children is reset.
                if (node is RootTest)
                {
                    var root = (RootTest)node;
                    root.ConfigureNodeImage(ROOT_IMAGE_URI, ROOT_IMAGE_URI);
                    root.TestUserInterfaceProperties.ForeColor = Colors.Black.ToString();
                    root.FolderProperties.Failed = false;
                    root.FolderProperties.Exception = false;
                    root.TestUserInterfaceProperties.ResetRunTimeAttributes(true);
                    foreach (var test in root.TestList)
                    {
                        ResetTestTree(test);
                    }
                }
                else if (node is FolderTest)
                {
                    // In rerun mode, a folder whose ShouldRerun is false is left untouched
                    // together with its whole subtree, including the security read-only step at
                    // the end.
                    if (_scheduler.IsInRerunMode && !node.ShouldRerun())
                        return false;

                    var folder = (FolderTest)node;
                    folder.TestUserInterfaceProperties.ForeColor = Colors.Black.ToString();

                    // There are three link cases. An active link node is locked and made
                    // read-only. An active link root is locked, but its read-only flag is not
                    // touched here. Any other folder is unlocked and turned orange by
                    // ChangeColorForUnlink if it is an inactive link.
                    if (folder.Properties.LinkNode && 
                        (folder.Properties.IsLinkActive == true))
                    {
                        folder.ConfigureNodeImage(FOLDER_IMAGE_URI, FOLDER_EXPANDED_IMAGE_URI);
                        folder.TestUserInterfaceProperties.IsLocked = true;
                        folder.SetReadOnly(true);
                    }
                    else if (folder.FolderProperties.LinkRoot &&
                             (folder.FolderProperties.IsLinkActive == true))
                    {
                        folder.ConfigureNodeImage(FOLDER_IMAGE_URI, FOLDER_EXPANDED_IMAGE_URI);
                        folder.TestUserInterfaceProperties.IsLocked = true;
                    }
                    else
                    {
                        folder.TestUserInterfaceProperties.IsLocked = false;
                        ChangeColorForUnlink(folder);

                        // Test case folders keep their own read-only flag and use the test case
                        // icon. Plain folders take the root's read-only state.
                        if (folder is TestCaseTest)
                        {
                            folder.ConfigureNodeImage(TESTCASE_IMAGE_URI, TESTCASE_IMAGE_URI);
                        }
                        else
                        {
                            folder.SetReadOnly(Root.TestUserInterfaceProperties.IsReadOnly);
                            folder.ConfigureNodeImage(FOLDER_IMAGE_URI, FOLDER_EXPANDED_IMAGE_URI);
                        }
                    }
                    folder.FolderProperties.Failed = false;
                    folder.FolderProperties.Exception = false;
                    folder.TestUserInterfaceProperties.ResetRunTimeAttributes(true);
                    // The test case status is refreshed after its flags were cleared, so the
                    // refresh sees the reset state.
                    if (node is TestCaseTest)
                    {
                        //refresh status
                        RefreshTestCaseNode((TestCaseTest)node);
                    }
                    foreach (var test in folder.TestList)
                    {
                        ResetTestTree(test);
                    }
                }
                else
                {
                    // Leaf tests get the plain test icon whichever link branch follows. Their
                    // colour is set to black here before ChangeColorForUnlink may change it to
                    // orange.
                    node.ConfigureNodeImage(TEST_IMAGE_URI, TEST_IMAGE_URI);
                    node.TestUserInterfaceProperties.ResetRunTimeAttributes(true);
                    node.TestUserInterfaceProperties.ForeColor = Colors.Black.ToString();

                    // An active linked test is locked. Any other test is unlocked, coloured by
                    // link state and takes the root's read-only flag.
                    if (node.Properties.LinkNode && 
                        (node.Properties.IsLinkActive == true))
                    {
                        node.ConfigureNodeImage(TEST_IMAGE_URI, TEST_IMAGE_URI);
                        node.TestUserInterfaceProperties.IsLocked = true;
                    }
                    else
                    {
                        node.ConfigureNodeImage(TEST_IMAGE_URI, TEST_IMAGE_URI);
                        node.TestUserInterfaceProperties.IsLocked = false;
                        ChangeColorForUnlink(node);
                        node.TestUserInterfaceProperties.IsReadOnly = Root.TestUserInterfaceProperties.IsReadOnly;
                    }
                    node.TestUserInterfaceProperties.ResetRunTimeAttributes(true);
                }
                // This is ORed in after every branch, so security can make a node read-only but
                // never clears a read-only flag set above. For example, a non-technician user
                // always ends up with read-only nodes.
                node.TestUserInterfaceProperties.IsReadOnly |= QSecurity.LockedQGroup || !QSecurity.IsTechnician;
            }
            catch{}
            return true;
        }

        /// <summary>
        /// Colours a node dark orange when its link is not active and otherwise leaves the colour
        /// unchanged. IsLinkActive is three-valued: a folder link root turns orange only for an
        /// explicit false. A link node turns orange for false or null, since null != true holds. A
        /// link root with a null flag and no LinkNode keeps its colour.
        /// </summary>
        private static void ChangeColorForUnlink(BaseTest test)
        {
            if (test is FolderTest && 
                ((FolderTest)test).FolderProperties.LinkRoot &&
                (((FolderTest)test).Properties.IsLinkActive == false))
            {
                test.TestUserInterfaceProperties.ForeColor = Colors.DarkOrange.ToString();
            }
            else if (test.Properties.LinkNode &&
                     (test.Properties.IsLinkActive != true))
            {
                test.TestUserInterfaceProperties.ForeColor = Colors.DarkOrange.ToString();
            }
        }

        /// <summary>
        /// Opens test tree
        /// </summary>
        /// <returns>false on failure</returns>
        private bool OpenTree()
        {
            // The full path is stored in a local before NewTree reinitialises the tree, and it is
            // written back afterwards so the new tree carries the file name as both XmlTreeName
            // and TreeDisplayName.
            XmlTreeName = Path.GetFullPath(XmlTreeName);
            string treeDisplayName = XmlTreeName;
            NewTree();
            XmlTreeName = TreeDisplayName = treeDisplayName;
            TraceMessage.Write(ToString(), "Open Tree " + XmlTreeName);
            bool            retVal = true;
            FileStream      fs = null;
            try
            {
                // Save is shown only while the current QGroup is not locked. LockedQGroup is
                // recomputed from the loaded tree further down.
                QSPRMainWindow.UltraToolbarsManager.SetVisible("Save", !QSecurity.LockedQGroup);
                QSPRMainWindow.UltraToolbarsManager.SetVisible("SaveAs", true);
                double oldTreeVersion;
                string outputFile;
                //Convert to new version before opening
                if (!ConvertTree(XmlTreeName, out oldTreeVersion, out outputFile, out isQSPR2Tree))
                {
                    TraceMessage.Write(ToString(), "ConvertTree() failed", TraceMessageType.Error);
                    return false;
                }

                //converted into temp file, change the name
                XmlTreeName = outputFile;
                // Two cases follow from ConvertTree. A compressed tree at version 13 or newer
                // still has its compressed name, so the decompressed temp file that ConvertTree
                // wrote is read instead. A compressed tree older than 13 was converted into a temp
                // file with TREE_FILE_EXTENSION, which this branch does not match, so that file is
                // read directly.
                string fileName = XmlTreeName;
                if (XmlTreeName.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
                {
                    fileName = GetDecompressedFileName(XmlTreeName);
                }

                // One XmlSerializer call restores the whole SerializeComponents object: root test,
                // registry, tree info, global variables, plug-in config, data logging config and
                // debug config.
                var xs = new XmlSerializer(typeof(SerializeComponents));
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                if (fs != null)
                {
                    // The old debug config is cleared before deserializing and replaced by the
                    // tree's own config further down.
                    QSPRMainWindow.DebugConfig.Clear();
                    TraceMessage.Write(ToString(), "OpenTree(), Deserializing tree: " + XmlTreeName);
                    var serializeComponents = (SerializeComponents)xs.Deserialize(fs);
                    Root = serializeComponents.theRootTest;

                    //Override values from tree
                    _scheduler.GlobalStatus.PauseOnTestFailure = Root.RootProperties.PauseOnTestFailure;
                    _scheduler.GlobalStatus.StopOnFirstTestFailure = Root.RootProperties.StopOnFirstTestFailure;
                    // The tree's config file name and string ID are published as scheduler global
                    // variables so that tests can read them.
                    _scheduler.Env.GlobalVariable.SetGlobalVariable("TesterConfigFile",Root.RootProperties.ConfigFileName);
                    _scheduler.Env.GlobalVariable.SetGlobalVariable("TreeStringID", Root.RootProperties.TreeStringID);
                    // Every node's Parent is set from the TestList of the folder that holds it, so
                    // code that walks upwards works on the freshly deserialized tree.
                    InitializeParent(Root);
                    QTMRegistry registry = serializeComponents.theRegistry;
                    // The deserialized registry needs the scheduler reference and its hashtable
                    // built before it becomes RegistryRoot.
                    registry.scheduler = _scheduler;
                    registry.CreateHastable();
                    TTInfo = serializeComponents.theTestTreeInfo;
                    RegistryRoot = registry;
                    QSecurity.LockedQGroup = GetLockedQGroup(serializeComponents.theRootTest.RootProperties.EditQGroups);

                    //Clear out missing G.V. 
                    foreach (GlobalVariable gv in serializeComponents.theTestTreeInfo.QGlobalVariables.QGlobalVariable)
                    {
                        // Global variables recorded in the tree but unknown to QTMGlobalVariable
                        // are set to an empty string rather than left absent.
                        if (!QTMGlobalVariable.Contains(gv.Name))
                        {
                            TraceMessage.Write(ToString(), "OpenTree(), Clearing Gv from tree: name=" + gv.Name);
                            QTMGlobalVariable.SetGlobalVariable(gv.Name, "");
                        }
                    }
                    QSPRMainWindow.CurrentTreeName = XmlTreeName;
                    QSPRMainWindow.AllPlugInConfig = serializeComponents.thePlugInConfig;

                    _scheduler.QTMData.WConfig.CopyDataLoggingConfig(serializeComponents.WConfig);
                    QSPRMainWindow.DebugConfig = serializeComponents.DebugConfig;
                }
                fs.Close();
                // This flag stays set while the view is rebuilt, so
                // RootProperties_OnTreeTypeChanged ignores tree-type changes raised by loading.
                bLoadingTree = true;
                LoadTrees();

                // Link status must be computed before ResetTestTree runs, because ResetTestTree
                // picks locks, icons and colours from LinkRoot, LinkNode and IsLinkActive.
                GlobalStatus.RegistrationStatus.Reset();
                UpdateCurrLinkStatus();
                UpdateLinkedTrees(null, false, true);

                // TreeChanged is captured before the reset, synchronization and expand steps, and
                // it is restored afterwards. This way those steps leave the dirty flag where it
                // was before them.
                bool treeChange = TreeChanged;
                ResetTestTree(Root);
                CopiedNodes = null;
                HandleSynchronization(oldTreeVersion, treeChange, null);
                // Only for a pre-13 tree whose version equals TreeConverter.QSPR_TREE_VERSION, the
                // root takes its name, notes and description from its first child. With no
                // children, the index throws and the catch below reports the error and resets to a
                // new tree.
                if (oldTreeVersion < 13 &&
                    TreeConverter.QSPR_TREE_VERSION == oldTreeVersion)
                {
                    Root.Properties.TestName = Root.TestList[0].Properties.TestName;
                    Root.Properties.Notes = Root.TestList[0].Properties.Notes;
                    Root.Properties.Description = Root.TestList[0].Properties.Description;
                }

                _scheduler.KernelMgr.SetTreeName(TreeDisplayName);
                // The access-level handler is called directly with the current level so that the
                // loaded tree gets the same enabling and locking as after a real level change.
                QSecurity_UserAccessLevelChanged(this, new UserAccessLevelChangedEventArgs(QSecurity.UserAccessLevel));

                bLoadingTree = true;
                CollapseExpandAll(true); 
                TreeChanged = treeChange;
                // A tree flagged by ConvertTree as a QSPR2 tree is always reported as unchanged
                // after loading, whatever TreeChanged held before.
                if (isQSPR2Tree)
                {
                    TreeChanged = false;
                }
                ttdParameterView.ClearParameterDescriptionBox();

                //remove temp file
                if (XmlTreeName.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
                {
                    var decompressedFileName = GetDecompressedFileName(XmlTreeName);
                    File.Delete(decompressedFileName);
                }
                bLoadingTree = false;
            }
            catch (Exception ex)
            {
                // On any failure the user sees the message and inner exception, the full stack is
                // traced, the method returns false, and the view is reset to an empty tree.
                AppMessageDialog.Show(ex.Message + ";\n " + ex.InnerException, "Error Opening Test Tree", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand, DialogResult.OK, MessageDialogType.OwnerWindow);
                TraceMessage.Write(ToString(), "Open Tree " + XmlTreeName + " " + ex.Message + ";\n " + ex.InnerException + ";\n" + ex.StackTrace, TraceMessageType.Exception);
                retVal = false;
                NewTree();
            }
            finally
            {
                if (null != fs)
                {
                    fs.Close();
                }
            }
            TraceMessage.Write(ToString(), "OpenTree, returning " + retVal);
            return retVal;
        }

        /// <summary>
        /// Sets the current link status on every linked folder under Root, then clears LinkNode on
        /// each of them. A folder that has a LinkLocation but is neither a link root nor marked is
        /// promoted to a link root as inactive. For example, LinkRoot false, IsLinkActive null and
        /// LinkLocation set lead to LinkRoot = true and MarkCurrLinkStatus(test, true, false). Link
        /// roots with a null or true flag are marked active, and roots with a false flag are marked
        /// inactive. Any other combination is only traced as an error.
        /// </summary>
        private void UpdateCurrLinkStatus()
        {
            TraceMessage.Write(ToString(), "UpdateCurrLinkStatus()");
            var allLocFolder = new ArrayList();
            Root.FindAllLinkedFolders(Root, ref allLocFolder);
            if (allLocFolder.Count > 0)
            {
                foreach (FolderTest test in allLocFolder)
                {
                    if (test.FolderProperties.LinkRoot &&
                        test.Properties.IsLinkActive == null)
                    {
                        MarkCurrLinkStatus(test, true, true);
                    }
                    else if (!test.FolderProperties.LinkRoot && 
                             test.Properties.IsLinkActive == null &&
                             !string.IsNullOrEmpty(test.FolderProperties.LinkLocation))
                    {
                        test.FolderProperties.LinkRoot = true;
                        MarkCurrLinkStatus(test, true, false);
                    }
                    else if(test.FolderProperties.LinkRoot && 
                            test.Properties.IsLinkActive == true)
                    {
                        MarkCurrLinkStatus(test, true, true);
                    }
                    else if (test.FolderProperties.LinkRoot &&
                             test.Properties.IsLinkActive == false)
                    {
                        MarkCurrLinkStatus(test, true, false);
                    }
                    else
                    {
                        TraceMessage.Write(ToString(), "FindAllLinkedFolders returns incorrect link roots", TraceMessageType.Error);
                    }
                    test.Properties.LinkNode = false;
                }
            }
        }

        /// <summary>
        /// Depth first: each child's Parent is set before its own children are visited.
        /// </summary>
        private void InitializeParent(FolderTest folderTest)
        {
            foreach (BaseTest test in folderTest.TestList)
            {
                test.Parent = folderTest;
                if(test is FolderTest)
                    InitializeParent((FolderTest)test);
            }
        }

        /// <summary>
        /// Resets the view to an empty tree and an empty registry. Called off the UI thread, it
        /// forwards itself through Invoke and returns true no matter what the forwarded call
        /// returns. On the UI thread it returns false only when an exception was caught and traced.
        /// </summary>
        private bool NewTree()
        {
            if(this.InvokeRequired())
            {
                this.Invoke((System.Action) (() => NewTree()));
                return true;
            }
            TraceMessage.Write(ToString(), "New Tree");
            try
            {
                QSecurity_UserAccessLevelChanged(this, new UserAccessLevelChangedEventArgs(QSecurity.UserAccessLevel));
                isQSPR2Tree = false;
                InitTestTree();

                // The registry is emptied and then rebuilt as a single root entry, so the registry
                // browser shows only the empty RegistryRoot.
                RegistryRoot.ClearTargets();
                Registries.Clear();
                Registries.Add(RegistryRoot);
                ConstructRegistryTree(RegistryRoot);

                RegistryTreeBrowser.Expand(RegistryRoot);
                RegistryRoot.IsSelected = true;

                GlobalStatus.RegistrationStatus.Reset();
                // A new tree has no edit groups, so the QGroup lock is lifted and the property
                // view controls are enabled.
                QSecurity.LockedQGroup = false;
                ttdPropView.EnableControls(true);

                ttdParameterView.ClearParameterDescriptionBox();
                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "New Tree " + ex.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Maps a compressed tree path to its temporary decompressed name. The directory and
        /// extension are dropped, the base name gets TREE_FILE_EXTENSION, and the result is
        /// prefixed with TEMP_DECOMPRESS_TREE_FILE_TEMPLATE_NAME. For example, two compressed files
        /// called a in different folders both map to the prefix followed by a and
        /// TREE_FILE_EXTENSION.
        /// </summary>
        public static string GetDecompressedFileName(string compressedFileName)
        {
            string destinationFileName = Path.GetFileNameWithoutExtension(compressedFileName) + TREE_FILE_EXTENSION;
            return TEMP_DECOMPRESS_TREE_FILE_TEMPLATE_NAME + destinationFileName;
        }

        /// <summary>
        /// Prepares a tree file for deserialization and reports its original version. The out
        /// values start as version 1, the unchanged name and false, so they keep these defaults on
        /// early failures. A compressed file is first decompressed to a temp file. Versions below
        /// 13 are converted into a new temp file whose name is returned. Version 13 is used as is.
        /// Newer versions produce a warning and still return true.
        /// </summary>
        private bool ConvertTree(string treeName, out double oldTreeVersion, out string newTreeName, out bool isQSPR2Tree)
        {
            TraceMessage.Write(ToString(), "ConvertTree " + treeName);
            oldTreeVersion = 1;
            newTreeName = treeName;
            isQSPR2Tree = false;
            try
            {
                if (treeName.ToLower().EndsWith(COMPRESSED_TREE_FILE_EXTENSION))
                {
                    var decompressedFileName = GetDecompressedFileName(treeName);
                    FileCompressionUtility.DecompressFile(treeName, decompressedFileName);
                    treeName = decompressedFileName;
                }
                string inputFile = PathUtils.ConvertToAbsolute(TreeName, treeName);
                var treeConverter = new TreeConverter(inputFile);
                double version = treeConverter.GetTreeVersion();
                oldTreeVersion = version;
                if (version < 13)
                {
                    // The XTT check runs on the possibly decompressed name and ignores case, so it
                    // matches only files whose name after decompression ends in XTT.
                    if (version == TreeConverter.QSPR_TREE_VERSION && treeName.ToUpper().EndsWith("XTT"))
                    {
                        isQSPR2Tree = true;
                    }

                    // The temp name contains the process id, so separate instances write separate
                    // files while repeated conversions in one process overwrite the same file.
                    newTreeName = TEMP_FOLDER + @"\qtmTemp_" + Process.GetCurrentProcess().Id +
                                  TREE_FILE_EXTENSION;
                    treeConverter.OutputFile = newTreeName;
                    TraceMessage.Write(ToString(), "ConvertTree(), newTreeName: " + newTreeName);
                    // A false return from Convert only traces an error. A missing output file also
                    // shows a dialog asking for reinstallation, and both cases return false.
                    if (!treeConverter.Convert())
                    {
                        TraceMessage.Write(ToString(), "TreeConverter.Convert() failed", TraceMessageType.Error);
                        return false;
                    }
                    // quick sanity check
                    if (!File.Exists(treeConverter.OutputFile))
                    {
                        AppMessageDialog.Show("Failed to convert the tree, please re-install QSPR v" + Application.ProductVersion, DialogResult.OK, MessageDialogType.OwnerWindow);
                        return false;
                    }
                }
                else if (version > 13)
                {
                    AppMessageDialog.Show(
                        "This is a newer version of the tree. You may lose information, or have problems opening the tree.",
                        DialogResult.OK, MessageDialogType.MainWindow);
                }
            }
            catch (Exception ex)
            {
                // Any exception returns false. oldTreeVersion may already hold the read version by
                // then.
                TraceMessage.Write(ToString(), "ConvertTree failed, " + ex.Message, TraceMessageType.Exception);
                return false;
            }
            return true;
        }

        private void RegisterTreeTypeChangedEvent()
        {
            // The handler is attached to the current Root only. A Root replaced later needs this
            // call again, as the convert path of the handler shows.
            if (null != Root)
            {
                Root.RootProperties.OnTreeTypeChanged += RootProperties_OnTreeTypeChanged;
            }
        }

        /// <summary>
        /// Guards tree-type changes on the root properties and does nothing while bLoadingTree is
        /// set. Changing any tree into a test plan is always cancelled with a hint. Changing a test
        /// plan into another type needs Yes in a confirmation dialog; any other answer cancels it.
        /// </summary>
        private void RootProperties_OnTreeTypeChanged(object sender, RootTestProperties.TreeTypeChangedEventArgs e)
        {
            if (bLoadingTree)
                return;
            
            if (e.NewTreeType == TreeTypes.TestPlan)
            {
                AppMessageDialog.Show("To change a tree to a testplan, drop it in the testplan plugin.", DialogResult.OK, MessageDialogType.MainWindow);
                e.Cancel = true;
            }
            else if (e.NewTreeType != TreeTypes.TestPlan && e.OldTreeType == TreeTypes.TestPlan)
            {
                if (AppMessageDialog.Show("The database will not be affected and a local copy will be created.\nYou can save the local copy to a file for later use.", @"Are you sure you want to convert this plan to a gonogo tree?", System.Windows.Forms.MessageBoxButtons.YesNo, DialogResult.No, MessageDialogType.MainWindow) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                    // On Yes, the file names are cleared and the handler is detached from the old
                    // root before the conversion replaces Root.
                    XmlTreeName = string.Empty;
                    TreeDisplayName = string.Empty;
                    Root.RootProperties.OnTreeTypeChanged -= RootProperties_OnTreeTypeChanged;
                    var converter = new TestPlanToTreeConverter();
                    Root = converter.Convert(Root);
                    // ItemsSource is set to null first so that the tree view rebinds to Tests and
                    // shows the new root.
                    testTreeView.ItemsSource = null;
                    testTreeView.ItemsSource = Tests;
                    //move to convertedplan
                    const string newFileName = @"c:\talvavan\qspr\testplans\convertedplan.xtt";
                    // The converted tree is saved to a fixed path and then reopened through
                    // OpenTree, so it goes through the normal conversion and load steps. After
                    // that the handler is attached to the new Root.
                    SaveAsFile(newFileName, true);
                    OpenTree();
                    RegisterTreeTypeChangedEvent();
                }
            }
        }

        /// <summary>
        /// Decides whether the tree is locked for the current user. An empty group list means
        /// unlocked. Otherwise the tree is unlocked as soon as any of its groups is found by
        /// default equality in QSecurity.GetAllGroups, and locked when none is found. For example,
        /// tree groups {A, B} against user groups {B} give false. Any exception gives true, so
        /// errors lean towards locked.
        /// </summary>
        private bool GetLockedQGroup(QGroupsCollection qGroupsCollection)
        {
            try
            {
                if (qGroupsCollection.Count == 0)
                {
                    return false;
                }
                BindingList<string> qGroups = QSecurity.GetAllGroups();
                foreach (object qGroup in qGroupsCollection)
                {
                    if (((IEnumerable<object>)qGroups).Contains(qGroup))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Rebinds the view to the current Root and RegistryRoot on the UI thread. It creates new
        /// selection and editor objects on every call and attaches their handlers to the new
        /// instances. Errors are only traced.
        /// </summary>
        public void LoadTrees()
        {
            if(this.InvokeRequired())
            {
                this.Invoke((System.Action)(() => LoadTrees()));
                return;
            }
            TraceMessage.Write(ToString(), "LoadTrees");
            try
            {
                // Tests is the ItemsSource of the test tree view and holds only Root.
                Tests.Clear();
                Tests.Add(Root);
                this.TestTreeSelectionManager = new TestTreeSelectionManager(Root, testTreeView);
                this.TestTreeSelectionManager.FirstSelectedTestChanged += TestTreeSelectionManager_FirstSelectedTestChanged;
                this.TestTreeEditor = new TestTreeEditor(testTreeView);
                this.TestTreeEditor.AfterTestNameEdit += TestTreeEditor_AfterTestNameEdit;
                this.TestTreeEditor.BeforeTestNameEdit += TestTreeEditor_BeforeTestNameEdit;
                this.TestTreeEditor.AfterTestCut += TestTreeEditor_AfterTestCut;
                this.TestTreeEditor.BeforeTestCut += TestTreeEditor_BeforeTestCut;
                this.TestTreeEditor.BeforeTestCopy += TestTreeEditor_BeforeTestCopy;
                this.TestTreeEditor.AfterTestCopy += TestTreeEditor_AfterTestCopy;
                // Select Root, without updating the property view while creating the tree
                ConstructTTDTree(Root);
                this.TestTreeSelectionManager.SelectTest(Root, false);
                ttdPropView.CurrentNode = Root;

                // The parameter view is cleared because no test's parameters belong to the newly
                // selected root state yet.
                ttdParameterView.Parameters = null;
                Registries.Clear();
                ConstructRegistryTree(RegistryRoot);
                Registries.Add(RegistryRoot);
                RegistryTreeBrowser.Expand(RegistryRoot);

                // The registry editor is created after the registry tree is built and is bound to
                // treeRegistry.
                this.RegistryTreeEditor = new RegistryTreeEditor(treeRegistry);
                this.RegistryTreeEditor.AfterContainerNameEdit += RegistryTreeEditor_AfterContainerNameEdit;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "LoadTrees " + ex.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Handles a rename of a registry container. Every rejected or failed rename puts
        /// container.Name back to the old name, and only a completed rename sets TreeChanged. Names
        /// that differ only in case count as unchanged.
        /// </summary>
        private void RegistryTreeEditor_AfterContainerNameEdit(object sender, RegistryContainerNodeNameChangeEventArgs e)
        {
            QTMTestContainer container = e.Container;
            if (String.Equals(e.NewName, e.OldName, StringComparison.CurrentCultureIgnoreCase))
                return; //nothing changed

            // A LocalFile container may only be renamed to a path that exists. Other target types
            // skip this check.
            if (!File.Exists(e.NewName) && container.TargetType == QTMTargetType.LocalFile)
            {
                AppMessageDialog.Show(e.NewName + " not found.", " QSPR - Message Center", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.RegistryBrowser);
                container.Name = e.OldName;
                return;
            }

            try
            {
                var newFile = new FileInfo(e.NewName);
                var oldFile = new FileInfo(e.OldName);

                QTMTarget qtmTarget = RegistryRoot.GetTarget(container.TargetName);
                // The warning and the duplicate check run only when the file name part changes.
                // For example, moving x.dll from one folder to another with the same name renames
                // without asking.
                if (newFile.Name != oldFile.Name)
                {
                    DialogResult result = AppMessageDialog.Show("Renaming may create broken test links.\nDo you want to continue?",
                        "QSPR - Message Center",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        DialogResult.No,
                        MessageDialogType.Registry);
                    if (result == DialogResult.No)
                    {
                        container.Name = e.OldName;
                        return;
                    }

                    string alreadyFile;
                    if (TestContainerExists(qtmTarget, e.NewName, out alreadyFile))
                    {
                        string stringType = QTMTestContainer.GetContainerStringName(container.ContainerType);
                        AppMessageDialog.Show(stringType + " already present.", "QSPR - Message Center",
                            System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK,
                            MessageDialogType.MainWindow);
                        container.Name = e.OldName;
                        return;
                    }
                }

                // After the target renames the container, the lookup entry is moved. The old key
                // is target name plus old name, and the new key is rebuilt from the container
                // returned for the new name. The test nodes are then re-added and the registry is
                // flagged as changed.
                qtmTarget.RenameContainer(e.OldName, e.NewName);

                RegistryNodesColl.Remove(qtmTarget.Name + e.OldName);
                container = qtmTarget.GetContainer(e.NewName);
                container.Key = container.TargetName + container.Name;
                RegistryNodesColl[container.Key] = container;
                AddTestNodesToRegistryTree(container);
                GlobalStatus.RegistrationStatus.RegistryChanged = true;
            }
            catch
            {
                container.Name = e.OldName;
                return;
            }
            TreeChanged = true;
        }
    }
}
