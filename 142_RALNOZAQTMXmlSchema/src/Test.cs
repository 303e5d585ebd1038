using System;
using System.Collections;
using System.Xml.Serialization;

namespace RALNOZA.QTMXmlSchema
{
    /// <summary>
    /// Represents the Test element of the QTM Xml Schema.  Multple instance of this element represent
    /// tests steps the where executed on a unit during the execution process.
    /// </summary>
    [Serializable()]
    public class Test
    {
        #region Public Data Members
        /// <summary>
        /// Sentinel for a parameter value that could not be measured. It is not referenced in this
        /// class, so callers must compare against it themselves.
        /// </summary>
        public const double ERROR_VALUE = -9999;
        /// <summary>
        /// Always the last ParamResult added through AddParameterData, so a caller can keep filling
        /// in the entry it just created. It is public, so XmlSerializer may write it as a second
        /// copy of that entry.
        /// </summary>
        public ParamResult currParam;
        #endregion

        #region Constructor / Destructor
        public Test()
        {
        }
        #endregion

        #region Public Properties

        // Defines the node name of the test node in relation to the device root tree, e.g. root.1.2.3
        public string NodeIndex;

        /// <summary>
        /// TestName MUST be consistent across all executions of this test step.
        /// </summary>
        public string TestName;

        /// <summary>
        /// Overall Pass/Fail result of the test.  QTM considers any characters in the 
        /// Test.Result field that are not "P" or "F" to be an error, and the overall 
        /// TestResult will be set to "ER".
        /// If there is an Extended Error defined for the test, then this may be set to "ER"
        /// </summary>
        public string TestResult;

        /// <summary>
        /// Error code, when not "PASS" or "FAIL".
        /// QTM Does NOT interpret this value, it is for customer internal use only.
        /// It may be overriden by ParamResult.ErrorCode.
        /// </summary>
        public string ErrorCode;

        /// <summary>
        /// TimeSpan has no public settable members, so XmlSerializer writes it as an empty element
        /// and reads it back as zero. Keep the start and stop time strings as the durable timing
        /// record.
        /// </summary>
        public TimeSpan TestDuration;
		
		/// <summary>
		/// Defaults to false, so a test that never sets it is serialized as a tree that is not
		/// linked.
		/// </summary>
		public bool IsLinkedTree = false;
		
		/// <summary>
		/// Stays null until a caller assigns a list, and a null list is left out of the XML.
		/// </summary>
		public System.Collections.Generic.List<string> LinkedFiles;

		// Tests run inside this folder test (XmlForDB's TestTreeFolderStructure fills it).
		public System.Collections.Generic.List<Test> ChildTests;

		//Test Start Time
		public string TestStartTime;
		
		//Test Stop Time
		public string TestStopTime;

		//LoopValues in LoopTest is set to LoopValueStruct
        private LoopValueStruct loop;
        /// <summary>
        /// LoopValueStruct is a value type, so the getter returns a copy. Changing a member of
        /// LoopValues in place does not change the stored loop, so assign a whole new struct
        /// instead.
        /// </summary>
        public LoopValueStruct LoopValues
        {
            get { return loop; }
            set { loop = value; }
        }
		
		/// <summary>
        /// Loop conditions of this test, each stored as a { loopName, loopValue } pair.
        /// </summary>
        public ArrayList LoopConditions;

