using System;
using System.Collections.Generic;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure
{
    // A single iteration of the Measurement within a file.
    public class TestRunInfo
    {
        /// <summary>
        /// Parameter names are matched by exact, case-sensitive comparison.
        /// </summary>
        private Dictionary<String, ParamInfo> paramsDict = new Dictionary<String, ParamInfo>(StringComparer.Ordinal);
        private String testName;
        private String extendedTestName;
        private Int64 runId;
        private String uutId;
        private Int64 unitTestRunIndex;
        private Int64 unitTestInstance;
        UnitInformation unitInfo;

        /// <summary>
        /// Gets or sets the name of the test
        /// </summary>
        public String TestName
        {
            get
            {
                return testName;
            }
            set
            {
                testName = value;
            }
        }


        /// <summary>
        /// Gets or sets extended name of the test that contains the sub test seperated with Constants.ExtendedSubTestNameConnectionString
        /// </summary>
        public String ExtendedTestName
        {
            get
            {
                return extendedTestName;
            }
            set
            {
                extendedTestName = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique ID of the test run execution
        /// </summary>
        public Int64 RunId
        {
            get
            {
                return runId;
            }
            set
            {
                runId = value;
            }
        }

        /// <summary>
        /// Gets or sets the serial number of the DUT for this test run.
        /// </summary>
        public String UUT_ID
        {
            get
            {
                return uutId;
            }
            set
            {
                uutId = value;
            }
        }

        /// <summary>
        /// Gets or sets the 0-based index of this test execution
        /// </summary>
        public Int64 UnitTestRunIndex
        {
            get
            {
                return unitTestRunIndex;
            }
            set
            {
                unitTestRunIndex = value;
            }
        }


        /// <summary>
        /// Gets or sets the 1-based index of this test iteration
        /// </summary>
        public Int64 UnitTestInstance
        {
            get
            {
                return unitTestInstance;
            }
            set
            {
                unitTestInstance = value;
            }
        }


        /// <summary>
        /// Gets or sets the dictionary of test param names and their values
        /// </summary>
        public Dictionary<String, ParamInfo> ParamsDict
        {
            get
            {
                return paramsDict;
            }
            set
            {
                paramsDict = value;
            }
        }

        /// <summary>
        /// Checks whether test run contains a param with the specified name.
        /// Params are both test name and aggregates.
        /// </summary>
        /// <param name="paramName">Name of test param or aggregate to find</param>
        /// <returns>true/false</returns>
        public bool ContainsParam(String paramName)
        {
            // The run's own parameters are checked before the unit data, so a run parameter hides
            // a unit item with the same name.
            if (paramsDict.ContainsKey(paramName))
            {
                return true;
            }
            else
            {
                if (this.unitInfo != null && this.unitInfo.UnitDataItemsDict.ContainsKey(paramName))
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Gets the value of test param or aggregate and returns it as ParamInfo, otherwise null.
        /// </summary>
        /// <param name="paramName">Name of test param or aggregate whose value is to be returned</param>
        /// <returns>ParamInfo object or null</returns>
        public ParamInfo GetParamValue(String paramName)
        {
            if (paramsDict.ContainsKey(paramName))
            {
                return paramsDict[paramName];
            }
            else
            {
                // Unit data items are strings. They are wrapped in a new ParamInfo with only
                // StrVal set, and a new object is made on every call.
                if (this.unitInfo != null && this.unitInfo.UnitDataItemsDict.ContainsKey(paramName))
                {
                    return new ParamInfo() { StrVal = this.unitInfo.UnitDataItemsDict[paramName] };
                }
            }

            return null;
        }

        /// <summary>
        /// May be null; lookups then use only the run's own parameters.
        /// </summary>
        public UnitInformation UnitInfo
        {
            get
            {
                return unitInfo;
            }
            set
            {
                unitInfo = value;
            }
        }

        /// <summary>
        /// Both lookups repeat the same dictionary checks. A missing name gives false rather than
        /// an exception.
        /// </summary>
        public bool HasParamFailed(String paramName)
        {
            return (ContainsParam(paramName) && GetParamValue(paramName).HasParamFailed());
        }
    }
}
