using System;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// A power meter used as a WLAN tester, created by the ResourceManager from its model on the
    /// stand-in VISA instrument; the reading the meter fetches is put in the instrument first.
    /// </summary>
    public class PowerMeterTesterTests
    {
        private IWCNTesterInterface_WLAN Create(string model)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", model, "100_ralnozatilibwcntester.dll", Bench.NewResource()));
            return (IWCNTesterInterface_WLAN)ResourceManager.GetAnInstrument("WCN", this);
        }

        private double[] Measure(IWCNTesterInterface_WLAN tester, ChainMask chain)
        {
            double[] average, peak;
            tester.MeasurePower(WLAN_RATE.RATE_11A_6_MBPS, 5180, 10, chain, TriggerType.FreeRun,
                new double[] { 1, 2, 3, 4 }, new double[] { 0 }, false, out average, out peak);
            Assert.Equal(-999, peak[0]);   // neither meter reads a peak here
            return average;
        }

        [Fact]
        public void HPE4418BConnectsInDbmAndReadsThePowerOfAChain()
        {
            var tester = Create("PM_HPE4418B_WLAN");
            ResourceManager.WriteString("WCN", "FETC -12.5\n", this);

            ((IWCNTester)tester).ConnectToTester();

            ResourceManager.WriteString("WCN", "UNIT1:POW?\n", this);
            Assert.Equal("DBM", ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n'));
            Assert.Equal(new double[] { -9.5, -999, -999, -999 }, Measure(tester, ChainMask.Chain_3));
            Assert.Throws<NotSupportedException>(() => tester.VSGSet(2412, new double[] { -60 }));
        }

        [Fact]
        public void GIG8541CTriggersTheAverageAndPeakReadingsOfAChain()
        {
            var tester = Create("PM_GIG8541C_WLAN");
            ResourceManager.WriteString("WCN", "FETC -12.5\n", this);   // the power at its sensor
            double[] average, peak;

            tester.MeasurePower(WLAN_RATE.RATE_11A_6_MBPS, 5180, 10, ChainMask.Chain_2, TriggerType.FreeRun,
                new double[] { 1, 2, 3, 4 }, new double[] { 0 }, false, out average, out peak);

            Assert.Equal(-10.5, average[0]);
            Assert.Equal(-10.5, peak[0]);
        }

        // The HP meter fetches dBm; the R&S meter, idle, fetches watts with a time stamp (56.2 uW is -12.5 dBm).
        [Theory]
        [InlineData("PM_HPE4418B_WLAN", "-12.5", ChainMask.Chain_1, -11.5)]
        [InlineData("PM_RSNRPZ11_WLAN", "5.62341325E-05,0.1", ChainMask.Chain_1, -11.5)]
        [InlineData("PM_RSNRPZ11_WLAN", "5.62341325E-05,0.1", ChainMask.Chain_4, -8.5)]
        [InlineData("PM_HPE4418B_WLAN", "-12.5", ChainMask.Chains_1_2, double.NaN)]
        [InlineData("PM_RSNRPZ11_WLAN", "5.62341325E-05,0.1", ChainMask.Chains_1_2, double.NaN)]
        public void AddsThePathLossOfTheOneChainMeasured(string model, string reading, ChainMask chain, double expected)
        {
            var tester = Create(model);
            ResourceManager.WriteString("WCN", "STAT:OPER:COND 0\n", this);
            ResourceManager.WriteString("WCN", "FETCH " + reading + "\n", this);

            if (double.IsNaN(expected))
            {
                var e = Assert.Throws<Exception>(() => Measure(tester, chain));
                Assert.Contains("Illegal chain mask", e.Message);
            }
            else
            {
                Assert.Equal(expected, Measure(tester, chain)[0], 6);
            }
        }
    }
}
