using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RALNOZA.ELNEVIK.DM.ApplicationsManager;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using Xunit;

namespace ApplicationsManager.Tests
{
    public class ReportGeneratorTests
    {
        private static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        [Fact]
        public void OutputDataOfEachDescriptorHoldsTheMultiDimensionTable()
        {
            var generator = new ReportGenerator();
            generator.LoadDescriptor(Data("fd_multi.xml"));
            generator.SetInputFormat("SuiteSchemaInputPlugin");
            generator.LoadSourceData(new List<string> { Data("unit1.xml"), Data("unit2.xml") });

            Dictionary<string, DescriptorAppliedData> outputData = generator.GenerateOutputDataAfterPluginProcessing("CSVFormatter");

            var table = ((MultiDimensionData)outputData["fd_multi.xml"].OutputGroupSetList[0].OutputGroupList[0].OutputDataList[0]).DataTbl;
            Assert.Equal(new[] { " ", "10", "20" }, table.Columns.Cast<DataColumn>().Select(col => col.ColumnName));
            Assert.Equal(new object[] { "SN002", "19.5", "22.5" }, table.Rows[1].ItemArray);
        }
    }
}
