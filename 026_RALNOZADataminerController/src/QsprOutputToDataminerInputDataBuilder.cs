/*
 * Builds InputData step by step from test-execution callbacks, which arrive either as MsgData
 * objects or as seven-string generic messages. Both public entry points push onto one queue and
 * drain it under a mutex, so messages are handled one at a time in arrival order. Unit or session
 * starts open a run keyed by a growing run id. Parameters collect in a working dictionary until a
 * test stop, a TestResult or a repeated output name turns them into a TestRunInfo under the
 * current test name. All runs accumulate in a single InputData that the controller reads through
 * GetDataminerInputData.
 */
using RALNOZA.ELNEVIK.DM.ApplicationsManager;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.QTMInterface;
using TestInfo = RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure.TestInfo;
using ParamInfo = RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure.ParamInfo;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
namespace RALNOZA.DataminerController
{
    public class QsprOutputToDataminerInputDataBuilder : IDataminerInputDataBuilder
    {
        /// <summary>
        /// Single InputData shared by all runs; created on the first initialization only and null
        /// until then.
        /// </summary>
        InputData inputDataGenerator;
        TestRunInfo currentTestRunInfo;
        TestInfo currentTestInfo;
        /// <summary>
        /// Last loop descriptor from OnTestStart; parsed into input parameters each time a run is
        /// closed.
        /// </summary>
        string currentLoopString;
        bool inInSuiteMode;
        /// <summary>
        /// Next run id to hand out; never reset, so each run gets a distinct key in UnitInfoDict.
        /// </summary>
        int runId;
        /// <summary>
        /// Parameters of the run being collected; handed to the TestRunInfo as is and then replaced
        /// by a new dictionary.
        /// </summary>
        Dictionary<string, ParamInfo> parameterDict = new Dictionary<string, ParamInfo>();
        string currentTestName = "";
        //Queue of received messages awaiting processing.
        private ConcurrentQueue<object> qsprMessageQueue = new ConcurrentQueue<object>();
        /// <summary>
        /// The object mut - a mutex object that we can use to lock on.
        /// </summary>
        private Mutex _mutMessageQueue = new Mutex();
        /// <summary>
        /// True between a start message and the next end, stop or abort, so a second start for the
        /// same unit does not open another run.
        /// </summary>
        bool initializedForRun = false;
        /// <summary>
        /// Id of the open run, used for RUN_ID and to look up its unit info.
        /// </summary>
        int currentRunId = 0;
        private Dictionary<string, string> testNameMapper = new Dictionary<string, string>();

        public bool IsInSuiteMode
        {
            get
            {
                return inInSuiteMode;
            }
            set
            {
                inInSuiteMode = value;
            }
        }
        /// <summary>
        /// Maps generic StartTest names to other test names; consulted only when the message
        /// carries no value.
        /// </summary>
        public Dictionary<string, string> TestNameMapper
        {
            get
            {
                return testNameMapper;
            }
            set
            {
                testNameMapper = value;
            }
        }


        public void PopulateDMDataFromQSPRMessage(MsgData msgData)
        {
            // The caller drains the queue right after enqueuing, so a thread that waited on the
            // mutex may process messages queued by other threads, in queue order.
            qsprMessageQueue.Enqueue(msgData);
            DequeueQsprMessage();
        }

        /// <summary>
        /// Handles incoming message dequeuing
        /// </summary>
        private void DequeueQsprMessage()
        {
            // Only one thread dequeues and processes at a time; the finally block releases the
            // mutex even when processing throws.
            _mutMessageQueue.WaitOne();
            try
            {
            if (qsprMessageQueue.Count > 0)
            {
                Object tempObj = null;
                if (qsprMessageQueue.TryDequeue(out tempObj))
                {
                    if (tempObj != null)
                    {
                        if (tempObj is MsgData)
                        {
                            ProcessQsprMessageData((MsgData)tempObj);
                        }
                        else // GenericSTDFMessages
                        {
                            // Anything that is not MsgData is cast to the seven-string tuple built
                            // by PopulateDMDataFromQSPRGenericMessage; any other type would throw
                            // InvalidCastException.
                            Tuple<string, string, string, string, string, string, string> genericMsg = (Tuple<string, string, string, string, string, string, string>)tempObj;
                            ProcessQsprGenericMessage(genericMsg.Item1, genericMsg.Item2, genericMsg.Item3, genericMsg.Item4, genericMsg.Item5, genericMsg.Item6, genericMsg.Item7);

                        }
                    }
                }
            }
            }
            finally
            {
                _mutMessageQueue.ReleaseMutex();
            }
            // Each pass handles one message, and re-entering after the release drains the rest,
            // one recursion level per remaining message.
            if (qsprMessageQueue.Count > 0)
            {
                DequeueQsprMessage();
            }
        }

