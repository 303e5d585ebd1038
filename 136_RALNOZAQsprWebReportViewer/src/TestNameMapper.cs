/*
 * Stores pairs of test names under two naming schemes and saves them to, or loads them from, an
 * XML file. Serialize writes the whole mapper with XmlSerializer, replacing the file's contents.
 * Deserialize reads the file back, ignoring any DTD and resolving no external resources. The list
 * keeps pairs in insertion order, and nothing here checks for duplicates or null names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.QsprWebReportViewer
{
    [Serializable]
    public class TestNamePair
    {
        private string qsprTestName = null;
        public string QsprTestName
        {
            get { return qsprTestName; }
            set { qsprTestName = value; }
        }

        private string suiteTestName = null;
        public string SuiteTestName
        {
            get { return suiteTestName; }
            set { suiteTestName = value; }
        }
    }

    [Serializable]
    public class TestNameMapper
    {
        /// <summary>
        /// The list starts empty rather than null, so a new mapper can take pairs at once and
        /// serializes as an empty list.
        /// </summary>
        private List<TestNamePair> testNamePair = new List<TestNamePair>();
        public List<TestNamePair> TestNamePairList
        {
            get { return testNamePair; }
            set { testNamePair = value; }
        }

        public static void Serialize(TestNameMapper testNameMapper, string fileName)
        {
            // StreamWriter creates the file or overwrites an existing one, and writes UTF-8.
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                XmlSerializer ser = new XmlSerializer(typeof(TestNameMapper));
                ser.Serialize(sw, testNameMapper);
                sw.Close();
            }
        }

        /// <summary>
        /// A missing file throws FileNotFoundException, and malformed XML throws from the
        /// serializer rather than returning null.
        /// </summary>
        public static TestNameMapper Deserialize(string fileName)
        {
            TestNameMapper mapper = null;
            using (StreamReader sr = new StreamReader(fileName))
            {
                XmlSerializer ser = new XmlSerializer(typeof(TestNameMapper));
                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                xmlSettings.DtdProcessing = DtdProcessing.Ignore;
                xmlSettings.XmlResolver = null;
                object obj;
                using (XmlReader xmlReader = XmlReader.Create(sr, xmlSettings))
                {
                    obj = ser.Deserialize(xmlReader);
                }
                sr.Close();
                mapper = obj as TestNameMapper;
            }

            return mapper;
        }
    }
}
