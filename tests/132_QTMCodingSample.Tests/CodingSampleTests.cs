using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

// QTMInfo keeps the plan's limits and the current test in static state.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QTMCodingSample.Tests
{
    /// <summary>
    /// The sample test DLL loaded by file into QTM's .NET kernel: its tests listed, their parameters
    /// read from properties, attributes and arguments, and run with the values given.
    /// </summary>
    public class CodingSampleTests
    {

        private readonly DotNetKernel kernel = new DotNetKernel();
        private readonly string[] tests;

        public CodingSampleTests()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "132_QTMCodingSample.dll"), ref list, false, ref hide));
            tests = list.Split(',');
        }

        internal static int Run(DotNetKernel kernel, string test, out Dictionary<string, string> outputs, params object[] nameValues)
        {
            object parameters = null;
            Assert.True(kernel.GetAllParamInfo(test, ref parameters));
            object[,] p = (object[,])parameters;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < p.GetLength(1); i++)
                    if ((string)p[0, i] == (string)nameValues[n])
                        p[3, i] = nameValues[n + 1];
            object results = null;
            int result = kernel.RunTest(test, ref parameters, ref results);
            object[,] r = (object[,])results ?? new object[4, 0];
            outputs = new Dictionary<string, string>();
            for (int i = 0; i < r.GetLength(1); i++)
                outputs[(string)r[0, i]] = Convert.ToString(r[3, i]);
            return result;
        }

        [Fact]
        public void ListsTheTestsOfEverySampleClass()
        {
            Assert.Contains("QTMCodingSample.TreeParamInfo.TestLimits", tests);
            Assert.Contains("QTMCodingSample.ArrayTest.DynamicOutputArray", tests);
            Assert.Contains("DebugMessageTests.TPLSample.TPLExample", tests);
        }

        [Theory]
        [InlineData("5", DotNetKernel.iPassed)]   // the lower limit of MyOutProperty is inside
        [InlineData("10", DotNetKernel.iPassed)]
        [InlineData("11", DotNetKernel.iFailed)]
        [InlineData("4", DotNetKernel.iFailed)]
        public void TestLimitsChecksTheInputAgainstTheOutputsLimits(string input, int expected)
        {
            // QTM hands the plan's limits over before it runs the test.
            string csv = Path.GetTempFileName();
            File.WriteAllLines(csv, new[] { "TestName,ParamName,LowerLimit,UpperLimit,Unit", "TestLimits,MyOutProperty,5,10," });
            QTMInfo.LoadParamInfoFromCSV(csv);
            QTMInfo.SetCurrentTestName("TestLimits", "Limits\\TestLimits");
            File.Delete(csv);
            Dictionary<string, string> outputs;
            Assert.Equal(expected, Run(kernel, "QTMCodingSample.TreeParamInfo.TestLimits", out outputs, "MyInProperty", input));
        }

        [Fact]
        public void ArgumentsAndOutArraysComeBackAsOutputs()
        {
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iPassed, Run(kernel, "QTMCodingSample.ArrayTest.DynamicOutputArray", out outputs, "noOfElts", "4"));
            Assert.Equal("0,1,2,3", outputs["outArray"]);

            Assert.Equal(DotNetKernel.iPassed, Run(kernel, "QTMCodingSample.NullableTests.TestIntNullable", out outputs,
                "myNormalIntArgument", "2", "myIntArgumentNullable", "40"));
            Assert.Equal("42", outputs["intOut"]);
        }

        [Fact]
        public void ArgumentDefaultsComeFromTheAttributes()
        {
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iPassed, Run(kernel, "QTMCodingSample.AttributeTests.TestWithPropertyAndArgAsParameter", out outputs));
            Assert.Equal(DotNetKernel.iFailed, Run(kernel, "QTMCodingSample.AttributeTests.TestWithPropertyAndArgAsParameter", out outputs, "inArgument", "99"));
        }

        [Fact]
        public void TheDataTableInputReachesItsTest()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("A");
            table.Rows.Add("1");
            Dictionary<string, string> outputs;
            Assert.Equal(DotNetKernel.iPassed, Run(kernel, "QTMCodingSample.DataTypeTests.TestDataTableDataTypesInput", out outputs, "DataTableDataTypeInput", table));
        }
    }
}
