/*
 * Loads an XML format descriptor once, at construction, and collects attribute values into three
 * name lists. Loop-condition names come from Discriminator, IndexedParam and Series/IndVar ids;
 * parameter names come from Result resID and Series/DepVar ids; test names come from testID on
 * Result and Series. The stored lists keep duplicates in query order, and each property returns a
 * new de-duplicated copy.
 */
using RALNOZA.PritaLio.PritaLioInterface;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    public class FormatDescriptorFile : ITestData
    {
        private List<string> testNames = new List<string>();
        private List<string> parameterNames = new List<string>();
        private List<string> loopConditionNames = new List<string>();

        public FormatDescriptorFile(string filePath)
        {
            ParseFormatDescriptorFile(filePath);
        }

        private void ParseFormatDescriptorFile(string filePath)
        {
            XPathDocument doc;
            // DTDs are parsed, but with no resolver, so external resources the file references are
            // not fetched.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(filePath, settings))
            {
                // XPathDocument keeps the whole tree in memory, so the reader can be disposed
                // straight after loading.
                doc = new XPathDocument(reader);
            }
            XPathNavigator nav = doc.CreateNavigator();

            loopConditionNames.AddRange(GetValuesFromXQuery(nav, "//Discriminator/@id"));
            loopConditionNames.AddRange(GetValuesFromXQuery(nav, "//IndexedParam/@id"));
            loopConditionNames.AddRange(GetValuesFromXQuery(nav, "//Series/IndVar/@id"));

            parameterNames.AddRange(GetValuesFromXQuery(nav, "//Result/@resID"));
            parameterNames.AddRange(GetValuesFromXQuery(nav, "//Series/DepVar/@id"));

            // Distinct keeps first occurrences, so Result values are listed before Series values.
            testNames.AddRange(GetValuesFromXQuery(nav, "//Result/@testID"));
            testNames.AddRange(GetValuesFromXQuery(nav, "//Series/@testID"));
        }

        private IEnumerable<string> GetValuesFromXQuery(XPathNavigator xNav, string xQuery)
        {
            // This is an iterator method, so the select runs when AddRange enumerates it; when
            // nothing matches, it yields nothing.
            XPathNodeIterator xIterate = xNav.Select(xQuery);
            if (xIterate.Count > 0)
            {
                while (xIterate.MoveNext())
                {
                    // For an attribute node, Value is its text: id="T1" yields T1.
                    yield return xIterate.Current.Value;
                }
            }
        }

        public List<string> TestNames
        {
            // Each call builds a new list, so stored [A, B, A] returns [A, B], and editing the
            // result leaves the stored names unchanged.
            get { return testNames.Distinct().ToList(); }
        }

        public List<string> ParameterNames
        {
            get { return parameterNames.Distinct().ToList(); }
        }

        public List<string> LoopConditionNames
        {
            get { return loopConditionNames.Distinct().ToList(); }
        }
    }
}
