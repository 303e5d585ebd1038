using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

namespace WlanDut.Tests
{
    /// <summary>
    /// The suite's SetAttenuation (WlanPerD2DTest's attenuator set-up) on an Agilent 11713C
    /// attenuator/switch driver (a stand-in VISA instrument): the units of the level go to the
    /// attenuator at the first location (bank 1, X).
    /// </summary>
    public class WlanAttenuatorTests
    {
        [Fact]
        public void SetAttenuationSetsTheUnitsOnTheFirstAttenuator()
        {
            Bench.Load(Bench.Visa32Instrument("ATT", "Agilent11713C", "080_ralnozatilibagilentattenuatorswi.dll", Bench.NewResource()));
            new WLANTestSuite().SetAttenuation("ATT", 35);   // as WlanPerD2DTest sets each of its attenuators

            ResourceManager.WriteString("ATT", "ATTENUATOR:BANK1:X?\n", this);
            Assert.Equal(5, double.Parse(ResourceManager.ReadString("ATT", 0, this)));
        }
    }
}
