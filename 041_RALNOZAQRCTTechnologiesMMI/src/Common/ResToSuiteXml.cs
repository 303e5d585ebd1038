// ElroBex (153) converts .res files with the same TestResult.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("153_ElroBex")]

namespace RALNOZA.QRCT.Technologies.MMI.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Converts MMI Result file to SuiteXML format file
    /// </summary>
    public class ResToSUITEXml
    {
        /// <summary>
        /// Holds one bracketed section of the result file: section is the text inside the brackets
        /// and nameValues the name=value lines under it, in file order, duplicates kept.
        /// ParseResFile fills it and AddTest reads it.
        /// </summary>
        public class TestResult
        {
            public String section;

            public nameValue[] nameValues;

            /// <summary>
            /// Filled by GenerateParamList and null until then, so GetNumOfParam and GetParam
            /// depend on that call having run first.
            /// </summary>
            private nameValue[] ParamList;

            /// <summary>
            /// Scans nameValues for the first entry named exactly TEST_NAME (case-sensitive) and
            /// returns its value upper-cased, or an empty string if none matches; nameValues must
            /// not be null.
            /// </summary>
            public string GetTestName()
            {
                string test_name = "";

                for (int idx = 0; idx < this.nameValues.Length; idx++)
                {
                     if (this.nameValues[idx].name == "TEST_NAME")
                    {
                        test_name = this.nameValues[idx].value.ToUpper();
                        return test_name;
                     }
                }

                return test_name;
            }

            /// <summary>
            /// Same lookup as GetTestName but for the entry named Result; the upper-casing turns a
            /// value of failed into FAILED, which is the text GlobalPassFail compares against.
            /// </summary>
            public string GetResult()
            {
                string Result = ""; 
                for (int idx = 0; idx < this.nameValues.Length; idx++)
                {
                    if (this.nameValues[idx].name == "Result")
                    {
                        Result = this.nameValues[idx].value.ToUpper();
                        return Result;
                    }
                }

                return Result;
            }

            /// <summary>
            /// The lines other than TEST_NAME and Result; valid after GenerateParamList.
            /// </summary>
            public int GetNumOfParam() 
            {
                return this.ParamList.Length;
            }

            /// <summary>
            /// Collects the lines other than TEST_NAME and Result, in file order.
            /// </summary>
            public void GenerateParamList()
            {
                // Allocates for the case where every line is a parameter, then shrinks to the
                // count found; lines TEST_NAME, Result, Freq, Gain end with index 2 and a
                // two-element list.
                this.ParamList = new nameValue[this.nameValues.Length];
                int index = 0;
                for (int idx = 0; idx < this.nameValues.Length; idx++)
                {
                    if (this.nameValues[idx].name != "TEST_NAME" && this.nameValues[idx].name != "Result")
                    {
                        // Copies into a new pair instead of sharing the entry from nameValues.
                        nameValue param = new nameValue();
                        param.name = this.nameValues[idx].name;
                        param.value = this.nameValues[idx].value;
                        this.ParamList[index] = param;
                        index++;
                    }
                }
                System.Array.Resize(ref this.ParamList, index);

            }


            public nameValue GetParam(int index) 
            {
                return ParamList[index];
            }


        }

        /// <summary>
        /// A single name/value pair from one line of a section; when parsed, both parts are already
        /// trimmed of spaces by GetNameFromNameValue.
        /// </summary>
        public class nameValue
        {
            public String name;
            public String value;

            public nameValue()
            {
            }

            public nameValue(String name, String value)
            {
                this.name = name;
                this.value = value;
            }
        }

        /// <summary>
        /// Converts the specified mmi temp file to mmi suite xml output file
        /// </summary>
        /// <param name="iniPath">MMI temporary ini file path</param>
        /// <param name="suiteXMLPath">suite xml file path to be generated</param>
        public void Transform_MMIResIni_To_SuiteXML(String iniPath, String suiteXMLPath)
        {
            // path feeds the INI-reading helpers (GetSections, GetKeys, GetValue); ParseResFile
            // reads the file through its own argument.
            path = iniPath;
            TestResult[] testresults;

            source src = new source();
            // InitSource must run before AddTestResult because AddTest appends to
            // src.TestCollection, and GlobalPassFail must run after every test is added since it
            // scans the whole Test array.
            InitSource(ref  src);

            testresults = ParseResFile(path);

            AddTestResult(ref src, testresults);

            GlobalPassFail(ref src);

            // Serialize to suitxml file
            XmlSerializer Xser = new XmlSerializer(typeof(source));
            // Indented output; Close flushes the writer and releases the output file.
            XmlWriter Xwriter = XmlWriter.Create(suiteXMLPath, new System.Xml.XmlWriterSettings() { Indent=true});
            Xser.Serialize(Xwriter, src);
            Xwriter.Close();

        }

        /// <summary>
        /// Initialize source object
        /// </summary>
        /// <param name="source"></param>
        /// 
        private void InitSource(ref source source)
        {
           
            // Builds the fixed header of the document: collection name, a UUT with a constant ID,
            // an empty overall PassFail for GlobalPassFail to fill, and today's date.
            source.TestCollection = new TestCollection();
            source.TestCollection.Name = "MMI_Test";

            source.TestCollection.PassFail = new PassFail();
            source.TestCollection.PassFail.DI = new DI();

            source.TestCollection.Date = new Date();
            source.TestCollection.UUT = new UUT();
            source.TestCollection.UUT.ID = "QRD8x26";

            DateTime currentDate = System.DateTime.Now;

            // Parts come from the local clock without zero padding, so 5 March gives MM 3 and DD
            // 5.
            source.TestCollection.Date.MM = currentDate.Month.ToString();
            source.TestCollection.Date.DD = currentDate.Day.ToString();
            source.TestCollection.Date.YYYY = currentDate.Year.ToString();
        }

              
        /// <summary>
        /// Sets the overall status to PASS, then changes it to FAIL at the first test whose status
        /// is exactly FAILED; any other value, including an empty one, leaves PASS. Expects the
        /// Test array to exist.
        /// </summary>
        private void GlobalPassFail(ref source src)
        {
            src.TestCollection.PassFail.DI.N = "Status";
            src.TestCollection.PassFail.DI.V = "PASS";

            for (int test = 0; test < src.TestCollection.Test.Length; test++)
            {
                if (src.TestCollection.Test[test].PassFail.DI.V == "FAILED")
                {
                    src.TestCollection.PassFail.DI.V = "FAIL";
                    break;
                }

            }
        }


        private void AddTestResult(ref source src,TestResult[] testResults)
        {
            
            // Tests are appended in array order, so the output keeps the section order of the
            // result file.
            for (int counter = 0; counter < testResults.Length; counter++)
            {
                AddTest(ref src, testResults[counter]);
            }
        }


        /// <summary>
        /// Derives an int from the test name: MD5 of its UTF-8 bytes, with the first four hash
        /// bytes packed big-endian. Hash bytes 12 34 56 78 (hex) give 0x12345678, and a first byte
        /// of 0x80 or more gives a negative value. Equal names always give equal IDs.
        /// </summary>
        private int GetID(String testname)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(testname);
            byte[] hash = md5.ComputeHash(inputBytes);

            int retValue = 0;
            for (int idx = 0; idx < 4; idx++)
            {
                // The shift makes room for the next byte; hash bytes are unsigned, so the OR sets
                // only the low eight bits.
                retValue = retValue << 8;
                retValue = retValue | hash[idx];
            }

            return retValue;
        }

        private void AddTest(ref source src, TestResult testRes)
        {
            Test tst = new Test();
            tst.NodeName = testRes.GetTestName();
            tst.ExtendedName = testRes.GetTestName();

            tst.PassFail = new PassFail();
            tst.PassFail.DI = new DI();

            tst.PassFail.DI.N = "Status";
            tst.PassFail.DI.V = testRes.GetResult();

            tst.I = GetID(testRes.GetTestName());

            // Must run before GetNumOfParam and GetParam below, which read the list it builds.
            testRes.GenerateParamList();

            tst.DataSetCollection = new DataSetCollection();
            tst.DataSetCollection.DataSet = new DataSet();
            tst.DataSetCollection.DataSet.Outputs = new Outputs();
            // Slot 0 holds CASE_NAME with the section text, slot 1 the Result value, and
            // parameters follow from slot 2; with two parameters the array has four entries.
            tst.DataSetCollection.DataSet.Outputs.Result = new Result[testRes.GetNumOfParam() + 2]; // Added two extra for CASE_NAME and Result

            tst.DataSetCollection.DataSet.Outputs.Result[0] = new Result();
            tst.DataSetCollection.DataSet.Outputs.Result[0].DI = new DI();
            tst.DataSetCollection.DataSet.Outputs.Result[0].DI.N = "CASE_NAME";
            tst.DataSetCollection.DataSet.Outputs.Result[0].DI.V = testRes.section;

            tst.DataSetCollection.DataSet.Outputs.Result[1] = new Result();
            tst.DataSetCollection.DataSet.Outputs.Result[1].DI = new DI();
            tst.DataSetCollection.DataSet.Outputs.Result[1].DI.N = "Result";
            tst.DataSetCollection.DataSet.Outputs.Result[1].DI.V = testRes.GetResult();

        
            // The offset of two places parameters after CASE_NAME and Result while keeping their
            // file order.
            for (int counter =0; counter < testRes.GetNumOfParam(); counter++)
            {                
                tst.DataSetCollection.DataSet.Outputs.Result[counter+2] = new Result();
                tst.DataSetCollection.DataSet.Outputs.Result[counter+2].DI = new DI();
                tst.DataSetCollection.DataSet.Outputs.Result[counter + 2].DI.N = testRes.GetParam(counter).name;
                tst.DataSetCollection.DataSet.Outputs.Result[counter + 2].DI.V = testRes.GetParam(counter).value;                
            }


            // The Test array grows by one per call, starting from null on the first test.
            if (src.TestCollection.Test == null)
            {
                src.TestCollection.Test = new Test[1];
                src.TestCollection.Test[0] = tst;
            }
            else
            {

                Array.Resize<Test>(ref src.TestCollection.Test, src.TestCollection.Test.Length + 1);
                src.TestCollection.Test[src.TestCollection.Test.Length - 1] = tst;
            }


        }

        /// <summary>
        /// Returns the line with leading '[' and trailing ']' characters removed, so [Case1] gives
        /// Case1; any other text at either end blocks the trim.
        /// </summary>
        private string GetStringFromBracket(string line)
        {
            char[] delimiterChars = { '[', ']' };
            string[] retStrings;

            retStrings = line.Split(delimiterChars);

            return line.TrimStart('[').TrimEnd(']');

            
        }


        /// <summary>
        /// Splits on '=' and returns piece 0 or 1 with surrounding spaces trimmed, so " Gain = 3 "
        /// gives Gain and 3. The value stops at a second '=', so a=b=c gives value b.
        /// </summary>
        private string GetNameFromNameValue(string line, int NameOrValue) //NameOrValue = 0 for Name, 1 for Value
        {

            char[] delimiterChars = { '=' };
            string tmp;

            tmp = line.Split(delimiterChars)[NameOrValue];
            return tmp.TrimStart(' ').TrimEnd(' ');


        }

        /// <summary>
        /// Reads the file line by line: a line containing both '[' and ']' closes the current
        /// section and opens a new one, a line containing '=' is added to the open section, and all
        /// other lines are skipped. The last open section is added after the loop.
        /// </summary>
        private ResToSUITEXml.TestResult[] ParseResFile(String sFileName)
        {
            
            StreamReader objREader = new StreamReader(sFileName);
            string sline;
            List<ResToSUITEXml.TestResult> testResults = new List<TestResult>();
            TestResult tstResult = null;


            while ((sline = objREader.ReadLine()) != null)
            {
                // A name=value line whose text contains both brackets is also taken as a section
                // header.
                if (sline.Contains("[") && sline.Contains("]")) //start found
                {
                    if (tstResult != null)
                    {
                        testResults.Add(tstResult);
                        tstResult = null;
                    }
                    tstResult = new TestResult();
                    tstResult.section = GetStringFromBracket(sline);
                     

                }
                else
                {
                    if (sline.Contains("="))
                    {
                        nameValue tmp = new nameValue();
                        tmp.name = GetNameFromNameValue(sline, 0);
                        tmp.value = GetNameFromNameValue(sline, 1);

                        if (tstResult.nameValues == null)
                        {
                            tstResult.nameValues = new nameValue[1];
                            tstResult.nameValues[0] = tmp;
                        }
                        else
                        {
                            System.Array.Resize(ref tstResult.nameValues, tstResult.nameValues.Length + 1);
                            tstResult.nameValues[tstResult.nameValues.Length - 1] = tmp;


                        }
                    }
                }

            }

            testResults.Add(tstResult);

            objREader.Close();
            return testResults.ToArray();

            
        }



        /// <summary>
        /// Builds the same kind of TestResult array as ParseResFile but through the Windows INI API
        /// on path: one result per section name, each key paired with its value from GetValue.
        /// </summary>
        private TestResult[] GenerateTestResults()
        {
            String[] sections;

            
            sections = GetSections();

            TestResult[] testResults;

            testResults = new TestResult[sections.Length];

            for (int section = 0; section < sections.Length; section++)
            {
                TestResult testRes = new TestResult();
                string[] keys;
                testRes.section = sections[section];
                 keys = GetKeys(sections[section]);

                testRes.nameValues = new nameValue[keys.Length];

                 for (int index = 0; index < keys.Length; index++)
                 {
                    testRes.nameValues[index] = new nameValue();
                    testRes.nameValues[index].name = keys[index];
                    testRes.nameValues[index].value = GetValue(sections[section], keys[index]);
                }

                testResults[section] = testRes;

            }




            return testResults;
        }


        /// <summary>
        /// GetPrivateProfileString with a null section writes every section name into the buffer,
        /// each followed by a null character, with one more null at the end; the buffer starts as
        /// spaces. Splitting "A\0B\0\0" plus the leftover spaces gives A, B, an empty entry and the
        /// space tail, and dropping the last two leaves A and B. Names beyond the 1024-character
        /// buffer are cut off.
        /// </summary>
        private String[] GetSections()
        {
            string returnString = new string(' ', 1024);
            char[] chars = returnString.ToCharArray();
            GetPrivateProfileString(null, null, null, chars, 1024, path);
            string r = new string(chars);

            String[] temp = r.Split('\0');

            String[] sections = new string[temp.Length - 2];

            for (int idx = 0; idx < sections.Length; idx++)
            {
                sections[idx] = temp[idx];
            }

            return sections;

        }

        /// <summary>
        /// Same parsing as GetSections, but a null key makes the API list the key names of the
        /// given section.
        /// </summary>
        private String[] GetKeys(String section)
        {
            String r1 = new string(' ', 1024);
            char[] chars = r1.ToCharArray();
            GetPrivateProfileString(section, null, null, chars, 1024, path);


            string r = new string(chars);

            String[] temp = r.Split('\0');

            String[] sections = new string[temp.Length - 2];

            for (int idx = 0; idx < sections.Length; idx++)
            {
                sections[idx] = temp[idx];
            }

            return sections;
        }

        /// <summary>
        /// Key names of a section other than TEST_NAME and Result, in the order the API returns
        /// them; the array is sized to the full key count, then trimmed to the count kept.
        /// </summary>
        public String[] GetParametersName(String section)
        {
            

            String[] allKeys = GetKeys(section);
            String[] parameterNames = new string[allKeys.Length];
            int resultIndex = 0;

            for (int counter = 0; counter < allKeys.Length; counter++)
            {
                if (allKeys[counter] != "TEST_NAME" && allKeys[counter] != "Result")
                {
                    parameterNames[resultIndex] = allKeys[counter];
                    resultIndex = resultIndex + 1;
                }

            }
            Array.Resize(ref parameterNames, resultIndex);

            return parameterNames;
        }

        /// <summary>
        /// Reads one value through the INI API and keeps the text before the first null character,
        /// discarding the rest of the 1024-character buffer; longer values are truncated.
        /// </summary>
        public string GetValue(String section, String key)
        {           
            
            String r1 = new string(' ', 1024);
            char[] chars = r1.ToCharArray();
            GetPrivateProfileString(section, key, null, chars, 1024, path);
            string r = new string(chars);


            return r.Split('\0')[0];
  

        }


        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, [In, Out] char[] retVal, int size, string filePath);
       
        /// <summary>
        /// Set in Transform_MMIResIni_To_SuiteXML, so the public GetParametersName and GetValue
        /// read the file named by the most recent conversion.
        /// </summary>
        private String path;
    }
}
