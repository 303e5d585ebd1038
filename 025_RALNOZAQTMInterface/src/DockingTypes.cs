using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Diagnostics;


	
namespace RALNOZA.QTMInterface
{
    /// <summary>
    /// TestResultPlugin
    /// RALNOZA developers should only call these events from within QSPR plugins.
    /// For RALNOZA Internal use only.
    /// </summary>
    public class TestResultsPluginEventArgs : System.EventArgs    
    {
        /// <summary>
        /// Left at its default enum value when a constructor without a category is used.
        /// </summary>
        private CallbackCategory mCategory;

        public TestResultsPluginEventArgs()
        {
        }

        /// <summary>
        /// Constructor for Test Results Plugin
        /// </summary>
        /// <param name="key">string key</param>
        public TestResultsPluginEventArgs(string key)
        {
            // Category and message keep their defaults.
            this.key = key;
        }

        /// <summary>
        /// Constructor for Test Results Plugin
        /// </summary>
        /// <param name="key">string key</param>
        /// <param name="message">object message</param>
        public TestResultsPluginEventArgs(string key, Object message)
        {
            this.key = key;
            this.message = message;
        }
		
        /// <summary>
        /// Constructor for Test Results Plugin
        /// </summary>
        /// <param name="mCategory">Category of the message</param>
        /// <param name="key">key for TestResultsPluginEventArg</param>
        public TestResultsPluginEventArgs(CallbackCategory mCategory, string key)
        {
            // Message stays null with this overload.
            this.mCategory = mCategory;
            this.key = key;
        }

        /// <summary>
        /// Constructor for Test Results Plugin
        /// </summary>
        /// <param name="mCategory">Category of the message</param>
        /// <param name="key">key for TestResultsPluginEventArg</param>
        /// <param name="message">Message object from the calling plugin</param>
        public TestResultsPluginEventArgs(CallbackCategory mCategory, string key, Object message)
        {
            this.mCategory = mCategory;
            this.key = key;
            this.message = message;
        }

        /// <summary>
        /// This is the definition of CallBackCategory 
        /// </summary>
        public CallbackCategory MessageCategory
        {
            get { return mCategory; }
            set { mCategory = value; }
        }

		/// <summary>
		/// Starts empty rather than null, so Key is safe to compare when no key is given.
		/// </summary>
		private string key = "";
        /// <summary>
        /// Gets / sets the Key property of a TestResultsPlugin event. 
        /// </summary>
        public string Key
        {
            get { return key; }
            set { key = value; }
        }
	
        /// <summary>
        /// Left null when a constructor without a message is used.
        /// </summary>
        private Object message;
        /// <summary>
        /// Gets / sets the Message object of a TestResultsPlugin event.
        /// </summary>
        public Object Message
        {
            get { return message; }
            set { message = value; }
        }
    }	

    /// <summary>
    /// The Tester Configuration information for the current test program.
    /// </summary>
    [Serializable]
    public class TesterConfigurationInfo
    {
        /// <summary>
        /// default constructor for TesterConfigurationInfo class
        /// </summary>
        public TesterConfigurationInfo()
        {
        }

        /// <summary>
        /// Tester Configuration info
        /// </summary>
        /// <param name="configName">tester config name</param>
        /// <param name="configValue">tester configure value</param>
        public TesterConfigurationInfo(string configName, string configValue)
        {
            Name = configName;
            Value = configValue;
        }

        /// <summary>
        /// Flag to determine if value is editable by the operator.
        /// </summary>
        public bool Editable;

        /// <summary>
        /// Defaults to false, as do the other bool flags here, when created by either constructor.
        /// </summary>
        public bool DisplayAtGoNoGo;

        /// <summary>
        /// Tester configuration name
        /// </summary>
        public string Name = "";

        /// <summary>
        /// Tester configuration value
        /// </summary>
        public string Value = "";

        /// <summary>
        /// description of the tester config name
        /// </summary>
        public string Description = "";

        /// <summary>
        /// Empty by default, like the other string fields, so a deserialized or new instance never
        /// has null text here.
        /// </summary>
        public string ErrorMsg = "";

        /// <summary>
        /// Whether the value is included in test results or not
        /// </summary>
        public bool IncludeInTestResults;

        /// <summary>
        /// Whether the value is appended in.
        /// </summary>
        public bool AddToSessionData;

        /// <summary>
        /// Whether part of unit ID or not.
        /// </summary>
        public bool PartOfUnitID;

        /// <summary>
        /// Empty by default. The regular expression is stored only as text here.
        /// </summary>
        public string RegEx = "";

        /// <summary>
        /// Comma-separated choices offered for the value.
        /// </summary>
        public string DropdownOptions = "";


        /// <summary>
        /// Explicitly false. Only meaningful when the value is linked.
        /// </summary>
        public bool OverwriteWhenLinked = false;

    }

    /// <summary>
    /// DebugWinInfo contains debug window info used when synchronize the scripte mode and QSPR expert mode
    /// </summary>
    public class DebugWinInfo 
    {
        /// <summary>
        /// test node name in script mode
        /// </summary>
        public string currTestTreeName;

        /// <summary>
        /// docked debug contains all window docking positions inside of QSPR
        /// </summary>
        public ArrayList dockedDebugWindows;
    }

    /// <summary>
    /// ConfigFileNameConst defines constant string values for all the configuration files used by QSPR.
    /// For RALNOZA Internal use only.
    /// </summary>
    public class ConfigFileNameConst
    {
        /// <summary>
        /// constant value for DockingTTD.config file.
        /// </summary>
        public const string DOCKING_TTD_CONFIG_FNAME = "DockingTTD.config";

        /// <summary>
        /// constant value for DebugDocking.config file.
        /// </summary>
        public const string DEBUG_DOCKING_FNAME = "DebugDocking.config";

        /// <summary>
        /// constant value for Feature.config file.
        /// </summary>
        public const string FEATURE_FNAME = "Feature.config";

        /// <summary>
        /// constant value for Workspace.config file.
        /// </summary>
        public const string WORKSPACE_CONFIG_FNAME = "Workspace.config";

        /// <summary>
        /// constant value for QTMDocking.config file.
        /// </summary>
        public const string DOCKING_CONFIG_FNAME = "QTMDocking.config";

        /// <summary>
        /// constant value for CustomQTMDocking.config file.
        /// </summary>
        public const string CUSTOM_DOCKING_CONFIG_FNAME = "CustomQTMDocking.config";
        
        /// <summary>
        /// constant value for Traclog.xml file.
        /// </summary>
        public const string TRACE_LOG_FNAME = "TraceLog.xml";

        /// <summary>
        /// constant value for DebugGridLayout.config file.
        /// </summary>
        public const string DEBUG_GRID_LAYOUT_FNAME = "DebugGridLayout.config";

        /// <summary>
        /// constant value for InputParamGrid.config file.
        /// </summary>
        public const string INPUT_PARAM_GRID_FNAME = "InputParamGrid.config";

        /// <summary>
        /// constant value for OutputParamGrid.confg file.
        /// </summary>
        public const string OUTPUT_PARAM_GRID_FNAME = "OutputParamGrid.config";

        /// <summary>
        /// constant value for the TransformConfig.xml file.
        /// </summary>
        public const string TRANSFORM_CONFIG_FNAME = "TransformConfig.xml";

        /// <summary>
        /// constant value for Identity.xslt file.
        /// </summary>
        public const string IDENTITY_TRANSFORM_FNAME = "Identity.xslt";

