/*
 * Holds the settings of one test node, which are edited in a property grid and saved to the QTM
 * XML file through XmlSerializer. Properties mostly wrap fields. The ToolTest, TreeMustRun,
 * FolderMustRun, StopOnError and BranchOnError setters keep some settings mutually exclusive: they
 * ask the user in a dialog and clear the conflicting setting only on OK. OnPropChanged passes each
 * grid edit back through those setters, so the same checks run. Copy and Clone duplicate a node,
 * giving the copy its own loop links, parameters, conditions and loop scenario. The TestResult
 * setter appends failed test names to the shared GlobalStatus failure list.
 */
using Resources;

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using RALNOZA.QTMApplication.TestConditions;
using System.Xml.Serialization;

namespace RALNOZA.QTMApplication
{
    // IMPORTANT: When the structure of this class, or any derived classes as changed, you MUST create a new version of the QTM XML file!
	[Serializable]
	public class TestProperties
	{
		//attributes to the test node
		public const int TOOL = 0;
		/// <summary>
		/// These constants are positions in bAttributeArray. ToolTest reads and writes position
		/// TOOL (0), FolderMustRun position 1 and TreeMustRun position 2.
		/// </summary>
		public const int FOLDER_MUST_RUN = 1;
		public const int TREE_MUST_RUN = 2;
		private const int RUN_ONCE = 3;
		private const int SERIAL = 4;
		private const int CONCURRENT = 5;
		
		//Last item in the bit array
		private const int LAST_UNUSED = 6; // not used by test

        /// <summary>
        /// NodeType returns this value, and it is serialized as the NodeType XML attribute.
        /// </summary>
        public const string TEST_PROPERTY = "TestProperty";

		//default values
		protected string strRealName = "";
		/// <summary>
		/// Through the TestName setter this never becomes blank, because blank or whitespace input
		/// is refused.
		/// </summary>
		private string strTestName = "Test Name";
		protected bool testResultBasedOnLimits = false;
        protected bool dataLoggingOnlyOnFailure = false;
		protected bool expanded = false;
		private string desc =  "";
		/// <summary>
		/// When -1 is assigned through the NodeRID setter, the parameters' registration information
		/// is removed.
		/// </summary>
		protected long nodeRID = -1;
		/// <summary>
		/// The StopOnError setter keeps this from being non-None while a branch on error target is
		/// set, unless the user agrees to drop the branch.
		/// </summary>
		private StopOnErrorTypes typeStopOnError = StopOnErrorTypes.None;
        private bool treatExceptionAsError = false;
		private bool ignoreEmptyParam = false;
		/// <summary>
		/// This field and branchOnErrorIndex are filled as a pair by the BranchOnError setter,
		/// which splits input of the form "name;index".
		/// </summary>
		private string branchOnErrorName = "";
		private string branchOnErrorIndex = "";
		/// <summary>
		/// These stay null until a condition is assigned. PostConditionAction and
		/// PreConditionEnabled then report "None" and "False".
		/// </summary>
		private ConditionMgr postConditionMgr = null;
		private ConditionMgr preConditionMgr = null;
		private bool bookKeeping = false;
		/// <summary>
		/// The value is in seconds, and zero means the test does not time out.
		/// </summary>
		private int testTimeOut = 0;
		private TimeOutActions timeOutAction = TimeOutActions.None;
		protected CheckState checkStateTest = CheckState.Checked;

        protected bool skipWhenLinked = false;
		private bool linkNode = false;

		protected string testErrorCode = "";

		protected int numberOfTests = 1;
		protected string descriptionName = "";
		protected string notes =  "";

		private string testIndex = "";
		/// <summary>
		/// Whenever this is greater than zero, the RetryCount setter has replaced loopScenario with
		/// a retry loop built for this test.
		/// </summary>
		private int retryCount = 0;
		private bool refreshLoopValues  = false;
		private string comment = "";
	
		//loop ui... all the loop links are passed here..
		protected ArrayList loopLinks = new ArrayList();
        /// <summary>
        /// The array holds LAST_UNUSED (6) flags, all false at first, and is indexed by the
        /// constants above.
        /// </summary>
        private BitArray bAttributeArray = new BitArray(LAST_UNUSED, false); //bit array that contains attributes values
		/// <summary>
		/// A null value means no looping, and LoopSetup then shows "False".
		/// </summary>
		protected LoopScenarioValues loopScenario = null;

