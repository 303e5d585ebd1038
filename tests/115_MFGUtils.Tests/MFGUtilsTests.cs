using System;
using System.IO;
using RALNOZA.QTMDotNetKernel;
using Xunit;

// The steps share one static phone connection.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MFGUtils.Tests
{
    /// <summary>
    /// The factory steps run as a test tree runs them (loaded by the .NET kernel) against the
    /// QMSL phone stand-in, which keeps the NV items the steps write.
    /// </summary>
    public class MFGUtilsTests
    {
        private readonly DotNetKernel kernel = new DotNetKernel();

        public MFGUtilsTests()
        {
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "115_MFGUtils.dll"), ref tests, false, ref hide));
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("MFG_Utils.PhoneWrapper.ConnnectToPhone", out results, "ReturnDelay", "0"));
            Assert.Equal("1", Output(results, "ComPort"));
        }

        private int Run(string test, out object[,] results, params string[] nameValues)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(test, ref info));
            object[,] parameters = (object[,])info;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < parameters.GetLength(1); i++)
                    if ((string)parameters[0, i] == nameValues[n])
                        parameters[3, i] = nameValues[n + 1];
            object output = null;
            int result = kernel.RunTest(test, ref info, ref output);
            results = (object[,])output;
            return result;
        }

        private static string Output(object[,] results, string name)
        {
            for (int i = 0; i < results.GetLength(1); i++)
                if ((string)results[0, i] == name)
                    return Convert.ToString(results[3, i]);
            throw new ArgumentException(name);
        }

        [Theory]
        [InlineData("Hex", "0x1234", "2", "0x1234")]      // digits packed two a byte, least significant first
        [InlineData("Hex", "0x12345", "3", "0x012345")]   // an odd count: the last digit alone
        [InlineData("Char", "SN-77", "0", "SN-77")]
        public void AnNvItemWrittenIsReadBack(string type, string value, string bytes, string expected)
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("MFG_Utils.NV_Functions.NV_WriteItem", out results, "NV_ID", "3001", "NV_Type", type, "NV_InputValue", value));
            Assert.Equal(DotNetKernel.iPassed, Run("MFG_Utils.NV_Functions.NV_ReadItem", out results, "NV_ID", "3001", "NV_Type", type, "NV_NumBytes", bytes));
            Assert.Equal(expected, Output(results, "NV_OutputValue"));
        }

        [Fact]
        public void TheSerialNumberIsKeptInThePhone()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("MFG_Utils.DataTrackingInfo.WriteTrackingInfoSerialNumber", out results, "SERIAL_NUMBER_WRITE", "QF12345"));
            Assert.Equal(DotNetKernel.iPassed, Run("MFG_Utils.DataTrackingInfo.ReadTrackingInfoSerialNumber", out results));
            Assert.Equal("QF12345", Output(results, "SERIAL_NUMBER_READ"));
        }

        [Fact]
        public void NothingIsReadFromAPhoneThatIsPoweredOff()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("MFG_Utils.PhoneWrapper.PowerOffPhone", out results));
            Assert.NotEqual(DotNetKernel.iPassed, Run("MFG_Utils.NV_Functions.NV_ReadItem", out results, "NV_ID", "3001", "NV_Type", "Hex", "NV_NumBytes", "2"));
        }
    }
}
