/*
 * Reads a QSPR suite file, or a QTM file first converted to suite files, into a collection of
 * tests, each holding its output parameter names and its loop conditions with their distinct
 * values. The path constructor inherited from DataFile calls Parse, which resolves the file to
 * read and hands it to ParseSuiteFile; that method merges every test entry into TestsCollection by
 * name. Test and LoopCondition hold what is added to them without duplicates, and the ITestData
 * properties flatten the collection into distinct name lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using RALNOZA.ZaldaLin.DM.DataFileTypes.DataMinerDataFile;
using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;
using System.Collections.ObjectModel;
using System;
using RALNOZA.PritaLio.Utilities;
using RALNOZA.PritaLio.PritaLioInterface;
using Constants = RALNOZA.PritaLio.PritaLioInterface.Constants;

namespace RALNOZA.PritaLio.DataFilesDataStructures
{
    public class SuiteDataFile : DataFile
    {
        #region Data Members

        /// <summary>
        /// It contains the collection of tests whose tables or charts are present in template.
        /// Input parameters and Loopconditions are the criteria through which tablets are generated.
        /// </summary>
        private ObservableCollection<Test> testsCollection = new ObservableCollection<Test>();

        #endregion Data Members

        #region Constructors

        public SuiteDataFile()
        {
        }

        /// <summary>
        /// The base constructor sets FullPath and calls Parse, so TestsCollection is already filled
        /// when this returns; the parameterless constructor leaves it empty.
        /// </summary>
        public SuiteDataFile(string filePath) : base(filePath)
        {
            
        }

        #endregion Constructors

        /// <summary>
        /// FullPath briefly holds the path actually parsed and is set back to filePath at the end,
        /// so after a completed parse it shows the path passed in.
        /// </summary>
        protected override void Parse(string filePath)
        {
            if (CommonFunctions.IsQtmFile(filePath))
            {
                List<string> suiteFilePaths = null;
                // A QTM file becomes one or more suite files and only the first returned path is
                // parsed; if none come back, FullPath keeps the QTM path and that path is parsed.
                suiteFilePaths = QTMToSUITEXmlConvertor.ConvertQtmFilesToSuiteFiles(filePath);
                if(suiteFilePaths != null && suiteFilePaths.Count>=1)
                    FullPath = suiteFilePaths[0];
            }
            else if(!QsprConvertor.IsQsprFile(FullPath))
            {
                // A path that is neither QTM nor QSPR ends parsing here with TestsCollection left
                // empty; the message box appears only in Normal mode, other modes just return.
                if (Constants.PritaLioMode == PritaLioModes.Normal)
                    MessageBox.Show("File " + FullPath + " is not a valid data file");
                return;
            }

            ParseSuiteFile(FullPath);
            FullPath = filePath;
        }

        /// <summary>
        /// Walks every test of the valid test collection and every data set under it, turning
        /// inputs into loop conditions and outputs into parameter names of the matching Test; the
        /// convertor is disposed when the walk ends or throws.
        /// </summary>
        private void ParseSuiteFile(string filePath)
        {
            using (QsprConvertor qsprConvertor = new QsprConvertor())
            {
                // Shared by all tests in the file and filled in document order, so at each
                // GetReleatedDataSets call it holds the data sets with a non-empty id met so far,
                // the current one included; the first of duplicate ids is kept.
                Dictionary<string, DataSets> dataSetsDictionary = new Dictionary<string, DataSets>();
                source qsprSource = qsprConvertor.GetQSPRSource(filePath);
                TestColl testCollection = qsprConvertor.GetValidQSPRTestCollection(qsprSource);

                if (testCollection.Test != null)
                {
                    foreach (Tests testItem in testCollection.Test)
                    {
                        bool testAdded = false;
                        Test test = null;
                        // Test entries sharing a name are merged: a later entry adds its loop
                        // conditions and parameters to the Test already in the collection.
                        IEnumerable<Test> tests = TestsCollection.Where(test1 => test1.TestName == testItem.Name);
                        if(tests.Count()==0)
                        {
                            test = new Test() { TestName = testItem.Name };
                            testAdded = true;
                        }
                        else
                        {
                            test = tests.First();
                        }

                        if (testItem.DataSetCollection != null)
                        {
                            foreach (DataSetColl dataSetCollection in testItem.DataSetCollection)
                            {
                                if (dataSetCollection.DataSet != null)
                                {
                                    foreach (DataSets dataSet in dataSetCollection.DataSet)
                                    {
                                        if (dataSet.id != null && dataSet.id != "" && !dataSetsDictionary.ContainsKey(dataSet.id))
                                            dataSetsDictionary.Add(dataSet.id, dataSet);
                                        if (dataSet.DSRef != null && dataSet.DSRef.Count > 0)
                                        {
                                            // Inputs of the data sets this one references become
                                            // loop conditions of the test, before the data set's
                                            // own inputs below.
                                            var releatedDataSets = qsprConvertor.GetReleatedDataSets(dataSet, dataSetsDictionary);
                                            foreach (DataSets relatedDataSet in releatedDataSets)
                                            {
                                                Input currentDataInput = relatedDataSet.Inputs;
                                                if (currentDataInput != null)
                                                {
                                                    foreach (DIValue inputValue in currentDataInput.DI)
                                                    {
                                                        test.AddLoopCondition(inputValue.N, inputValue.V);
                                                    }
                                                }
                                            }
                                        }

                                        // Each input name becomes a loop condition and its value
                                        // one of that condition's values; inputs Temp=25 and
                                        // Temp=85 in two data sets give one condition Temp with
                                        // values 25 and 85.
                                        if (dataSet.Inputs != null)
                                        {
                                            foreach (DIValue inputValue in dataSet.Inputs.DI)
                                            {
                                                test.AddLoopCondition(inputValue.N, inputValue.V);
                                            }
                                        }

                                        if (dataSet.Outputs != null)
                                        {
                                            foreach (Results outputValue in dataSet.Outputs.Result)
                                            {
                                                // Only output names are kept, once per test in
                                                // first-seen order; their values are not stored.
                                                if (!test.ParametersCollection.Contains(outputValue.DI.N))
                                                    test.ParametersCollection.Add(outputValue.DI.N);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A new Test joins the collection only after all its data sets are read; a
                        // Test found by name is already there and was updated in place.
                        if (testAdded)
                            TestsCollection.Add(test);
                    }
                }
            }
        }

        #region Properties

        [DataMinerFormatValue(EnableEquivalenceClassFormatting = false)]
        public ObservableCollection<Test> TestsCollection
        {
            get { return testsCollection; }
            set
            {
                // Assigning the same instance raises no PropertyChanged; changes inside the
                // collection are reported by the ObservableCollection itself.
                if (testsCollection == value) return;
                testsCollection = value;
                OnPropertyChanged("TestsCollection");
            }
        }

        #endregion Properties

        #region ITestData members

        [XmlIgnore]
        public override List<string> TestNames
        {
            get
            {
                return testsCollection.Select(test => test.TestName).Distinct().ToList();
            }
        }

        [XmlIgnore]
        public override List<string> ParameterNames
        {
            get
            {
                // Names are deduplicated per test and again across tests, so a parameter output by
                // several tests appears once, in the order first met.
                List<string> parameterNames = new List<string>();
                testsCollection.ForEach(test =>
                {
                    parameterNames.AddRange(test.ParametersCollection.Distinct());
                });
                return parameterNames.Distinct().ToList();
            }
        }

        [XmlIgnore]
        public override List<string> LoopConditionNames
        {
            get
            {
                List<string> loopConditionNames = new List<string>();
                // Loop condition names from every test are deduplicated, so a condition used by
                // two tests is listed once; its values are not included.
                testsCollection.ForEach(test =>
                    test.LoopConditionsCollection.ForEach(loop =>
                    {
                        loopConditionNames.Add(loop.LoopConditionName);
                    }));
                return loopConditionNames.Distinct().ToList();
            }
        }
        #endregion ITestData members
    }

    #region Test

    /// <summary>
    /// One test's name, its distinct output parameter names and its loop conditions; each setter
    /// raises PropertyChanged only when the value or reference changes.
    /// </summary>
    public class Test : BindableObject
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the test.
        /// </summary>
        /// <value>The name of the test.</value>
        [DataMinerFormatValue(EnableEquivalenceClassFormatting = false)]
        public string TestName
        {
            get { return testName; }
            set
            {
                if (testName == value) return;
                testName = value;
                OnPropertyChanged("TestName");
            }
        }

        /// <summary>
        /// Gets or sets the parameters collection.
        /// </summary>
        /// <value>The parameters collection.</value>
        [DataMinerFormatValue(EnableEquivalenceClassFormatting = false)]
        public ObservableCollection<string> ParametersCollection
        {
            get { return parametersCollection; }
            set
            {
                if (parametersCollection == value) return;
                parametersCollection = value;
                OnPropertyChanged("ParametersCollection");
            }
        }

        /// <summary>
        /// Gets or sets the loop conditions collection.
        /// </summary>
        /// <value>The loop conditions collection.</value>
        [DataMinerFormatValue(EnableEquivalenceClassFormatting = false)]
        public ObservableCollection<LoopCondition> LoopConditionsCollection
        {
            get { return loopConditionsCollection; }
            set
            {
                if (loopConditionsCollection == value) return;
                loopConditionsCollection = value;
                OnPropertyChanged("LoopConditionsCollection");
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Adds the loop condition.
        /// </summary>
        /// <param name="loopName">Name of the loop.</param>
        /// <param name="loopValue">The loop value.</param>
        public void AddLoopCondition(string loopName, string loopValue)
        {
            // Names match exactly and case-sensitively; an existing condition only gains the
            // value, otherwise a new condition is created holding this first value.
            if (loopConditionsCollection.Any(loop => loop.LoopConditionName == loopName))
            {
                var loops = loopConditionsCollection.Where(loop => loop.LoopConditionName == loopName);
                if (loops != null && loops.Count() > 0)
                {
                    LoopCondition loop = loops.First();
                    loop.AddLoopValues(loopValue);
                }
            }
            else
            {
                // For example, calls with (Vdd,1.8), (Vdd,2.0), (Vdd,1.8) leave one Vdd condition
                // with values 1.8 and 2.0.
                LoopCondition loopNew = new LoopCondition() { LoopConditionName = loopName };
                loopNew.AddLoopValues(loopValue);
                LoopConditionsCollection.Add(loopNew);
            }
        }

        #region Data Members

        private string testName;
        private ObservableCollection<string> parametersCollection = new ObservableCollection<string>();
        private ObservableCollection<LoopCondition> loopConditionsCollection = new ObservableCollection<LoopCondition>();
        #endregion Data Members
    }

    #endregion Test

    #region Loop Condition

    /// <summary>
    /// One loop condition name with its distinct values in the order they were first added.
    /// </summary>
    public class LoopCondition : BindableObject
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the loop condition.
        /// </summary>
        /// <value>The name of the loop condition.</value>
        [DataMinerFormatValue(EnableEquivalenceClassFormatting = false)]
        public string LoopConditionName
        {
            get { return loopConditionName; }
            set
            {
                if (loopConditionName == value) return;
                loopConditionName = value;
                OnPropertyChanged("LoopConditionName");
            }
        }

        /// <summary>
        /// Gets or sets the loop values.
        /// </summary>
        /// <value>The loop values.</value>
        [DataMinerFormatValue(EnableEquivalenceClassFormatting = false)]
        public List<string> LoopValues
        {
            get { return loopValues; }
            set
            {
                if (loopValues == value) return;
                loopValues = value;
                OnPropertyChanged("LoopValues");
            }
        }

        /// <summary>
        /// Gets the loop values as string.
        /// </summary>
        /// <value>The loop values as string.</value>
        [DataMinerFormatIgnore]
        public string LoopValuesAsString
        { get { return string.Join(",", LoopValues.ToArray()); } }

        #endregion Public Properties

        /// <summary>
        /// Adds the loop values.
        /// </summary>
        /// <param name="loopValue">The loop value.</param>
        public void AddLoopValues(string loopValue)
        {
            // Duplicates are ignored, so values 25, 85, 25 leave 25 and 85, and LoopValuesAsString
            // gives 25,85 without spaces.
            if (!LoopValues.Contains(loopValue))
                LoopValues.Add(loopValue);
        }

        #region Data Members

        private string loopConditionName;
        private List<string> loopValues = new List<string>();

        #endregion Data Members
    }

    #endregion Loop Condition
}