        /// <summary>
        /// constant value for SuppressedMessageLog.xml file.
        /// </summary>
        public const string SUPPRESSED_TRACE_LOG = "SuppressedMessagesLog.xml";

        /// <summary>
        /// constant value for ParamViewLayout.config file.
        /// </summary>
        public const string TTD_PARAM_VIEW_LAYOUT_FNAME = "ParamViewLayout.config"; 

    }

    /// <summary>
    /// This public class should not be used, it provides the name of the style sheet from version 4.3.0.0,
    /// retained here for compatibility.
    /// </summary>	
    public class FileNameConst
    {
        /// <summary>
        /// style sheet name.
        /// </summary>	
        public const string STYLE_SHEET_FILE_NAME = "QTMData.xsl";

    }
    /// <summary>
    /// ImportTestsInfo encapsulate various information about importing test node, including file path, destination
    /// </summary>	
	public class ImportTestsInfo
	{
		/// <summary>
		/// test node list that will be imported into test tree
		/// </summary>
		public List<string> TestList;

		/// <summary>
		/// file path of the test nodes
		/// </summary>
		public string FilePath;

		/// <summary>
		/// destination test node name
		/// </summary>
		public string DestinationName;

		/// <summary>
		/// insert position in the test tree
		/// </summary>
		public Position InsertPosition;

		/// <summary>
		/// if an import should be in folder - default is true
		/// </summary>
		public bool InsertInFolder;

		/// <summary>
		/// if the root folder should be removed when importing
		/// </summary>
		public bool RemoveRootFolder;

        /// <summary>
        /// default constructor for ImportTestsInfo class
        /// </summary>
        public ImportTestsInfo()
        {
            // Imports default to the first position inside a folder, keeping the root folder.
            InsertPosition = Position.First;
			InsertInFolder = true;
			FilePath = "";
			DestinationName = "";
			RemoveRootFolder = false;
        }
	}

    /// <summary>
    /// CreateFolderInfo encapsulate various information about creating folders
    /// </summary>	
	public class CreateFolderInfo
	{
		/// <summary>
		/// destination node name
		/// </summary>
		public string DestinationName;

		/// <summary>
		/// new folder name
		/// </summary>
		public string NewFolderName;

		/// <summary>
		/// insert position
		/// </summary>
		public Position InsertPosition;

        /// <summary>
        /// if the new folder is test index or not
        /// </summary>
		public bool IsTestIndex;

        /// <summary>
        /// default constructor
        /// </summary>
		public CreateFolderInfo ()
		{
			// Every constructor fills in IsTestIndex and InsertPosition, defaulting to First and
			// false when not given.
			InsertPosition = Position.First;
			NewFolderName = "";
			DestinationName = "";
			IsTestIndex = false;
		}

        /// <summary>
        /// constructor includes new folder name and destination node name
        /// </summary>
        /// <param name="newFolderName">new folder name</param>
        /// <param name="destinationName">destination node name</param>
		public CreateFolderInfo (string newFolderName, string destinationName)
		{
			InsertPosition = Position.First;
			NewFolderName = newFolderName;
			DestinationName = destinationName;
			IsTestIndex = false;
		}

        /// <summary>
        /// constructor includes new folder name, destination node name & position
        /// </summary>
        /// <param name="newFolderName">new folder name</param>
        /// <param name="destinationName">destination node name</param>
        /// <param name="insertPosition">insert position</param>
		public CreateFolderInfo (string newFolderName, string destinationName, Position insertPosition)
		{
			InsertPosition = insertPosition;
			NewFolderName = newFolderName;
			DestinationName = destinationName;
			IsTestIndex = false;
		}

        /// <summary>
        /// constructor include new folder name, destination node name, insert position, and if the new folder is test index or not
        /// </summary>
        /// <param name="newFolderName">new folder name</param>
        /// <param name="destinationName">destination name</param>
        /// <param name="insertPosition">insert position</param>
        /// <param name="isTestIndex">if the new folder is test index or not</param>
		public CreateFolderInfo (string newFolderName, string destinationName, Position insertPosition, bool isTestIndex)
		{
			InsertPosition = insertPosition;
			NewFolderName = newFolderName;
			DestinationName = destinationName;
			IsTestIndex = isTestIndex;
		}
	}


    /// <summary>
    /// This contains the node name and node notes.  It is used to exchange information between plugins and QTM -
    /// Use a SPECIAL_MESSAGE type to request the node notes.
    /// </summary>
    public class NodeNotesInfo
    {
        /// <summary>
        /// No default constructor is provided, so both values come from the constructor and may be
        /// null.
        /// </summary>
        string nodeName;
		string nodeNotes;

        public string NodeName 
        {
            get {return nodeName;}
            set {nodeName = value;}
        }

        public string NodeNotes 
        {
            get {return nodeNotes;}
            set {nodeNotes = value;}
        }

        /// <summary>
        /// constructor includes node name and node notes
        /// </summary>
        /// <param name="name">node name</param>
        /// <param name="notes">node notes</param>
        public NodeNotesInfo(string name, string notes)
        {
            NodeName = name;
            NodeNotes = notes;
        }

    }

    /// <summary>
    /// NodeDescriptionInfo contains node name and node description
    /// </summary>
    public class NodeDescriptionInfo
    {

        /// <summary>
        /// As with NodeNotesInfo, both values come from the constructor and may be null.
        /// </summary>
        string nodeName;
        string nodeDescription;

        /// <summary>
        /// node name
        /// </summary>
        public string NodeName 
        {
            get {return nodeName;}
            set {nodeName = value;}
        }

        /// <summary>
        /// node description
        /// </summary>
        public string NodeDescription 
        {
            get {return nodeDescription;}
            set {nodeDescription = value;}
        }


        /// <summary>
        /// constructor includes node name and node description
        /// </summary>
        /// <param name="name">node name</param>
        /// <param name="description">node description</param>
        public NodeDescriptionInfo(string name, string description)
        {
            NodeName = name;
            NodeDescription = description;
        }
    }


    /// <summary>
    /// BasePlugin
    /// For RALNOZA Internal use only.
    /// </summary>	
	public class BasePlugin : UserControl
	{
        /// <summary>
        /// These separators are used for composing loop identifiers: one for a loop value, one
        /// between loops, and one between loop scenarios. Changing any of them changes every name
        /// built with them.
        /// </summary>
        public const string LOOPVALUE_SEP = "__";
        public const string LOOPS_SEP = "_._";
        public const string LOOPSCENARIO_SEP = "_ _";

        protected WSpaceConfig wsc;

	    protected ConfigInfo plugInConfigInfo = new ConfigInfo();
		protected bool isSafeToExit = true;

        /// <summary>
        /// OnConfigInfo gets called once before the plug in is loaded
        /// plug ins can perform initialization code here
        /// </summary>
        /// <param name="wsc">workspace configure</param>
        public virtual void OnConfigInfo(WSpaceConfig wsc) 
        {
            // Derived classes that override this method must call the base version, or the
            // protected wsc field stays null.
            this.wsc = wsc;
        }

		/// <summary>
		/// The base implementation accepts every menu message by returning true. Keys come from
		/// MenuMessageKeys.
		/// </summary>
		public virtual bool MenuMessages(string MenuMessage)
		{
            return true;
		}

		public virtual void OnMsg(ArrayList message)
		{
		}

        public virtual void OnGenericMessage(string messageType, GenericTestData data)
        {
        }

