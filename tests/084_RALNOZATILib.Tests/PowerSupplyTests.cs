using RALNOZA.TILib.PowerSupply;
using RALNOZA.TILib.ResourceManager;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// Power supply drivers as the ResourceManager creates them by model on a stand-in VISA
    /// instrument: the numbers they write, the outputs they switch and the queries they read.
    /// </summary>
    public class PowerSupplyTests
    {
        private object Create(string model)
        {
            Bench.Load(Bench.Visa32Instrument("INSTR", model, "088_ralnozatilibpowersupply.dll", Bench.NewResource()));
            return ResourceManager.GetAnInstrument("INSTR", this);
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("INSTR", command + "\n", this);
        }

        private string Query(string query)
        {
            Write(query);
            return ResourceManager.ReadString("INSTR", 0, this).TrimEnd('\n');
        }

        [Theory]
        [InlineData("AgilentE3631A")]
        [InlineData("AgilentE3646A")]
        [InlineData("AgilentE3640A")]
        [InlineData("AgilentN8742A")]
        [InlineData("AgilentN8920A")]
        [InlineData("FlukePM2811")]
        [InlineData("FlukePM2812")]
        [InlineData("Instek_PSM2010")]
        [InlineData("KEITHLEY2200_20_5")]
        [InlineData("KEITHLEY2303")]
        [InlineData("KeysightE36313A")]
        [InlineData("PST3202")]
        [InlineData("PSW3036")]
        [InlineData("QPX600DP")]
        [InlineData("RohdeSchwarzHMP4040")]
        public void PowerSupplyWritesAFractionalSetpointWithAPointUnderACommaCulture(string model)
        {
            object supply = Create(model);
            if (model == "QPX600DP") Write("*IDN THURLBY THANDAR,QPX600DP,1234,1.0");
            var single = supply as IPowerSupply;
            var multi = supply as IMultiChannelPS;
            if (single == null) multi.EnableOutput(1, true);

            DriverTests.UnderACommaCulture(() =>
            {
                if (single != null) { single.SetVoltage(1.5); single.SetCurrent(0.25); }
                else { multi.SetVoltage(1, 1.5); multi.SetCurrent(1, 0.25); }
            });

            Assert.Equal(1.5, single != null ? single.GetVoltage() : multi.GetVoltage(1));
            Assert.Equal(0.25, single != null ? single.GetCurrent() : multi.GetCurrent(1));
        }

        [Theory]
        [InlineData("KEITHLEY2200_20_5")]
        [InlineData("KEITHLEY2303")]
        public void KeithleyKeepsTheExponentOfASmallCurrentLimit(string model)
        {
            var ps = (IPowerSupply)Create(model);

            ps.SetCurrent(0.0000123456);

            Assert.Equal(0.0000123456, ps.GetCurrent());
        }

        [Fact]
        public void E3646ALeavesTheOutputsOffWhenAChannelIsTurnedOff()
        {
            var ps = (IMultiChannelPS)Create("AgilentE3646A");
            ps.SetVoltage(1, 5);
            ps.SetVoltage(2, 3.3);
            ps.EnableAllOutput(false);

            ps.EnableOutput(2, false);

            Assert.Equal("OFF", Query("OUTPUT?"));
        }

        [Fact]
        public void HMP4040SwitchesTheOverVoltageProtectionOnAndOff()
        {
            var ps = (IMultiChannelPS)Create("RohdeSchwarzHMP4040");

            ps.SetOverVoltageProtection(1, 30, true);
            Assert.Equal("ON", Query("VOLT:PROT:STAT?"));

            ps.SetOverVoltageProtection(1, 30, false);
            Assert.Equal("OFF", Query("VOLT:PROT:STAT?"));
            Assert.Equal(30, ps.GetOverVoltageThreshold(1));
        }

        [Fact]
        public void PST3202ReportsNoTripWhileTheOverCurrentProtectionIsOnlyEnabled()
        {
            var ps = (IMultiChannelPS)Create("PST3202");
            Write("OUTP:PROT:TRIP 0");   // the supply has not tripped

            ps.SetOverCurrentProtection(1, 1.5, true);

            Assert.Equal("1", Query(":CHAN1:PROT:CURR?"));
            Assert.False(ps.IsOverCurrentTripped(1));
        }

        [Fact]
        public void PSW3036ReadsTheProtectionTrip()
        {
            var ps = (IPowerSupply)Create("PSW3036");
            Write("OUTP:PROT:TRIP 1");   // the supply has tripped

            Assert.True(ps.IsOverVoltageTripped());
            Assert.True(ps.IsOverCurrentTripped());
        }
    }
}
