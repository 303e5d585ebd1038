using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MelvaTo;
using Mono.Cecil;
using Mono.Cecil.Cil;
using RALNOZA.PritaLio.Plugins.ResultPlugins;
using Xunit;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.Tests
{
    /// <summary>
    /// The grid result plug-in names WPF types in its fields, so Mono can't load it: its join to
    /// PritaLio is read from the built plug-in, and the table it shapes (MelvaTo's views, in the
    /// order FormatData calls them) and the CSV it writes (DataExporter) are run for real.
    /// </summary>
    public class DataGridResultsPluginTests
    {
        [Fact]
        public void PluginIsExportedToPritaLioAndFormatsReceivedDataWithMelvaTo()
        {
            var module = ModuleDefinition.ReadModule(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "008_RALNOZAPritaLioPluginsResultPlug.dll"));
            var plugin = module.GetType("RALNOZA.PritaLio.Plugins.ResultPlugins.DataGridResultsPlugin");
            var export = plugin.CustomAttributes.Single(a => a.AttributeType.Name == "ExportAttribute");
            Assert.Equal("RALNOZA.PritaLio.PritaLioInterface.ResultsPlugin", ((TypeReference)export.ConstructorArguments[0].Value).FullName);

            string[] calls = plugin.Methods.Single(m => m.Name == "FormatData").Body.Instructions
                .Where(i => i.OpCode == OpCodes.Call).Select(i => (MethodReference)i.Operand)
                .Where(m => m.DeclaringType.FullName == "MelvaTo.FormatFunctions").Select(m => m.Name).Distinct().ToArray();
            Assert.Equal(new[] { "ParseRunTitle", "ParseLoopConditions", "GetDataInLongView", "GetDataInLongWideView", "GetDataInExpandedOrWideView", "GetDataInLongWideViewWithStatistics" }, calls);
        }

        static DataTable Rows()
        {
            var t = new DataTable();
            foreach (var c in "SessionDataRID|UUT_SN|TestName|ParameterName|ScnValue|LowerLimit|NumValue|UpperLimit|CharValue|RunTitle".Split('|'))
                t.Columns.Add(c);
            t.Rows.Add("1", "SN1", "T1", "P1", "Temp__25", "0", "1", "5", null, "TestSetName__Cal");
            t.Rows.Add("1", "SN1", "T1", "P2", "", null, null, null, "PASS", "TestSetName__Cal");
            t.Rows.Add("2", "SN2", "T1", "P1", "Temp__25", "0", "3", "5", null, "TestSetName__Cal");
            t.Rows.Add("2", "SN2", "T1", "P2", "", null, null, null, "FAIL", "TestSetName__Cal");
            return t;
        }

        /// <summary>The plug-in's FormatData steps for a query result in the given view.</summary>
        static DataTable Format(string view)
        {
            List<string> names;
            string error;
            bool cancelled = false;
            var args = new FormatArgs();
            DataTable data = FormatFunctions.ParseRunTitle(Rows(), true, out names, out error);
            args.DataSource = data;
            if (view == FormatTypes.NoFormat)
                return FormatFunctions.ParseLoopConditions(data, true, out names, out error);
            if (view == FormatTypes.LongView)
                return FormatFunctions.GetDataInLongView(ref args, out error, ref cancelled);
            if (view == FormatTypes.LongWideView)
                return FormatFunctions.GetDataInLongWideView(ref args, out error, out cancelled);
            if (view == FormatTypes.StatisticsView)
                return FormatFunctions.GetDataInLongWideViewWithStatistics(ref args, out error, out cancelled);
            if (view == FormatTypes.WideView)
            {
                args.DataSource = FormatFunctions.ParseLoopConditions(data, false, out names, out error);
                args.SelectedFormatOption = FormatFunctions.FormatOptions.Extended;
                args.IgnoreLoopConditions = true;
            }
            return FormatFunctions.GetDataInExpandedOrWideView(ref args, out error, out cancelled);
        }

        [Theory]
        [InlineData("No Format", "SessionDataRID,UUT_SN,TestName,ParameterName,ScnValue,LowerLimit,NumValue,UpperLimit,CharValue,RunTitle,TestSetName,Temp", "1,SN1,T1,P1,Temp__25,0,1,5,,TestSetName__Cal,Cal,25", 4)]
        [InlineData("LongView", "UUT_SN,TestName,ParameterName,LowerLimit,Value,UpperLimit", "SN1,T1,P1,0,1,5", 4)]
        [InlineData("LongWideView", "TestName,ParameterName,ScnValue,LowerLimit,UpperLimit,SN1,SN2,DataIdentifier", "T1,P1,Temp__25,0,5,1,3,\"T1,P1,Temp__25\"", 2)]
        [InlineData("Statistics View", "TestName,ParameterName,ScnValue,LowerLimit,UpperLimit,SN1,SN2,DataIdentifier,Min,Max,Mean,STD. Dev,Q1,Q3,Median,Number of Units", "T1,P1,Temp__25,0,5,1,3,\"T1,P1,Temp__25\",1,3,2,", 2)]
        [InlineData("WideView", "UUT_SN,TestSetName,Temp,\"T1,P1\",\"T1,P2\"", "SN1,Cal,25,1,", 4)]
        [InlineData("Extended", "UUT_SN,TestSetName,\"T1,P1,Temp__25\",\"T1,P2\"", "SN1,Cal,1,PASS", 2)]
        public void ResultTableIsExportedToCsvInEachView(string view, string header, string firstRow, int rows)
        {
            string csv = Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N"), "out.csv");

            new DataExporter().ExportToCsv(csv, Format(view));

            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(header, lines[0]);
            Assert.StartsWith(firstRow, lines[1]);
            Assert.Equal(rows + 1, lines.Length);
        }

        [Fact]
        public void CsvQuotesQuotesAndCommasAndWritesNothingForAnEmptyTable()
        {
            string dir = Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N"));
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Note");
            new DataExporter().ExportToExcel(Path.Combine(dir, "empty.xls"), table);
            table.Rows.Add("a\"b", "x,y");
            new DataExporter().ExportToCsv(Path.Combine(dir, "one.csv"), table);

            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "empty.xls")));
            Assert.Equal(new[] { "Name,Note", "\"a\"\"b\",\"x,y\"" }, File.ReadAllLines(Path.Combine(dir, "one.csv")));
        }

        [Fact]
        public void CsvQuotesAValueWithALoneLineBreak()
        {
            string csv = Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N"), "out.csv");
            var table = new DataTable();
            table.Columns.Add("Note");
            table.Rows.Add("a\rb");

            new DataExporter().ExportToCsv(csv, table);

            Assert.Contains("\"a\rb\"", File.ReadAllText(csv));
        }
    }
}
