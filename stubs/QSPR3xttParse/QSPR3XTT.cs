// Stand-in for the QSPR3xttParse COM library (QSPR3XTT, the parser of QSPR RF calibration test
// trees, .xtt). It reads the tests of a tree written as XML:
// <XTT><Test Name=".." RealName=".."><Parameter Name=".." RealName=".." FirstFieldName=".."
// FirstFieldValue=".." SecondFieldName=".." SecondFieldValue=".." UserData="0"/></Test></XTT>
using System.Linq;
using System.Xml.Linq;

namespace QSPR3xttParse
{
    public class QSPR3XTT
    {
        private XElement[] tests = new XElement[0];

        public bool LoadRFCalXTT(string path)
        {
            try
            {
                tests = XDocument.Load(path).Root.Elements("Test").ToArray();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public int GetNumOfTests() { return tests.Length; }

        public string GetTestName(int test) { return (string)tests[test].Attribute("Name"); }

        public string GetRealName(int test) { return (string)tests[test].Attribute("RealName"); }

        public int GetNumOfTestParameter(int test) { return tests[test].Elements("Parameter").Count(); }

        public void GetTestParameterInfo(int test, int param, out string paramName, out string paramRealName,
            out string firstFieldName, out string firstFieldValue, out string secondFieldName, out string secondFieldValue, out int userData)
        {
            XElement p = tests[test].Elements("Parameter").ElementAt(param);
            paramName = (string)p.Attribute("Name");
            paramRealName = (string)p.Attribute("RealName");
            firstFieldName = (string)p.Attribute("FirstFieldName");
            firstFieldValue = (string)p.Attribute("FirstFieldValue");
            secondFieldName = (string)p.Attribute("SecondFieldName");
            secondFieldValue = (string)p.Attribute("SecondFieldValue");
            userData = (int?)p.Attribute("UserData") ?? 0;
        }
    }
}
