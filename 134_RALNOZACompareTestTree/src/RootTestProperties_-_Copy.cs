using System;
using System.IO;
using System.ComponentModel;
using System.Security.Principal;
using System.Xml.Serialization;
using QMSupport;


namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// Root of the test tree; the comparer writes its settings side by side into the XML report.
    /// Several base-class options are pinned to fixed values here so the root never shows or
    /// compares them as editable.
    /// </summary>
    public class RootTestProperties : FolderTestProperties
    {
        #region Constructor and Destructor
        public RootTestProperties()
        {

        }
        #endregion


        #region Variables
        /// <summary>
        /// Written as the NodeType attribute of the report element and always returned by NodeType,
        /// whatever was deserialized.
        /// </summary>
        public const string ROOT_PROPERTY = "RootProperty";

        private string configFileName			= "";
        private string comment					= "";
        private string createdBy				= "";
        private string treeFileName				= "";
         
        private string server					= "";
        private string database					= "";
        private bool enableDatabase				= true;
        
        /// <summary>
        /// -1 is the value meaning no registered tree; SiteTreeID starts there.
        /// </summary>
        private long siteTreeID					= -1;
        /// <summary>
        /// Kept as a string; TreeStringID only hands it out once nodeRID is no longer -1.
        /// </summary>
        private string treeStringID				= "-1";

        private string registeredMachine		= "";

        private TreeTypes treeType;

        private bool forceRegistrationOnPlugInChange = false;

        private bool refreshConfig						= false;

        private bool stopOnFirstTestFailure				= false;

        private string testErrorCodeOnAbort				= "";

        private bool alwaysPerformMustRunTests				= true;
        
        #endregion  
  

        #region Properties

        [Category("Registration")]
        [Description("Specifies the location of the tree registration server.")]
        [ReadOnly(true)]
        public string Server
        {
            get { return server; }
            set { server = value; }
        }


        [ReadOnly(true)]
        [Category("Registration"), Description("Specifies the database where tree is registered.")]
        public string Database
        {
            get { return database; }
            set { database = value; }
        }


        [Category("Registration"), Description("This warns the user for non registered tree.")]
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


        [Category("Registration"), Description("Machine name where the test tree got registered.")]
        [ReadOnly(true)]
        public string RegisteredMachine
        {
            get { return registeredMachine; }
            set { registeredMachine = value; }
        }


        [Browsable(false)]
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
                // Fallback returned when the current Windows identity cannot be read.
                string siteKey = "domain\\QTM";

                try
                {
                    // For a name like "CORP\jsmith", Split gives "CORP" and the key becomes
                    // "CORP\QTM". A name with no backslash keeps the whole name as the domain
                    // part.
                    string winID = WindowsIdentity.GetCurrent().Name;
                    string domain = winID.Split('\\')[0];
                    siteKey = domain + @"\" + "QTM";
                }
                catch { }
                return siteKey;
            }
            // The setter discards the value so the key is always derived from the current user;
            // the empty body lets XML serialization still treat the property as read/write.
            set { }
        }
       

        [Browsable(false)]
        public override bool ToolTest
        {
            // The root is never a tool test, so it always returns false regardless of what the
            // base holds.
            get { return false; }
        }

        [Browsable(false)]
        public override StopOnErrorTypes StopOnError
        {
            // The root never stops on error; the getter always reports None.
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
        public TreeTypes TreeType
        {
            get { return treeType; }
            set { treeType = value; }
        }


        [Category("Settings")]
        [Description("In GoNoGo mode, if any test fails, the testing is stopped.")]
        public bool StopOnFirstTestFailure
        {
            get { return stopOnFirstTestFailure; }
            set { stopOnFirstTestFailure = value; }
        }


        [Category("Settings")]
        [Description("The test error code on abort string will be set when the test tree is aborted and no error code has already been set.")]
        public string TestErrorCodeOnAbort
        {
            get { return testErrorCodeOnAbort; }
            set { testErrorCodeOnAbort = value; }  
        }


        [Category("Settings")]
        [Description("Always execute tests that are marked as TreeMustRun even if a tree is aborted or stopped")]
        public bool AlwaysPerformMustRunTests
        {
            get { return alwaysPerformMustRunTests; }
            set { alwaysPerformMustRunTests = value; }
        }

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
            get { return false; }
            // Assignments are ignored so the root can never become a setup folder.
            set { }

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
            // Read straight from nodeRID held by the base class; there is no setter, so it changes
            // only when nodeRID does.
            get { return nodeRID; }
        }


        public string TreeStringID
        {
            get 
            {
                // An unregistered tree (nodeRID of -1) always reports "-1", even if a stored
                // string ID exists.
                if (nodeRID != -1)
                {
                    return treeStringID.ToString();

                }
                else
                {
                    return "-1";
                }
            
            }
            set { treeStringID = value; }
        }


        [XmlAttribute("NodeType")]
        [Browsable(false)]   
        public override string NodeType
        {
            get { return ROOT_PROPERTY; }
            // The value passes to the base but the getter still returns ROOT_PROPERTY, so a
            // deserialized NodeType never changes what this property reads.
            set { base.NodeType = value;}
        }

        [Browsable(false)]
        [XmlIgnore]
        public override string PreConditionEnabled
        {
            get { return base.PreConditionEnabled; }
            set { base.PreConditionEnabled = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override ConditionMgr PreCondition
        {
            // The root has no precondition: the getter always returns null and assignments are
            // dropped. XmlIgnore keeps it out of the serialized file.
            get { return null; }
            set { }  
        }
        #endregion

        #region Methods

        //To generate XML file for comparing 
        public void CompareProperties(string XmlTagName, RootTestProperties baseProperties, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            System.Xml.XmlElement propertyNode;


            // Builds one report element for the root. Each setting becomes a child comparing this
            // tree's value with baseProperties' value, and overrideAttrib is handed through to
            // every call.
            propertyNode = xmlDoc.CreateElement(XmlTagName);
            propertyNode.SetAttribute("NodeType", RootTestProperties.ROOT_PROPERTY);
            // CommonFunctions holds the target document and parent in static fields, so both must
            // be set before any AddElement call and are overwritten by the next section that uses
            // them.
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = propertyNode;


            CommonFunctions.AddElement("ConfigFileName", ConfigFileName, baseProperties.ConfigFileName, overrideAttrib);
            CommonFunctions.AddElement("Server", Server, baseProperties.Server, overrideAttrib);
            CommonFunctions.AddElement("DataLoggingOnlyOnFailure", DataLoggingOnlyOnFailure, baseProperties.DataLoggingOnlyOnFailure, overrideAttrib);
            CommonFunctions.AddElement("IgnoreEmptyStringParameters", IgnoreEmptyStringParameters, baseProperties.IgnoreEmptyStringParameters, overrideAttrib);
            CommonFunctions.AddElement("RefreshLoopValuesAtLoopStart", RefreshLoopValuesAtLoopStart, baseProperties.RefreshLoopValuesAtLoopStart, overrideAttrib);
            CommonFunctions.AddElement("RegisteredMachine", RegisteredMachine, baseProperties.RegisteredMachine, overrideAttrib);
            CommonFunctions.AddElement("EnableDatabase", EnableDatabase, baseProperties.EnableDatabase, overrideAttrib);
            CommonFunctions.AddElement("TestResultBasedOnLimits", TestResultBasedOnLimits, baseProperties.TestResultBasedOnLimits, overrideAttrib);
            CommonFunctions.AddElement("TreeStringID", TreeStringID, baseProperties.TreeStringID, overrideAttrib);
            CommonFunctions.AddElement("Database", Database, baseProperties.Database, overrideAttrib);
            CommonFunctions.AddElement("ForceRegistrationOnPlugInChange", ForceRegistrationOnPlugInChange, baseProperties.ForceRegistrationOnPlugInChange, overrideAttrib);
            CommonFunctions.AddElement("TreeID", TreeID, baseProperties.TreeID, overrideAttrib);
            // Enums and CheckStateTest are turned into strings so they compare as text.
            CommonFunctions.AddElement("TreeType", TreeType.ToString(), baseProperties.TreeType.ToString(), overrideAttrib);
            CommonFunctions.AddElement("RefreshConfig", RefreshConfig, baseProperties.RefreshConfig, overrideAttrib);
            CommonFunctions.AddElement("StopOnFirstTestFailure", StopOnFirstTestFailure, baseProperties.StopOnFirstTestFailure, overrideAttrib);
            CommonFunctions.AddElement("TestErrorCodeOnAbort", TestErrorCodeOnAbort, baseProperties.TestErrorCodeOnAbort, overrideAttrib);
            CommonFunctions.AddElement("AlwaysPerformMustRunTests", AlwaysPerformMustRunTests, baseProperties.AlwaysPerformMustRunTests, overrideAttrib);
            // Database is added here again, after its earlier entry, so the report holds it more
            // than once and each copy is counted in the statistics.
            CommonFunctions.AddElement("Database", Database, baseProperties.Database, overrideAttrib);
            CommonFunctions.AddElement("Database", Database, baseProperties.Database, overrideAttrib);

            CommonFunctions.AddElement("CheckStateTest", CheckStateTest.ToString(), baseProperties.CheckStateTest.ToString(), overrideAttrib);
            CommonFunctions.AddElement("Notes", Notes, baseProperties.Notes, overrideAttrib);
          
            // Statistics must run after every AddElement call, because it counts only the children
            // already on propertyNode.
            System.Xml.XmlElement statisticsNode = xmlDoc.CreateElement("Statistics");
            Statistics.DetermineStatics(propertyNode, ref xmlDoc, ref statisticsNode);

            propertyNode.AppendChild(statisticsNode);

            // Attached to the parent last, once the element and its statistics are complete.
            parentNode.AppendChild(propertyNode);
        }


        #endregion

    }


    #region Test Tree File Names
    class FileNames
    {
        //Add File names in the XML file
        public static void AddFileNames(string baseFile, string modifiedFile, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement rootNode)
        {
            // Add BaseTree file name
            System.Xml.XmlElement newElement;

            newElement = xmlDoc.CreateElement("BaseTree");
            newElement.InnerText = baseFile;
            rootNode.AppendChild(newElement);

            newElement = xmlDoc.CreateElement("ModifiedTree");
            newElement.InnerText = modifiedFile;
            rootNode.AppendChild(newElement);
        }
    }
    #endregion
}
