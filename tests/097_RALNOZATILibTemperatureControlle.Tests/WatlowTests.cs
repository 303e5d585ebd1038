using System;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.TemperatureController;
using SerialInstruments;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// The Watlow F4 and F4T drivers as the ResourceManager creates them from a configuration, on a
    /// serial port to a stand-in controller that answers their Modbus RTU frames.
    /// </summary>
    public class WatlowTests
    {
        private ITemperatureController Create(string model, int port)
        {
            Bench.Load(StreamBench.SerialInstrument("CHAMBER", model, "097_ralnozatilibtemperaturecontrolle.dll", port));
            return (ITemperatureController)ResourceManager.GetAnInstrument("CHAMBER", this);
        }

        [Fact]
        public void F4SetsTheTargetAndReadsTheChamberAndItsLimits()
        {
            int port = StreamBench.NewPortNumber();
            using (var watlow = new WatlowF4("COM" + port) { Chamber = 23.4, Equipment = 30.2, DecimalPoint = 2 })
            {
                var tc = Create("TC_WatlowF4", port);
                tc.SetUnits(TempUnits.Celsius);

                tc.SetTargetTemp(-5);

                Assert.Equal(-5, watlow.SetPoint, 6);
                Assert.Equal(1, watlow.DecimalPoint);   // forced to tenths
                Assert.Equal(-5, tc.GetTargetTemp());
                Assert.Equal(23.4, tc.GetCurrentTemp());
                Assert.Equal(30.2, tc.GetAuxiliaryTemp());
                Assert.Equal(-70, tc.GetMinTemp());
                Assert.Equal(180, tc.GetMaxTemp());
            }
        }

        [Theory]
        [InlineData(TempUnits.Fahrenheit, false, 212)]
        [InlineData(TempUnits.Kelvin, true, 373.15)]
        public void F4ReadsInTheUnitsChosen(TempUnits units, bool deviceInCelsius, double reading)
        {
            int port = StreamBench.NewPortNumber();
            using (var watlow = new WatlowF4("COM" + port) { Chamber = 100 })
            {
                var tc = Create("TC_WatlowF4", port);

                tc.SetUnits(units);

                Assert.Equal(deviceInCelsius, watlow.Celsius);
                Assert.Equal(units, tc.GetUnits());
                Assert.Equal(reading, tc.GetCurrentTemp(), 6);
            }
        }

        [Fact]
        public void F4ReportsASetPointTheControllerRefuses()
        {
            int port = StreamBench.NewPortNumber();
            using (var watlow = new WatlowF4("COM" + port))
            {
                var tc = Create("TC_WatlowF4", port);
                tc.SetUnits(TempUnits.Celsius);

                var e = Assert.Throws<Exception>(() => tc.SetTargetTemp(181));
                Assert.Contains("Write ack has incorrect response", e.Message);
                Assert.Equal(25, watlow.SetPoint);
            }
        }

        [Fact]
        public void F4TSetsTheTargetAndReadsTheChamber()
        {
            int port = StreamBench.NewPortNumber();
            using (var watlow = new WatlowF4T("COM" + port) { Chamber = -12.25f })
            {
                var tc = Create("WatlowF4T", port);

                tc.SetTargetTemp(85.5);

                Assert.Equal(85.5f, watlow.SetPoint);
                Assert.Equal(85.5, tc.GetTargetTemp());
                Assert.Equal(-12.25, tc.GetCurrentTemp());
                Assert.Throws<Exception>(() => tc.SetTargetTemp(250));
                Assert.Equal(85.5f, watlow.SetPoint);
            }
        }

        [Fact]
        public void F4TReadsAndSetsInTheUnitsChosen()
        {
            int port = StreamBench.NewPortNumber();
            using (var watlow = new WatlowF4T("COM" + port) { Chamber = 100 })
            {
                var tc = Create("WatlowF4T", port);
                tc.SetUnits(TempUnits.Fahrenheit);

                tc.SetTargetTemp(50);

                Assert.Equal(10f, watlow.SetPoint);
                Assert.Equal(212, tc.GetCurrentTemp(), 4);
            }
        }
    }
}