        /// <summary>
        /// OnGenericParamMessage event receives notifications bsed upon:
        /// TestResult,InputParam with parameter details
        /// </summary>
        /// <param name="messageType">TestResult,InputParam</param>
        /// <param name="id">Test Name or Unique Test ID(if Trace Level = Important/VERY IMPORTANT)</param>
        /// <param name="name">parameter name</param>
        /// <param name="value">value</param>
        /// <param name="units">units</param>
        /// <param name="lowerLimit">parameter lower limit</param>
        /// <param name="upperLimit">parameter upper limit</param>
        public virtual void OnGenericParamMessage(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit)
        {
        }
		
        /// <summary>
        /// This event fires when someone posts a Generic Box Message.
        /// </summary>
        /// <param name="customData">message contained an object</param>
        public virtual void OnCustomMessage(object customData)
        {
        }

        /// <summary>
        /// Sends a message to the plugin that it should evaluate whether it is safe
        /// to close right now.  This method returns true if there is no reason to 
        /// stop closing, or false if closing should be aborted.  If this method returns
        /// false, each plugin _should_ give the reason why it is not safe.
        /// </summary>
        public virtual bool Closing()
        {
            // By default a plugin never blocks closing; overrides return false to stop the close.
            return true;
        }

		public virtual ConfigInfo PlugInConfigInfo 
		{
			get { 
				return plugInConfigInfo; }
			set {
				plugInConfigInfo = value;
			}
		}


		/// <summary>
		/// Defaults to true, so a plugin that never sets it does not hold up exit.
		/// </summary>
		public virtual bool IsSafeToExit 
		{
			get { return isSafeToExit; }
			set {isSafeToExit = value;}
		}

 



    }
	
    /// <summary>
    /// Define plug-in debug windows
    /// For RALNOZA Internal use only.
    /// </summary>	
    public class DebugWindowPlugIn : BasePlugin
    {

        public virtual void DebugText (string winName, string winText)
        {
        }

        public virtual string Caption 
        {
            get {return string.Empty;}
        }

        public virtual bool AppendText 
        {
            // Write-only, with a setter that does nothing until overridden.
            set {}
        }

        //---------------------//
        // TPL2 Related Methods
        //---------------------//
        // default functions for OnTpl2Message and OpenFile

        // Each TestTree Plugin must have this function.  If the plugin does not overload
        // it, this code will do nothing.
        public virtual void OnTpl2Message(string windowName, Tpl2Command command, Tpl2Info tpl2Info)
        {
        }
        // Interactive TestTree plugins must overload this method, to handle "open" events from the 
        // docking control and other sources.  Other TestTree plugins need not do anything.
        public virtual void OpenFile(string fileName)
        {
        }

        //-------------------//
        // HTML related
        //-------------------//
        // if a dhtmlEditor is the DebugPlugin then the firstrun will want to be able to 
        // write an HTML based file to it
        public virtual void OnHTMLMessage (string windowName, HTMLCommand command, string textStr)
        {

        }


    }




    /// <summary>
    /// TestResultPlugin
    /// RALNOZA developers should only call these events from within QSPR plugins.
    /// For RALNOZA Internal use only.
    /// </summary>	
    public class TestResultPlugin : BasePlugin
    {
        private bool getDebugMsg = false;

		/// <summary>
		/// The handler returns a result, so with several subscribers only the last one's return
		/// value reaches the caller.
		/// </summary>
		public delegate CallbackResultInfo TestResultsPluginEventHandler(object sender, TestResultsPluginEventArgs e);
	    public event TestResultsPluginEventHandler OnTestResultsPluginEventHandler;

        /// <summary>
        /// delegate test results plugin eventhandler
        /// </summary>
        /// <param name="e">test results plugin event args</param>
		protected CallbackResultInfo OnTestResultsPlugin(TestResultsPluginEventArgs e)
		{
			// When no subscriber is attached, the caller gets a new default CallbackResultInfo
			// instead of null, so the result can be read without a null check.
			if (OnTestResultsPluginEventHandler != null)
				return OnTestResultsPluginEventHandler(this, e);
			else 
				return new CallbackResultInfo();
  		}

        public virtual void OnDebugMsg(DebugMsgType msgType, object msgInfo)
        {
        }

        public virtual string Caption
        {
            get { return string.Empty; }
        }

        public virtual bool GetDebugMsg
        {
            get { return getDebugMsg; }
        }

    }
	
    /// <summary>
    /// DockingControlForm plugin class, i.,e main userinterface, all debug window are located here.
    /// For RALNOZA Internal use only.
    /// </summary>	
    public class UserWindows : UserControl	
    {
        /// <summary>
        /// An event for a user plugin
        /// </summary>
        public UserPluginHandler OnUserPluginHandler;
        /// <summary>
        /// UserPluginHandler is a plain delegate field, so any holder can replace or invoke it.
        /// </summary>
        public delegate CallbackResultInfo UserPluginHandler(object sender, TTDPluginEventArgs e);
    }
	/// <summary>
    /// The config information for each plugin. 
	/// For RALNOZA Internal use only.
	/// </summary>
    [Serializable]
    public class ConfigInfo
    {
        /// <summary>
        /// Values and Names are parallel lists loaded from the configuration file. Index i in one
        /// goes with index i in the other, so both must be changed together.
        /// </summary>
        private ArrayList Values = new ArrayList();
        private ArrayList Names = new ArrayList();
        private string name = "base";
		/// <summary>
		/// The constructor overwrites the field initializer, so a new instance always starts with
		/// PlugInName "test", not "base".
		/// </summary>
		public ConfigInfo() {
            name = "test";
        }

		/// <summary>
		/// The name of the plug-in.  This is loaded from the configuration file.
		/// </summary>
		public string PlugInName 
		{
			get 	{ return name; 	}
			set 	{ 
					name = value;
			}
		}
	
		/// <summary>
		/// The values for the plug-in.  This is loaded from the configuration file.
		/// </summary>
		[XmlElementAttribute(Type = typeof(ArrayList))]
		[XmlElementAttribute(Type = typeof(string))]
		public ArrayList PlugInConfigValues	 
		{ 
			get { return Values; 	} 
			set { 
					Values = value;	
				}
		}
	
		/// <summary>
		/// The names for the plug-in.  This is loaded from the configuration file.
		/// </summary>
		[XmlElementAttribute(Type = typeof(string))]
		public ArrayList PlugInConfigNames	 
		{ 
			get { return Names; 	} 
			set { 
					Names = value;	
				}
		}
    };

    /// <summary>
    /// TTD Plugin, this is for Test Tree related plug in.
    /// For RALNOZA Internal use only.
    /// </summary>
 	public class TTDPlugIn : BasePlugin
	{
        private bool getDebugMsg = false;

        /// <summary>
        /// Both plugin kinds use TTDPluginEventArgs, but this delegate is separate from
        /// UserWindows.UserPluginHandler.
        /// </summary>
        public delegate CallbackResultInfo TTDPluginHandler(object sender, TTDPluginEventArgs e);

        /// <summary>
        /// An event for a TTD plugin.
        /// </summary>
        public TTDPluginHandler OnTTDPluginHandler;
        /// <summary>
        /// Allow the Plug-in code to fireall to subscriber methods that we are done!
        /// </summary>
        public event TTDSubmitClickHandler submitClicked;
        /// <summary>
        /// Fire the event
        /// </summary>
        /// <param name="e"></param>
        protected void DoClick(EventArgs e) 
        {
            // The null check keeps DoClick a no-op when nothing subscribes. The event field is
            // read twice, so an unsubscribe on another thread between the check and the call could
            // leave it null.
            if (submitClicked != null) submitClicked(this, e);
        }


