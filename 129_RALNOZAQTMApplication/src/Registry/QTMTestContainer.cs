/*
 * Holds one registered test container: a path-like name, its kind and target, and its tests kept
 * twice. The tests sit in an ordered list that is serialized and in a name-keyed table used for
 * lookups. After loading, CreateHashtable rebuilds the table from the list and stamps each test
 * with this container's name and target; Add, CreateTestList and DotNetOptions keep both
 * collections in step. Per-kind work such as descriptions, properties and option dialogs is
 * dispatched on ContainerType to static helpers that receive the container name. Name may report
 * an updated DLL path instead of the stored one, depending on GlobalStatus.SavingTree and
 * IsDllPathUpdated.
 */
using System;
using System.Collections;
using RALNOZA.QTMInterface;
using RALNOZA.UIMgmt;
using RALNOZA.Targets;
using RALNOZA.Security;
using RALNOZA.QTMApplication.SourceControl;
using System.IO;
using System.Xml;
using System.Diagnostics;
using RALNOZA.QTMApplication.Resources;
namespace RALNOZA.QTMApplication.Registry
{
	[Serializable]
	public class QTMTestContainer
	{
        private bool loaded = false;
        private QTMTargetType targetType;
        private bool expanded = false;
        private bool hideTests = false;
        private string name = "";
        private QTMTestTypes containerType;
        /// <summary>
        /// Keyed by test name and not serialized, so it is empty after deserialization until
        /// CreateHashtable runs.
        /// </summary>
        private Hashtable hashTests = new Hashtable();
        /// <summary>
        /// Ordered list of QTMTest objects; it is the serialized copy and the source
        /// CreateHashtable rebuilds the table from.
        /// </summary>
        private ArrayList arrayTests = new ArrayList();
        /// <summary>
        /// Default target when the parameterless constructor is used and no value is assigned
        /// afterwards.
        /// </summary>
        private string targetName = "This PC";

        private bool isDllPathUpdated = false;
        /// <summary>
        /// Returned by Name only while isDllPathUpdated is set and the tree is not being saved.
        /// </summary>
        private string updatedName = "";

        #region Constructor
		public QTMTestContainer(){}

        public QTMTestContainer(string name, QTMTestTypes containerType, string targetName, QTMTargetType targetType)
        {
            this.name = name;
            this.containerType = containerType;
            this.targetName = targetName;
            this.targetType = targetType;
        }
		#endregion Constructor

