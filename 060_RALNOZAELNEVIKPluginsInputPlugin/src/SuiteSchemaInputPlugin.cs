/*
 * Reads suite result XML files whose root element is "source" and turns them into per-unit and
 * per-test data for reporting. CanParseData accepts a file collection by checking its first file.
 * GetTestNames and GetDllNames each scan a single file for distinct test names or Versions names.
 * GetInputData gathers the wanted test and parameter names, calls GetTestInfoFromFile once per
 * file through CommonFunctions.RunLoop, then merges the per-file results in file order and numbers
 * each accepted file with a run id. GetTestInfoFromFile makes one forward pass over an XmlReader,
 * keeping its position in flags and "current" variables, with ReadDataSetId, GetMatchingTestName
 * and GetElementValue reading parts of the stream.
 */
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;

namespace RALNOZA.ELNEVIK.Plugins.InputPlugins
{
    /// <summary>
    /// The MEF Export attribute publishes the class under the InputPlugin contract, so a
    /// composition container that imports InputPlugin instances can create it through the
    /// parameterless constructor.
    /// </summary>
    [Export(typeof(InputPlugin))]
    public class SuiteSchemaInputPlugin : NonConnectionBasedInputPlugin
    {
        #region Constructor

        public SuiteSchemaInputPlugin()
        {
            // PluginName is set once at construction, and nothing else in this class changes it.
            PluginName = "SuiteSchemaInputPlugin";
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Gets unique number of testname offline from the source file used for live data update from
        /// the Results Viewer User Interface
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public override HashSet<string> GetTestNames(string file)
        {
            // A HashSet keeps each trimmed test name once. A name that appears in several Test
            // elements, for example "Gain" twice, gives a single entry, and the order of the
            // entries has no meaning.
            HashSet<string> testNameHash = new HashSet<string>();

            // A missing file is logged and returns an empty set instead of throwing, so callers
            // always get a collection back.
            if (!File.Exists(file))
            {
                WriteLog(file + " doesn't exist or path is not correct", LogType.Error);
                return testNameHash;
            }

            XmlReaderSettings settings = new XmlReaderSettings();
            // Comments, processing instructions and whitespace-only nodes are dropped, so
            // indentation between tags adds no extra nodes for the loops below to step over.
            settings.IgnoreComments = settings.IgnoreProcessingInstructions = settings.IgnoreWhitespace = true;

            using (XmlReader reader = XmlReader.Create(file, settings))
            {
                // ReadToFollowing moves to the first TestCollection anywhere in the file. If there
                // is none, the reader ends at EOF, the name check below fails and the empty set is
                // returned.
                reader.ReadToFollowing("TestCollection");

                if (reader.Name == "TestCollection" && reader.IsEmptyElement == false)
                {
                    // eof is true while the reader is between a Test start tag and a Test end tag,
                    // and Name elements are collected only then. The check is not limited to
                    // direct children, so every non-empty Name at any depth inside a Test is
                    // added, not only the test's own name.
                    bool eof = false;

                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            #region Get TestName

                            // The Name check runs before the Test check on the same node. The flag
                            // set by a Test start tag therefore only affects Name elements met on
                            // later reads.
                            if (reader.Name == "Name" && reader.IsEmptyElement == false)
                            {
                                if (eof)
                                {
                                    string testName = reader.ReadString();

                                    // The text is trimmed before it is added, so " Gain " and
                                    // "Gain" count as one name. A Name with no text adds nothing.
                                    if (!string.IsNullOrEmpty(testName))
                                    {
                                        testNameHash.Add(testName.Trim());
                                    }
                                }
                            }

                            #endregion End Get TestName

                            #region Read Until Test Tag

                            if (reader.Name == "Test" && reader.IsEmptyElement == false)
                            {
                                eof = true;
                            }

                            #endregion End Read Until Test Tag
                        }

                        else
                        {
                            #region If Test Completed - Skip & resume search for Tests

                            // Any Test end tag clears the flag, so Name elements that sit between
                            // tests are not collected.
                            if (reader.Name == "Test")
                            {
                                eof = false;
                            }

                            #endregion End If Test Completed - Skip & resume search for Tests

                            #region If TestCollection - End

                            // Reading stops at the TestCollection end tag. Only the first
                            // TestCollection in the file is scanned, and later content is left
                            // unread.
                            if (reader.Name == "TestCollection")
                            {
                                break;
                            }

                            #endregion End If TestCollection - End
                        }
                    }
                }
            }

            return testNameHash;
        }