        /// <summary>
        /// Plugins that need to be fired directly from the main app can use this function
        /// </summary>
		public virtual void CalledFromMainAppFunction()
		{
		}

        /// <summary>
        /// For global setup
        /// </summary>
        /// <returns> the array containing the tester config data</returns>
        public virtual ArrayList GetConfiguration()
        {
            // A null return means the plugin supplies no tester configuration; callers must check
            // for it.
            return null;
        }

        /// <summary>
        /// For global setup
        /// </summary>
        /// <param name="testerConfgiFile">The tester config file</param>
        /// <param name="refresh">Either fetch it from the last time or re-read it from file.</param>
        /// <returns>List of objects containing the config data</returns>
        public virtual ArrayList GetConfiguration(string testerConfgiFile, bool refresh)
        {
            // Returns null by default whatever the arguments are.
            return null;
        }

        public virtual void OnDebugMsg(DebugMsgType msgType, object msgInfo)
        {
        }

        /// <summary>
        /// The setter discards the value and the getter returns empty until overridden.
        /// </summary>
        public virtual string XmlTreeName
		{
			set{}
			get{ return "";}
		}

		public virtual string Caption
		{
			get { return string.Empty;}
		}

		public virtual ImageList ToolImages
		{
			get{return null;}
		}

        public virtual ArrayList ToolbarItems
		{
			get{return null;}
		}

        public virtual bool GetDebugMsg 
        {
            get { return getDebugMsg; }
        }
	}


	/// <summary>
	/// DebugInfo contains information about debug message 
	/// </summary>
	public class DebugInfo 
	{
        /// <summary>
        /// debug message window title name
        /// </summary>
		public string strWindowName;
		
        /// <summary>
        /// the debug message text 
        /// </summary>
		public string strWindowText;

        /// <summary>
        /// constructor for Debuginfo class
        /// </summary>
        /// <param name="WinName">debug message window title name</param>
        /// <param name="WinText">debug message text</param>
        /// <param name="traceLevel">tracelevel for the message</param>
	    public DebugInfo(string WinName, string WinText, TraceLevel traceLevel)
		{
			strWindowName = WinName;
			strWindowText = WinText;
            // A message sent this way carries its trace level, so it can be filtered against the
            // trace settings.
            this.traceLevel = traceLevel;
		}

        /// <summary>
        /// For messages that are sent based on trace settings, this is the trace level
        /// </summary>
        public TraceLevel traceLevel;
	}


    public class  PrintMsgInfo
    {
        /// <summary>
        /// pane name to append message into
        /// </summary>
        public string strWindowName;
  	
        /// <summary>
        /// message buffers
        /// </summary>
    	public string[] Msgs;

        /// <summary>
        /// checking the flag to see if need to put a header on top of the message
        /// </summary>
	    public PrintMsgOptions IsHeaders;
	
        /// <summary>
        /// costructors for printMsgInfo class
        /// </summary>
        /// <param name="name">pane name</param>
        /// <param name="msgs">message buffer</param>
        /// <param name="isHeaders">flag for the header or not</param>
	    public PrintMsgInfo(string name, string[] msgs, PrintMsgOptions isHeaders)
	    {
		// The message array is stored by reference.
		strWindowName = name;
		Msgs = msgs;
		IsHeaders = isHeaders;
	    }
    }

    /// <summary>
    /// pluginTypes
    /// For RALNOZA Internal use only.
    /// </summary>
    public class PluginTypes
    {	
        /// <summary>
        /// No plugin defined
        /// </summary>
        public const byte NONE = 0x0;
        /// <summary>
        /// Test tree plugin defined
        /// </summary>
        public const byte TEST_TREE = 0x1;
        /// <summary>
        /// Test result plugin defined
        /// </summary>
        public const byte TEST_RESULT = 0x2;
        /// <summary>
        /// Debug pluign defined
        /// </summary>
        public const byte DEBUG = 0x4;
        /// <summary>
        /// All the plugins defined
        /// </summary>
        public const byte ALL = TEST_TREE + TEST_RESULT + DEBUG;
    }
    /// <summary>
    /// Types of messages that can be returned in a generic message box
    /// For RALNOZA Internal use only.
    /// </summary>
    public class GenericMessageTypes
    {
        /// <summary>
        /// tests starting to run
        /// </summary>
        public const string START_TEST = "StartTest";
        /// <summary>
        /// test result message
        /// </summary>
        public const string TEST_RESULT = "TestResult";
        /// <summary>
        /// output parameter message
        /// </summary>
        public const string OUTPUT_PARAM = "OutputParam";
        /// <summary>
        /// start context
        /// </summary>
        public const string START_CONTEXT = "StartContext";
        /// <summary>
        /// end context
        /// </summary>
        public const string END_CONTEXT = "EndContext";

        /// <summary>
        /// Loop messages carry LoopName, LoopParamName and LoopParamValue in GenericTestData.
        /// </summary>
        public const string START_LOOP = "StartLoop";

        public const string END_LOOP = "EndLoop";
    }
    /// <summary>
    /// GenericTestData - test data type
    /// </summary>
    public class GenericTestData
    {    
        /// <summary>
        /// full test name including full path information
        /// </summary>
        public string TestFullPath;
        
        /// <summary>
        /// time at which the tests started to run
        /// </summary>
        public DateTime Time;

        /// <summary>
        /// loop name
        /// </summary>
        public string LoopName;

        /// <summary>
        /// parameter name in a looped param
        /// </summary>
        public string LoopParamName;

        /// <summary>
        /// parameter value in a looped param
        /// </summary>
        public string LoopParamValue;

        /// <summary>
        /// Test result
        /// </summary>
        public string TestResult;

        /// <summary>
        /// list of parameter values
        /// </summary>
        public List<ParamValue> ParamValues;
    }



	/// <summary>
	/// ParamViewPlugIn
    /// For RALNOZA Internal use only.
	/// </summary> 
	public class ParamViewPlugIn : BasePlugin
	{
		/// <summary>
		/// OnParameterChanged event
		/// </summary>
		public event ParameterChangedHandler OnParameterChanged;
		protected void OnParamChanged(ParamChangedEventArgs e)
		{
			// Raising the event with no subscribers is a no-op.
			if (OnParameterChanged != null) OnParameterChanged(this, e); 
		}
		
		/// <summary>
		/// ParametersUpdated method
		/// </summary>
		public virtual void ParametersUpdated(List<ParamValue> changedParams)
		{
		}
		
		/// <summary>
		/// Caption property
		/// </summary>
		public virtual string Caption
		{
			get {return string.Empty;}
		}
		
		/// <summary>
		/// TestList property
		/// </summary>
		public virtual List<string> TestList
		{
			// A new empty list is returned on each call, so changes made by a caller do not
			// persist. Overrides supply the real test list.
			get 
			{ 
				return new List<string>();
			}
		}
	}

	/// <summary>
	/// ParamChangedEventArgs class - parameter change event data
	/// </summary>
	public class ParamChangedEventArgs : System.EventArgs 
	{
		/// <summary>
		/// contructor for ParamChangedEventArgs
		/// </summary>
		/// <param name="parameters">paramters changed</param>
		/// <param name="updateChangesToAll">update changes to all tests</param>
		/// <param name="fieldsChanged">fields that have been changed</param>
		public ParamChangedEventArgs(List<ParamValue> parameters, bool updateChangesToAll, ParamFieldChanged fieldsChanged)
		{
			// The list reference is stored as given, not copied, so the caller and handlers share
			// it.
			this.parameters = parameters;
			this.updateChangesToAll = updateChangesToAll;
			changedItems = fieldsChanged;
		}
		