        //Collection of Parameters in test
        private ArrayList paramColl;
        /// <summary>
        /// This attribute makes each ArrayList entry serialize as its own ParamResult element.
        /// Adding any other type to the list makes XmlSerializer fail.
        /// </summary>
        [XmlElement(Type = typeof(ParamResult))]
        public ArrayList ParamResults
        {
            get { return paramColl; }
            set { paramColl = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds the name and value of a single parameter collected during the execution of this test.
        /// </summary>
        /// <param name="paramName">The name of the parameter that was evaluated.</param>
        /// <param name="paramValue">The value of the parameter as calculated by the test step.</param>
        /// <param name="unitOfMeasure">The measurement unit of the parameter e.g. dBm, mW, Volts DC.  
        /// Should be value that the measurement instrument indicates as its units.</param>
        /// <param name="upperLimit">The high specification limit of the parameter as a Decimal</param>
        /// <param name="lowerLimit">The low specification limit of the parameter as a Decimal.</param>
        public ParamResult AddParameter(string paramName, string unitOfMeasure, double? paramValue, string upperLimit, string lowerLimit)
        {
            // The wrapper adds the parameter name to the message, so a failure can be traced to
            // one parameter. The original exception is not kept as the inner exception, and its
            // stack trace is lost.
            try
            {
                // Numeric overload: the character value and the hyperlink are empty strings, not
                // null, and Result is left null.
                return AddParameterData(paramName, unitOfMeasure, paramValue, upperLimit, lowerLimit, "", "");
            }
            catch (Exception ex)
            {
                throw new Exception("AddParameter failed for ParamName: " + paramName + "; Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the name and value of a single parameter collected during the execution of this test.
        /// </summary>
        /// <param name="paramName">The name of the parameter that was evaluated.</param>
        /// <param name="charValue">The value of the parameter defined by the test step</param>
        /// <param name="unitOfMeasure">The measurement unit of the parameter e.g. dBm, mW, Volts DC.
        /// Should be value that the measurement instrument indicates as its units.</param>
        /// <param name="extHyperLink">Test parameters can have external hyperlinks such as cameras, data logs, etc</param>
        public ParamResult AddParameter(string paramName, string unitOfMeasure, string charValue, string extHyperLink)
        {
            try
            {
                // Character overload: Value is null, and both limits are empty strings.
                return AddParameterData(paramName, unitOfMeasure, null, "", "", charValue, extHyperLink);
            }
            catch (Exception ex)
            {
                throw new Exception("AddParameter failed for ParamName: " + paramName + " Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the name and value of a single parameter collected during the execution of this test.
        /// </summary>
        /// <param name="paramName">The name of the parameter that was evaluated.</param>
        /// <param name="charValue">The value of the parameter defined by the test step</param>
        /// <param name="unitOfMeasure">The measurement unit of the parameter e.g. dBm, mW, Volts DC.
        /// Should be value that the measurement instrument indicates as its units.</param>
        public ParamResult AddParameter(string paramName, string unitOfMeasure, string charValue)
        {
            try
            {
                return AddParameterData(paramName, unitOfMeasure, null, "", "", charValue, "");
            }
            catch (Exception ex)
            {
                throw new Exception("AddParameter failed for ParamName: " + paramName + " Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Same as the full overload, with the pass/fail result left null (not decided).
        /// </summary>
        private ParamResult AddParameterData(string paramName, string unitOfMeasure, double? paramValue, string upperLimit, string lowerLimit, string charValue, string extHyperLink)
        {
            return AddParameterData(paramName, unitOfMeasure, paramValue, upperLimit, lowerLimit, charValue, extHyperLink, null);
        }

        private ParamResult AddParameterData(string paramName, string unitOfMeasure, double? paramValue, string upperLimit, string lowerLimit, string charValue, string extHyperLink, bool? paramResult)
        {
            try
            {
                // The list is created on first use, so a test with no parameters keeps
                // ParamResults null and writes no ParamResult elements.
                if (ParamResults == null)
                {
                    ParamResults = new ArrayList();
                }
                ParamResult newParam = new ParamResult();
                newParam.Name = paramName;
                newParam.UnitOfMeasure = unitOfMeasure;
                newParam.CHAR_Value = charValue;
                newParam.ExtHyperLink = extHyperLink;
                newParam.Value = paramValue;
                newParam.UpperLimit = upperLimit;
                newParam.LowerLimit = lowerLimit;
                newParam.Result = paramResult;
                // The same parameter name can be added more than once; each call adds a new entry
                // and none are merged.
                ParamResults.Add(newParam);
                currParam = newParam;
                return currParam;
            }
            catch (Exception ex)
            {
                // This rethrow keeps only the message. The public wrappers then wrap that message
                // again.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Adds an entry in the Test.LoopConditions field to indicate that this test is being executed for the second
        /// or greater time for some reason.  The cause is specified in the loopName parameter, and its value.
        /// </summary>
        /// <param name="loopName">Indicates what caused the test to be executed more than once, e.g. "RetestFail", "Loop".</param>
        /// <param name="loopValue">Indicates a value to distinguish this iteration of the test from others for the given loopName.
        /// For example, if loopName was "Retest" then this value might be a number to indicate the retest count, e.g. "1" to indicate
        /// that this is the first retest.  Commonly, this value is used as the loop iteration if we are looping the same unit, or station count of the unit,
        /// like "2" indicates the second station the unit is tested on.  It is possible that the unit is tested at this station again
        /// for some reason besides looping, but this value should be used as the loop/stationcount iteration.
        /// </param>
        public void AddLoopCondition(string loopName, string loopValue)
        {
            try
            {
                // The list is created lazily, so a test that never loops keeps LoopConditions
                // null.
                if (LoopConditions == null)
                    LoopConditions = new ArrayList();
                // Each condition is stored as a two-element array with the name at index 0 and the
                // value at index 1. Readers depend on this order.
                string[] condition = { loopName, loopValue };
                LoopConditions.Add(condition);
            }
            catch (Exception ex)
            {
                throw new Exception("AddLoopConditions failed for LoopName: " + loopName + "; Error: " + ex.Message);
            }
        }
        #endregion
    }
}
