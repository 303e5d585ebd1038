using System;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.QTMInterface;
using RALNOZA.QTMXmlSchema;
using XmlForDB;
using Xunit;

// GlobalInformation's variables and the e-mail results' list of copied logs are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XmlForDB.Tests
{
    public class XmlForDBTests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "xmlfordb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ConvertingAResultFileRunsUpToTheDatabaseConnection()
        {
            // No SQL Server runs here: the conversion reads the file and stops at the connection.
            string file = Path.Combine(NewFolder(), "result.xml");
            ROOT root = new ROOT { ConfigInfo = new Config { UUT_SN = "SN1", Result = "PASS", StartTime = "2024-01-02 10:00:00", Server = "127.0.0.1", Database = "QTM" } };
            using (StreamWriter writer = new StreamWriter(file))
                new XmlSerializer(typeof(ROOT)).Serialize(writer, root);

            ConvertQTMToDB convertor = new ConvertQTMToDB(file);
            convertor.ConnectionTimeout = 1;
            string warning;
            bool badFile;

            Assert.False(convertor.StartConversion(file, out warning, out badFile));
            Assert.Equal("127.0.0.1", convertor.ServerName);
            Assert.Contains("Connect", warning);   // Mono's SqlClient: "Snix_Connect (provider: SNI_PN7, error: 40 ...)"
        }

        [Fact]
        public void AControlCharacterIsDroppedFromTheSessionDataButTheTextIsKept()
        {
            // A value that XML cannot hold makes the session data go through the cleanup path.
            Config config = new Config { UUT_SN = "SN\u0001", Comments = "Done; Pass" };
            ConvertQTMToDB convertor = new ConvertQTMToDB("result.xml");

            string xml = typeof(ConvertQTMToDB).GetMethod("SerializeObject", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(convertor, new object[] { config }).ToString();

            Assert.Contains(">SN<", xml);
            Assert.Contains(">Done; Pass<", xml);
        }

        // Copied pages are linked by their path from the TestCaseLogs folder on; a page that is
        // not copied may sit in any folder.
        [Theory]
        [InlineData("TestCaseLogs")]
        [InlineData("Logs")]
        public void TheResultsPageIsRenderedWithItsHeaderFromTheLog(string logFolder)
        {
            string folder = NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, logFolder));
            string log = Path.Combine(folder, logFolder, "Run_1.xml");
            File.WriteAllText(log, "<Run><Test Name=\"Tx__Power_ _Low\"/></Run>");
            string styleSheet = Path.Combine(folder, "log.xsl");
            File.WriteAllText(styleSheet,
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"html\"/>" +
                "<xsl:template match=\"/\"><html><body><xsl:value-of select=\"Run/Test/@Name\"/></body></html></xsl:template></xsl:stylesheet>");
            GlobalInformation.SetGlobalVariable("EMAIL_FILE", log);
            HTMLEmailResults.ClearCopiedLogFiles();
            HTMLEmailResults results = new HTMLEmailResults(folder, folder, styleSheet, "", "", false);
            HtmlLogData data = new HtmlLogData { passed = 8, failed = 1, skipped = 1, testPlanName = "Plan A", result = "FAIL", didTestUnitEnd = true };

            results.CopyAndEmailTestPlanResults(data, false);

            string html = File.ReadAllText(Path.Combine(folder, logFolder, "Run_1.html"));
            Assert.Contains("<H2>Plan:Plan A</H2>", html);
            Assert.Contains("<TD>Total</TD><TD>10</TD>", html);
            Assert.Contains("Tx:Power | Low", html);
            Assert.DoesNotContain("location.reload", html);
        }

        [Fact]
        public void FoldersCollectTheTestsRunInsideThem()
        {
            TestTreeFolderStructure structure = new TestTreeFolderStructure();
            Test folder = new Test { TestName = "Folder" };
            Test temp = new Test { TestName = "TempFolder" };
            Test inner = new Test { TestName = "Inner" };
            Test last = new Test { TestName = "Last" };

            structure.StartFolder(folder);
            structure.AddTestToCurrentFolder(inner);
            structure.EndFolder(folder);
            structure.StartFolder(temp);
            structure.AddTestToCurrentFolder(last);
            structure.EndFolder(temp);          // a TempFolder closes nothing and gets no children

            Assert.Equal(new[] { "Inner" }, Array.ConvertAll(folder.ChildTests.ToArray(), t => t.TestName));
            Assert.Null(temp.ChildTests);
        }
    }
}