		//break point    
		private BreakPointTypes enableBreakPoint = BreakPointTypes.None;
		//Logging enable
		private bool enableLogging = true;
        /// <summary>
        /// SyncParameters and NodeRID act on whatever collection this field refers to at the time.
        /// </summary>
        protected ParameterCollection parameters = new ParameterCollection();

		protected string targetName = "This PC";

		//
		//Following variables are temporary and are not saved in the xml
		//
		private bool testResult = false;
		private bool loopingInstance = false;
        private bool isSetupTestStep = false;
        private bool isTearDownTestStep = false;
        private bool canAddToTestPlan = false;

        /// <summary>
        /// This is a nullable bool, so the property can also hold null, which is its default.
        /// </summary>
        private bool? isLinkActive = null;

		public TestProperties()
		{
            typeStopOnError = StopOnErrorTypes.None;
		}

		/// <summary>
		/// Fills the instance the caller passes in and returns it, so a derived Clone can pass a
		/// derived instance. Most values go through the properties, so the target's setters and
		/// their checks run. On a fresh target, StopOnError is set while no branch on error exists
		/// yet, so no conflict dialog appears.
		/// </summary>
		public TestProperties Copy(TestProperties newProp) 
		{
			newProp.Description = Description;
			newProp.CheckStateTest = CheckStateTest;
			newProp.RealName = RealName;
			// This reads the field directly, which gives the same value as the
			// IgnoreEmptyStringParameters getter.
			newProp.IgnoreEmptyStringParameters = ignoreEmptyParam;
			newProp.StopOnError = StopOnError;
			newProp.RefreshLoopValuesAtLoopStart = RefreshLoopValuesAtLoopStart;
			newProp.TestName = TestName;
			// The ArrayList is copied, so adding or removing a link on one node does not change
			// the other's list.
			newProp.LoopLinks = (ArrayList)LoopLinks.Clone();
			// The branch fields are written directly. This skips the BranchOnError parsing and its
			// dialog, and copies the name and index exactly.
			newProp.branchOnErrorName = branchOnErrorName;
			newProp.branchOnErrorIndex = branchOnErrorIndex;
			// These flags go through their setters, so the tool and must-run exclusion checks run
			// on the target as well.
			newProp.ToolTest = ToolTest;
			newProp.TreeMustRun = TreeMustRun;
			newProp.FolderMustRun = FolderMustRun;
			newProp.TargetName = TargetName;
			newProp.Parameters = Parameters.Clone();
			newProp.Expanded = Expanded;
			newProp.TestResultBasedOnLimits = TestResultBasedOnLimits;
			newProp.BreakPoint = BreakPoint;
			newProp.LoggingEnabled = LoggingEnabled;
            newProp.DataLoggingOnlyOnFailure = DataLoggingOnlyOnFailure;

			newProp.TestTimeOut = TestTimeOut;
			newProp.TimeOutAction = TimeOutAction;
			// TestIndexCopy and TestName are set before RetryCount. A nonzero retry count makes
			// the setter build a retry loop from them.
			newProp.TestIndexCopy = TestIndexCopy;
			newProp.RetryCount = RetryCount;
			newProp.LoopingInstance = loopingInstance;
			newProp.TestErrorCode = TestErrorCode;
            newProp.SkipWhenLinked = SkipWhenLinked;
			newProp.notes = notes;
            newProp.Description = Description;
            newProp.TreatExceptionAsError = TreatExceptionAsError;
            newProp.CanAddToTestPlan = CanAddToTestPlan;
            newProp.IsSetupTestStep = IsSetupTestStep;
            newProp.IsTearDownTestStep = IsTearDownTestStep;

			// For a retry test, the loop the RetryCount setter just built is replaced by this
			// object's scenario reference. A non-null source scenario is replaced again below by
			// its own clone.
			if(newProp.RetryCount != 0)
			{
				newProp.loopScenario = loopScenario;
			}

			// Conditions are cloned only when present, so a fresh target keeps null for a missing
			// condition.
			if(this.postConditionMgr != null)
				newProp.postConditionMgr = postConditionMgr.Clone();
			if(this.preConditionMgr != null)
				newProp.preConditionMgr = preConditionMgr.Clone();

			newProp.Comment = Comment;

			if(loopScenario != null)
				newProp.loopScenario = loopScenario.Clone();

			return newProp;
		}

