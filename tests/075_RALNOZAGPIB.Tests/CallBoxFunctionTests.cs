using System;
using System.IO;
using RALNOZA.GPIB;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZAGPIB.Tests
{
    /// <summary>
    /// The QTM test class's steps as a test tree runs them: loaded and run by the .NET kernel (the
    /// class's constructor is private), on a stand-in NI-488.2 instrument; the signal the call box
    /// sees is put into the instrument's state.
    /// </summary>
    public class CallBoxFunctionTests
    {
        private const byte Address = 14;
        private readonly DotNetKernel kernel = new DotNetKernel();
        private readonly NIGPIB bench;

        public CallBoxFunctionTests()
        {
            Environment.SetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.NI4882.dll"));
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "075_RALNOZAGPIB.dll"), ref tests, false, ref hide));
            bench = new NIGPIB(0, Address);
        }

        /// <summary>Runs the class's step with the values given by name; returns its result and its output "power".</summary>
        private int Run(string step, out string power, params string[] nameValues)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo("RALNOZA.GPIB.CallBox_Function." + step, ref info));
            object[,] parameters = (object[,])info;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < parameters.GetLength(1); i++)
                    if ((string)parameters[0, i] == nameValues[n])
                        parameters[3, i] = nameValues[n + 1];
            object output = null;
            int result = kernel.RunTest("RALNOZA.GPIB.CallBox_Function." + step, ref info, ref output);
            power = null;
            object[,] results = (object[,])output;
            for (int i = 0; i < results.GetLength(1); i++)
                if ((string)results[0, i] == "power")
                    power = (string)results[3, i];
            return result;
        }

        private string Query(string query)
        {
            bench.WriteString(query);
            return bench.ReadString(true);
        }

        private void Init()
        {
            string none;
            Assert.Equal(DotNetKernel.iPassed, Run("CallBox_Init", out none, "Primary_Address", Address.ToString(), "SecAddress", "0"));
        }

        [Fact]
        public void FetchesThePeakPowerOfACellularBand()
        {
            bench.WriteString("CALC:SMON:MARKER1:AMPL -20.5");
            Init();

            string power;
            Assert.Equal(DotNetKernel.iPassed, Run("AG8960_FetchPower", out power, "rf_mode", "DCS1800", "channel", "512"));

            Assert.Equal("-20.5", power);
            Assert.Equal("DCS", Query("CALL:CELL:BAND:SEL?"));
            Assert.Equal("100MHZ", Query("SET:SMON:FREQ:SPAN?"));
        }

        [Fact]
        public void SumsTheWlanTraceInLinearPowerAtTheChannelFrequency()
        {
            bench.WriteString("FETC:SMON:TRAC +0,-3,-3");
            Init();

            string power;
            Run("AG8960_FetchPower", out power, "rf_mode", "WLAN", "channel", "6");

            Assert.Equal(10 * Math.Log10(2 * Math.Pow(10, -0.3)), double.Parse(power, System.Globalization.CultureInfo.InvariantCulture), 9);
            Assert.Equal("2437 MHZ", Query("RFAN:MAN:MEAS:FREQ?"));
        }
    }
}
