/*
 * Holds the attributes of a single test case on top of the folder-level test properties, and
 * describes each one to a property grid and to XML serialization through attributes. Most
 * properties are plain field wrappers, while TestCaseName and TestCaseDescription are aliases for
 * the inherited TestName and Description. Only the BlockedCRNumber setter raises the Dirty flag,
 * and Blocked is computed from that same number rather than stored. Clone builds a fresh instance
 * and passes it to the inherited Copy.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using RALNOZA.QTMEmbeddedClient;
using RALNOZA.QTMInterface;
using RALNOZA.QTMInterface.Business_Objects;
using RALNOZA.QTMInterface.Data_Access;

namespace RALNOZA.QTMApplication
{
    [Serializable]
    public class TestCaseTestProperties : FolderTestProperties
    {
        /// <summary>
        /// Hidden from the property grid. It is set to true only when BlockedCRNumber takes a
        /// different value, and nothing in this class clears it.
        /// </summary>
        [Browsable(false)]
        public bool Dirty { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        [Category("TestCase Attributes")]
        [Description("The unique auto-generated TestCase Version ID.")]
        public long TestCaseID
        {
            get { return testCaseID; }
            set { testCaseID = value; }
        }

        /// <summary>
        /// Forwards both ways to the base property without changing its behaviour.
        /// </summary>
        public override string TestName
        {
            get { return base.TestName; }
            set { base.TestName = value; }
			}

        [Description("The unique auto-generated TestCase Master ID.")]
        [ReadOnly(true)]
        [Browsable(false)]
        [Category("TestCase Attributes")]
        public long TestCaseMasterID
        {
            get { return _testCaseMasterId; }
            set { _testCaseMasterId = value; }
        }

        [ReadOnly(true)]
        [DisplayName("ID")]
        [Category("TestCase Attributes")]
        [Description("The unique auto-generated TestCase Master ID.")]
        public long DisplayID { get; set; }

        /// <summary>
        /// Both IDs start at -1 until a setter assigns them.
        /// </summary>
        private long testCaseID = -1;
        private long _testCaseMasterId = -1;

        /// <summary>
        /// Marked XmlIgnore so XML output does not carry the name a second time under this alias.
        /// Reads and writes go straight to the base TestName.
        /// </summary>
        [XmlIgnore]
        [ReadOnly(true)]
        [Category("TestCase Attributes")]
        [Description("The TestCase name.")]
        public string TestCaseName
        {
            get { return base.TestName; }
            set { base.TestName = value; }
        }

        /// <summary>
        /// Same aliasing as TestCaseName, but onto the inherited Description, and likewise left out
        /// of XML output.
        /// </summary>
        [XmlIgnore]
        [ReadOnly(true)]
        [Category("TestCase Attributes")]
        [Description("The test case description.")]
        public string TestCaseDescription
        {
            get { return base.Description; }
            set { base.Description = value; }
        }

        private string prIdList = "";

        private RALNOZA.QTMInterface.TestCaseTypes type = RALNOZA.QTMInterface.TestCaseTypes.Automated;
        private string priority = "";
        private string testSteps = "";

        private QTMInterface.ExpectedResults expectedResult = QTMInterface.ExpectedResults.Pass;
        private TimeSpan avgDuration = new TimeSpan(0);
        private DateTime createDate = new DateTime();
        [Browsable(false)]
        [ReadOnly(true)]
        [Category("TestCase Attributes")]
        [Description("The type of test case (either Automated or Manual).")]

        public RALNOZA.QTMInterface.TestCaseTypes Type
        {
            get { return type; }
            set { type = value; }
        }


        /// <summary>
        /// New instances start in the EditApprove state.
        /// </summary>
        ApprovalStates status = ApprovalStates.EditApprove;
        [ReadOnly(true)]
        [Category("TestCase Attributes")]
        [Description("The test case status (approved, not approved, retired, etc.)")]
        public ApprovalStates Status
        {
            get { return status; }
            set { status = value; }
        }

        string blockedCRNumber = string.Empty;

        [ReadOnly(true)]
        [XmlIgnore]
        [Category("TestCase Attributes")]
        public bool Blocked
        {
            // Derived, not stored: "123" gives true, while null or an empty string gives false.
            get { return !string.IsNullOrEmpty(blockedCRNumber); }
            // Assignments are discarded, so the value can only change through BlockedCRNumber.
            set { }
        }
        [ReadOnly(false)]
        [Category("TestCase Attributes")]
        [Description("The CR number blocking a test from passing, otherwise false.")]

        public string BlockedCRNumber
        {
            get { return blockedCRNumber; }
            set
            {
                // Comparing first means Dirty flips only on a real change, so assigning the
                // current value again leaves Dirty as it was. Setting null while the field holds
                // an empty string still counts as a change and sets Dirty.
                if (blockedCRNumber != value)
                {
                    blockedCRNumber = value;
                    Dirty = true;
                }
            }
        }
        private string createdBy = "";
        private string testCaseTags = "";

        private uint version = 0;
        [ReadOnly(true)]
        [Category("TestCase Attributes")]
        [Description("The test case version.")]

        public uint Version
        {
            get { return version; }
            set { version = value; }
        }

        [ReadOnly(true)]
        [Category("TestCase Attributes")]
        [Description("The test case modify time.")]
        public DateTime ModifiedDate { get; set; }

        public TestCaseTestProperties()
            : base()
        {

        }

        public override TestProperties Clone()
        {
            // A new instance is handed to the inherited Copy as the target, then returned typed as
            // the base TestProperties.
            TestCaseTestProperties testProps = new TestCaseTestProperties();

            Copy(testProps);

            return testProps;
        }


        RALNOZA.QTMInterface.SetupTeardownType setupOrTeardown;
    }

}
