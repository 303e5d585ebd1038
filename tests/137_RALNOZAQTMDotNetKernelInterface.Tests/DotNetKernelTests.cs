using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

namespace QTMDotNetKernelInterface.Tests
{
    /// <summary>
    /// The .NET kernel loading the sample test DLL by file, reading a test's parameters and running it.
    /// </summary>
    public class DotNetKernelTests
    {
        private static readonly string SampleDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "149_SampleDotNet.dll");

        private static DotNetKernel LoadSample(out string listOfTests)
        {
            DotNetKernel kernel = new DotNetKernel();
            listOfTests = "";
            bool hideTests = false;
            Assert.True(kernel.LoadTestDLL(SampleDll, ref listOfTests, false, ref hideTests));
            return kernel;
        }

        private static object Column(object[,] parameters, string name, int row)
        {
            for (int i = 0; i < parameters.GetLength(1); i++)
                if ((string)parameters[0, i] == name)
                    return parameters[row, i];
            throw new KeyNotFoundException(name);
        }

        private static void SetValue(object[,] parameters, string name, string value)
        {
            for (int i = 0; i < parameters.GetLength(1); i++)
                if ((string)parameters[0, i] == name)
                    parameters[3, i] = value;
        }

        [Fact]
        public void LoadsTheTestsOfTheDllByClassName()
        {
            string listOfTests;
            LoadSample(out listOfTests);

            string[] tests = listOfTests.Split(',');
            Assert.Contains("SampleDotNet.Sample.TestA", tests);
            Assert.Contains("SampleDotNet.Sample.ByteTest", tests);
            Assert.DoesNotContain("SampleDotNet.Sample.get_MeasuredValue", tests);
        }

        [Fact]
        public void ReadsTheParametersOfATestFromItsAttributesAndArguments()
        {
            string listOfTests;
            DotNetKernel kernel = LoadSample(out listOfTests);
            object info = null;

            Assert.True(kernel.GetAllParamInfo("SampleDotNet.Sample.TestA", ref info));
            object[,] parameters = (object[,])info;

            Assert.Equal(3, parameters.GetLength(1));
            Assert.Equal("10", Column(parameters, "Voltage", 3));
            Assert.Equal("Volts", Column(parameters, "Voltage", 7));
            Assert.Equal("Input", Column(parameters, "Voltage", 4));
            Assert.Equal("Output", Column(parameters, "MeasuredValue", 4));

            Assert.True(kernel.GetAllParamInfo("SampleDotNet.Sample.ByteTest", ref info));
            Assert.Equal("Output", Column((object[,])info, "Output", 4));
        }

        [Fact]
        public void RunsATestWithTheGivenValuesAndReturnsItsOutputs()
        {
            string listOfTests;
            DotNetKernel kernel = LoadSample(out listOfTests);
            List<string> debugText = new List<string>();
            DotNetTextOutEventHandler handler = (window, text, level) => debugText.Add(text);
            DebugMessage.OnTextOut += handler;
            try
            {
                object info = null;
                kernel.GetAllParamInfo("SampleDotNet.Sample.TestA", ref info);
                SetValue((object[,])info, "Voltage", "2.5");
                SetValue((object[,])info, "Power", "4");
                object results = null;

                int result = kernel.RunTest("SampleDotNet.Sample.TestA", ref info, ref results);

                Assert.Equal(DotNetKernel.iPassed, result);
                Assert.Equal("10", Column((object[,])results, "MeasuredValue", 3));
                string power;
                GlobalVariable.GetGlobalVariable("Power", out power);
                Assert.Equal("4", power);
                Assert.Contains("Measured Value: 10", debugText);
            }
            finally
            {
                DebugMessage.OnTextOut -= handler;
            }
        }

        [Fact]
        public void ConvertsArraysAndOutArgumentsBothWays()
        {
            string listOfTests;
            DotNetKernel kernel = LoadSample(out listOfTests);
            object info = null;
            object results = null;

            kernel.GetAllParamInfo("SampleDotNet.Sample.IntegerArrayTest", ref info);
            SetValue((object[,])info, "IntArray", "1,2,3,4,5");
            Assert.Equal(DotNetKernel.iPassed, kernel.RunTest("SampleDotNet.Sample.IntegerArrayTest", ref info, ref results));
            Assert.Equal("10,20,30,40,50", Column((object[,])results, "IntArrayOutput", 3));

            kernel.GetAllParamInfo("SampleDotNet.Sample.ByteTest", ref info);
            SetValue((object[,])info, "Input", "230");
            kernel.RunTest("SampleDotNet.Sample.ByteTest", ref info, ref results);
            Assert.Equal("24", Column((object[,])results, "Output", 3));
        }

        [Theory]
        [InlineData("1,2,3", DotNetKernel.iFailed)]      // the test returns false for a short array
        [InlineData("1,x,3,4,5", DotNetKernel.iException)] // a value that does not convert
        public void ReportsFailuresAndExceptions(string values, int expected)
        {
            string listOfTests;
            DotNetKernel kernel = LoadSample(out listOfTests);
            object info = null;
            object results = null;
            kernel.GetAllParamInfo("SampleDotNet.Sample.IntegerArrayTest", ref info);
            SetValue((object[,])info, "IntArray", values);

            Assert.Equal(expected, kernel.RunTest("SampleDotNet.Sample.IntegerArrayTest", ref info, ref results));
        }

        [Fact]
        public void UnknownTestIsAnException()
        {
            string listOfTests;
            DotNetKernel kernel = LoadSample(out listOfTests);
            object info = new object[12, 0];
            object results = null;

            Assert.Equal(DotNetKernel.iException, kernel.RunTest("SampleDotNet.Sample.NoSuchTest", ref info, ref results));
        }
    }
}
