using System;

namespace RALNOZA.QTMDotNetKernelInterface
{
    /// <summary>
    /// Class for holding information about a parameter
    /// </summary>
    [AttributeUsage( AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple=true)]
    public class QTMParameter : System.Attribute
    {
        /// <summary>
        /// AllowMultiple lets one method or property carry several of these attributes, told apart
        /// by ArgumentName. String fields start as "", so anything a constructor does not set reads
        /// back as an empty string rather than null.
        /// </summary>
        private string unit = "";
        private string description = "";
        private string constraints = "";
        private string defaultValue = "";
        private string lowerLimit = "";
        private string upperLimit = "";
        private string testList = ""; 
        /// <summary>
        /// Enum fields left unset take their zero value, and isEditableInTestPlan starts false. No
        /// constructor sets IsEditableInTestPlan, so it can only be given as a named argument.
        /// </summary>
        private DisplayHints displayHint;
        private ParameterIOType parameterType;
        private bool  isEditableInTestPlan;
        /// <summary>
        /// No constructor takes this value, so only the NumberOfElements named argument changes it.
        /// </summary>
        private int numberOfElements = -1; //if the number of elements is unspecified, the parameter will be treated as a scalar. 
        private string argumentName = "";
        private string parentName = ""; 
 
        /// <summary>
        /// Overloads that start with a ParameterIOType never set argumentName, so it stays "" for
        /// them. Overloads that start with a name leave IOType at its zero value.
        /// </summary>
        public string ArgumentName
        {
            set { argumentName = value; }
            get { return argumentName; }
        }

        /// <summary>
        /// Constructor, creates a QTMParameter
        /// </summary>
        public QTMParameter(string argumentName, string defaultValue, string lowerLimit, string upperLimit, string unit, string description, string constraints, DisplayHints displayHint)
        {
            // All arguments after the name are strings, so a value in the wrong position still
            // compiles. Check the order against the overload actually chosen.
            this.argumentName = argumentName;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.description = description;
            this.unit = unit;
            this.constraints = constraints;
            this.displayHint = displayHint;
        }

        /// <summary>
        /// Constructor, creates a QTMParameter
        /// </summary>
        public QTMParameter(string argumentName, string defaultValue, string lowerLimit, string upperLimit, string unit, string description)
        {
            this.argumentName = argumentName;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.unit = unit;
            this.description = description;
        }

        /// <summary>
        /// Constructor, creates a QTMParameter
        /// </summary>
        public QTMParameter(string argumentName, string defaultValue, string lowerLimit, string upperLimit, string unit)
        {
            this.argumentName = argumentName;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.unit = unit;
        }

        /// <summary>
        /// Constructor, creates a QTMParameter
        /// </summary>
        public QTMParameter(string argumentName, string defaultValue, string lowerLimit, string upperLimit)
        {
            this.argumentName = argumentName;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
        }
        /// <summary>
        /// Constructor, creates a QTMParameter
        /// </summary>
        public QTMParameter(string argumentName, string defaultValue)
        {
            this.argumentName = argumentName;
            this.defaultValue = defaultValue;            
        }



        /// <summary>
        /// Constructor, creates a QTMParameter with a parent node
        /// </summary>
        public QTMParameter(string argumentName, string defaultValue, string lowerLimit, string upperLimit, string unit, string description, string constraints, DisplayHints displayHint, string parentName)
        {
            this.argumentName = argumentName;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.description = description;
            this.unit = unit;
            this.constraints = constraints;
            this.displayHint = displayHint;
            this.parentName = parentName;
        }

        /// <summary>
        /// Constructor, with parent node name, creates a QTMParameter
        /// </summary>
        public QTMParameter(string argumentName, string defaultValue, string lowerLimit, string upperLimit, string unit, string description,  string parentName)
        {
            this.argumentName = argumentName;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.unit = unit;
            this.description = description;
            this.parentName = parentName;
        }

        /// <summary>
        /// Constructor with parent node name, creates a QTMParameter
        /// </summary>
        public QTMParameter(string argumentName, string defaultValue, string parentName)
        {
            // A call with three strings picks this overload, so the third string is the parent
            // name, not a lower limit. A lower limit needs the four-string form with an upper
            // limit.
            this.argumentName = argumentName;
            this.defaultValue = defaultValue;
            this.parentName = parentName;
        }
        /// <summary>
        /// Constructor, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType, string defaultValue, string lowerLimit, string upperLimit, string testList, string unit, string description, string constraints, DisplayHints displayHint)
        {
            // The direction-based overloads take testList between upperLimit and unit, unlike the
            // name-based ones. The same positional list therefore fills different fields in the
            // two families.
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.testList = testList;
            this.unit = unit;
            this.description = description;
            this.constraints = constraints;
            this.displayHint = displayHint;
        }

