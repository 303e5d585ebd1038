using RALNOZA.TILib.AgilentAttenuatorSwitchDriver;
using RALNOZA.TILib.DigitalMultiMeter;
using RALNOZA.TILib.PowerSupply;
using RALNOZA.TILib.ResourceManager;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// Drivers that check the instrument's event status register (*ESR?) after their commands, or
    /// read a setting back under its SCPI default nodes, as the ResourceManager creates them by model
    /// on a stand-in VISA instrument.
    /// </summary>
    public class StatusRegisterDriverTests
    {
        private object Create(string model, string driverDll)
        {
            Bench.Load(Bench.Visa32Instrument("INSTR", model, driverDll, Bench.NewResource()));
            return ResourceManager.GetAnInstrument("INSTR", this);
        }

        [Theory]
        [InlineData("AgilentN8742A")]
        [InlineData("AgilentN8920A")]
        [InlineData("KEITHLEY2200_20_5")]
        [InlineData("KEITHLEY2303")]
        [InlineData("PSW3036")]
        [InlineData("FlukePM2811")]
        [InlineData("Instek_PSM2010")]
        [InlineData("AgilentE3631A")]
        [InlineData("AgilentE3646A")]
        [InlineData("FlukePM2812")]
        [InlineData("PST3202")]
        [InlineData("RohdeSchwarzHMP4040")]
        [InlineData("KeysightE36313A")]
        public void PowerSupplySetsAndReadsBackVoltageAndCurrent(string model)
        {
            object supply = Create(model, "088_ralnozatilibpowersupply.dll");
            var single = supply as IPowerSupply;
            var multi = supply as IMultiChannelPS;

            if (single != null)
            {
                single.SetVoltage(3.3);
                single.SetCurrent(0.5);
                single.EnableOutput(true);
                Assert.Equal(3.3, single.GetVoltage());
                Assert.Equal(0.5, single.GetCurrent());
                return;
            }
            multi.SetVoltage(1, 3.3);
            multi.SetCurrent(1, 0.5);
            multi.EnableOutput(1, true);
            Assert.Equal(3.3, multi.GetVoltage(1));
            Assert.Equal(0.5, multi.GetCurrent(1));
        }

        [Theory]
        [InlineData("Keithley2002")]
        [InlineData("Agilent34410A")]
        [InlineData("Agilent34970A")]
        public void MultimeterReadsTheVoltage(string model)
        {
            object dmm = Create(model, "083_digitalmultimeter.dll");
            ResourceManager.WriteString("INSTR", "READ +1.25E+00\n", this);   // what the meter reads

            double volts = dmm is IMultiChannelDMM ? ((IMultiChannelDMM)dmm).GetDCVoltageVolts(101) : ((IDigitalMultiMeter)dmm).GetDCVoltageVolts();

            Assert.Equal(1.25, volts);
        }

        [Fact]
        public void OlderAttenuatorSwitchDriverSetsAndReadsTheLevel()
        {
            var aasd = (IAgilentAttenuatorSwitchDriver)Create("Agilent11713B", "080_ralnozatilibagilentattenuatorswi.dll");

            aasd.AttenuatorConfigureType(AttenuatorLocation.X, AttenuatorType.AG8496G);
            aasd.AttenuatorSetLevelDB(AttenuatorLocation.X, 30);

            Assert.Equal(30, aasd.AttenuatorGetLevelDB(AttenuatorLocation.X));
        }
    }
}