        /// <summary>
        /// Creates a base TestProperties and fills it through Copy.
        /// </summary>
        public virtual TestProperties Clone()
        {
            TestProperties newProp = new TestProperties();

            Copy(newProp);

            return newProp;
        }

        #region Property Grid Handling

        /// <summary>
        /// Matches the grid item's label and assigns the new value through the matching property.
        /// Setter checks and dialogs therefore apply to grid edits too. Labels not listed here are
        /// ignored by this method.
        /// </summary>
        public virtual void OnPropChanged(PropertyValueChangedEventArgs e)
        {
            switch (e.ChangedItem.Label)
            {
                case "StopOnError":

                    this.StopOnError = (StopOnErrorTypes)e.ChangedItem.Value;

                    break;

                case "ToolTest":

                    this.ToolTest = (bool)e.ChangedItem.Value;
                    break;

                // An edit labelled IsSetupFolder is written to ToolTest.
                case "IsSetupFolder":

                    this.ToolTest = (bool)e.ChangedItem.Value;
                    break;


                case "TreeMustRun":

                    this.TreeMustRun = (bool)e.ChangedItem.Value;

                    break;

                case "FolderMustRun":

                    this.FolderMustRun = (bool)e.ChangedItem.Value;

                    break;

                case "BranchOnError":

                    // The value is passed as text, so the BranchOnError setter can parse the
                    // "name;index" form.
                    this.BranchOnError = e.ChangedItem.Value.ToString();

                    break;

                case "TestResultBasedOnLimits":

                    this.TestResultBasedOnLimits = (bool)e.ChangedItem.Value;

                    break;

                case "BreakPoint":

                    this.BreakPoint = (BreakPointTypes)e.ChangedItem.Value;
                    break;

                case "LoggingEnabled":

                    this.LoggingEnabled = (bool)e.ChangedItem.Value;
                    break;

                case "DataLoggingOnlyOnFailure":

                    this.DataLoggingOnlyOnFailure = (bool)e.ChangedItem.Value;
                    break;

                case "RefreshLoopValuesAtLoopStart":
                    this.RefreshLoopValuesAtLoopStart = (bool)e.ChangedItem.Value;
                    break;

                case "TestTimeOut":
                    this.TestTimeOut = (int)e.ChangedItem.Value;
                    break;

                case "TimeOutAction":
                    this.TimeOutAction = (TimeOutActions)e.ChangedItem.Value;
                    break;

                case "TestErrorCode":
                    this.TestErrorCode = (string)e.ChangedItem.Value;
                    break;

                case "SkipWhenLinked":
                    this.SkipWhenLinked = (bool)e.ChangedItem.Value;
                    break;

                case "TreatExceptionAsError":
                    this.TreatExceptionAsError = (bool)e.ChangedItem.Value;
                    break;
            }
        }
        #endregion

		#region TestProperties implementation (property access methods)

		[Browsable(false)]
		public bool Expanded
		{
			get { return expanded; }
			set	{ expanded = value; }
		}

		/// <summary>
		/// XmlIgnore keeps this value out of the saved file. Copy still carries it over, and the
		/// RetryCount setter uses it.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public string TestIndexCopy
		{
			get { return testIndex; }
			set	{ testIndex = value; }
		}

		[Category( "Settings" ),
		Description( "Test name used for data collection and display." )]
		public virtual string TestName
		{
			get { return strTestName; }
			// A blank or whitespace name only posts a debug message and keeps the old name. Other
			// input is stored trimmed, so " Vcc " becomes "Vcc".
			set	
			{	if(value.Trim().Length == 0)
				{
					Scheduler.SetDebugMessage("TestName cannot be empty.", Scheduler.SoundLevel.INFO);
					return;
				}
				strTestName = value.Trim();
			}
		}

