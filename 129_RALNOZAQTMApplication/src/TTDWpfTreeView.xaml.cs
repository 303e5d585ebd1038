/*
 * A WPF user control that shows a test tree and a registry (library) tree, and keeps most of their
 * state in one Scheduler instance. That state includes the root folder, the registry, the global
 * status and the tester configuration list, and this class exposes it through properties. The
 * constructor makes the control its own DataContext, builds the node collections before calling
 * InitTree, wires the context-menu key command, drag-drop helpers, security and target events, and
 * hooks the registration-status callback. Setting TreeChanged refreshes the window caption and,
 * for test plans, marks the plan dirty. RegistrationRequired turns the registration-status flags
 * into one yes/no answer.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Security.Cryptography;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using WF = System.Windows.Forms;
using WFI = System.Windows.Forms.Integration;
using SD = System.Drawing;
using RALNOZA.QTMInterface;
using RALNOZA.QsprTestObjects;
using RALNOZA.QsprTestObjects.Registry;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.Script;
using RALNOZA.QsprTestObjects.Tests.TestCase;
using RALNOZA.QsprTestObjects.Tests.QTMTool;
using RALNOZA.QsprTestObjects.Tests.Parameter;
using RALNOZA.QsprTestObjects.Tests.FolderToolSetup;
using RALNOZA.QsprTestObjects.Tests.FolderToolCleanup;
using RALNOZA.QsprTestObjects.Tests.DB;
using RALNOZA.QsprShared.ModificationClasses;
using RALNOZA.QsprShared.GlobalData;
using RALNOZA.QTMApplication.TestTreeDataCollection;
using RALNOZA.QsprShared.Config;
using RALNOZA.QsprShared;

namespace RALNOZA.QTMApplication
{
    using RALNOZA.QTMTargetHelper;
    using DataStructures = RALNOZA.ELNEVIK.DM.DataStructures;
    using static RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;
    using RALNOZA.QSPR.Utils;


    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
	{
		public const string COMPRESSED_TREE_FILE_EXTENSION = ".cxtt";
		public const string TREE_FILE_EXTENSION = ".xtt";
		public const string TEMP_TREE_NAME = "qtmTemp";
		/// <summary>
		/// Standard file-dialog filter pairs of "description|pattern": the first entry accepts both
		/// the compressed and plain tree extensions, the second shows every file.
		/// </summary>
		public const string TEST_TREE_DIALOG_FILTER = "QSPR test tree files (*.cxtt, *.xtt)|*.cxtt;*.xtt|All files (*.*)|*.*";
		/// <summary>
		/// Passes straight through to the scheduler's QTMData, so the setter replaces the
		/// scheduler's list rather than a copy held here.
		/// </summary>
		public System.Collections.ArrayList TesterConfigurationList
		{
			get { return _scheduler.QTMData.TesterConfigurationList; }
			set { _scheduler.QTMData.TesterConfigurationList = value; }
		}

		/// <summary>
		/// Created by the field initializer, so it exists before the constructor body runs; Root,
		/// GlobalStatus, RegistryRoot and TesterConfigurationList all read through it.
		/// </summary>
		internal QsprTestObjects.Scheduler _scheduler = new QsprTestObjects.Scheduler();

		private const string PARAMETER_VIEW_NAME = "Parameters";
		System.Collections.ArrayList dListGlobal = new System.Collections.ArrayList();

        private QsprTestObjects.Tests.Base.TestTreeInfo TTInfo = new TestTreeInfo();
        public const string DOCKING_TTD_CONFIG_FNAME = "DockingTTD.config";
		public const string CUSTOM_DOCKING_TTD_CONFIG_FNAME = "CustomDockingTTD.config";

		private const string CTSTEST = "CTSTest";
		private const string ROOT = "ROOT";
		private const string REGISTRY = "Registry";
		private const string FOLDER = "FOLDER";
		private const string SCRIPT = "RALNOZA.QTMApplication.QTMScripts";
		private const string UTIL = "Util";
		private const string THISPC = "This PC";

		private const string PATH_SEPARATOR = @".";

		private const string DEFAULT_FOLDERNAME = @"Folder";

		private const int ENQUEUE_TEST = 1;
		private const int DEQUEUE_TEST = 0;

		/// <summary>
		/// Built from Windows Forms Application.UserAppDataPath, the per-user application data
		/// folder, joined with a literal backslash.
		/// </summary>
		private string CLIPBOARD_FILE = System.Windows.Forms.Application.UserAppDataPath + "\\tmp_qtmClipboard.xml";
		public string TEMP_FOLDER = System.Windows.Forms.Application.UserAppDataPath;

		private string TEMP_TREE_FILE = System.Windows.Forms.Application.UserAppDataPath + "\\tmp_TreeTemp.xml";

		private const string CLIPBOARD_MUTEX_NAME = @"TestTreeClipboardMutexName";

		#region Image URI

		/// <summary>
		/// WPF pack-style resource paths of the form "/assembly;component/path", resolved against
		/// resources compiled into that assembly.
		/// </summary>
		private const string ROOT_IMAGE_URI = "/QSPR;component/Icons/Root.png";
		private const string FOLDER_IMAGE_URI = "/QSPR;component/Icons/folder-closed.png";
		private const string FOLDER_EXPANDED_IMAGE_URI = "/QSPR;component/Icons/folder-open.png";
        internal const string TESTCASE_IMAGE_URI = "/QSPR;component/Icons/TestTreeTestCase.png";
		private const string TEST_IMAGE_URI = "/QSPR;component/Icons/TestTreeTest.png";
		private const string TEST_EXCEPTION_IMAGE_URI = "/QSPR;component/Icons/abort.png";
		private const string QUEUED_IMAGE_URI = "/QSPR;component/Icons/queue.png";
		private const string RUNNING_IMAGE_URI = "/QSPR;component/Icons/running.png";
		private const string PASSED_IMAGE_URI = "/QSPR;component/Icons/passed.png";
		private const string PASSFAILED_IMAGE_URI = "/QSPR;component/Icons/pass-fail.png";
		private const string FAILED_IMAGE_URI = "/QSPR;component/Icons/failed.png";
		private const string BOOKKEEPFAIL_IMAGE_URI = "/QSPR;component/Icons/bookkeepfail.png";
		private const string SKIPPED_IMAGE_URI = "/QSPR;component/Icons/skip.png";
		private const string LOOP_IMAGE_URI = "/QSPR;component/Icons/loop.png";
		private const string COMMENTS_IMAGE_URI = "/QSPR;component/Icons/Comments.png";
		private const string ENABLE_BREAK_POINT_IMAGE_URI = "/QSPR;component/Icons/breakPoint.png";
		private const string DISABLE_BREAK_POINT_IMAGE_URI = "/QSPR;component/Icons/DisableBreakPoint.png";
		private const string LOGGING_DISABLED_IMAGE_URI = "/QSPR;component/Icons/TestTreeLoggingDisabled.png";
		private const string LOGGING_ENABLED_IMAGE_URI = "/QSPR;component/Icons/TestTreeLoggingEnabled.png";
		private const string TOOL_TEST_IMAGE_URI = "/QSPR;component/Icons/TestTreeToolTest.png";
		private const string SETUP_FOLDER_IMAGE_URI = "/QSPR;component/Icons/SetupFolder.png";
		private const string CLEANUP_FOLDER_IMAGE_URI = "/QSPR;component/Icons/CleanupFolder.png";
		private const string IGNORE_SESSION_IMAGE_URI = "/QSPR;component/Icons/IgnoreSessions.png";
		private const string STOP_ON_ERROR_IMAGE_URI = "/QSPR;component/Icons/TestTreeStopOnError.png";
		private const string TREE_MUST_RUN_IMAGE_URI = "/QSPR;component/Icons/TestTreeMustRun.png";
		private const string FOLDER_MUST_RUN_IMAGE_URI = "/QSPR;component/Icons/TestTreeFolderMustRun.png";
		private const string BRANCH_ON_ERROR_IMAGE_URI = "/QSPR;component/Icons/TestTreeBranchOnError.png";
		private const string METADATA_IMAGE_URI = "/QSPR;component/Icons/TestTreeMetadata.png";
		private const string PRE_CONDITION_IMAGE_URI = "/QSPR;component/Icons/TestTreePreCondition.png";
		private const string POST_CONDITION_IMAGE_URI = "/QSPR;component/Icons/TestTreePostCondition.png";
		private const string BOOK_KEEPING_IMAGE_URI = "/QSPR;component/Icons/BookKeeping.png";
		private const string BREAK_CONDITION_IMAGE_URI = "/QSPR;component/Icons/TestTreeBreakCondition.png";
		private const string REGISTRATION_IMAGE_URI = "/QSPR;component/Icons/TestTreeRegistration.png";
		private const string ROOT_STOP_ON_FIRST_FAIL_IMAGE_URI = "/QSPR;component/Icons/Stop.png";
		private const string ROOT_PAUSE_ON_FAIL_IMAGE_URI = "/QSPR;component/Icons/Pause.png";
		private const string REGISTRY_TREE_NAMESPACE_IMAGE_URI = "/QSPR;component/Icons/RegistryNamespace.png";
		private const string REGISTRY_TREE_CLASS_IMAGE_URI = "/QSPR;component/Icons/RegistryClass.png";
		private const string REGISTRY_TREE_LOADED_DLL_IMAGE_URI = "/QSPR;component/Icons/RegistryTreeLoadedDll.png";
		private const string REGISTRY_TREE_UNLOADED_DLL_IMAGE_URI = "/QSPR;component/Icons/RegistryTreeUnloadedDll.png";
		private const string REGISTRY_TREE_LOADED_TEST_IMAGE_URI = "/QSPR;component/Icons/RegistryTreeLoadedTest.png";
		private const string REGISTRY_TREE_UNLOADED_TEST_IMAGE_URI = "/QSPR;component/Icons/RegistryTreeUnloadedTest.png";


		#endregion Image URI

		

        /// <summary>
        /// While true, the TreeChanged setter skips marking a test plan dirty, so changes made
        /// during loading do not count as user edits.
        /// </summary>
        private bool _bLoadingTree = false;
		private bool bLoadingTree
		{
			get { return _bLoadingTree; }
			set { _bLoadingTree = value; }
		}

		private QsprTestObjects.Tests.Base.BaseTest tempDragNode = null;
        private System.Windows.Controls.TreeViewItem tempDrag;
		protected TreeViewItem rootTreeViewItem = null;

		/// <summary>
		/// Invoked from the TreeChanged setter only when assigned; with no handler, the caption is
		/// simply not pushed anywhere.
		/// </summary>
		public UpdateWindowNameHandler UpdateWindowName;
		public AddRecentFileHandler AddRecentFile;

		/// <summary>
		/// The setter also points the new root back at the scheduler, so the root and scheduler
		/// reference each other; the assigned value must be non-null because the back-reference is
		/// set on it.
		/// </summary>
		public QsprTestObjects.Tests.Base.RootTest Root
		{
			get { return _scheduler.RootFolder; }
			set 
			{
				_scheduler.RootFolder = value;
                _scheduler.RootFolder.Scheduler = _scheduler;
			}
		}

        internal RALNOZA.QsprShared.GlobalData.GlobalStatus GlobalStatus
        {
            get { return _scheduler.GlobalStatus; }
        }
        /// <summary>
        /// Created on first read when the scheduler has none, so the getter never returns null;
        /// assigning null just makes the next read create a new, empty registry.
        /// </summary>
        public RALNOZA.QsprTestObjects.Registry.QTMRegistry RegistryRoot { 
            get 
            {
                if (null == _scheduler.Registry)
                {
                    _scheduler.Registry = new RALNOZA.QsprTestObjects.Registry.QTMRegistry();
                }

                return _scheduler.Registry;
            }              
            set
            {
                _scheduler.Registry = value;
            }
        }
        
		/// <summary>
		/// A TreeID of -1 means the tree has no registration; any other value counts as registered.
		/// Root and its RootProperties must exist or this throws.
		/// </summary>
		public bool TreeRegistered
		{
			get
			{
                if (Root.RootProperties.TreeID != -1)
				{
					return true;
				}

				return false;
			}
		}

        public bool DatabaseEnabled
		{
			get
			{
				return Root.RootProperties.EnableDatabase;
			}
		}

        private bool treeChanged = false;
        private bool _paramIsEditable;
        /// <summary>
        /// The setter stores the flag, then pushes Caption (which already reflects the new flag)
        /// plus the tree string ID to the window title, e.g. "Main *  Tree ID: 12". For test-plan
        /// trees with TestPlanProperties it also marks the plan dirty, but only when not loading,
        /// only when the value is true and only when _paramIsEditable is false; setting false never
        /// clears dirty here.
        /// </summary>
        public bool TreeChanged
		{
			get
			{
				return treeChanged;
			}
			
			set
			{
                treeChanged = value;
                
                if (UpdateWindowName != null)
                {
                    UpdateWindowName(Caption + " Tree ID: " + Root.RootProperties.TreeStringID);
                }

                if(Root.RootProperties.TreeType == RALNOZA.QsprTestObjects.Tests.Base.TreeTypes.TestPlans  && (Root.RootProperties as QsprTestObjects.Tests.Base.TestPlanProperties) != null )
                {
                    if(!bLoadingTree)
                    {
                        if(value)
                        {
                            if(_paramIsEditable == false)
                            {                                    
                                ((Root.RootProperties as QsprTestObjects.Tests.Base.TestPlanProperties) as QsprTestObjects.Tests.Base.TestPlanProperties).SetDirty(true);
                            }
                        }
                    }
                }
			}


		}

		private bool isQSPR2Tree = false; 
		public bool IsQSPR2Tree
		{
			get
			{
				return isQSPR2Tree;
			}
		}

		/// <summary>
		/// Appends markers to the display name, e.g. changed tree "Main" in compatibility mode
		/// gives "Main *  [Compatibility Mode]" (two spaces, because " * " and " [" both carry
		/// one).
		/// </summary>
		public string Caption
		{
			get
			{
				string caption = TreeDisplayName;

				if (TreeChanged)
				{
					caption += " * ";
				}

				if (IsQSPR2Tree)
				{
					caption += " [Compatibility Mode]";
				}

				return caption;
			}
		}

		/// <summary>
		/// Same TreeID test as TreeRegistered, but any exception, such as a missing root, is
		/// swallowed and reported as not registered.
		/// </summary>
		public bool IsTreeRegistered
		{
			get
			{
				try
				{
                    if (Root.RootProperties.TreeID != -1)
					{
						return true;
					}
				}
				catch
				{
				}

				return false;
			}
		}

		/// <summary>
		/// Another name for XMLTreeFileName; both accessors pass straight through.
		/// </summary>
		public string XmlTreeName
		{
			get { return XMLTreeFileName;}
			set { XMLTreeFileName = value; }
		}

		/// <summary>
		/// TreeDisplayName and TreeName read the same GlobalStatus.TreeName; only TreeDisplayName
		/// can change it.
		/// </summary>
		public string TreeDisplayName
		{
            get { return GlobalStatus.TreeName; }
            set { GlobalStatus.TreeName = value; }
		}
		public string TreeName
		{
            get { return GlobalStatus.TreeName; }
		}

        /// <summary>
        /// Test plans never need registration. Otherwise, the TreeChanged, LoopChanged,
        /// RegistryChanged or Synchronized flag requires it for any tree type. Plain test trees
        /// also react to loop, parameter-attribute, deletion and selection flags. The plugin and
        /// linked-tree flags count only when the matching Force option on the root is on. Even then
        /// it returns true only if Root.Properties.NodeRID is not -1.
        /// </summary>
        public bool RegistrationRequired
        {
            get
            {
                if(Root.RootProperties as QsprTestObjects.Tests.Base.TestPlanProperties != null)
                {
                    return false;
                }

                bool registrationIsRequired = false;

                if (GlobalStatus.RegistrationStatus.TreeChanged)
                {
                    registrationIsRequired = true;
                }
                else if (GlobalStatus.RegistrationStatus.LoopChanged)
                {
                    registrationIsRequired = true;
                }
                else if (GlobalStatus.RegistrationStatus.RegistryChanged)
                {
                    registrationIsRequired = true;
                }
                else if (GlobalStatus.RegistrationStatus.Synchronized)
                {
                    registrationIsRequired = true;
                }

                if (Root.RootProperties.TreeType == QsprTestObjects.Tests.Base.TreeTypes.TestTree)
                {
                    if (GlobalStatus.RegistrationStatus.LoopRowDeleted)
                    {
                        registrationIsRequired = true;
                    }
                    else if (GlobalStatus.RegistrationStatus.ParameterAttributeChanged)
                    {
                        registrationIsRequired = true;
                    }
                    else if (GlobalStatus.RegistrationStatus.LoopSelectionChanged)
                    {
                        registrationIsRequired = true;
                    }
                    else if (GlobalStatus.RegistrationStatus.LoopValueChanged)
                    {
                        registrationIsRequired = true;
                    }
                    else if (GlobalStatus.RegistrationStatus.TreeNodeDeleted)
                    {
                        registrationIsRequired = true;
                    }
                    else if (GlobalStatus.RegistrationStatus.TreeSelectionChanged)
                    {
                        registrationIsRequired = true;
                    }

                    // Example: a test tree whose only set flag is PluginDataChanged needs
                    // registration only when ForceRegistrationOnPlugInChange is true; otherwise
                    // the property returns false.
                    if (Root.RootProperties.ForceRegistrationOnPlugInChange)
                    {
                        if (GlobalStatus.RegistrationStatus.PluginDataChanged)
                        {
                            registrationIsRequired = true;
                        }
                    }

                    if (Root.RootProperties.ForceRegistrationOnLinkedTreeChange)
                    {
                        if (GlobalStatus.RegistrationStatus.LinkedTreeChanged)
                        {
                            registrationIsRequired = true;
                        }
                    }
                }                

                if (registrationIsRequired)
                {
                    if (Root.Properties.NodeRID != -1)
                    {
                        return true;
                    }
                }                

                return false;
            }
        }

		/// <summary>
		/// A plain flag with no side effects, unlike TreeChanged, which also updates the caption.
		/// </summary>
		private bool treeChangedDataCollection = false;
		public bool TreeChangedDataCollection
		{
			get
			{
				return treeChangedDataCollection;
			}

			set
			{
				treeChangedDataCollection = value;
			}
		}

		/// <summary>
		/// Both drag-drop helpers are created in the constructor with this control as their owner.
		/// </summary>
		private TestCaseDragDrop _testCaseDragDrop;

        private TestPlanDragDrop _testPlanDragDrop;

		private Mutex handleClipBoardMutex;
		private bool mutexWasCreated;

		// Window workspace configuration.
		protected WSpaceConfig wsc;
         
        #region Copy Paste
        ArrayList CopiedNodes;
        #endregion

        private bool checkedSavePath = false;

		#region PropertyChangedEventHandler
		/// <summary>
		/// Assigned once in the constructor and reachable by bindings because the control is its
		/// own DataContext.
		/// </summary>
		public KeyActionCommand TestTreeContextMenuKeyActionCommand { get; private set; }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the call does nothing; otherwise listeners get the property name
        /// exactly as passed.
        /// </summary>
        protected void RaiseOnPropertyChangedEvent(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                   this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion



		#region BreakPointVariables
		private BaseTest currBreakPointNode = null;
		#endregion
			
		#region Events

		/// <summary>
		/// Handlers receive the linked trees as a Hashtable.
		/// </summary>
		public delegate void LinkedFileFoundEventHandler(System.Collections.Hashtable htLinkedTrees);
		public event LinkedFileFoundEventHandler LinkFileFound;

		public TestTreeFocusChanged OnTestTreeFocusChanged;
		#endregion

		#region Member Variables
		private bool importingTrees = false;

		public bool bDragFromRegistry = false;

		protected MenuToolBarManager menuToolBarManager;



		private bool paramPluginsLoaded = false;
		/// <summary>
		/// Raises PropertyChanged only on a real change, so assigning the same value twice notifies
		/// once.
		/// </summary>
		public bool ParamPluginsLoaded
		{
			get { return paramPluginsLoaded; }
			set
			{
				if (paramPluginsLoaded != value)
				{
					paramPluginsLoaded = value;
					RaiseOnPropertyChangedEvent("ParamPluginsLoaded");
				}
			}
		}

		private bool nestedLinkChange = false; // we are looping over linked trees and say we need to restart the loop
		private bool linksUpdated = false; // is there something that changed with a linked tree
		#endregion


        /// <summary>
        /// plug-in management
        /// </summary>
        protected Dictionary<string, ParamViewPlugIn> ParamPlugInsColl = new Dictionary<string, ParamViewPlugIn>();
        /// <summary>
        /// Plugins keyed by string; the TestCasesPlugin property below reads only one entry from
        /// this dictionary.
        /// </summary>
        public Dictionary<string, TestCasesPlugin> TestCasesPluginsColl = new Dictionary<string, TestCasesPlugin>();

        /// <summary>
        /// Returns the first plugin the dictionary enumerates, or null when it is empty; with
        /// several plugins, which one comes first follows Dictionary enumeration order, which is
        /// not specified.
        /// </summary>
        public TestCasesPlugin TestCasesPlugin
        {
            get { foreach(TestCasesPlugin tcp in TestCasesPluginsColl.Values)
                {
                    return tcp;
                }

                return null;
            }
        }

        /// <summary>
        /// True as soon as at least one test-cases plugin is registered.
        /// </summary>
        public bool TestCasesLoaded
        {
            get { return TestCasesPlugin != null; }
        }

        private int _testCasePluginsWaiting;

        private int _testCasesUpdatedCount;

        #region tvParameters variables
        private const int DEFAULT_PARAM_TAB_WIDTH = 100;
        /// <summary>
        /// Starts on the same text as PARAMETER_VIEW_NAME, so the parameters tab is the initial
        /// view.
        /// </summary>
        private string currentTabInView = "Parameters";
        private TabItem selectedParamTab = null;

        QsprShared.GlobalData.TestTreeSelectedNode currentTestTreeNodeStatus = null;
        #endregion

		#region DictionaryCollections For Trees

		/// <summary>
		/// All four collections are created in the constructor before InitTree runs, so InitTree
		/// can rely on them being non-null.
		/// </summary>
		public ObservableCollection<QsprTestObjects.Tests.Base.BaseTest> Tests { get; set; }
		public Dictionary<string, QsprTestObjects.Tests.Base.BaseTest> TestNodesColl { get; set; }
		public ObservableCollection<QsprTestObjects.Registry.QTMRegistry> Registries { get; set; }

		protected Dictionary<string, object> RegistryNodesColl { get; set; }

		#endregion DictionaryCollections For Tree

		#region Trees

		internal TestTreeSelectionManager TestTreeSelectionManager { get; set; }
		internal TestTreeEditor TestTreeEditor { get; set; }


		protected RegistryTreeEditor RegistryTreeEditor { get; set; }


		#endregion Trees

		#region TreeItem Images

		/// <summary>
		/// Default icon size is 16 by 16; each setter below raises PropertyChanged on every
		/// assignment, even when the value is unchanged.
		/// </summary>
		private double imageWidth = 16;
        public double ImageWidth
        {
            get
            {
                return imageWidth;
            }
            set
            {
                imageWidth = value;
                RaiseOnPropertyChangedEvent("ImageWidth");
            }
        }

        private double imageHeight = 16;
        public double ImageHeight
        {
            get
            {
                return imageHeight;
            }
            set
            {
                imageHeight = value;
                RaiseOnPropertyChangedEvent("ImageHeight");
            }
        }

        /// <summary>
        /// Zero margin on every side by default.
        /// </summary>
        private Thickness treeItemMargin = new Thickness(0, 0, 0, 0);
        public Thickness TreeItemMargin
        {
            get
            {
                return treeItemMargin;
            }
            set
            {
                treeItemMargin = value;
                RaiseOnPropertyChangedEvent("TreeItemMargin");
            }
        }

		#endregion TreeItem Images

		#region Tree Event Handlers

		#region Tree Mouse Events

		/// <summary>
		/// Starts at construction time; paired with the last item dragged over.
		/// </summary>
		private DateTime lastDragOverTime = DateTime.Now;
		private TreeViewItem lastTreeViewItemDragOver;

		#endregion Tree Mouse Events

private bool isDblClicked = false;
		/// <summary>
		/// Null means no expanded state is stored from before a double-click.
		/// </summary>
		private bool? nodeExpandedStateBeforeDoubleClick = null;

		#endregion Tree Event Handlers

		public TTDWpfTreeView()
		{
			// Must run first so that testTreeView and its resources exist for the lines below.
			InitializeComponent();
			this.DataContext = this;

			TestTreeContextMenuKeyActionCommand = new KeyActionCommand(new Action<object>(TestTreeKeyCommand_Execute), new Func<object, bool>(TestTreeKeyCommand_CanExecute));

			// The "as" cast leaves the context menu null if the resource is missing or of another
			// type, and that null is then passed on to the control and the manager.
			ContextMenu testContextMenu = testTreeView.Resources["testContextMenu"] as ContextMenu;
			testTreeView.ContextMenu = testContextMenu;
			menuToolBarManager = new MenuToolBarManager(testContextMenu, null, this);

			Tests = new ObservableCollection<QsprTestObjects.Tests.Base.BaseTest>();
			Registries = new ObservableCollection<QsprTestObjects.Registry.QTMRegistry>();
			RegistryNodesColl = new Dictionary<string, object>();
			TestNodesColl = new Dictionary<string, QsprTestObjects.Tests.Base.BaseTest>();

			// Runs after the node collections and dictionaries exist, and before the drag-drop
			// helpers are built.
			InitTree();

			_testCaseDragDrop = new TestCaseDragDrop(this);
			_testPlanDragDrop = new TestPlanDragDrop(this);

			// Both are static events, so the control stays subscribed for as long as those event
			// sources live.
			QTMSecurity.QSecurity.UserAccessLevelChanged += QSecurity_UserAccessLevelChanged;
			TargetHelper.TargetMessageReceived += TargetHelper_TargetMessageReceived;
			// Plain assignment rather than +=, so this replaces any callback set earlier, for
			// example by another instance of this control.
			GlobalStatus.RegistrationStatus.RegistrationChanged = RegistrationChanged;

			CreateCopyMutex();
		}

		/// <summary>
		/// Rebuilds the root's tooltip. It lists the root real name, a blank line, the root test
		/// name, then one " -- " line per direct child only (a root with two children gives three
		/// name lines). A "REGISTRATION INFORMATION" block follows with each status flag as True or
		/// False. Visibility follows the ShowToolTips setting, using Hidden rather than Collapsed
		/// when off.
		/// </summary>
		private void RegistrationChanged()
		{
			StringBuilder toolTip = new StringBuilder();
			var status = GlobalStatus.RegistrationStatus;

			toolTip.Append(Root.Properties.RealName);
			toolTip.Append(Environment.NewLine + Environment.NewLine + Root.Properties.TestName);

			foreach (BaseTest childTest in Root.TestList)
			{
				toolTip.Append(Environment.NewLine + " -- " + childTest.Properties.TestName);
			}

			toolTip.AppendLine(Environment.NewLine + "REGISTRATION INFORMATION");
			toolTip.AppendLine("   Tree Changed: " + status.TreeChanged.ToString());
			toolTip.AppendLine("   Parameter Attribute Changed: " + status.ParameterAttributeChanged.ToString());
			toolTip.AppendLine("   Tree Node Deleted: " + status.TreeNodeDeleted.ToString());
			toolTip.AppendLine("   Tree Selection Changed: " + status.TreeSelectionChanged.ToString());
			toolTip.AppendLine("   Registry Changed: " + status.RegistryChanged.ToString());
			toolTip.AppendLine("   Tree Syncronized: " + status.Synchronized.ToString());
			toolTip.AppendLine("   Plugin Data Changed: " + status.PluginDataChanged.ToString());
			toolTip.AppendLine("   Linked Tree Data Changed: " + status.LinkedTreeChanged.ToString());
			toolTip.AppendLine("   Loop Changed: " + status.LoopChanged.ToString());
			toolTip.AppendLine("   Loop Selection Changed: " + status.LoopSelectionChanged.ToString());
			toolTip.AppendLine("   Loop Row Deleted: " + status.LoopRowDeleted.ToString());
			toolTip.AppendLine("   Loop Value Changed: " + status.LoopValueChanged.ToString());
			toolTip.AppendLine("   Tree Config Changed: " + status.TreeConfigChanged.ToString());

			Root.TestUserInterfaceProperties.ToolTipText = toolTip.ToString();
			Root.TestUserInterfaceProperties.ToolTipVisibility = _scheduler.QTMData.WConfig.ShowToolTips ? Visibility.Visible : Visibility.Hidden;
		}

		#region TestTree Menu Toolbar

		/// <summary>
		/// The parameter is read with "as", so a non-string parameter reaches
		/// TestTreeContextMenuMessages as a null key.
		/// </summary>
		private void TestTreeKeyCommand_Execute(object parameter)
		{
			string keyActionProperty = parameter as string;

			TestTreeContextMenuMessages(keyActionProperty);
			
		}


		/// <summary>
		/// Determines whether the test tree context menu key action command can execute
		/// </summary>
		/// <param name="parameter">The test tree key action parameter.</param>
		/// <returns>True if this instance can [execute test tree key command] the specified parameter; otherwise, false.</returns>
		private bool TestTreeKeyCommand_CanExecute(object parameter)
		{
			// Always true, so the command is never disabled and every key reaches the execute
			// handler.
			return true;
		}

		#endregion

		#region Registry Tree Menu Toolbar
		/// <summary>
		/// Same pattern as the test-tree command: a non-string parameter becomes a null key.
		/// </summary>
		private void RegistryTreeKeyCommand_Execute(object parameter)
		{
			string keyActionProperty = parameter as string;

			RegistryTreeContextMenuMessages(keyActionProperty);
		}


		/// <summary>
		/// Determines whether the registry tree context menu key action command can execute
		/// </summary>
		/// <param name="parameter">The registry tree key action parameter.</param>
		/// <returns>True if this instance can [execute registry tree key command] the specified parameter; otherwise, false.</returns>
		private bool RegistryTreeKeyCommand_CanExecute(object parameter)
		{
			return true;
		}
		#region RegistryTree Menu Option Events


		/// <summary>
		/// Does nothing unless the current user is a technician. Keys must match the menu text
		/// exactly, and "Add Target" or any unknown key does nothing. Each "Add" key maps to one
		/// container test type with no parent given.
		/// </summary>
		private void RegistryTreeContextMenuMessages(string key)
		{
			if (QTMSecurity.QSecurity.IsTechnician)
			{
				DllPaths dllpath;
				switch (key)
				{
					case "Add Target":
						break;
					case "Add CTS DLL":
						AddContainer(QTMTestTypes.CtsTest, null);
						break;
					case "Add SUITE DLL":
						AddContainer(QTMTestTypes.Qtm, null);
						break;
                    case "Add Dot Net DLL":
                        AddContainer(QTMTestTypes.DotNetDLL, null);
                        break;
					case "Add Script":
						AddContainer(QTMTestTypes.Script, null);
						break;
					case "Add LabView VI":
						AddContainer(QTMTestTypes.LabViewVI, null);
						break;
					case "Collapse All":
						// True collapses and false expands, so the two menu keys share one method.
						CollapseExpandAll(true);
						break;
					case "Expand All":
						CollapseExpandAll(false);
						break;
					case "DLL Path(s)":
						// Shows the Windows Forms dialog modally; its result is ignored, so OK and
						// Cancel both just return here.
						dllpath = new DllPaths(_scheduler.QTMData.WConfig);
						if (dllpath.ShowDialog() != System.Windows.Forms.DialogResult.OK)
						{
							// do nothing
						}
						break;
					case "Sort":
						SortLibraryTree();
						break;
					case "Load":
						LoadContainerMenu();
						break;
					case "UnLoad":
						UnloadContainerMenu();
						break;
					case "Open File Path":
						OpenScriptPath();
						break;
					case "Delete":
						DeleteContainer();
						break;
					case "Rename":
						RenameContainer();
						break;
					case "Container Options":
						ContainerOptions();
						break;
					default:
						//do nothing
						break;
				}
			}
		}

		/// <summary>
		/// For each target, sorts its containers by Name with the default string comparer, then
		/// refills the same collection in that order, e.g. "Scripts", "Core", "Math" become Core,
		/// Math, Scripts.
		/// </summary>
		private void SortLibraryTree()
		{
			foreach (QsprTestObjects.Registry.QTMTarget target in RegistryRoot.Target)
			{
				// ToList forces the sort now; without it, the deferred OrderBy would read the
				// collection only after Clear and re-add nothing.
				var sortedRegistries = target.TestContainers.OrderBy<QTMTestContainer, string>(t => t.Name).ToList();
				target.TestContainers.Clear();
				foreach (var testContainer in sortedRegistries)
				{
					target.TestContainers.Add(testContainer);
				}
			}
		}



		#endregion

		#endregion

    }
}
