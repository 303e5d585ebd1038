using System;
using System.IO;
using System.Linq;
using RALNOZA.GPIB;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZAGPIB.Tests
{
    /// <summary>
    /// The MT8820 call box's spectrum monitor as a test tree runs its steps: loaded and run by the .NET
    /// kernel (the QTM test class's constructor is private), on a stand-in NI-488.2 instrument; the
    /// trace it sweeps (XMA, in hundredths of a dB) is put into the instrument's state.
    /// </summary>
    public class MT8820FetchPowerTests
    {
        private const byte Address = 15;
        private readonly DotNetKernel kernel = new DotNetKernel();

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

        [Theory]
        [InlineData(CallBox_Function.rf_mode_type.WLAN, 6, true, "2437MHz", 1.5657299295930394)]
        [InlineData(CallBox_Function.rf_mode_type.GSM900, 10, true, "892MHz", 0.4697217644229096)]
        [InlineData(CallBox_Function.rf_mode_type.GSM850, 128, true, "824.2MHz", 0.4697217644229096)]
        [InlineData(CallBox_Function.rf_mode_type.GSM900, 1023, true, "889.8MHz", 0.4697217644229096)]
        [InlineData(CallBox_Function.rf_mode_type.DCS1800, 886, false, null, 0)]
        public void SumsTheSweptTraceAtTheChannelFrequency(CallBox_Function.rf_mode_type mode, int channel, bool taken, string freq, double gain)
        {
            Environment.SetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.NI4882.dll"));
            string tests = "", power;
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "075_RALNOZAGPIB.dll"), ref tests, false, ref hide));
            var bench = new NIGPIB(0, Address);
            bench.WriteString("XMA 0,501," + string.Join(",", Enumerable.Repeat("-2000", 500)) + ",-1000");
            bench.WriteString("TFREQ 0");
            Assert.Equal(DotNetKernel.iPassed, Run("CallBox_Init", out power, "Primary_Address", Address.ToString(), "SecAddress", "0"));

            Assert.Equal(taken ? DotNetKernel.iPassed : DotNetKernel.iFailed, Run("MT8820_FetchPower", out power, "rf_mode", mode.ToString(), "channel", channel.ToString()));

            bench.WriteString("TFREQ?");
            Assert.Equal(freq ?? "0", bench.ReadString(true));
            Assert.Equal(taken ? 10 * Math.Log10(gain * (500 * 0.01 + 0.1)) : 0, double.Parse(power, System.Globalization.CultureInfo.InvariantCulture), 9);
        }
    }
}