        /// <summary>
        /// Serial of the open unit, or "Unknown" when none was given; written as UUT_ID into each
        /// run.
        /// </summary>
        string serialNumber = "";
        private void ProcessQsprMessageData(MsgData msgData)
        {
            switch (msgData.msgType)
            {
                // Unit and session starts open a run whose serial is the test path; a repeated
                // start before an end is ignored.
                case TestMsgType.OnUnitStart:
                    if (!initializedForRun)
                        InitializeInputData(msgData.TestFullPath);
                    break;
                case TestMsgType.OnSessionStart:
                    if (!initializedForRun)
                        InitializeInputData(msgData.TestFullPath);
                    break;
                // Any of these three ends the run, so the next start opens a new one with a new
                // id.
                case TestMsgType.OnUnitEnd:
                    initializedForRun = false;
                    break;
                case TestMsgType.OnSessionStop:
                    initializedForRun = false;
                    break;
                case TestMsgType.OnAbort:
                    initializedForRun = false;
                    break;
                case TestMsgType.OnTestStart:
                    // A test that starts without a prior unit or session start still gets a run,
                    // with serial "Unknown".
                    if (!initializedForRun)
                        InitializeInputData();
                    if (!string.IsNullOrEmpty(msgData.ErrorCode))
                    {
                        currentTestName = msgData.ErrorCode; //As Name of the flow is hijacked and passed via ErrorCode variable, replacing test name with ErrorCode
                    }
                    currentLoopString = msgData.LoopDetails;
                    break;
                case TestMsgType.OnTestStop:
                    if (msgData.ParamResult != null)
                    {
                        // ParamResult must be an ArrayList of ParamValue; LL, UL and
                        // EnabledDataLogging are indexed alongside Value and need at least as many
                        // entries.
                        ArrayList tempForEach = (ArrayList)msgData.ParamResult;
                        foreach (QTMInterface.ParamValue paramVal in tempForEach)
                        {
                            for (int arrayIdx = 0; arrayIdx < paramVal.Value.Count; arrayIdx++)
                            {
                                if ((bool)paramVal.EnabledDataLogging[arrayIdx])
                                {
                                    string paramName = "";
                                    // Array parameters get an index suffix: "Vout" with three
                                    // values logs Vout_0, Vout_1 and Vout_2, while a single value
                                    // keeps "Vout".
                                    if (paramVal.Value.Count > 1)
                                    {
                                        paramName = paramVal.ParamName + "_" + arrayIdx;
                                    }
                                    else
                                    {
                                        paramName = paramVal.ParamName;
                                    }
                                    string lowerLimit = paramVal.LL[arrayIdx].ToString();
                                    string value = paramVal.Value[arrayIdx].ToString();
                                    string upperLimit = paramVal.UL[arrayIdx].ToString();
                                    string unit = paramVal.Unit;
                                    // Parameters whose IOType is neither Input nor Output are
                                    // skipped.
                                    if (paramVal.IOType == QTMInterface.IOType.Input)  //Input Param
                                    {
                                        AddInputParamToList(paramName, value, unit);
                                    }
                                    else if (paramVal.IOType == QTMInterface.IOType.Output)  //Output Param
                                    {
                                        AddOutputParamToList(paramName, value, lowerLimit, upperLimit, unit);
                                    }
                                }
                            }
                        }
                        //Add the test and run info to complete the set
                        if (!IsInSuiteMode && parameterDict.Count > 0)
                        {
                            AddLoopDetailsAsInputParams(currentLoopString);
                            AddTestRun();
                        }
                    }
                    break;
            }
        }