		List<ParamValue> parameters;

		public List<ParamValue> Parameters
		{
			get {return parameters;}
		}

        bool updateChangesToAll;

		public ParamFieldChanged ChangedField
		{
			get { return changedItems; }
		}

		/// <summary>
		/// The constructor parameter is fieldsChanged, but the value is stored here and exposed
		/// through ChangedField.
		/// </summary>
		ParamFieldChanged changedItems;

        public bool UpdateChangesToAll
        {
            get { return updateChangesToAll; }
        }
	}

	/// <summary>
	/// PropPlugIn
	/// For RALNOZA Internal use only.
	/// </summary> 
	public class PropPlugIn : BasePlugin
	{
		public event TTDSubmitClickHandler submitClicked;
        /// <summary>
		/// DoClick method
		/// </summary>
		protected void DoClick(EventArgs e) 
		{
			// Same pattern as in TTDPlugIn: firing with no subscribers does nothing.
			if (submitClicked != null) submitClicked(this, e);
		}


		/// <summary>
		/// For plugins that need to call code on the parent.
		/// </summary>
		public virtual void CalledFromMainAppFunction()
		{
		}

		public virtual string Caption
		{
			get { return string.Empty;}
		}

	}

    /// <summary>
    /// A class containing key values for the MenuMessages function in BasePlugin
    /// </summary>
    public class MenuMessageKeys
    {
        /// <summary>
        /// New menu message key
        /// </summary>
        public const string NEW = "New";

        /// <summary>
        /// Open menu message key
        /// </summary>
        public const string OPEN = "Open";
        
        /// <summary>
        /// Stop Tree menu message key
        /// </summary>
        public const string STOP_TREE = "Stop Tree";
        
        /// <summary>
        /// Run Tree menu message key
        /// </summary>
        public const string RUN_TREE = "Run Tree";

        /// <summary>
        /// Save menu message key
        /// </summary>
        public const string SAVE = "Save";
        
        /// <summary>
        /// Save As menu message key
        /// </summary>
        public const string SAVE_AS = "SaveAs";
        
        /// <summary>
        /// Save As QSPR format menu message key
        /// </summary>
        public const string SAVE_AS_QSPR_FORMAT = "Save As QSPR Format";

        /// <summary>
        /// Synchronize test tree menu message key
        /// </summary>
        public const string SYNCHRONIZE_TEST = "Synchronize";

        /// <summary>
        /// Exit menu message key
        /// </summary>
        public const string EXIT = "Exit";

        /// <summary>
        /// Resent Tree's Icons menu message key
        /// </summary>
        public const string RESET_TREE_ICONS = "Reset Tree Icons";
        
        /// <summary>
        /// Resent all the Tree's Icons menu message key
        /// </summary>
        public const string RESET_ALL = "Reset All";

        /// <summary>
        /// Key sent through MenuMessages to restore the saved window layout.
        /// </summary>
        public const string RESTORE_WINDOW_LAYOUT = "Restore Window Layout";

        /// <summary>
        /// Abort menu message key
        /// </summary>
        public const string ABORT = "Abort";

        /// <summary>
        /// Resume menu message key
        /// </summary>
        public const string RESUME = "Resume";

        /// <summary>
        /// Pause menu message key
        /// </summary>
        public const string PAUSE = "Pause";

        /// <summary>
        /// Set Simulation Mode menu message key
        /// </summary>
        public const string SIMULATION_MODE = "Simulation Mode";
        
        /// <summary>
        /// Cut (test) menu message key
        /// </summary>
        public const string CUT = "Cut";

        /// <summary>
        /// Copy (test) menu message key
        /// </summary>
        public const string COPY = "Copy";
        
        /// <summary>
        /// Paste (test) menu message key
        /// </summary>
        public const string PASTE = "Paste";
        
        /// <summary>
        /// Delete test menu message key
        /// </summary>
        public const string DELETE = "Delete";

        /// <summary>
        /// Run test menu message key
        /// </summary>
		public const string RUN_TEST = "Run Test";

        /// <summary>
        /// Loop Setup menu message key
        /// </summary>
		public const string LOOP_SETUP = "Loop Setup";

        /// <summary>
        /// Add script menu message key
        /// </summary>
        public const string ADD_SCRIPT = "Add Script";
        
        /// <summary>
        /// Add script parameter menu message key
        /// </summary>
        public const string ADD_SCRIPT_PARAMETER = "Add Script Parameter";
        
        /// <summary>
        /// Add DLL menu message key
        /// </summary>
        public const string ADD_DLL = "Add DLL";
        
        /// <summary>
        /// Add DLL path menu message key
        /// </summary>
        public const string ADD_DLL_PATH  = "Add DLL Path";

        /// <summary>
        /// Enabling DLL paths menu message key
        /// </summary>
        public const string ENABLE_DLL_PATHS = "Enable DLL Paths";

        /// <summary>
        /// Enabling regular expressions in node name
        /// </summary>
        public const string ENABLE_REGEX = "Enable Regular Expression Support";

        /// <summary>
        /// Load DLL menu message key
        /// </summary>
        public const string LOAD_DLL = "Load DLL";
        
        /// <summary>
        /// UnLoad DLL menu message key
        /// </summary>
        public const string UNLOAD_DLL = "UnLoad DLL";
        
        /// <summary>
        /// Delete DLL menu message key
        /// </summary>
        public const string DELETE_DLL = "Delete DLL";
        
        /// <summary>
        /// Node folder menu message key
        /// </summary>
        public const string NEW_FOLDER = "New Folder";

        /// <summary>
        /// Property sheet plugin menu message key
        /// </summary>
        public const string SHOW_PROPERT = "Show Property";
        
        /// <summary>
        /// QTM Loaded menu message key
        /// </summary>
        public const string QTM_LOADED = "QTM Loaded";


        /// <summary>
        /// These three keys create a condition based on a test parameter, a test result or a global
        /// variable.
        /// </summary>
        public const string CREATE_CONDITION_ON_TEST_PARAM = "Create Condition On Test Parameter";

        public const string CREATE_CONDITION_ON_TEST_RESULT = "Create Condition On Test Result";

        public const string CREATE_CONDITION_ON_GLOBAL_VAR = "Create Condition On Global Variable";

        /// <summary>
        /// Set test condition menu message key
        /// </summary>
        public const string SET_CONDITION = "Set Test Condition";

        /// <summary>
        /// Set test condition active key
        /// </summary>
        public const string SET_CONDITION_ACTIVE = "Set Test Condition Active";


        /// <summary>
        /// Set or get a specfic test node's properity menu message key
        /// </summary>
        public const string SET_TEST_PROPERTY = "Set Test Property";
        
        /// <summary>
        /// Get a specfic test node's properity value menu message key
        /// </summary>
        public const string GET_TEST_PROPERTY_VALUE = "Get Test Property Value";
        
        /// <summary>
        /// Get next node menu message key
        /// </summary>
        public const string GET_NEXT_NODE = "Get Next Node";
        
        /// <summary>
        /// Get the parent node menu message key
        /// </summary>
        public const string GET_PARENT_NODE = "Get Parent Node";
        