        /// <summary>
        /// Gets unique number of DLL offline from the source file used for live data update from
        /// the Results Viewer User Interface
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public override List<string> GetDllNames(string file)
        {
            // A List with a Contains check before each Add keeps entries distinct while keeping
            // the order in which they first appear. For example, N values "a", "b", "a" give ["a",
            // "b"].
            List<string> dllNamesList = new List<string>();

            if (!File.Exists(file))
            {
                WriteLog(file + " doesn't exist or path is not correct", LogType.Error);
                return dllNamesList;
            }

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = settings.IgnoreProcessingInstructions = settings.IgnoreWhitespace = true;

            using (XmlReader reader = XmlReader.Create(file, settings))
            {
                // Only the first SWConfigInfo element is scanned. Names come from the N elements
                // inside its Versions children, and the V values are ignored.
                reader.ReadToFollowing("SWConfigInfo");

                if (reader.Name == "SWConfigInfo" && reader.IsEmptyElement == false)
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            #region Get Dll Name

                            if (reader.Name == "Versions" && reader.IsEmptyElement == false)
                            {
                                // The inner loop consumes one Versions element up to its own end
                                // tag. Control then returns to the outer loop, which goes on to
                                // the next sibling until SWConfigInfo closes.
                                while (reader.Read())
                                {
                                    if (reader.IsStartElement())
                                    {
                                        if (reader.Name == "N")
                                        {
                                            string dllName = reader.ReadString();

                                            if (!string.IsNullOrEmpty(dllName))
                                            {
                                                // The value is trimmed before the duplicate check,
                                                // so "a " and "a" are treated as one name.
                                                dllName = dllName.Trim();
                                            }

                                            #region Add dllName

                                            if (!dllNamesList.Contains(dllName))
                                            {
                                                dllNamesList.Add(dllName);
                                            }

                                            #endregion Add dllName
                                        }
                                    }
                                    else
                                    {
                                        #region Versions - End

                                        if (reader.Name == "Versions")
                                        {
                                            break;
                                        }

                                        #endregion Versions - End
                                    }
                                }
                            }

                            #endregion End Get Dll Name
                        }

                        else
                        {
                            #region SWConfigInfo - End

                            if (reader.Name == "SWConfigInfo")
                            {
                                break;
                            }

                            #endregion End SWConfigInfo - End
                        }
                    }
                }
            }

            return dllNamesList;
        }

        /// <summary>
        /// isGetAllParams makes every DI value be kept, whether or not its name is in the requested
        /// parameter list.
        /// </summary>
        public override InputData GetInputData(object data, FormatDescriptorCollection formatDescColl, LimitDescriptorCollection limitDescColl = null, bool isGetAllParams = false)
        {
            // The data must be a FileSystemItemsGroupingCollection with at least one file, and
            // there must be format descriptors. Otherwise the method skips all work and returns an
            // empty InputData.
            FileSystemItemsGroupingCollection filesList = data as FileSystemItemsGroupingCollection;
            InputData currentInputData = new InputData();

            if (filesList != null && filesList != null && filesList.GetFiles().Count > 0 && formatDescColl != null && formatDescColl.FormatDescriptors != null && formatDescColl.FormatDescriptors.Count > 0)
            {
                #region Get Input Data

                // The stopwatch covers the whole load, both parsing and merging, and its elapsed
                // time is logged once at the end.
                Stopwatch sw = new Stopwatch();
                sw.Start();

                List<string> testNames = new List<string>();
                List<string> paramNames = new List<string>();
                List<string> limitParamNames = null;

                #region Get Test Names And Param Names

                // Traverse to the test name strings under which the params of interest are present
                formatDescColl.GetTestNamesAndParamNames(out testNames, out paramNames);

                // Parameter names used by limit descriptors are added to those from the format
                // descriptors. Distinct then removes the overlap, so a parameter named in both
                // lists is requested once.
                if (limitDescColl != null && limitDescColl.LimitDescriptors != null && limitDescColl.LimitDescriptors.Count > 0)
                {
                    limitParamNames = new List<string>();
                    limitDescColl.GetLimitDescParamNames(out limitParamNames);
                }

                if (limitParamNames != null && limitParamNames.Count > 0)
                {
                    paramNames.AddRange(limitParamNames);
                    paramNames = paramNames.Distinct().ToList();
                }

                // Discriminator parameter names are appended last with no distinct pass. The list
                // is only used for Contains lookups during parsing, so repeated names do not
                // change which parameters are read.
                AddPrefixParamNames(paramNames);

                #endregion Get Test Names And Param Names

                #region Get Input Data From Files

                // The dictionary maps each file path to its group name. Its key order fixes each
                // file's slot in the array below and, later, the order in which run ids are given
                // out.
                Dictionary<string, string> fileGroupInfoDict = filesList.GetFileGroupInformation();
                // Each loop index writes only its own slot of this array, so the parse calls never
                // write to the same place. A slot stays null when its file throws.
                Tuple<UnitInformation, Dictionary<string, TestInfo>>[] inputDataFromFilesArray = new Tuple<UnitInformation, Dictionary<string, TestInfo>>[fileGroupInfoDict.Keys.Count];
                // A ConcurrentQueue collects the exceptions because the loop body may run on
                // several threads at once when sequential mode is off.
                ConcurrentQueue<Exception> exceptionList = new ConcurrentQueue<Exception>();

                // For fast XML file parsing, the following files will be parsed in parallel and all data will be stored in arrays
                // for further processing
                CommonFunctions.RunLoop(ReportSettingsInfo.RunInSequentialMode, 0, fileGroupInfoDict.Keys.Count, (int i) =>
                {
                    try
                    {
                        #region Run Loop

                        UnitInformation unitIntfo = null;

                        // ElementAt walks the key collection from the start for each index. The
                        // group name looked up for the same key is passed in so
                        // GetTestInfoFromFile can add it to the test names it records.
                        Dictionary<string, TestInfo> testInfoDict = GetTestInfoFromFile(fileGroupInfoDict.Keys.ElementAt(i), testNames, paramNames, fileGroupInfoDict[fileGroupInfoDict.Keys.ElementAt(i)], out unitIntfo, isGetAllParams);
                        inputDataFromFilesArray[i] = new Tuple<UnitInformation, Dictionary<string, TestInfo>>(unitIntfo, testInfoDict);

                        #endregion Run Loop
                    }

                    catch (Exception e)
                    {
                        // Add exceptions arising in one file to an queue proceed further to the next file
                        Exception exception = new Exception("Error loading source file: " + fileGroupInfoDict.Keys.ElementAt(i), e);
                        exceptionList.Enqueue(exception);
                    }
                });

                // Errors are logged only after every file has been attempted, so one bad file does
                // not stop the others. The wrapper's message names the file, and the inner message
                // gives the parser's detail.
                if (exceptionList.Count > 0)
                {
                    foreach (Exception exception in exceptionList)
                    {
                        if (exception.InnerException != null)
                        {
                            OnWriteLog(exception.Message + Environment.NewLine + "Error Detail: " + exception.InnerException.Message, LogType.Error);
                        }

                        else
                        {
                            OnWriteLog(exception.Message, LogType.Error);
                        }
                    }
                }

                #endregion Get Input Data From Files

                #region Process Extracted Data

                // runId goes up only for files that produced both unit information and test data,
                // so the ids stay consecutive. Example: of three files, if the second fails, the
                // first gets run id 0 and the third gets run id 1.
                int runId = 0;
                string groupName = string.Empty;

                for (int i = 0; i < inputDataFromFilesArray.Length; i++)
                {
                    // A slot is skipped when its file threw, or when GetTestInfoFromFile rejected
                    // a file whose root was not source; in that case it returns null and sets
                    // unitInfo to null.
                    if (inputDataFromFilesArray[i] != null && inputDataFromFilesArray[i].Item1 != null && inputDataFromFilesArray[i].Item2 != null)
                    {
                        // FilePath was set from this same key in GetTestInfoFromFile, so the
                        // lookup normally finds the file's own group. When it does not, an empty
                        // group name is used.
                        if (fileGroupInfoDict != null && fileGroupInfoDict.ContainsKey(inputDataFromFilesArray[i].Item1.FilePath) && fileGroupInfoDict[inputDataFromFilesArray[i].Item1.FilePath] != null)
                        {
                            groupName = fileGroupInfoDict[inputDataFromFilesArray[i].Item1.FilePath].ToString();
                        }

                        else
                        {
                            groupName = string.Empty;
                        }

                        Tuple<UnitInformation, Dictionary<string, TestInfo>> fileData = inputDataFromFilesArray[i];
                        // UnitInfoDict is keyed by run id, the same number stamped on every test
                        // run below, which is how each run is tied back to its unit.
                        currentInputData.UnitInfoDict.Add(runId, fileData.Item1);

                        // GROUP_NAME is added only when the file did not already supply that key,
                        // so a value read from the file is kept.
                        if (fileData.Item1.UnitDataItemsDict != null && !fileData.Item1.UnitDataItemsDict.ContainsKey("GROUP_NAME"))
                        {
                            fileData.Item1.UnitDataItemsDict.Add("GROUP_NAME", groupName);
                        }

                        foreach (KeyValuePair<string, TestInfo> testNameInfoKVP in fileData.Item2)
                        {
                            // Every run of every test in this file is stamped with the file's run
                            // id and serial number, both as fields and as RUN_ID and UUT_ID
                            // parameters, so reports can use them like any other parameter.
                            foreach (TestRunInfo testRunInfo in testNameInfoKVP.Value.TestRunsList)
                            {
                                testRunInfo.ParamsDict.Add("RUN_ID", new ParamInfo() { StrVal = runId.ToString() });
                                testRunInfo.ParamsDict.Add("UUT_ID", new ParamInfo() { StrVal = fileData.Item1.SerialNumber });

                                testRunInfo.RunId = runId;
                                testRunInfo.UUT_ID = fileData.Item1.SerialNumber;
                            }

                            // Tests with the same key from different files are merged. The
                            // TestInfo stored first for that key becomes the shared one: later
                            // files append their runs to it and merge their items into it. When a
                            // group name is set, the key carries the group suffix, so tests from
                            // different groups stay apart.
                            if (currentInputData.TestInfoDict.ContainsKey(testNameInfoKVP.Key))
                            {
                                TestInfo testInfo = currentInputData.TestInfoDict[testNameInfoKVP.Key];
                                testInfo.TestRunsList.AddRange(testNameInfoKVP.Value.TestRunsList);

                                testInfo.TestInfoItems.Merge(testNameInfoKVP.Value.TestInfoItems);
                            }

                            else
                            {
                                currentInputData.TestInfoDict.Add(testNameInfoKVP.Key, testNameInfoKVP.Value);
                            }
                        }

                        runId++;
                    }
                }

                sw.Stop();

                OnWriteLog("Time taken to load source data: " + sw.Elapsed.ToString(), LogType.Information);

                #endregion Process Extracted Data

                #endregion Get Input Data
            }

            return currentInputData;
        }

        private void AddPrefixParamNames(List<string> paramNames)
        {
            // Each configured discriminator adds its own id and its distinct names to the
            // requested parameters. The DI values it needs are then extracted even when no format
            // descriptor asks for them. A null discriminator adds nothing.
            if (ReportSettingsInfo.SheetDiscriminator != null)
            {
                paramNames.Add(ReportSettingsInfo.SheetDiscriminator.id);
                paramNames.AddRange(ReportSettingsInfo.SheetDiscriminator.GetDistinctDiscriminatorNames());
            }

            if (ReportSettingsInfo.ChartDiscriminator != null)
            {
                paramNames.Add(ReportSettingsInfo.ChartDiscriminator.id);
                paramNames.AddRange(ReportSettingsInfo.ChartDiscriminator.GetDistinctDiscriminatorNames());
            }

            if (ReportSettingsInfo.GroupDiscriminator != null)
            {
                paramNames.Add(ReportSettingsInfo.GroupDiscriminator.id);
                paramNames.AddRange(ReportSettingsInfo.GroupDiscriminator.GetDistinctDiscriminatorNames());
            }
        }

        #endregion Public Methods

        #region Private Methods

        public override bool CanParseData(object data)
        {
            // Only the first file of the collection decides whether the whole collection is
            // accepted.
            FileSystemItemsGroupingCollection assumedFileList = data as FileSystemItemsGroupingCollection;

            if (assumedFileList != null && assumedFileList.GetFiles().Count > 0)
            {
                string filePath = assumedFileList.GetFiles()[0].FullPath;

                if (IsSuiteFile(filePath))
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsSuiteFile(string filePath)
        {
            // The text "<source" and the value 1024 are passed to CommonFunctions.HasText. The
            // same "source" is the root element name that GetTestInfoFromFile requires before it
            // reads any data.
            return CommonFunctions.HasText(filePath, "<source", 1024);
        }

        #region XML Parsing

        /// <summary>
        /// Returns the tests found in one file, keyed by their possibly group-suffixed name, and
        /// gives back the unit data through unitInfo. When the root is not source, it returns null
        /// and sets unitInfo to null.
        /// </summary>
        private Dictionary<string, TestInfo> GetTestInfoFromFile(string filePath, List<string> testNames, List<string> paramNames, string groupName, out UnitInformation unitInfo, bool isGetAllParams)
        {
            // Maps each DataSet id to the raw input values recorded under it, as parameter name to
            // text, so a later DSRef with that id can pull those inputs into the current run.
            // Ordinal comparison makes ids and names case-sensitive.
            Dictionary<string, Dictionary<string, string>> dataSetIdToTestInfoDict = new Dictionary<string, Dictionary<string, string>>(StringComparer.Ordinal);
            // Holds one TestInfo per matched test name. Repeated occurrences of a test in the file
            // add runs to the same TestInfo.
            Dictionary<string, TestInfo> testNameToTestInfoDict = new Dictionary<string, TestInfo>(StringComparer.Ordinal);
            unitInfo = new UnitInformation();

            unitInfo.FilePath = filePath;

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = settings.IgnoreProcessingInstructions = settings.IgnoreWhitespace = true;

            // The clock and date fields stay 0 until the collection-level Start, Stop and Date
            // elements are read. They are combined into DateTime values only after the whole file
            // has been parsed.
            int startHour = 0, startMin = 0, startSec = 0, stopHour = 0, stopMin = 0, stopSec = 0, day = 0, month = 0, year = 0;
            // testIndex counts matched Test elements in document order, starting at 1 for the
            // first. Every run created for the same Test element shares that value.
            long testIndex = 0;

            using (XmlReader reader = XmlReader.Create(filePath, settings))
            {
                #region Parse Through XML File

                // These variables hold the parser's state, and each is only meaningful in the
                // context its flags describe. currentRunInfo is the run of the latest DataSet in a
                // matched test. currentOutParamInfo is the latest output parameter inside the
                // current Result. latestParamName is the last non-empty DI name.
                TestRunInfo currentRunInfo = null;
                string currentTestName = string.Empty;
                string currentDatasetId = string.Empty;
                // Holds the input values of the current DataSet. When a DataSet with a new id
                // starts, it is replaced with a fresh dictionary that is also registered in
                // dataSetIdToTestInfoDict. DI input values and DSRef copies are written into it.
                Dictionary<string, string> paramNameToParamDeviateValuesDict = new Dictionary<string, string>(StringComparer.Ordinal);
                TestInfo currentTestInfo = null;
                string latestParamName = string.Empty;
                OutputParamInfo currentOutParamInfo = null;
                // isInputSection marks DI elements inside a non-empty Inputs element as inputs;
                // any other DI is an output. isSkipRunData suppresses DI and Limits handling
                // inside a Result marked invalid when the settings exclude invalid results.
                bool isInputSection = false;
                bool isSkipRunData = false;
                // isReadDataAgain adds the test duration only to the first run created after a
                // matched Test starts, not to every DataSet of that test.
                bool isReadDataAgain = false;
                bool isSourceFound = false;
                double currentTestTime = double.NaN;
                // isTestFound is true between a Test start tag and end tag, and isReadTestData is
                // true inside TestCollection. PassFail, Tester, Image and UUT are handled only
                // when both show a collection-level element outside any Test. Start, Stop and Date
                // only require being outside a Test.
                bool isTestFound = false;
                bool isReadTestData = false;
                string currentDscName = string.Empty;
                // isDscStarted is set by a DataSetCollection start tag and isDscCompleted by a
                // DataSet start tag. A Name is taken as the collection's name only between the
                // two, so Name elements inside a DataSet are not taken.
                bool isDscStarted = false;
                bool isDscCompleted = false;
                string currentExtendedTestName = string.Empty;
                string currentNodeName = string.Empty;
                // Records the name of every Test element in order, including an empty entry for
                // each test that was not requested. ReadDataSetId uses it to count how many times
                // a test has occurred so far.
                List<string> currentTestNameList = new List<string>();

                while (reader.Read())
                {
                    #region Read XML Nodes

                    if (reader.IsStartElement())
                    {
                        #region Start Element

                        #region Validate Failure Start Element

                        // The root must be an element named source. A start element below depth 0
                        // before this flag is set means the root was something else, and the file
                        // is rejected with a null result and a null unitInfo, which GetInputData
                        // skips.
                        if (reader.Depth == 0 && reader.Name == "source")
                        {
                            isSourceFound = true;
                        }

                        // Catches source file failures
                        if (reader.Depth > 0 && isSourceFound == false)
                        {
                            unitInfo = null;
                            reader.Close();
                            return null;
                        }

                        #endregion Validate Failure Start Element

                        #region Get Test Collection Data

                        // Entering TestCollection enables the collection-level branches below. The
                        // TestCollection end tag clears the flag again.
                        if (reader.Name == "TestCollection")
                        {
                            isReadTestData = true;
                        }

                        #region Get Test Result

                        if (reader.Name == "PassFail")
                        {
                            // ReadToDescendant moves the reader into PassFail and onto its V
                            // child. Only the exact trimmed texts "PASS" and "FAIL" set the unit
                            // result; any other text leaves the result as it was.
                            if (isReadTestData && !isTestFound && !reader.IsEmptyElement && reader.ReadToDescendant("V"))
                            {
                                string unitResultString = reader.ReadString();

                                if (!string.IsNullOrEmpty(unitResultString))
                                {
                                    unitResultString = unitResultString.Trim();
                                }

                                if (unitResultString == "PASS")
                                {
                                    unitInfo.UnitResult = Result.Pass;
                                }

                                else if (unitResultString == "FAIL")
                                {
                                    unitInfo.UnitResult = Result.Fail;
                                }
                            }
                        }

                        #endregion Get Test Result

                        #region Get Tester Data

                        if (reader.Name == "Tester")
                        {
                            // The inner loop reads the whole Tester element up to its end tag, so
                            // none of its children reach the outer loop's branches.
                            if (isReadTestData && !isTestFound && !reader.IsEmptyElement)
                            {
                                #region Parse Tester Data

                                // Don't need to consider False case as it will always be False until the last UNIT block is found
                                while (reader.Read())
                                {
                                    #region Read Tester Element

                                    if (reader.IsStartElement())
                                    {
                                        #region Get UUT_TESTER

                                        if (reader.Name == "Name")
                                        {
                                            string testerName = reader.ReadString();

                                            if (!string.IsNullOrEmpty(testerName))
                                            {
                                                testerName = testerName.Trim();
                                            }

                                            // The tester name is stored under two keys with the
                                            // same value. Add throws when a key is already
                                            // present, so each key is expected once per file. A
                                            // second Tester Name would make the file fail, and
                                            // GetInputData would log it.
                                            unitInfo.UnitDataItemsDict.Add("TesterID", testerName);

                                            unitInfo.UnitDataItemsDict.Add("TESTER", testerName);
                                        }

                                        #endregion Get UUT_TESTER

                                        #region Get TesterType

                                        if (reader.Name == "Type")
                                        {
                                            string testerType = reader.ReadString();

                                            if (!string.IsNullOrEmpty(testerType))
                                            {
                                                testerType = testerType.Trim();
                                            }

                                            unitInfo.UnitDataItemsDict.Add("TesterType", testerType);
                                        }

                                        #endregion Get TesterType

                                        #region Get SWConfigInfo Data

                                        if (reader.Name == "Versions" && !reader.IsEmptyElement)
                                        {
                                            // swConfigNum pairs each N with the V that follows it
                                            // and goes up only after a V. Example: N "a", V "1", N
                                            // "b", V "2" give SWConfigInfo_0_Name "a",
                                            // SWConfigInfo_0_Version "1", SWConfigInfo_1_Name "b"
                                            // and SWConfigInfo_1_Version "2". These texts are not
                                            // trimmed.
                                            int swConfigNum = 0;

                                            while (reader.Read())
                                            {
                                                if (reader.IsStartElement())
                                                {
                                                    if (reader.Name == "N")
                                                    {
                                                        unitInfo.UnitDataItemsDict.Add("SWConfigInfo_" + swConfigNum.ToString() + "_Name", reader.ReadString());
                                                    }

                                                    if (reader.Name == "V")
                                                    {
                                                        unitInfo.UnitDataItemsDict.Add("SWConfigInfo_" + swConfigNum.ToString() + "_Version", reader.ReadString());
                                                        swConfigNum++;
                                                    }
                                                }

                                                else
                                                {
                                                    if (reader.Name == "Versions")
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        #endregion Get SWConfigInfo Data

                                        #region Get EquipmentConfig Data

                                        if (reader.Name == "EquipmentConfig" && !reader.IsEmptyElement)
                                        {
                                            // A name and a value are held until the end tag of
                                            // their enclosing DI, then written with the indexer. A
                                            // later entry with the same name overwrites an earlier
                                            // one, and an entry missing either part is not
                                            // written.
                                            string equipConfigName = null, equipConfigValue = null;

                                            while (reader.Read())
                                            {
                                                if (reader.IsStartElement())
                                                {
                                                    if (reader.Name == "N")
                                                    {
                                                        equipConfigName = reader.ReadString();

                                                        if (!string.IsNullOrEmpty(equipConfigName))
                                                        {
                                                            equipConfigName = equipConfigName.Trim();
                                                        }
                                                    }

                                                    if (reader.Name == "V")
                                                    {
                                                        equipConfigValue = reader.ReadString();

                                                        if (!string.IsNullOrEmpty(equipConfigValue))
                                                        {
                                                            equipConfigValue = equipConfigValue.Trim();
                                                        }
                                                    }
                                                }

                                                else
                                                {
                                                    if (reader.Name == "EquipmentConfig")
                                                    {
                                                        break;
                                                    }

                                                    if (reader.Name == "DI" && !string.IsNullOrEmpty(equipConfigName) && !string.IsNullOrEmpty(equipConfigValue))
                                                    {
                                                        unitInfo.UnitDataItemsDict[equipConfigName] = equipConfigValue;
                                                        // Both buffers are cleared after each write, so the
                                                        // next DI must supply its own name and value before
                                                        // anything is stored again.
                                                        equipConfigName = null; equipConfigValue = null;
                                                    }
                                                }
                                            }
                                        }

                                        #endregion Get EquipmentConfig Data
                                    }

                                    else
                                    {
                                        if (reader.Name == "Tester")
                                        {
                                            break;
                                        }
                                    }

                                    #endregion Read Tester Element
                                }

                                #endregion Parse Tester Data
                            }
                        }

                        #endregion Get Tester Data

                        #region Get Image Data

                        if (reader.Name == "Image")
                        {
                            if (isReadTestData && !isTestFound && !reader.IsEmptyElement)
                            {
                                #region Parse Image Data

                                // Don't need to consider False case as it will always be False until the last UNIT block is found
                                while (reader.Read())
                                {
                                    #region Read Image Element

                                    if (reader.IsStartElement())
                                    {
                                        #region Get Tree_Name

                                        if (reader.Name == "Filename")
                                        {
                                            string fileName = reader.ReadString();

                                            if (!string.IsNullOrEmpty(fileName))
                                            {
                                                fileName = fileName.Trim();
                                            }

                                            // Path.GetFileName drops the directory part. Example:
                                            // "trees\main.tre" gives "main.tre", which is stored
                                            // under both "Tree Name" and "TREE_NAME", while the
                                            // full text goes to "Tree_FileName".
                                            string treeName = Path.GetFileName(fileName);

                                            unitInfo.UnitDataItemsDict.Add("Tree_FileName", fileName);
                                            unitInfo.UnitDataItemsDict.Add("Tree Name", treeName);
                                            unitInfo.UnitDataItemsDict.Add("TREE_NAME", treeName);
                                        }

                                        #endregion Get Tree_Name

                                        #region Get UnitConfigFile

                                        if (reader.Name == "UNCFilename")
                                        {
                                            string uncFilename = reader.ReadString();

                                            if (!string.IsNullOrEmpty(uncFilename))
                                            {
                                                uncFilename = uncFilename.Trim();
                                            }

                                            unitInfo.UnitDataItemsDict.Add("Tree_UNCFileName", uncFilename);
                                        }

                                        #endregion Get UnitConfigFile
                                    }

                                    else
                                    {
                                        if (reader.Name == "Image")
                                        {
                                            break;
                                        }
                                    }

                                    #endregion Read Image Element
                                }

                                #endregion Parse Image Data
                            }
                        }

                        #endregion Get Image Data

                        #endregion Get Test Collection Data

                        #region Get Result Data

                        if (reader.Name == "Result")
                        {
                            // The invalid attribute counts only when its trimmed text is exactly
                            // "true". Skipping applies only when the report settings exclude
                            // invalid results, and the flag is cleared at the Result end tag.
                            string currentIsValidResult = reader.GetAttribute("invalid");

                            if (!string.IsNullOrEmpty(currentIsValidResult))
                            {
                                currentIsValidResult = currentIsValidResult.Trim();

                                if (currentIsValidResult == "true" && ReportSettingsInfo.IncludeInvalidResults == false)
                                {
                                    isSkipRunData = true;
                                }
                            }
                        }

                        if (reader.Name == "Inputs")
                        {
                            // An empty Inputs element is ignored because it produces no end tag,
                            // and the end tag is what clears the flag again.
                            if (!reader.IsEmptyElement)
                            {
                                isInputSection = true;
                            }
                        }

                        #endregion Get Result Data

                        #region Get Unit Information

                        // UUT starts an if/else-if chain, so each start element is handled by at
                        // most one branch from here through DSRef, and branch order matters. For
                        // example, a UUT element inside a Test still takes this branch and is then
                        // ignored.
                        if (reader.Name == "UUT")
                        {
                            if (isReadTestData != false && !isTestFound && !reader.IsEmptyElement)
                            {
                                #region Parse Unit Information

                                // Don't need to consider False case as it will always be False until the last UNIT block is found
                                while (reader.Read())
                                {
                                    #region Read UUT Element

                                    if (reader.IsStartElement())
                                    {
                                        #region Get Serial Number

                                        if (reader.Name == "ID")
                                        {
                                            string testerSN = reader.ReadString();

                                            if (!string.IsNullOrEmpty(testerSN))
                                            {
                                                testerSN = testerSN.Trim();
                                            }

                                            // The trimmed ID text becomes the unit's serial
                                            // number. GetInputData later copies it into every run
                                            // as UUT_ID.
                                            unitInfo.SerialNumber = testerSN;
                                        }

                                        #endregion Get Serial Number

                                        #region Get UUT_SW

                                        if (reader.Name == "SWBuildID")
                                        {
                                            string uutSw = reader.ReadString();

                                            if (!string.IsNullOrEmpty(uutSw))
                                            {
                                                uutSw = uutSw.Trim();
                                            }

                                            unitInfo.UnitDataItemsDict.Add("UUT_SW", uutSw);
                                        }

                                        #endregion Get UUT_SW

                                        #region Get UUT_Type

                                        if (reader.Name == "Type")
                                        {
                                            string uutType = reader.ReadString();

                                            if (!string.IsNullOrEmpty(uutType))
                                            {
                                                uutType = uutType.Trim();
                                            }

                                            unitInfo.UnitDataItemsDict.Add("UUT_Type", uutType);
                                        }

                                        #endregion Get UUT_Type
                                    }

                                    else
                                    {
                                        if (reader.Name == "UUT")
                                        {
                                            break;
                                        }
                                    }
                                    #endregion Read UUT Element
                                }

                                #endregion Parse Unit Information
                            }
                        }

                        #region Get Unit Start Time Details

                        else if (isTestFound == false && reader.Name == "Start")
                        {
                            // ReadElementContentAsInt reads one element and moves to the next, so
                            // the three reads take HH, MM and SS by position. Start is expected to
                            // hold them in that order.
                            if (reader.ReadToDescendant("HH"))
                            {
                                startHour = reader.ReadElementContentAsInt();
                            }

                            startMin = reader.ReadElementContentAsInt();
                            startSec = reader.ReadElementContentAsInt();
                        }

                        #endregion Get Unit Start Time Details

                        #region Get Unit Stop Time Details

                        else if (isTestFound == false && reader.Name == "Stop")
                        {
                            // Stop is read the same way as Start: HH, then MM, then SS, by
                            // position.
                            if (reader.ReadToDescendant("HH"))
                            {
                                stopHour = reader.ReadElementContentAsInt();
                            }

                            stopMin = reader.ReadElementContentAsInt();
                            stopSec = reader.ReadElementContentAsInt();
                        }

                        #endregion Get Unit Stop Time Details

                        #region Get Unit File Creation Date

                        else if (isTestFound == false && reader.Name == "Date")
                        {
                            // After MM, the next two elements are read by position as day and then
                            // year, not by their names.
                            if (reader.ReadToDescendant("MM"))
                            {
                                month = reader.ReadElementContentAsInt();
                            }

                            day = reader.ReadElementContentAsInt();
                            year = reader.ReadElementContentAsInt();
                        }

                        #endregion Get Unit File Creation Date

                        #endregion Get Unit Information

                        #region Get Current Test Data

                        #region Get Current TestName

                        else if (reader.Name == "Test")
                        {
                            // GetMatchingTestName moves into the Test and consumes its first Name
                            // descendant, so that Name never reaches the DataSetCollection Name
                            // branch below. An unrequested test gets an empty name: its DataSets
                            // create no runs, but its input values are still recorded for DSRef
                            // lookups.
                            isTestFound = true;
                            currentTestName = GetMatchingTestName(testNames, reader);
                            currentTestNameList.Add(currentTestName);

                            if (string.IsNullOrEmpty(currentTestName) == false)
                            {
                                isReadDataAgain = true;
                                testIndex++;
                                
                                if (string.IsNullOrEmpty(groupName) == false)
                                {
                                    // The group name is added to the dictionary key, run name and
                                    // name list entry, so the same test from different file groups stays
                                    // separate. Example: "Gain" in group "A" becomes "Gain_A".
                                    currentTestName += "_" + groupName;
                                    currentTestNameList[currentTestNameList.Count - 1] = currentTestName;
                                }

                                // A name seen before reuses its TestInfo, so a test that occurs
                                // several times in one file keeps all its runs in one place.
                                if (testNameToTestInfoDict.ContainsKey(currentTestName) == false)
                                {
                                    currentTestInfo = new TestInfo() { TestName = currentTestName };
                                    testNameToTestInfoDict.Add(currentTestName, currentTestInfo);
                                }

                                else
                                {
                                    currentTestInfo = testNameToTestInfoDict[currentTestName];
                                }
                            }
                        }

                        #endregion Get Current TestName

                        #region Get Extended Test Name

                        else if (reader.Name == "ExtendedName" && isTestFound != false)
                        {
                            // ExtendedName and NodeName are not reset at the Test end tag. Each
                            // value stays until a later Test supplies a new one and is copied into
                            // every run created in the meantime.
                            currentExtendedTestName = GetElementValue(reader, "ExtendedName");
                        }

                        #endregion Get Extended Test Name

                        #region Get Node Name

                        else if (reader.Name == "NodeName" && isTestFound != false)
                        {
                            currentNodeName = GetElementValue(reader, "NodeName");
                        }

                        #endregion Get Node Name

                        #region Get Current Test Time

                        else if (reader.Name == "Time" && isTestFound != false && string.IsNullOrEmpty(currentTestName) == false && reader.IsEmptyElement == false)
                        {
                            #region Parse Current Test Time

                            // The fields start at -1 so the conversion below can tell which were
                            // found. Only MS, SS, MM and HH inside a non-empty Duration element
                            // count, and the loop ends at the Time end tag.
                            bool isDurationReached = false;
                            int millisecond = -1;
                            int second = -1;
                            int minute = -1;
                            int hour = -1;

                            // When the test data is read, it will be used as time in ms
                            while (reader.Read())
                            {
                                #region Get Timed Details

                                if (reader.IsStartElement())
                                {
                                    if (reader.Name == "Duration" && reader.IsEmptyElement == false)
                                    {
                                        isDurationReached = true;
                                    }

                                    if (reader.Name == "MS" && reader.IsEmptyElement == false)
                                    {
                                        if (isDurationReached)
                                        {
                                            // int.TryParse sets its output to 0 when the text is
                                            // not a number, so a field that is present but
                                            // non-numeric counts as 0, not as missing.
                                            int.TryParse(reader.ReadString(), out millisecond);
                                        }
                                    }
                                    if (reader.Name == "SS" && reader.IsEmptyElement == false)
                                    {
                                        if (isDurationReached)
                                        {
                                            int.TryParse(reader.ReadString(), out second);
                                        }
                                    }
                                    if (reader.Name == "MM" && reader.IsEmptyElement == false)
                                    {
                                        if (isDurationReached)
                                        {
                                            int.TryParse(reader.ReadString(), out minute);
                                        }
                                    }
                                    if (reader.Name == "HH" && reader.IsEmptyElement == false)
                                    {
                                        if (isDurationReached)
                                        {
                                            int.TryParse(reader.ReadString(), out hour);
                                        }
                                    }
                                }

                                #endregion Get Timed Details

                                #region Complete Processing One Time Data

                                else
                                {
                                    if (reader.Name == "Time")
                                    {
                                        break;
                                    }

                                    if (reader.Name == "Duration")
                                    {
                                        isDurationReached = false;
                                    }
                                }

                                #endregion Complete Processing One Time Data
                            }

                            // Final conversion
                            if (millisecond > -1 && second > -1 && minute > -1 && hour > -1)
                            {
                                // All four fields must be present. Example: HH 0, MM 1, SS 2 and
                                // MS 500 give 62500 ms. The value stays set until the Test end tag
                                // resets it to NaN.
                                TimeSpan testDuration = new TimeSpan(0, hour, minute, second, millisecond);
                                currentTestTime = testDuration.TotalMilliseconds;
                            }

                            #endregion Parse Current Test Time
                        }

                        #endregion Get Current Test Time

                        #region Get DataSetCollection Data

                        else if (reader.Name == "DataSetCollection")
                        {
                            isDscStarted = true;
                        }

                        else if (reader.Name == "Name" && isDscStarted != false && isDscCompleted == false)
                        {
                            // The trimmed collection name is kept until DataSetCollection ends,
                            // and every run created in between gets it as the DSCName parameter.
                            currentDscName = reader.ReadString();

                            if (string.IsNullOrEmpty(currentDscName) == false)
                            {
                                currentDscName = currentDscName.Trim();
                            }
                        }

                        #endregion Get DataSetCollection Data

                        #region If Data Set

                        else if (reader.Name == "DataSet")
                        {
                            // Setting isDscCompleted stops later Name elements from being taken as
                            // the collection name until this DataSet's end tag.
                            isDscCompleted = true;

                            // For a matched test, ReadDataSetId creates and registers a new run
                            // and hands it back through currentRunInfo. For an unmatched test it
                            // leaves currentRunInfo unchanged. In both cases it updates
                            // currentDatasetId from the id attribute.
                            ReadDataSetId(filePath, currentTestInfo, reader, ref currentRunInfo, currentTestName, currentExtendedTestName, currentNodeName, ref currentDatasetId, testIndex, unitInfo, currentTestNameList);

                            if (string.IsNullOrEmpty(currentDscName) == false && currentRunInfo != null && string.IsNullOrEmpty(currentTestName) == false)
                            {
                                currentRunInfo.ParamsDict.Add("DSCName", new ParamInfo() { StrVal = currentDscName });
                                
                            }

                            #region Add Current Test Duration

                            if (isReadDataAgain != false)
                            {
                                isReadDataAgain = false;

                                if (double.IsNaN(currentTestTime) == false && string.IsNullOrEmpty(currentTestName) == false && currentRunInfo != null)
                                {
                                    // The same duration is stored under two parameter names, both
                                    // with the unit "ms".
                                    currentRunInfo.ParamsDict.Add("TestDuration", new OutputParamInfo() { ParamUnit = "ms", Val = currentTestTime });
                                    currentRunInfo.ParamsDict.Add("TestCollectionDuration", new OutputParamInfo() { ParamUnit = "ms", Val = currentTestTime });
                                }
                            }

                            #endregion Add Current Test Duration

                            #region Get Referenced Limits

                            // Create a new instance of Limit Hash for a given unit
                            if (!string.IsNullOrEmpty(currentDatasetId))
                            {
                                // A DataSet id seen for the first time gets a fresh input
                                // dictionary, registered under that id, and the DI inputs that
                                // follow are written into it.
                                if (!dataSetIdToTestInfoDict.ContainsKey(currentDatasetId))
                                {
                                    paramNameToParamDeviateValuesDict = new Dictionary<string, string>(StringComparer.Ordinal);
                                    dataSetIdToTestInfoDict.Add(currentDatasetId, paramNameToParamDeviateValuesDict);
                                }
                            }

                            #endregion Get Referenced Limits
                        }

                        #endregion If Data Set

                        #region If Disposition Indication

                        else if (reader.Name == "DI" && isSkipRunData == false)
                        {
                            // DI children are read by position. ReadToDescendant finds N,
                            // ReadElementContentAsString reads N and moves to the next sibling,
                            // which is expected to be V, and reading V moves on to U. Children in
                            // another order are not picked up.
                            string currentParamName = string.Empty;
                            string shortenParamName = string.Empty;
                            ParamInfo assumedParamInfo = null;
                            OutputParamInfo assumedOutParamInfo = null;

                            #region Get Referenced Params

                            if (reader.ReadToDescendant("N"))
                            {
                                currentParamName = reader.ReadElementContentAsString();

                                if (!string.IsNullOrEmpty(currentParamName))
                                {
                                    currentParamName = currentParamName.Trim();
                                    latestParamName = currentParamName;
                                }
                            }

                            if (reader.Name == "V")
                            {
                                string currentParamValString = reader.ReadElementContentAsString();
                                
                                // A value is kept only for a requested parameter name, unless
                                // isGetAllParams asks for all of them. The check uses the trimmed
                                // N text.
                                if ((paramNames.Contains(currentParamName) || isGetAllParams == true))
                                {
                                    if (!string.IsNullOrEmpty(currentTestName) && currentRunInfo != null)
                                    {
                                        double currentParamVal = double.NaN;
                                        // double.TryParse decides where the value goes: numeric
                                        // text goes to Val and anything else to StrVal. Example:
                                        // "3.5" gives Val 3.5, and "OK" gives StrVal "OK". The
                                        // parse uses the current culture.
                                        bool isCurrentParamValNumeric = double.TryParse(currentParamValString, out currentParamVal);

                                        #region Input Section

                                        // Inputs become ParamInfo, and their raw text is also kept
                                        // in the current DataSet's dictionary for DSRef. Outputs
                                        // become OutputParamInfo and are remembered so a following
                                        // Limits element can attach to them. The indexer lets a
                                        // later DI with the same name replace an earlier one.
                                        if (isInputSection)
                                        {
                                            assumedParamInfo = new ParamInfo();
                                            if (isCurrentParamValNumeric) { assumedParamInfo.Val = currentParamVal; }
                                            else { assumedParamInfo.StrVal = currentParamValString; }

                                            paramNameToParamDeviateValuesDict[currentParamName] = currentParamValString;
                                            currentRunInfo.ParamsDict[currentParamName] = assumedParamInfo;
                                        }

                                        #endregion Input Section

                                        #region Output Section

                                        else
                                        {
                                            assumedOutParamInfo = new OutputParamInfo();
                                            if (isCurrentParamValNumeric) { assumedOutParamInfo.Val = currentParamVal; }
                                            else { assumedOutParamInfo.StrVal = currentParamValString; }

                                            currentRunInfo.ParamsDict[currentParamName] = assumedOutParamInfo;
                                            currentOutParamInfo = assumedOutParamInfo;
                                        }

                                        #endregion Output Section
                                    }

                                    else if (isInputSection)
                                    {
                                        // With no run, because the test was not requested, input
                                        // values are still recorded so that a later DSRef from a
                                        // requested test can use them.
                                        paramNameToParamDeviateValuesDict[currentParamName] = currentParamValString;
                                    }
                                }
                            }

                            #endregion Get Referenced Params

                            #region Get Unit

                            // The unit is attached to whichever parameter object this DI created.
                            // When the value was filtered out, neither object exists and the unit
                            // is dropped.
                            if (reader.Name == "U" && currentTestInfo != null)
                            {
                                string currentUnitString = reader.ReadString();

                                if (!string.IsNullOrEmpty(currentUnitString))
                                {
                                    currentUnitString = currentUnitString.Trim();

                                    if (assumedParamInfo != null)
                                    {
                                        assumedParamInfo.ParamUnit = currentUnitString;
                                    }

                                    else if (assumedOutParamInfo != null)
                                    {
                                        assumedOutParamInfo.ParamUnit = currentUnitString;
                                    }
                                }
                            }

                            #endregion Get Unit
                        }

                        #endregion If Disposition Indication

                        #region If Limits

                        else if (reader.Name == "Limits" && !reader.IsEmptyElement && !isSkipRunData && !string.IsNullOrEmpty(latestParamName) && currentTestInfo != null && currentRunInfo != null && currentOutParamInfo != null)
                        {
                            #region Add Limits

                            // Limits attach to the most recent output parameter of the current
                            // Result. Min and Max are parsed separately, so a missing or
                            // non-numeric bound leaves that limit unchanged.
                            double currentMinLimitVal = double.NaN;
                            double currentMaxLimitVal = double.NaN;

                            // Don't consider False case as it will always be False until the last LIMITS block is found
                            while (reader.Read())
                            {
                                #region Read Limits Element

                                if (reader.IsStartElement())
                                {
                                    #region Get Min Limit

                                    if (reader.Name == "Min" && reader.IsEmptyElement == false)
                                    {
                                        string currentMinLimitString = reader.ReadString();

                                        if (double.TryParse(currentMinLimitString, out currentMinLimitVal))
                                        {
                                            currentOutParamInfo.MinLimit = currentMinLimitVal;
                                        }
                                    }

                                    #endregion Get Min Limit

                                    #region Get Max Limit

                                    if (reader.Name == "Max" && reader.IsEmptyElement == false)
                                    {
                                        string currentMaxLimitString = reader.ReadString();

                                        if (double.TryParse(currentMaxLimitString, out currentMaxLimitVal))
                                        {
                                            currentOutParamInfo.MaxLimit = currentMaxLimitVal;
                                        }
                                    }

                                    #endregion Get Max Limit
                                }

                                #region Complete Processing One Times Data

                                else
                                {
                                    if (reader.Name == "Limits")
                                    {
                                        break;
                                    }
                                }

                                #endregion Complete Processing One Times Data

                                #endregion Read Limits Element
                            }

                            #endregion Add Limits
                        }

                        #endregion If Limits

                        #region If End Of DI Sections

                        else if (reader.Name == "DSRef")
                        {
                            // Get Referenced Limits
                            string currentDataSetIdString = reader.GetAttribute("id");

                            // A DSRef pulls in the inputs recorded for an earlier DataSet id. Only
                            // names not already in the current DataSet's dictionary are copied, so
                            // values set in the current DataSet win. Example: DataSet "1" recorded
                            // Vcc "5" and Temp "25", and DataSet "2" set Temp "85" and then
                            // references "1": Vcc 5 is added and Temp stays 85.
                            if (!string.IsNullOrEmpty(currentDataSetIdString))
                            {
                                currentDataSetIdString = currentDataSetIdString.Trim();

                                if (dataSetIdToTestInfoDict.ContainsKey(currentDataSetIdString))
                                {
                                    #region Assign Run Params
                                    Dictionary<string, string> paramInfo = dataSetIdToTestInfoDict[currentDataSetIdString];

                                    foreach (KeyValuePair<string, string> paramNameVal in paramInfo)
                                    {
                                        if (!paramNameToParamDeviateValuesDict.ContainsKey(paramNameVal.Key))
                                        {
                                            paramNameToParamDeviateValuesDict.Add(paramNameVal.Key, paramNameVal.Value);

                                            if (!string.IsNullOrEmpty(currentTestName))
                                            {
                                                double currentParamVal = double.NaN;

                                                // Copied values follow the same rule as DI values. A
                                                // number creates or updates Val on the run's
                                                // parameter, and other text creates or updates
                                                // StrVal.
                                                if (double.TryParse(paramNameVal.Value, out currentParamVal))
                                                {
                                                    if (!currentRunInfo.ParamsDict.ContainsKey(paramNameVal.Key))
                                                    {
                                                        ParamInfo assumedParamInfo = new ParamInfo();
                                                        assumedParamInfo.Val = currentParamVal;
                                                        currentRunInfo.ParamsDict.Add(paramNameVal.Key, assumedParamInfo);
                                                    }

                                                    else
                                                    {
                                                        currentRunInfo.ParamsDict[paramNameVal.Key].Val = currentParamVal;
                                                    }
                                                }

                                                else if (!currentRunInfo.ParamsDict.ContainsKey(paramNameVal.Key))
                                                {
                                                    ParamInfo assumedParamInfo = new ParamInfo();
                                                    assumedParamInfo.StrVal = paramNameVal.Value;
                                                    currentRunInfo.ParamsDict.Add(paramNameVal.Key, assumedParamInfo);
                                                }

                                                else
                                                {
                                                    currentRunInfo.ParamsDict[paramNameVal.Key].StrVal = paramNameVal.Value;
                                                }
                                            }
                                        }
                                    }
                                    #endregion Assign Run Params
                                }
                            }
                        }

                        #endregion If End Of DI Sections

                        #endregion Get Current Test Data

                        #endregion End Start Element
                    }

                    else
                    {
                        #region End Element

                        #region Get End Elements

                        #region Get Test End Element

                        // isTestFound is always cleared here. The run, output parameter, last name
                        // and duration are cleared only after a requested test, so the next Test
                        // starts without them.
                        if (reader.Name == "Test")
                        {
                            isTestFound = false;

                            if (string.IsNullOrEmpty(currentTestName) == false)
                            {
                                currentRunInfo = null;
                                currentOutParamInfo = null;
                                latestParamName = string.Empty;
                                currentTestName = string.Empty;
                                currentTestTime = double.NaN;
                            }
                        }

                        #endregion Get Test End Element

                        #region Get DataSet End Element

                        if (reader.Name == "DataSet")
                        {
                            // Clearing isDscCompleted lets a following Name inside the same
                            // DataSetCollection be taken as the collection name again.
                            isDscCompleted = false;
                        }

                        #endregion Get DataSet End Element

                        #region Get DataSetCollection End Element

                        if (reader.Name == "DataSetCollection")
                        {
                            currentDscName = string.Empty;
                            isDscStarted = false;
                        }

                        #endregion Get DataSetCollection End Element

                        #region Get Inputs End Element

                        if (reader.Name == "Inputs")
                        {
                            isInputSection = false;
                        }

                        #endregion Get Inputs End Element

                        #region Get Result End Element

                        if (reader.Name == "Result")
                        {
                            // Clearing currentOutParamInfo at the Result end means a Limits
                            // element in a later Result cannot attach to an output from this one.
                            isSkipRunData = false;
                            currentOutParamInfo = null;
                        }

                        #endregion Get Result End Element

                        #region Get TestCollection End Element

                        if (reader.Name == "TestCollection")
                        {
                            isReadTestData = false;
                        }

                        #endregion Get TestCollection End Element

                        #endregion Get End Elements

                        #endregion End Element
                    }

                    #endregion Read XML Nodes
                }

                #endregion Parse Through XML File
            }

            // After the pass, the Start and Stop clock times are both combined with the one Date
            // read from the file. Example: a start of 10:00:00 and a stop of 10:05:30 give a
            // UnitDuration of 330000.
            unitInfo.StartDateTime = new DateTime(year, month, day, startHour, startMin, startSec);
            unitInfo.StopDateTime = new DateTime(year, month, day, stopHour, stopMin, stopSec);
            TimeSpan unitDuration = unitInfo.StopDateTime.Subtract(unitInfo.StartDateTime);

            // UnitDuration is stored as millisecond text. The start and stop times are stored with
            // DateTime.ToString, whose format follows the current culture.
            unitInfo.UnitDataItemsDict.Add("UnitDuration", unitDuration.TotalMilliseconds.ToString());
            unitInfo.UnitDataItemsDict.Add("UNIT_START_TIME", unitInfo.StartDateTime.ToString());
            unitInfo.UnitDataItemsDict.Add("UNIT_STOP_TIME", unitInfo.StopDateTime.ToString());

            return testNameToTestInfoDict;
        }

        /// <summary>
        /// Called at each DataSet start tag. It builds a run only when the current test was
        /// requested, and it always reads the DataSet id.
        /// </summary>
        private void ReadDataSetId(string filePath, TestInfo currentTestInfo, XmlReader reader, ref TestRunInfo currentRunInfo, string currentTestName, string currentExtendedTestName, string currentNodeName, ref string currentDsId, long testIndex, UnitInformation unitInfo, List<string> currentTestNameList)
        {
            if (!string.IsNullOrEmpty(currentTestName))
            {
                // Each DataSet of a requested test becomes its own run. The run carries the unit,
                // the test index and the test, extended and node names, both as fields and as
                // parameters.
                currentRunInfo = new TestRunInfo();
                currentRunInfo.UnitInfo = unitInfo;
                // testIndex was incremented when the Test started, so every DataSet of one Test
                // element gets the same index.
                currentRunInfo.UnitTestRunIndex = testIndex;

                currentRunInfo.TestName = currentTestName;
                currentRunInfo.ExtendedTestName = currentExtendedTestName;

                currentRunInfo.ParamsDict.Add("TestName", new ParamInfo() { StrVal = currentTestName });
                currentRunInfo.ParamsDict.Add("ExtendedTestName", new ParamInfo() { StrVal = currentExtendedTestName });
                currentRunInfo.ParamsDict.Add("NodeName", new ParamInfo() { StrVal = currentNodeName });

                if (currentTestNameList.Contains(currentTestName))
                {
                    // The list already holds this name by the time a DataSet is read, so the count
                    // is at least 1 and the else branch is only reached if the name changed after
                    // being added. The list entry carries the same group suffix as currentTestName,
                    // so repeats are counted when a group name is set.
                    currentRunInfo.UnitTestInstance = currentTestNameList.Count(cnt => cnt == currentTestName);
                }
                else
                {
                    currentRunInfo.UnitTestInstance = 1;
                }

                // The instance number is also exposed as a numeric parameter. Example: each
                // DataSet of the third "Gain" Test in a file gets 3.
                currentRunInfo.ParamsDict.Add("TestInstance", new ParamInfo() { Val = currentRunInfo.UnitTestInstance });

                currentTestInfo.TestRunsList.Add(currentRunInfo);
            }

            #region Get Unique DataSet Id

            // When the DataSet has no id attribute, currentDsId keeps the previous id, and the
            // caller's dictionary step then works with that earlier id.
            string currentDataSetIdString = reader.GetAttribute("id");

            if (!string.IsNullOrEmpty(currentDataSetIdString))
            {
                currentDsId = currentDataSetIdString.Trim();
            }

            #endregion Get Unique DataSet Id
        }

        /// <summary>
        /// Reads the Test's first Name descendant and returns it trimmed when it is in the
        /// requested list. When the list contains ALL_TEST, DM_TIME_ANALYSIS or
        /// DM_TEST_COLL_TIME_ANALYSIS, any name is returned. Otherwise the result is an empty
        /// string. ReadToDescendant leaves the reader past that Name, so the caller's loop
        /// continues from there.
        /// </summary>
        private string GetMatchingTestName(List<string> testNames, XmlReader reader)
        {
            string currentTestName = string.Empty; ;

            if (reader.ReadToDescendant("Name"))
            {
                string assumedTestName = reader.ReadString();

                if (!string.IsNullOrEmpty(assumedTestName))
                {
                    assumedTestName = assumedTestName.Trim();
                    if (testNames.Contains(assumedTestName) || testNames.Contains("ALL_TEST")
                        || testNames.Contains("DM_TIME_ANALYSIS")
                        || testNames.Contains("DM_TEST_COLL_TIME_ANALYSIS"))
                    { currentTestName = assumedTestName; }

                    else { currentTestName = string.Empty; }
                }

                else { currentTestName = string.Empty; }
            }

            return currentTestName;
        }

        /// <summary>
        /// IsStartElement moves to content and checks the element name. A match returns the trimmed
        /// text, and any other element gives an empty string.
        /// </summary>
        private string GetElementValue(XmlReader reader, string elementName)
        {
            string currentElementVal = string.Empty;

            if (reader.IsStartElement(elementName))
            {
                currentElementVal = reader.ReadString();

                if (!string.IsNullOrEmpty(currentElementVal))
                {
                    currentElementVal = currentElementVal.Trim();
                }
            }

            return currentElementVal;
        }

        #endregion XML Parsing

        #endregion Private Methods
    }
}
