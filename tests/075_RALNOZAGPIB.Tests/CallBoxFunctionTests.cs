using System;
using System.IO;
using RALNOZA.GPIB;
using Xunit;

namespace RALNOZAGPIB.Tests
{
    /// <summary>
    /// The call box's AG8960 power fetch, which returns nothing and so is no QTM step (README), on a
    /// stand-in NI-488.2 instrument; the signal the call box sees is put into the instrument's state.
    /// </summary>
    public class CallBoxFunctionTests
    {
        private const byte Address = 14;
        private readonly CallBox_Function callBox;
        private readonly NIGPIB bench;

        public CallBoxFunctionTests()
        {
            Environment.SetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.NI4882.dll"));
            callBox = (CallBox_Function)Activator.CreateInstance(typeof(CallBox_Function), true);
            bench = new NIGPIB(0, Address);
        }

        private string Query(string query)
        {
            bench.WriteString(query);
            return bench.ReadString(true);
        }

        [Fact]
        public void FetchesThePeakPowerOfACellularBand()
        {
            bench.WriteString("CALC:SMON:MARKER1:AMPL -20.5");
            Assert.True(callBox.CallBox_Init(Address, 0));

            double power;
            callBox.AG8960_FetchPower(CallBox_Function.rf_mode_type.DCS1800, 512, out power);

            Assert.Equal(-20.5, power);
            Assert.Equal("DCS", Query("CALL:CELL:BAND:SEL?"));
            Assert.Equal("100MHZ", Query("SET:SMON:FREQ:SPAN?"));
        }

        [Fact]
        public void Gsm850SelectsThe850Band()
        {
            Assert.True(callBox.CallBox_Init(Address, 0));

            double power;
            callBox.AG8960_FetchPower(CallBox_Function.rf_mode_type.GSM850, 128, out power);

            Assert.Equal("GSM850", Query("CALL:CELL:BAND:SEL?"));
        }

        /// <summary>Reads under a locale whose decimal mark is the comma, as a German station's is.</summary>
        private static double OnACommaDecimalLocale(Func<double> read)
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                return read();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ADotDecimalReplyReadsTheSameOnACommaDecimalLocale()
        {
            bench.WriteString("CALC:SMON:MARKER1:AMPL -20.5");
            bench.WriteString("CALC:SMON:MARKER1:AMPL?");

            Assert.Equal(-20.5, OnACommaDecimalLocale(() => bench.ReadNumeric()));
        }

        [Fact]
        public void ThePeakPowerReadsTheSameOnACommaDecimalLocale()
        {
            bench.WriteString("CALC:SMON:MARKER1:AMPL -20.5");
            Assert.True(callBox.CallBox_Init(Address, 0));

            Assert.Equal(-20.5, OnACommaDecimalLocale(() =>
            {
                double power;
                callBox.AG8960_FetchPower(CallBox_Function.rf_mode_type.DCS1800, 512, out power);
                return power;
            }));
        }

        [Fact]
        public void ATimeoutSetWhileClosedIsAppliedWhenTheDeviceOpens()
        {
            var device = new NIGPIB(0, Address);
            device.IOTimeout = TimeSpan.FromSeconds(3);

            device.WriteString("*RST");

            Assert.Equal(TimeSpan.FromSeconds(3), device.IOTimeout);
        }

        [Fact]
        public void SumsTheWlanTraceInLinearPowerAtTheChannelFrequency()
        {
            bench.WriteString("FETC:SMON:TRAC +0,-3,-3");
            callBox.CallBox_Init(Address, 0);

            double power;
            callBox.AG8960_FetchPower(CallBox_Function.rf_mode_type.WLAN, 6, out power);

            Assert.Equal(10 * Math.Log10(2 * Math.Pow(10, -0.3)), power, 9);
            Assert.Equal("2437 MHZ", Query("RFAN:MAN:MEAS:FREQ?"));
        }
    }
}
