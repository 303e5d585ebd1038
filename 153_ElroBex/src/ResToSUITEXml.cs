/*
 * Converts an INI-style result file, with bracketed section lines and name=value lines, into an
 * XML report built from the nested serializable classes below. Transform_MMIResIni_To_SuiteXML
 * drives it: it builds a root with a fixed collection name, today's date and the caller's unit ID.
 * It then parses the file into ResFile.TestResult objects and turns each one into a Test with an
 * MD5-derived numeric ID and a list of named outputs. A pass/fail status is computed across all
 * tests before the object graph goes to XmlSerializer. The Win32 profile readers (GetSections,
 * GetKeys, GetValue) read from the path field, which only Transform_MMIResIni_To_SuiteXML sets, so
 * it must run before them.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;  

namespace ElroBex
{
    public class ResToSUITEXml
    {

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
           string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
                 string key, string def, [In, Out] char[] retVal,
                 int size, string filePath);

        /// <summary>
        /// Set by Transform_MMIResIni_To_SuiteXML and read by the profile helpers, which take no
        /// path argument of their own.
        /// </summary>
        private string path = null; //the file we're going to transform into SUITE compliant format

        public void Transform_MMIResIni_To_SuiteXML(string sUUTID, string iniPath, string suiteXMLPath)
        {
            path = iniPath;

            // Parsed results in file order; each element becomes one Test, appended in that same
            // order.
            ResFile.TestResult[] testResults;
            source src = new source();

            InitSource(ref src);

            testResults = ParseResFile(path);

            AddTestResult(ref src, testResults);

            GlobalPassFail(ref src);

			// Replaces the placeholder ID that InitSource sets.
			src.TestCollection.UUT.ID = sUUTID;
			
			// Fields left null, such as Image, Transformed and each Test's Time, produce no
			// element because XmlSerializer omits null elements. Int attributes such as DataSet
			// id, ts and dur are still written, as 0.
			XmlSerializer serializer = new XmlSerializer(typeof(source));
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			XmlWriter writer = XmlWriter.Create(suiteXMLPath, settings);
			serializer.Serialize(writer, src);
			// Closing the writer flushes the indented XML to suiteXMLPath; without it the file can
			// be left incomplete.
			writer.Close();
        }

        /// <summary>
        /// Creates the child objects that GlobalPassFail and the serializer reach through, so it
        /// must run before them. Test stays null until AddTest creates it.
        /// </summary>
        private void InitSource(ref source source)
        {
            source.TestCollection = new TestCollection();
			source.TestCollection.Name = "MMI_Test";
            source.TestCollection.PassFail = new PassFail();
            source.TestCollection.PassFail.DI = new DI();
			source.TestCollection.Date = new Date();
            source.TestCollection.UUT = new UUT();
            source.TestCollection.UUT.ID = "QRD8x26";

            DateTime dateNow = DateTime.Now;
			// The parts are not zero-padded: March 5 gives MM "3" and DD "5".
			source.TestCollection.Date.MM = dateNow.Month.ToString();
			source.TestCollection.Date.DD = dateNow.Day.ToString();
			source.TestCollection.Date.YYYY = dateNow.Year.ToString();
        }

        /// <summary>
        /// Defaults the collection status to "PASS". It switches to "FAIL" as soon as any test's
        /// own status value is exactly "FAILED", and any other value leaves "PASS" standing. It
        /// dereferences Test, so AddTestResult must have added at least one test first.
        /// </summary>
        private void GlobalPassFail(ref source src)
        {
            src.TestCollection.PassFail.DI.N = "Status";
            src.TestCollection.PassFail.DI.V = "PASS";
            int numOfTest = src.TestCollection.Test.Length;
            for (int i = 0; i < numOfTest; i++)
            {
                if (src.TestCollection.Test[i].PassFail.DI.V == "FAILED")
                {
                    src.TestCollection.PassFail.DI.V = "FAIL";
                    break;
                }
            }
        }

        private void AddTestResult(ref source src, ResFile.TestResult[] testResults)
        {
            int numOfTest = testResults.Length;
            for (int i = 0; i < numOfTest; i++)
            {
                AddTest(ref src, testResults[i]);
            }
        }

		/// <summary>
		/// Example: if the hash starts with bytes 0x12 0x34 0x56 0x78, the four shift-and-OR rounds
		/// give 0x12345678. Each byte is widened without a sign, but when the first byte is 0x80 or
		/// above the top bit lands in the sign bit and the ID is negative. Equal names always give
		/// equal IDs.
		/// </summary>
		private int GetID(string testname)
		{
			//get an ID based on the test name
			// by using MD5 hash and convert the first
			// 4 bytes to int
			
            byte[] tmpResult;  
            HashAlgorithm provider = System.Security.Cryptography.MD5.Create();  
            tmpResult = provider.ComputeHash(System.Text.Encoding.UTF8.GetBytes(testname));  
			int DFUTestID = 0;
			for(int i = 0; i < 4; i++)
			{				
				DFUTestID <<= 8;
				DFUTestID |= tmpResult[i];
			}
			return DFUTestID;
			
		}
		
        /// <summary>
        /// Builds one Test from a parsed section and appends it to src. Its NodeName and
        /// ExtendedName both come from GetTestName, and its status comes from GetResult.
        /// GenerateParamList is called before GetNumOfParam and GetParam are read.
        /// </summary>
        private void AddTest(ref source src, ResFile.TestResult testRes)
        {
            Test test = new Test();
            test.NodeName = testRes.GetTestName();
            test.ExtendedName = testRes.GetTestName();
            test.PassFail = new PassFail();
            test.PassFail.DI = new DI();
            test.PassFail.DI.N = "Status";
            test.PassFail.DI.V = testRes.GetResult();
			test.I = GetID(testRes.GetTestName());

			//add in the dataset
			testRes.GenerateParamList();
			test.DataSetCollection = new DataSetCollection();
			test.DataSetCollection.DataSet = new DataSet();
			test.DataSetCollection.DataSet.Outputs = new Outputs();
			// Two fixed slots come first, then one per parameter: 3 parameters give length 5,
			// filled at indices 0 to 4.
			test.DataSetCollection.DataSet.Outputs.Result = new Result[testRes.GetNumOfParam() + 2];//Result needs to have an array size
            
			//add in the section name
			test.DataSetCollection.DataSet.Outputs.Result[0] = new Result();  
			test.DataSetCollection.DataSet.Outputs.Result[0].DI = new DI();
			test.DataSetCollection.DataSet.Outputs.Result[0].DI.N = "CASE_NAME";
			test.DataSetCollection.DataSet.Outputs.Result[0].DI.V = testRes.section;

			//add in the test result
			test.DataSetCollection.DataSet.Outputs.Result[1] = new Result();
			test.DataSetCollection.DataSet.Outputs.Result[1].DI = new DI();
			test.DataSetCollection.DataSet.Outputs.Result[1].DI.N = "Result";
			test.DataSetCollection.DataSet.Outputs.Result[1].DI.V = testRes.GetResult();
			
			// Parameters are shifted by two so they follow the CASE_NAME and Result entries.
			for(int i = 0; i < testRes.GetNumOfParam(); i++)
			{			
				test.DataSetCollection.DataSet.Outputs.Result[i+2] = new Result();
				test.DataSetCollection.DataSet.Outputs.Result[i+2].DI = new DI();
				test.DataSetCollection.DataSet.Outputs.Result[i+2].DI.N = testRes.GetParam(i).name;
				test.DataSetCollection.DataSet.Outputs.Result[i+2].DI.V = testRes.GetParam(i).value; 
			}              
			
			//src.TestCollection Test holds an array of tests
			if(src.TestCollection.Test == null)
			{
				src.TestCollection.Test = new Test[1];
				src.TestCollection.Test[0] = test;
				
			}
			else
			{
				Array.Resize(ref src.TestCollection.Test,src.TestCollection.Test.Length + 1);
				src.TestCollection.Test[src.TestCollection.Test.Length - 1] = test;
			}
        }

        /// <summary>
        /// Removes only a leading '[' and a trailing ']'; other text on the line stays. For
        /// example, "[Case1]" gives "Case1", but "[Case1] x" keeps "Case1] x".
        /// </summary>
        private string GetStringFromBracket(string line)
        {
            char[] symbol = {'[', ']'};
            string[] subs = line.Split(symbol);
            return (line.TrimStart('[')).TrimEnd(']');
        }

        /// <summary>
        /// NameOrValue is a split index: 0 gives the text before the first '=', 1 gives the text
        /// after it up to any second '='. Only spaces are trimmed, so "Volt = 3.3" gives "Volt" and
        /// "3.3", while "A = x=y" gives value "x".
        /// </summary>
        private string GetNameFromNameValue(string line, int NameOrValue)
        {
            char[] symbol = { '=' };
            string[] subs = line.Split(symbol);
            return (subs[NameOrValue].TrimStart(' ')).TrimEnd(' ');
        }

        /// <summary>
        /// Reads the file line by line. A line containing both '[' and ']' anywhere starts a new
        /// TestResult, and the previous one is stored. A line containing '=' adds a name/value pair
        /// to the current result. All other lines are skipped.
        /// </summary>
        private ResFile.TestResult[] ParseResFile(string sFileName)
        {
            //open file and parse it
            StreamReader sr = new StreamReader(sFileName);
            string line;

            List<ResFile.TestResult> testResults = new List<ResFile.TestResult>();
            ResFile.TestResult currentTestResult = null;

            while ((line = sr.ReadLine()) != null)
            {
                //test if it's a section name
                if (line.Contains("[") && line.Contains("]"))
                {
                    if (currentTestResult != null)
                    {
                        testResults.Add(currentTestResult);
                        currentTestResult = null;
                    }
                    currentTestResult = new ResFile.TestResult();
                    currentTestResult.section = GetStringFromBracket(line);
                    // Skipping the '=' check keeps a bracketed line that also holds '=' from being
                    // read as a pair.
                    continue;
                }

                //test if it's a name=value pair
                if (line.Contains("="))
                {
                    ResFile.nameValue newNameValue = new ResFile.nameValue(GetNameFromNameValue(line, 0), GetNameFromNameValue(line, 1));
                    if (currentTestResult.nameValues == null)
                    {
                        currentTestResult.nameValues = new ResFile.nameValue[1];
                        currentTestResult.nameValues[0] = newNameValue;
                    }
                    else
                    {
                        // Pairs are kept in file order, and a repeated name is appended again
                        // rather than replacing the earlier one.
                        Array.Resize(ref currentTestResult.nameValues, currentTestResult.nameValues.Length + 1);
                        currentTestResult.nameValues[currentTestResult.nameValues.Length - 1] = newNameValue;
                    }

                }

            }
            
            // The last section has no following bracket line to trigger its add, so it is stored
            // here.
            testResults.Add(currentTestResult);
            sr.Close();

            return testResults.ToArray();
        }

        /// <summary>
        /// Builds the same TestResult shape as ParseResFile, but through the Win32 profile API on
        /// path. Here the section and key lists come from the API rather than from raw lines.
        /// </summary>
        private ResFile.TestResult[] GenerateTestResults()
        {
            string[] sections = GetSections();
            ResFile.TestResult[] testResults= new ResFile.TestResult[sections.Length];

            for (int i = 0; i < sections.Length; i++)
            {
                ResFile.TestResult testResult = new ResFile.TestResult();
                testResult.section = sections[i];

                string[] keys = GetKeys(sections[i]);
                testResult.nameValues = new ResFile.nameValue[keys.Length];

                for (int j = 0; j < keys.Length; j++)
                {
                    testResult.nameValues[j] = new ResFile.nameValue(keys[j], GetValue(sections[i], keys[j]));
                }
                testResults[i] = testResult;
            }
            return testResults;
        }

        private string[] GetSections()
        {
            // The space-filled buffer caps the returned list at 1024 characters.
            String returnString = new String(' ', 1024);
            char[] charAry = returnString.ToCharArray();
            // With a null section, GetPrivateProfileString writes every section name, each ending
            // with '\0', plus one more '\0' at the end.
            GetPrivateProfileString(null, null, null, charAry, 1024, path);
            String returned = new String(charAry);
            string[] sections = returned.Split('\0');
            // Example: "A\0B\0\0" followed by the leftover spaces splits into "A", "B", "" and the
            // spaces. Dropping the last two elements leaves the two names.
            string[] newStrings = new string[sections.Length - 2];
            for (int i = 0; i < newStrings.Length; i++)
                newStrings[i] = sections[i];
            return newStrings;
        }

        private string[] GetKeys(string section)
        {
            String returnString = new String(' ', 1024);
            char[] charAry = returnString.ToCharArray();
            // A null key lists every key of the section in the same '\0'-separated form. The
            // trimming below follows the same rule as GetSections.
            GetPrivateProfileString(section, null, null, charAry, 1024, path);
            String returned = new String(charAry);
            string[] keys = returned.Split('\0');
            string[] newStrings = new string[keys.Length - 2];
            for (int i = 0; i < newStrings.Length; i++)
                newStrings[i] = keys[i];
            return newStrings;

        }
		/// <summary>
		/// Returns the section's keys with "TEST_NAME" and "Result" removed, in their original
		/// order. Example: keys TEST_NAME, Result and Volt give just Volt.
		/// </summary>
		public string[] GetParametersName(string section)
		{
			string[] keys = GetKeys(section);
			string[] params_name = new string[keys.Length];
			int j = 0;
			for (int i = 0; i < keys.Length; i++)
			{
				if(keys[i] == "TEST_NAME" || keys[i] == "Result")
				{
					//do nothing
				}
				else
				{
					params_name[j] = keys[i];
					j++;
				}
			}
			// The array is shrunk to the j names kept, so no null slots from skipped keys remain.
			Array.Resize(ref params_name, j);
			return params_name;
		}

        /// <summary>
        /// Returns the text before the first '\0', which is the value the API copied into the
        /// 1024-character buffer.
        /// </summary>
        public string GetValue(string section, string key)
        {
            String returnString = new String(' ', 1024);
            char[] charAry = returnString.ToCharArray();
            GetPrivateProfileString(section, key, null, charAry, 1024, path);
            String returned = new String(charAry);
            string[] value = returned.Split('\0');
            return value[0];
        }
		
        /// <summary>
        /// Maps to the document's root element, named "source", with no namespace.
        /// </summary>
        [XmlRootAttribute("source",Namespace="",IsNullable=false)] 
        public class source
        {
            [XmlElement]
            public TestCollection TestCollection;
        }

        public class TestCollection
        {
            [XmlElement]
			public String Name;
            /// <summary>
            /// An array marked XmlElement is written as repeated Test elements directly under
            /// TestCollection, with no wrapper element.
            /// </summary>
            [XmlElement]
            public Test[] Test;
            [XmlElement]
            public Image Image;
            [XmlElement]
            public UUT UUT;
            [XmlElement]
            public PassFail PassFail;
            [XmlElement]
            public string Transformed;
			[XmlElement]
			public Date Date;
        }
		
        public class Date	//the execution date of the test
        {
            [XmlElement]
            public string MM;
            [XmlElement]
            public string DD;
            [XmlElement]
            public string YYYY;
        }
        public class Time	//the execution time of the test
        {
            [XmlElement]
            public Start Start;
            [XmlElement]
            public Stop Stop;
            [XmlElement]
            public Duration Duration;
        }

        public class Start
        {
            [XmlElement]
            public string HH;
            [XmlElement]
            public string MM;
            [XmlElement]
            public string SS;
        }

        public class Stop
        {
            [XmlElement]
            public string HH;
            [XmlElement]
            public string MM;
            [XmlElement]
            public string SS;
        }

        public class Duration
        {
            [XmlElement]
            public string MS;
            [XmlElement]
            public string SS;
            [XmlElement]
            public string MM;
            [XmlElement]
            public string HH;
        }
		
		public class Tester
		{
			[XmlElement]
			public string Name;
			[XmlElement]
			public string Type;
			[XmlElement]
			public SWConfigInfo SWConfigInfo;
			[XmlElement]
			public EquipmentConfig EquipmentConfig;
		}
		
		public class SWConfigInfo
		{
			[XmlElement]
			public Versions Versions;
		}
		
		public class EquipmentConfig
		{
			/// <summary>
			/// Written as repeated DI elements with no wrapping array element; Inputs and Outputs
			/// use the same form.
			/// </summary>
			[XmlElement("DI")]
			public DI[] DI;
		}
		
		public class Versions
		{
			[XmlElement]
			public DI DI;
		}
		
		
        public class Test
        {
            [XmlAttribute]
            public int I;
            [XmlElement]
            public string ExtendedName;
            [XmlElement]
            public string NodeName;
            [XmlElement]
            public Time Time;
            [XmlElement]
            public PassFail PassFail;
			[XmlElement]
			public DataSetCollection DataSetCollection;
        }

        public class Inputs
        {
            [XmlElement("DI")]
            public DI[] DI;
        }

        public class Outputs
        {
            /// <summary>
            /// AddTest fills this as CASE_NAME, then Result, then one entry per parameter.
            /// </summary>
            [XmlElement("Result")]
            public Result[] Result;
        }
        
        public class DataSet
        {
            [XmlAttribute]
            public int id;
            [XmlAttribute]
            public int ts;
            [XmlAttribute]
            public int dur;

            [XmlElement]
            public Inputs Inputs;

            [XmlElement]
            public Outputs Outputs;
        }
		public class DataSetCollection
		{
	
			[XmlElement]
			public DataSet DataSet;
		}
		
        public class Result
        {
            [XmlElement]
            public DI DI;

            [XmlElement]
            public Limits Limits;
        }

        public class Limits
        {
            [XmlElement]
            public string Min;
            [XmlElement]
            public PassFail PassFail;
        }

        public class PassFail
        {
            [XmlElement]
            public DI DI;
        }

        public class Image
        {
            [XmlElement]
            public DI DI;
            [XmlElement]
            public string Filename;
            [XmlElement]
            public string UNCFilename;
        }

        public class UUT
        {
            [XmlElement]
            public string ID;
            [XmlElement]
            public string SWBuildID;
            [XmlElement]
            public string Type;
            [XmlElement]
            public string BasebandID;
        }

        /// <summary>
        /// A single name/value pair: N holds the name, such as "Status" or a parameter name, and V
        /// holds its value.
        /// </summary>
        public class DI
        {
            [XmlElement]
            public string N;
            [XmlElement]
            public string V;
        }
    }   
}
