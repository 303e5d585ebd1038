using System;
using System.IO;
using System.Threading;
using RALNOZA.QTMLabViewKernel;
using Xunit;

namespace QTMLabViewKernel.Tests
{
    /// <summary>
    /// The LabVIEW kernel on a VI of the LabVIEW stand-in (a file holding the VI's exported strings).
    /// </summary>
    public class LabViewKernelTests : IDisposable
    {
        private const string ViStrings =
            "<VI syntaxVersion=11 LVversion=8508002 revision=4 name=\"Supply.vi\">\n" +
            "<TITLE><NO_TITLE name=\"Supply.vi\"></TITLE>\n" +
            "<CONTENT>\n" +
            "<CONTROL ID=80 type=\"Numeric\" name=\"Voltage\">\n<DESC>Supply <<B>>voltage<</B>></DESC>\n<TIP>Input to the supply</TIP>\n</CONTROL>\n" +
            "<CONTROL ID=81 type=\"String\" name=\"Port\">\n<DESC>GPIB port</DESC>\n<TIP>Input</TIP>\n</CONTROL>\n" +
            "<CONTROL ID=82 type=\"Numeric\" name=\"Current\">\n<DESC>Measured current</DESC>\n<TIP>Output of the meter</TIP>\n</CONTROL>\n" +
            "<CONTROL ID=83 type=\"Numeric\" name=\"Scratch\">\n<DESC>not a parameter</DESC>\n<TIP>internal</TIP>\n</CONTROL>\n" +
            "</CONTENT>\n</VI>\n";

        private readonly string vi = Path.Combine(Path.GetTempPath(), "Supply-" + Guid.NewGuid().ToString("N") + ".vi");

        public LabViewKernelTests()
        {
            File.WriteAllText(vi, ViStrings);
            // The kernel exports VI strings to c:\Talvavan\QSPR\Temp, which it expects to exist
            // (under MONO_IOMAP=all Mono maps it to that relative folder).
            Directory.CreateDirectory(Path.Combine("c:", "Talvavan", "QSPR", "Temp"));
        }

        public void Dispose()
        {
            File.Delete(vi);
        }

        [Fact]
        public void ReadsTheInputsAndOutputsOfAVi()
        {
            LabViewKernel kernel = new LabViewKernel();
            object info = null;

            Assert.True(kernel.GetAllParamInfo(vi, ref info));

            object[,] parameters = (object[,])info;
            Assert.Equal(3, parameters.GetLength(1));
            Assert.Equal(new object[] { "Voltage", "Port", "Current" }, new[] { parameters[0, 0], parameters[0, 1], parameters[0, 2] });
            Assert.Equal("Double", parameters[1, 0]);
            Assert.Equal("String", parameters[1, 1]);
            Assert.Equal("Input", parameters[4, 0]);
            Assert.Equal("Output", parameters[4, 2]);
            Assert.Equal("Supply  voltage ", parameters[8, 0]);
        }

        [Fact]
        public void RunsAViWithItsValuesAndReportsItDone()
        {
            LabViewKernel kernel = new LabViewKernel();
            ManualResetEvent done = new ManualResetEvent(false);
            string name = null;
            int result = -1;
            object outputs = null;
            kernel.OnVIDone += (viName, testResult, objParams) => { name = viName; result = testResult; outputs = objParams; done.Set(); };
            // Rows: name, value, lower limit, upper limit, elements, IO type, unit, description.
            object parameters = new object[,]
            {
                { "Supply.Voltage", "3.8", "", "", 1, "Input", "V", "Supply voltage" },
                { "Supply.Port", "GPIB0", "", "", 1, "Input", "", "Supply port" },
                { "Current", "0", "0.1", "0.5", 1, "Output", "A", "Measured current" },
            };
            object properties = new object[] { "Supply test", "", false, false };

            Assert.True(kernel.RunTest(vi, ref parameters, ref properties));

            Assert.True(done.WaitOne(10000));
            Assert.Equal("Supply test", name);
            Assert.Equal(LabViewKernel.iPassed, result);
            object[,] results = (object[,])outputs;
            Assert.Equal("3.8", results[3, 0]);
            Assert.Equal("Supply.Port", results[0, 1]);
            Assert.Equal("GPIB0", results[3, 1]);
            Assert.Equal("0.5", results[5, 2]);
            Assert.Equal("0.1", results[6, 2]);
        }

        [Fact]
        public void ARunWithoutItsParametersEndsAsAnException()
        {
            LabViewKernel kernel = new LabViewKernel();
            ManualResetEvent done = new ManualResetEvent(false);
            int result = -1;
            kernel.OnVIDone += (viName, testResult, objParams) => { result = testResult; done.Set(); };
            // QTM hands the kernel null where it cannot build a test's parameter array.
            object parameters = null;
            object properties = new object[] { "Supply test", "", false, false };

            Assert.True(kernel.RunTest(vi, ref parameters, ref properties));

            Assert.True(done.WaitOne(10000));
            Assert.Equal(LabViewKernel.iException, result);
        }

        [Fact]
        public void MissingViIsNoTest()
        {
            LabViewKernel kernel = new LabViewKernel();
            object info = null;
            object parameters = new object[0, 8];
            object properties = new object[] { "x", "", false, false };

            Assert.False(kernel.GetAllParamInfo(vi + ".missing", ref info));
            Assert.False(kernel.RunTest(vi + ".missing", ref parameters, ref properties));
        }

        [Fact]
        public void ListsAViUnderItsNameWithoutExtension()
        {
            string list = "";
            Assert.True(new LabViewKernel().LoadTestDLL(vi, ref list));
            Assert.Equal(Path.GetFileNameWithoutExtension(vi) + ",", list);
        }
    }
}