        /// <summary>
        /// Constructor, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType, string defaultValue, string lowerLimit, string upperLimit, string testList, string unit, string description)
        {
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.testList = testList;
            this.unit = unit;
            this.description = description;
        }

        /// <summary>
        /// Constructor, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType, string defaultValue, string lowerLimit, string upperLimit, string testList, string unit)
        {
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.testList = testList;
            this.unit = unit;
        }

        /// <summary>
        /// Constructor, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType, string defaultValue, string lowerLimit, string upperLimit, string testList)
        {
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.testList = testList;
        }
        /// <summary>
        /// Constructor, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType,string defaultValue, string lowerLimit, string upperLimit)
        {
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
        }

        /// <summary>
        /// Constructor, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType, string defaultValue)
        {
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;            
        }

        /// <summary>
        /// Constructor, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType)
        {
            this.parameterType = parameterType;
        }

        /// <summary>
        /// Constructor, with parent node name, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType, string defaultValue, string lowerLimit, string upperLimit, string testList, string unit, string description, string constraints, DisplayHints displayHint, string parentName)
        {
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.testList = testList;
            this.unit = unit;
            this.description = description;
            this.constraints = constraints;
            this.displayHint = displayHint;
            this.parentName = parentName;
        }

        /// <summary>
        /// Constructor, with parent node name, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType, string defaultValue, string lowerLimit, string upperLimit, string testList, string unit, string description, string parentName)
        {
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.testList = testList;
            this.unit = unit;
            this.description = description;
            this.parentName = parentName;
        }

        /// <summary>
        /// Constructor with parent node name, creates a QTMParameter with the given direction
        /// </summary>
        public QTMParameter(ParameterIOType parameterType, string defaultValue, string parentName)
        {
            // As with the name-based three-string overload, the third string here is the parent
            // name, not a lower limit.
            this.parameterType = parameterType;
            this.defaultValue = defaultValue;
            this.parentName = parentName;
        }

        /// <summary>
        /// Default constructor, creates an empty QTMParameter
        /// </summary>
        public QTMParameter()
        {
        }


            /// <summary>
            /// Gets/sets unit of measure associated with a parameter
            /// </summary>
        /// <returns>unit</returns>
        public string UnitOfMeasure
        {
            // The named argument is UnitOfMeasure, while the constructors call the same value
            // unit.
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// Gets/sets description associated with a parameter
        /// </summary>
        /// <returns>description</returns>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets/sets constraints associated with a parameter
        /// </summary>
        /// <returns>constraints</returns>
        public string Constraints
        {
            get { return constraints; }
            set { constraints = value; }
        }

        /// <summary>
        /// Gets/sets the DisplayHint associated with a parameter
        /// </summary>
        /// <returns>DisplayHint</returns>
        public DisplayHints DisplayHint
        {
            get { return displayHint; }
            set { displayHint = value; }
        }

        /// <summary>
        /// Gets/sets the default value associated with a parameter
        /// </summary>
        /// <returns>string</returns>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Gets/sets the direction associated with a parameter
        /// </summary>
        public ParameterIOType IOType
        {
            get { return parameterType; }
            set { parameterType = value; }
        }

        /// <summary>
        /// Gets/sets the lower limit for a parameter
        /// </summary>
        /// <returns>Value of lower limit</returns>
        public string LowerLimit
        {
            // Limits are kept as text and are not checked for being numeric or for lower not
            // exceeding upper.
            get { return lowerLimit; }
            set { lowerLimit = value; }
        }

        /// <summary>
        /// Gets/sets the upper limit for a parameter
        /// </summary>
        /// <returns>Value of upper limit</returns>
        public string UpperLimit
        {
            get { return upperLimit; }
            set { upperLimit = value; }
        }

        /// <summary>
        /// Gets/sets the name of the test default run list
        /// </summary>
        /// <returns>test name</returns>
        public string TestList
        {
            get { return testList; }
            set { testList = value; }
        }

        
        /// <summary>
        /// Gets/sets the number of elements of a parameter
        /// </summary>
        /// <returns>number of elements</returns>
        public int NumberOfElements
        {
            // The default of -1 means the parameter is treated as a scalar.
            get { return numberOfElements; }
            set { numberOfElements = value; }
        }


        /// <summary>
        /// Gets/Sets the parent name of a parameter
        /// </summary>
        public string ParentName
        {
            get { return parentName; }
            set { parentName = value; }
        }

       
        /// <summary>
        /// Gets/Sets whether parameters are editable in the testplan editor.
        /// </summary>
        public bool IsEditableInTestPlan
        {
            get { return isEditableInTestPlan; }
            set { isEditableInTestPlan = value; }
        }
    
    }
}
