/*
 * Sets up the part of the test-tree plug-in that holds its constants, fields, linked-file event,
 * construction and disposal. The constants give file names, node category names and indexes into
 * three separate image lists used by the test tree, the attribute icons and the tool view. The
 * constructor builds the designer controls, prepares the tree and the two drag-drop helpers,
 * subscribes to security and target events, hides one toolbar tool, and last opens or creates the
 * named clipboard mutex. LinkFileFound keeps its handler list in one delegate field that is
 * updated with a compare-and-swap loop rather than a lock.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using RALNOZA;
using RALNOZA.QTMInterface;
using Infragistics.Win;
using System.Runtime.Serialization.Formatters.Binary;
using RALNOZA.QSPRTestCaseKernel;
using RALNOZA.QTMTargetHelper;

using RALNOZA.QTMSecurity;
using RALNOZA.QTMApplication.Common;
using RALNOZA.QTMApplication.Engines.TTD.File_Operations;
using RALNOZA.BackgroundJobProcessing;
using RALNOZA.QTMInterface.Common;
using RALNOZA.Utils.Helper;

namespace RALNOZA.QTMApplication
{
    [Serializable()]
    public partial class TTDUltraTreeView : TTDPlugIn
    {		
        #region "Declarations and Constructor"
		
        /// <summary>
        /// Extension of saved test tree files, including the leading dot.
        /// </summary>
        public const string TREE_FILE_EXTENSION = ".xtt";
        /// <summary>
        /// Base name for a temporary tree; the extension is not part of it.
        /// </summary>
        public const string TEMP_TREE_NAME = "qtmTemp";
		/// <summary>
		/// File names only, with no folder; the path they are joined to is chosen where they are
		/// used.
		/// </summary>
		public const string DOCKING_TTD_CONFIG_FNAME = "DockingTTD.config";
		public const string CUSTOM_DOCKING_TTD_CONFIG_FNAME = "CustomDockingTTD.config";

        /// <summary>
        /// A public, writable instance field rather than a constant, read from the per-user
        /// application data folder when each instance is created.
        /// </summary>
        public string TEMP_FOLDER = System.Windows.Forms.Application.UserAppDataPath;
        /// <summary>
        /// Both temporary paths sit in the same per-user folder as TEMP_FOLDER and are joined with
        /// a literal backslash, so they assume Windows path rules.
        /// </summary>
        private string CLIPBOARD_FILE = System.Windows.Forms.Application.UserAppDataPath + @"\tmp_qtmClipboard.xml";
        private string TEMP_TREE_FILE = System.Windows.Forms.Application.UserAppDataPath + @"\tmp_TreeTemp.xml";

        
		/// <summary>
		/// View name of Parameter
		/// </summary>
        private const string PARAMETER_VIEW_NAME = "Parameters";
        /// <summary>
        /// Width in pixels used for the parameter tab when no other width applies.
        /// </summary>
        private const int DEFAULT_PARAM_TAB_WIDTH = 100;
        
        /// <summary>
        /// Fixed text values that name node categories and registry entries; SCRIPT is a full
        /// dotted name, not a short label like the others.
        /// </summary>
        private const string CTSTEST = "CTSTest";
        private const string ROOT = "ROOT";
        private const string REGISTRY = "Registry";
        private const string FOLDER = "FOLDER";
        private const string SCRIPT = "RALNOZA.QTMApplication.Registry.QTMScripts";
        private const string UTIL = "Util";
        private const string THISPC = "This PC";
        /// <summary>
        /// A single dot, so any dotted names built with this separator cannot themselves contain
        /// dots without becoming ambiguous.
        /// </summary>
        private const string PATH_SEPARATOR = ".";
        private const string DEFAULT_FOLDERNAME = "Folder";

        /// <summary>
        /// Flag values for queuing, with 1 meaning enqueue and 0 meaning dequeue.
        /// </summary>
        private const int ENQUEUE_TEST = 1;
        private const int DEQUEUE_TEST = 0;

        /// <summary>
        /// Name of a named system mutex, so every instance and every process that opens this name
        /// shares one lock.
        /// </summary>
        private const string CLIPBOARD_MUTEX_NAME = "TestTreeClipboardMutexName";

        /// <summary>
        /// Each instance creates its own root test named "ROOT"; it is internal so other classes in
        /// the assembly can reach it.
        /// </summary>
        internal RootTest Root = new RootTest(ROOT);
        private TestTreeInfo TTInfo = new TestTreeInfo();

        //images list for test
        private const int FOLDER_FAILED_IMAGE = 0;
        /// <summary>
        /// Each value is a position in the test tree image list and must match the order of images
        /// in that list; the names are not in numeric order and 12 is not used here.
        /// </summary>
        private const int RUNNING_TEST_IMAGE = 1;
        private const int FOLDER_IMAGE = 2;
        private const int FOLDER_SELECTED_FAILED_IMAGE = 3;
        private const int PARAMETER_IMAGE = 4;
        private const int LOOP_SELECTED_PASSED_IMAGE = 5;
        private const int FOLDER_SELECTED_IMAGE = 6;
        private const int TEST_PASSED_IMAGE = 7;
        private const int TEST_FAILED_IMAGE = 8;
        private const int LOOP_SELECTED_FAILED_IMAGE = 9;
        private const int LOOP_PASSED_IMAGE = 10;
        private const int FOLDER_PASSED_IMAGE = 11;
        private const int FOLDER_SELECTED_PASSED_IMAGE = 13;
        private const int LOOP_FAILED_IMAGE = 14;
        private const int LOOP_IMAGE = 15;
        private const int TEST_IMAGE = 16;
        private const int ROOT_IMAGE = 17;
        private const int LOOP_SELECTED_IMAGE = 18;
        private const int TOOL_TEST_IMAGE = 19;
        private const int ROOT_PASSED_IMAGE = 20;
        private const int ROOT_FAILED_IMAGE = 21;
        private const int FOLDER_RUNNING_IMAGE = 22;
        private const int FOLDER_SELECTED_RUNNING_IMAGE = 23;
        private const int ROOT_RUNNING_IMAGE = 24;
        private const int SCRIPT_TEST_IMAGE = 25;
        private const int EXCEPTION_IMAGE = 26;
        private const int QUEUED_TEST = 27;
        private const int QUEUED_FOLDER = 28;
        private const int QUEUED_SELECTED_FOLDER = 29;
        private const int QUEUED_LOOP = 30;
        private const int QUEUED_LOOP_SELECTED = 31;
        private const int QUEUED_SCRIPT_TEST = 32;
        private const int QUEUED_ROOT = 33;
        private const int FOLDER_FAILED_LOCKED_IMAGE = 34;
        private const int FOLDER_LOCKED_IMAGE = 35;
        private const int FOLDER_PASSED_LOCKED_IMAGE = 36;
        private const int LINK_FOLDER_IMAGE = 37;
        private const int LINK_FOLDER_FAILED_IMAGE = 38;
        private const int LINK_FOLDER_PASSED_IMAGE = 39;
        private const int LOOP_FAILED_LOCKED_IMAGE = 40;
        private const int LOOP_LOCKED_IMAGE = 41;
        private const int LOOP_LOCKED_PASSED_IMAGE = 42;
        private const int LOOP_SELECTED_LOCKED_IMAGE = 43;
        private const int SCRIPT_LOCKED_IMAGE = 44;
        private const int FOLDER_SELECTED_LOCKED_IMAGE = 45;
        private const int TEST_FAILED_LOCKED_IMAGE = 46;
        private const int TEST_LOCKED_IMAGE = 47;
        private const int TEST_PASSED_LOCKED_IMAGE = 48;
        private const int LOOP_LOCKED_SELECTED_FAILED_IMAGE = 49;
        private const int LOOP_LOCKED_SELECTED_PASSED_IMAGE = 50;
        private const int FOLDER_SELECTED_LOCKED_FAILED = 51;
        private const int FOLDER_SELECTED_LOCKED_PASSED = 52;
        private const int FOLDER_LOCKED_QUEUE = 53;
        private const int LOOP_LOCKED_QUEUE = 54;
        private const int LOOP_SELECTED_LOCKED_QUEUE = 55;
        private const int SELECTED_FOLDER_LOCKED_QUEUE = 56;
        private const int TEST_LOCKED_QUEUE = 57;
        private const int LINK_FOLDER_QUEUE_IMAGE = 58;
        private const int LOOP_FOLDER_RUNNING_IMAGE = 59;
        private const int LOOP_SELECTED_RUNNING_IMAGE = 60;
        private const int TEST_SKIP_IMAGE = 61;
        private const int FOLDER_SKIP_IMAGE = 62;
        private const int FOLDER_SELECTED_SKIP_IMAGE = 63;
        private const int TEST_BOOKKEEP_FAIL_IMAGE = 64;
        private const int PAUSE = 65;
        private const int TEST_PASSED_FAILED_LOCKED_IMAGE = 66;
        private const int TEST_PASSED_FAILED_IMAGE = 67;
        /// <summary>
        /// These five test case indexes are public so other classes can pick the same icons from
        /// the same list.
        /// </summary>
        public const int TEST_CASE_IMAGE = 68;
        public const int TEST_CASE_FAILED = 69;
        public const int TEST_CASE_PASSED = 70;
        public const int TEST_CASE_RUNNING = 71;
        public const int TEST_CASE_QUEUED = 72;
        private const int TESTCASE_SKIPPED = 73;

        //images list for tool test execution
        private const int TOOL_TEST = 0;

        /// <summary>
        /// These indexes belong to the attribute image list, so values such as 1 or 2 overlap those
        /// above without conflict.
        /// </summary>
        private const int STOP_ON_ERROR = 1;
        private const int TREE_MUST_RUN_IMAGE = 2;
        private const int BRANCH_ON_ERROR_IMAGE = 3;
        private const int FOLDER_MUST_RUN_IMAGE = 4;
        private const int BREAK_CONDITION_IMAGE = 5;
        private const int REGISTRATION_IMAGE = 6;
        private const int PRE_CONDITION_IMAGE = 7;
        private const int POST_CONDITION_IMAGE = 8;
        private const int IGNORE_SESSION_IMAGE = 9;
        private const int SETUP_FOLDER = 10;
        private const int BOOKKEEPING_IMAGE = 11;
        private const int ENABLE_BREAK_POINT = 12;
        private const int DISABLE_BREAK_POINT = 13;

		/// <summary>
		/// Logging and comment indicators continue the attribute list numbering.
		/// </summary>
		private const int LOGGING_DISABLED = 14;
		private const int LOGGING_ENABLED = 15;
		private const int COMMENTS = 16;

        //root attributes
        private const int ROOT_PAUSE_ON_FAIL = 17;
        /// <summary>
        /// Root-only attributes use the last two attribute list slots, 17 and 18.
        /// </summary>
        private const int ROOT_STOP_ON_FIRST_FAIL = 18;

        //images for toolview
        private const int THISPC_IMAGE = 0;
        /// <summary>
        /// Tool view indexes point into a third image list; they are declared out of order, and 1
        /// and 2 are not assigned here.
        /// </summary>
        private const int LOADEDDLL_IMAGE = 10;
        private const int UNLOADED_IMAGE = 11;
        private const int TEST_REGISTRY_IMAGE = 3;
        private const int ROOT_REGISTRY_IMAGE = 4;
        private const int TOOL_IMAGE = 5;
        private const int TOOL_FOLDER_IMAGE = 6;
        private const int CONNECTED_TARGET_IMAGE = 7;
        private const int DISCONNECTED_TARGET_IMAGE = 8;
        private const int SCRIPT_TESTS_IMAGE = 9;
        private const int TEST_REGISTRY_IMAGE_UNLOADED = 12;
        private const int CLASS_IMAGE = 13;
        private const int NAMESPACE_IMAGE = 14;

        /// <summary>
        /// Backing delegate for LinkFileFound; the add and remove accessors below replace it
        /// atomically instead of changing it in place.
        /// </summary>
        private LinkedFileFoundEventHandler linkFileFoundHandlers;

        //reference for the test treeview
        public static UltraTreeNode TTDUltraRootNode;
        /// <summary>
        /// Both helpers are created in the constructor with this view, after InitTree has run.
        /// </summary>
        private TestCaseDragDrop _testCaseDragDrop;
        private TestPlanDragDrop _testPlanDragDrop;
        private UltraTreeNode RegistryUltraRootNode;
        // 
        // nodes for drag and drop
        //
        private UltraTreeNode tempDragNode;
        /// <summary>
        /// Nodes kept across a drag so that later drag events can refer to the node being moved.
        /// </summary>
        private UltraTreeNode tempDrag;
        //list of the copied nodes when cut
        private ArrayList CopiedNodes;
        /// <summary>
        /// Public so code outside this class can mark that a drag started in the registry tree.
        /// </summary>
        public bool bDragFromRegistry;

        /// <summary>
        /// Change flags; treeChangedDataCollection is kept separate from treeChanged.
        /// </summary>
        private bool treeChanged;
		private bool _paramIsEditable;
		private bool treeChangedDataCollection;
        private bool _bLoadingTree;

        protected OnNodeSelectedDelegate nodeSelectedDel;

        /// <summary>
        /// This will be used for security purposes when the user profile is changed
        /// </summary>
        private TestTreeSelectedNode currentTestTreeNodeStatus;
        /// <summary>
        /// This will be used for security purposes when the user profile is changed
        /// </summary>
        private RegistrySelectedNode currentRegistryNodeStatus;

        /// <summary>
        /// State flags and the current break point node used while importing trees and updating
        /// linked files.
        /// </summary>
        private bool importingTrees;
        private UltraTreeNode currBreakPointNode;
        private bool nestedLinkChange;
        private bool linksUpdated;
        /// <summary>
        /// Set only by CreateCopyMutex; it stays null if both opening and creating the mutex fail.
        /// </summary>
        private System.Threading.Mutex handleClipBoardMutex;
        private bool mutexWasCreated;
        private bool isQSPR2Tree;
        private bool checkedSavePath;

        /// <summary>
        /// Designer-managed container; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTreeRegistry;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTreeTTDView;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _TTDUltraTreeViewUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _TTDUltraTreeViewUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _TTDUltraTreeViewUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _TTDUltraTreeViewUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _TTDUltraTreeViewAutoHideControl;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TTDUltraTreeView_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TTDUltraTreeView_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TTDUltraTreeView_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TTDUltraTreeView_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ImageList imageListRegistryOffice2003Big;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private System.Windows.Forms.ImageList imageListAttribute;
        private TTDLoopView ttdLoopView1;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        private System.Windows.Forms.ImageList imageListOffice2003Big;
        private System.Windows.Forms.ImageList imageListRegistryOffice2003Small;
        private System.Windows.Forms.ImageList imageListOffice2003Small;
        private TTDPropView propView;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private TTDParamView ttdParamView1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private TTDNotes ttdNotes;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;

        /// <summary>
        /// Static, so one display name is shared by every instance of this view.
        /// </summary>
        private static string treeDisplayName;
        /// <summary>
        /// Counters kept alongside the test case plug-ins.
        /// </summary>
        private int _testCasePluginsWaiting;
        private int _testCasesUpdatedCount;
        private bool userPressedKey;

        /// <summary>
        /// Untyped collections; ParamPlugInsColl and TestCasesPluginsColl are internal, so other
        /// classes in the assembly can use them.
        /// </summary>
        private ArrayList dListGlobal = new ArrayList();
        internal Hashtable ParamPlugInsColl = new Hashtable();
        /// <summary>
        /// The parameter view is taken as the visible tab until something changes it.
        /// </summary>
        private string currentTabInView = PARAMETER_VIEW_NAME;
        internal Hashtable TestCasesPluginsColl = new Hashtable();

        #region Events of TTDUltraTreeView
        /// <summary>
        /// Event raised when a linked file is found
        /// </summary>
        public event LinkedFileFoundEventHandler LinkFileFound
        {
            // Lock-free add: take a snapshot of the field, combine it with the new handler, then
            // store the result only if the field still equals the snapshot.
            add
            {
                LinkedFileFoundEventHandler fileFoundEventHandler,
                                            beforeValue,
                                            afterValue;

                do // Implement a CompareExchange Loop using a LinkedFileFoundEventHandler for AddHandler
                {
                    beforeValue = this.linkFileFoundHandlers;
                    fileFoundEventHandler = (LinkedFileFoundEventHandler)Delegate.Combine(beforeValue, value);
                    // CompareExchange returns the value the field held before the call; if another
                    // thread changed the field in between, this differs from beforeValue and the
                    // loop retries with the new value. Example: threads A and B both read null; A
                    // stores handler a; B's exchange then returns a, not null, so B retries and
                    // stores a+b.
                    afterValue = System.Threading.Interlocked.CompareExchange(ref this.linkFileFoundHandlers, fileFoundEventHandler, beforeValue);
                } while((object)afterValue != (object)beforeValue);
            }

            // Same retry loop for removal; Delegate.Remove returns the list unchanged when the
            // handler is not in it, and null once the last handler is taken out.
            remove
            {
                LinkedFileFoundEventHandler fileFoundEventHandler,
                                             beforeValue,
                                             afterValue;

                do // Implement a CompareExchange Loop using a LinkedFileFoundEventHandler for RemoveHandler
                {
                    beforeValue = this.linkFileFoundHandlers;
                    fileFoundEventHandler = (LinkedFileFoundEventHandler)Delegate.Remove(beforeValue, value);
                    afterValue = System.Threading.Interlocked.CompareExchange(ref this.linkFileFoundHandlers, fileFoundEventHandler, beforeValue);
                } while((object)afterValue != (object)beforeValue);
            }
        }

        #region Properties Of Plugin View

        /// <summary>
        /// To get the UltraTree of registry
        /// </summary>
        public UltraTree RegistryTree 
        {
            get 
            {
                // Returns the control itself, so callers can change the registry tree directly.
                return ultraTreeRegistry;
            }
        }

        /// <summary>
        /// To get the UltraTree of Test Tree
        /// </summary>
        public UltraTree TestTree 
        {
            get 
            {
                return ultraTreeTTDView;
            }
        }

        /// <summary>
        /// To get the collection of test nodes
        /// </summary>
        public static  Hashtable TestNodesCollection
        {
            get
            {
                // Static, so every instance returns the same table.
                return TestNodesColl;
            }
        }
        /// <summary>
        /// Indicates whether a tree is being loaded
        /// </summary>
        private bool bLoadingTree 
        {
            get 
            {
                // Private wrapper over _bLoadingTree; the getter and setter add no logic.
                return _bLoadingTree;
            }
            set 
            {
                _bLoadingTree = value;
            }
        }

        /// <summary>
        /// Indicates whether the loaded tree is an XML tree
        /// </summary>
        public bool IsQSPR2Tree
        {
            get
            {
                // Read-only to callers; only code in this class can set isQSPR2Tree.
                return isQSPR2Tree;
            }
        }
        
        #endregion

        #endregion

        #endregion

        #region "Initialization"

        /// <summary>
        /// The whole body is wrapped so a failure at any step is traced and swallowed; the control
        /// is still built, but later steps such as event hooks or the clipboard mutex may be
        /// missing.
        /// </summary>
        public TTDUltraTreeView() 
		{
			TraceMessage.Write(ToString(), "Constructor", TraceMessageType.Trace);
			try 
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				//
				// Initialize tree
				//
				InitTree();

                // Created after InitTree, so the tree is set up before these helpers get a
                // reference to this view.
                _testCaseDragDrop = new TestCaseDragDrop(this);
                _testPlanDragDrop = new TestPlanDragDrop(this);


                // Disable sliding panel button
                DisableSlidingWindows();

				//
				// Hook into the QSecurity Changed Events
				//
				QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);

                // Handlers are attached once per instance here, and nothing shown detaches them in
                // Dispose.
                TargetHelper.TargetMessageReceived += new TargetMessageDelegate(TargetHelper_TargetMessageReceived);
                // The key must match a tool defined for the toolbars manager exactly; if this
                // throws, control jumps to the catch and CreateCopyMutex is skipped.
                ultraToolbarsManager1.Tools["Add Dot Net DLL(Exclusive)"].SharedProps.Visible = false;

                // Runs last, so the mutex exists only when every earlier step succeeded.
                CreateCopyMutex();
			}
			catch(Exception ex) 
			{
				TraceMessage.Write(ToString(), "Constructor " + ex.Message, TraceMessageType.Exception);
			}
        }

        /// <summary>
        /// Gets a handle to the shared clipboard mutex, first trying to open an existing one and
        /// creating it only when none exists yet.
        /// </summary>
        private void CreateCopyMutex()
        {
            try
            {
                bool createNew = false;
                try
                {
                    // OpenExisting throws WaitHandleCannotBeOpenedException when no mutex has this
                    // name; any other failure, such as denied access, reaches the outer catch and
                    // leaves the handle null.
                    handleClipBoardMutex = System.Threading.Mutex.OpenExisting(CLIPBOARD_MUTEX_NAME);
                    // On this path mutexWasCreated is set to true, even though the mutex was
                    // opened and not created by this call.
                    mutexWasCreated = true;
                }
                catch (System.Threading.WaitHandleCannotBeOpenedException)
                {
                    createNew = true;
                }

                if (createNew)
                {
                    // Created without initial ownership, so no thread holds it yet; the out value
                    // is false if another process created the same name between the two attempts.
                    handleClipBoardMutex = new System.Threading.Mutex(false, CLIPBOARD_MUTEX_NAME, out mutexWasCreated);
                }
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "CreateCopyMutex failed: " + ex.Message, TraceMessageType.Exception);
            }
        }

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization; the base call always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
		#endregion
    }
}
