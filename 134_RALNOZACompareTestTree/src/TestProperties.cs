using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// Defines the basic properties that are used to describe a test.
	/// Other test objects that store test related information
	/// are derived from this.
	/// </summary>
	[Serializable]
	public class TestProperties
	{
		/// <summary>
		/// Bit positions in bAttributeArray. The setters keep TOOL apart from the must-run flags
		/// and ask the user before clearing the other side.
		/// </summary>
		public const int TOOL 					= 0;
		public const int FOLDER_MUST_RUN		= 1;
		public const int TREE_MUST_RUN			= 2;
		
		private const int RUN_ONCE				= 3;
		private const int SERIAL				= 4;
		private const int CONCURRENT			= 5;
		private const int PAUSE_ON_COMPLETION 	= 6;

		private const int TEST_MUST_RUN 		= 7;

		/// <summary>
		/// Length of bAttributeArray. A new flag needs an index below it, and this value must be
		/// raised to make room.
		/// </summary>
		private const int LAST_UNUSED			= 8;

		/// <summary>
		/// Creates new instance of TestProperties
		/// </summary>
		public TestProperties()
		{
			// Assigns the field directly, so construction never goes through the StopOnError
			// setter or its dialog.
			typeStopOnError = StopOnErrorTypes.None;
		}

		/// <summary>
		/// Adds one element per property to parentNode through the static CommonFunctions.RootDoc
		/// and ParentNode. These are shared, so they are set first and two comparisons must not
		/// interleave.
		/// </summary>
		public void CompareProperties(TestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
		{
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = parentNode;

			//If we come for override attrib, it must be Add, Remove or Match.
			CommonFunctions.AddElement("TestName", this.TestName, baseProperties.TestName, overrideAttrib);
			CommonFunctions.AddElement("BranchOnError", this.BranchOnError, baseProperties.BranchOnError, overrideAttrib);
			CommonFunctions.AddElement("FolderMustRun", this.FolderMustRun, baseProperties.FolderMustRun, overrideAttrib);
			CommonFunctions.AddElement("PauseTreeOnCompletion", this.PauseTreeOnCompletion, baseProperties.PauseTreeOnCompletion, overrideAttrib);
			CommonFunctions.AddElement("DataLoggingOnlyOnFailure", this.DataLoggingOnlyOnFailure, baseProperties.DataLoggingOnlyOnFailure, overrideAttrib);
			CommonFunctions.AddElement("IgnoreEmptyStringParameters", this.IgnoreEmptyStringParameters, baseProperties.IgnoreEmptyStringParameters, overrideAttrib);
			CommonFunctions.AddElement("StopOnError", this.StopOnError.ToString(), baseProperties.StopOnError.ToString(), overrideAttrib);
			CommonFunctions.AddElement("TestErrorCode", this.TestErrorCode, baseProperties.TestErrorCode, overrideAttrib);
			CommonFunctions.AddElement("TestResultBasedOnLimits", this.TestResultBasedOnLimits, baseProperties.TestResultBasedOnLimits, overrideAttrib);
			CommonFunctions.AddElement("ToolTest", this.ToolTest, baseProperties.ToolTest, overrideAttrib);
			CommonFunctions.AddElement("TreeMustRun", this.TreeMustRun, baseProperties.TreeMustRun, overrideAttrib);
			CommonFunctions.AddElement("MustRunTest", this.MustRunTest, baseProperties.MustRunTest, overrideAttrib);
			CommonFunctions.AddElement("BookKeeping", this.BookKeeping, baseProperties.BookKeeping, overrideAttrib);
			CommonFunctions.AddElement("Description", this.Description, baseProperties.Description, overrideAttrib);
			CommonFunctions.AddElement("Notes", this.Notes, baseProperties.Notes, overrideAttrib);
			CommonFunctions.AddElement("LoopSetup", this.LoopSetup, baseProperties.LoopSetup, overrideAttrib);
			CommonFunctions.AddElement("TestTimeOut", this.TestTimeOut, baseProperties.TestTimeOut, overrideAttrib);
			CommonFunctions.AddElement("RetryCount", this.RetryCount, baseProperties.RetryCount, overrideAttrib);
			CommonFunctions.AddElement("PreConditionEnabled", this.PreConditionEnabled, baseProperties.PreConditionEnabled, overrideAttrib);
			CommonFunctions.AddElement("PostConditionAction", this.PostConditionAction, baseProperties.PostConditionAction, overrideAttrib);
			CommonFunctions.AddElement("CheckStateTest", this.CheckStateTest.ToString(), baseProperties.CheckStateTest.ToString(), overrideAttrib);
			CommonFunctions.AddElement("LoggingEnabled", this.LoggingEnabled.ToString(), baseProperties.LoggingEnabled.ToString(), overrideAttrib);
			
			LoopScenarioValues modifiedScenario = this.Scenarios;
			LoopScenarioValues baseScenario = baseProperties.Scenarios;
			// Scenarios are compared only when at least one side has them. If only the base has
			// them they are Remove, if only the modified side has them they are Add, and if both
			// have them overrideAttrib is used.
			if(modifiedScenario != null || baseScenario != null)
			{
				if(modifiedScenario == null)
				{
					baseScenario.CompareLoopScenario("Scenarios", baseScenario, "Remove", ref xmlDoc, ref parentNode);
				}
				else if(baseScenario == null)
				{
					modifiedScenario.CompareLoopScenario("Scenarios", modifiedScenario, "Add", ref xmlDoc, ref parentNode);
				}
				else
				{
					modifiedScenario.CompareLoopScenario("Scenarios", baseScenario, overrideAttrib, ref xmlDoc, ref parentNode);
				}
			}		
		}

		#region Accessor methods
		[Browsable(false)]
		public bool Expanded
		{
			get	{return expanded;}
			set	{expanded = value;}
		}
		[Browsable(false), 
		XmlIgnore]
		public string TestIndexCopy
		{
			get {return testIndex;}
			set {testIndex = value;}
		}

		/// <summary>
		/// Test name used for data collection and display.
		/// </summary>
		[Description("Test name used for data collection and display."),
		Category("Settings")]
		public string TestName				
		{
			get { return strTestName; }
			// Trim throws NullReferenceException on a null assignment. The name reads null until
			// first set, and FolderTest matches names after trimming.
			set { strTestName = value.Trim(); }
		}

		[Category("Attributes"),
		Description("Notifies scheduler what action to be taken when test fails.")]
		public virtual StopOnErrorTypes StopOnError				
		{
			get { return typeStopOnError; }
			set 
			{ 
				// A branch on error and a StopOnError other than None are exclusive. If a branch
				// is set, OK clears the branch name and index before applying the value. Cancel
				// leaves StopOnError unchanged.
				if(BranchOnError.Trim() == "" || value == StopOnErrorTypes.None) 
					typeStopOnError = value; 
				else
				{
					DialogResult result = MessageBox.Show("A test cannot have branch on error and stop on error set at the same time.\n"+
						"Branch On Error will be modified for " + TestName, "QTM - Message Center",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
			
					if(result == DialogResult.OK)
					{
						this.branchOnErrorIndex = "";
						this.branchOnErrorName = "";
						typeStopOnError = value; 
					}
				}					
			}
		}
		/// <summary>
		/// Original name of the test when it was created.
		/// </summary>
		[Description("Original name of the test when it was created."),
		ReadOnly(true),
		Category("Settings")]
		public virtual string RealName
		{
			get {return strRealName;}
			set {strRealName = value;}
		}	

		/// <summary>
		/// Target name of the test.
		/// </summary>
		[Description("Target name of the test."),
		Category("Target"), ReadOnly(true)]
		public virtual string TargetName
		{
			get { return targetName; }
			set { targetName = value; }
		}

		/// <summary>
		/// Additional description about the test.
		/// </summary>
		[Description("Additional description about the test."),
		Category("Settings")]
		public virtual string Description
		{
			get { return desc; }
			set { desc = value; }
		}

		/// <summary>
		/// Specifies the number of times to rerun the test before it passes.
		/// </summary>
		[Description("Specifies the number of times to rerun the test before it passes."),
		Category("Settings")]
		public int RetryCount
		{
			get { return retryCount; }
			set { retryCount = value; }
		}

		[Browsable(false)]
		public LoopScenarioValues Scenarios
		{
			get{return loopScenario;}
			set{loopScenario = value;}
		}

		public virtual string LoopSetup
		{
			get
			{
				// Reflects only whether Scenarios is set. The setter ignores its value, so a
				// stored LoopSetup has no effect.
				if(Scenarios != null)
					return "True";

				return "False";
			}
			set{}
		}

		[Browsable(false)]
		public string BranchOnErrorName				
		{
			get { return branchOnErrorName; }
			set { branchOnErrorName = value; }
		}

		[Browsable(false)]
		public string BranchOnErrorIndex				
		{
			get { return branchOnErrorIndex; }
			set { branchOnErrorIndex = value; }
		}

		[Browsable(false)]
		public CheckState CheckStateTest
		{
			get { return checkStateTest; }
			set { checkStateTest = value; }
		}

		[Browsable(false), 
		XmlIgnore]
		public bool LinkNode
		{
			get { return linkNode; }
			set { linkNode = value; }
		}

		/// <summary>
		/// Uses the same field as BranchOnErrorName, so clearing one clears the other. StopOnError
		/// clears it through that field.
		/// </summary>
		public virtual string BranchOnError			
		{
			get { return branchOnErrorName; }
			set { branchOnErrorName = value;  }
		}

		[XmlIgnore]		
		public virtual string PostConditionAction
		{
			get
			{
				// Reads "None" when there is no post-condition manager. The setter discards
				// values.
				if(postConditionMgr != null)
					return postConditionMgr.Action.ToString();

				return "None";

			}
			set{}//Not needed.
		}

		[Browsable(false)]
		public virtual ConditionMgr PostCondition
		{
			get{return postConditionMgr;}
			set{postConditionMgr = value;}
		}

		public virtual string PreConditionEnabled
		{
			get
			{
				// Reads "False" when there is no pre-condition manager.
				if(preConditionMgr != null)
					return preConditionMgr.IsValid.ToString();
				
				return "False";
				
			}
			set{}//Not needed.
		}

		public virtual ConditionMgr PreCondition
		{
			get{return preConditionMgr;}
			set{preConditionMgr = value;}
		}

		[Category("Settings")]
		[Description("Always return true as test result")]
		public virtual bool BookKeeping								
		{
			get { return bookKeeping; }
			set { bookKeeping = value; }
		}

		[Description("When true, Empty string parameters will not be logged in data collection"),
		Category("Attributes")]
		public bool IgnoreEmptyStringParameters
		{
			get { return ignoreEmptyParam; }
			set { ignoreEmptyParam = value; }
		}

		[Browsable(false),
		XmlElement(Type=typeof(string))]
		public ArrayList LoopLinks
		{
			get {return loopLinks;}
			set {loopLinks = value;}
		}

		[Description("Test runs only from context menu or if branch on error is set on it."),
		Category("Attributes")]
		public virtual bool ToolTest
		{
			get { return bAttributeArray[TOOL];}
			set 
			{
				// Turning TOOL off is always allowed. Turning it on while tree or folder must-run
				// is set asks first: OK clears both must-run flags, and Cancel changes nothing.
				// TEST_MUST_RUN is not checked here.
				if(bAttributeArray[TREE_MUST_RUN] == false && bAttributeArray[FOLDER_MUST_RUN] == false || value == false)
					bAttributeArray[TOOL] = value;
				else
				{
					DialogResult result = MessageBox.Show("A test cannot be must run and tool process at the same time.\n"+
						"MustRun will be modified for " + TestName, "QTM - Message Center",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

					if(result == DialogResult.OK)
					{
						bAttributeArray[TREE_MUST_RUN] = false;
						bAttributeArray[FOLDER_MUST_RUN] = false;
						bAttributeArray[TOOL] = value;
					}			
				}
			}
		}

		[Category("Attributes"),
		Description("Test runs if any test in the tree runs.")]
		public virtual bool TreeMustRun
		{
			get { return bAttributeArray[TREE_MUST_RUN]; }
			set 
			{
				// Turning this on while TOOL is set asks first: OK clears TOOL, and Cancel changes
				// nothing.
				if(bAttributeArray[TOOL] == false || value == false)
					bAttributeArray[TREE_MUST_RUN] = value;
				else
				{
					DialogResult result = MessageBox.Show("A test cannot be must run and tool process at the same time.\n"+
						"Tool property will be modified for " + TestName, "QTM - Message Center",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
			
					if(result == DialogResult.OK)
					{
						bAttributeArray[TOOL] = false;
						bAttributeArray[TREE_MUST_RUN] = value;
					}
						
				}
			}
		}

		[Description("Test Must Always Run, even if not selected as well as for each Rerun iteration."),
		Category("Attributes")]
		public virtual bool MustRunTest
		{
			get { return bAttributeArray[TEST_MUST_RUN]; }
			set 
			{
				// Same rule as TreeMustRun. Turning this on while TOOL is set asks before clearing
				// TOOL.
				if(bAttributeArray[TOOL] == false || value == false)
					bAttributeArray[TEST_MUST_RUN] = value;
				else
				{
					DialogResult result = MessageBox.Show("A test cannot be must run and tool process at the same time.\n"+
						"Tool property will be modified for " + TestName, "QTM - Message Center",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
			
					if(result == DialogResult.OK)
					{
						bAttributeArray[TOOL] = false;
						bAttributeArray[TEST_MUST_RUN] = value;
					}
						
				}
			}
		}
		
		[Category("Settings"),
		Description("The error code string will be set when the test fails. " +
		"The GoNoGo result will reflect the first error code set during the GoNoGo")]
		public string TestErrorCode
		{
			get { return testErrorCode; }
			set { testErrorCode = value; }
		}
		
		[Category("Settings")]				
		public virtual string Notes
		{
			get { return notes; }
			set { notes = value; }
		}

		[Category("Debug"),
		Description("If enabled, debug messages for this test will be logged.")]
		public bool LoggingEnabled
		{
			get{return enableLogging;}
			set{enableLogging = value;}
		}

		[Description("If TRUE, the Pass result is verified with the Upper and Lower Limits."),
		Category("Attributes")]				
		public virtual bool TestResultBasedOnLimits
		{					
			get { return testResultBasedOnLimits; }
			set { testResultBasedOnLimits = value; }
		}

		[Description("If TRUE, data is collected only if test FAILs."),
		Category("Attributes")]				
		public virtual bool DataLoggingOnlyOnFailure
		{					
			get { return dataLoggingOnlyOnFailure; }
			set { dataLoggingOnlyOnFailure = value; }
		}


		[Description("Specifies the length of time in seconds before test times out and is stopped.\n" + 
		"A zero value indicates that test will not time out."),
		Category("Settings")]				
		public virtual int TestTimeOut
		{
			get { return testTimeOut; }
			set { testTimeOut = value; }
		}


		[Browsable(false)]
		public virtual long NodeRID
		{
			get{return nodeRID;}
			set{nodeRID = value;}
		}

		[Browsable(false)]
		public virtual int NumberOfTests
		{
			get{return numberOfTests;}
			set{numberOfTests = value;}
		}

		[Description("Test runs if any test in its parent folder runs."),
		Category("Attributes")]
		public virtual bool FolderMustRun
		{
			get { return bAttributeArray[FOLDER_MUST_RUN]; }
			set 
			{ 
				// Same rule as TreeMustRun. Turning this on while TOOL is set asks before clearing
				// TOOL.
				if(bAttributeArray[TOOL] == false || value == false)
					bAttributeArray[FOLDER_MUST_RUN] = value;
				else
				{
					DialogResult result = MessageBox.Show("A test cannot be must run and tool process at the same time.\n"+
						"Tool property will be modified for " + TestName, "QTM - Message Center",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
			
					if(result == DialogResult.OK)
					{
						bAttributeArray[TOOL] = false;
						bAttributeArray[FOLDER_MUST_RUN] = value;
					}				
				}
			}
		}

		[Category("Attributes"),
		Description("Pause Tree On Completion Of Test.")]
		public virtual bool PauseTreeOnCompletion
		{
			get { return bAttributeArray[PAUSE_ON_COMPLETION]; }
			set { bAttributeArray[PAUSE_ON_COMPLETION] = value;  }
		}

	
		[Browsable(false),
		XmlIgnore]
		public virtual string DescriptionName
		{
			get { return descriptionName; }
			set { descriptionName = value; }
		}
		
		[XmlElement("Parameters")]
		public virtual ParameterCollection Parameters
		{
			get{  return parameters;}
			set{  parameters = value; }
		}

		[Browsable(false)]
		[XmlAttribute("NodeType")]
		public virtual string NodeType
		{
			// Always reads "TestProperty". The setter ignores its value.
			get {return TEST_PROPERTY;}
			set {}
		}
		
		[Browsable(false)]
		public bool LoopingInstance
		{
			get { return loopingInstance; }
			set { loopingInstance = value; }
		}
		#endregion

		#region Local data items
		public const string		TEST_PROPERTY = "TestProperty";
		private string			strTestName = null;
		protected string		strRealName = "";
		private string			desc = "";
		private StopOnErrorTypes typeStopOnError;

		private bool ignoreEmptyParam;
		private ConditionMgr postConditionMgr;
		//controls the pre conditions applied to a test
		private ConditionMgr preConditionMgr = null;
		private bool bookKeeping;
		private string branchOnErrorName = "";
		private string branchOnErrorIndex = "";
		private int testTimeOut;
		private bool linkNode;

		protected ArrayList loopLinks = new ArrayList();
		protected bool expanded = false;
		protected string testErrorCode = "";
		protected bool testResultBasedOnLimits = false;
		protected bool dataLoggingOnlyOnFailure = false;
		protected string notes = "";
		private string testIndex = null;

		/// <summary>
		/// Sized by LAST_UNUSED, so every flag starts false.
		/// </summary>
		private BitArray bAttributeArray = new BitArray(LAST_UNUSED, false);
		protected CheckState checkStateTest = CheckState.Checked;
		/// <summary>
		/// -1 marks an unset node ID. FolderTestProperties also resets scenario IDs when given it.
		/// </summary>
		protected long nodeRID = -1;
		protected int numberOfTests = 1;
		private int retryCount;
		protected string descriptionName = "";
		protected string targetName = "This PC";
		protected LoopScenarioValues loopScenario = null;
		protected ParameterCollection parameters = new ParameterCollection();
		private bool loopingInstance = false;
		#endregion


		#region IO Methods
		private bool enableLogging = true;
		#endregion
	}
}
