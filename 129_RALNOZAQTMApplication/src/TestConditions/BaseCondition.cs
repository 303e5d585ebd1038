/*
 * Models one test-scenario condition and decides whether it holds. TestConditionType sets the kind
 * of check. A test parameter can be compared with a constant, with one of its own limits or with a
 * global variable. A test outcome can be compared with an expected Result. A global variable can
 * be compared with a constant or with another global variable. IsConditionMet first checks
 * IsValid, then routes to CompareParamToValue, CompareParamToGV, CompareGVToValue or
 * CompareGVToGV, and each one tries a numeric comparison before falling back to case-insensitive
 * text. Copy and Clone copy every condition field, while Equals compares only the fields that
 * matter for the condition's kind.
 */
using System;
using System.Text;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;
using RALNOZA.QTMApplication.Scenarios;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using RALNOZA.GlobalVariableManager;

namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>
    /// XmlInclude registers the three subclasses, so an XmlSerializer typed for BaseCondition can
    /// write and read instances of them. The fields form one group per ConditionType, and
    /// compareToType and gvToCompareName are shared by the parameter and global-variable kinds.
    /// </summary>
    [Serializable, XmlInclude(typeof(TestPreCondition)),
     XmlInclude(typeof(TestPostCondition)), XmlInclude(typeof(ScenarioCondition))]
    public class BaseCondition
    {
        /// <summary>
        /// Sentinels for ParameterIndex on multi-element parameters: ANY means at least one element
        /// must satisfy the condition, and ALL means every element must. Zero or a positive value
        /// selects a single element by position.
        /// </summary>
        public const int ANY_PARAM_INDEX = -2;
        public const int ALL_PARAM_INDEX = -1;
        /// <summary>
        /// NO_PARAM_INDEX is the default and has no case of its own in IsConditionMet, so on a
        /// multi-element parameter it is used as an array index, throws, and the catch there
        /// returns false.
        /// </summary>
        public const int NO_PARAM_INDEX = -3;

        /// <summary>
        /// Selects the kind of condition; None matches no case in IsValid, so IsConditionMet
        /// returns false for it.
        /// </summary>
        protected ConditionType testConditionType = ConditionType.None;
        /// <summary>
        /// Display name; ToString returns it, and Equals requires it to match exactly.
        /// </summary>
        protected string baseConditionName = "";

        /// <summary>
        /// Used only by GlobalVariables conditions: the variable to look up, the operator, and the
        /// constant it is compared with when CompareToType is Constant.
        /// </summary>
        private string globalVariableName = "";
        private ConditionSign globalVariableSign;
        private string globalVariableValue = "";

        /// <summary>
        /// Used by TestParameters conditions: the parameter name matched against the collection,
        /// the operator (also used when comparing with a global variable), and the constant used
        /// when CompareToType is Constant.
        /// </summary>
        protected string parameterName = "";
        protected ConditionSign parameterSign;
        protected string parameterValue = "";
        /// <summary>
        /// Element selector for multi-element parameters; see ANY_PARAM_INDEX and ALL_PARAM_INDEX.
        /// </summary>
        protected int parameterIndex = NO_PARAM_INDEX;

        /// <summary>
        /// Name of the second global variable, read when CompareToType is GlobalVariable for both
        /// parameter and global-variable conditions.
        /// </summary>
        protected string gvToCompareName = "";
        /// <summary>
        /// Expected outcome for TestResult conditions; IsConditionMet compares the supplied outcome
        /// with it using ==.
        /// </summary>
        protected RALNOZA.QTMInterface.TestResult result;
        /// <summary>
        /// Chooses the right-hand side: Constant, GlobalVariable, or, for parameters only,
        /// LowerLimit and UpperLimit taken from the parameter itself.
        /// </summary>
        protected CompareType compareToType;
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; all fields keep their
        /// initializers.
        /// </summary>
        public BaseCondition()
        {
        }

        #region Public Properties

        public string Name
        {
            get { return baseConditionName; }
            set { baseConditionName = value; }
        }

        /// <summary>
        /// DefaultValue("") lets XmlSerializer omit this property when it equals the empty string.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string GlobalVariableName
        {
            get { return globalVariableName; }
            set { globalVariableName = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string GlobalVariableValue
        {
            // Stored untrimmed but read trimmed, so comparisons, Equals and serialization see the
            // trimmed text, while Copy and Clone copy the raw field.
            get { return globalVariableValue.Trim(); }
            set { globalVariableValue = value; }
        }

        public ConditionSign GlobalVariableSign
        {
            get { return globalVariableSign; }
            set { globalVariableSign = value; }
        }

        public ConditionType TestConditionType
        {
            get { return testConditionType; }
            set { testConditionType = value; }
        }

        [System.ComponentModel.DefaultValue("")]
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
            // Read trimmed; Copy and Clone assign through this getter, so the copy stores the
            // trimmed text.
            get { return parameterValue.Trim(); }
            set { parameterValue = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string GVToCompareName
        {
            // Read trimmed, so IsValid treats a name made only of spaces as missing.
            get { return gvToCompareName.Trim(); }
            set { gvToCompareName = value; }
        }

        public CompareType CompareToType
        {
            get { return compareToType; }
            set { compareToType = value; }
        }

        /// <summary>
        /// Returns a fixed label for each kind and an empty string for None or any other value. It
        /// does not include the operator or the operands.
        /// </summary>
        public virtual string ConditionString
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                switch (testConditionType)
                {
                    case ConditionType.GlobalVariables:
                        return "Global Variable Condition";

                    case ConditionType.TestParameters:
                        return "Test Parameters Condition";

                    case ConditionType.TestResult:
                        return "Test Result Condition";
                }

                return "";
            }
        }

        public RALNOZA.QTMInterface.TestResult Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Checks that the fields the current kind needs are filled in, and IsConditionMet
        /// evaluates nothing when this is false. TestResult is always valid. TestParameters needs a
        /// non-blank parameter name and, for a GlobalVariable comparison, a second variable name.
        /// GlobalVariables also limits CompareToType to Constant or GlobalVariable, because its
        /// comparers handle no limits. A null field set through a property throws inside the try
        /// and yields false.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                bool bIsValid = false;

                try
                {
                    switch (testConditionType)
                    {
                        case ConditionType.TestParameters:
                            // Parameter conditions accept any CompareToType here, including
                            // LowerLimit and UpperLimit.
                            if (parameterName.Trim().Length == 0)
                                bIsValid = false;
                            else if (this.CompareToType == CompareType.GlobalVariable && this.GVToCompareName == "")
                                bIsValid = false;
                            else
                                bIsValid = true;
                            break;

                        case ConditionType.TestResult:
                            // An outcome comparison needs no other fields, since Result always
                            // holds some value.
                            bIsValid = true;
                            break;

                        case ConditionType.GlobalVariables:
                            if (globalVariableName.Trim().Length == 0)
                                bIsValid = false;
                            else if (CompareToType != CompareType.Constant && CompareToType != CompareType.GlobalVariable)
                                bIsValid = false;
                            else if (this.CompareToType == CompareType.GlobalVariable && this.GVToCompareName == "")
                                bIsValid = false;
                            else
                                bIsValid = true;
                            break;
                    }
                }
                catch
                { }

                // The empty catch leaves bIsValid false, so any exception counts as invalid.
                return bIsValid;
            }
        }

        /// <summary>
        /// Holds a negative sentinel or a zero-based element position; it is not checked against
        /// the element count here.
        /// </summary>
        public int ParameterIndex
        {
            get { return parameterIndex; }
            set { parameterIndex = value; }
        }
        #endregion Public Properties

        #region Methods

        /// <summary>
        /// Evaluates the condition against the current test's parameters and outcome. parameters is
        /// read only for TestParameters and tResult only for TestResult, while GlobalVariables
        /// conditions read the shared variable store. Returns false when the condition is invalid,
        /// when nothing matches, and on any exception, including a null parameters collection for a
        /// parameter condition.
        /// </summary>
        public virtual bool IsConditionMet(ParameterCollection parameters, RALNOZA.QTMInterface.TestResult tResult)
        {
            bool bConditionMet = false;

            try
            {
                // IsValid is virtual, so an override decides whether evaluation runs at all; when
                // it is false the result is false without reading any input.
                if (IsValid)
                {
                    #region Conditions:Parameters

                    switch (TestConditionType)
                    {
                        case ConditionType.TestParameters:

                            // Get the parameter value from the collection
                            // and see if the name match
                            foreach (ParameterCls param in parameters)
                            {
                                // Names are matched case-sensitively after trimming both sides.
                                // The loop does not stop at a match, so when several parameters
                                // share the name the last one decides the result. When none
                                // matches, the result stays false.
                                if (param.Name.Trim() == parameterName.Trim())
                                {
                                    #region Check for 1 element

                                    // A single-element parameter is compared using its whole Value
                                    // and its limits unsplit.
                                    if (param.NoOfElements == 1)
                                    {
                                        // Check if the condition is met for this element
                                        if (CompareToType == CompareType.GlobalVariable)
                                            bConditionMet = CompareParamToGV(param.DataType, param.Value);
                                        else
                                        {
                                            // Constant and limit comparisons need the whole
                                            // ParameterCls for its DataType and limits; index 0
                                            // has no effect for a single element.
                                            bConditionMet = CompareParamToValue(param, param.Value, 0);
                                        }
                                    }

                                    #endregion Check for 1 element
                                    #region Check for Multiple Elements

                                    else
                                    {
                                        // Values with several elements (or a NoOfElements of zero)
                                        // are split on commas. Split always yields at least one
                                        // entry, so the loops below run at least once; "3,7,9"
                                        // gives three entries.
                                        string[] arrParamValues = param.Value.Split(new char[] { ',' });

                                        switch (ParameterIndex)
                                        {
                                            // ANY stops at the first element that passes. With
                                            // "3,7,9" and GreaterThan constant 5, the element 3
                                            // fails, 7 passes, and the loop stops with true.
                                            case ANY_PARAM_INDEX:  // any

                                                bool cmp = false;
                                                for (int i = 0; i < arrParamValues.Length; i++)
                                                {
                                                    if (CompareToType == CompareType.GlobalVariable)
                                                        cmp = CompareParamToGV(param.DataType, arrParamValues[i]);
                                                    else
                                                    {
                                                        cmp = CompareParamToValue(param, arrParamValues[i], i);
                                                    }

                                                    if (cmp)
                                                    {
                                                        bConditionMet = true;
                                                        break;
                                                    }
                                                }

                                                break;

                                            // ALL keeps the last comparison and stops at the first
                                            // failure. The same "3,7,9" > 5 fails at once on 3,
                                            // and the result is true only if every element passes.
                                            case ALL_PARAM_INDEX:   // all
                                                for (int i = 0; i < arrParamValues.Length; i++)
                                                {
                                                    if (CompareToType == CompareType.GlobalVariable)
                                                        bConditionMet = CompareParamToGV(param.DataType, arrParamValues[i]);
                                                    else
                                                    {
                                                        bConditionMet = CompareParamToValue(param, arrParamValues[i], i);
                                                    }

                                                    if (!bConditionMet)
                                                        break;
                                                }
                                                break;

                                            // Any other index selects one element: index 2 on
                                            // "3,7,9" compares 9, which passes > 5. An index
                                            // outside the array throws, and the outer catch
                                            // returns false. The index is also passed on so the
                                            // matching limit entry is used.
                                            default:
                                                if (CompareToType == CompareType.GlobalVariable)
                                                    bConditionMet = CompareParamToGV(param.DataType, arrParamValues[ParameterIndex]);
                                                else
                                                {
                                                    bConditionMet = CompareParamToValue(param, arrParamValues[ParameterIndex], ParameterIndex);
                                                }
                                                break;
                                        }
                                    }

                                    #endregion Check for Multiple Elements
                                }
                            }
                            
                            break;

                        #endregion Conditions:Parameters
                        #region Conditions:TestResult

                        // Compares the supplied outcome with the expected Result and ignores the
                        // parameters.
                        case ConditionType.TestResult:
                            if (tResult == Result)
                                bConditionMet = true;

                            break;

                        #endregion Conditions:TestResult
                        #region Conditions:GlobalVariables

                        case ConditionType.GlobalVariables:

                            // IsValid has already limited CompareToType to these two for this
                            // kind.
                            switch (CompareToType)
                            {
                                case CompareType.GlobalVariable:
                                    // GV compared to another GV
                                    bConditionMet = CompareGVToGV();
                                    break;

                                case CompareType.Constant:
                                    // GV compared to a constant
                                    bConditionMet = CompareGVToValue();
                                    break;

                                default:
                                    // Only reached if some other CompareType got past IsValid; the
                                    // catch below swallows the exception, giving false.
                                    throw new Exception("Invalid CompareType for ConditionType.GlobalVariables in BaseCondition.IsConditionMet.");
                            }
                            break;

                        #endregion Conditions:GlobalVariables
                    }
                }
            }
            catch
            { }

            return bConditionMet;
        }

        /// <summary>
        /// Copies every condition field of this instance onto an existing instance and returns it,
        /// so fields that are not assigned here keep their values on the target. Some values go
        /// through properties (ParameterValue arrives trimmed) and some through fields.
        /// </summary>
        public virtual BaseCondition Copy(BaseCondition bCondition)
        {
            bCondition.Name = Name;

            #region Conditions:Parameters

            bCondition.TestConditionType = TestConditionType;
            bCondition.ParameterName = ParameterName;
            bCondition.ParameterValue = ParameterValue;
            bCondition.ParameterIndex = ParameterIndex;
            bCondition.ParameterSign = ParameterSign;
            bCondition.Result = Result;

            #endregion Conditions:Parameters
            #region Conditions:Global Variables

            // Assigned through the fields, so the raw untrimmed text is copied.
            bCondition.globalVariableName = globalVariableName;
            bCondition.globalVariableSign = globalVariableSign;
            bCondition.globalVariableValue = globalVariableValue;
            bCondition.gvToCompareName = gvToCompareName;
            bCondition.compareToType = compareToType;

            #endregion Conditions:Global Variables

            return bCondition;
        }

        /// <summary>
        /// Builds a new BaseCondition with the same fields that Copy sets. Unless a subclass
        /// overrides this method, the result is a plain BaseCondition even when it is called on a
        /// subclass instance.
        /// </summary>
        public virtual BaseCondition Clone()
        {
            BaseCondition bCondition = new BaseCondition();

            bCondition.Name = Name;

            #region Conditions:Parameters

            bCondition.TestConditionType = TestConditionType;
            bCondition.ParameterName = ParameterName;
            bCondition.ParameterValue = ParameterValue;
            bCondition.ParameterIndex = ParameterIndex;
            bCondition.ParameterSign = ParameterSign;
            bCondition.Result = Result;

            #endregion Conditions:Parameters
            #region Conditions:Global Variables

            bCondition.globalVariableName = globalVariableName;
            bCondition.globalVariableSign = globalVariableSign;
            bCondition.globalVariableValue = globalVariableValue;
            bCondition.gvToCompareName = gvToCompareName;
            bCondition.compareToType = compareToType;

            #endregion Conditions:Global Variables

            return bCondition;
        }

        /// <summary>
        /// Returns only the name.
        /// </summary>
        public override string ToString()
        {
            return baseConditionName;
        }

        /// <summary>
        /// Two conditions are equal when the name and kind match and, for that kind, the operands
        /// that evaluation reads also match. Limit comparisons check no value, since the limits
        /// come from the parameter. Trimmed properties are compared, so "5 " equals "5".
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BaseCondition))
                return false;

            BaseCondition btmp = (BaseCondition)obj;

            // The name match is ordinal and case-sensitive.
            if (!btmp.Name.Equals(this.Name))
                return false;

            if (btmp.TestConditionType != this.TestConditionType)
                return false;

            switch (this.TestConditionType)
            {
                case ConditionType.GlobalVariables:
                    if (btmp.GlobalVariableName != this.GlobalVariableName)
                        return false;

                    if (btmp.GlobalVariableSign != this.GlobalVariableSign)
                        return false;

                    if (btmp.CompareToType != this.CompareToType)
                        return false;

                    // Only the operand that evaluation would read is compared: a Constant
                    // condition ignores GVToCompareName, and a GlobalVariable condition ignores
                    // the constant.
                    if (this.CompareToType == CompareType.Constant)
                    {
                        if (btmp.GlobalVariableValue != this.GlobalVariableValue)
                            return false;
                    }
                    else if (this.CompareToType == CompareType.GlobalVariable)
                    {
                        if (btmp.GVToCompareName != this.GVToCompareName)
                            return false;
                    }
                    break;

                case ConditionType.TestParameters:
                    // ParameterName is compared untrimmed here, while IsConditionMet trims it when
                    // matching.
                    if (btmp.ParameterIndex != this.ParameterIndex)
                        return false;

                    if (!btmp.ParameterName.Equals(this.ParameterName))
                        return false;

                    if (btmp.ParameterSign != this.ParameterSign)
                        return false;

                    if (btmp.CompareToType != this.CompareToType)
                        return false;

                    if (this.CompareToType == CompareType.Constant)
                    {
                        if (btmp.ParameterValue != this.ParameterValue)
                            return false;
                    }
                    else if (this.CompareToType == CompareType.GlobalVariable)
                    {
                        if (btmp.GVToCompareName != this.GVToCompareName)
                            return false;
                    }
                    break;

                case ConditionType.TestResult:
                    // TestResult conditions compare only the name, the kind and the expected
                    // Result.
                    if (btmp.Result != this.Result)
                        return false;
                    break;
            }

            return true;
        }
        #endregion Methods

        #region Private Methods

        /// <summary>
        /// Appends the text operator for a sign to sb; a value outside these six appends nothing.
        /// </summary>
        protected static void AppendSign(StringBuilder sb, ConditionSign sign)
        {
            switch (sign)
            {
                case ConditionSign.Equals:
                    sb.Append('=');
                    break;

                case ConditionSign.GreaterThan:
                    sb.Append('>');
                    break;

                case ConditionSign.GreaterThanEqual:
                    sb.Append(">=");
                    break;

                case ConditionSign.LessThan:
                    sb.Append('<');
                    break;

                case ConditionSign.LessThanEqual:
                    sb.Append("<=");
                    break;

                case ConditionSign.NotEqual:
                    sb.Append("!=");
                    break;
            }
        }

        /// <summary>
        /// Tests one parameter element against a constant or against one of the parameter's own
        /// limits, reading the condition as "element &lt;ParameterSign&gt; limit". Both sides are
        /// parsed according to DataType. When a limit cannot be parsed, or the type is not Int64,
        /// UInt64, Double or Byte, it falls back to comparing upper-cased trimmed text. A constant
        /// or element that fails to parse throws instead, and the catch returns false.
        /// </summary>
        private bool CompareParamToValue(ParameterCls param, string paramValue, int index)
        {
            bool bIsConditionMet = false;
            bool bWasBlankCondition = false;

            DataType dtType = param.DataType;
            string strLimit = "";

            try
            {
                // For multi-element parameters the limit lists are split the same way as the
                // values, so element i is checked against limit entry i. A missing entry throws
                // and gives false.
                if (CompareToType == CompareType.LowerLimit)
                {
                    if (param.NoOfElements > 1)
                        strLimit = param.LowerLimit.Split(new char[] { ',' })[index];
                    else
                        strLimit = param.LowerLimit;
                }

                if (CompareToType == CompareType.UpperLimit)
                {
                    if (param.NoOfElements > 1)
                        strLimit = param.UpperLimit.Split(new char[] { ',' })[index];
                    else
                        strLimit = param.UpperLimit;
                }

                switch (dtType)
                {
                    case DataType.Int64:
                    case DataType.UInt64:
                        int intParam = 0;
                        int limit = 0;
                        // Int64 and UInt64 text is parsed as a 32-bit int, so only values within
                        // int range compare; larger text throws into the catch and gives false.
                        intParam = int.Parse(paramValue);

                        switch (CompareToType)
                        {
                            case CompareType.Constant:

                                // UInt64 constants are read as hexadecimal digits, so "1F" gives
                                // 31, while Int64 constants are decimal.
                                if (dtType == DataType.UInt64)
                                {
                                    // Convert HEX
                                    limit = int.Parse(ParameterValue, NumberStyles.HexNumber);
                                }
                                else
                                {
                                    limit = int.Parse(ParameterValue);
                                }
                                break;

                            case CompareType.LowerLimit:
                            case CompareType.UpperLimit:
                                // An unparsable or empty limit is not an error: it sets
                                // bWasBlankCondition, which sends this element to the text
                                // comparison below.
                                if (dtType == DataType.UInt64)
                                {
                                    // Convert HEX
                                    bWasBlankCondition = !(int.TryParse(strLimit, NumberStyles.HexNumber, null, out limit));
                                }
                                else
                                {
                                    bWasBlankCondition = !(int.TryParse(strLimit, out limit));
                                }

                                break;

                            default:
                                throw new Exception("Invalid CompareType passed to BaseCondition.CompareParamToValue");
                        }

                        // If not a blank condition
                        if (!bWasBlankCondition)
                        {
                            // The limit is the left operand, so each test reads as element against
                            // limit. LessThan holds when limit > element, so element 4 against
                            // limit 5 passes.
                            switch (ParameterSign)
                            {
                                case ConditionSign.Equals:
                                    if (limit == intParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.NotEqual:
                                    if (limit != intParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.LessThan:
                                    if (limit > intParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.GreaterThan:
                                    if (limit < intParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.GreaterThanEqual:
                                    if (limit <= intParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.LessThanEqual:
                                    if (limit >= intParam)
                                        bIsConditionMet = true;
                                    break;
                            }
                        }
                        break;

                    // Doubles are parsed with the invariant culture, so the decimal separator is a
                    // period whatever the machine's culture.
                    case DataType.Double:
                        double dblParam = double.Parse(paramValue, CultureInfo.InvariantCulture);
                        double dblLimit = 0.0;

                        switch (CompareToType)
                        {
                            case CompareType.Constant:
                                dblLimit = double.Parse(ParameterValue, CultureInfo.InvariantCulture);
                                break;

                            // With the thousands style, a single-element limit "1,000.5" parses as
                            // 1000.5; a multi-element limit list has already been split on commas
                            // above.
                            case CompareType.LowerLimit:
                            case CompareType.UpperLimit:
                                // Limits are parsed with the invariant culture, like the
                                // parameter and the constant.
                                bWasBlankCondition = !(double.TryParse(strLimit, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dblLimit));
                                break;

                            default:
                                throw new Exception("Invalid CompareType passed to BaseCondition.CompareParamToValue");
                        }

                        // If not a blank condition
                        if (!bWasBlankCondition)
                        {
                            switch (ParameterSign)
                            {
                                case ConditionSign.Equals:
                                    if (dblLimit == dblParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.NotEqual:
                                    if (dblLimit != dblParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.LessThan:
                                    if (dblLimit > dblParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.GreaterThan:
                                    if (dblLimit < dblParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.GreaterThanEqual:
                                    if (dblLimit <= dblParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.LessThanEqual:
                                    if (dblLimit >= dblParam)
                                        bIsConditionMet = true;
                                    break;
                            }
                        }
                        break;

                    // Bytes accept 0 to 255 only. An element or constant outside that range throws
                    // and gives false, while an out-of-range limit falls back to text.
                    case DataType.Byte:
                        byte bParam = byte.Parse(paramValue);
                        byte bLimit = 0;

                        switch (CompareToType)
                        {
                            case CompareType.Constant:
                                bLimit = byte.Parse(ParameterValue);
                                break;

                            case CompareType.LowerLimit:
                            case CompareType.UpperLimit:
                                bWasBlankCondition = !(byte.TryParse(strLimit, out bLimit));
                                break;

                            default:
                                throw new Exception("Invalid CompareType passed to BaseCondition.CompareParamToValue");
                        }

                        // If not a blank condition
                        if (!bWasBlankCondition)
                        {
                            switch (ParameterSign)
                            {
                                case ConditionSign.Equals:
                                    if (bLimit == bParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.NotEqual:
                                    if (bLimit != bParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.LessThan:
                                    if (bLimit > bParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.GreaterThan:
                                    if (bLimit < bParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.GreaterThanEqual:
                                    if (bLimit <= bParam)
                                        bIsConditionMet = true;
                                    break;

                                case ConditionSign.LessThanEqual:
                                    if (bLimit >= bParam)
                                        bIsConditionMet = true;
                                    break;
                            }
                        }
                        break;

                    // Data types other than the four above skip numeric parsing and go straight to
                    // the text comparison.
                    default:
                        bWasBlankCondition = true;
                        break;
                }

                // If can't cast everything to numbers, treat it as strings
                if (bWasBlankCondition)
                {
                    // Text comparison trims and upper-cases both sides, so case is ignored, and
                    // ordering uses the culture-sensitive string.CompareTo. For example, a limit
                    // "9" and an element "10" compared as text fail GreaterThan, because "10"
                    // sorts before "9".
                    string paramValUpper = paramValue.Trim().ToUpper();
                    string limit = "";

                    // Get the correct limit for the condition as a string
                    switch (this.CompareToType)
                    {
                        case CompareType.Constant:
                            limit = this.ParameterValue.Trim().ToUpper();
                            break;

                        case CompareType.LowerLimit:
                        case CompareType.UpperLimit:
                            limit = strLimit.Trim().ToUpper();
                            break;

                        // Any other CompareType yields false.
                        default:
                            return false;
                    }

                    // Compare the parameter to the limit
                    switch (this.ParameterSign)
                    {
                        case ConditionSign.Equals:
                            if (limit == paramValUpper)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.NotEqual:
                            if (limit != paramValUpper)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.LessThan:
                            if (limit.CompareTo(paramValUpper) > 0)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.GreaterThan:
                            if (limit.CompareTo(paramValUpper) < 0)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.GreaterThanEqual:
                            if (limit.CompareTo(paramValUpper) <= 0)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.LessThanEqual:
                            if (limit.CompareTo(paramValUpper) >= 0)
                                bIsConditionMet = true;
                            break;
                    }
                }
            }
            catch
            { }


            // Exceptions from parsing or limit indexing end here, with the result still false.
            return bIsConditionMet;
        }

        /// <summary>
        /// Tests one parameter element against the global variable named by GVToCompareName,
        /// reading the condition as "element &lt;ParameterSign&gt; variable". A missing variable
        /// gives false. When the variable parses as a number (invariant culture, thousands allowed)
        /// and DataType is numeric, both are compared as doubles; otherwise both are compared as
        /// upper-cased trimmed text. No limit or index is involved, so every element is checked
        /// against the same value.
        /// </summary>
        private bool CompareParamToGV(DataType dType, string paramValue)
        {
            bool bIsConditionMet = false;
            bool bWasBlankCondition = true;

            try
            {
                string strGVarValue;

                if (QTMGlobalVariable.GetGlobalVariable(GVToCompareName, out strGVarValue))
                {
                    double gVarValue = 0;
                    // The shared variable is parsed with the invariant culture. If it isn't numeric,
                    // the parameter is compared to it as text.
                    if (double.TryParse(strGVarValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out gVarValue))
                    {

                        // Here bWasBlankCondition being true means the numeric comparison was
                        // done; it is cleared only to request the text fallback.
                        switch (dType)
                        {
                            case DataType.Int64:
                            case DataType.UInt64:
                                int intParam = 0;
                                // The element must parse as int, and a failure throws and gives
                                // false rather than falling back to text. The int is widened to
                                // double, so element 4 with the variable "4.0" passes Equals.
                                intParam = int.Parse(paramValue);

                                switch (this.ParameterSign)
                                {
                                    case ConditionSign.Equals:
                                        if (gVarValue == intParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.NotEqual:
                                        if (gVarValue != intParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.LessThan:
                                        if (gVarValue > intParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.GreaterThan:
                                        if (gVarValue < intParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.GreaterThanEqual:
                                        if (gVarValue <= intParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.LessThanEqual:
                                        if (gVarValue >= intParam)
                                            bIsConditionMet = true;
                                        break;
                                }
                                break;

                            case DataType.Double:
                                double dblParam = double.Parse(paramValue, CultureInfo.InvariantCulture);

                                switch (this.ParameterSign)
                                {
                                    case ConditionSign.Equals:
                                        if (gVarValue == dblParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.NotEqual:
                                        if (gVarValue != dblParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.LessThan:
                                        if (gVarValue > dblParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.GreaterThan:
                                        if (gVarValue < dblParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.GreaterThanEqual:
                                        if (gVarValue <= dblParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.LessThanEqual:
                                        if (gVarValue >= dblParam)
                                            bIsConditionMet = true;
                                        break;
                                }
                                break;

                            case DataType.Byte:
                                byte bParam = byte.Parse(paramValue);

                                switch (this.ParameterSign)
                                {
                                    case ConditionSign.Equals:
                                        if (gVarValue == bParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.NotEqual:
                                        if (gVarValue != bParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.LessThan:
                                        if (gVarValue > bParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.GreaterThan:
                                        if (gVarValue < bParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.GreaterThanEqual:
                                        if (gVarValue <= bParam)
                                            bIsConditionMet = true;
                                        break;

                                    case ConditionSign.LessThanEqual:
                                        if (gVarValue >= bParam)
                                            bIsConditionMet = true;
                                        break;
                                }
                                break;

                            // Non-numeric data types fall back to text even when the variable is
                            // numeric.
                            default:
                                bWasBlankCondition = false;
                                break;
                        }
                    }
                    else
                    {
                        bWasBlankCondition = false;
                    }

                    // If can't cast the global variabe to double etc, treat it as strings
                    if (!bWasBlankCondition)
                    {
                        // For example, the variable "abc" and the element "ABC " match Equals
                        // after upper-casing and trimming.
                        string paramValUpper = (paramValue).Trim().ToUpper();
                        string strGVarValUpper = (strGVarValue).Trim().ToUpper();

                        // Test the global variable agains the parameter
                        switch (this.ParameterSign)
                        {
                            case ConditionSign.Equals:
                                if (strGVarValUpper == paramValUpper)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.NotEqual:
                                if (strGVarValUpper != paramValUpper)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.LessThan:
                                if (strGVarValUpper.CompareTo(paramValUpper) > 0)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.GreaterThan:
                                if (strGVarValUpper.CompareTo(paramValUpper) < 0)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.GreaterThanEqual:
                                if (strGVarValUpper.CompareTo(paramValUpper) <= 0)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.LessThanEqual:
                                if (strGVarValUpper.CompareTo(paramValUpper) >= 0)
                                    bIsConditionMet = true;
                                break;
                        }
                    }
                }
            }
            catch
            { }

            // False when the variable is missing or when any exception was caught.
            return bIsConditionMet;
        }

        /// <summary>
        /// Tests the global variable named GlobalVariableName against the constant
        /// GlobalVariableValue, reading the condition as "variable &lt;GlobalVariableSign&gt;
        /// constant". Both are parsed as doubles with the invariant culture, and if either fails
        /// both are compared as upper-cased trimmed text. A missing variable gives false. There is
        /// no outer try here, so an exception from the lookup reaches IsConditionMet's catch.
        /// </summary>
        private bool CompareGVToValue()
        {
            bool bIsConditionMet = false;

            string strGVarValue;

            if (QTMGlobalVariable.GetGlobalVariable(GlobalVariableName, out strGVarValue))
            {
                double dblGVarVal = -1;
                double dblCondVal = -1;

                // bIsBlankCondition stays true only while both sides parse as numbers.
                bool bIsBlankCondition = true;

                try
                {
                    // Check if the GVar and the Condition can be 
                    // transfered to double. If a cast error occurrs,
                    // they are treated as strings and they are compared 
                    // as such
                    dblGVarVal = double.Parse(strGVarValue, CultureInfo.InvariantCulture);
                }
                catch
                {
                    bIsBlankCondition = false;
                }

                // The constant is parsed only if the variable parsed.
                if (bIsBlankCondition == true)
                {
                    try
                    {
                        dblCondVal = double.Parse(GlobalVariableValue, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        bIsBlankCondition = false;
                    }
                }

                // Numeric comparison matters for ordering: the variable "10" against the constant
                // "9" passes GreaterThan as numbers (9 < 10), although as text "10" sorts before
                // "9".
                if (bIsBlankCondition == true)
                {
                    // compare as doubles and not strings
                    switch (GlobalVariableSign)
                    {
                        case ConditionSign.Equals:
                            if (dblCondVal == dblGVarVal)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.NotEqual:
                            if (dblCondVal != dblGVarVal)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.LessThan:
                            if (dblCondVal > dblGVarVal)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.GreaterThan:
                            if (dblCondVal < dblGVarVal)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.GreaterThanEqual:
                            if (dblCondVal <= dblGVarVal)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.LessThanEqual:
                            if (dblCondVal >= dblGVarVal)
                                bIsConditionMet = true;
                            break;
                    }
                }
                else
                {
                    // can't compare as doubles, try strings
                    strGVarValue = strGVarValue.ToUpper().Trim();

                    // GlobalVariableValue is already trimmed by its getter and is upper-cased in
                    // each case, so the comparison ignores case. The variable is the left operand
                    // of CompareTo, so LessThan needs a negative result.
                    switch (GlobalVariableSign)
                    {
                        case ConditionSign.Equals:
                            if (strGVarValue.CompareTo(GlobalVariableValue.ToUpper().Trim()) == 0)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.NotEqual:
                            if (strGVarValue.CompareTo(GlobalVariableValue.ToUpper().Trim()) != 0)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.LessThan:
                            if (strGVarValue.CompareTo(GlobalVariableValue.ToUpper().Trim()) < 0)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.GreaterThan:
                            if (strGVarValue.CompareTo(GlobalVariableValue.ToUpper().Trim()) > 0)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.GreaterThanEqual:
                            if (strGVarValue.CompareTo(GlobalVariableValue.ToUpper().Trim()) >= 0)
                                bIsConditionMet = true;
                            break;

                        case ConditionSign.LessThanEqual:
                            if (strGVarValue.CompareTo(GlobalVariableValue.ToUpper().Trim()) <= 0)
                                bIsConditionMet = true;
                            break;
                    }
                }
            }

            // False when the variable is missing or the operator matches none of the six cases.
            return bIsConditionMet;
        }

        /// <summary>
        /// Compares two global variables: GlobalVariableName on the left and GVToCompareName on the
        /// right, using GlobalVariableSign. If either lookup fails the result is false. Both must
        /// parse as double for a numeric comparison; otherwise both are compared as upper-cased
        /// trimmed text.
        /// </summary>
        private bool CompareGVToGV()
        {
            string strGVarValue, strSecondGVarVal;
            bool bIsConditionMet = false;

            // if the GVs are numbers, then compare then using the nums, if 
            // one cannot be parsed or an error occurs, treat them as strings
            if (QTMGlobalVariable.GetGlobalVariable(GlobalVariableName, out strGVarValue))
            {
                // The second variable is read only after the first one is found.
                if (QTMGlobalVariable.GetGlobalVariable(GVToCompareName, out strSecondGVarVal))
                {
                    double dblGVarVal = -1;
                    double dblSecondGVarVal = -1;

                    // These TryParse calls use the current culture, while CompareGVToValue and
                    // CompareParamToGV parse with the invariant culture.
                    bool bIsBlankCondition = true;

                    // Check if the GVar and the Condition can be transfered to double. 
                    // If a cast error occurrs, they are treated as strings and they are compared as such
                    if (!(double.TryParse(strGVarValue, out dblGVarVal)))
                    {
                        bIsBlankCondition = false;
                    }

                    if (!(double.TryParse(strSecondGVarVal, out dblSecondGVarVal)))
                    {
                        bIsBlankCondition = false;
                    }

                    if (bIsBlankCondition == true)
                    {
                        // The second value is the left operand, so LessThan holds when second >
                        // first, which means first < second; for example, a first value of 2 and a
                        // second of 3 passes LessThan.
                        switch (GlobalVariableSign)
                        {
                            case ConditionSign.Equals:
                                if (dblSecondGVarVal == dblGVarVal)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.NotEqual:
                                if (dblSecondGVarVal != dblGVarVal)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.LessThan:
                                if (dblSecondGVarVal > dblGVarVal)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.GreaterThan:
                                if (dblSecondGVarVal < dblGVarVal)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.GreaterThanEqual:
                                if (dblSecondGVarVal <= dblGVarVal)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.LessThanEqual:
                                if (dblSecondGVarVal >= dblGVarVal)
                                    bIsConditionMet = true;
                                break;
                        }

                    }
                    else
                    {
                        // can't compare as doubles, try strings
                        strGVarValue = strGVarValue.ToUpper().Trim();
                        // Text comparison reads first against second with the culture-sensitive
                        // CompareTo, in the same direction as the numeric comparison above.
                        strSecondGVarVal = strSecondGVarVal.ToUpper().Trim();

                        switch (GlobalVariableSign)
                        {
                            case ConditionSign.Equals:
                                if (strGVarValue.CompareTo(strSecondGVarVal) == 0)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.NotEqual:
                                if (strGVarValue.CompareTo(strSecondGVarVal) != 0)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.LessThan:
                                if (strGVarValue.CompareTo(strSecondGVarVal) < 0)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.GreaterThan:
                                if (strGVarValue.CompareTo(strSecondGVarVal) > 0)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.GreaterThanEqual:
                                if (strGVarValue.CompareTo(strSecondGVarVal) >= 0)
                                    bIsConditionMet = true;
                                break;

                            case ConditionSign.LessThanEqual:
                                if (strGVarValue.CompareTo(strSecondGVarVal) <= 0)
                                    bIsConditionMet = true;
                                break;
                        }
                    }
                }
            }

            // False when either variable is missing.
            return bIsConditionMet;
        }
        #endregion Private Methods
    }
}
