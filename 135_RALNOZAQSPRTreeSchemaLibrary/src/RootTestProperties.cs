/*
 * Holds the settings of a tree's root node. It extends the folder properties with registration,
 * tester and run settings, which a property grid groups by the Category and Description
 * attributes. Browsable(false) hides a member from the grid. Several inherited folder settings are
 * overridden to fixed values, so the root has no stop-on-error action, is not must-run, does not
 * disable looping and has no precondition. XmlSerializer writes only public members that have both
 * a getter and a setter, so get-only members such as TreeID add nothing to the serialized form.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace RALNOZA.QSPRTreeSchemaLibrary
{
    public class RootTestProperties : FolderTestProperties 
    {
        public const string ROOT_PROPERTY = "RootProperty";
        private string configFileName = "";
        private TreeTypes treeType;
        private bool forceRegistrationOnPlugInChange;
        private bool refreshConfig;
        private string comment = "";
        private string createdBy = "";

        private string treeFileName = "";

        private string server = "";
        private string database = "";
        private bool enableDatabase = true;
        /// <summary>
        /// siteTreeID and treeStringID both start at -1, which TreeStringID also returns when
        /// nodeRID is -1.
        /// </summary>
        private long siteTreeID = -1;
        private string treeStringID = "-1";
        private bool stopOnFirstTestFailure;
        private string registeredMachine = "";
        private string testErrorCodeOnAbort = "";
        /// <summary>
        /// enableDatabase and alwaysPerformMustRunTests default to true; treeType defaults to
        /// GoNoGo, its zero member.
        /// </summary>
        private bool alwaysPerformMustRunTests = true;
        /// <summary>
        /// Constructor
        /// </summary>
        public RootTestProperties()
        {
        }
       
        #region Registration Properties

        [Description("Specifies the location of the tree registration server.")]
        [Category("Registration")]
        [ReadOnly(true)]
        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        [Description("Specifies the database where tree is registered.")]
        [Category("Registration")]
        [ReadOnly(true)]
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
            set { enableDatabase = value; }
        }

        [Description("When set to true, In GoNoGo tree type, registration will be requireemd when there is change in plugins configurations.")]
        [Category("Registration")]
        public bool ForceRegistrationOnPlugInChange
        {
            get { return forceRegistrationOnPlugInChange; }
            set { forceRegistrationOnPlugInChange = value; }
        }
        #endregion

        #region Tester Properties
        /// <summary>
        /// With no Category attribute, a property grid lists this under its default Misc group.
        /// </summary>
        public string ConfigFileName
        {
            get { return configFileName; }
            set { configFileName = value; }
        }

        [Category("Tester")]
        [Description("Specifies whether to reload the Tester Configuration file each time the GoNoGo runs.")]
        public bool RefreshConfig
        {
            get { return refreshConfig; }
            set { refreshConfig = value; }
        }
        #endregion

        #region Run Properties
        [Category("Registration")]
        [Description("Machine name where the test tree got registered.")]
        [ReadOnly(true)]
        public string RegisteredMachine
        {
            get { return registeredMachine; }
            set { registeredMachine = value; }
        }

        [Browsable(false)]
        public long SiteTreeID
        {
            get
            {
                
                return siteTreeID;
            }
            set { siteTreeID = value; }
         }

        [Browsable(false)]
        public string SiteKey
        {
            get
            {
                // Fallback used when the Windows identity cannot be read; any exception is
                // swallowed and this value is returned.
                string siteKey = "domain\\QTM";

                try
                {
                    string userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                    siteKey = userName.Split('\\')[0] + "\\QTM";
                }
                catch
                {
                }

                return siteKey;
            }
            // Assigned values are discarded, so a key read back from XML is ignored and the key is
            // always rebuilt from the current user.
            set { }
        }

        [Browsable(false)]
        public override bool ToolTest
        {
            get
            {
                return false;
            }
        }

        [Browsable(false)]
        public override StopOnErrorTypes StopOnError
        {
            get
            {
                // Fixed at None whatever the RootTest constructor or the base assigns.
                return StopOnErrorTypes.None;
            }
        }

        [Browsable(false)]
        public override bool TreeMustRun
        {
            get
            {
                return false;
            }
        }

        [Browsable(false)]
        public override bool FolderMustRun
        {
            get
            {
                return false;
            }
        }

        [Browsable(false)]
        public override bool DisableLooping
        {
            get
            {
                return false;
            }
        }

        [Description("Type of testing")]
        [Category("Settings")]
        public TreeTypes TreeType
        {
            get
            {
                return treeType;
            }
            set
            {
                treeType = value;
            }
        }

        [Category("Settings")]
        [Description("In GoNoGo mode, if any test fails, the testing is stopped.")]
        public bool StopOnFirstTestFailure
        {
            get
            {
                return stopOnFirstTestFailure;
            }
            set
            {
                stopOnFirstTestFailure = value;
            }
        }

        #endregion

        #region Settings
        [Description("The test error code on abort string will be set when the test tree is aborted and no error code has already been set.")]
        [Category("Settings")]
        public string TestErrorCodeOnAbort
        {
            get
            {
                return testErrorCodeOnAbort;
            }
            set
            {
                testErrorCodeOnAbort = value;
            }
        }

        [Description("Always execute tests that are marked as TreeMustRun even if a tree is aborted or stopped")]
        [Category("Settings")]
        public bool AlwaysPerformMustRunTests
        {
            get
            {
                return alwaysPerformMustRunTests;
            }
            set
            {
                alwaysPerformMustRunTests = value;
            }
        }
        #endregion

        #region Not Required Properties

        [Browsable(false)]
        public override string LinkLocation
        {
            get
            {
                return base.LinkLocation;
            }
            set
            {
                base.LinkLocation = value;
            }
        }

        [Browsable(false)]
        public override bool IsSetupFolder
        {
            get
            {
                return false;
            }
            // Assigned values are discarded, so the root is never a setup folder.
            set
            {
            }
        }

        [Browsable(false)]
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        [Browsable(false)]
        public string CreatedBy
        {
            get { return createdBy; }
            set { createdBy = value; }
        }

        [Browsable(false)]
        public string TreeFileName
        {
            get { return treeFileName; }
            set { treeFileName = value; }
        }

        [Category("Registration")]
        [Description("Specifies the TreeID for the registered tree.")]
        [ReadOnly(true)]
        public long TreeID
        {
            // The value comes from the inherited nodeRID; there is no setter, so the grid shows it
            // read-only.
            get { return nodeRID; }
        }

        public string TreeStringID
        {
            get
            {
                // The stored string is returned only when nodeRID is not -1. For example, nodeRID
                // -1 with a stored "42" returns "-1". Serialization reads this getter, so an
                // unregistered tree is written with "-1". A null stored value with nodeRID set
                // throws NullReferenceException.
                if (this.nodeRID != -1)
                {
                    return treeStringID.ToString();
                }
                return "-1";
            }
            set { treeStringID = value; }
        }

        [Browsable(false)]
        [XmlAttribute("NodeType")]
        public override string NodeType
        {
            get
            {
                // Always "RootProperty"; the setter passes the value to the base, but this getter
                // never reads it back.
                return ROOT_PROPERTY;
            }
            set
            {
                base.NodeType = value;
            }
        }
        #endregion

        #region Inherited Members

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
        public override ConditionMgr PreCondition
        {
            get
            {
                // The root never has a precondition: the getter returns null and the setter
                // discards its value.
                return null;
            }
            set
            {
            }
        }

        #endregion

    }

}
