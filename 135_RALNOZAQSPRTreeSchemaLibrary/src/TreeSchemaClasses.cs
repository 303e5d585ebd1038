using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RALNOZA.QSPRTreeSchemaLibrary
{
    /// <summary>
    /// Root element of a test tree file (.xtt): &lt;SerializeComponents&gt;&lt;theRootTest&gt;...
    /// </summary>
    [Serializable()]
    public class SerializeComponents
    {
        public RootTest theRootTest = new RootTest();
    }

    /// <summary>
    /// A node of the test tree. Its properties are written as the Properties element.
    /// </summary>
    [Serializable()]
    public class BaseTest
    {
        protected string name = "";
        protected string index = "";
        private string nodeType = "";
        private TestProperties properties = new TestProperties();

        public BaseTest()
        {
        }

        public BaseTest(string name)
        {
            this.name = name;
            properties.TestName = name;
            index = Guid.NewGuid().ToString();
            properties.TestIndexCopy = index;
        }

        [XmlAttribute("NodeType")]
        [Browsable(false)]
        public virtual string NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }

        public virtual TestProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        /// <summary>
        /// Folders and the root write their properties under their own element instead
        /// (Mono's XmlSerializer does not honour XmlIgnore on an override).
        /// </summary>
        public virtual bool ShouldSerializeProperties()
        {
            return true;
        }
    }

    /// <summary>
    /// A folder node: its children are written in order as FolderTest or BaseTest elements.
    /// </summary>
    [Serializable()]
    public class FolderTest : BaseTest
    {
        public const string FOLDER = "Folder";
        private FolderTestProperties folderProperties = new FolderTestProperties();
        private ArrayList testList = new ArrayList();

        public FolderTest()
        {
        }

        public FolderTest(string name)
            : base(name)
        {
            folderProperties.TestName = name;
            folderProperties.RealName = FOLDER;
            folderProperties.TestIndexCopy = index;
        }

        [XmlAttribute("NodeType")]
        [Browsable(false)]
        public override string NodeType
        {
            get { return FOLDER; }
            set { base.NodeType = value; }
        }

        [XmlIgnore]
        public override TestProperties Properties
        {
            get { return folderProperties; }
            set { folderProperties = (FolderTestProperties)value; }
        }

        public FolderTestProperties FolderProperties
        {
            get { return folderProperties; }
            set { folderProperties = value; }
        }

        public override bool ShouldSerializeProperties()
        {
            return false;
        }

        [XmlElement(typeof(FolderTest))]
        [XmlElement(typeof(BaseTest))]
        public ArrayList TestList
        {
            get { return testList; }
            set { testList = value; }
        }
    }

    [Serializable()]
    public class TestProperties
    {
        public const string TEST_PROPERTY = "TestProperty";
        protected long nodeRID = -1;
        private string testName = "";
        private string realName = "";
        private string testIndexCopy = "";
        private StopOnErrorTypes stopOnError;
        private bool toolTest;
        private bool treeMustRun;
        private bool folderMustRun;
        private bool disableLooping;
        private string linkLocation = "";
        private int numberOfTests = 1;
        private string preConditionEnabled = "";
        private ConditionMgr preCondition;
        private string nodeType = TEST_PROPERTY;
        private List<TestParameter> parameters = new List<TestParameter>();
        private List<LoopCondition> loopConditions = new List<LoopCondition>();

        public virtual string TestName
        {
            get { return testName; }
            set { testName = value; }
        }

        public virtual string RealName
        {
            get { return realName; }
            set { realName = value; }
        }

        [Browsable(false)]
        public string TestIndexCopy
        {
            get { return testIndexCopy; }
            set { testIndexCopy = value; }
        }

        public virtual long NodeRID
        {
            get { return nodeRID; }
            set { nodeRID = value; }
        }

        [Browsable(false)]
        public virtual int NumberOfTests
        {
            get { return numberOfTests; }
            set { numberOfTests = value; }
        }

        public virtual StopOnErrorTypes StopOnError
        {
            get { return stopOnError; }
            set { stopOnError = value; }
        }

        public virtual bool ToolTest
        {
            get { return toolTest; }
            set { toolTest = value; }
        }

        public virtual bool TreeMustRun
        {
            get { return treeMustRun; }
            set { treeMustRun = value; }
        }

        public virtual bool FolderMustRun
        {
            get { return folderMustRun; }
            set { folderMustRun = value; }
        }

        public virtual bool DisableLooping
        {
            get { return disableLooping; }
            set { disableLooping = value; }
        }

        public virtual string LinkLocation
        {
            get { return linkLocation; }
            set { linkLocation = value; }
        }

        [XmlIgnore]
        public virtual string PreConditionEnabled
        {
            get { return preConditionEnabled; }
            set { preConditionEnabled = value; }
        }

        public virtual ConditionMgr PreCondition
        {
            get { return preCondition; }
            set { preCondition = value; }
        }

        public List<TestParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public List<LoopCondition> LoopConditions
        {
            get { return loopConditions; }
            set { loopConditions = value; }
        }

        [XmlAttribute("NodeType")]
        [Browsable(false)]
        public virtual string NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }
    }

    [Serializable()]
    public class FolderTestProperties : TestProperties
    {
        public const string FOLDER_PROPERTY = "FolderProperty";
        private bool isSetupFolder;

        public virtual bool IsSetupFolder
        {
            get { return isSetupFolder; }
            set { isSetupFolder = value; }
        }

        [XmlAttribute("NodeType")]
        [Browsable(false)]
        public override string NodeType
        {
            get { return FOLDER_PROPERTY; }
            set { base.NodeType = value; }
        }
    }

    /// <summary>
    /// A parameter of a test as the tree stores it.
    /// </summary>
    [Serializable()]
    public class TestParameter
    {
        private string name = "";
        private string value = "";
        private int noOfElements = 1;
        private bool isDynamicArray;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public int NoOfElements
        {
            get { return noOfElements; }
            set { noOfElements = value; }
        }

        public bool IsDynamicArray
        {
            get { return isDynamicArray; }
            set { isDynamicArray = value; }
        }
    }

    /// <summary>
    /// A loop set on a test: the parameter looped on and how its values are produced.
    /// </summary>
    [Serializable()]
    public class LoopCondition
    {
        private string loopName = "";
        private string parameterName = "";
        private LoopTypes loopType = LoopTypes.STARTSTOPSTEP;
        private LoopOnTypes loopOn = LoopOnTypes.INPUTPARAM;
        private string loopValues = "";

        public string LoopName
        {
            get { return loopName; }
            set { loopName = value; }
        }

        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        public LoopTypes LoopType
        {
            get { return loopType; }
            set { loopType = value; }
        }

        public LoopOnTypes LoopOn
        {
            get { return loopOn; }
            set { loopOn = value; }
        }

        public string LoopValues
        {
            get { return loopValues; }
            set { loopValues = value; }
        }
    }

    /// <summary>
    /// One condition of a pre/post condition or scenario.
    /// </summary>
    [Serializable(), XmlInclude(typeof(ScenarioCondition))]
    public class BaseCondition
    {
        private string name = "";
        private ConditionType testConditionType = ConditionType.None;
        private string parameterName = "";
        private ConditionSign parameterSign;
        private string parameterValue = "";
        private string globalVariableName = "";
        private ConditionSign globalVariableSign;
        private string globalVariableValue = "";
        private CompareType compareToType;
        private string gvToCompareName = "";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ConditionType TestConditionType
        {
            get { return testConditionType; }
            set { testConditionType = value; }
        }

        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        public ConditionSign ParameterSign
        {
            get { return parameterSign; }
            set { parameterSign = value; }
        }

        public string ParameterValue
        {
            get { return parameterValue; }
            set { parameterValue = value; }
        }

        public string GlobalVariableName
        {
            get { return globalVariableName; }
            set { globalVariableName = value; }
        }

        public ConditionSign GlobalVariableSign
        {
            get { return globalVariableSign; }
            set { globalVariableSign = value; }
        }

        public string GlobalVariableValue
        {
            get { return globalVariableValue; }
            set { globalVariableValue = value; }
        }

        public CompareType CompareToType
        {
            get { return compareToType; }
            set { compareToType = value; }
        }

        public string GVToCompareName
        {
            get { return gvToCompareName.Trim(); }
            set { gvToCompareName = value; }
        }

        /// <summary>
        /// A parameter condition needs a parameter name, a global variable condition a variable name and a
        /// constant or variable to compare to; comparing to a global variable needs its name.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                switch (testConditionType)
                {
                    case ConditionType.TestParameters:
                        if (parameterName.Trim().Length == 0)
                            return false;
                        return !(CompareToType == CompareType.GlobalVariable && GVToCompareName == "");
                    case ConditionType.TestResult:
                        return true;
                    case ConditionType.GlobalVariables:
                        if (globalVariableName.Trim().Length == 0)
                            return false;
                        if (CompareToType != CompareType.Constant && CompareToType != CompareType.GlobalVariable)
                            return false;
                        return !(CompareToType == CompareType.GlobalVariable && GVToCompareName == "");
                }
                return false;
            }
        }
    }

    /// <summary>
    /// The conditions of a pre or post condition and the expression that joins them.
    /// </summary>
    [Serializable()]
    public class ConditionMgr
    {
        private string expression = "";
        private List<BaseCondition> conditions = new List<BaseCondition>();
        private bool enabled;

        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }

        public List<BaseCondition> Conditions
        {
            get { return conditions; }
            set { conditions = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
