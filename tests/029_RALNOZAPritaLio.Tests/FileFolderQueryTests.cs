using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Cecil;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.PritaLio.Utilities;
using RALNOZA.QTMXmlSchema;
using Xunit;

namespace RALNOZA.PritaLio.Tests
{
    /// <summary>
    /// The file/folder query plug-in's data path: QTM result files in, one table of rows out,
    /// rows written back out as suite files.
    /// </summary>
    public class FileFolderQueryTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "pritalio-query-" + Guid.NewGuid().ToString("N"));

        public FileFolderQueryTests() { Directory.CreateDirectory(folder); }

        public void Dispose() { Directory.Delete(folder, true); }

        string WriteUnit(string name, string serial, double power)
        {
            QTMFormatUnitData unit = new QTMFormatUnitData();
            unit.AddStandardConfig(serial, QTMFormatUnitData.Result.Passed, "03/04/2025 10:00:00", "03/04/2025 10:05:00",
                "BENCH1", "77", "WS1", "MCN9", "", QTMFormatUnitData.ExtendedDataType.No, "");
            unit.AddTest("TxPower", QTMFormatUnitData.Result.Passed, "1", TimeSpan.FromSeconds(2), "");
            unit.AddLoopConditionsToCurrentTest("Band", "PCS");
            unit.AddParamToCurrentTest("Power", "dBm", power, "24", "20");
            unit.AddParamToCurrentTest("Current", "mA", 310, "400", "100");
            unit.WriteXml(folder, name);
            return folder + "\\" + name + ".xml";
        }

        [Fact]
        public void QtmFilesBecomeOneTableEachRowMarkedWithItsFile()
        {
            var files = new List<FileItem>
            {
                new FileItem { FullPath = WriteUnit("unit1", "SN1", 21.5) },
                new FileItem { FullPath = WriteUnit("unit2", "SN2", 22.5) },
            };

            DataTable table = QTMToSUITEXmlConvertor.ConvertQtmDataToDataTable(files);

            Assert.Equal(4, table.Rows.Count);
            Assert.Equal(new object[] { 1, 1, 2, 2 }, table.AsEnumerable().Select(r => r["SessionDataRID"]).Select(v => (object)Convert.ToInt32(v)).ToArray());
            Assert.Equal("SN2", table.Rows[2]["UUT_SN"]);
        }

        [Fact]
        public void FilterIsAppliedToEachFileBeforeMerging()
        {
            var files = new List<FileItem> { new FileItem { FullPath = WriteUnit("unit1", "SN1", 21.5) } };

            DataTable table = QTMToSUITEXmlConvertor.ConvertQtmDataToDataTable(files, t =>
            {
                var keep = t.Clone();
                t.AsEnumerable().Where(r => r["ParameterName"].ToString() == "Power").ToList().ForEach(r => keep.ImportRow(r));
                return keep;
            });

            Assert.Single(table.Rows.Cast<DataRow>());
        }

        [Theory]
        [InlineData("c_run.xml", "", "q_run.xml")]
        [InlineData("run.xml", "out", "q_run.xml")]
        public void QsprFileNameReplacesTheQtmPrefix(string qtmName, string targetFolder, string expected)
        {
            string target = string.IsNullOrEmpty(targetFolder) ? "" : Path.Combine(folder, targetFolder);
            string name = QTMToSUITEXmlConvertor.GetQSPRFileName(new FileInfo(Path.Combine(folder, qtmName)), target);
            Assert.Equal(Path.Combine(string.IsNullOrEmpty(target) ? folder : target, expected), name);
        }

        [Fact]
        public void QueryPluginIsExportedForThePluginLoader()
        {
            // MEF (MefPluginLoader) finds plug-ins by their Export attribute; WPF views in the plug-in
            // assembly keep Mono from loading its types, so the attribute is read from the file.
            string dll = typeof(QTMToSUITEXmlConvertor).Assembly.Location;
            var module = ModuleDefinition.ReadModule(dll);
            var type = module.GetType("RALNOZA.PritaLio.Plugins.QueryPlugins.FileFolderQueryPlugin");
            var export = type.CustomAttributes.Single(a => a.AttributeType.Name == "ExportAttribute");
            Assert.Equal("RALNOZA.PritaLio.PritaLioInterface.QueryPlugin", ((TypeReference)export.ConstructorArguments[0].Value).FullName);
            Assert.Equal("RALNOZA.PritaLio.PritaLioInterface.QueryPlugin", type.BaseType.FullName);
        }
    }
}
