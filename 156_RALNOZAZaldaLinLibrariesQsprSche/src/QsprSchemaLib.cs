using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary
{
    /// <summary>
    /// Root of the report. Every public method calls CreateTestCollection first, so once anything
    /// is added TestCollection holds exactly one TestColl, and all tests go into it.
    /// </summary>
    public class source
    {
        //Collection of Tests. Tests will be placed in the Order they are Executed.
        ArrayList testColl;
        /// <summary>
        /// Items in this list are written as TestColl elements; the serializer rejects any other
        /// type found in it.
        /// </summary>
        [XmlElement(typeof(TestColl))]
        public ArrayList TestCollection
        {
            get { return testColl; }
            set { testColl = value; }
        }

        /// <summary>
        /// Create Test Collection object.
        /// </summary>
        /// <remarks>
        /// If the test collection object is not created, it will be created.
        /// </remarks>
        internal void CreateTestCollection()
        {
            // Keyed on the private reference rather than on TestCollection. A list assigned
            // through the property, as on deserialization, is replaced on the first call.
            if (null == this.validTestCollection)
            {
                this.TestCollection = new ArrayList();
                TestColl testColl = new TestColl();
                this.TestCollection.Add(testColl);
                this.validTestCollection = testColl;
                // The counter is static, so every source in the process shares it. Starting a
                // report resets ids to 1, and two reports built at the same time draw from one
                // sequence.
                dataSetId = 1;
            }
        }

        /// <summary>
        /// Add Test Configuration Infomation to the Test Collection.
        /// </summary>
        /// <param name="serialNumber">Serial Number of the UUT</param>
        /// <param name="testerID">TesterID of the system</param>
        /// <param name="dvtFlag">Is Test Run in DVT Mode</param>
        /// <param name="startDateTime">Test Start Time Stamp</param>
        /// <param name="stopDateTime">Test Stop Time Stamp</param>
        /// <param name="globalResult">Global Result of the Test</param>
        /// <param name="workStation">Operator Station that is Running the Test</param>
        public void AddConfiguration(string serialNumber, string testerID,
            string dvtFlag, DateTime startDateTime, DateTime stopDateTime,
            string globalResult, string workStation)
        {
            // Passing null for the tree, UNC name, build id and DLL list leaves Image, SWBuildID
            // and the Versions block out of the report.
            AddConfiguration(serialNumber, testerID, dvtFlag, startDateTime, stopDateTime,
                globalResult, null, null, null, null, workStation);
        }

        /// <summary>
        /// Add Test Configuration Infomation to the Test Collection.
        /// </summary>
        /// <param name="serialNumber">Serial Number of the UUT</param>
        /// <param name="testerID">TesterID of the system</param>
        /// <param name="dvtFlag">Is Test Run in DVT Mode</param>
        /// <param name="startDateTime">Test Start Time Stamp</param>
        /// <param name="stopDateTime">Test Stop Time Stamp</param>
        /// <param name="globalResult">Global Result of the Test</param>
        /// <param name="treeFileName">Test Tree File Name which is ran</param>
        /// <param name="uncFileName">Fully Qualified UNC File Name of the Tree which is Ran</param>
        /// <param name="swBuildId">SW Build Id</param>
        /// <param name="swDllsDict">SW Dll's used in Running Current Tree along with the Version Info</param>
        /// <param name="workStation">Operator Station that is Running the Test</param>
        public void AddConfiguration(string serialNumber, string testerID,
            string dvtFlag, DateTime startDateTime, DateTime stopDateTime,
            string globalResult,
            string treeFileName, string uncFileName, string swBuildId, Dictionary<string, string> swDllsDict,
            string workStation)
        {
            // Calling this again overwrites UUT, Tester, Time, PassFail and Date. Image is
            // replaced only when a tree file name is given.
            CreateTestCollection();

            this.validTestCollection.AddConfiguration(serialNumber, testerID, dvtFlag,
                startDateTime, stopDateTime, globalResult,
                treeFileName, uncFileName, swBuildId, swDllsDict, workStation);
        }

        /// <summary>
        /// Add Tester and Test Configuration Infomation to the Current Test.
        /// </summary>
        /// <param name="configInformationDict">
        /// A dictionary collection contains Test Specific Settings as Key and Value pair.
        /// E.g 	+ RALNOZA NIGHTLY BUILD $SHOW_STATUS : OFF
        ///		+ DEVELOP, NIGHTLY BUILD $SHOW_STATUS : ON
        /// </param>
        public void AddConfigurationTest(Dictionary<string, string> configInformationDict)
        {
            CreateTestCollection();

            // The configuration is stored as a pseudo-test that always passes, with each setting
            // written as a loop condition of its first data set.
            this.validTestCollection.AddTest("$TesterConfiguration$", "passed");
            this.validTestCollection.AddLoopConditionsToCurrentTest(configInformationDict);

            // Must come after the call above, which registers the full settings key. The returned
            // id is the data set that later tests point back to. An empty dictionary yields an
            // empty id.
            this.testerConfigDataSetReference = this.validTestCollection.GetDataSetId(configInformationDict);

            this.isTestConfigurationTestAdded = true;
        }

        /// <summary>
        /// Add Test to the Test Collection
        /// </summary>
        /// <param name="testName">Name of the Test to Produce Result</param>
        /// <param name="testResult">Pass/Fail Status of the Test</param>
        public void AddTest(string testName, string testResult)
        {
            // The MinValue sentinels tell the collection to write no Time element for this test.
            AddTest(testName, testName, testName, testResult, DateTime.MinValue, DateTime.MinValue, TimeSpan.MinValue);
        }

        /// <summary>
        /// Add Test to the collection of Tests
        /// </summary>
        /// <param name="testName">Test Name</param>
        /// <param name="nodeName">Node Name</param>
        /// <param name="extendedName">Extended Name of the Test in the Tree</param>
        /// <param name="testResult">Pass/Fail Status of the Test</param>
        /// <param name="testStartTime">Test start time stamp</param>
        /// <param name="testStopTime">Test end time stamp</param>
        /// <param name="testDuration">Test Duration</param>
        public void AddTest(string testName, string nodeName, string extendedName, string testResult,
            DateTime testStartTime, DateTime testStopTime, TimeSpan testDuration)
        {
            CreateTestCollection();

            this.validTestCollection.AddTest(testName, nodeName, extendedName, testResult, testStartTime, testStopTime, testDuration);

            // From here on, each new test's first data set carries a reference to the
            // configuration data set, ahead of any reference added by its own loop conditions.
            if (isTestConfigurationTestAdded)
            {
                this.validTestCollection.AddDataSetRefIdToCurrentTest(testerConfigDataSetReference);
            }
        }

        /// <summary>
        /// Add Loop Value Results to Current Test.
        /// </summary>
        /// <param name="loopValueDictionary">
        /// A dictionary collection to contain Loop Names and Respective Loop Condition.
        /// E.g 	+ SW $SIP_SERV_STRING : QCPO-PO-200-PO-100-IVMS-VCASTD-FULL_20080304_1
        ///		+ RF PARAMETERS $CHANNEL : 60
        ///		+ RF PARAMETERS $RF_BAND : 1900
        /// </param>
        public void AddLoopConditionsToCurrentTest(Dictionary<string, string> loopValueDictionary)
        {
            CreateTestCollection();

            // If no test has been added yet, the conditions are dropped without error. Parameters
            // and new data sets below behave the same way.
            if (null != this.validTestCollection.currentTest)
            {
                this.validTestCollection.AddLoopConditionsToCurrentTest(loopValueDictionary);
            }
        }

        /// <summary>
        /// Add Parameter to Current Test
        /// </summary>
        /// <param name="parameterName">Parameter Name</param>
        /// <param name="numericalValue">Numerical Value of the Result</param>
        /// <param name="charValue">Character result of the Parameter</param>
        /// <param name="upperLimit">Upper Limit of the Parameter</param>
        /// <param name="lowerLimit">Lower limit of the Parameter</param>
        /// <param name="unitOfMeasure">Unit of Measure</param>
        public void AddParameterToCurrentTest(string parameterName, string numericalValue, string charValue,
            string upperLimit, string lowerLimit, string unitOfMeasure)
        {
            // A null, empty or whitespace name drops the whole result.
            if (!string.IsNullOrWhiteSpace(parameterName))
            {
                CreateTestCollection();

                if (null != this.validTestCollection.currentTest)
                {
                    this.validTestCollection.AddParameterToCurrentTest(parameterName, numericalValue, charValue,
                        upperLimit, lowerLimit, unitOfMeasure);
                }
            }
        }

        /// <summary>
        /// Create New Data Set
        /// </summary>
        /// <remarks>
        /// Create a New Data Set with Auto-Numbering. New Results will be accumulated in the new Data Set.
        /// </remarks>
        public void StartNewDataSetInCurrentTest()
        {
            CreateTestCollection();
            if (null != this.validTestCollection.currentTest)
            {
                this.validTestCollection.StartNewDataSetInCurrentTest();
            }
        }

        [XmlIgnore]
        string testerConfigDataSetReference = string.Empty;

        [XmlIgnore]
        bool isTestConfigurationTestAdded;

        TestColl validTestCollection;

        /// <summary>
        /// Next data set id. Each test's first data set and each StartNewDataSet call take one
        /// value and advance it.
        /// </summary>
        [XmlIgnore]
        internal static int dataSetId = 1;

    }

    /// <summary>
    /// One test run: the configuration header plus the tests in the order they were added.
    /// hashLoopRefID maps each loop-condition key already written to the id of the data set that
    /// holds it.
    /// </summary>
    [Serializable()]
    public class TestColl
    {

        //Fields for TestColl
        TimeInfo timeInfo;
        DateInfo date;
        TesterInfo tester;
        ImageInfo image;
        UUTInfo uut;
        PassFailInfo passfail;
        //Test Collection List
        ArrayList testColl;

        #region Properties
        public TimeInfo Time
        {
            get { return timeInfo; }

            set { timeInfo = value; }

        }

        public DateInfo Date
        {

            get { return date; }

            set { date = value; }

        }
        public TesterInfo Tester
        {

            get { return tester; }

            set { tester = value; }

        }

        public ImageInfo Image
        {

            get { return image; }

            set { image = value; }

        }

        public UUTInfo UUT
        {

            get { return uut; }

            set { uut = value; }

        }

        public PassFailInfo PassFail
        {

            get { return passfail; }

            set { passfail = value; }

        }
        [XmlElement(typeof(Tests))]
        public ArrayList Test
        {

            get { return testColl; }

            set { testColl = value; }

        }
        #endregion

        #region Public Methods
        internal void AddConfiguration(string serialNumber, string testerID,
            string dvtFlag, DateTime startDateTime, DateTime stopDateTime,
            string globalResult,
            string treeFileName, string uncFileName, string swBuildId, Dictionary<string, string> swDllsDict,
            string workStation)
        {
            // UUT
            this.UUT = new UUTInfo();
            this.UUT.ID = serialNumber;
            // An empty build id leaves the element out instead of writing an empty one.
            if (!string.IsNullOrEmpty(swBuildId))
            {
                this.UUT.SWBuildID = swBuildId;
            }

            // Tester
            TesterInfo testerInfo = new TesterInfo();
            testerInfo.Name = workStation;
            testerInfo.Type = testerID;

            // Check if the SW used to run tree information is available
            if ((null != swDllsDict) && (swDllsDict.Count > 0))
            {
                // The Versions block is written only when there is at least one entry, in the
                // dictionary's enumeration order.
                testerInfo.SWConfigInfo = new TesterInfo.SWConfigInformation();
                testerInfo.SWConfigInfo.Versions = new TesterInfo.VersionInformation();
                testerInfo.SWConfigInfo.Versions.DI = new ArrayList();
                DIValue swInfo;
                foreach (KeyValuePair<string, string> configInfo in swDllsDict)
                {
                    swInfo = new DIValue();
                    swInfo.N = configInfo.Key;
                    swInfo.V = configInfo.Value;
                    testerInfo.SWConfigInfo.Versions.DI.Add(swInfo);
                }
            }
            this.Tester = testerInfo;

            // Time
            this.Time = new TimeInfo();
            // Only the time of day is kept; the date below comes from the start time alone.
            TimeInfo.info testStartTime;
            testStartTime.HH = startDateTime.Hour;
            testStartTime.MM = startDateTime.Minute;
            testStartTime.SS = startDateTime.Second;
            this.Time.Start = testStartTime;
            TimeInfo.info testStopTime;
            testStopTime.HH = stopDateTime.Hour;
            testStopTime.MM = stopDateTime.Minute;
            testStopTime.SS = stopDateTime.Second;
            this.Time.Stop = testStopTime;
            // These are components of the span, not totals. A run from 10:00:00 to 11:02:03.5
            // gives HH 1, MM 2, SS 3, MS 500, while a 26-hour run gives HH 2 because days are
            // dropped. A stop time before the start gives negative parts.
            TimeSpan testDuration = stopDateTime.Subtract(startDateTime);
            TimeInfo.durationinfo durationinfo;
            durationinfo.HH = testDuration.Hours;
            durationinfo.MM = testDuration.Minutes;
            durationinfo.SS = testDuration.Seconds;
            durationinfo.MS = testDuration.Milliseconds;
            this.Time.Duration = durationinfo;

            // Pass-Fail
            PassFailInfo passFailInfo;
            passFailInfo.DI = new DIValue();
            passFailInfo.DI.N = "Status";
            // globalResult must not be null. Matching ignores case; anything other than passed or
            // failed is written as Unknown.
            if (globalResult.ToLower() == "failed")
            {
                passFailInfo.DI.V = "FAIL";
            }
            else if (globalResult.ToLower() == "passed")
            {
                passFailInfo.DI.V = "PASS";
            }
            else
            {
                passFailInfo.DI.V = "Unknown";
            }
            this.PassFail = passFailInfo;

            // Date
            DateInfo configDate;
            configDate.DD = startDateTime.Day;
            configDate.MM = startDateTime.Month;
            configDate.YYYY = startDateTime.Year;
            this.Date = configDate;

            // No tree file name means no Image element. Without a UNC name, the plain file name is
            // used for both fields. DI.N holds the name without folder and extension, e.g.
            // C:\trees\rx.xml gives rx.
            if (!string.IsNullOrEmpty(treeFileName))
            {
                ImageInfo imageInfo = new ImageInfo();
                imageInfo.Filename = treeFileName;
                if (!string.IsNullOrEmpty(uncFileName))
                {
                    imageInfo.UNCFilename = uncFileName;
                }
                else
                {
                    imageInfo.UNCFilename = treeFileName;
                }
                string treeName = Path.GetFileNameWithoutExtension(treeFileName);
                imageInfo.DI = new DIValue();
                imageInfo.DI.N = treeName;
                this.Image = imageInfo;
            }
        }

        /// <summary>
        /// Add Test to the Test Collection
        /// </summary>
        /// <param name="testName">Name of the Test Executed</param>
        /// <param name="testResult">Pass/Fail Status of the Test</param>
        internal void AddTest(string testName, string testResult)
        {
            AddTest(testName, testName, testName, testResult, DateTime.MinValue, DateTime.MinValue, TimeSpan.MinValue);
        }

        /// <summary>
        /// Add Test to the Test Collection
        /// </summary>
        /// <param name="testName">Name of the Test Executed</param>
        /// <param name="nodeName">Node Name in the Tree</param>
        /// <param name="extendedName">Extended Name of the Test</param>
        /// <param name="testResult">Pass/Fail Status of the Test</param>
        /// <param name="testStartTime">Test Start Time</param>
        /// <param name="testStopTime">Test Stop Time</param>
        /// <param name="testDuration">Test Duration in Time</param>
        internal void AddTest(string testName, string nodeName, string extendedName, string testResult,
            DateTime testStartTime, DateTime testStopTime, TimeSpan testDuration)
        {
            Tests configurationTest = new Tests();

            // Every test starts with one data set collection holding one data set, which takes the
            // next global id.
            configurationTest.InitializeDataSetCollection();

            configurationTest.Name = testName;
            configurationTest.ExtendedName = extendedName;
            configurationTest.NodeName = nodeName;
            configurationTest.PassFail = new Input();
            configurationTest.PassFail.DI = new System.Collections.ArrayList();
            DIValue statusResult = new DIValue();        
            configurationTest.PassFail.DI.Add(statusResult);
            statusResult.N = "Status";
            // testResult must not be null; it follows the same mapping as the global result.
            if (testResult.ToLower() == "failed")
            {
                statusResult.V = "FAIL";
            }
            else if (testResult.ToLower() == "passed")
            {
                statusResult.V = "PASS";
            }
            else
            {
                statusResult.V = "Unknown";
            }

            if (null == this.Test)
            {
                this.Test = new ArrayList();
            }

            //Time
            if ((DateTime.MinValue != testStartTime) && (DateTime.MinValue != testStopTime) &&
                (TimeSpan.MinValue != testDuration))
            {
                configurationTest.Time = new TimeInfo();
                TimeInfo.info startTimeInfo;
                startTimeInfo.HH = testStartTime.Hour;
                startTimeInfo.MM = testStartTime.Minute;
                startTimeInfo.SS = testStartTime.Second;
                configurationTest.Time.Start = startTimeInfo;
                TimeInfo.info stopTimeInfo;
                stopTimeInfo.HH = testStopTime.Hour;
                stopTimeInfo.MM = testStopTime.Minute;
                stopTimeInfo.SS = testStopTime.Second;
                configurationTest.Time.Stop = stopTimeInfo;
                TimeInfo.durationinfo testDurationInfo;
                testDurationInfo.HH = testDuration.Hours;
                testDurationInfo.MM = testDuration.Minutes;
                testDurationInfo.SS = testDuration.Seconds;
                testDurationInfo.MS = testDuration.Milliseconds;
                configurationTest.Time.Duration = testDurationInfo;
            }
            this.Test.Add(configurationTest);
            // Later loop conditions, parameters and data sets all go to this test until another
            // one is added.
            this.currentTest = configurationTest;
        }

        /// <summary>
        /// Add Loop Values to the Current Test
        /// </summary>
        /// <param name="loopValueDictionary">
        /// A dictionary collection to contain Loop Names and Respective Loop Conditions.
        /// E.g 	+ SW $SIP_SERV_STRING : QCPO-PO-200-PO-100-IVMS-VCASTD-FULL_20080304_1
        ///		+ RF PARAMETERS $CHANNEL : 60
        ///		+ RF PARAMETERS $RF_BAND : 1900
        /// </param>
        internal void AddLoopConditionsToCurrentTest(Dictionary<string, string> loopValueDictionary)
        {
            if (null != this.currentTest)
            {
                // Keys are cumulative: the first pair gives " k1__v1", the second " k1__v1
                // k2__v2", and so on. The last prefix already registered wins. Pairs up to it are
                // replaced by a reference to its data set, and only the rest are written as
                // inputs. Example: a test with CHANNEL 60, RF_BAND 1900 writes both pairs and
                // registers the two-pair key to its data set, say 5. A later test with CHANNEL 60,
                // RF_BAND 1900, POWER 10 writes only POWER, with a reference to 5. A test with
                // CHANNEL 60 alone writes CHANNEL, since only full keys are registered.
                int maximumIndex = -1;
                string prefixTag = string.Empty;
                int loopIndex = 0;
                string refData = string.Empty;
                // The dictionary must not be null. Its enumeration order is part of the key, so
                // the same pairs in another order do not match.
                foreach (KeyValuePair<string, string> loopConditions in loopValueDictionary)
                {
                    prefixTag = prefixTag + " " + loopConditions.Key + "__" + loopConditions.Value;
                    if (this.hashLoopRefID.ContainsKey(prefixTag))
                    {
                        refData = this.hashLoopRefID[prefixTag];
                        maximumIndex = loopIndex;
                    }
                    loopIndex++;
                }

                loopIndex = 0;
                foreach (KeyValuePair<string, string> loopConditions in loopValueDictionary)
                {
                    if (loopIndex > maximumIndex)
                    {
                        this.currentTest.AddLoopCondition(loopConditions.Key, loopConditions.Value);
                    }
                    loopIndex++;
                }

                if (maximumIndex >= 0)
                {
                    this.currentTest.AddNewDataSetReference(refData);
                }

                // The full key is registered once, and the first data set to use it stays the
                // target. An empty dictionary registers the empty key.
                if (!this.hashLoopRefID.ContainsKey(prefixTag))
                {
                    // Points at the data set that is current now, so a StartNewDataSet call
                    // beforehand shifts the target.
                    this.hashLoopRefID.Add(prefixTag, this.currentTest.currentDataSet.id);
                }
            }
        }

        /// <summary>
        /// Add Parameter to Current Test
        /// </summary>
        /// <param name="parameterName">Parameter Name</param>
        /// <param name="numericalValue">Numerical Value of the Result</param>
        /// <param name="charValue">Character result of the Parameter</param>
        /// <param name="upperLimit">Upper Limit of the Parameter</param>
        /// <param name="lowerLimit">Lower limit of the Parameter</param>
        /// <param name="unitOfMeasure">Unit of Measure</param>
        internal void AddParameterToCurrentTest(string parameterName, string numericalValue, string charValue,
            string upperLimit, string lowerLimit, string unitOfMeasure)
        {
            if (null != this.currentTest)
            {
                this.currentTest.AddParameter(parameterName, numericalValue, charValue,
                    upperLimit, lowerLimit, unitOfMeasure);
            }
        }

        /// <summary>
        /// Create New Data Set
        /// </summary>
        /// <remarks>
        /// Create a New Data Set with Auto-Numbering. New Results will be accumulated in the new Data Set.
        /// </remarks>
        internal void StartNewDataSetInCurrentTest()
        {
            if (null != this.currentTest)
            {
                this.currentTest.StartNewDataSet();
            }
        }

        /// <summary>
        /// Get Currently Used Loop Conditions Data Set Id
        /// </summary>
        /// <param name="loopValueDictionary">
        /// A dictionary collection to contain Loop Names and Respective Loop Conditions.
        /// E.g 	+ SW $SIP_SERV_STRING : QCPO-PO-200-PO-100-IVMS-VCASTD-FULL_20080304_1
        ///		+ RF PARAMETERS $CHANNEL : 60
        ///		+ RF PARAMETERS $RF_BAND : 1900
        /// </param>
        /// <returns>Data Set Id or Empty if Data Set Id is not found</returns>
        internal string GetDataSetId(Dictionary<string, string> loopValueDictionary)
        {
            string configKey = string.Empty;
            string dataSetId = string.Empty;
            // Returns the id of the last registered prefix, or empty if none matched. This is the
            // same lookup as above, without writing anything.
            foreach (KeyValuePair<string, string> loopConditions in loopValueDictionary)
            {
                configKey = configKey + " " + loopConditions.Key + "__" + loopConditions.Value;
                if (this.hashLoopRefID.ContainsKey(configKey))
                {
                    dataSetId = this.hashLoopRefID[configKey];
                }
            }

            return dataSetId;
        }

        internal void AddDataSetRefIdToCurrentTest(string id)
        {
            if (null != this.currentTest)
            {
                this.currentTest.AddNewDataSetReference(id);
            }
        }

        #endregion

        #region Private Data Members

        Dictionary<string, string> hashLoopRefID = new Dictionary<string, string>();

        [XmlIgnore]
        internal Tests currentTest;

        #endregion

        #region Defined Structures
        public class TesterInfo
        {
            public string Name;
            public string Type;

            SWConfigInformation swConfig;
            public SWConfigInformation SWConfigInfo
            {
                get { return swConfig; }
                set { swConfig = value; }
            }

            //Equipment Configuration Propertie
            ArrayList equipmentConfigColl;
            [XmlElement(typeof(DIValue))]
            public ArrayList EquipmentConfig
            {
                get { return equipmentConfigColl; }
                set { equipmentConfigColl = value; }
            }
            #region Defined Structures

            public class SWConfigInformation
            {
                VersionInformation versionInfo;
                public VersionInformation Versions
                {
                    get { return versionInfo; }
                    set { versionInfo = value; }
                }
            }

            public class VersionInformation
            {
                ArrayList diValues;
                [XmlElement(typeof(DIValue))]
                public ArrayList DI
                {
                    get { return diValues; }
                    set { diValues = value; }
                }
            }
            #endregion
        }

        public class UUTInfo
        {
            public string ID;
            public string SWBuildID;
            public string Type;
            public string BasebandID;
        }

        public struct DateInfo
        {
            public int MM;
            public int DD;
            public int YYYY;
        }

        public struct ImageInfo
        {
            public DIValue DI;
            public string Filename;
            public string UNCFilename;
        }

        public struct PassFailInfo
        {
            public DIValue DI;
        }
        #endregion

    }
    /// <summary>
    /// Time Information, Timing of the Test that is being Ran
    /// </summary>
    [Serializable()]
    public class TimeInfo
    {
        private info start;
        public info Start
        {
            get { return start; }
            set { start = value; }
        }
        private info stop;
        public info Stop
        {
            get { return stop; }
            set { stop = value; }
        }

        private durationinfo duration;
        public durationinfo Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        #region Defined Structures
        /// <summary>
        /// Time of day only, with no date.
        /// </summary>
        public struct info
        {
            public int HH;
            public int MM;
            public int SS;
        }

        public struct durationinfo
        {
            public int MS;
            public int SS;
            public int MM;
            public int HH;
        }
        #endregion
    }

    /// <summary>
    /// This is the Tests Class
    /// </summary>
    /// <remarks>
    /// 1.This class Holds the Test Name.
    /// 2.This Class has Data Set Collection.
    /// 3.User can also pass Parameter Values along with Other test parameters like Low, High Limit Values and Units.
    /// 4.Test Time Stamps that Includes the Test Start and Stop Time.
    /// </remarks>
    [Serializable()]
    public class Tests
    {
        //This field will hold the name of the test
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string extendedName;
        public string ExtendedName
        {
            get { return extendedName; }
            set { extendedName = value; }
        }

        private string nodeName;
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        private TimeInfo timeInfo;
        public TimeInfo Time
        {
            get { return timeInfo; }
            set { timeInfo = value; }
        }

        //This field will hold the Col of Data Sets  
        private ArrayList myDataSet;
        [XmlElement(typeof(DataSetColl))]
        public ArrayList DataSetCollection
        {
            get { return myDataSet; }
            set { myDataSet = value; }
        }

        private Input passFail;
        public Input PassFail
        {
            get { return passFail; }
            set { passFail = value; }
        }

        [XmlIgnore]
        internal DataSetColl currentDataSetCollection;
        [XmlIgnore]
        internal DataSets currentDataSet;

        internal void AddParameter(string parameterName, string numericalValue, string charValue,
            string upperLimit, string lowerLimit, string unitOfMeasure)
        {
            // Results go into the current data set; call StartNewDataSet first to keep them in a
            // separate group.
            Results testResults = new Results();
            testResults.DI = new DIValue();
            testResults.DI.N = parameterName;
            // An empty numeric value stores the character value with no limits or unit. Otherwise
            // the character value is ignored, and limits and unit are attached as given, even if
            // null.
            if (string.IsNullOrEmpty(numericalValue))
            {
                testResults.DI.V = charValue;
            }
            else
            {
                testResults.DI.V = numericalValue;
                Results.Limit loopLimit = new Results.Limit();
                loopLimit.Max = upperLimit;
                loopLimit.Min = lowerLimit;
                testResults.Limits = loopLimit;
                testResults.DI.U = unitOfMeasure;
            }

            // currentDataSet is set by InitializeDataSetCollection, which TestColl.AddTest always
            // calls first.
            if (null == this.currentDataSet.Outputs)
            {
                this.currentDataSet.Outputs = new Output();
            }
            if (null == this.currentDataSet.Outputs.Result)
            {
                this.currentDataSet.Outputs.Result = new ArrayList();
            }
            this.currentDataSet.Outputs.Result.Add(testResults);
        }

        internal void InitializeDataSetCollection()
        {
            // Runs once per test. A second call neither resets the collection nor takes another
            // id.
            if (null == this.DataSetCollection)
            {
                this.DataSetCollection = new ArrayList();
                DataSetColl testDataSetColl = new DataSetColl();
                this.DataSetCollection.Add(testDataSetColl);
                this.currentDataSetCollection = testDataSetColl;
                this.currentDataSetCollection.DataSet = new ArrayList();
                DataSets testDataSet = new DataSets();
                testDataSet.id = source.dataSetId.ToString();
                source.dataSetId = source.dataSetId + 1;
                this.currentDataSetCollection.DataSet.Add(testDataSet);
                this.currentDataSet = testDataSet;
            }
        }

        internal void AddLoopCondition(string loopName, string loopValue)
        {
            DIValue loopCondition = new DIValue();
            loopCondition.N = loopName;
            loopCondition.V = loopValue;

            if (null == this.currentDataSet.Inputs)
            {
                this.currentDataSet.Inputs = new Input();
            }
            if (null == this.currentDataSet.Inputs.DI)
            {
                this.currentDataSet.Inputs.DI = new System.Collections.ArrayList();
            }
            this.currentDataSet.Inputs.DI.Add(loopCondition);
        }

        internal void AddNewDataSetReference(string referencedDataSetId)
        {
            // References are appended, so a data set can carry several, e.g. the configuration one
            // and a loop-condition one.
            DSRefInfo loopRefId = new DSRefInfo();
            loopRefId.id = referencedDataSetId;

            if (null == this.currentDataSet.DSRef)
            {
                this.currentDataSet.DSRef = new System.Collections.ArrayList();
            }
            this.currentDataSet.DSRef.Add(loopRefId);
        }

        internal void StartNewDataSet()
        {
            // Requires InitializeDataSetCollection to have run. Results added earlier stay in the
            // previous data set; new loop conditions and results go into this one.
            DataSets testDataSet = new DataSets();
            testDataSet.id = source.dataSetId.ToString();
            source.dataSetId = source.dataSetId + 1;
            this.currentDataSetCollection.DataSet.Add(testDataSet);
            this.currentDataSet = testDataSet;
        }
    }

    /// <summary>
    /// This class is a Collection of User Defined Data Sets
    /// </summary>
    /// <remarks>
    /// 1.DataSetColl class has Data set Collection.
    /// 2.Data Sets are User Defined. 
    /// </remarks>
    [Serializable()]
    public class DataSetColl
    {
        //field that holds the name of the data set
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        //field that holds the array of user defined data sets
        private ArrayList datSets;
        [XmlElement(typeof(DataSets))]
        public ArrayList DataSet
        {
            get { return datSets; }
            set { datSets = value; }
        }
    }
}
