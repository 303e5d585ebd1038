using System;
using System.IO;
using System.Linq;
using System.Text;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The LitePoint SCPI family created by the ResourceManager from its model on the stand-in VISA
    /// instrument (the assembly is put beside the bench by WcnTesterTests).
    /// </summary>
    public class ScpiTesterTests
    {
        private const string Settings = "<OptionalConfigInfoList><InfoItem Name=\"DUT1_PORT1_VSA_TERM\" Value=\"2\" />"
            + "<InfoItem Name=\"DUT1_PORT1_VSG_TERM\" Value=\"3\" /><InfoItem Name=\"WaveformBluetoothAddress\" Value=\"BD,35,9C,BD,35,9C\" />"
            + "</OptionalConfigInfoList>";

        private T Create<T>(string model, string settings = Settings)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", model, "100_ralnozatilibwcntester.dll", Bench.NewResource(), settings));
            return (T)ResourceManager.GetAnInstrument("WCN", this);
        }

        private string Query(string query)
        {
            ResourceManager.WriteString("WCN", query + "\n", this);
            return ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void CommonScpiWlanRoutesTheDutPortsAndSetsTheGenerator()
        {
            var tester = Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN");
            tester.ConnectToTester(true);

            uint vsaMask, vsgMask;
            tester.RouteTerminalsXml(out vsaMask, out vsgMask);
            tester.VsgSetPortMask(vsgMask, 2412, -60.5);

            Assert.Equal(1u, vsaMask);
            Assert.Equal(1u, vsgMask);
            Assert.Equal("1,2", Query(":OBVIRO:WLAN:SENS:ROUT:PMAS1?"));
            Assert.Equal("1,3", Query(":OBVIRO:WLAN:SOUR:ROUT:PMAS1?"));
            Assert.Equal("1,2412000000", Query(":OBVIRO:WLAN:SOUR:FREQ:PMAS?"));
            Assert.Equal("1,-60.5", Query(":OBVIRO:WLAN:SOUR:POW:PMAS?"));
        }

        [Fact]
        public void CommonScpiWlanStopsTheWaveformGenerationOnThePortsItStarted()
        {
            var tester = Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN");
            tester.ConnectToTester(true);

            tester.WaveformGenerationStart(null, 3, -60.5, 2412e6, 0);
            tester.WaveformGenerationStop(true);

            Assert.Equal("3,0,0", Query(":OBVIRO:WLAN:SOUR:STAT?"));   // both ports off
        }

        [Fact]
        public void CommonScpiWlanRefusesARoutingWithoutDutTerminals()
        {
            var tester = Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN",
                "<OptionalConfigInfoList><InfoItem Name=\"MIMO_CONFIG\" Value=\"2x2\" /></OptionalConfigInfoList>");
            tester.ConnectToTester(true);

            uint vsaMask, vsgMask;
            var error = Assert.Throws<WCNCustomException>(() => tester.RouteTerminalsXml(out vsaMask, out vsgMask));
            Assert.Contains("No chains", error.Message);
        }

        [Fact]
        public void CommonScpiWlanInTheCmwFormRoutesEachDutToItsConnectorAndMeasuresTxPower()
        {
            var tester = Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN", "<OptionalConfigInfoList><InfoItem Name=\"SCPIConfig\" Value=\"CMW\" />"
                + "<InfoItem Name=\"DUT1_PORT1_VSA_TERM\" Value=\"2\" /><InfoItem Name=\"DUT1_PORT1_VSG_TERM\" Value=\"3\" />"
                + "<InfoItem Name=\"DUT2_PORT1_VSA_TERM\" Value=\"5\" /></OptionalConfigInfoList>");
            tester.ConnectToTester(true);

            uint vsaMask, vsgMask;
            tester.RouteTerminalsXml(out vsaMask, out vsgMask);
            // both routes of a DUT take its analyzer terminal as the connector
            Assert.Equal("R12,RX11", Query(":ROUT:GPRF:MEAS:SCEN:SAL?"));
            Assert.Equal("R118,TX21", Query(":ROUT:GPRF:GEN:SCEN:SAL?"));

            // what the analyzer measured: fields 12 and 13 are the average and maximum power
            ResourceManager.WriteString("WCN", "FETC:WLAN:MEAS:MEV:MOD:AVER 0,0,0,0,0,0,0,0,0,0,0,0,-7.5,-6.25\n", this);
            double[] avg, avgMin, avgMax, peak, peakMin, peakMax;
            tester.SetDutIndex(2);
            tester.TxMeasurePower(1, new[] { WLAN_RATE.RATE_11AC_HT80_MCS9 }, null, new[] { 5.21e9 }, new[] { -5.0 }, new[] { -10.0 }, new[] { 1 },
                out avg, out avgMin, out avgMax, out peak, out peakMin, out peakMax);

            Assert.Equal("R15,RX11", Query(":ROUT:GPRF:MEAS:SCEN:SAL?"));
            Assert.Equal("VHTofdm", Query(":CONF:WLAN:MEAS1:ISIG:STAN?"));
            Assert.Equal("BW80mhz", Query(":CONF:WLAN:MEAS1:ISIG:BWID?"));   // from the CMW waveform name
            Assert.Equal(new[] { -7.5, -6.25, -999 }, new[] { avg[0], avgMax[0], avg[1] });

            // a DUT that no routing named has no connector
            tester.SetDutIndex(3);
            Assert.Contains("SetVsaPortMask failed", Assert.Throws<WCNCustomException>(() => tester.TxMeasurePower(1, new[] { WLAN_RATE.RATE_11AC_HT80_MCS9 }, null,
                new[] { 5.21e9 }, new[] { -5.0 }, new[] { -10.0 }, new[] { 1 }, out avg, out avgMin, out avgMax, out peak, out peakMin, out peakMax)).Message);
        }

        [Fact]
        public void CommonScpiWlanInTheCmwFormReadsTheAveragePowerFromAThirteenFieldReply()
        {
            var tester = Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN", "<OptionalConfigInfoList><InfoItem Name=\"SCPIConfig\" Value=\"CMW\" />"
                + "<InfoItem Name=\"DUT1_PORT1_VSA_TERM\" Value=\"2\" /><InfoItem Name=\"DUT1_PORT1_VSG_TERM\" Value=\"3\" /></OptionalConfigInfoList>");
            tester.ConnectToTester(true);
            uint vsaMask, vsgMask;
            tester.RouteTerminalsXml(out vsaMask, out vsgMask);

            // the reply ends at the average power: no maximum is reported
            ResourceManager.WriteString("WCN", "FETC:WLAN:MEAS:MEV:MOD:AVER 0,0,0,0,0,0,0,0,0,0,0,0,-7.5\n", this);
            double[] avg, avgMin, avgMax, peak, peakMin, peakMax;
            tester.TxMeasurePower(1, new[] { WLAN_RATE.RATE_11AC_HT80_MCS9 }, null, new[] { 5.21e9 }, new[] { -5.0 }, new[] { -10.0 }, new[] { 1 },
                out avg, out avgMin, out avgMax, out peak, out peakMin, out peakMax);

            Assert.Equal(new[] { -7.5, -999 }, new[] { avg[0], avgMax[0] });
        }

        [Theory]
        [InlineData(WLAN_RATE.RATE_11B_LONG_11_MBPS, 1u, 1)]
        [InlineData(WLAN_RATE.RATE_11N_HT20_MCS15, 3u, 2)]     // 11n: eight MCS a stream
        [InlineData(WLAN_RATE.RATE_11N_HT40_MCS16, 7u, 3)]
        [InlineData(WLAN_RATE.RATE_11AC_HT80_MCS9, 1u, 1)]     // 11ac: ten MCS a stream
        [InlineData(WLAN_RATE.RATE_11AC_HT80_MCS10, 3u, 2)]
        [InlineData(WLAN_RATE.RATE_11AC_HT80_MCS10, 1u, 0)]    // two streams on one port: refused
        public void CommonScpiWlanGeneratorLoadsTheRatesWaveformOnEnoughPortsForItsStreams(WLAN_RATE rate, uint mask, int streams)
        {
            var tester = Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN");
            tester.ConnectToTester(true);

            if (streams == 0)
            {
                Assert.Contains("Stream count of 2", Assert.Throws<WCNCustomException>(() => tester.SetVsgModulationPortMask(mask, rate)).Message);
                return;
            }
            tester.SetVsgModulationPortMask(mask, rate);
            Assert.Equal(mask + ",'" + rate + "'," + streams, Query(":OBVIRO:WLAN:SOUR:ARB:LOAD?"));
        }

        [Fact]
        public void CommonScpiWlanGeneratorTakesOneStreamCountForAllItsPorts()
        {
            var tester = Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN");
            tester.ConnectToTester(true);

            // one entry each, as for a single port: each array is taken for both ports
            tester.SetVsgModulationPortMask(0, 3u, new[] { WLAN_STANDARD.RATE_11AC }, new[] { 20.0 }, new uint[] { 0 }, new[] { 7 }, new[] { 1 });
        }

        [Fact]
        public void CommonScpiBtMeasuresTheLeCarrierOffsetAndDriftInKilohertz()
        {
            var tester = Create<IWCNTesterInterface_BLE>("CommonSCPIBT");
            ((IWCNTester)tester).ConnectToTester();
            // what the analyzer measured: error code, invalid-port mask, then the values in Hz
            ResourceManager.WriteString("WCN", ":OBVIRO:BT:CALC:MOD:DELT:FTWO 0,0,240000,250000\n", this);
            ResourceManager.WriteString("WCN", ":OBVIRO:BT:CALC:MOD:EFR 0,0,-12500\n", this);
            ResourceManager.WriteString("WCN", ":OBVIRO:BT:CALC:MOD:INIT:FREQ:OFFS 0,0,3000\n", this);
            ResourceManager.WriteString("WCN", ":OBVIRO:BT:CALC:MOD:DRIF 0,0,-8000,4500\n", this);

            double offset, fnMax, f0Fn, f1F0, f1Fn5;
            tester.LE_MeasureCarrierFrequencyAndDrift(19, out offset, out fnMax, out f0Fn, out f1F0, out f1Fn5);

            Assert.Equal(new[] { -12.5, 12.5, 8.0, 3.0, 4.5 }, new[] { offset, fnMax, f0Fn, f1F0, f1Fn5 });
            Assert.Equal("1,'BT_LE_10101010_37'", Query(":OBVIRO:BT:SENS:PAR:PMAS?"));
        }

        [Fact]
        public void CommonScpiBtLe2mInbandEmissionThatFailsLeavesTheOtherAcpParsersAtSevenValues()
        {
            var tester = Create<IWCNTesterInterface_BLE>("CommonSCPIBT");
            ((IWCNTester)tester).ConnectToTester();
            double[] acp;
            // the analyzer reports an error code for the LE2M measurement
            ResourceManager.WriteString("WCN", ":OBVIRO:BT:CALC:SPEC:ACP 1,0\n", this);
            Assert.Throws<WCNCustomException>(() => tester.LE_MeasureInbandEmission(19, out acp, LePhyTypeOptions.LE_2M_PHY));

            ResourceManager.WriteString("WCN", ":OBVIRO:BT:CALC:SPEC:ACP 0,0,-50,-40,-30,0,-30,-40,-50\n", this);
            tester.LE_MeasureInbandEmission(19, out acp);
            Assert.Equal(new double[] { -50, -40, -30, 0, -30, -40, -50 }, acp);
        }

        [Fact]
        public void Cmw500BtListModeIsSwitchedOffWhenAFetchFails()
        {
            var tester = Create<IWCNTesterInterface_BT_ListMode>("CMW500BT");
            ((IWCNTester)tester).ConnectToTester();
            ResourceManager.WriteString("WCN", "CONF:BLU:MEAS:MEV:LIST ON\n", this);
            // the first segment's reply is unreliable
            ResourceManager.WriteString("WCN", "FETC:BLU:MEAS:MEV:LIST:SEGM1:PVT:AVER 1,0,0,-5\n", this);

            Assert.Throws<WCNCustomException>(() => tester.MeasureBTTXListMode(BTTxListModeType.BR_EDR_LE1M));
            Assert.Equal("OFF", Query("CONF:BLU:MEAS:MEV:LIST?"));
        }

        [Fact]
        public void CommonScpiWpanSetsTheGenerator()
        {
            var tester = Create<IWCNTesterInterface_WPAN_15p4>("CommonSCPIWPAN15p4");
            ((IWCNTester)tester).ConnectToTester();

            tester.VSGSet(2405, -70.5);

            Assert.Equal("1,2405000000", Query(":QCOM:ZIGB:SOUR:FREQ:PMAS?"));
            Assert.Equal("1,-70.5", Query(":QCOM:ZIGB:SOUR:POW:LEV:PMAS?"));
        }

        [Theory]
        [InlineData(DataResultsType.doublePrecision_64bit, 8, ArbitraryBlockByteOrder.Windows_LittleEndian)]
        [InlineData(DataResultsType.doublePrecision_64bit, 8, ArbitraryBlockByteOrder.Network_BigEndian)]
        [InlineData(DataResultsType.integer_16bit, 2, ArbitraryBlockByteOrder.Windows_LittleEndian)]
        [InlineData(DataResultsType.integer_32bit, 4, ArbitraryBlockByteOrder.Network_BigEndian)]
        [InlineData(DataResultsType.integer_64bit, 8, ArbitraryBlockByteOrder.Windows_LittleEndian)]
        public void CommonScpiSavesTheValuesOfABlockInItsByteOrder(DataResultsType type, int size, ArbitraryBlockByteOrder order)
        {
            var tester = Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN");
            tester.ConnectToTester(true);
            // the trace 3, -2 as the instrument sends it, each value in the block's byte order
            byte[] block = new[] { 3.0, -2.0 }.SelectMany(v =>
            {
                byte[] bytes = type == DataResultsType.doublePrecision_64bit ? BitConverter.GetBytes(v) : BitConverter.GetBytes((long)v).Take(size).ToArray();
                return order == ArbitraryBlockByteOrder.Network_BigEndian ? bytes.Reverse() : bytes;
            }).ToArray();
            ((IHWStream)ResourceManager.GetHWInterface("WCN")).Write(Encoding.ASCII.GetBytes("TRAC:DATA #2" + block.Length.ToString("00")).Concat(block).ToArray());

            string resultsQuery;
            string file = tester.ScpiQuerySaveFile("TRAC:DATA?", type, out resultsQuery, ',', order, Path.Combine(Bench.Folder, "trace" + type + order), false);

            Assert.Equal("3,-2", File.ReadAllText(file).Trim());
        }

        /// <summary>The common SCPI driver with its block write in reach.</summary>
        private class BlockWriter : WCNTester_CommonSCPICommon
        {
            public void Write(byte[] block) { SendArbitraryBlock(block); }
        }

        [Fact]
        public void CommonScpiWritesTheCallersBlock()
        {
            Create<WCNTester_CommonSCPIWLAN>("CommonSCPIWLAN").ConnectToTester(true);
            var visa = (IVisa32)ResourceManager.GetHWInterface("WCN");
            // one message: the command's header, the block, then its line end
            visa.SetAttribute(0x3FFF0016, 0);   // VI_ATTR_SEND_END_EN off
            visa.Write(Encoding.ASCII.GetBytes("TRAC:DATA "));
            new BlockWriter { HWInterface = visa }.Write(Encoding.ASCII.GetBytes("#15hello"));
            visa.Write(new[] { (byte)'\n' });

            Assert.Equal("#15hello", Query("TRAC:DATA?"));
        }
    }
}
