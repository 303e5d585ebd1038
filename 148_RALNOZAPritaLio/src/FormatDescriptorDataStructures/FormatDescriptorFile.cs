/*
 * Reads a format descriptor XML file once, at construction, and collects three name lists from
 * attribute values found anywhere in the document. Loop-condition names come from discriminator,
 * indexed-parameter and series independent-variable ids; parameter names come from result and
 * series dependent-variable ids; test names come from result and series test ids. Each public list
 * property returns a fresh de-duplicated copy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    public class FormatDescriptorFile: ITestData
    {
        public FormatDescriptorFile(string filePath)
        {
            ParseFormatDescriptorFile(filePath);
        }

        private void ParseFormatDescriptorFile(string filePath)
        {
            XPathDocument xDoc;
            // DTD processing is ignored and no resolver is set, so external entities and schemas
            // are not fetched while reading.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(filePath, settings))
            {
                // XPathDocument keeps the parsed tree in memory, so the reader can be closed
                // before any query runs.
                xDoc = new XPathDocument(reader);
            }

            XPathNavigator xNav = xDoc.CreateNavigator();

            loopConditionNames.AddRange(GetValuesFromXQuery(xNav, "//Discriminator/@id"));
            loopConditionNames.AddRange(GetValuesFromXQuery(xNav, "//IndexedParam/@id"));
            loopConditionNames.AddRange(GetValuesFromXQuery(xNav, "//Series/IndVar/@id"));

            parameterNames.AddRange(GetValuesFromXQuery(xNav, "//Result/@resID"));
            parameterNames.AddRange(GetValuesFromXQuery(xNav, "//Series/DepVar/@id"));

            testNames.AddRange(GetValuesFromXQuery(xNav, "//Result/@testID"));
            testNames.AddRange(GetValuesFromXQuery(xNav, "//Series/@testID"));
        }

        private IEnumerable<string> GetValuesFromXQuery(XPathNavigator xNav, string xQuery)
        { 
            XPathNodeIterator xIter = xNav.Select(xQuery);

            if (xIter.Count > 0)
            {
                while (xIter.MoveNext())
                {
                    yield return xIter.Current.Value;
                }
            }
        }

        List<string> testNames = new List<string>();
        public List<string> TestNames
        {
            get
            {
                // Distinct keeps first-seen order, so stored names [T1, T2, T1] return [T1, T2].
                // Each call builds a new list, and edits to it do not reach the stored names.
                return testNames.Distinct().ToList();
            }
        }

        List<string> parameterNames = new List<string>();
        public List<string> ParameterNames
        {
            get
            {
                return parameterNames.Distinct().ToList();
            }
        }

        List<string> loopConditionNames = new List<string>();
        public List<string> LoopConditionNames
        {
            get
            {
                return loopConditionNames.Distinct().ToList();
            }
        }
    }
}