		[Description( "Notifies scheduler what action to be taken when test fails." ),
		Category( "Attributes" )]
		public virtual StopOnErrorTypes StopOnError
		{
			get { return typeStopOnError; }
			// Setting None, or any value while no branch is set, is stored directly. Otherwise the
			// user is asked. OK clears both branch fields and stores the value, and Cancel leaves
			// everything unchanged.
			set
			{
				if(BranchOnError.Trim() != "" && value != StopOnErrorTypes.None )
				{
					DialogResult dresult = AppMessageDialog.Show("A test cannot have branch on error and stop on error set at the same time.\nBranch On Error will be modified for " + TestName,
						"QSPR - Message Center", 
						MessageBoxButtons.OKCancel, 
						MessageBoxIcon.Asterisk,
						DialogResult.OK,
						MessageDialogType.UIWarning
						);

						if(dresult == DialogResult.OK)
						{
							branchOnErrorIndex = "";
							branchOnErrorName = "";
							typeStopOnError = value;
						}
				}
				else
					typeStopOnError = value;
			}
		}

        [Category("Attributes"),
        Description("If true, exceptions thrown by the test will result in a standard failure. No popup will display, and all StopOnError/BranchOnError actions will be taken.")]
        public virtual bool TreatExceptionAsError
        {
            get { return treatExceptionAsError; }
            set { treatExceptionAsError = value; }
        }

		[Description( "Refreshes the Loop values from a file or GV just before starting the Looping" ),
		DefaultValue(false),
		Category( "Attributes" )]
		public bool RefreshLoopValuesAtLoopStart
		{
			get { return refreshLoopValues; }
			set	{ refreshLoopValues = value; }
		}

		[Description( "Original name of the test when it was created." ),
		Category( "Settings" ),
		ReadOnly(true),
		DefaultValue(""),
		]
		public virtual string RealName
		{
			get { return strRealName; }
			set	{ strRealName = value; }
		}

		[Category( "Target" ),
		ReadOnly(true),
		Description( "Target name of the test." ),
		]
		public virtual string TargetName
		{
			get { return targetName; }
			set	{ targetName = value; }
		}

		[DefaultValue(""),
		Category( "Settings" ),
		Description( "Additional description about the test.")]
		public virtual string Description
		{
			get { return desc; }
			set { desc = value; }
		}

		[Category( "Settings" ),
		DefaultValue(""),
		Description( "Comments for the test.")]
		public virtual string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		/// <summary>
		/// Assigning the current value does nothing. A negative value is refused with a warning.
		/// Zero drops the scenario. A positive value rebuilds the retry loop, but going from 0 to a
		/// positive count on a test that already loops first asks the user, and No keeps 0.
		/// </summary>
		[Category( "Settings" ),
		Description( "Specifies the number of times to run the test before it passes. Eg. 2 means the test will run a total of 2 times."),
		DefaultValue(0)
		]
		public int RetryCount
		{
			get { return retryCount; }
			set 
			{
				if ( retryCount != value )
				{
					if ( value < 0)
					{
						AppMessageDialog.Show("Retry count should be greater than 0 or more", DialogResult.OK, MessageDialogType.UIWarning);
						return;
					}
					else if ( value == 0)
					{
						// disable retry count
						this.Scenarios = null;
						retryCount = value;
					}
					else
					{
						if ( retryCount == 0)
						{
							if ( loopScenario != null)
							{
								if(AppMessageDialog.Show("Test already has looping setup. Changing Retry count will reset looping.. \n  Do You want to continue? ",
									"Loop Setup",
									MessageBoxButtons.YesNo, 
									DialogResult.Yes,
									MessageDialogType.UIWarning) == DialogResult.No)
								{
									retryCount = 0;
									return;
								}
							}
						}
						
						// The new retry loop replaces any earlier scenario. For example, changing
						// 2 to 3 rebuilds the loop with no prompt.
						loopScenario = LoopScenarioValues.CreateRetyrLoop(TestName, TestIndexCopy, value);
					
						retryCount = value;
					}
				}
			}
		}

		/// <summary>
		/// This gives raw access to the scenario without checks, and it does not touch retryCount.
		/// </summary>
		[Browsable(false)]
		public LoopScenarioValues Scenarios
		{
			get { return loopScenario; }
			set
			{ 
				loopScenario = value;						
			}
		}

