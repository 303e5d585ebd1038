using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace ElroBex.Tests
{
    public class ResToSuiteXmlTests : IDisposable
    {
        private readonly string res = Path.GetTempFileName();
        private readonly string xml = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(res);
            File.Delete(xml);
        }

        private XElement Transform(string resText)
        {
            File.WriteAllText(res, resText);
            new ResToSUITEXml().Transform_MMIResIni_To_SuiteXML("UUT-42", res, xml);
            return XElement.Load(xml).Element("TestCollection");
        }

        [Fact]
        public void ResultFileBecomesSuiteXml()
        {
            XElement collection = Transform("[Keypad]\nTEST_NAME=keypad\nResult=Passed\nKeys = 12\n[Display]\nTEST_NAME=display\nResult=Failed\nPixels=1024\nDead=3\n");

            Assert.Equal("UUT-42", collection.Element("UUT").Element("ID").Value);
            Assert.Equal("FAIL", collection.Element("PassFail").Element("DI").Element("V").Value);
            var tests = collection.Elements("Test").ToArray();
            Assert.Equal(new[] { "KEYPAD", "DISPLAY" }, tests.Select(t => t.Element("NodeName").Value));
            Assert.Equal("FAILED", tests[1].Element("PassFail").Element("DI").Element("V").Value);
            var outputs = tests[1].Descendants("Result").Select(r => r.Element("DI").Element("N").Value + "=" + r.Element("DI").Element("V").Value);
            Assert.Equal(new[] { "CASE_NAME=Display", "Result=FAILED", "Pixels=1024", "Dead=3" }, outputs);
            Assert.Equal("Keys=12", tests[0].Descendants("Result").Skip(2).Select(r => r.Element("DI").Element("N").Value + "=" + r.Element("DI").Element("V").Value).Single());
            byte[] md5 = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("KEYPAD"));
            Assert.Equal((md5[0] << 24) | (md5[1] << 16) | (md5[2] << 8) | md5[3], int.Parse(tests[0].Attribute("I").Value));
        }

        [Fact]
        public void TheConvertedFilesParametersAndValuesAreReadBack()
        {
            File.WriteAllText(res, "[Keypad]\nTEST_NAME=keypad\nResult=Passed\n[Display]\nTEST_NAME=display\nPixels = 1024\nDead=3\n");
            ResToSUITEXml converter = new ResToSUITEXml();
            converter.Transform_MMIResIni_To_SuiteXML("UUT-42", res, xml);

            Assert.Equal(new[] { "Pixels", "Dead" }, converter.GetParametersName("display"));
            Assert.Equal("1024", converter.GetValue("Display", "Pixels"));
            Assert.Equal("", converter.GetValue("Display", "Missing"));
        }

        [Fact]
        public void ParameterNamesLeaveOutTestNameAndResultWhicheverArePresent()
        {
            File.WriteAllText(res, "[Keypad]\nTEST_NAME=keypad\nResult=Passed\nKeys=12\n[Notes]\nOperator=7\n");
            ResToSUITEXml converter = new ResToSUITEXml();
            converter.Transform_MMIResIni_To_SuiteXML("UUT-42", res, xml);

            Assert.Equal(new[] { "Keys" }, converter.GetParametersName("Keypad"));
            Assert.Equal(new[] { "Operator" }, converter.GetParametersName("Notes"));
        }

        [Fact]
        public void OnlyFailedFailsTheRun()
        {
            XElement collection = Transform("[A]\nTEST_NAME=a\nResult=Error\n");

            Assert.Equal("PASS", collection.Element("PassFail").Element("DI").Element("V").Value);
        }

        [Fact]
        public void ValueBeforeAnySectionIsRejected()
        {
            Assert.Throws<NullReferenceException>(() => Transform("TEST_NAME=a\n[A]\nResult=Passed\n"));
        }
    }
}
