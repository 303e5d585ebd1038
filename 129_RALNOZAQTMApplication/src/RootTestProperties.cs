/*
 * Holds the root node settings of a test tree: registration server and database, linked-tree
 * rules, tester config file, tree type, failure handling and tree timeout. It extends the folder
 * properties, and many inherited members are pinned to fixed values and hidden, so a root never
 * loops, is never a tool test, and is never a setup or cleanup folder. Some setters push their
 * values outward: ConfigFileName, TreeFileName and TreeStringID set global variables, and the stop
 * and pause flags set GlobalStatus. A TreeType change raises OnTreeTypeChanged, and its handlers
 * can cancel it. XmlInclude lets the serializer read and write TestPlanProperties wherever this
 * type is expected.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using RALNOZA.QTMSecurity;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QTMConfigSettings;
using RALNOZA.QTMApplication.Utilities;
using System.Windows.Forms;
using RALNOZA.QTMConfiguration;
using System.Drawing.Design;
using RALNOZA.QTMApplication.Tests.Base;
using System.Security.Principal;
using System.Xml;

namespace RALNOZA.QTMApplication
{
	[XmlInclude(typeof(TestPlanProperties))]
	public class RootTestProperties : FolderTestProperties
	{
		/// <summary>
		/// The value NodeType returns for every root.
		/// </summary>
		public const string ROOT_PROPERTY = "RootProperty";
		private string configFileName = "";
		private string comment = "";
		private string createdBy = "";
		private string treeFileName = "";
		private string server = "";
		private string database = "";
        private bool enableDatabase = true;
		private long siteTreeID = -1;
		/// <summary>
		/// Stored as a string, but TreeStringID reports "-1" while nodeRID is -1, whatever is
		/// stored here.
		/// </summary>
		private string treeStringID = "-1";
		/// <summary>
		/// Protected so TestPlanProperties.SetAsTestPlan can set it without going through the
		/// TreeType setter and its event.
		/// </summary>
		protected TreeTypes treeType;
        private string registeredMachine = "";
        private bool forceRegistrationOnPlugInChange = false;
        private bool forceRegistrationOnLinkedTreeChange = true;
        private bool registeredLinkedTreeOnly = true;
        private bool autoUpdateLinkedTree = false;

        #region TreeType changed event related Declaration

        /// <summary>
        /// Carries the old and new tree type to handlers; a handler that sets Cancel makes the
        /// setter restore the old type.
        /// </summary>
        public class TreeTypeChangedEventArgs : EventArgs
        {
            public TreeTypes NewTreeType;
            public TreeTypes OldTreeType;
            public bool Cancel;
        }

        public delegate void TreeTypeChangedEvent(object sender, TreeTypeChangedEventArgs e);
        public event TreeTypeChangedEvent OnTreeTypeChanged;
        #endregion
        
        private bool refreshConfig = false;
        private bool stopOnFirstTestFailure = false;
        private bool pauseOnTestFailure = false;
        private string testErrorCodeOnAbort = "";
        private bool alwaysPerformMustRunTests = true;

        public RootTestProperties() : base()
        {
            // Makes sure EditQGroups is non-null after construction, so the root always has a
            // group collection to edit.
            if (EditQGroups == null)
            {
                EditQGroups = new QGroupsCollection();
            }
        }

        [ReadOnly(true)]
        [Category("Registration")]
        [Description("Specifies the location of the tree registration server.")]
        public string Server
        {
            get { return server; }
            set { server = value; }
        }
        [ReadOnly(true)]
        [Category("Registration")]
        [Description("Specifies the database where tree is registered.")]
        public string Database
        {
            get { return database; }
            set { database = value; }
        }
        [Category("Registration")]
        [Description("This warns the user for non registered tree.")]
        public bool EnableDatabase
        {
            get { return enableDatabase; }
            set 
            { 
                // Turning the database off also clears the two linked-tree registration rules;
                // turning it back on doesn't restore them.
                if (value == false)
                {
                    ForceRegistrationOnLinkedTreeChange = false;
                    RegisteredLinkedTreeOnly = false;
                }
                enableDatabase = value; 
            }
        }

        [Category("Registration")]
        [DefaultValue(false)]
        [Description("When set to true, In GoNoGo tree type, registration will be required when there is change in plugins configurations.")]
        public bool ForceRegistrationOnPlugInChange
        {
            get { return forceRegistrationOnPlugInChange; }
            set { forceRegistrationOnPlugInChange = value; }
        }

        [Category("Linked Tree")]
        [Description("When set to true, registration will be required when any link is changed.")]
        [DefaultValue(true)]
        public bool ForceRegistrationOnLinkedTreeChange
        {
            get { return forceRegistrationOnLinkedTreeChange; }
            set { forceRegistrationOnLinkedTreeChange = value; }
        }
        [Category("Linked Tree")]
        [Description("When set to true, link trees must be registered trees.")]
        [DefaultValue(true)]
        public bool RegisteredLinkedTreeOnly
        {
            get { return registeredLinkedTreeOnly; }
            set { registeredLinkedTreeOnly = value; }
        }
        [Category("Linked Tree")]
        [Description("When set to true, if a link has changed, linked tree will be updated automatically.")]
        [DefaultValue(false)]
        public bool AutoUpdateLinkedTree
        {
            get { return autoUpdateLinkedTree; }
            set { autoUpdateLinkedTree = value; }
        }

        // The dynamic-limit files (Excel, XML) a test plan carries with it.
        [Browsable(false)]
        [DefaultValue("")]
        public String DynamicLimitsFileExcel { get; set; } = "";

        [Browsable(false)]
        [DefaultValue("")]
        public String DynamicLimitsFileXML { get; set; } = "";

        [Category("Tester")]
        [Description("Specifies the location of the Tester Configuration file.")]
        [DefaultValue("")]
        [Editor((typeof(OpenFileUITypeEditor)), typeof(UITypeEditor))]
        public String ConfigFileName
        {
            get
            {
                return configFileName;
            }
            set
            {
                configFileName = value; 
                // Every assignment, including one made while XML is being read, also publishes the
                // value as the "TesterConfigFile" global variable.
                QTMGlobalVariable.SetGlobalVariable("TesterConfigFile", value);
            }
        }

        [Category("Tester")]
        [Description("Specifies whether to reload the Tester Configuration file each time the GoNoGo runs.")]
        [DefaultValue(false)]
        public bool RefreshConfig
        {
            get { return refreshConfig; }
            set { refreshConfig = value; }
        }

        [Category("Security")]
        [Description("Only members of the selected QGroups can edit the tree.")]
        [DefaultValue("")]
        [Editor((typeof(OpenQGroupListEditor)), typeof(UITypeEditor))]
        public QGroupsCollection EditQGroups { get; set; }

		[Description("Machine name where the test tree got registered.")]
		[Category("Registration")]
		[ReadOnly(true)]
		public string RegisteredMachine
		{
			get { return registeredMachine; }
            set { registeredMachine = value; }
		}

		[Browsable(false)]
		[DefaultValue(-1)]
		public long SiteTreeID
		{
			get { return siteTreeID; }
			set { siteTreeID = value; }
		}
		[Browsable(false)]
        public string SiteKey
        {
            get
            {
                // Used when the current identity can't be read.
                string unc = @"domain\QTM";
                try
                {
                    string name = WindowsIdentity.GetCurrent().Name;
                    string domain = name.Split('\\')[0];
                    unc = domain + @"\QTM";
                }
                catch
                {
                }
                return unc;
            }
            // The setter discards its value, so the key is always computed from the current user
            // and never from stored data.
            set { }
        }

        /// <summary>
        /// These overrides pin the root's tool-test, skip, loop-setup, stop-on-error, must-run and
        /// looping settings to fixed values. Only getters are overridden, so an assignment still
        /// reaches the inherited setter, but reads through a root return the constants.
        /// </summary>
        [Browsable(false)]
        public override bool ToolTest
        {
            get { return false; }
        }

        [Browsable(false)]
        public override bool SkipWhenLinked
        {
            get { return false; }
        }

        [Browsable(false)]
        public override string LoopSetup
        {
            get { return "False"; }
        }

        [Browsable(false)]
        public override StopOnErrorTypes StopOnError
        {
            get { return StopOnErrorTypes.None; }
        }

        [Browsable(false)]
        public override bool TreeMustRun
        {
            get { return false; }
        }

        [Browsable(false)]
        public override bool FolderMustRun
        {
            get { return false; }
        }

        [Browsable(false)]
        public override bool DisableLooping
        {
            get { return false; }
        }

        [Category("Settings")]
        [Description("Type of testing")]
        public virtual TreeTypes TreeType
        {
            get
            { return treeType; }
            set
            {
                // Assigning the current value does nothing and raises no event.
                if (treeType != value)
                {
                    TreeTypeChangedEventArgs e = new TreeTypeChangedEventArgs() { NewTreeType = value, OldTreeType = treeType };
                    // The new value is stored before handlers run, so handlers reading TreeType
                    // see the new type. All handlers share one args object, and Cancel restores
                    // OldTreeType after they return.
                    treeType = value;
                    if (OnTreeTypeChanged != null)
                    {
                        OnTreeTypeChanged(this, e);
                    }
                    if (e.Cancel)
                    {
                        treeType = e.OldTreeType;
                        return;
                    }
                }
            }
        }


        [Category("Settings")]
        [Description("In GoNoGo mode, if any test fails, the testing is stopped.")]
        [DefaultValue(false)]
        public bool StopOnFirstTestFailure
        {
            get { return stopOnFirstTestFailure; }
            set
            {
                // Stop and pause can't both be on. Enabling one while the other is on asks the
                // user: OK clears the other flag and its GlobalStatus copy, and Cancel leaves both
                // unchanged. Setting false never prompts, but XML that sets both to true will
                // raise this dialog while it is read.
                if (value == true && pauseOnTestFailure == true)
                {
                    DialogResult confirm = AppMessageDialog.Show("The root folder cannot have StopOnFirstTestFailure and PauseOnTestFailure set at the same time.\n" +
                            "PauseOnTestFailure will be set to false.",
                            "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.UIWarning);
                    if (confirm == DialogResult.OK)
                    {
                        pauseOnTestFailure = false;
                        GlobalStatus.PauseOnTestFailure = false;
                    }
                    else
                    { 
                        return;
                    }
                }
                stopOnFirstTestFailure = value;
                // GlobalStatus mirrors the flag.
                GlobalStatus.StopOnFirstTestFailure = stopOnFirstTestFailure;
            }
        }

        [Category("Settings")]
        [Description("In GoNoGo mode, if any test fails, the tree is paused.")]
        [DefaultValue(false)]
        public bool PauseOnTestFailure
        {
            get { return pauseOnTestFailure; }
            set
            {
                if (value == true && stopOnFirstTestFailure == true)
                {
                    DialogResult confirm = AppMessageDialog.Show("The root folder cannot have StopOnFirstTestFailure and PauseOnTestFailure set at the same time.\n" +
                            "StopOnFirstTestFailure will be set to false.",
                            "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.UIWarning);
                    if (confirm == DialogResult.OK)
                    {
                        stopOnFirstTestFailure = false;
                        GlobalStatus.StopOnFirstTestFailure = false;
                    }
                    else
                    {
                        return;
                    }
                }
                pauseOnTestFailure = value;
                GlobalStatus.PauseOnTestFailure = pauseOnTestFailure;
            }
        }

        [Category("Settings")]
        [Description("The test error code on abort string will be set when the test tree is aborted and no error code has already been set.")]
        [DefaultValue("")]
        public string TestErrorCodeOnAbort
        {
            get { return testErrorCodeOnAbort; }
            set { testErrorCodeOnAbort = value; }
        }
		
        [Category("Settings")]
        [Description("Always execute tests that are marked as TreeMustRun even if a tree is aborted or stopped")]
        [DefaultValue(true)]
        public bool AlwaysPerformMustRunTests
        {
            get { return alwaysPerformMustRunTests; }
            set { alwaysPerformMustRunTests = value; }
        }

        [Category("Settings")]
		[Description("Specifies the length of time in seconds before the tree times out and is stopped.\nA zero value indicates that tree will not time out.")]
		[DefaultValue(0)]
		public int TreeTimeOut
		{
			// Must call base.TestTimeOut: the TestTimeOut override below forwards to this
			// property, so reading this.TestTimeOut here would recurse forever.
			get { return base.TestTimeOut; }
			set
			{
				base.TestTimeOut = value;
			}
		}

		[Browsable(false)]
		public override bool IsSetupFolder
		{
			get
			{
				// A root is never a setup or cleanup folder. The empty setters also keep the
				// folder's reflection-based read-only toggle from running for roots.
				return false;
			}
			set { }
		}

		[Browsable(false)]
		public override bool IsCleanupFolder
		{
			get
			{
				return false;
			}
			set { }
		}

		[Browsable(false)]
		public override Single WaitForLogTimeout
		{
			// Fixed at 60 for roots, and assignments are discarded.
			get { return 60; }
			set { }
		}

		[Browsable(false)]
		[DefaultValue("")]
		public string CreatedBy
		{
			get { return createdBy; }
			set { createdBy = value; }
		}

		[Browsable(false)]
		[DefaultValue("")]
		public String TreeFileName
		{
			get { return treeFileName; }
			set
			{
				treeFileName = value;
				// Publishes the file name as the "TreeFileName" global variable on every
				// assignment.
				QTMGlobalVariable.SetGlobalVariable("TreeFileName", value);
			}
		}

		[Category("Registration")]
		[Description("Specifies the TreeID for the registered tree.")]
		[ReadOnly(true)]
		public long TreeID
		{
			// Reports the inherited nodeRID. With no setter, the tree ID can only change through
			// NodeRID.
			get { return nodeRID; }
		}

		public string TreeStringID
		{
			get
			{
				// For example, a stored "ABC" with nodeRID -1 reads back as "-1".
				if (this.nodeRID != -1)
				{
					return treeStringID.ToString();
				}
				else
				{
					return "-1";
				}
			}
			set
			{
				treeStringID = value;
				//Store the tree's string ID as a global variable
				QTMGlobalVariable.SetGlobalVariable("TreeStringID", treeStringID);
				// Any ID other than "-1" sets the enableDatabase field directly, skipping the
				// EnableDatabase setter and its side effects.
				if (!value.Equals("-1"))
				{
					this.enableDatabase = true;
				}
			}
		}

		[Browsable(false)]
		[XmlAttribute("NodeType")]
		public override String NodeType
		{
			get
			{
				return RootTestProperties.ROOT_PROPERTY;
			}
			set
			{
				base.NodeType = value;
			}
		}

		[Browsable(false)]
        [XmlIgnore]
        public override string PreConditionEnabled
		{
			get
			{
				return base.PreConditionEnabled;
			}
			set
			{
				base.PreConditionEnabled = value;
			}
		}

		[Browsable(false)]
        [XmlIgnore]
        public override RALNOZA.QTMApplication.TestConditions.ConditionMgr PreCondition
		{
			get
			{
				// Roots have no pre-condition: the getter always returns null, and with XmlIgnore
				// nothing is serialized.
				return null; ;
			}
			set
			{ }
		}

		[Browsable(false)]
        [XmlIgnore]
        public override int TestTimeOut
		{
			get
			{
				// Forwards to TreeTimeOut, which stores the value through base.TestTimeOut, so
				// both names read and write the same value.
				return this.TreeTimeOut;
			}
			set
			{
				this.TreeTimeOut = value;
			}
		}

        /// <summary>
        /// Return true if the tree is a test plan
        /// </summary>
        [Browsable(false)]
        public Boolean LogSkippedResults
        {
            get
            {
                return (this.TreeType == TreeTypes.TestPlan);
            }
        }
        
        /// <summary>
        /// Virtual so TestPlanProperties can force it to true.
        /// </summary>
        [Category("Settings")]
        [Description("The DLL version loaded must be equal or greater than the DLL version the test was created with.")]
        public virtual bool EnforceTestDllVersions { get; set; }

        }

      
}