        /// <summary>
        /// Force TTD to have the focus
        /// </summary>
        public const string BRING_TREE_IN_FOCUS = "Bring Tree In Focus";
        
        /// <summary>
        /// Send status bar message menu message key
        /// </summary>
        public const string STATUS_BAR_MESSAGE = "Status Bar";
        
        /// <summary>
        /// Send new tree message menu message key
        /// </summary>
        public const string TREE_CHANGED = "Tree Changed";
       
		/// <summary>
		/// Unlike most keys here this one has no spaces, so it must be matched exactly as written.
		/// </summary>
		public const string REGISTER_TREE = "RegisterTree";
		
        /// <summary>
        /// Registration is bracketed by begin and end keys, with a separate key for failure.
        /// </summary>
        public const string REGISTRATION_BEGIN = "Registration Begin";

        public const string REGISTRATION_END = "Registration End";

        public const string REGISTRATION_FAILED = "Registration Failed";

        /// <summary>
        /// Sent by TestTreeFns.SelectTest with a SelectNodeInfo message.
        /// </summary>
        public const string SELECT_TEST_NODE = "Select Test Node";

        /// <summary>
        /// Sent by TestTreeFns.RunSelectedTest with the caller's parameter list as the message.
        /// </summary>
        public const string RUN_SELECTED_TEST = "Run Selected Test";

        /// <summary>
        /// Sent by TestTreeFns.GetSelectedTestParam; the parameters come back in the result
        /// message.
        /// </summary>
        public const string GET_SELECTED_TEST_PARAMETERS = "Get Selected Test Parameters";

        /// <summary>
        /// Sent by TestTreeFns.GetSelectedTestResult; the result message is unboxed as a
        /// TestResult.
        /// </summary>
        public const string GET_SELECTED_TEST_RESULT = "Get Selected Test Result";

        /// <summary>
        /// Set Global Variables from tester config menu message key
        /// </summary>
        public const string UPDATE_GLOBALVBLE_WITH_TESTER_CONFIG = "Update Global Variables with Tester Config";

        /// <summary>
        /// Set SN menu message key
        /// </summary>
        public const string SET_SN = "Set Serial Number";
             
        /// <summary>
        /// Set user input menu message key
        /// </summary>
        public const string SET_USER_INPUT = "Set User Input";
             
        /// <summary>
        /// Set (get) a parameter value menu message keys
        /// </summary>
        public const string SET_TEST_PARAMETER_IN_ALL_TESTS = "Set Test Parameter In All Tests";
        
        /// <summary>
        /// Set a test to skip the runSequence menu message key
        /// </summary>
        public const string SET_SKIP_RUN_SEQUENCE = "Set Skip Run Sequence";
             
        /// <summary>
        /// Set (get) a parameter value menu message keys
        /// </summary>
        public const string SET_TEST_PARAMETER = "Set Test Parameter";
        
        /// <summary>
        /// Get a parameter value menu message key
        /// </summary>
        public const string GET_TEST_PARAMETER_VALUE = "Get Test Parameter Value";
        
        /// <summary>
        /// Set (get) all test parameter limits menu message key
        /// </summary>
        public const string SET_PARAM_LIMITS = "Set Parameter Limits";
        
        /// <summary>
        /// Set (get) test parameter limit menu message key
        /// </summary>
        public const string SET_PARAM_LIMIT = "Set Parameter Limit";
        
        /// <summary>
        /// Get test parameter limit menu message key
        /// </summary>
        public const string GET_PARAM_LIMIT = "Get Parameter Limit";
        
        /// <summary>
        /// Get test parameter units menu message key
        /// </summary>
        public const string GET_PARAM_UNITS = "Get Parameter Units";
        
        /// <summary>
        /// Set test parameter units menu message key
        /// </summary>
        public const string SET_PARAM_UNITS = "Set Parameter Units";
        
        /// <summary>
        /// Set (get) a specfic node.param menu message keys
        /// </summary>
        public const string SET_TEST_PARAMETER_IN_FOLDER = "Set Test Parameter In Folder";
        
        /// <summary>
        /// Set QTM software root name menu message key
        /// </summary>
        public const string SET_ROOT_NAME = "Set Root Name";

        /// <summary>
        /// Import tests menu message key
        /// </summary>
        public const string IMPORT_TESTS = "Import Tests";
        
        /// <summary>
        /// Rename test menu message key
        /// </summary>
        public const string RENAME_TEST = "Rename Test";

        /// <summary>
        /// Get Go/NoGo status menu message key
        /// </summary>
        public const string GET_GONOGO_STATUS = "Get GoNoGo Status";

        /// <summary>
        /// Written without spaces, like DeleteTest and AddTestToSelection.
        /// </summary>
        public const string ADD_TEST = "AddTest";


        /// <summary>
        /// Get node index menu message key
        /// </summary>
        public const string GET_TEST_INDEX = "Get Test Index";
        
        /// <summary>
        /// See if a given node is a folder menu message key
        /// </summary>
        public const string IS_NODE_FOLDER = "Is Node Folder";
        
        /// <summary>
        /// Add test to test tree selection, if doclick then will run test
        /// </summary>
        public const string ADD_TEST_TO_SELECTION = "AddTestToSelection";
        
        /// <summary>
        /// Export node to text file menu message key
        /// </summary>
        public const string EXPORT_TO_TEXT_FILE = "Export Node to Text File";

        /// <summary>
        /// Distinct from the "Delete" key above, so the two cannot be used in place of each other.
        /// </summary>
        public const string DELETE_TEST = "DeleteTest";

        /// <summary>
        /// Suppress all messages menu message key
        /// </summary>
        public const string SUPPRESS_ALL_MESSAGES = "Suppress All Messages";

        /// <summary>
        /// Enable tracing menu message key
        /// </summary>
        public const string ENABLE_TRACING = "Enable Tracing";

        /// <summary>
        /// Suppress SN dialog menu message key
        /// </summary>
        public const string SUPPRESS_SN_DIALOG = "Suppress SN Dialog";

        /// <summary>
        /// Suppress results dialog menu message key
        /// </summary>
        public const string SUPPRESS_RESULTS_DIALOG = "Suppress Results Dialog";

        /// <summary>
        /// Get software version menu message key
        /// </summary>
        public const string GET_VERSION = "Get Version";

        /// <summary>
        /// Get CloseHidesUI property menu message key
        /// </summary>
        public const string GET_CLOSE_HIDES_UI = "Get Close Hides UI";
        
        /// <summary>
        /// Set CloseHidesUI property menu message key
        /// </summary>
        public const string SET_CLOSE_HIDES_UI = "Set Close Hides UI";

        /// <summary>
        /// Toolbar item place holder menu message key
        /// </summary>
        public const string TOOLBAR_ITEM_SEPARATOR = "#####";






        /// <summary>
        /// The private constructor stops instances; the class exists only for its constants.
        /// </summary>
        private MenuMessageKeys()
        {
        }
    }

    /// <summary>
    /// A class containing the keys for the SpecialCommand message type.
    /// </summary>
    public class SpecialCommands
    {
        /// <summary>
        /// Keys for special-command messages; they are matched as exact strings.
        /// </summary>
        public const string SET_WINDOW_BG = "Set Window Background Color";   // Message key 

        public const string HIDE_WINDOW = "Hide Window";                    // Message key

        public const string SHOW_WINDOW = "Show Window";                    // Message key


