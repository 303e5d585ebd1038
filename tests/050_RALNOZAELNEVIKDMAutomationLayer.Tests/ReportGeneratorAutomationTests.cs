using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RALNOZA.ELNEVIK.DM.AutomationLayer;
using RALNOZA.ELNEVIK.DM.DataStructures;
using Xunit;

namespace AutomationLayer.Tests
{
    public class ReportGeneratorAutomationTests
    {
        private class ListLogger : ILogger
        {
            public readonly List<string> Messages = new List<string>();

            public void WriteLog(string message, LogType logType)
            {
                Messages.Add(logType + ": " + message);
            }
        }

        private static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        [Fact]
        public void AutomationClientRunsAReportThroughTheInterface()
        {
            string outDir = Path.Combine(Path.GetTempPath(), "dm_auto_" + Guid.NewGuid().ToString("N"));
            var logger = new ListLogger();
            IReportGenerator generator = new ReportGeneratorAutomation();
            generator.LoggerList = new List<ILogger> { logger };

            generator.LoadDescriptor(Data("fd.xml"));
            generator.SetInputFormat("SuiteSchemaInputPlugin");
            generator.LoadSourceData(new[] { Data("unit1.xml") });
            generator.GenerateReport("CSVFormatter", outDir);

            try
            {
                Assert.Equal(",10,20.5", File.ReadAllLines(Path.Combine(outDir, "Tx_0_0_0.csv"))[4]);
                Assert.Contains(logger.Messages, message => message.StartsWith("Information: Output files generated at"));
            }
            finally
            {
                Directory.Delete(outDir, true);
            }
        }
    }
}
