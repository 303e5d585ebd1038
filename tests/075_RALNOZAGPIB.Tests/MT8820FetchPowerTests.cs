using System;
using System.IO;
using System.Linq;
using RALNOZA.GPIB;
using Xunit;

namespace RALNOZAGPIB.Tests
{
    /// <summary>
    /// The MT8820 call box's spectrum monitor on a stand-in NI-488.2 instrument: the trace it
    /// sweeps (XMA, in hundredths of a dB) is put into the instrument's state.
    /// </summary>
    public class MT8820FetchPowerTests
    {
        private const byte Address = 15;

        [Theory]
        [InlineData(CallBox_Function.rf_mode_type.WLAN, 6, true, "2437MHz", 1.5657299295930394)]
        [InlineData(CallBox_Function.rf_mode_type.GSM900, 10, true, "892MHz", 0.4697217644229096)]
        [InlineData(CallBox_Function.rf_mode_type.DCS1800, 886, false, null, 0)]
        public void SumsTheSweptTraceAtTheChannelFrequency(CallBox_Function.rf_mode_type mode, int channel, bool taken, string freq, double gain)
        {
            Environment.SetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.NI4882.dll"));
            var callBox = (CallBox_Function)Activator.CreateInstance(typeof(CallBox_Function), true);
            var bench = new NIGPIB(0, Address);
            bench.WriteString("XMA 0,501," + string.Join(",", Enumerable.Repeat("-2000", 500)) + ",-1000");
            bench.WriteString("TFREQ 0");
            callBox.CallBox_Init(Address, 0);

            double power;
            Assert.Equal(taken, callBox.MT8820_FetchPower(mode, channel, out power));

            bench.WriteString("TFREQ?");
            Assert.Equal(freq ?? "0", bench.ReadString(true));
            Assert.Equal(taken ? 10 * Math.Log10(gain * (500 * 0.01 + 0.1)) : 0, power, 9);
        }
    }
}