        private void InitializeInputData(string serialNumber = null)
        {
            // Only the first run creates the InputData, and later runs add units to it. For
            // example, the first call gives currentRunId 0 and runId 1, and the second gives 1 and
            // 2.
            if (this.runId == 0)
                inputDataGenerator = new InputData();
            ELNEVIK.DM.DataStructures.InputDataStructure.UnitInformation unitInfo = new ELNEVIK.DM.DataStructures.InputDataStructure.UnitInformation();
            if (!string.IsNullOrEmpty(serialNumber))
                unitInfo.SerialNumber = serialNumber;
            else
                unitInfo.SerialNumber = "Unknown";
            this.serialNumber = unitInfo.SerialNumber;
            unitInfo.UnitDataItemsDict.Add("test", "1");
            currentRunId = this.runId;
            this.runId = this.runId + 1;
            inputDataGenerator.UnitInfoDict.Add(currentRunId, unitInfo);
            // Parameters and the loop string left from a previous unit are dropped, so they don't
            // carry into the new run.
            parameterDict.Clear();
            currentLoopString = null;
            initializedForRun = true;
        }

        private void AddLoopDetailsAsInputParams(string loopString)
        {
            Dictionary<string, string> loopParamCurrentValueList = ParseLoopString(loopString);
            foreach (KeyValuePair<string, string> paramVal in loopParamCurrentValueList)
                AddInputParamToList(paramVal.Key, paramVal.Value);
        }

        private Dictionary<string, string> ParseLoopString(string loopString)
        {
            Dictionary<string, string> paramValueList = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(loopString))
            {
                // Groups are split by "_._", pairs by "_ _", and name from value by "__". For
                // example, "Temp__25_ _Vin__3.3_._Freq__100" gives Temp=25, Vin=3.3 and Freq=100,
                // while a null or empty string gives an empty dictionary.
                string[] loopDetailString = loopString.Split(new string[] { "_._" }, StringSplitOptions.RemoveEmptyEntries);
                if (loopDetailString.Length > 0)
                {
                    foreach (string groupString in loopDetailString)
                    {
                        string[] parameterValuePairList = groupString.Split(new string[] { "_ _" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string parameterValueString in parameterValuePairList)
                        {
                            string[] pair = parameterValueString.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                            // Pieces that don't split into exactly two parts are dropped, and the
                            // first value seen for a name wins.
                            if (pair.Length == 2 && !paramValueList.ContainsKey(pair[0]))
                                paramValueList.Add(pair[0], pair[1]);
                        }
                    }
                }
            }
            return paramValueList;
        }

        private void AddTestRun()
        {
            if (parameterDict.Count > 0)
            {
                if (inputDataGenerator.TestInfoDict == null)
                    inputDataGenerator.TestInfoDict = new Dictionary<string, TestInfo>();
                // Runs with the same test name, even from different units, share one TestInfo and
                // append to its run list.
                if (inputDataGenerator.TestInfoDict.ContainsKey(currentTestName))
                    currentTestInfo = inputDataGenerator.TestInfoDict[currentTestName];
                else
                {
                    currentTestInfo = new TestInfo();
                    currentTestInfo.TestName = currentTestName;
                    currentTestInfo.TestRunsList = new List<TestRunInfo>();
                    inputDataGenerator.TestInfoDict.Add(currentTestName, currentTestInfo);
                }
                currentTestRunInfo = new TestRunInfo();
                // Needs InitializeInputData to have run, since this reads the InputData and the
                // unit entry for currentRunId.
                currentTestRunInfo.UnitInfo = inputDataGenerator.UnitInfoDict[currentRunId];
                currentTestInfo.TestRunsList.Add(currentTestRunInfo);
                currentTestRunInfo.TestName = currentTestName;
                // The run takes the working dictionary itself. RUN_ID and UUT_ID are then added
                // with Add, which throws if a logged parameter already uses either name.
                currentTestRunInfo.ParamsDict = parameterDict;
                currentTestRunInfo.ParamsDict.Add("RUN_ID", new ParamInfo() { StrVal = currentRunId.ToString() });
                currentTestRunInfo.ParamsDict.Add("UUT_ID", new ParamInfo() { StrVal = serialNumber });
                // A fresh dictionary is needed so that later messages don't write into the stored
                // run.
                parameterDict = new Dictionary<string, ParamInfo>();
            }
        }

        /// <summary>
        /// Populate input param structure
        /// </summary>
        private void AddInputParamToList(string paramName, string value, string unit = null)
        {
            double valueAsDouble = double.NaN;
            ParamInfo paramInfo = null;
            var paramDict = parameterDict;
            // An existing input entry is updated in place, so a later value for the same name
            // overwrites the earlier one.
            if (paramDict.ContainsKey(paramName))
                paramInfo = paramDict[paramName];
            else
            {
                paramInfo = new ParamInfo();
                paramDict.Add(paramName, paramInfo);
            }
            // Numeric text goes to Val and anything else to StrVal; TryParse uses the current
            // culture.
            if (double.TryParse(value, out valueAsDouble))
                paramInfo.Val = valueAsDouble;
            else
                paramInfo.StrVal = value;
            if (!string.IsNullOrEmpty(unit))
                paramInfo.ParamUnit = unit;
        }

