using System;
using System.Globalization;
using System.Threading;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.TemperatureController;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// Watlow controllers behind GPIB bridges as the ResourceManager creates them, on a stand-in VISA
    /// instrument named by the *IDN the bench gives it: a Watlow F4 behind an ICS 4899 (Modbus registers
    /// by number) and a Watlow 942 behind a Synergy 488 (parameters by name). The bench writes the
    /// chamber's readings and limits as the controller would hold them.
    /// </summary>
    public class BridgeTests
    {
        private ITemperatureController Create(string model, string idn)
        {
            Bench.Load(Bench.Visa32Instrument("CHAMBER", model, "097_ralnozatilibtemperaturecontrolle.dll", Bench.NewResource()));
            var tc = (ITemperatureController)ResourceManager.GetAnInstrument("CHAMBER", this);
            Write("*IDN " + idn);
            return tc;
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("CHAMBER", command + "\n", this);
        }

        private string Query(string command)
        {
            Write(command);
            return ResourceManager.ReadString("CHAMBER", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void ICS4899SetsTheTargetAndReadsTheChamberAndItsLimits()
        {
            var tc = Create("TC_ICS4899toWatlowF4", "ICS ELECTRONICS,4899A,1234,1.0");
            Write("W 606, 2");   // hundredths: 23.40, 30.20, -70.00 and 180.00 degrees Celsius
            Write("W 100, 2340;W 108, 3020;W 602, -7000;W 603, 18000");
            tc.SetUnits(TempUnits.Celsius);

            tc.SetTargetTemp(-5);

            Assert.Equal("1", Query("R 606, 1"));   // forced to tenths
            Assert.Equal("-50", Query("R 300, 1"));
            Assert.Equal(-5, tc.GetTargetTemp());
            Assert.Equal(23.4, tc.GetCurrentTemp());
            Assert.Equal(30.2, tc.GetAuxiliaryTemp());
            Assert.Equal(-70, tc.GetMinTemp());
            Assert.Equal(180, tc.GetMaxTemp());
        }

        [Theory]
        [InlineData(TempUnits.Fahrenheit, "0", 212)]
        [InlineData(TempUnits.Kelvin, "1", 373.15)]
        public void ICS4899ReadsInTheUnitsChosen(TempUnits units, string deviceUnits, double reading)
        {
            var tc = Create("TC_ICS4899toWatlowF4", "ICS ELECTRONICS,4899A,1234,1.0");
            Write("W 100, 1000");   // 100.0 degrees Celsius

            tc.SetUnits(units);

            Assert.Equal(deviceUnits, Query("R 901, 1"));
            Assert.Equal(units, tc.GetUnits());
            Assert.Equal(reading, tc.GetCurrentTemp(), 6);
        }

        [Fact]
        public void Synergy488SetsTheTargetAndReadsTheChamberInCelsiusOnly()
        {
            var tc = Create("TC_Synergy488toWatlow942", "WATLOW,942,1234,1.0");
            Write("= C1 23.4");   // the process input

            tc.SetTargetTemp(85.5);

            Assert.Equal("85.5", Query("? SP1"));
            Assert.Equal(85.5, tc.GetTargetTemp());
            Assert.Equal(23.4, tc.GetCurrentTemp());
            Assert.Equal(23.4, tc.GetAuxiliaryTemp());
            Assert.Equal(TempUnits.Celsius, tc.GetUnits());
            Assert.Throws<Exception>(() => tc.SetUnits(TempUnits.Fahrenheit));
        }

        [Fact]
        public void Synergy488WritesAFractionalTargetWithAPointUnderACommaCulture()
        {
            var tc = Create("TC_Synergy488toWatlow942", "WATLOW,942,1234,1.0");

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                tc.SetTargetTemp(85.5);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal("85.5", Query("? SP1"));
        }
    }
}
