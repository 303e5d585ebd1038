/*
 * Converts test result documents held as source objects into QTMFormatUnitData and back, and
 * builds source documents from rows of a parametric DataTable. The forward path loads a file with
 * GetQSPRSource, picks the first TestColl that has a UUT, adds tests, parameters and loop
 * conditions through AddQSPRTestsToQtmData, then adds unit configuration; ExportToQtmXmlAndCsv
 * writes the result as XML and CSV. The reverse paths turn unit data or grouped table rows into
 * source objects and serialize them with XmlSerializer. Settings kept in fields, such as
 * LoopConditions, TreeID and the named log lists, shape the forward conversion, and some fields
 * are overwritten during calls and carry into later ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RALNOZA.QTMXmlSchema;
using System.Data;

namespace RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary
{
    /// <summary>
    /// Dispose does nothing, so a using block around an instance releases no resources. Settings
    /// made through properties and public fields persist across calls on one instance, so a single
    /// configured instance can convert many files; values overwritten during a call, such as treeID
    /// by the override and workstation by suite generation, also carry into later calls on the same
    /// instance.
    /// </summary>
    public class QsprConvertor : IDisposable
    {
        #region Fields
        /// <summary>
        /// Pseudo parameter name that carries exception descriptions: ProcessParameters lists it
        /// for any data set with an Exceptions element, a parameter selection list can include it
        /// to request exceptions, and AddQSPRTestExceptions writes each description under it.
        /// </summary>
        private static readonly string errorMessageParameterName = "QSPR_ERROR_MESSAGE";
        /// <summary>
        /// Result text that GetTestResult substitutes when a test has no PassFail element, so such
        /// tests are reported as passed.
        /// </summary>
        private string defaultResult = "PASS";
        /// <summary>
        /// Comma separated loop condition names; CreateConfigurationLoopCollection splits, trims
        /// and de-duplicates it on each use. Left empty, no names are selected, which makes
        /// GetLoopConditionsFromCurrentQSPRDataSet keep every input of a data set as a loop
        /// condition.
        /// </summary>
        private string loopConditions = string.Empty;
        /// <summary>
        /// Counter behind GenerateNewDataSetId; ResetNewDataSetId sets it back to zero at the start
        /// of each unit data to source conversion, so ids restart at 1 in every generated document.
        /// </summary>
        private int dataSetId = 0;
        private string testerID = string.Empty;
        /// <summary>
        /// Replaced by testTreeIDOverride inside CreateQtmDataConfiguration whenever the override
        /// is non-empty; the replacement stays in this field for all later calls.
        /// </summary>
        private string treeID = string.Empty;
        /// <summary>
        /// Used as the workstation in configurations built outside named log mode;
        /// WriteConfigurationInformation overwrites it from each session row it reads, so a suite
        /// generation changes what later exports on this instance report.
        /// </summary>
        private string workstation = string.Empty;
        private string siteTreeID = string.Empty;
        private string mcn = string.Empty;
        /// <summary>
        /// Cast directly to QTMFormatUnitData.ExtendedDataType in CreateQtmDataConfiguration, so
        /// its number is taken as that enum value without any range check.
        /// </summary>
        private int extendedData = 0;
        private string treeType = string.Empty;
        private string registeredMachine = string.Empty;
        /// <summary>
        /// Starts as the name of the computer running the conversion and is passed into every
        /// standard configuration unless a caller replaces it.
        /// </summary>
        private string machineName = Environment.MachineName;
        private string siteKey = string.Empty;
        private string database = string.Empty;
        private string server = string.Empty;
        /// <summary>
        /// When true, GetQsprTestName appends the data set collection name with a double
        /// underscore, e.g. test Gain in collection Ch1 becomes Gain__Ch1; the longer name then
        /// drives test selection, named log matching and the QTM test names.
        /// </summary>
        private bool appendDataSetCollectionName = false;
        private string runTitle = string.Empty;
        /// <summary>
        /// Exception names already added as configuration entries during the current
        /// GenerateQtmXmlUnitData run; it is cleared at the start of that run and checked by
        /// AddQSPRTestExceptions so each name is added once while every description is still added
        /// as a parameter.
        /// </summary>
        private List<string> addedQSPRExceptions = new List<string>();
        /// <summary>
        /// Output paths of the last export; ClearOutputFilePaths empties both at the start of each
        /// export or generation, so they stay empty when writing is cancelled, skipped for an empty
        /// folder, or fails before that file was written.
        /// </summary>
        private string currentQsprToQtmXmlFilePath = string.Empty;
        private string currentQsprToCsvFilePath = string.Empty;

        // Special flag that is used by customers who want all VISTAClient optional 
        // parameters to show up as parameterized rows in the output QTMXml/CSV. The
        // default value is true, and customers can override this through the QSPRSuite GIU
        // Their rule files contain an override which allows for exclusions from the output. 
        public bool includeParametricData = true;

        // Special flag for those customers who pass their test name where the VISTAClient log
        // is named in the MCN.  This does not mean that we want to parse the known MCNs that
        // are generated with the NamedMCN function.  They will not have to perform any special
        // operations to handle this matching.  It is the externally maintained RuleSets that are named
        // with log name, not generated names functions. 
        public bool useNamedLogProcessing = false;

        // Allows a caller to specify a value to override the test tree ID
        public string testTreeIDOverride = null;

        // Log names whose values are added as configuration entries (run title) or configuration tags
        public List<string> runtitleLogNames = new List<string>();
        /// <summary>
        /// A name present in both lists is written as a configuration tag, because
        /// CreateQtmDataConfiguration checks configLogNames first; both lists are compared with the
        /// names built by GetQsprTestName, so they include the collection suffix when
        /// AppendDataSetCollectionName is set.
        /// </summary>
        public List<string> configLogNames = new List<string>();

        #endregion Fields

        #region Change Events
        /// <summary>
        /// Raised before output is written. ExportToQtmXmlAndCsv passes the generated unit data and
        /// skips both files when a handler sets CancelConversion; GenerateSuiteData passes fresh
        /// arguments with no data for each file and stops the whole suite on cancellation.
        /// </summary>
        public event EventHandler<QsprFileToConvertEventArgs> GeneratingQsprOutput;
        /// <summary>
        /// Raised after the write step of ExportToQtmXmlAndCsv when not cancelled, even if neither
        /// folder was given, and after every document serialized by WriteQSPRSourceToXml, so a
        /// suite generation raises it once per file.
        /// </summary>
        public event EventHandler QsprOutputGenerated;
        #endregion

        #region Properties

        public bool AppendDataSetCollectionName
        {
            get { return appendDataSetCollectionName; }
            set { appendDataSetCollectionName = value; }
        }
        public string LoopConditions
        {
            get { return loopConditions; }
            set { loopConditions = value; }
        }
        public string TesterID
        {
            get { return testerID; }
            set { testerID = value; }
        }
        public string TreeID
        {
            get { return treeID; }
            set { treeID = value; }
        }
        public string Workstation
        {
            get { return workstation; }
            set { workstation = value; }
        }
        public string MCN
        {
            get { return mcn; }
            set { mcn = value; }
        }
        public int ExtendedData
        {
            get { return extendedData; }
            set { extendedData = value; }
        }
        public string TreeType
        {
            get { return treeType; }
            set { treeType = value; }
        }
        public string RegisteredMachine
        {
            get { return registeredMachine; }
            set { registeredMachine = value; }
        }
        public string MachineName
        {
            get { return machineName; }
            set { machineName = value; }
        }
        public string SiteKey
        {
            get { return siteKey; }
            set { siteKey = value; }
        }
        public string Database
        {
            get { return database; }
            set { database = value; }
        }
        public string Server
        {
            get { return server; }
            set { server = value; }
        }
        public string SiteTreeID
        {
            get { return siteTreeID; }
            set { siteTreeID = value; }
        }
        public string RunTitle
        {
            get { return runTitle; }
            set { runTitle = value; }
        }
        /// <summary>
        /// Read-only; set only by ExportToQtmXmlAndCsv after its XML write returns, as the XML
        /// folder combined with the serial number and time stamp name.
        /// </summary>
        public string CurrentQsprToQtmXmlFilePath
        {
            get { return currentQsprToQtmXmlFilePath; }
        }
        /// <summary>
        /// Combines the CSV folder with the file name of the source path, e.g. folder out and
        /// source logs/unit1.xml give out/unit1.xml; set only after WriteCSV returns.
        /// </summary>
        public string CurrentQsprToCsvFilePath
        {
            get { return currentQsprToCsvFilePath; }
        }
        #endregion

        #region Methods
        #region Convert Qspr to Qtm Xml
        /// <summary>
        /// The path overloads load the file with GetQSPRSource while evaluating arguments, before
        /// the error handling of the main overload, so a missing or unreadable file raises an
        /// exception to the caller instead of returning an error code.
        /// </summary>
        public int ExportToQtmXmlAndCsv(string qsprFilePath, string qtmXmlFolderPath, string csvFolderPath, out string errormessage)
        {
            return ExportToQtmXmlAndCsv(GetQSPRSource(qsprFilePath), qsprFilePath, qtmXmlFolderPath, csvFolderPath, out errormessage);
        }
        public int ExportToQtmXmlAndCsv(string qsprFilePath, string qtmXmlFolderPath, string csvFolderPath, bool onlySessionData, out string errormessage)
        {
            return ExportToQtmXmlAndCsv(GetQSPRSource(qsprFilePath), qsprFilePath, qtmXmlFolderPath, csvFolderPath, onlySessionData, out errormessage);
        }

        /// <summary>
        /// Converts test data as well as session data by passing false for onlySessionData.
        /// </summary>
        public int ExportToQtmXmlAndCsv(source qsprFileSource, string qsprFilePath, string qtmXmlFolderPath, string csvFolderPath, out string errormessage)
        {
            return ExportToQtmXmlAndCsv(qsprFileSource, qsprFilePath, qtmXmlFolderPath, csvFolderPath, false, out errormessage);
        }
        /// <summary>
        /// Returns 0 on success or when a handler cancels, the ErrorCode of a
        /// QsprConversionException thrown while generating data, or -8019 for any other failure,
        /// with the message placed in errormessage. Each output file is written only when its
        /// folder path is non-empty.
        /// </summary>
        public int ExportToQtmXmlAndCsv(source qsprFileSource, string qsprFilePath, string qtmXmlFolderPath, string csvFolderPath, bool onlySessionData, out string errormessage)
        {
            errormessage = string.Empty;
            string x, y;
            QTMFormatUnitData unitData = null;
            // Clearing first means a failed or cancelled run leaves no stale path from the
            // previous call in the Current path properties.
            ClearOutputFilePaths();
            try
            {
                try
                {
                    // Only QsprConversionException is caught here so its specific code reaches the
                    // caller; any other exception from generation falls through to the outer
                    // handler and becomes -8019.
                    unitData = GenerateQtmXmlUnitData(qsprFileSource,
                        selectedTestNamesCollection: null,
                        selectedParameterNamesCollection: null,
                        onlySessionData: onlySessionData,
                        aliasFilePath: string.Empty);
                }
                catch (QsprConversionException ce)
                {
                    errormessage = ce.Message;
                    return ce.ErrorCode;
                }
                // Handlers receive the unit data through QtmData and may change it before it is
                // written, or set CancelConversion to skip writing entirely.
                QsprFileToConvertEventArgs qsprFileConvArgs = new QsprFileToConvertEventArgs();
                qsprFileConvArgs.CancelConversion = false;
                qsprFileConvArgs.QtmData = unitData;
                if (GeneratingQsprOutput != null)
                    GeneratingQsprOutput(this, qsprFileConvArgs);

                if (!qsprFileConvArgs.CancelConversion)
                {
                    if (!string.IsNullOrEmpty(qtmXmlFolderPath))
                    {
                        // StartTime was stored by CreateQtmDataConfiguration with
                        // DateTime.ToString in the current culture and is parsed back here with
                        // DateTime.Parse, also under the current culture.
                        DateTime date = DateTime.Parse(unitData.Config.StartTime);
                        // The % prefix makes each single letter a custom format without leading
                        // zeros: %M month, %d day, %y two-digit year, %H 24-hour, %m minute, %s
                        // second; month 3, day 7, year 24, 14:05:09 gives 3_7_24__14_5_9.
                        x = date.ToString("%M") + "" + 
                            "_" + date.ToString("%d") + "" + 
                            "_" + date.ToString("%y") + "" + 
                            "__" + date.ToString("%H") + "" + 
                            "_" + date.ToString("%m") + "" + 
                            "_" + date.ToString("%s");     
                        // The name is the unit serial number, a hyphen and the stamp, e.g.
                        // SN1-3_7_24__14_5_9.xml; two runs of one unit starting in the same second
                        // produce the same name.
                        y = unitData.Config.UUT_SN + "-" + x + ".xml";                    
                        
                        // Session-only data is written with WriteXml; full data goes through
                        // WriteXmlWithDataIdentifier with its flag set to true.
                        if (onlySessionData)
                            unitData.WriteXml(qtmXmlFolderPath, y);
                        else
                            unitData.WriteXmlWithDataIdentifier(qtmXmlFolderPath, y, true);
                        this.currentQsprToQtmXmlFilePath = System.IO.Path.Combine(qtmXmlFolderPath, y);
                    }
                    if (!string.IsNullOrEmpty(csvFolderPath))
                    {
                        // The CSV name argument is the source file name without its directory, and
                        // the same name is used to build the recorded CSV path.
                        unitData.WriteCSV(System.IO.Path.GetFileName(qsprFilePath), csvFolderPath, string.Empty, string.Empty);
                        this.currentQsprToCsvFilePath = System.IO.Path.Combine(csvFolderPath, System.IO.Path.GetFileName(qsprFilePath));
                    }
                    if (QsprOutputGenerated != null)
                        QsprOutputGenerated(this, EventArgs.Empty);
                }
                // Also reached when CancelConversion was set, so a return of 0 does not by itself
                // mean a file was written.
                return 0;
            }
            catch (Exception ex)
            {
                errormessage = "Error generating output - " + ex.Message;
                // Catches failures from event handlers, from parsing the start time and from
                // writing either file, after any earlier file has already been written.
                return -8019;
            }
        }


        #endregion Convert Qspr to Qtm Xml

        #region Generate QtmXml unit data

        /// <summary>
        /// Convert a QSPRXML to QTMXML
        /// </summary>
        /// <param name="qsprFilePath">path to qsprxml</param>
        /// <param name="selectedTestNamesCollection">names of tests to match</param>
        /// <param name="selectedParameterNamesCollection">names of parameters to match</param>
        /// <param name="aliasFilePath"></param>
        /// <returns>QTMFormat</returns>
        public QTMFormatUnitData GenerateQtmXmlUnitData(string qsprFilePath, List<string> selectedTestNamesCollection, List<string> selectedParameterNamesCollection, string aliasFilePath)
        {
            // Loads the file first, then runs the full conversion with test data included; load
            // failures propagate as exceptions.
            return GenerateQtmXmlUnitData(GetQSPRSource(qsprFilePath),
                                          selectedTestNamesCollection, 
                                          selectedParameterNamesCollection,
                                          false,
                                          aliasFilePath);
        }

        public QTMFormatUnitData GenerateQtmXmlUnitData(string qsprFilePath, List<string> selectedTestNamesCollection, List<string> selectedParameterNamesCollection, bool onlySessionData, string aliasFilePath)
        {
            return GenerateQtmXmlUnitData(GetQSPRSource(qsprFilePath),
                                          selectedTestNamesCollection, 
                                          selectedParameterNamesCollection,
                                          onlySessionData,
                                          aliasFilePath);
        }

        /// <summary>
        /// Take a collection of test and parameter names and a fileSourceObject and 
        /// output a QTMFormatUnitData.
        /// </summary>
        /// <param name="qsprDataSource">source object</param>
        /// <param name="selectedTestNamesCollection">names of tests to match</param>
        /// <param name="selectedParameterNamesCollection">names of parameters to match</param>
        /// <param name="aliasFilePath"></param>
        /// <returns>QTMFormat</returns>
        public QTMFormatUnitData GenerateQtmXmlUnitData(source qsprDataSource, List<string> selectedTestNamesCollection, List<string> selectedParameterNamesCollection, string aliasFilePath)
        {
            // Call the main GenerateQtmXmlUnitData
            QTMFormatUnitData qtmData = GenerateQtmXmlUnitData(qsprDataSource,
                                                               selectedTestNamesCollection,
                                                               selectedParameterNamesCollection,
                                                               false,
                                                               aliasFilePath);

            // Returns unit data that includes test data, because onlySessionData is passed as
            // false.
            return qtmData;
        }

        /// <summary>
        /// Builds a descriptive file name from serial, tester name, date as ddMMMyyyy, stop time,
        /// the Temp and Band input values, the percentage of passing tests and the unit result. It
        /// walks tests and data sets like AddQSPRTestsToQtmData, but only to count results and find
        /// the first Band and Temp inputs of data sets that have parameters.
        /// </summary>
        public string GetFormattedXmlName(string qsprFilePath)
        {
            source qsprDataSource = GetQSPRSource(qsprFilePath);
            QsprSchemaLibrary.TestColl qsprTestsCollection = GetValidQSPRTestCollection(qsprDataSource);
            QTMFormatUnitData qtmData = new QTMFormatUnitData();
            // The unit data built here is discarded; the call still copies any tree ID override
            // into treeID and throws when date, time, image or UUT data is missing or invalid.
            CreateQtmDataConfiguration(qsprTestsCollection, qtmData);

            // Used as read, so an empty UUT ID gives a name starting with the double underscore,
            // unlike GetSerialNumber which substitutes NA.
            string serialNumber = qsprTestsCollection.UUT.ID;
            string testerName = qsprTestsCollection.Tester.Name;

            double pass = 0;
            double fail = 0;
            string tcs = "";
            string band = "";
            string result = qsprTestsCollection.PassFail.DI.V;
            {

                DateTime dt = new DateTime(qsprTestsCollection.Date.YYYY, qsprTestsCollection.Date.MM, qsprTestsCollection.Date.DD);
                // MMM yields the abbreviated month name of the current culture, so day 7 of the
                // third month gives 07, that abbreviation and the four-digit year.
                string dtStr = dt.ToString("ddMMMyyyy");

                // Stop time parts are joined without padding, e.g. 9, 5 and 3 give 9h5m3s.
                string time = qsprTestsCollection.Time.Stop.HH + "h" + qsprTestsCollection.Time.Stop.MM + "m" + qsprTestsCollection.Time.Stop.SS + "s";


                // get pass/fail and band
                band = "";
                tcs = "";
                result = qsprTestsCollection.PassFail.DI.V;

                // get pass/fail values
                pass = 0;
                fail = 0;
                Dictionary<string, Dictionary<string, string>> dataSetLoopCondition = new Dictionary<string, Dictionary<string, string>>();
                List<string> userSelectedLoopCollection = CreateConfigurationLoopCollection();
                // A test counts as a pass only when the V of its first PassFail entry is exactly
                // PASS; any other text counts as a fail, and a test whose PassFail cannot be read
                // or cast is not counted at all.
                foreach (Tests test in qsprTestsCollection.Test)
                {
                    try
                    {
                        DIValue diVal = (DIValue)((Input)test.PassFail).DI[0];
                        if (diVal.V.Equals("PASS"))
                            pass++;
                        else
                            fail++;
                    }
                    catch { }

                    // get band
                    try
                    {
                        foreach (DataSetColl dataColl in test.DataSetCollection)
                        {
                            try
                            {
                                foreach (DataSets currDataSet in dataColl.DataSet)
                                {
                                    try
                                    {
                                        string qtmTestName = GetQsprTestName(test, dataColl);
                                        Dictionary<string, string> currentTestLoopConditions = new Dictionary<string, string>();
                                        // ProcessParameters lists the data set's non-loop outputs
                                        // and the exception pseudo parameter; only data sets with
                                        // at least one of these are searched for Band and Temp.
                                        List<string> selectedDataSetParameters = ProcessParameters(currentDataSet: currDataSet,
                                                                                                   userSelectedLoopConditions: userSelectedLoopCollection,
                                                                                                   currentTestLoopConditions: currentTestLoopConditions);
                                        if (selectedDataSetParameters != null && selectedDataSetParameters.Count > 0)
                                        {

                                            GetLoopConditionsFromCurrentQSPRDataSet(userSelectedLoopNamesCollection: userSelectedLoopCollection,
                                                                                    test: test,
                                                                                    currDataSet: currDataSet,
                                                                                    currentTestLoopConditions: currentTestLoopConditions);
                                            GetLoopConditionsFromReferencedQSPRDataSets(userSelectedLoopNamesCollection: userSelectedLoopCollection,
                                                                                        dataSetLoopConditionsMapping: dataSetLoopCondition,
                                                                                        test: test,
                                                                                        currDataSet: currDataSet,
                                                                                        currentTestLoopConditions: currentTestLoopConditions);
                                            if (!dataSetLoopCondition.ContainsKey(currDataSet.id))
                                                dataSetLoopCondition.Add(currDataSet.id, currentTestLoopConditions);
                                            // Once both Band and Temp are known, the else branch
                                            // skips the rest of the current collection; later
                                            // collections and tests are still entered but find
                                            // nothing to change.
                                            if (band == "" || tcs == "")
                                            {
                                                Input theInput = currDataSet.Inputs;
                                                if (theInput != null)
                                                {
                                                    for (int k = 0; k < theInput.DI.Count; k++)
                                                    {
                                                        if (band != "" && tcs != "")
                                                            break;
                                                        DIValue dinl = (DIValue)theInput.DI[k];
                                                        string name = dinl.N.Trim();
                                                        string val = dinl.V.Trim();

                                                        // Names and values are trimmed and compared
                                                        // case-sensitively; a later Band or Temp in the same
                                                        // inputs replaces an earlier one until both have
                                                        // been found.
                                                        if (name.Equals("Band"))
                                                            band = val;
                                                        if (name.Equals("Temp"))
                                                            tcs = val;
                                                    }
                                                }
                                            }
                                            else
                                                break;

                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }

                try
                {
                    string percentPass = "";
                    // The int cast truncates: 3 passes and 1 fail give 75, 2 of 3 give 66; with no
                    // counted tests the text is 0pcPass.
                    if ((pass + fail) != 0)
                        percentPass = (int)(pass / (pass + fail) * 100) + "pcPass";
                    else
                        percentPass = 0 + "pcPass";

                    // Serial SN1, tester T1, Temp 25, Band 3, 75 percent and result PASS give
                    // SN1__T1__ followed by the date and time, then
                    // _Temp25_Band3_75pcPass_PASS.xml; a missing Temp or Band leaves its field
                    // empty.
                    string filename = serialNumber + "__" + testerName + "__" + dtStr + "_" + time + "_Temp" + tcs +
                        "_Band" + band + "_" + percentPass + "_" + result;

                    return filename + ".xml";
                }
                catch
                {
                    // Null comes back only when building the name text fails; earlier failures
                    // such as an invalid date or a missing UUT propagate to the caller.
                    return null;
                }
            }
        }
        /// <summary>
        /// Shorter variant of GetFormattedXmlName: one fixed word in the tester name is replaced by
        /// SS, the date and stop time are left out, and the test duration appears after the Band
        /// value and a Temp value suffixed with C.
        /// </summary>
        public string GetShortFormattedXmlName(string qsprFilePath)
        {
            source qsprDataSource = GetQSPRSource(qsprFilePath);
            QsprSchemaLibrary.TestColl qsprTestsCollection = GetValidQSPRTestCollection(qsprDataSource);
            QTMFormatUnitData qtmData = new QTMFormatUnitData();
            CreateQtmDataConfiguration(qsprTestsCollection, qtmData);

            string serialNumber = qsprTestsCollection.UUT.ID;
            string testerName = qsprTestsCollection.Tester.Name.Replace("Superstation", "SS");

            double pass = 0;
            double fail = 0;
            string tcs = "";
            string band = "";
            string result = qsprTestsCollection.PassFail.DI.V;
            {

                DateTime dt = new DateTime(qsprTestsCollection.Date.YYYY, qsprTestsCollection.Date.MM, qsprTestsCollection.Date.DD);

                // Duration parts are joined unpadded, e.g. 1, 2 and 30 give 1h2m30s.
                string duration = qsprTestsCollection.Time.Duration.HH + "h" + qsprTestsCollection.Time.Duration.MM + "m" + qsprTestsCollection.Time.Duration.SS + "s";

                // get pass/fail and band
                band = "";
                tcs = "";
                result = qsprTestsCollection.PassFail.DI.V;

                // get pass/fail values
                pass = 0;
                fail = 0;
                Dictionary<string, Dictionary<string, string>> dataSetLoopCondition = new Dictionary<string, Dictionary<string, string>>();
                List<string> userSelectedLoopCollection = CreateConfigurationLoopCollection();
                // Pass and fail counting and the Band and Temp search follow the same rules as
                // GetFormattedXmlName.
                foreach (Tests test in qsprTestsCollection.Test)
                {
                    try
                    {
                        DIValue diVal = (DIValue)((Input)test.PassFail).DI[0];
                        if (diVal.V.Equals("PASS"))
                            pass++;
                        else
                            fail++;
                    }
                    catch { }

                    // get band
                    try
                    {
                        foreach (DataSetColl dataColl in test.DataSetCollection)
                        {
                            try
                            {
                                foreach (DataSets currDataSet in dataColl.DataSet)
                                {
                                    try
                                    {
                                        string qtmTestName = GetQsprTestName(test, dataColl);
                                        Dictionary<string, string> currentTestLoopConditions = new Dictionary<string, string>();
                                        List<string> selectedDataSetParameters = ProcessParameters(currentDataSet: currDataSet,
                                                                                                   userSelectedLoopConditions: userSelectedLoopCollection,
                                                                                                   currentTestLoopConditions: currentTestLoopConditions);
                                        if (selectedDataSetParameters != null && selectedDataSetParameters.Count > 0)
                                        {

                                            GetLoopConditionsFromCurrentQSPRDataSet(userSelectedLoopNamesCollection: userSelectedLoopCollection,
                                                                                    test: test,
                                                                                    currDataSet: currDataSet,
                                                                                    currentTestLoopConditions: currentTestLoopConditions);
                                            GetLoopConditionsFromReferencedQSPRDataSets(userSelectedLoopNamesCollection: userSelectedLoopCollection,
                                                                                        dataSetLoopConditionsMapping: dataSetLoopCondition,
                                                                                        test: test,
                                                                                        currDataSet: currDataSet,
                                                                                        currentTestLoopConditions: currentTestLoopConditions);
                                            if (!dataSetLoopCondition.ContainsKey(currDataSet.id))
                                                dataSetLoopCondition.Add(currDataSet.id, currentTestLoopConditions);
                                            if (band == "" || tcs == "")
                                            {
                                                Input theInput = currDataSet.Inputs;
                                                if (theInput != null)
                                                {
                                                    for (int k = 0; k < theInput.DI.Count; k++)
                                                    {
                                                        if (band != "" && tcs != "")
                                                            break;
                                                        DIValue dinl = (DIValue)theInput.DI[k];
                                                        string name = dinl.N.Trim();
                                                        string val = dinl.V.Trim();

                                                        if (name.Equals("Band"))
                                                            band = val;
                                                        if (name.Equals("Temp"))
                                                            tcs = val;
                                                    }
                                                }
                                            }
                                            else
                                                break;

                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }

                try
                {
                    string percentPass = "";
                    if ((pass + fail) != 0)
                        percentPass = (int)(pass / (pass + fail) * 100) + "pcPass";
                    else
                        percentPass = 0 + "pcPass";

                    // Serial SN1, tester T1, Band 3, Temp 25, duration 1h2m30s, 75 percent and
                    // PASS give SN1__T1_Band3_25C_1h2m30s_75pcPass_PASS.xml; missing Band or Temp
                    // leaves _Band_ or _C_ in the name.
                    string filename = serialNumber + "__" + testerName + "_Band" + band + "_" + tcs + "C_" + duration + "_" + percentPass
                        + "_" + result;

                    return filename + ".xml";
                }
                catch
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        /// Take a collection of test and parameter names and a fileSourceObject and 
        /// output a QTMFormatUnitData.
        /// </summary>
        /// <param name="qsprDataSource">source object</param>
        /// <param name="selectedTestNamesCollection">names of tests to match</param>
        /// <param name="selectedParameterNamesCollection">names of parameters to match</param>
        /// <param name="aliasFilePath"></param>
        /// <returns>QTMFormat</returns>
        public QTMFormatUnitData GenerateQtmXmlUnitData(source qsprDataSource, 
                                                        List<string> selectedTestNamesCollection, 
                                                        List<string> selectedParameterNamesCollection, 
                                                        bool onlySessionData,
                                                        string aliasFilePath)
        {
            // Clearing here lets callers that generate data without exporting see empty output
            // paths until an export writes files again.
            ClearOutputFilePaths();
            // clear the collected exceptions
            this.addedQSPRExceptions.Clear();
            // create MelvaTo object
            QTMFormatUnitData qtmData = new QTMFormatUnitData();

            // The first TestColl with a UUT is used and any other collection in the document is
            // ignored.
            TestColl qsprTestsCollection = GetValidQSPRTestCollection(qsprDataSource);
            // A path that does not exist, including an empty path, gives a null table, and a null
            // or empty table turns aliasing off.
            DataTable aliasTbl = GetAliasData(aliasFilePath);

            // Session-only conversions skip tests but still build the configuration, so the
            // returned unit data carries unit level values in both cases.
            if (!onlySessionData)
            {           
                // Test data
                AddQSPRTestsToQtmData(qsprTestsCollection,
                                      qtmData,
                                      selectedTestNamesCollection,
                                      selectedParameterNamesCollection, 
                                      aliasTbl);
            }

            // Config data
            CreateQtmDataConfiguration(qsprTestsCollection, qtmData);
            return qtmData;
        }

        /// <summary>
        /// Add tests from qsprTestCollection into QTMFormatUnitData.
        /// </summary>
        /// <param name="qsprTestCollection">QSPRXML test collection</param>
        /// <param name="qtmData">QTMFormatUnitData object</param>
        /// <param name="selectedTestNamesCollection">List of test names, null = all</param>
        /// <param name="selectedParametersCollection">List of param names, null = all</param>
        /// <param name="aliasTbl">alias table - if null or empty no aliasing required.</param>
        private void AddQSPRTestsToQtmData(TestColl qsprTestCollection,
                                           QTMFormatUnitData qtmData,
                                           List<string> selectedTestNamesCollection,
                                           List<string> selectedParametersCollection,
                                           DataTable aliasTbl)
        {

            // Build collection of loop conditions to be processed
            List<string> userSelectedLoopCollection = CreateConfigurationLoopCollection();

            // define list of userSelectedLoopCondition data
            Dictionary<string, Dictionary<string, string>> dataSetLoopCondition =
                                                             new Dictionary<string, Dictionary<string, string>>();

            // Check for priority over loop processing - if parameters are not null we can skip loop
            // process and directly output parameters.
            bool isParamSelected = selectedParametersCollection != null && selectedParametersCollection.Count > 0;

            // Loop through each test
            foreach (Tests qsprTest in qsprTestCollection.Test)
            {   
                // Each QSPR test is processed in its own try, and any failure is rethrown as
                // QsprConversionException code -4561 naming the test; this also rewraps the -4567
                // exception from GetLoopConditionsFromCurrentQSPRDataSet, so callers see -4561.
                try
                {
                    // Holds the last QTM test added for this QSPR test; only that test receives
                    // the start and stop times below.
                    Test addedQtmTest = null;

                    // calculate the execution time from the start and stop times available at the test level
                    TimeSpan execTime = TimeSpan.MinValue;
                    // Execution time stays TimeSpan.MinValue when the test has no Time element or
                    // any duration part is negative; HH, MM, SS and MS go in as hours, minutes,
                    // seconds and milliseconds, so 0, 1, 30 and 250 give 1 minute 30.25 seconds.
                    if (qsprTest.Time != null && qsprTest.Time.Duration.HH >= 0 && qsprTest.Time.Duration.MM >= 0 && qsprTest.Time.Duration.MS >= 0 && qsprTest.Time.Duration.SS >= 0)
                    {
                        execTime = new TimeSpan(0, qsprTest.Time.Duration.HH, qsprTest.Time.Duration.MM, qsprTest.Time.Duration.SS, qsprTest.Time.Duration.MS);
                    }

                    ///  If this test does not have any DataSetCollections, then Test will not have any
                    ///  parameters. It can have exceptions so check for them.
                    if (qsprTest.DataSetCollection.Count == 0)
                    {
                        /// A Test without any DataColl will not have any parameters also. This is a condition where
                        /// a Test just has name in QSPR file. 

                        if (IsInList(selectedTestNamesCollection, qsprTest.ExtendedName)
                            && !isParamSelected)
                        {
                            // Add test name as no parameters to process so add the test name
                            addedQtmTest = qtmData.AddTest(qsprTest.ExtendedName, GetTestResult(qsprTest), "0", execTime, "");
                        }
                    }
                    else
                    {
                        // For each dataset collection if any - there will be a group of datasets
                        foreach (DataSetColl qsprDatasetCollection in qsprTest.DataSetCollection)
                        {
                            // for all datasets in the current dataset collection
                            foreach (DataSets qsprDataSet in qsprDatasetCollection.DataSet)
                            {

                                // Register the test name
                                string qtmTestName = GetQsprTestName(qsprTest, qsprDatasetCollection);

                                // create a Dictionary for the LoopConditions on the current DataSet of the current Test
                                Dictionary<string, string> currentTestLoopConditions = new Dictionary<string, string>();

                                // Get a collection of outputParameters to include in QTM
                                List<string> currentDataSetParameters = ProcessParameters(currentDataSet: qsprDataSet,
                                                                                          userSelectedLoopConditions: userSelectedLoopCollection,
                                                                                          currentTestLoopConditions: currentTestLoopConditions);
                                // With parametric data turned off, every data set takes the
                                // name-only branch below, so tests are still listed when selected
                                // but carry no parameters, aliasing or exceptions.
                                if (includeParametricData == false)
                                    currentDataSetParameters = null;
                                

                                // check if the ParameterCollection is available
                                if (currentDataSetParameters != null && currentDataSetParameters.Count > 0)
                                {
                                    Dictionary<string, string> aliasInformation = null;
                                    // Aliasing is consulted only when the table has rows; each
                                    // parameter of this data set then maps to a test name of its
                                    // own.
                                    if (aliasTbl != null && aliasTbl.Rows.Count > 0)
                                    {
                                        aliasInformation = GetAliasInformation(currentTest: qsprTest,
                                                                               currentDataSetParameters: currentDataSetParameters,
                                                                               qtmTestName: qtmTestName,
                                                                               aliasTable: aliasTbl);
                                    }

                                    // Selection needs the test name in the test list and at least
                                    // one of this data set's parameters in the parameter list,
                                    // with a null list accepting everything; the exception pseudo
                                    // parameter counts as a parameter here.
                                    bool isSelected = IsInList(selectedTestNamesCollection, qtmTestName) && IsInList(selectedParametersCollection, currentDataSetParameters);

                                    // If the TestName and ParameterList are not selected - we don't want the loop conditions
                                    if (isSelected)
                                    {
                                        // Reset for each data set, so every selected data set with
                                        // outputs starts a new QTM test even when its name equals
                                        // the previous data set's.
                                        string previousTestName = string.Empty;


                                        // Conditions come first from this data set's inputs, then
                                        // from data sets it references; a reference only resolves
                                        // when the referenced data set was registered earlier in
                                        // document order.
                                        GetLoopConditionsFromCurrentQSPRDataSet(userSelectedLoopNamesCollection: userSelectedLoopCollection,
                                                                                test: qsprTest,
                                                                                currDataSet: qsprDataSet,
                                                                                currentTestLoopConditions: currentTestLoopConditions);
                                        GetLoopConditionsFromReferencedQSPRDataSets(userSelectedLoopNamesCollection: userSelectedLoopCollection,
                                                                                    dataSetLoopConditionsMapping: dataSetLoopCondition,
                                                                                    test: qsprTest,
                                                                                    currDataSet: qsprDataSet,
                                                                                    currentTestLoopConditions: currentTestLoopConditions);


                                        // register the DataSet if not already registered
                                        if (dataSetLoopCondition.ContainsKey(qsprDataSet.id) == false)
                                            dataSetLoopCondition.Add(qsprDataSet.id, currentTestLoopConditions);


                                        ///
                                        /// From here we will add the test and the parameters into the new object
                                        ///

                                        // for each parameter name OR val in outputs
                                        if (qsprDataSet.Outputs != null)
                                        {
                                            // Outputs named as selected loop conditions were
                                            // already turned into loop keys by ProcessParameters
                                            // and are skipped here; the remaining outputs pass
                                            // through the parameter filter, where a null list
                                            // accepts all.
                                            foreach (Results qsprParameter in qsprDataSet.Outputs.Result)
                                            {
                                                // get the testData from the QsprParameter
                                                DIValue qsprParamData = qsprParameter.DI;

                                                // check that we are not processing a parameter we already processed
                                                // OR the parameter is in the list of parameters to process
                                                // (the selectedParameters is a filter on currentDataSetParameters
                                                if (!userSelectedLoopCollection.Contains(qsprParamData.N.Trim()) &&
                                                    IsInList(selectedParametersCollection, qsprParamData.N))
                                                {
                                                    // Check to see if we need to aliase at Parameter level
                                                    if (aliasInformation == null)
                                                    {

                                                        // Add test to the collection only if its a new test
                                                        if (previousTestName != qtmTestName)
                                                        {
                                                            // add the qsprClientTest information to the qtmTest
                                                            // the qsprTest results will refer to the overall result of the test being executed
                                                            addedQtmTest = qtmData.AddTest(qtmTestName, GetTestResult(qsprTest), "0", execTime, string.Empty);

                                                            // add any common loop conditions
                                                            AddLoopConditionsList(qtmData, currentTestLoopConditions);

                                                            // update test name
                                                            previousTestName = qtmTestName;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Parameters go to the test named by the alias map,
                                                        // and a new QTM test starts whenever the alias
                                                        // differs from the previous one, so outputs A, B, C
                                                        // aliased X, X, Y give test X with A and B, then
                                                        // test Y with C; alternating aliases create repeated
                                                        // tests of one name.
                                                        string newQtmTestName = aliasInformation[qsprParamData.N];
                                                        if (newQtmTestName != previousTestName)
                                                        {
                                                            previousTestName = newQtmTestName;

                                                            // add the qsprClientTest information to the qtmTest
                                                            // the qsprTest results will refer to the overall result of the test being executed
                                                            addedQtmTest = qtmData.AddTest(newQtmTestName, GetTestResult(qsprTest), "0", execTime, string.Empty);

                                                            // add any common loop conditions
                                                            AddLoopConditionsList(qtmData, currentTestLoopConditions);
                                                        }
                                                    }
                                                    //add the parameter
                                                    AddQsprParameter(qtmData, qsprParameter, qsprParamData);
                                                }
                                            }
                                        }// End of process parameter

                                        // process the test exceptions, if any
                                        if (IsInList(selectedParametersCollection, errorMessageParameterName))
                                        {
                                            // Add test to the collection only if its a new test
                                            if (string.IsNullOrEmpty(previousTestName))
                                            {
                                                // add the qsprClientTest information to the qtmTest
                                                // the qsprTest results will refer to the overall result of the test being executed
                                                addedQtmTest = qtmData.AddTest(qtmTestName, GetTestResult(qsprTest), "0", execTime, string.Empty);

                                                // add any common loop conditions
                                                AddLoopConditionsList(qtmData, currentTestLoopConditions);


                                                // update test name
                                                previousTestName = qtmTestName;
                                            }

                                            // Runs when the pseudo parameter is selected or no
                                            // parameter list was given; a data set without an
                                            // Exceptions element adds nothing, and descriptions
                                            // attach to whichever QTM test was added last.
                                            AddQSPRTestExceptions(qtmData, qsprDataSet);
                                        }
                                    }
                                }
                                else // no params - only name
                                {
                                    // ignore alias conditions

                                    // get any loop from this dataset
                                    // this will always be the last dataset processed, but won't 
                                    // register a dataset that has no parameters at this time.
                                    GetLoopConditionsFromCurrentQSPRDataSet(userSelectedLoopCollection, qsprTest, qsprDataSet, currentTestLoopConditions);
                                    // Name-only data sets are registered as well, so later data
                                    // sets that reference them inherit the loop conditions taken
                                    // from their inputs.
                                    if (dataSetLoopCondition.ContainsKey(qsprDataSet.id) == false)
                                        dataSetLoopCondition.Add(qsprDataSet.id, currentTestLoopConditions);

                                    // check if the test/param is selected, but ignore processing
                                    // until at a parameter list - only possible to have
                                    // parameters from a datacollection.
                                    if (IsInList(selectedTestNamesCollection, qtmTestName) && !isParamSelected)
                                    {
                                        // Added only when no parameter list is in force, since
                                        // such a data set has no parameter that could match; every
                                        // qualifying data set adds its own test entry.
                                        addedQtmTest = qtmData.AddTest(qtmTestName, GetTestResult(qsprTest), "0", execTime, "");
                                    }
                                }
                            }    //end of for each dataset in a collection
                        }    // end of for each dataset collection
                    }
                    // When no QTM test was added for this QSPR test, addedQtmTest is null and the
                    // empty catch leaves times unset, as it does when Time or its parts are
                    // missing; times are unpadded, e.g. 9:5:3.
                    try
                    {
                        // Copy the start and stop times for each test onto the test record
                        addedQtmTest.TestStartTime = qsprTest.Time.Start.HH.ToString() + ":" + qsprTest.Time.Start.MM.ToString() + ":" + qsprTest.Time.Start.SS.ToString();
                        addedQtmTest.TestStopTime = qsprTest.Time.Stop.HH.ToString() + ":" + qsprTest.Time.Stop.MM.ToString() + ":" + qsprTest.Time.Stop.SS.ToString();
                    }
                    catch
                    {
                    }
                }
                catch (Exception e)
                {
                    throw new QsprConversionException(" Test " + qsprTest.Name + "failed to load: " + e.Message, -4561);
                }
            }
            // clear out the datastructure
            dataSetLoopCondition = null;
        }

        /// <summary>
        /// Returns whether the data set listed any exceptions. Each exception name becomes a
        /// configuration entry once per generation run, and each description is added to the
        /// current test as a text parameter under the pseudo name, so two exceptions sharing a name
        /// give one configuration entry and two parameters.
        /// </summary>
        private bool AddQSPRTestExceptions(QTMFormatUnitData qtmData, DataSets currDataSet)
        {
            bool anyException = false;
            // we have exceptions to process - so add them - they are added to the currently active test
            if (currDataSet.Exceptions != null && currDataSet.Exceptions.Exception != null)
            {
                foreach (QSPRTestException exception in currDataSet.Exceptions.Exception)
                {
                    anyException = true;
                    // add the parameter specifying the exception
                    if (!addedQSPRExceptions.Contains(exception.Name))
                    {
                        qtmData.AddConfig(exception.Name, exception.Name);
                        addedQSPRExceptions.Add(exception.Name);
                    }
                    qtmData.AddParamToCurrentTest(errorMessageParameterName, string.Empty, exception.Description);
                }
            }
            return anyException;
        }

        /// <summary>
        /// Values that parse as double under the current culture become numeric parameters with
        /// units and the Limits Max and Min passed through; anything else becomes a text parameter
        /// with no units and 1 as the final argument.
        /// </summary>
        private static void AddQsprParameter(QTMFormatUnitData qtmData, Results results, DIValue data)
        {
            // Variation from csv - need to convert
            double tempForTest = 0;

            // If value is not a double - set it up as a numeric result.
            if (Double.TryParse(data.V, out tempForTest) == false)
            {
                qtmData.AddParamToCurrentTest(data.N, "", data.V, "1");
            }
            else // otherwise it is a numerical processable value
            {
                string units = "";
                if (data.U != null)
                    units = data.U; // can't idenfity what format U is in

                qtmData.AddParamToCurrentTest(paramName: data.N,
                                              unitOfMeasure: units,
                                              paramValue: tempForTest,
                                              upperLimit: results.Limits.Max,
                                              lowerLimit: results.Limits.Min);
            }            
        }

        /// <summary>
        /// Adds every collected condition to whichever test QTMFormatUnitData treats as current, so
        /// it is called right after AddTest in this class.
        /// </summary>
        private void AddLoopConditionsList(QTMFormatUnitData qtmData, Dictionary<string, string> currentTestLoopConditions)
        {
            foreach (KeyValuePair<string, string> kvp in currentTestLoopConditions)
            {
                qtmData.AddLoopConditionsToCurrentTest(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Reads only the first PassFail entry and uses a case-sensitive Contains, so PASSED counts
        /// as passed while pass counts as failed; a missing PassFail element uses defaultResult.
        /// </summary>
        private QTMFormatUnitData.Result GetTestResult(Tests test)
        {
            DIValue passFail = new DIValue();
            if (test.PassFail != null)
                passFail = (DIValue)test.PassFail.DI[0];
            else
                passFail.V = this.defaultResult;
            if (!passFail.V.Contains("PASS"))
                return QTMFormatUnitData.Result.Failed;
            else
                return QTMFormatUnitData.Result.Passed;
        }

        /// <summary>
        /// Maps each parameter of the current data set to the test name given by the alias table,
        /// or to the current test name if no single alias row matches.
        /// </summary>
        private Dictionary<string, string> GetAliasInformation(Tests currentTest, List<string> currentDataSetParameters, string qtmTestName, DataTable aliasTable)
        {
            // The filter needs testID, resID and name columns and matches the raw test name, not
            // qtmTestName with any collection suffix; a repeated parameter keeps its first
            // mapping.
            Dictionary<string, string> aliasInformation = new Dictionary<string, string>();
            foreach (string parameterName in currentDataSetParameters)
            {
                DataRow[] aliasRows = aliasTable.Select(string.Format("testID = '{0}' AND resID = '{1}'",
                                                                      EscapeFilterValue(currentTest.Name),
                                                                      EscapeFilterValue(parameterName)));
                string aliasName = qtmTestName;
                if (aliasRows.Length == 1)
                    aliasName = aliasRows[0]["name"].ToString();
                if (!aliasInformation.ContainsKey(parameterName))
                    aliasInformation.Add(parameterName, aliasName);
            }
            return aliasInformation;
        }

        /// <summary>
        /// Doubles single quotes for DataTable filter syntax, so a'b becomes a''b and stays inside
        /// the quoted literal of the Select expression.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Collects the output parameter names of a data set. Outputs named as user selected
        /// loop conditions are registered as loop conditions instead.
        /// </summary>
        private List<string> ProcessParameters(DataSets currentDataSet, List<string> userSelectedLoopConditions, Dictionary<string, string> currentTestLoopConditions)
        {
            // The pseudo parameter is listed whenever an Exceptions element exists, even an empty
            // one, and that alone makes the data set count as having parameters.
            List<string> parameterNames = new List<string>();
            if (currentDataSet.Exceptions != null)
                parameterNames.Add(errorMessageParameterName);

            Output outputs = currentDataSet.Outputs;
            if (outputs != null)
            {
                foreach (Results result in outputs.Result)
                {
                    DIValue data = result.DI;
                    // The loop list check uses the trimmed name; such outputs become loop keys
                    // with an empty value, and every other output name is listed once even when it
                    // appears several times.
                    if (userSelectedLoopConditions.Contains(data.N.Trim()))
                    {
                        if (!currentTestLoopConditions.ContainsKey(data.N.Trim()))
                            currentTestLoopConditions.Add(data.N, string.Empty);
                    }
                    else if (!parameterNames.Contains(data.N))
                    {
                        parameterNames.Add(data.N);
                    }
                }
            }
            return parameterNames;
        }

        /// <summary>
        /// Copies conditions from each referenced data set already in the mapping without
        /// overwriting keys the current data set holds, e.g. own Temp=25 plus referenced Temp=30,
        /// Band=3 gives Temp=25, Band=3. Registered entries already contain what their own
        /// references supplied, so chains resolve transitively; unknown ids are ignored.
        /// </summary>
        private void GetLoopConditionsFromReferencedQSPRDataSets(List<string> userSelectedLoopNamesCollection,
                                                                 Dictionary<string, Dictionary<string, string>> dataSetLoopConditionsMapping,
                                                                 Tests test,
                                                                 DataSets currDataSet,
                                                                 Dictionary<string, string> currentTestLoopConditions)
        {
            if (currDataSet.DSRef != null && currDataSet.DSRef.Count > 0)
            {
                foreach (DSRefInfo refInfo in currDataSet.DSRef)
                {
                    if (dataSetLoopConditionsMapping.ContainsKey(refInfo.id))
                    {
                        Dictionary<string, string> referencedLoopConditions = dataSetLoopConditionsMapping[refInfo.id];
                        foreach (KeyValuePair<string, string> kvp in referencedLoopConditions)
                        {
                            if (!currentTestLoopConditions.ContainsKey(kvp.Key))
                                currentTestLoopConditions.Add(kvp.Key, kvp.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps inputs whose trimmed name is selected, or every input when no loop names are
        /// configured; keys are trimmed, values kept as read, and the first value for a key wins.
        /// Any failure, such as an input without a name, becomes QsprConversionException -4567.
        /// </summary>
        private static void GetLoopConditionsFromCurrentQSPRDataSet(List<string> userSelectedLoopNamesCollection,
                                                                    Tests test,
                                                                    DataSets currDataSet,
                                                                    Dictionary<string, string> currentTestLoopConditions)
        {
            Input inputs = currDataSet.Inputs;
            if (inputs != null)
            {
                foreach (DIValue input in inputs.DI)
                {
                    try
                    {
                        if (userSelectedLoopNamesCollection.Contains(input.N.Trim()) || userSelectedLoopNamesCollection.Count == 0)
                        {
                            if (!currentTestLoopConditions.ContainsKey(input.N.Trim()))
                                currentTestLoopConditions.Add(input.N.Trim(), input.V);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new QsprConversionException(" Test " + test.Name + "failed loop conditions: " + ex.Message, -4567);
                    }
                }
            }
        }

        /// <summary>
        /// Both parts are trimmed, and an empty collection name leaves the plain test name.
        /// </summary>
        private string GetQsprTestName(Tests test, DataSetColl dataColl)
        {
            string testName = test.Name.Trim();
            if (AppendDataSetCollectionName && !string.IsNullOrEmpty(dataColl.Name))
                testName = testName + "__" + dataColl.Name.Trim();
            return testName;
        }

        /// <summary>
        /// Fills the unit configuration: serial from GetSerialNumber, start and stop from date,
        /// start time and duration, a result from the unit status, and the tree file name without
        /// its directory. It then adds named log values when enabled, a fixed QSPR entry and the
        /// RunTitle pairs.
        /// </summary>
        private void CreateQtmDataConfiguration(TestColl qsprTestsCollection, QTMFormatUnitData qtmData)
        {
            string serialNumber = GetSerialNumber(qsprTestsCollection);
            DateTime startTime, stopTime;
            GetUnitStartAndStopDateTime(qsprTestsCollection, out startTime, out stopTime);

            QTMFormatUnitData.Result unitResult = QTMFormatUnitData.Result.Unknown;
            // Compared in lower case, so FAIL and Pass are recognized; any other status, or a
            // missing DI, leaves the result Unknown.
            if (qsprTestsCollection.PassFail.DI != null)
            {
                if (qsprTestsCollection.PassFail.DI.V.ToLower() == "fail")
                    unitResult = QTMFormatUnitData.Result.Failed;
                else if (qsprTestsCollection.PassFail.DI.V.ToLower() == "pass")
                    unitResult = QTMFormatUnitData.Result.Passed;
            }

            // Image is read without a null check; FileInfo.Name keeps only the last path part,
            // e.g. trees/main.tre gives main.tre.
            string treeFileName = qsprTestsCollection.Image.Filename;
            if (!string.IsNullOrEmpty(treeFileName))
            {
                FileInfo treeFile = new FileInfo(treeFileName);
                treeFileName = treeFile.Name;
            }

            // The override is written into treeID itself, so it persists for later conversions on
            // this instance even if the override is cleared afterwards.
            if (!string.IsNullOrEmpty(testTreeIDOverride))
                treeID = testTreeIDOverride;

            // In named log mode tester fields come from the document, Tester.Type without the
            // SUITE suffix and Tester.Name, with extended data Yes and tree type DVT; otherwise
            // TesterID, Workstation, ExtendedData and TreeType set on this instance are used.
            if (useNamedLogProcessing)
            {
                // Start and stop are stored as culture-dependent strings, which
                // ExportToQtmXmlAndCsv later parses back for its file name.
                qtmData.AddStandardConfig(serialNumber, unitResult, startTime.ToString(), stopTime.ToString(),
                                          qsprTestsCollection.Tester.Type.Replace(" SUITE", ""), TreeID, qsprTestsCollection.Tester.Name, MCN,
                                          string.Empty, QTMFormatUnitData.ExtendedDataType.Yes, string.Empty, treeFileName, "DVT",
                                          MachineName, RegisteredMachine, string.Empty, string.Empty, string.Empty,
                                          SiteKey, Database, Server, SiteTreeID);
            }
            else
            {
                qtmData.AddStandardConfig(serialNumber, unitResult, startTime.ToString(), stopTime.ToString(),
                                          TesterID, TreeID, Workstation, MCN,
                                          string.Empty, (QTMFormatUnitData.ExtendedDataType)ExtendedData, string.Empty, treeFileName, TreeType,
                                          MachineName, RegisteredMachine, string.Empty, string.Empty, string.Empty,
                                          SiteKey, Database, Server, SiteTreeID);
            }

            // Named logs: the value of a log named in the run title or config lists is added to the configuration
            if (useNamedLogProcessing)
            {
                // Each data set whose log name is listed contributes one value: the first input
                // with that trimmed name, otherwise the first output with it. Failures inside one
                // data set, such as a missing Outputs element after no input matched, skip only
                // that data set.
                foreach (Tests test in qsprTestsCollection.Test)
                {
                    try
                    {
                        foreach (DataSetColl dataColl in test.DataSetCollection)
                        {
                            try
                            {
                                foreach (DataSets currDataSet in dataColl.DataSet)
                                {
                                    try
                                    {
                                        string logName = GetQsprTestName(test, dataColl);
                                        bool isRunTitleLog = runtitleLogNames != null && runtitleLogNames.Contains(logName);
                                        bool isConfigLog = configLogNames != null && configLogNames.Contains(logName);
                                        if (!isRunTitleLog && !isConfigLog)
                                            continue;

                                        string logValue = null;
                                        if (currDataSet.Inputs != null && currDataSet.Inputs.DI != null)
                                        {
                                            foreach (DIValue input in currDataSet.Inputs.DI)
                                            {
                                                try
                                                {
                                                    string name = input.N.Trim();
                                                    string val = input.V.Trim();
                                                    // The log name is the test name from
                                                    // GetQsprTestName, so an input only matches when it
                                                    // is named exactly like its own test after trimming.
                                                    if (name.CompareTo(logName) == 0)
                                                    {
                                                        logValue = val;
                                                        break;
                                                    }
                                                }
                                                catch { }
                                            }
                                        }
                                        if (logValue == null)
                                        {
                                            foreach (object output in currDataSet.Outputs.Result)
                                            {
                                                try
                                                {
                                                    Results result = (Results)output;
                                                    string name = result.DI.N.Trim();
                                                    string val = result.DI.V.Trim();
                                                    if (name.CompareTo(logName) == 0)
                                                    {
                                                        logValue = val;
                                                        break;
                                                    }
                                                }
                                                catch { }
                                            }
                                        }
                                        if (logValue != null)
                                        {
                                            // A log in both lists becomes a configuration tag; one
                                            // only in the run title list becomes a configuration
                                            // entry. A log found in several data sets is added
                                            // once for each data set that yields a value.
                                            if (isConfigLog)
                                                qtmData.AddConfigTag(logName, logValue);
                                            else if (isRunTitleLog)
                                                qtmData.AddConfig(logName, logValue);
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }

            try
            {
                // RunTitle holds comma separated key=value pairs, e.g. Lot=A1, Op=7 adds
                // configurations Lot=A1 and Op=7; an item without = fails on the missing value and
                // is skipped, and a=b=c keeps only b.
                qtmData.AddConfig("QSPR", "QSPR");
                if (!string.IsNullOrEmpty(RunTitle))
                {
                    string[] runTitleItems = RunTitle.Split(new char[] { ',' });
                    foreach (string runTitleItem in runTitleItems)
                    {
                        try
                        {
                            string[] keyValue = runTitleItem.Split(new char[] { '=' });
                            qtmData.AddConfig(keyValue[0].Trim(), keyValue[1].Trim());
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Load the contents of the alias file into a Data Table object.
        /// 
        /// If the object exists.
        /// </summary>
        /// <param name="aliasFilePath">path to csv alias file</param>
        /// <returns>DataTable containing Alias information</returns>
        private DataTable GetAliasData(string aliasFilePath)
        {
            // Returns null for a missing or empty path instead of letting CsvToDataTable throw.
            if (System.IO.File.Exists(aliasFilePath) == false)
                return null;
            return CsvToDataTable(aliasFilePath);
        }

        /// <summary>
        /// Converts a .csv file into a DataTable
        /// </summary>
        /// <param name="csvFilePath">path of .csv file</param>
        /// <returns>table representing .csv data</returns>
        public static DataTable CsvToDataTable(string csvFilePath)
        {
            // The first line becomes column names and each later line a row, split on every comma,
            // so a quoted field containing a comma is split as well. Read failures are wrapped in
            // ApplicationException naming the file, and the reader is closed in finally; an empty
            // file gives a table with no columns.
            if (System.IO.File.Exists(csvFilePath) == false)
                throw new ApplicationException("csv file does not exist");

            DataTable tbl = new DataTable();

            System.IO.StreamReader sr = null;
            string[] arrStr = new string[1] { "," };

            try
            {
                sr = new System.IO.StreamReader(csvFilePath);
                bool firstRow = true;
                while (!sr.EndOfStream)
                {
                    if (firstRow)
                    {
                        ExtractHeaderInformation(tbl, sr, arrStr);
                        firstRow = false;
                    }
                    else
                    {
                        ExtractDataInformation(tbl, sr, arrStr);
                    }
                }
                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error extracting data from csv file:" + csvFilePath, ex);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        private static void ExtractDataInformation(DataTable tbl, System.IO.StreamReader sr, string[] csvSplitString)
        {
            // Fields beyond the column count are dropped and missing trailing fields stay DBNull,
            // e.g. with three columns a,b fills two and a,b,c,d ignores d.
            string lineContents = sr.ReadLine();

            string[] lineItems = lineContents.Split(csvSplitString, StringSplitOptions.None);


            DataRow newRow = tbl.NewRow();

            // ignore any data that has addition commas in it - gradually extends because of string quotes 
            int colCount = tbl.Columns.Count;
            if (lineItems.Length < tbl.Columns.Count)
                colCount = lineItems.Length;
            for (int ctr = 0; ctr < colCount; ctr++)
            {
                newRow[ctr] = RemoveCsvFormatting(lineItems[ctr]);
            }
            tbl.Rows.Add(newRow);
        }

        private static void ExtractHeaderInformation(DataTable tbl, System.IO.StreamReader sr, string[] csvSplitString)
        {
            // Columns are plain string columns, and a header name seen twice creates only one
            // column.
            string lineContents = sr.ReadLine();

            string[] lineItems = lineContents.Split(csvSplitString, StringSplitOptions.None);

            foreach (string header in lineItems)
            {
                string newCol = RemoveCsvFormatting(header);
                if (!tbl.Columns.Contains(newCol))
                {
                    DataColumn dc = new DataColumn(newCol);
                    tbl.Columns.Add(dc);
                }
            }
        }

        /// <summary>
        /// Removes additional csv formatting on the string and returns valid string
        /// </summary>
        /// <param name="csvFormattedString">Csv formatted string</param>
        /// <returns>unformatted string</returns>
        private static string RemoveCsvFormatting(string csvFormattedString)
        {
            // Strips one pair of surrounding quotes, then turns doubled quotes into single ones:
            // the field "x""y" with its outer quotes becomes x"y, while a lone quote character is
            // left as it is.
            if (csvFormattedString.Length >= 2 && csvFormattedString.StartsWith("\"") && csvFormattedString.EndsWith("\"")) // removes the csv formatting with quotes
            {
                csvFormattedString = csvFormattedString.Remove(0, 1);
                csvFormattedString = csvFormattedString.Remove(csvFormattedString.Length - 1, 1);
            }
            csvFormattedString = csvFormattedString.Replace("\"\"", "\"");
            return csvFormattedString;
        }

        /// <summary>
        /// Get an enumerable collection of releated datasets based on a starting dataset
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="refTests"></param>
        /// <returns></returns>
        public IEnumerable<DataSets> GetReleatedDataSets(DataSets dataSet, Dictionary<string, DataSets> refTests)
        {
            // Check to see if this dataset as any releated datasets, if it does return them, otherwise move
            // on.
            if (dataSet.DSRef != null && dataSet.DSRef.Count > 0)
            {
                // Lazily yields each referenced data set found in refTests, then that data set's
                // own references, depth first: a set referencing B, where B references A, yields B
                // then A. Ids missing from refTests are skipped together with their ancestors.
                foreach (DSRefInfo info in dataSet.DSRef)
                {
                    // checks to see if ref exists, if it does process further
                    if (refTests.ContainsKey(info.id))
                    {
                        DataSets previousDataSet = refTests[info.id];
                        // return the releated parent data set to be further processed for its parent
                        yield return previousDataSet;

                        // Collect all related parents from this parent ref
                        foreach (DataSets parentData in GetReleatedDataSets(previousDataSet, refTests))
                        {
                            yield return parentData;
                        }
                    }
                }
            }
        }
        #endregion  Generate QtmXml unit data

        #region Generate Qspr Xml
        /// <summary>
        /// Convert QTMXml unit data to a Qspr source object, and 
        /// write it to the specified file.
        /// </summary>
        /// <param name="unitData"></param>
        /// <param name="qsprXmlFilePath">path to qspr file</param>
        public void GenerateQSPRXmlData(QTMFormatUnitData unitData, string qsprXmlFilePath, string styleSheetPath)
        {
            // Builds the source object from unit data and writes it, which also raises
            // QsprOutputGenerated.
            source qsprSource = GetQSPRSource(unitData);

            WriteQSPRSourceToXml(qsprSource, qsprXmlFilePath, styleSheetPath);
        }

        /// <summary>
        /// Convert qtmFormatXml to QSPR source
        /// </summary>
        /// <param name="qsprXmlFilePath">QSPR output file</param>
        /// <param name="qtmXmlFilePath">QTMXml source file.</param>
        public void ConvertQtmXmlToQsprXml(string qtmXmlFilePath, string qsprXmlFilePath)
        {
            // A missing input file is reported as FileNotFoundException before any loading; the
            // output is written without a stylesheet instruction.
            if (System.IO.File.Exists(qtmXmlFilePath) == false)
                throw new System.IO.FileNotFoundException("Unable to find file", qtmXmlFilePath);

            ROOT root = ROOT.LoadFromFile(qtmXmlFilePath);
            QTMFormatUnitData unitData = root.ConvertToQtmFormatUnitData();
            GenerateQSPRXmlData(unitData, qsprXmlFilePath, string.Empty);
        }

        private void WriteQSPRSourceToXml(source qsprSource, string qsprXmlFilePath, string styleSheetPath)
        {
            // FileMode.Create overwrites an existing file. The empty prefix and namespace entry
            // stops the serializer from emitting its default xmlns attributes, and with the
            // declaration omitted a given stylesheet instruction is the first node in the file.
            using (FileStream fileStream = new FileStream(qsprXmlFilePath, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(qsprSource.GetType());

                XmlWriterSettings settings = new XmlWriterSettings();
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add("", "");//Removes the auto-creation of name space

                settings.OmitXmlDeclaration = true;
                settings.NewLineChars = string.Empty;

                using (XmlWriter writer = XmlWriter.Create(fileStream, settings))
                {
                    if (!string.IsNullOrEmpty(styleSheetPath))
                    {
                        // adds the information for the style sheet.
                        writer.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href ='" + styleSheetPath + "'");
                    }
                    serializer.Serialize(writer, qsprSource);
                }
                // Raised inside the file stream's using block, after the XmlWriter has been
                // disposed but before the stream itself is closed.
                if (QsprOutputGenerated != null)
                    QsprOutputGenerated(this, EventArgs.Empty);
            }
        }

        #endregion  Generate configuration and test info

        #region Suite XML 
        /// <summary>
        /// Generates suite data into the specified folder based on contents of the given
        /// parametric data datatable.
        /// </summary>
        /// <param name="parametricDataTbl">data to generate the qspr form</param>
        /// <param name="folderPath">suite destination folder</param>
        public List<string> GenerateSuiteData(DataTable parametricDataTbl, string folderPath, string styleSheetPath)
        {
            // Creates the folder when needed, then writes one file per session produced lazily by
            // GenerateSuiteObject; a cancelling handler stops before the current file is written,
            // and files already written stay on disk and are listed in the result.
            List<string> generatedFiles = new List<string>();

            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            foreach (source currentQspr in GenerateSuiteObject(parametricDataTbl))
            {
                // To determine if we will cancel future conversions
                if (GeneratingQsprOutput != null)
                {
                    QsprFileToConvertEventArgs csVArgs = new QsprFileToConvertEventArgs();
                    GeneratingQsprOutput(this, csVArgs);
                    if (csVArgs.CancelConversion)
                        break;
                }
                string filePath = GetFilePath(folderPath, currentQspr);
                WriteQSPRSourceToXml(currentQspr, filePath, styleSheetPath);
                generatedFiles.Add(filePath);
            }
            return generatedFiles;
        }

        /// <summary>
        /// The name is the serial number, one underscore and the same unpadded stamp as
        /// ExportToQtmXmlAndCsv, e.g. SN1_3_7_24__14_5_9.xml; start time is read back from the
        /// built source, and sessions of one unit starting in the same second overwrite each other.
        /// </summary>
        private string GetFilePath(string folderPath, source qsprObj)
        {
            TestColl qsprTestCollection = GetValidQSPRTestCollection(qsprObj);

            string serialNumber = GetSerialNumber(qsprTestCollection);
            DateTime startTime, stopTime;
            GetUnitStartAndStopDateTime(qsprTestCollection, out startTime, out stopTime);

            string x = startTime.ToString("%M") + "" + 
                        "_" + startTime.ToString("%d") + "" + 
                        "_" + startTime.ToString("%y") + "" + 
                        "__" + startTime.ToString("%H") + "" + 
                        "_" + startTime.ToString("%m") + "" + 
                        "_" + startTime.ToString("%s");   

            return Path.Combine(folderPath, serialNumber + "_" + x + ".xml");
        }

        /// <summary>
        /// Sorts rows by SessionDataRID then NodeDataRID and groups them: each session becomes one
        /// source object configured from its first row, and each node within it becomes a test
        /// built from that node's rows. An object is yielded only after its last node is written,
        /// when the next session starts or rows run out; a null or empty table yields nothing.
        /// </summary>
        private IEnumerable<source> GenerateSuiteObject(DataTable parametricDataTbl)
        {
            if (parametricDataTbl != null && parametricDataTbl.Rows.Count > 0)
            {
                source currentQspr = null;
                string currentSessionDataRID = string.Empty;
                string currentNodeDataRID = string.Empty;

                List<DataRow> paramDataRows = new List<DataRow>();

                string sortString = null;
                List<string> sortCollection = new List<string>();
                sortCollection.Add("SessionDataRID");
                sortCollection.Add("NodeDataRID");
                sortString = string.Join(", ", sortCollection.ToArray());
                // A null filter makes Select return every row, ordered by the two id columns.
                foreach (DataRow currentRow in parametricDataTbl.Select(null, sortString))
                {
                    if (currentSessionDataRID != currentRow["SessionDataRID"].ToString())
                    {
                        currentSessionDataRID = currentRow["SessionDataRID"].ToString();
                        if (currentQspr != null)
                        {    
                            WriteTestInformation(currentQspr, paramDataRows);
                            yield return currentQspr;

                            // Clear out for next round
                            paramDataRows.Clear();
                            // Resetting makes the next row open a fresh node group even when its
                            // NodeDataRID equals the last one of the previous session.
                            currentNodeDataRID = string.Empty;
                        }
                        currentQspr = new source();
                        WriteConfigurationInformation(currentQspr, currentRow);
                        WriteConfigurationTest(currentQspr, currentRow);

                    }
                    // SessionDataRID same, so Test in same file
                    if (currentNodeDataRID != currentRow["NodeDataRID"].ToString())
                    {
                        // No flush for the first node of a session, since no rows have been
                        // collected for it yet.
                        if (!string.IsNullOrEmpty(currentNodeDataRID))
                            WriteTestInformation(currentQspr, paramDataRows);
                        
                        currentNodeDataRID = currentRow["NodeDataRID"].ToString();
                        paramDataRows.Clear();
                    }
                    paramDataRows.Add(currentRow);
                }

                // Process last File
                WriteTestInformation(currentQspr, paramDataRows);
                yield return currentQspr;
            }
        }

        /// <summary>
        /// Collects VisitNum, LastVisit, MCN, TesterID, TreeID and WorkStation when non-empty, plus
        /// RunTitle pairs parsed by SplitLoopConditions, where a named column wins over a RunTitle
        /// key of the same name. Each listed column must exist in the table or the indexer throws.
        /// </summary>
        private void WriteConfigurationTest(source qsprObj, DataRow sessionDataRow)
        {
            if (sessionDataRow != null)
            {
                Dictionary<string, string> configurationTestCollection = new Dictionary<string, string>();                

                if (!Convert.IsDBNull(sessionDataRow["VisitNum"]) && !string.IsNullOrEmpty(sessionDataRow["VisitNum"].ToString()))
                {
                    configurationTestCollection.Add("VisitNum", sessionDataRow["VisitNum"].ToString());
                }
                if (!Convert.IsDBNull(sessionDataRow["LastVisit"]) && !string.IsNullOrEmpty(sessionDataRow["LastVisit"].ToString()))
                {
                    configurationTestCollection.Add("LastVisit", sessionDataRow["LastVisit"].ToString());
                }
                if (!Convert.IsDBNull(sessionDataRow["MCN"]) && !string.IsNullOrEmpty(sessionDataRow["MCN"].ToString()))
                {
                    configurationTestCollection.Add("MCN", sessionDataRow["MCN"].ToString());
                }
                if (!Convert.IsDBNull(sessionDataRow["TesterID"]) && !string.IsNullOrEmpty(sessionDataRow["TesterID"].ToString()))
                {
                    configurationTestCollection.Add("TesterID", sessionDataRow["TesterID"].ToString());
                }
                if (!Convert.IsDBNull(sessionDataRow["TreeID"]) && !string.IsNullOrEmpty(sessionDataRow["TreeID"].ToString()))
                {
                    configurationTestCollection.Add("TreeID", sessionDataRow["TreeID"].ToString());
                }
                if (!Convert.IsDBNull(sessionDataRow["WorkStation"]) && !string.IsNullOrEmpty(sessionDataRow["WorkStation"].ToString()))
                {
                    configurationTestCollection.Add("WorkStation", sessionDataRow["WorkStation"].ToString());
                }
                if (!Convert.IsDBNull(sessionDataRow["RunTitle"]) && !string.IsNullOrEmpty(sessionDataRow["RunTitle"].ToString()))
                {
                    Dictionary<string, string> runtitledata = SplitLoopConditions(sessionDataRow["RunTitle"].ToString());
                    foreach (KeyValuePair<string, string> item in runtitledata)
                    {
                        if (!configurationTestCollection.ContainsKey(item.Key))
                            configurationTestCollection.Add(item.Key, item.Value);
                    }
                }

                qsprObj.AddConfigurationTest(configurationTestCollection);
            }
        }
        /// <summary>
        /// Start and stop texts that fail to parse become DateTime.MinValue. RunTitle keys starting
        /// with DLL_ become library entries with the prefix removed, so DLL_Core__1.2 maps Core to
        /// 1.2, and a key equal to $SWBuildID ignoring case supplies the build id. TreeFileName is
        /// optional; the other columns used are required.
        /// </summary>
        private void WriteConfigurationInformation(source qsprObj, DataRow sessionDataRow)
        {
            if (sessionDataRow != null)
            {                
                // The workstation field is overwritten here and reused by later exports on this
                // instance.
                if (!Convert.IsDBNull(sessionDataRow["WorkStation"]))
                    workstation = sessionDataRow["WorkStation"].ToString();

                DateTime startDateTime,stopDateTime;
                DateTime.TryParse(sessionDataRow["StartTime"].ToString(), out startDateTime);
                DateTime.TryParse(sessionDataRow["StopTime"].ToString(), out stopDateTime);
                Dictionary<string, string> dllInfo = new Dictionary<string, string>();
                string swBuildID = null;
                if (!Convert.IsDBNull(sessionDataRow["RunTitle"]) && !string.IsNullOrEmpty(sessionDataRow["RunTitle"].ToString()))
                {
                    Dictionary<string, string> loopConditions = SplitLoopConditions(sessionDataRow["RunTitle"].ToString());

                    foreach (KeyValuePair<string, string> colVals in loopConditions)
                    {
                        if (colVals.Key.StartsWith("DLL_"))
                        {
                            string dllName = colVals.Key.Replace("DLL_", "");
                            dllInfo[dllName] = colVals.Value; 
                        }
                        else if (colVals.Key.ToLower() == "$SWBuildID".ToLower())
                        {
                            swBuildID = colVals.Value;
                        }
                    }
                }
                string treeFileName = string.Empty;
                if ((sessionDataRow.Table.Columns.Contains("TreeFileName")) 
                    && !Convert.IsDBNull(sessionDataRow["TreeFileName"]) 
                    && !string.IsNullOrEmpty(sessionDataRow["TreeFileName"].ToString()))
                {
                    treeFileName = sessionDataRow["TreeFileName"].ToString();
                }
                qsprObj.AddConfiguration(serialNumber: sessionDataRow["UUT_SN"].ToString(),
                                         testerID: sessionDataRow["TesterID"].ToString(),
                                         dvtFlag : sessionDataRow["DvtFlag"].ToString(),
                                         startDateTime: startDateTime,
                                         stopDateTime: stopDateTime,
                                         globalResult: sessionDataRow["GlobalResult"].ToString(),
                                         treeFileName: treeFileName,
                                         uncFileName : null,
                                         swBuildId: swBuildID,
                                         swDllsDict: dllInfo,
                                         workStation: workstation);                
            }
        }

        /// <summary>
        /// Does nothing unless the source already has a test collection and rows exist. The first
        /// row supplies name and result, plus start, stop and duration when all three timing
        /// columns exist and hold values, with failed parses left at MinValue. Rows without
        /// ArrayParamIndex become parameters; array rows are grouped by index for a second test.
        /// </summary>
        private void WriteTestInformation(source qsprObj, List<DataRow> paramDataRows)
        {
            if (qsprObj != null && qsprObj.TestCollection != null && qsprObj.TestCollection.Count > 0
                && paramDataRows != null && paramDataRows.Count > 0)
            {
                DateTime startTime;
                DateTime stopTime;
                TimeSpan duration ;
                if (paramDataRows[0].Table.Columns.Contains("TestStartTime") 
                    && paramDataRows[0].Table.Columns.Contains("TestStopTime")
                    && paramDataRows[0].Table.Columns.Contains("TestDuration")
                    && !Convert.IsDBNull(paramDataRows[0]["TestStartTime"])
                    && !Convert.IsDBNull(paramDataRows[0]["TestStopTime"])
                    && !Convert.IsDBNull(paramDataRows[0]["TestDuration"]))
                {
                    startTime = DateTime.MinValue;
                    stopTime = DateTime.MinValue;
                    duration = TimeSpan.MinValue;
                    DateTime.TryParse(paramDataRows[0]["TestStartTime"].ToString(), out startTime);
                    DateTime.TryParse(paramDataRows[0]["TestStopTime"].ToString(), out stopTime);
                    TimeSpan.TryParse(paramDataRows[0]["TestDuration"].ToString(), out duration);
                    qsprObj.AddTest(testName: paramDataRows[0]["TestName"].ToString(),
                                    nodeName: paramDataRows[0]["RealName"].ToString(),
                                    extendedName: paramDataRows[0]["TestPath"].ToString(),
                                    testResult: paramDataRows[0]["TestResult"].ToString(),
                                    testStartTime: startTime,
                                    testStopTime: stopTime,
                                    testDuration: duration);
                }
                else
                {
                    qsprObj.AddTest(paramDataRows[0]["TestName"].ToString(),
                                    paramDataRows[0]["TestResult"].ToString());
                }
                // Each distinct non-empty ScnValue of the non-array rows adds one loop condition
                // set, in order of first appearance; with none, the first row's value is used
                // anyway, and an empty value then adds an empty set.
                List<string> scnValues = new List<string>(paramDataRows.Count);

                Dictionary<string, List<int>> arrayLoopConditions = new Dictionary<string, List<int>>();
                // Add Parameters
                for (int i = 0; i < paramDataRows.Count; i++)
                {
                    // The index is compared as text, so 1 and 01 form separate groups.
                    if (!Convert.IsDBNull(paramDataRows[i]["ArrayParamIndex"]))
                    {
                        string aIndextemp = paramDataRows[i]["ArrayParamIndex"].ToString();
                        if (!arrayLoopConditions.ContainsKey(aIndextemp))
                        {
                            List<int> values = new List<int>();
                            values.Add(i);
                            arrayLoopConditions.Add(aIndextemp, values);
                        }
                        else
                        {
                            arrayLoopConditions[aIndextemp].Add(i);
                        }
                    }
                    else
                    {
                        qsprObj.AddParameterToCurrentTest(paramDataRows[i]["ParameterName"].ToString(),
                                                          paramDataRows[i]["NumValue"].ToString(),
                                                          paramDataRows[i]["CharValue"].ToString(),
                                                          paramDataRows[i]["UpperLimit"].ToString(),
                                                          paramDataRows[i]["LowerLimit"].ToString(),
                                                          paramDataRows[i]["UOM"].ToString());

                        if (!scnValues.Contains(paramDataRows[i]["ScnValue"].ToString()))
                        {
                            string tempScnValue = paramDataRows[i]["ScnValue"].ToString();
                            if (!string.IsNullOrEmpty(tempScnValue))
                                scnValues.Add(paramDataRows[i]["ScnValue"].ToString());
                        }
                    }
                }

                if (scnValues.Count == 0)
                {
                    scnValues.Add(paramDataRows[0]["ScnValue"].ToString());
                }

                foreach (string scnValue in scnValues)
                {
                    qsprObj.AddLoopConditionsToCurrentTest(SplitLoopConditions(scnValue));
                }

                // Array Parameters
                if (arrayLoopConditions.Keys.Count > 0)
                {
                    // Array rows go into a second test with the same name and result; index 0
                    // fills that test's first data set and every other index starts a new data set
                    // before its parameters are added.
                    qsprObj.AddTest(paramDataRows[0]["TestName"].ToString(),
                                    paramDataRows[0]["TestResult"].ToString());

                    string currentAIndex = "0";
                    foreach (KeyValuePair<string, List<int>> kvp in arrayLoopConditions)
                    {
                        if (currentAIndex != kvp.Key)
                        {
                            qsprObj.StartNewDataSetInCurrentTest();
                            currentAIndex = kvp.Key;
                        }
                        Dictionary<string, string> aIndexLoopCondition = new Dictionary<string, string>();

                        List<string> aIndexScnValues = new List<string>();
                        foreach (int index in kvp.Value)
                        {
                            // Each row adds the loop key aIndex_ plus its parameter name with the
                            // index as value, e.g. Gain at index 2 gives aIndex_Gain=2; two rows
                            // with the same parameter name in one index group make Dictionary.Add
                            // throw.
                            aIndexLoopCondition.Add("aIndex_" + paramDataRows[index]["ParameterName"].ToString(), kvp.Key);
                            qsprObj.AddParameterToCurrentTest(paramDataRows[index]["ParameterName"].ToString(),
                                                              paramDataRows[index]["ArrayResult"].ToString(),
                                                              paramDataRows[index]["ArrayParamCharResult"].ToString(),
                                                              paramDataRows[index]["ArrayUpperLimit"].ToString(),
                                                              paramDataRows[index]["ArrayLowerLimit"].ToString(),
                                                              paramDataRows[index]["UOM"].ToString());

                            if (!aIndexScnValues.Contains(paramDataRows[index]["ScnValue"].ToString()))
                            {
                                string tempScnValue = paramDataRows[index]["ScnValue"].ToString();
                                if (!string.IsNullOrEmpty(tempScnValue))
                                    aIndexScnValues.Add(paramDataRows[index]["ScnValue"].ToString());
                            }
                        }

                        foreach (string currentScnValue in aIndexScnValues)
                        {
                            // Each distinct ScnValue of the index group is merged with the aIndex
                            // keys into one condition set; a ScnValue key equal to an aIndex key
                            // also makes Add throw.
                            Dictionary<string, string> loopConditions = new Dictionary<string, string>();
                            foreach (KeyValuePair<string, string> item in SplitLoopConditions(currentScnValue))
                            {
                                loopConditions.Add(item.Key, item.Value);
                            }
                            foreach (KeyValuePair<string, string> item in aIndexLoopCondition)
                            {
                                loopConditions.Add(item.Key, item.Value);
                            }
                            qsprObj.AddLoopConditionsToCurrentTest(loopConditions);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts a file with the given test and parameter filters and aliasing into a flat
        /// table, optionally spreads ScnValue into columns, and moves ScnValue to the last
        /// position. Any failure becomes QsprConversionException -6789 whose message holds the full
        /// exception text and stack trace.
        /// </summary>
        public DataTable GenerateQDMFormattedData(string qsprFilePath, bool pivotLoopConditions, List<string> testNames, List<string> parameterNames, string aliasFilePath)
        {
            try
            {
                QTMFormatUnitData qtmData = GenerateQtmXmlUnitData(qsprFilePath, testNames, parameterNames, aliasFilePath);

                // Get a filled in DataTable.  If there were not any parameters resolved for this test
                // file - the function will return null.
                System.Data.DataTable dt = qtmData.ToTable();

                if (pivotLoopConditions)
                    PivotLoopConditions(dt);

                // bubble the scnValue up to the bottom of the rows - since it is the preferred output location
                if (dt.Columns.Contains("ScnValue"))
                    dt.Columns["ScnValue"].SetOrdinal(dt.Columns.Count - 1);
                return dt;
            }
            catch (Exception ex)
            {
                throw new QsprSchemaLibrary.QsprConversionException("Error while converting QSPR file to DataTable: " + ex.ToString() + Environment.NewLine + ex.StackTrace, -6789);
            }
        }
        #endregion Suite XML

        #region Internal Helper Methods
        /// <summary>
        /// Each loop key seen in any row gets one column, and rows lacking that key leave the cell
        /// empty, e.g. rows Temp__25 and Temp__25_ _Band__3 give a Temp column for both and a Band
        /// value only in the second. The table needs a ScnValue column, otherwise the indexer
        /// throws.
        /// </summary>
        private void PivotLoopConditions(DataTable dt)
        {
            /// converts the "dt"s "ScnValue" column into its own columns based on
            /// content

            /// Sample ScnValue : "s_ACaps _ _s_ASw"
            /// NOTE: all ScnValues should contain same number of loop conditions

            /// convert to UserLoopConditions... don't use value for AIndex
            /// NOTE: don't delete ScnValue column... just create new column

            Dictionary<string, string> columns = new Dictionary<string, string>();
            foreach (DataRow row in dt.Rows)
            {
                // DBNull is not null, so such rows pass this check and their empty text yields no
                // keys.
                if (row["ScnValue"] != null)
                {
                    string scnValue = row["ScnValue"].ToString();
    
                    Dictionary<string, string> loopKeyValuePairs = SplitLoopConditions(scnValue);
                    foreach (KeyValuePair<string, string> currColumnPair in loopKeyValuePairs)
                    {
                        if (!columns.ContainsKey(currColumnPair.Key))
                        {
                            /// prepend a "LOOP_" to the name to indicate where this came from if 
                            /// it happens to collide with any column names in the datatable
                            if (!dt.Columns.Contains(currColumnPair.Key))
                            {
                                dt.Columns.Add(currColumnPair.Key);
                                columns.Add(currColumnPair.Key, currColumnPair.Key);
                            }
                            else
                            {
                                string colName = "LOOP_" + currColumnPair.Key;
                                dt.Columns.Add(colName);
                                columns.Add(currColumnPair.Key, colName);
                            }
                        }
                        // The column picked when a key first appears, prefixed or not, is reused
                        // for every later row.
                        row[columns[currColumnPair.Key]] = currColumnPair.Value;
                    }
                }
            }
        }
        
        /// <summary>
        /// A null list means no filter and matches everything, while an empty list matches nothing.
        /// </summary>
        private static bool IsInList(List<string> collection, string stringToSearch)
        {
            if (collection == null)
                return true;
            return collection.Contains(stringToSearch);
        }

        /// <summary>
        /// True when any name of the subset is in the source list; a null source matches all, and
        /// an empty subset matches nothing.
        /// </summary>
        private static bool IsInList(List<string> sourceCollection, List<string> subSetCollection)
        {
            if (sourceCollection == null)
                return true;
            foreach (string str in subSetCollection)
            {
                if (sourceCollection.Contains(str))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Deserializes the whole file as a source object; the stream is closed in finally whether
        /// or not deserialization succeeds, and every failure propagates to the caller.
        /// </summary>
        public source GetQSPRSource(string qsprFilePath)
        {
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(qsprFilePath, FileMode.Open, FileAccess.Read);
                XmlSerializer serializer = new XmlSerializer(typeof(source));
                source qsprSource = serializer.Deserialize(fileStream) as source;
                if (qsprSource == null)
                    throw new QsprConversionException("Error deserializing Qspr file", -1234);
                return qsprSource;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// The single TestColl gets a UUT element from AddQSPRConfigurationFromQTMData, which is
        /// what GetValidQSPRTestCollection looks for when the document is read back.
        /// </summary>
        public source GetQSPRSource(QTMFormatUnitData unitData)
        {
            ///  Create a non standard QSPR that we will feed QTM data into
            source qsprSource = new source();

            /// Allocate the Test Collection
            qsprSource.TestCollection = new System.Collections.ArrayList();

            // Allocate the TesstCollection element
            TestColl TestCollection = new TestColl();

            // Test info
            AddQSPRTestsFromQTMData(TestCollection, unitData);

            // Configuration info
            AddQSPRConfigurationFromQTMData(TestCollection, unitData);

            // get the actual data set collection
            qsprSource.TestCollection.Add(TestCollection);

            // Return the generated file
            return qsprSource;
        }

        /// <summary>
        /// Date, start, stop and duration are written only when both time strings exist, parsed
        /// with DateTime.Parse in the current culture. Duration keeps hours, minutes, seconds and
        /// milliseconds but drops whole days, so a 26 hour run records HH 2.
        /// </summary>
        private void AddQSPRConfigurationFromQTMData(TestColl testCollection, QTMFormatUnitData unitData)
        {
            // date and time
            DateTime startTime, stopTime;
            if (!string.IsNullOrEmpty(unitData.Config.StartTime) && !string.IsNullOrEmpty(unitData.Config.StopTime))
            {
                startTime = DateTime.Parse(unitData.Config.StartTime);
                stopTime = DateTime.Parse(unitData.Config.StopTime);

                QsprSchemaLibrary.TestColl.DateInfo date = new TestColl.DateInfo();
                // Add the date
                date.DD = startTime.Day;
                date.MM = startTime.Month;
                date.YYYY = startTime.Year;
                testCollection.Date = date;

                ///
                ///  Add the Time parameters
                /// 
                testCollection.Time = new TimeInfo();

                // start time
                QsprSchemaLibrary.TimeInfo.info start = new QsprSchemaLibrary.TimeInfo.info();
                start.HH = startTime.Hour;
                start.MM = startTime.Minute;
                start.SS = startTime.Second;
                testCollection.Time.Start = start;

                // stop time
                QsprSchemaLibrary.TimeInfo.info stop = new QsprSchemaLibrary.TimeInfo.info();
                stop.HH = stopTime.Hour;
                stop.MM = stopTime.Minute;
                stop.SS = stopTime.Second;
                testCollection.Time.Stop = stop;

                // duration
                TimeSpan ts = stopTime.Subtract(startTime);
                TimeInfo.durationinfo duration = new TimeInfo.durationinfo();
                duration.HH = ts.Hours;
                duration.MM = ts.Minutes;
                duration.SS = ts.Seconds;
                duration.MS = ts.Milliseconds;
                testCollection.Time.Duration = duration;
            }

            // Add the tester id
            if (!string.IsNullOrEmpty(unitData.Config.TESTERID))
            {
                TestColl.TesterInfo tester = new TestColl.TesterInfo();
                tester.Name = unitData.Config.TESTERID;
                testCollection.Tester = tester;
            }
            //Add the serial number
            testCollection.UUT = new TestColl.UUTInfo();
            // The UUT element is created even for an empty serial number, so the collection still
            // counts as valid when read back.
            testCollection.UUT.ID = unitData.Config.UUT_SN;

            // Add the SW_MCN
            testCollection.UUT.SWBuildID = unitData.Config.SW_MCN;

            // Add the TreeID and Image information
            if (!string.IsNullOrEmpty(unitData.Config.TreeID))
            {

                // Add the tree ID
                TestColl.ImageInfo image = new TestColl.ImageInfo();
                image.DI = new DIValue();
                image.DI.N = unitData.Config.TreeID;
                image.UNCFilename = image.Filename = unitData.Config.TreeFileName;
                testCollection.Image = image;
            }

            // Add the passFail
            if (!string.IsNullOrEmpty(unitData.Config.Result))
            {
                // Results other than passed or failed, ignoring case, leave V unset.
                TestColl.PassFailInfo passFail = new TestColl.PassFailInfo();
                passFail.DI = new DIValue();
                passFail.DI.N = "Status";

                // Set pass/Fail information
                if (unitData.Config.Result.ToLower() == "passed")
                    passFail.DI.V = "PASS";
                else if (unitData.Config.Result.ToLower() == "failed")
                    passFail.DI.V = "FAIL";

                testCollection.PassFail = passFail;
            }
        }

        /// <summary>
        /// Resets the id counter so each generated document numbers data sets from 1. Each QTM test
        /// is added, followed by the extra tests made for its array parameters, and hashLoopRefID
        /// is shared across tests so later tests can reference earlier data sets with the same loop
        /// condition prefix.
        /// </summary>
        private void AddQSPRTestsFromQTMData(TestColl testCollection, QTMFormatUnitData unitData)
        {

            // Create the Test Collection of the QSPR
            testCollection.Test = new System.Collections.ArrayList();

            // Create a collection
            Dictionary<string, string> hashLoopRefID = new Dictionary<string, string>();

            /// Reset and clear out dataSet generation logic
            this.ResetNewDataSetId();
            foreach (QTMXmlSchema.Test qtmTest in unitData.Tests)
            {
                System.Collections.ArrayList newlyCreatedTests = new System.Collections.ArrayList();

                // Add the Test to the QSPR document
                testCollection.Test.Add(this.GenerateQSPRTestFromQTMTest(qtmTest, newlyCreatedTests, hashLoopRefID));

                foreach (Tests qsprTest in newlyCreatedTests)
                {
                    testCollection.Test.Add(qsprTest);
                }
            }
        }

        /// <summary>
        /// Produces a test with one collection and one data set; array parameter items come back
        /// through newlyCreatedQSPRTests instead of being part of this test. Status is FAIL or PASS
        /// for failed or passed ignoring case, and unset otherwise.
        /// </summary>
        private Tests GenerateQSPRTestFromQTMTest(QTMXmlSchema.Test qtmTest, System.Collections.ArrayList newlyCreatedQSPRTests, Dictionary<string, string> hashLoopRefID)
        {
            Tests qsprTest = new Tests();
            qsprTest.DataSetCollection = new System.Collections.ArrayList();
            qsprTest.ExtendedName = qtmTest.TestName;
            qsprTest.Name = qtmTest.TestName;

            // Create a DatasetCollection and include it into the collection
            DataSetColl qsprDataSetColl = new DataSetColl();
            qsprDataSetColl.DataSet = new System.Collections.ArrayList();

            // We process QSPR and QTM these as paird object
            DataSets qsprDataSet = new DataSets();
            this.PopulateQSPRDataSetFromQTMTest(qsprDataSet, qtmTest, newlyCreatedQSPRTests, hashLoopRefID);
            qsprDataSetColl.DataSet.Add(qsprDataSet);


            ///  Add the dataSet collection created in this method      
            qsprTest.DataSetCollection.Add(qsprDataSetColl);

            // Add the pass/fail of the test
            qsprTest.PassFail = new Input();
            qsprTest.PassFail.DI = new System.Collections.ArrayList();

            DIValue passFailDI = new DIValue();
            passFailDI.N = "Status";
            if (qtmTest.TestResult.ToLower() == "failed")
                passFailDI.V = "FAIL";
            else if (qtmTest.TestResult.ToLower() == "passed")
                passFailDI.V = "PASS";
            qsprTest.PassFail.DI.Add(passFailDI);

            return qsprTest;
        }

        private void PopulateQSPRDataSetFromQTMTest(DataSets qsprDataSet, QTMXmlSchema.Test qtmTest, System.Collections.ArrayList newlyCreatedQSPRTests, Dictionary<string, string> hashLoopRefID)
        {
            // The id is assigned before loop conditions and parameters, so array tests created
            // below can reference this data set and hashLoopRefID can map keys to it.
            qsprDataSet.id = this.GenerateNewDataSetId();

            // populate the QSPRLoopCondition, if any
            // If the DataSet object did not have any LoopConditions then DSRef does not need to be built.
            this.AddQTMLoopConditionsToQSPRDataSet(qsprDataSet, qtmTest.LoopConditions, hashLoopRefID);

            // go through all the outputs
            if (qsprDataSet.Outputs == null)
                qsprDataSet.Outputs = new QsprSchemaLibrary.Output();

            this.AddQTMParametersToQSPRDataSet(qtmTest, qsprDataSet, qsprDataSet.Outputs, qtmTest.ParamResults, newlyCreatedQSPRTests);

            // ts holds total seconds as text, e.g. 1 minute 30.5 seconds gives 90.5 in a culture
            // using a period as decimal separator.
            qsprDataSet.ts = qtmTest.TestDuration.TotalSeconds.ToString();
        }

        /// <summary>
        /// Non-array parameters become results with Max and Min set only for non-empty limits, the
        /// numeric value via ToString or else CHAR_Value, and units; each array item becomes a
        /// separate test instead. Result is replaced, so any earlier results on this output are
        /// discarded.
        /// </summary>
        private void AddQTMParametersToQSPRDataSet(QTMXmlSchema.Test qtmTest, DataSets qsprDataSet, Output qsprDataSetOutput, System.Collections.ArrayList qtmTestOutputParameters, System.Collections.ArrayList newlyCreatedQSPRTests)
        {
            if (qtmTestOutputParameters == null)
                return;

            if (qsprDataSetOutput == null)
                qsprDataSetOutput = new Output();

            qsprDataSetOutput.Result = new System.Collections.ArrayList();

            // go over the outputs
            foreach (ParamResult param in qtmTestOutputParameters)
            {
                // if not an array then just add it to the collection
                if (param.Array == null)
                {
                    //create the parameter, add to the dataset collection
                    // Create a result and the actual values
                    Results qsprDataSetResult = new Results();
                    qsprDataSetResult.DI = new DIValue();
                    qsprDataSetResult.DI.N = param.Name;

                    // Igneore the empty strings
                    Results.Limit qsprLimit = new Results.Limit();

                    if (!string.IsNullOrEmpty(param.UpperLimit))
                        qsprLimit.Max = param.UpperLimit;

                    if (!string.IsNullOrEmpty(param.LowerLimit))
                        qsprLimit.Min = param.LowerLimit;

                    qsprDataSetResult.Limits = qsprLimit;

                    // Set the real value
                    if (param.Value.HasValue)
                    {
                        qsprDataSetResult.DI.V = param.Value.ToString();
                    }
                    else
                    {
                        qsprDataSetResult.DI.V = param.CHAR_Value;
                    }

                    // Add the units
                    qsprDataSetResult.DI.U = param.UnitOfMeasure;

                    qsprDataSetOutput.Result.Add(qsprDataSetResult);
                }
                else
                {
                    // handle the array, which will make a new test and register each
                    // newly added one to "newlyCreatedQSPRTests"
                    foreach (QTMXmlSchema.ArrayResult arrayItem in param.Array)
                    {
                        newlyCreatedQSPRTests.Add(this.AddQTMArrayParam(arrayItem, qsprDataSet, qtmTest));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a one data set test for a single array item: it references the parent data set
        /// id, so reading the document back inherits the parent's loop conditions, since the parent
        /// test is added first; it records the row index as input aIndex and carries the value with
        /// limits as given, without units.
        /// </summary>
        private Tests AddQTMArrayParam(QTMXmlSchema.ArrayResult array, DataSets qsprDataSetParent, QTMXmlSchema.Test qtmTest)
        {
            Tests qsprTest = new Tests();
            qsprTest.DataSetCollection = new System.Collections.ArrayList();
            qsprTest.ExtendedName = qtmTest.TestName;
            qsprTest.Name = qtmTest.TestName;

            // Create a collection for this test
            DataSetColl qsprDataSetColl = new DataSetColl();
            qsprDataSetColl.DataSet = new System.Collections.ArrayList();

            // create a DataSets - only using refInfo & Parameters
            DataSets qsprDataSet = new DataSets();

            // Add a reference to the old qsprDataSet
            qsprDataSet.DSRef = new System.Collections.ArrayList();
            DSRefInfo qsprDataSetRef = new DSRefInfo();
            qsprDataSetRef.id = qsprDataSetParent.id;
            qsprDataSet.DSRef.Add(qsprDataSetRef);

            // Array - add the row index to the DataSet as a PreTest Condition
            qsprDataSet.Inputs = new Input();
            DIValue qsprParameterRowIndexDIValue = new DIValue();
            qsprParameterRowIndexDIValue.N = "aIndex";
            qsprParameterRowIndexDIValue.V = array.RowIndex;
            qsprDataSet.Inputs.DI = new System.Collections.ArrayList();
            qsprDataSet.Inputs.DI.Add(qsprParameterRowIndexDIValue);

            // Create a result and the actual values
            Results qsprDataSetResult = new Results();
            qsprDataSetResult.DI = new DIValue();
            qsprDataSetResult.DI.N = array.Name;

            // Igneore the empty strings
            Results.Limit qsprLimit = new Results.Limit();
            qsprLimit.Max = array.UpperLimit;
            qsprLimit.Min = array.LowerLimit;
            qsprDataSetResult.Limits = qsprLimit;

            // Set the real value
            if (array.Value.HasValue)
            {
                qsprDataSetResult.DI.V = array.Value.ToString();
            }
            else
            {
                qsprDataSetResult.DI.V = array.CHAR_Value;
            }

            // result of data set
            qsprDataSet.Outputs = new QsprSchemaLibrary.Output();
            qsprDataSet.Outputs.Result = new System.Collections.ArrayList();
            qsprDataSet.Outputs.Result.Add(qsprDataSetResult);

            /// Add the dataset to the data set collection
            qsprDataSetColl.DataSet.Add(qsprDataSet);

            ///  Add the dataSet collection created into the test      
            qsprTest.DataSetCollection.Add(qsprDataSetColl);

            // Add the pass/fail of the test
            qsprTest.PassFail = new Input();
            qsprTest.PassFail.DI = new System.Collections.ArrayList();

            DIValue passFailDI = new DIValue();
            passFailDI.N = "Status";
            if (qtmTest.TestResult.ToLower() == "failed")
                passFailDI.V = "FAIL";
            else if (qtmTest.TestResult.ToLower() == "passed")
                passFailDI.V = "PASS";
            qsprTest.PassFail.DI.Add(passFailDI);

            return qsprTest;
        }

        /// <summary>
        /// Builds a cumulative key from two-part conditions and remembers the last prefix already
        /// in hashLoopRefID. With Temp=25, Band=3, Ch=1 and key Temp__25 Band__3 mapped to id 1,
        /// the first two are removed, a reference to id 1 is added, Ch=1 becomes the only input,
        /// and the full key maps to this data set. If every condition matched, nothing further is
        /// added.
        /// </summary>
        private void AddQTMLoopConditionsToQSPRDataSet(DataSets qsprDataSet, System.Collections.ArrayList qtmLoopConditions, Dictionary<string, string> hashLoopRefID)
        {
            // Null means the QTM test has no loop conditions, so neither inputs nor a reference
            // are created.
            if (qtmLoopConditions == null)
                return;

            string dataSetRefKey = string.Empty;
            string actualDataSetRef = string.Empty;
            int matchingIndex = -1;
            int ctr = 1;
            foreach (string[] loopCondition in qtmLoopConditions)
            {
                if (loopCondition.Length == 2)
                {
                    // matchingIndex counts every entry, including those not of length two, so
                    // RemoveRange drops such entries too when they precede the match.
                    dataSetRefKey += " " + loopCondition[0] + "__" + loopCondition[1];

                    // Check to see if QTM exists in lookup table.
                    if (hashLoopRefID.ContainsKey(dataSetRefKey))
                    {
                        actualDataSetRef = hashLoopRefID[dataSetRefKey];
                        matchingIndex = ctr;
                    }
                }
                ctr++;
            }
            // Remove references if any existing - if any exists it will be at the start
            if (matchingIndex >= 0)
            {
                // RemoveRange edits the list passed in, which is the QTM test's own
                // LoopConditions, so the unit data is shortened as well.
                qtmLoopConditions.RemoveRange(0, matchingIndex);
                qsprDataSet.DSRef = new System.Collections.ArrayList();

                DSRefInfo qsprDSRef = new DSRefInfo();
                qsprDSRef.id = actualDataSetRef;
                qsprDataSet.DSRef.Add(qsprDSRef);
            }

            // check to see if any references exist after checking for any existing RefIDs
            if (qtmLoopConditions.Count > 0)
            {
                // for each Input in the list that didn't have a matching REF
                if (qsprDataSet.Inputs == null)
                    qsprDataSet.Inputs = new QsprSchemaLibrary.Input();

                // Inputs is replaced rather than extended, so only the unmatched conditions remain
                // as inputs.
                qsprDataSet.Inputs.DI = new System.Collections.ArrayList();

                foreach (string[] loop in qtmLoopConditions)
                {
                    DIValue qsprLoop = new DIValue();
                    if (loop.Length == 1)
                    {
                        qsprLoop.N = loop[0];
                    }
                    else if (loop.Length == 2)
                    {
                        qsprLoop.N = loop[0];
                        qsprLoop.V = loop[1];
                    }

                    qsprDataSet.Inputs.DI.Add(qsprLoop);
                }
                // add the hash key to the table, which indicates the RefInfo id related
                if (!hashLoopRefID.ContainsKey(dataSetRefKey))
                    hashLoopRefID.Add(dataSetRefKey, qsprDataSet.id);
            }
        }

        /// <summary>
        /// Pre-increment makes the first id after a reset 1.
        /// </summary>
        private string GenerateNewDataSetId()
        {
            return Convert.ToString(++dataSetId);
        }

        private void ResetNewDataSetId()
        {
            dataSetId = 0;
        }

        /// <summary>
        /// Maps pass in any letter case to Passed and every other text to Failed.
        /// </summary>
        private string GetQtmTestResult(string qsprTestResult)
        {
            if (qsprTestResult.ToLower() == "pass")
                return "Passed";
            else
                return "Failed";
        }
        #endregion

        #region Suite non public methods
        private void ClearOutputFilePaths()
        {
            currentQsprToCsvFilePath = string.Empty;
            currentQsprToQtmXmlFilePath = string.Empty;
        }

        /// <summary>
        /// DataRowCollection.Add throws when a row already belongs to this or another table, so
        /// only rows created with this table's NewRow and not yet added can pass.
        /// </summary>
        private void AddTestRowCollection(DataTable dt, List<DataRow> testRowCollection)
        {
            foreach (DataRow currentRow in testRowCollection)
            {
                dt.Rows.Add(currentRow);
            }
        }

        /// <summary>
        /// Splits on _ _ into conditions and each condition on __ into key and value, e.g.
        /// Temp__25_ _Band__3 gives Temp=25 and Band=3. Pieces that do not split into exactly two
        /// parts, such as A__1__2 or A, are dropped, and a repeated key keeps its first value.
        /// </summary>
        private Dictionary<string, string> SplitLoopConditions(string scnValue)
        {
            Dictionary<string, string> loopConditions = new Dictionary<string, string>();
            string[] colSpliter = new string[] { "__" };
            string[] splitColValues = new string[] { "_ _" };
            if (!string.IsNullOrEmpty(scnValue))
            {
                string[] currentLoopCondition = scnValue.Split(splitColValues, StringSplitOptions.None);
                foreach (string condition in currentLoopCondition)
                {
                    string[] varLValues = condition.Split(colSpliter, StringSplitOptions.None);
                    if (varLValues.Length == 2 && !loopConditions.ContainsKey(varLValues[0]))
                        loopConditions.Add(varLValues[0], varLValues[1]);
                }
            }
            return loopConditions;
        }



        /// <summary>
        /// Method returns Pass or Fail based on the PassFail conditions for the testcollection.
        /// </summary>
        /// <param name="testCollection">Test Collection</param>
        /// <returns>Result string - Pass/Fail</returns>
        private string GetGlobalResult(TestColl testCollection)
        {
            // A missing PassFail or DI element makes this line throw.
            string passFail = testCollection.PassFail.DI.V.ToLower();

            if (passFail =="pass")
                return "Passed";
            else
                return "Failed";
        }

        /// <summary>
        /// Create the list of loop conditions from a given string - comma delimited.
        /// </summary>
        /// <returns>List collection of non-duplicated loop conditions.</returns>
        private List<string> CreateConfigurationLoopCollection()
        {
            // Grab the user supplied tokens
            string loopData = LoopConditions;
            // Spaces around Temp, Band,,Temp give Temp and Band: empty items are removed before
            // trimming, so an item of only spaces becomes an empty name in the list.
            string[] loopItems = loopData.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            List<string> returnCollection = new List<string>();
            // Create the user selected list of loop conditions
            foreach (string loopItem in loopItems)
            {
                if (!returnCollection.Contains(loopItem.Trim()))
                    returnCollection.Add(loopItem.Trim());
            }

            return returnCollection;
        }

        /// <summary>
        /// Used to get the start and stop datetime objects based for the given testCollection.
        /// </summary>
        /// <param name="testCollection">Test Collection</param>
        /// <param name="startDateTime">Unit Start DateTime</param>
        /// <param name="stopDateTime">Unit Stop DateTime</param>
        private void GetUnitStartAndStopDateTime(TestColl testCollection, out DateTime startDateTime, out DateTime stopDateTime)
        {
            // Stop is start plus the duration, not the document's Stop element, e.g. a 23:30:00
            // start with a 1 hour duration gives 00:30:00 on the next day; out-of-range parts make
            // the DateTime constructor throw.
            TimeInfo.info startTime = testCollection.Time.Start;
            TimeInfo.durationinfo duration = testCollection.Time.Duration;
            TestColl.DateInfo date = testCollection.Date;

            startDateTime = new DateTime(date.YYYY, date.MM, date.DD, startTime.HH, startTime.MM, startTime.SS);
            stopDateTime = startDateTime.Add(new TimeSpan(0, duration.HH, duration.MM, duration.SS, duration.MS));
        }

        /// <summary>
        /// Returns the test serial number if there is a valid serial number otherwise returns "NA"
        /// </summary>
        /// <param name="testCollection">Test Collection</param>
        /// <returns>string - Serial Number</returns>
        private string GetSerialNumber(TestColl testCollection)
        {
            string serialNo = string.Empty;
            if (!string.IsNullOrEmpty(testCollection.UUT.ID))
                serialNo = testCollection.UUT.ID;
            else
                serialNo = "NA";
            return serialNo;
        }

        /// <summary>
        /// Retrieves the Valid TestCollection from QSPR Source. A Valid TestCollection has a UUT Element.
        /// </summary>
        /// <param name="qsprDataSource"> QSPRSource Object</param>
        /// <returns>return TestCollection</returns>
        public TestColl GetValidQSPRTestCollection(source qsprDataSource)
        {
            // The first collection with a UUT element wins; when none has one,
            // QsprConversionException -9005 is thrown.
            TestColl testCollection = null;
            foreach (TestColl TC in qsprDataSource.TestCollection)
            {
                if (TC.UUT != null)
                {
                    testCollection = TC;
                    break;
                }
            }
            if (testCollection == null)
            {
                throw new QsprConversionException("Error finding valid TestCollection", -9005);

            }
            return testCollection;
        }

        public static bool IsQsprFile(string filePath)
        {
            // Reads at most the first 1024 characters and searches for the opening TestCollection
            // tag ignoring case, so the tag must appear there exactly, without attributes. Failure
            // to open the file propagates because the reader is created outside the try, while
            // read failures return false.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(filePath))
            {
                try
                {
                    char[] buffer = new char[1024];
                    reader.ReadBlock(buffer, 0, 1024);
                    string content = new string(buffer);
                    if (content.ToLower().Contains("<TestCollection>".ToLower()))
                        return true;
                    else
                        return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Releases nothing; each stream in this class is closed within the method that opens it.
        /// </summary>
        public void Dispose()
        {    
        }

        /// <summary>
        /// Loads the file and returns the document with its serial number, NA when empty, and start
        /// and end times derived as in GetUnitStartAndStopDateTime.
        /// </summary>
        public source GetSuiteConfig(string qsprFilePath, out string serialNumber, out DateTime startDate, out DateTime endDate)
        {
            source sourceObj = GetQSPRSource(qsprFilePath);
            TestColl testColl = GetValidQSPRTestCollection(sourceObj);
            serialNumber = GetSerialNumber(testColl);
            GetUnitStartAndStopDateTime(testColl, out startDate, out endDate);
            return sourceObj;
        }
        #endregion Methods
    }
}