        private void AddOutputParamToList(string paramName, string value, string lowerLimit, string upperLimit, string unit = null)
        {
            double valueAsDouble = double.NaN;
            double lowerLimitAsDouble;
            double upperLimitAsDouble;
            OutputParamInfo paramInfo = null;
            // Unlike inputs, the first output value for a name is kept and any later one is
            // ignored here.
            if (parameterDict.ContainsKey(paramName))
                return;
            paramInfo = new OutputParamInfo();
            parameterDict.Add(paramName, paramInfo);
            if (paramInfo != null)
            {
                if (double.TryParse(value, out valueAsDouble))
                    paramInfo.Val = valueAsDouble;
                else
                    paramInfo.StrVal = value;
                // A null or unparseable limit leaves MinLimit or MaxLimit unset.
                if (double.TryParse(lowerLimit, out lowerLimitAsDouble))
                    paramInfo.MinLimit = lowerLimitAsDouble;
                if (double.TryParse(upperLimit, out upperLimitAsDouble))
                    paramInfo.MaxLimit = upperLimitAsDouble;
                if (!string.IsNullOrEmpty(unit))
                    paramInfo.ParamUnit = unit;
            }
        }

        private void ProcessQsprGenericMessage(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit)
        {
            switch (messageType)
            {
                case "StartTest":
                    // Test name priority is a non-blank value, then a TestNameMapper entry, then
                    // the raw name; an empty name leaves the current test name unchanged.
                    if (!string.IsNullOrEmpty(name))
                    {
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            currentTestName = value;   //As Name of the flow is hijacked and passed via value variable, replacing test name with value
                        }
                        else if (TestNameMapper.ContainsKey(name))
                            currentTestName = TestNameMapper[name];
                        else
                            currentTestName = name;
                    }
                    break;
                //Required this even though it not has parameters to consider call back critical to to filter queued up test executions call back
                case "TestResult":
                    if (parameterDict.Count > 0)
                    {
                        AddLoopDetailsAsInputParams(currentLoopString);
                        AddTestRun();
                    }
                    break;
                case "OutputParam":
                    if (!string.IsNullOrEmpty(name))
                    {
                        // The exact strings "-9999" and "9999" become null, so TryParse fails and
                        // no limit is stored.
                        if (lowerLimit == "-9999")
                            lowerLimit = null;
                        if (upperLimit == "9999")
                            upperLimit = null;
                        // A name already in the set closes the current run, and the value then
                        // starts a new set; loop parameters are added again because AddTestRun
                        // replaced the dictionary. For example, Vout, Iout, Vout gives one run of
                        // Vout and Iout, then a new set holding the second Vout.
                        if (!parameterDict.ContainsKey(name))
                        {
                            AddOutputParamToList(name, value, lowerLimit, upperLimit, units);
                        }
                        else
                        {
                            AddLoopDetailsAsInputParams(currentLoopString);
                            AddTestRun();
                            AddLoopDetailsAsInputParams(currentLoopString);
                            AddOutputParamToList(name, value, lowerLimit, upperLimit, units);
                        }
                    }
                    break;
                case "StartLoop":
                    // Loop variables are stored as input parameters of the current set.
                    if (!string.IsNullOrEmpty(name))
                        AddInputParamToList(name, value, units);
                    break;
            }
        }
        public void PopulateDMDataFromQSPRGenericMessage(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit)
        {
            // Generic messages share the MsgData queue, so both kinds are handled in a single
            // arrival order.
            qsprMessageQueue.Enqueue(new Tuple<string, string, string, string, string, string, string>(messageType, id, name, value, units, lowerLimit, upperLimit));
            DequeueQsprMessage();
        }

        /// <summary>
        /// Null until the first run is initialized; afterwards it holds every run collected so far.
        /// </summary>
        public InputData GetDataminerInputData() { return inputDataGenerator; }

        /// <summary>
        /// The generator is not used here; data reaches it only through GetDataminerInputData.
        /// </summary>
        public void SetReportGenerator(ReportGenerator dataminerReportGenerator)
        {
            //Nothing to implement at the moment.
        }
    }
}