        // For SpecialMessage, key = CreateFolder
        public const string CREATE_FOLDER = "Create Folder";

        /// <summary>
        /// Loop type can be set on a test or, with the next key, inside a folder.
        /// </summary>
        public const string SET_LOOP_TYPE = "Set Loop Type";

        // For SpecialMessage, key = SetLoopTypeInFolder
        public const string SET_LOOP_TYPE_IN_FOLDER = "Set Loop Type In Folder";

        // For SpecialMessage, key = EnableLoopRow
        public const string ENABLE_LOOP_ROW = "Enable Loop Row";

        // For SpecialMessage, key = SetNodeDescription
        public const string SET_NODE_DESCRIPTION = "Set Node Description";

        // For SpecialMessage, key = SetNodeNotes
        public const string SET_NODE_NOTES = "Set Node Notes";

        // For SpecialMessage, key = GetNodeDescription
        public const string GET_NODE_DESCRIPTION = "Get Node Description";

        // For SpecialMessage, key = GetNodeNotes
        public const string GET_NODE_NOTES = "Get Node Notes";

        // For SpecialMessage, key = Errors Exist
        public const string ERRORS_EXIST = "Errors Exist";

        // For SpecialMessage, key = Set Errors Exist
        public const string SET_ERRORS_EXIST = "Set Errors Exist";

        // For SpecialMessage, key = Get Test Checked
        public const string GET_TEST_CHECKED = "Get Test Checked";

        // For SpecialMessage, key = Set Test Checked
        public const string SET_TEST_CHECKED = "Set Test Checked";

        // For SpecialMessage, key = Get Loop Names
        public const string GET_LOOP_NAMES = "Get Loop Names";

        // For SpecialMessage, key = Get Loop Rows Enabled
        public const string GET_LOOP_ROWS_ENABLED = "Get Loop Rows Enabled";

        // For SpecialMessage, key = Get Param Looped Test Name
        public const string GET_PARAM_LOOPED_TEST_NAME = "Get Param Looped Test Name";

        // For SpecialMessage, key = Get Loop Param Name
        public const string GET_LOOP_PARAM_NAME = "Get Loop Param Name";

        /// <summary>
        /// The private constructor stops instances of this constants-only class.
        /// </summary>
        private SpecialCommands()
        {
        }

    }

    /// <summary>
    /// Class LoopRowInfo to store single loop rowinfo
    /// </summary>
    public class LoopRowInfo
    {
        public bool IsTestIndex = false;

        public string TestName = "";

        /// <summary>
        /// Row IDs start at 1, not 0, by default.
        /// </summary>
        public int RowID = 1;

        /// <summary>
        /// New rows are enabled by default.
        /// </summary>
        public bool EnableRow = true;

        public string LoopName = "";

        public string LoopValues = "";
    }

    /// <summary>
    /// Class DataLoggingInfo to turn data logging of a test parameter on or off
    /// </summary>
    public class DataLoggingInfo
    {
        public string TestName = "";

        public string ParamName = "";

        public bool Enable = false;

        public bool IsTestIndex = false;
    }

    /// <summary>
    /// class LoopInfo to store a single loop info
    /// </summary>
    public class LoopInfo
    {
        public string FolderName = "";

        public string TestName = "";

        /// <summary>
        /// A new loop has a count of 0 and type None until the values are set.
        /// </summary>
        public int Count = 0;

        public string ParameterName = "";

        public string ParameterValue = "";

        public LoopTypes LoopType = LoopTypes.None;

        public bool IsTestIndex = false;

        public string LoopName = "";

        /// <summary>
        /// Not set by any constructor shown; assign it directly.
        /// </summary>
        public string InFolderName = "";

        public LoopInfo()
        {
        }

        /// <summary>
        /// TestName and LoopName stay empty with this overload.
        /// </summary>
        public LoopInfo(string folderName, int count, string paramName, string paramValue, LoopTypes loopType)
        {
            FolderName = folderName;
            Count = count;
            ParameterName = paramName;
            ParameterValue = paramValue;
            LoopType = loopType;
        }

        public LoopInfo(string folderName, int count, string paramName, string paramValue, LoopTypes loopType, string loopName)
        {
            FolderName = folderName;
            Count = count;
            ParameterName = paramName;
            ParameterValue = paramValue;
            LoopType = loopType;
            LoopName = loopName;
        }

        /// <summary>
        /// Unlike the other overloads, TestName comes third here, before the parameter name, so the
        /// order differs.
        /// </summary>
        public LoopInfo(string folderName, int count, string testName, string paramName, string paramValue, LoopTypes loopType, string loopName)
        {
            FolderName = folderName;
            TestName = testName;
            Count = count;
            ParameterName = paramName;
            ParameterValue = paramValue;
            LoopType = loopType;
            LoopName = loopName;
        }


    }

    /// <summary>
    /// QTMConstants
    /// For RALNOZA Internal use only.
    /// </summary>
    public class QTMConstants
    {
        /// <summary>
        /// RootName gv string
        /// </summary>
        public const string TREE_ROOT_NAME = "RootName";
               
        /// <summary>
        /// GONOGO_RUNNING gv string
        /// </summary>
        public const string GONOGO_RUNNING = "GONOGO_RUNNING";

        /// <summary>
        /// CURRENT_UNIT_INDEX gv string
        /// </summary>
        public const string CURRENT_UNIT_INDEX = "CURRENT_UNIT_INDEX";

        /// <summary>
        /// NUM_OF_UNITS gv string
        /// </summary>
        public const string NUM_OF_UNITS = "NUM_OF_UNITS";

        /// <summary>
        /// string that is used to seperate the UUT and SN information
        /// </summary>
        public const string UUT_SN_SEP = "%^&";

        /// <summary>
        /// SN gv
        /// </summary>
        public const string SERIAL_NUMBER = "SN";

        /// <summary>
        /// Serial Number Regular Expression
        /// </summary>
        public const string SERIAL_NUM_REG_EXP = "SN_REG";


        /// <summary>
        /// String returned when the user hit cancel on the SN pop up window
        /// </summary>
        public const string QTM_INVALID_SN = "NA";

        /// <summary>
        /// TreeStringID
        /// </summary>
        public const string TREE_STRING_ID = "TreeStringID";

        /// <summary>
        /// ERROR_CODE gv
        /// </summary>
        public const string ERROR_CODE = "ERRORCODE";

        /// <summary>
        /// SUBERROR_CODE gv
        /// </summary>
        public const string SUBERROR_CODE = "SUBERRORCODE";

        /// <summary>
        /// SUBERROR_STRING gv
        /// </summary>
        public const string SUBERROR_STRING = "SUBERRORSTRING";

        /// <summary>
        /// SUBERROR_STRING_NO_ERROR gv
        /// </summary>
        public const string SUBERROR_STRING_NO_ERROR = "SYSTEM__COMMON__NO_ERROR";

        /// <summary>
        /// TESTERCONFIG_FILE gv
        /// </summary>
        public const string TESTERCONFIG_FILE = "TesterConfigFile";

        /// <summary>
        /// TREEFILENAME gv
        /// </summary>
        public const string TREEFILENAME = "TreeFileName";

        /// <summary>
        /// LOGGING_ENABLED gv
        /// </summary>
        public const string LOGGING_ENABLED = "LOGGING_ENABLED";

        /// <summary>
        /// list of test names selected
        /// </summary>
        public const string SELECTED_TEST_NAMES = "SelectedTestNames";