        public string Name
        {
            set
            {
                this.name = value;
            }

            get
            {
                // Add and CreateHashtable stamp tests with this property, so tests pick up the
                // updated path or the original one depending on these flags at the time of the
                // call.
                if(GlobalStatus.SavingTree == true)//All external functions that need to access the original path (not updated path) will use this property when saving the configuration file.
                {//So only when the function is saving the configuration file this name path variable will be used, otherwise return the updated path name varaible.
                    return name;
                }
                else
                {
                    if(IsDllPathUpdated == true)
                    {
                        return UpdatedDllPathName;
                    }
                    else
                    {
                        return name;
                    }
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string OriginalName
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Serialized as repeated QTMTest elements; assigning a new list does not touch HashTests,
        /// so CreateHashtable must run afterwards.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(QTMTest))]
        public ArrayList Tests
        {
            set
            {
                this.arrayTests = value;
            }

            get
            {
                return this.arrayTests;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Hashtable HashTests
        {
            get
            {
                return hashTests;
            }
            set
            {
                this.hashTests = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool Loaded
        {
            get
            {
                return this.loaded;
            }

            set
            {
                this.loaded = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDllPathUpdated
        {
            get
            {
                return this.isDllPathUpdated;
            }

            set
            {
                this.isDllPathUpdated = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string UpdatedDllPathName
        {
            get
            {
                return this.updatedName;
            }
            set
            {
                this.updatedName = value;
            }
        }

        public QTMTargetType TargetType 
        { 
            get 
            {
                return this.targetType;
            } 
            set 
            {
                this.targetType = value; 
            } 
        }

        public string TargetName 
        { 
            get 
            { 
                return this.targetName; 
            } 
            set 
            { 
                this.targetName = value; 
            } 
        }
			
		/// <summary>The container's node state in the registry view (its items, its renaming).</summary>
		[System.Xml.Serialization.XmlIgnore]
		public TestUserInterfaceProperties UserInterfaceProperties { get; } = new TestUserInterfaceProperties();

		public bool Expanded
		{
			set
			{
				this.expanded = value;
			}
			get
			{
				return this.expanded;
			}
		}

        public bool HideTests
        {
            set
            {
                this.hideTests = value;
            }
            get
            {
                return this.hideTests;
            }
        }

        public QTMTestTypes ContainerType
	    {
		    set
		    {
			    this.containerType = value;
		    }
		    get
		    {
			    return this.containerType;
		    }
	    }

        /// <summary>
        /// Each name is followed by a comma, trailing one included, in hashtable order rather than
        /// list order: tests A and B give "A,B," or "B,A,". CreateTestList expects this shape.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string TestListAsString
        {
            get
            {
                string str = "";
                foreach(QTMTest obj in this.hashTests.Values)
                {
                    str = str + obj.Name + ",";
                }
                return str;
            }
        }

        /// <summary>
        /// Maps each test name to its parameter object, or to null when the test has no
        /// ParameterCollection; DotNetOptions hands this table to the .NET option dialogs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Hashtable ListOfTestParameter
        {
            get
            {
                Hashtable testParms = new Hashtable();
                object obj;

                foreach (QTMTest qTest in this.hashTests.Values)
                {
                    obj = null;
                    if (qTest.Parameters != null)
                    {
                        obj = qTest.Parameters.GetParameterObject();
                    }
                    

                    testParms.Add(qTest.Name, obj);
                }

                return testParms;
            }
        }

        #region Versioning Implementation
        /// <summary>
        /// Serialized with the container; UpdateDllVersion fills it from the file's FileVersion.
        /// </summary>
        public string Version
        {
            get;
            set;
        }
        #endregion Versioning Implementation

        /// <summary>
        /// Creates a test stamped with this container's Name and TargetName and appends it to both
        /// collections; a name already in the table makes Hashtable.Add throw ArgumentException.
        /// </summary>
        public void Add(string testName)
        {
            QTMTest test = new QTMTest(testName, this.Name, this.TargetName);
            this.arrayTests.Add(test);
            this.hashTests.Add(test.Name, test);
        }

        public void Add(QTMTest qTest)
        {
            // The incoming test is re-stamped so it reports this container and target, whatever it
            // carried before.
            qTest.TargetName = this.TargetName;
            qTest.ContainerName = this.Name;
            this.arrayTests.Add(qTest);
            this.hashTests.Add(qTest.Name, qTest);
        }

        public void DeleteALLTests()
        {
            arrayTests.Clear();
            hashTests.Clear();
        }

        /// <summary>
        /// Must run after deserialization, since only Tests is restored; it replaces the table,
        /// re-stamps every test and throws ArgumentException on a duplicate name.
        /// </summary>
        public void CreateHashtable()
        {
            this.hashTests = new Hashtable();

            foreach (QTMTest test in this.arrayTests)
            {
                test.ContainerName = this.Name;
                test.TargetName = this.TargetName;
                this.hashTests.Add(test.Name, test);
                if (test.Parameters != null)
                {
                    // An empty collection is turned into null so it counts as no parameters:
                    // ListOfTestParameter then maps the test to null.
                    if (test.Parameters.Count == 0)
                    {
                        test.Parameters = null;
                    }
                }
            }
        }

        /// <summary>
        /// A null name makes Contains throw ArgumentNullException, which is swallowed so the method
        /// returns null as for an unknown name.
        /// </summary>
        public QTMTest GetTest(string realName)
        {
            try
            {
                if (this.hashTests.Contains(realName) == true)
                {
                    return (QTMTest)this.hashTests[realName];
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the tests from a comma-separated list, sorted by name, marking each as
        /// ContainerLoadedFirstTime and carrying over parameters for script and .NET kinds. Any
        /// exception, such as a null list or two names equal after trimming, is swallowed; both
        /// happen before DeleteALLTests, so the container is then left unchanged.
        /// </summary>
        public void CreateTestList(string listOfTests)
        {
            try
            {
                string[] tokens = listOfTests.Split(new char[] { ',' });
                ArrayList arrSortedTests = new ArrayList();

                // The last token is skipped because the list ends with a comma: "B, A," splits
                // into "B", " A" and "", yielding B and A, sorted to A, B. A list without the
                // trailing comma loses its last name.
                for (int k = 0; k < tokens.GetLength(0) - 1; k++)
                {
                    arrSortedTests.Add(tokens[k].Trim());
                }

                arrSortedTests.Sort();

                Hashtable hashSortedTests = new Hashtable();
                foreach (string testName in arrSortedTests)
                {
                    QTMTest test = new QTMTest(testName, this.Name, this.TargetName);
                    test.ContainerLoadedFirstTime = true;
                    hashSortedTests.Add(test.Name, test);
                }

                // Only these kinds keep the parameters of an existing test with the same name;
                // other kinds do not carry parameters over.
                switch (this.ContainerType)
                {
                    case QTMTestTypes.ScriptTest:
                    case QTMTestTypes.DotNetTest:
                    case QTMTestTypes.DotNetTestEx:
                        {
                            foreach (QTMTest test in hashSortedTests.Values)
                            {
                                if (this.hashTests.Contains(test.Name) == true)
                                {
                                    test.Parameters = this.GetTest(test.Name).Parameters;
                                }
                            }
                        }
                        break;
                }

                // The old tests are dropped only after every new one was built, and Add stamps
                // each with this container's name and target.
                this.DeleteALLTests();
                foreach (string testName in arrSortedTests)
                {
                    Add((QTMTest)hashSortedTests[testName]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the first-load mark that CreateTestList sets on each test; an exception stops the
        /// loop and is swallowed.
        /// </summary>
        public void Reset()
        {
            try
            {
                foreach (QTMTest qTest in this.hashTests.Values)
                {
                    qTest.ContainerLoadedFirstTime = false;          
                }
            }
            catch
            {
            }
        }

        public string GetTestDescription(string testName) // Method that gets the test description from the container DLL; This method is determining what kind of container we are using and based on that will retain the test description
        {
            // Unlike GetTestProperties, descriptions are read only after the container has been
            // marked Loaded.
            if (this.loaded == false)
            {
                return "";
            }

            if (this.ContainerType == QTMTestTypes.DotNetTest)
            {
                // Both .NET kinds read descriptions through DotNetTest with this container's Name,
                // while the Hive kind needs only the test name.
                return DotNetTest.GetTestDescription(this.Name, testName);
            }
            else if (this.ContainerType == QTMTestTypes.DotNetTestEx)
            {
                return DotNetTest.GetTestDescription(this.Name, testName);
            }
            else if (this.ContainerType == QTMTestTypes.HiveTest)
            {
                return HiveTest.GetTestDescription(testName);
            }
            return "";
        }

        public TestProperties GetTestProperties(string testName)
        {
            if (this.ContainerType == QTMTestTypes.HiveTest)
            {
                return HiveTest.GetTestProperties(testName);
            }
            else if (this.ContainerType == QTMTestTypes.DotNetTest)
            {
                return DotNetTest.GetTestProperties(this.Name, testName);
            }
            else if (this.ContainerType == QTMTestTypes.DotNetTestEx)
            {
                return DotNetTest.GetTestProperties(this.Name, testName);
            }

            // Script, CTS, LabVIEW and any other kinds get an empty TestProperties.
            return new TestProperties();
        }

        /// <summary>
        /// Four types share the label "DLL"; any type not listed gives an empty string.
        /// </summary>
        public static string GetContainerStringName(QTMTestTypes containerType)
        {
            try
            {
                switch (containerType)
                {
                    case QTMTestTypes.CTSTest: return "DLL";
                    case QTMTestTypes.ScriptTest: return "Script";
                    case QTMTestTypes.LabVIEWTest: return "VI";
                    case QTMTestTypes.DotNetTest: return "DLL";
                    case QTMTestTypes.DotNetTestEx: return "DLL";
                    case QTMTestTypes.HiveTest: return "DLL";
                }
            }
            catch { }
            
            return "";
        }

        /// <summary>
        /// Opens the option dialog for this container's kind; script and .NET kinds write accepted
        /// changes back into their tests, the others only call their static Options.
        /// </summary>
        public void Options()
        {
            switch (this.ContainerType)
            {
                case QTMTestTypes.ScriptTest:
                    ScriptOptions();
                    break;

                case QTMTestTypes.CTSTest:
                    CTSOptions();
                    break;


                case QTMTestTypes.HiveTest:
                    HIVEOptions();
                    break;

                case QTMTestTypes.LabVIEWTest:
                    LabViewOptions();
                    break;

                case QTMTestTypes.DotNetTest:
                    DotNetOptions(false);
                    break;

                case QTMTestTypes.DotNetTestEx:
                    DotNetOptions(true);
                    break;
            

                default: //do nothing
                    break;
            }
        }

        private void ScriptOptions()
        {
            // Script options live on the first test only, and with no tests nothing happens. An
            // accepted dialog stores the new parameters and sets the tree-changed flag.
            if (this.arrayTests.Count > 0)
            {
                QTMTest test = (QTMTest)this.arrayTests[0];
                ParameterCollection parmOut;

                if (ScriptTest.Options(this.Name, test.Parameters, out parmOut) == true)
                {
                    test.Parameters = parmOut;
                    GlobalStatus.RegistrationStatus.TreeChanged = true;
                }
            }
        }

        private void CTSOptions()
        {
            CTSTest.Options();
        }

        private void HIVEOptions()
        {
            RALNOZA.QTMApplication.HiveTest.Options();
        }

        private void LabViewOptions()
        {
            RALNOZA.QTMApplication.LabVIEWTest.Options();
        }

        /// <summary>
        /// isExclusive selects DotNetTestEx for the DotNetTestEx kind and DotNetTest otherwise;
        /// both edit the name-to-parameters table through the ref argument.
        /// </summary>
        private void DotNetOptions(bool isExclusive)
        {
            Hashtable testParams;
            testParams = this.ListOfTestParameter;

            bool success = false;

            if (isExclusive == true)
            {
                success = DotNetTestEx.Options(this.Name, ref testParams);
            }
            else
            {
                success = DotNetTest.Options(this.Name, ref testParams);
            }
            

            if (success)
            {
                // On success the tests are rebuilt wholly from the returned table: names sorted,
                // blank names skipped, and tests absent from the table dropped. On failure nothing
                // changes.
                this.arrayTests = new ArrayList();
                this.hashTests = new Hashtable();

                ArrayList sortArr = new ArrayList();

                foreach (string name in testParams.Keys)
                {
                    sortArr.Add(name);
                }

                sortArr.Sort();

                foreach (string name in sortArr)
                {
                    if (name.Trim().Length > 0)
                    {
                        QTMTest qTest = new QTMTest(name);
                        // Each test gets a new ParameterCollection built from the object the
                        // dialog returned under its name.
                        qTest.Parameters = new ParameterCollection(testParams[name]);
                        this.Add(qTest);
                    }
                }
            }
        }

        internal void UpdateDllVersion()
        {
            // Skipped when Name is not an existing file, or when its FileVersion is missing or is
            // not a plain version (the registry check reads it the same way).
            if (File.Exists(this.Name))
            {
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(this.Name);
                Version v;
                // Version.ToString normalizes the text: a FileVersion of "1.02" is stored as
                // "1.2".
                if (System.Version.TryParse(version.FileVersion, out v))
                {
                    this.Version = v.ToString();
                }
            }
        }
    }
}