		[Category( "Settings" ),
		XmlIgnore,
		Description( "Specifies the looping for the test.\nUse Loop setup dialog to edit this property." ),
		Editor(typeof(LoopSetupUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public virtual string LoopSetup
		{
			// Shows only whether a scenario exists. The setter ignores input, and edits are made
			// through LoopSetupUITypeEditor.
			get
			{
				if (this.Scenarios != null)
				{
					return "True";
				}
				return "False";
			}
			set
			{
				// nothing here...
			}
		}

		[DefaultValue("")]
		[Browsable(false)]
		public string BranchOnErrorName
		{
			get { return branchOnErrorName; }
			set { branchOnErrorName = value; }
		}

		[DefaultValue("")]
		[Browsable(false)]
		public string BranchOnErrorIndex
		{
			get { return branchOnErrorIndex; }
			set	{ branchOnErrorIndex = value; }
		}

		[Browsable(false)]
		[DefaultValue(CheckState.Checked)]
		public CheckState CheckStateTest
		{
			get { return checkStateTest; }
			set { checkStateTest = value; }
		}

		[DefaultValue(false)]
		[XmlIgnore]
		[Browsable(false)]
		public bool LinkNode
		{
			get { return linkNode;  }
			set { linkNode = value; }
		}

		// A test the operator performs by hand (ManualTest).
		[DefaultValue(false)]
		[Browsable(false)]
		public bool IsManual { get; set; }

		[Browsable(false)]
		[DefaultValue(null)]
		public bool? IsLinkActive
		{
            get { return isLinkActive; }
            set { isLinkActive = value; }
		}

		[Category( "Attributes" ),
		Editor(typeof(BranchTreeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue(""),
		Description( "Specifies the test to run on error." ),
		]
		public virtual string BranchOnError
		{
			// The getter returns only the name, not the index.
			get { return branchOnErrorName; }
			set
			{
				// There are exactly two parts only when the text holds one semicolon. For example,
				// "Reset;3" gives name "Reset" and index "3", while "a;b;c" falls through to the
				// else branch.
				string[] parts = value.Trim().Split(new char[] {';'});

				if(parts.Length == 2)
				{
					if ( StopOnError != StopOnErrorTypes.None)
					{
						DialogResult dresult = AppMessageDialog.Show("A test cannot have branch on error and stop on error set at the same time.\nStopOnError will be modified for " + TestName ,
							"QSPR - Message Center" , 
							MessageBoxButtons.OKCancel, 
							MessageBoxIcon.Asterisk,
							DialogResult.OK,
							MessageDialogType.UIWarning);

						if(dresult == DialogResult.OK)
						{
							// Assigning None takes the StopOnError setter's direct branch, so no
							// second dialog appears.
							StopOnError = StopOnErrorTypes.None;
							branchOnErrorName = parts[0];
							branchOnErrorIndex = parts[1];
						}

					}
					else
					{
						branchOnErrorName = parts[0];
						branchOnErrorIndex = parts[1];

					}
				}
				else
				{
					// Empty input clears both fields. Text equal to the current name, such as the
					// grid writing back what the getter showed, changes nothing and shows no
					// message. Any other text only posts a debug message.
					if (value.Trim() == "")
					{
						branchOnErrorName = "";
						branchOnErrorIndex = "";
					}
					else if (value.Trim() != branchOnErrorName)
					{
						Scheduler.SetDebugMessage("Choose node from Branch on error UI", Scheduler.SoundLevel.INFO);
					}
				}
			}
		}

		#region Conditonal Functions

		[Editor(typeof(TestConditions.PostConditionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category( "Settings" )]
		[XmlIgnore]
		[Description( "Specifies the post condition for the test.\nUse Post Condition dialog to edit this property." )]
		public virtual string PostConditionAction
		{
			get 
			{
				// Reports the action only for a condition that exists and is enabled. Otherwise it
				// reports "None".
				if(postConditionMgr != null && postConditionMgr.Enabled)
				{
					return postConditionMgr.Action.ToString();
				}
				return "None";
			}
			set
			{
				// nothing here...
			}
		}

		[Browsable(false)]
		public virtual ConditionMgr PostCondition
		{
			get { return postConditionMgr; }
			set { postConditionMgr = value; }
		}

		[Description( "Specifies the pre condition for the test.\nUse Pre Condition dialog to edit this property." )]
		[XmlIgnore]
		[Editor(typeof(TestConditions.PreConditionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category( "Settings" )]
		public virtual string PreConditionEnabled
		{
			get 
			{
				// Reports IsValid rather than an Enabled flag, as text.
				if(preConditionMgr != null)
				{
					return preConditionMgr.IsValid.ToString();
				}
				return "False"; 
			}
			set
			{
				// nothing here...
			}
		}

		[Browsable(false)]
		public virtual ConditionMgr PreCondition
		{
			get { return preConditionMgr; }
			set { preConditionMgr = value; }
		}

		#endregion

		[Category( "Settings" ),
		DefaultValue(false),
		Description( "Always return true as test result" ),
		]
		public virtual bool BookKeeping
		{
			get { return bookKeeping; }
			set	{ bookKeeping = value; }
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public virtual string DescriptionName
		{
			get { return descriptionName; }
			set	{ descriptionName = value; }
		}

		[DefaultValue(false),
		Category( "Attributes" ),
		Description( "When true, Empty string parameters will not be logged in data collection" )]
		public bool IgnoreEmptyStringParameters
		{
			get { return ignoreEmptyParam; }
			set	{ ignoreEmptyParam = value; }
		}

		/// <summary>
		/// The XmlElement type makes the serializer treat each list entry as a string.
		/// </summary>
		[Browsable(false)]
		[XmlElement(Type=typeof(string))]
		public ArrayList LoopLinks
		{
			get { return loopLinks; }
			set	{ loopLinks = value; }
		}

		[Description( "Test runs only from context menu or if branch on error is set on it." ),
		Category( "Attributes" ),
		]
		public virtual bool ToolTest
		{
			// A tool test and a must-run test are exclusive. Setting true while either must-run
			// flag is set asks the user, and OK clears both must-run flags. Cancel changes
			// nothing, and setting false always applies.
			get { return bAttributeArray[TOOL]; }
			set
			{
				if(  (bAttributeArray[TREE_MUST_RUN] || bAttributeArray[FOLDER_MUST_RUN]) && value )
				{
					DialogResult dresult =  AppMessageDialog.Show("A test cannot be must run and tool process at the same time.\nMustRun will be modified for " + TestName,
						"QSPR - Message Center",
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Asterisk,
						DialogResult.OK,
						MessageDialogType.UIWarning);

					if(dresult == DialogResult.OK)
					{
						bAttributeArray[TREE_MUST_RUN] = false;					
						bAttributeArray[FOLDER_MUST_RUN] = false;
						bAttributeArray[TOOL] = value;
					}
				}
				else
				{
					bAttributeArray[TOOL] = value;
				}
			}
		}

		[Description( "Test runs if any test in the tree runs." ),
		Category( "Attributes" )]
		public virtual bool TreeMustRun
		{
			// Setting true on a tool test asks the user. OK clears only TOOL, so FolderMustRun is
			// left as it was, and tree and folder must-run can both be true.
			get { return bAttributeArray[TREE_MUST_RUN]; }
			set
			{
				if((bAttributeArray[TOOL]) && value)
				{
					DialogResult dresult =  AppMessageDialog.Show("A test cannot be must run and tool process at the same time.\nTool property will be modified for " + TestName,
						"QSPR - Message Center",
						MessageBoxButtons.OKCancel, 
						MessageBoxIcon.Asterisk,
						DialogResult.OK,
						MessageDialogType.UIWarning);


					if(dresult == DialogResult.OK)
					{
						bAttributeArray[TOOL] = false;
						bAttributeArray[TREE_MUST_RUN] = value;
					}
				}
				else
				{
					bAttributeArray[TREE_MUST_RUN] = value;
				}
			}
		}
 		
		/// <summary>
		/// The Description text says the GoNoGo result keeps the first error code set; this class
		/// only stores the string.
		/// </summary>
		[Description( "The error code string will be set when the test fails. The GoNoGo result will reflect the first error code set during the GoNoGo" ), 
		Category( "Settings" ),DefaultValue("")]
		public string TestErrorCode
		{
			get { return testErrorCode; }
			set	{ testErrorCode = value; }
		}

        [Description("If true, skip this test when linked to another tree."),
        Category("Settings"),
        DefaultValue(false) ]
        public virtual bool SkipWhenLinked
        {
            get { return skipWhenLinked; }
            set { skipWhenLinked = value; }
        }

		[DefaultValue(""),
		Browsable(false)]
		public virtual string Notes
		{
			get { return notes; }
			set { notes = value; }
		}

		[Description( "When set, test execution is paused at this test. Click Resume Tree to continue."), 
		Category( "Debug" ),
		DefaultValue(BreakPointTypes.None)]
		public BreakPointTypes BreakPoint
		{
			get { return enableBreakPoint; }
			set	{ enableBreakPoint = value; }
		}

		[Description( "If enabled, debug messages for this test will be logged."), 
		Category( "Debug" ),
		DefaultValue(true)]
		public bool LoggingEnabled
		{
			get { return enableLogging; }
			set	{ enableLogging = value; }
		}

		[DefaultValue(false), 
		Category( "Attributes" ),
		Description( "If TRUE, the Pass result is verified with the Upper and Lower Limits." )]
		public virtual bool TestResultBasedOnLimits
		{
			get { return testResultBasedOnLimits; }
			set { testResultBasedOnLimits = value; }
		}

        [DefaultValue(false),
        Category("Attributes"),
        Description("If TRUE, data is collected only if test FAILs.")]
        public virtual bool DataLoggingOnlyOnFailure
        {
            get { return dataLoggingOnlyOnFailure; }
            set { dataLoggingOnlyOnFailure = value; }
        }
        
        [Category( "Settings" ),
		Description( "Specifies the length of time in seconds before test times out and is stopped.\nA zero value indicates that test will not time out."),
		DefaultValue(0)]
		public virtual int TestTimeOut
		{
			get { return testTimeOut; }
			set	{ testTimeOut = value; }
		}

		[Category( "Settings" ),
		Description( "Specifies the action to take if the test times out."),
		DefaultValue(TimeOutActions.None)]
		public virtual TimeOutActions TimeOutAction
		{
			get { return timeOutAction; }
			set	{ timeOutAction = value; }
		}

		[Browsable(false)]
		public virtual long NodeRID
		{
			get { return nodeRID; }
			// The new ID is stored first. Assigning -1 then removes the registration information
			// from the current Parameters collection.
			set
			{ 
				nodeRID = value;
				if(value == -1)
				{
					Parameters.RemoveRegistrationInformation();
				}
			}
		}
		
		
		/// <summary>
		/// This starts at 1 and has no checks.
		/// </summary>
		[Browsable(false)]
		public virtual int NumberOfTests
		{
			get { return numberOfTests;	}
			set { numberOfTests = value;	}
		}

		[Description( "Test runs if any test in its parent folder runs." ),
		Category( "Attributes" )]
		public virtual bool FolderMustRun
		{
			get { return bAttributeArray[FOLDER_MUST_RUN]; }
			set
			{
				if(bAttributeArray[TOOL] && value)
				{
					DialogResult dresult =  AppMessageDialog.Show("A test cannot be must run and tool process at the same time.\nTool property will be modified for " + TestName,
						"QSPR - Message Center",
						MessageBoxButtons.OKCancel, 
						MessageBoxIcon.Asterisk,
						DialogResult.OK,
						MessageDialogType.UIWarning);


					if(dresult == DialogResult.OK)
					{
						bAttributeArray[TOOL] = false;
						bAttributeArray[FOLDER_MUST_RUN] = value;
					}
				}
				else
				{
					bAttributeArray[FOLDER_MUST_RUN] = value;
				}
			}
		}

        
        /// <summary>
        /// The link is appended only if it is not already present, so the list stays free of
        /// duplicates.
        /// </summary>
        public void AddLoopLink(string link)
        {
            if ( !loopLinks.Contains(link) )
                loopLinks.Add( link );
        }

        /// <summary>
        /// Removing a link that is not present is a no-op.
        /// </summary>
        public void RemoveLoopLink(string link)
        {
            if( LoopLinks.Contains(link) )
                loopLinks.Remove(link);
        }

        /// <summary>
        /// The new link is added at the end of the list, not where the old one was. If newLink is
        /// already present, the list simply loses oldLink.
        /// </summary>
        public virtual void RenameLoopLink(string oldLink, string newLink)
        {
            RemoveLoopLink(oldLink);
			AddLoopLink(newLink);
        }

		/// <summary>
		/// Only links exactly equal to testIndex are rewritten, and every occurrence of
		/// oldSubString in them is replaced. For example, with testIndex "1.1", old "1" and new
		/// "2", "1.1" becomes "2.2". Order is kept, and the rebuilt list replaces LoopLinks.
		/// </summary>
		public void ReplaceLoopLinkSubString(string oldSubString, string newSubString, string testIndex)
		{
			ArrayList newLinks = new ArrayList();
			foreach (string link in LoopLinks)
			{
				string updatedLink = link;
				if (link == testIndex)
				{
					updatedLink = link.Replace(oldSubString, newSubString);
				}
				newLinks.Add(updatedLink);
			}

			this.LoopLinks = newLinks;

		}

		/// <summary>
		/// Copies values from a previous collection into the current one by parameter name. Limits
		/// and the logging and charting flags are copied only when SetParamValue reports success,
		/// and names it rejects are skipped. The method returns true in every case.
		/// </summary>
		public virtual bool SyncParameters(ParameterCollection oldParams)
		{
			foreach ( ParameterCls oldPrm in oldParams )
			{
				string oldPrmName = oldPrm.Name;
				if ( parameters.SetParamValue( oldPrmName, oldPrm.Value, -2,"" ) )
				{
					parameters.SetParamLowerLimit( oldPrmName, oldPrm.LowerLimit, -2);
					parameters.SetParamUpperLimit( oldPrmName, oldPrm.UpperLimit, -2);
					// set the DataLoggingEnabled & Chart
					parameters.SetDataLogging(oldPrm.Name, oldPrm.EnableDataLogging);
					parameters.SetChartLogging(oldPrm.Name, oldPrm.EnableCharting);
				}
			}
			return true;
		}
		#endregion
		//this to maintain TestResults.. true is pass, false is fail
		//
		[Browsable(false)]
		[XmlIgnore]
		public virtual bool TestResult
		{
			// The value is not saved to XML, and each test run sets it again.
			get
			{
				return testResult;
			}
			// Each false assignment appends to GlobalStatus.ListOfFailedTests, even a repeated
			// one, and assigning true removes nothing. For example, LoopDetails "Loop1" and
			// TestName "Vcc" append "Loop1_Vcc,". With blank LoopDetails, only "Vcc," is appended.
			set
			{
				testResult = value;
				if (!testResult)
				{
					if (GlobalStatus.LoopDetails.Trim() != String.Empty)
					{
						GlobalStatus.ListOfFailedTests = GlobalStatus.ListOfFailedTests + GlobalStatus.LoopDetails + "_";
					}
					GlobalStatus.ListOfFailedTests = GlobalStatus.ListOfFailedTests + TestName + ",";
				}
			}
		}

		
		[Browsable(false)]
		public virtual ParameterCollection Parameters
		{
			get { return parameters; }
			set	{ parameters = value; }
		}

		[Browsable(false),
		XmlAttribute("NodeType")]
		public virtual string NodeType
		{
			// Always returns TEST_PROPERTY. The empty setter lets deserialization read the
			// attribute without changing anything.
			get { return TEST_PROPERTY; }
			set { /* Do nothing */ }
		}

		[DefaultValue(false)]
		[Browsable(false)]
		public bool LoopingInstance 
		{ 
			// Copy carries this flag over to the new instance.
			get{ return loopingInstance;}
			set{ loopingInstance = value;}		   
		}

        [Browsable(false)]
        public bool IsSetupTestStep
        {
            // This flag is not saved to XML, but Copy carries it over.
            get { return isSetupTestStep; }
            set { isSetupTestStep = value; }
        }

        [Browsable(false)]
        public bool IsTearDownTestStep
        {
            get { return isTearDownTestStep; }
            set { isTearDownTestStep = value; }
        }

        [Browsable(false)]
        public bool CanAddToTestPlan
        {
            // Copy carries this flag over to the new instance, but it is not saved to XML.
            get { return canAddToTestPlan; }
            set { canAddToTestPlan = value; }
        }
	}
}