        /// <summary>
        /// list of test (real) names selected
        /// </summary>
        public const string SELECTED_REALTEST_NAMES = "SelectedRealTestNames";

        /// <summary>
        /// Message Center window caption
        /// </summary>
        public const string QSPR_MSG_CAPTION = "QSPR - Message Center";

        /// <summary>
        /// QSPR_ and QTM_ stop and abort flags are separate global variable names, and each has to
        /// be handled on its own.
        /// </summary>
        public const string GV_ABORT = "QSPR_ABORT";

        public const string GV_QTM_STOP = "QTM_STOP";

        public const string GV_QTM_ABORT = "QTM_ABORT";

        public const string GV_STOP = "QSPR_STOP";

        public const string GV_SEARCH = "QSPR_SEARCH";

        public const string GV_SETUP_TEST_MSG = "SetupTest Message";

        public const string GV_GONOGO_RESULT = "GONOGO_RESULT";

        public const string TESTER_CONFIGS_PLUGIN_CAPTION = "Tester Configuration";

        public const string COMBINED_SUITE_LOG = "COMBINED_SUITE_LOG";

        /// <summary>
        /// Separator placed between linked message parts.
        /// </summary>
        public const string LINKED_MSG_SEP = "_;_";

        /// <summary>
        /// The private constructor stops instances of this constants-only class.
        /// </summary>
        private QTMConstants() 
        {
 		}
    }


    /// <summary>
    /// TestTreeFns
    /// For RALNOZA Internal use only.
    /// </summary> 
    public class TestTreeFns
    {
        public TestTreeFns()
        {
        }

        /// <summary>
        /// Select test node in the test tree
        /// </summary>
        /// <param name="thisPlugin">the plugin calling this method</param>
        /// <param name="TestName">the test name to be selected</param>
        /// <returns>Success or no if the test selected successful</returns>
        public static bool SelectTest(TTDPlugIn thisPlugin, string TestName)
        {
            // Any failure in building the request or in the host handler is reported as false,
            // never thrown to the caller.
            try
            {
                TTDPluginEventArgs e = new TTDPluginEventArgs();
                e.Key = MenuMessageKeys.SELECT_TEST_NODE;

                SelectNodeInfo selectNodeInfo = new SelectNodeInfo();
                selectNodeInfo.IsRealName = true;
                // Only the test name is trimmed. A null TestName throws here and is reported as
                // false.
                selectNodeInfo.TestName = TestName.Trim();
                // The request asks the host to accept a partial match on the real node name.
                selectNodeInfo.IsPartialName = true;

                e.Message = selectNodeInfo;
                e.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;

                // The handler is a public delegate field rather than an event, so it is invoked
                // directly. If no host has assigned it, the call throws and the catch turns that
                // into false.
                CallbackResultInfo r = thisPlugin.OnTTDPluginHandler(thisPlugin, e);
                return r.Result;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Runs the currently selected test node in the test tree
        /// </summary>
        /// <param name="thisPlugin">the plugin calling this method</param>
        /// <param name="paramList">a list of test parameters</param>
        /// <returns>Success or no if the test result</returns>
        public static bool RunSelectedTest(TTDPlugIn thisPlugin, Object paramList)
        {
            try
            {
                TTDPluginEventArgs e = new TTDPluginEventArgs();
                e.Key = MenuMessageKeys.RUN_SELECTED_TEST;
                e.Message = paramList;
                e.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
                CallbackResultInfo r = thisPlugin.OnTTDPluginHandler(thisPlugin, e);
                return r.Result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Retrieves the parameter names and values for the selected test node
        /// </summary>
        /// <param name="thisPlugin">The plugin calling this method</param>
        /// <param name="paramList">an output list of test parameters</param>
        /// <returns>Success or no if the test result</returns>
        public static bool GetSelectedTestParam(TTDPlugIn thisPlugin, out Object paramList)
        {
            // The out parameter must be assigned before any path can return, including the
            // exception path.
            paramList = null;
            try
            {
                paramList = null;
                TTDPluginEventArgs e = new TTDPluginEventArgs();
                e.Key = MenuMessageKeys.GET_SELECTED_TEST_PARAMETERS;
                e.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
                CallbackResultInfo r = thisPlugin.OnTTDPluginHandler(thisPlugin, e);
                // The host's message is passed back only on success; otherwise the caller receives
                // null.
                if (r.Result)
                {
                    paramList = r.Message;
                }
                return r.Result;
            }
            catch
            {
                paramList = null;
                return false;
            }
        }

        /// <summary>
        /// Retrieves the test results of the selected test node
        /// </summary>
        /// <param name="thisPlugin">the plugin calling this method</param>
        public static TestResult GetSelectedTestResult(TTDPlugIn thisPlugin)
        {
            // Failed is the default result, so a missing handler, a false result or a message that
            // is not a TestResult all read as Failed.
            TestResult testResult = TestResult.Failed;
            try
            {
                TTDPluginEventArgs e = new TTDPluginEventArgs();
                e.Key = MenuMessageKeys.GET_SELECTED_TEST_RESULT;
                e.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
                CallbackResultInfo r = thisPlugin.OnTTDPluginHandler(thisPlugin, e);
                if (r.Result)
                {
                    // The unboxing cast throws if the host returns anything other than a boxed
                    // TestResult; the empty catch below turns that into Failed.
                    testResult = (TestResult)r.Message;
                }
            }
            catch
            {
            }
            return testResult;
        }
    }

    /// <summary>
    /// GlobalInformation
    /// For RALNOZA Internal use only.
    /// </summary> 
    public class GlobalInformation
    {
        /// <summary>
        /// These are process-wide static state, shared by every plugin in the host.
        /// </summary>
        private static bool testRunning = false;
        private static RunTimeConfigInfo runTimeConfig = new RunTimeConfigInfo();
	    // Global variables
        private static Hashtable globalVariable = new Hashtable();

        /// <summary>
        /// Only static members are used, so creating an instance is blocked.
        /// </summary>
        private GlobalInformation()
        {
        }


        /// <summary>
        /// Stores or replaces a value in the process-wide table keyed by the trimmed name, so " SN"
        /// and "SN" are the same variable. Returns false instead of throwing when the name is null,
        /// because Trim on null throws inside the try. A null value is stored like any other value.
        /// The table is a static Hashtable with no locking, so all writers share one store.
        /// </summary>
        public static bool SetGlobalVariable(string vName, Object vValue)
        {
            try
            {
                // The name is trimmed on every use, so lookup and storage always agree on the key.
                if (globalVariable.ContainsKey(vName.Trim()))
                {
                    globalVariable[vName.Trim()] = vValue;
                }
                else
                {
                    // Add is used only when the key is absent, so it never fails with a
                    // duplicate-key exception here.
                    globalVariable.Add(vName.Trim(), vValue);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null both when the name is unknown and when the name itself is null, so callers
        /// cannot tell a missing variable from one stored as null.
        /// </summary>
        public static Object GetGlobalVariable(string vName)
        {
            try
            {
                if (globalVariable.ContainsKey(vName.Trim()))
                {
                    return globalVariable[vName.Trim()];
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Whether the tree is in test mode.
        /// </summary>
        public static bool TestRunning 
        {
            get { return testRunning; }
            set { testRunning = value; }
        }

        /// <summary>
        /// Run-time configuration of the tree.
        /// </summary>
        public static RunTimeConfigInfo RunTimeConfig 
        {
            get { return runTimeConfig; }
            set { runTimeConfig = value; }
        }


    }

}
