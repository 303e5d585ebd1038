using System;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The drivers of older instrument versions, created by the ResourceManager from their model on
    /// the stand-in VISA instrument (the assembly is put beside the bench by WcnTesterTests).
    /// </summary>
    public class OlderDriverTests
    {
        private T Create<T>(string model, string resource, string extra = "")
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", model, "100_ralnozatilibwcntester.dll", resource, extra));
            return (T)ResourceManager.GetAnInstrument("WCN", this);
        }

        private string Query(string query)
        {
            ResourceManager.WriteString("WCN", query + "\n", this);
            return ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void CMW500FMSendsACarrierAndChangesItsLevel()
        {
            var tester = Create<IWCNTesterInterface_FM>("CMW500FM", Bench.NewResource());

            tester.ConnectToTester();
            tester.EnableCWVSG(-50, 98100000, true);
            tester.AdjustFmSignalPower(-40.5);

            Assert.Equal("CW", Query("SOUR:GPRF:GEN:BBM?"));
            Assert.Equal("98100000", Query("SOUR:GPRF:GEN:RFS:FREQ?"));
            Assert.Equal("-40.5", Query("SOUR:GPRF:GEN:RFS:LEV?"));
            Assert.Equal("ON", Query("SOUR:GPRF:GEN:STAT?"));
            Assert.Throws<NotSupportedException>(() => tester.SetupFmVSA(98100000));
        }

        [Fact]
        public void RSCBTConnectsAndSetsTheGenerator()
        {
            var tester = Create<WCNTester_RSCBT>("RSCBT", Bench.NewResource());
            ResourceManager.WriteString("WCN", "SYST:OPT K57,enabled\n", this);   // the LE option is installed

            tester.ConnectToTester();
            tester.VSGSet(2402, -70);

            Assert.StartsWith("Stand-in,VISA instrument,", tester.GetTesterVersion());
            Assert.Equal("2402", Query("CONF:RXQ:RQG:FREQ?"));
            Assert.Equal("-70", Query("CONF:RXQ:RQG:LEV?"));
            Assert.Equal("\"BLUETOOTH_LE\"", Query("SYST:REM:ADDR:SEC? 4"));
            Assert.Throws<WCNCustomException>(() => tester.VSGSet(2402, -95));
        }

        [Fact]
        public void LPIQxelBTConnectsSetsTheGeneratorAndMeasures()
        {
            var tester = Create<IWCNTesterInterface_BT_NS>("LPIQxelBT", "GPIB0::IQXEL" + Guid.NewGuid().ToString("N") + "::INSTR",
                "<OptionalConfigInfoList><InfoItem Name=\"RFPort\" Value=\"1\" /></OptionalConfigInfoList>");

            tester.ConnectToTester();
            tester.VSGSet(2402, -60);

            Assert.Contains("IQXEL", tester.GetTesterVersion());
            Assert.Equal("2402000000", Query("FREQ?"));
            Assert.Equal("-60", Query("POW?"));

            // The analyzer's classic-rate results: status 0, delta F1 average in field 8.
            ResourceManager.WriteString("WCN", "FETC:TXQ:CLAS:AVER 0,1,2,3,4,5,6,7,165.5,9,10,11,12\\n\n", this);
            tester.SetBTVSA(2441, 10, 2, -30, 0.0001);
            Assert.Equal(165.5, tester.MeasureDeltaF1Average(39, BTPacketType.BT_DH5));
            Assert.Equal("2441000000", Query("VSA1;FREQ?"));
        }
    }
}
