using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZA.CTE.BTTestSuite.Tests
{
    /// <summary>
    /// The BT test suite as the test manager runs it: the .NET kernel loads the suite DLL, connects the
    /// phone over DIAG, puts its BT controller into the RX burst test and reads the statistics the suite
    /// turns into BER, PER and RSSI, with the limits the station checks them against.
    /// </summary>
    public class BtSuiteTests
    {
        private const string Dut = "RALNOZA.CTE.BTTestSuite.BT_DUT.";
        private static readonly string SuiteDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "062_RALNOZACTE.dll");

        private readonly DotNetKernel kernel = new DotNetKernel();

        public BtSuiteTests()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(SuiteDll, ref list, false, ref hide));
        }

        private static int Column(object[,] table, string name)
        {
            for (int i = 0; i < table.GetLength(1); i++)
                if ((string)table[0, i] == name) return i;
            throw new KeyNotFoundException(name);
        }

        private int Run(string test, out object[,] results, params string[] values)
        {
            return RunQualified(Dut + test, out results, values);
        }

        private int RunQualified(string test, out object[,] results, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(test, ref info));
            for (int v = 0; v < values.Length; v += 2)
                ((object[,])info)[3, Column((object[,])info, values[v])] = values[v + 1];
            object output = null;
            int result = kernel.RunTest(test, ref info, ref output);
            results = (object[,])output;
            return result;
        }

        private static string Value(object[,] results, string name)
        {
            return (string)results[3, Column(results, name)];
        }

        /// <summary>Runs the step, which must pass, and gives its results.</summary>
        private object[,] Pass(string test, params string[] values)
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(test, out results, values));
            return results;
        }

        /// <summary>A station cal file with one path of a flat loss over the BT band.</summary>
        private static string StationCalFile(string pathName, double loss)
        {
            string calFile = Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N") + "_cal.xml");
            var path = new RALNOZA.CalManager.Path { NAME = pathName, ID = 1 };
            path.DList.Data.Add(new RALNOZA.CalManager.Data { Frequency = 2400, LossValue = loss });
            path.DList.Data.Add(new RALNOZA.CalManager.Data { Frequency = 2500, LossValue = loss });
            var list = new RALNOZA.CalManager.PathList();
            list.XmlPath.Add(path);
            new RALNOZA.CalManager.CalData { Type = RALNOZA.CalManager.CalData.CalDataType.QTACalData }.saveCalData(calFile, list);
            return calFile;
        }

        /// <summary>The phone connected over DIAG with its Bluetooth in test mode.</summary>
        private void ConnectInTestMode()
        {
            Pass("ConnectDutUsingDutType", "resourceID", "COM1");
            Pass("BTDUT_EnableBT_DUTMode");
        }

        /// <summary>The bench's DH1 packets on channel 10 at signalDbm; the phone receives them for a while.</summary>
        private object[,] ReceiveBurst(double signalDbm, string statsTest, params string[] values)
        {
            Phone.PhoneInstance.BtSignalMHz = 2412;
            Phone.PhoneInstance.BtSignalDbm = signalDbm;
            object[,] results;
            ConnectInTestMode();
            Assert.Equal(DotNetKernel.iPassed, Run("BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST", out results, "RxChannel", "10", "PacketType", "BT_DH1"));
            Thread.Sleep(300);
            Assert.Equal(DotNetKernel.iPassed, Run(statsTest, out results, values));
            return results;
        }

        [Fact]
        public void RxBurstStatisticsGiveTheBerAndRssiOfTheBenchSignal()
        {
            object[,] results = ReceiveBurst(-60, "BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS");
            Assert.Equal("0", results[3, Column(results, "BER")]);
            Assert.Equal("-60", results[3, Column(results, "RSSI")]);
            Assert.True(int.Parse((string)results[3, Column(results, "TotalGoodPacketsReceived")]) > 100);
        }

        [Theory]
        [InlineData(-89.0, true)]   // above the sensitivity: no bit errors
        [InlineData(-91.0, false)]  // 1 dB below: a tenth of the DH1 packets with errors, BER 0.37 % over 0.1 %
        public void BerMeetsTheTestsLimitOnlyAboveTheSensitivity(double signalDbm, bool withinLimit)
        {
            object[,] results = ReceiveBurst(signalDbm, "BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS_WITH_EXPECTED_PACKETS",
                "ExpectedPackets", "1000000", "PACKET_TYPE", "BT_DH1");
            int ber = Column(results, "BIT_ERROR_RATE");
            double value = double.Parse((string)results[3, ber]);
            Assert.Equal(withinLimit, value >= double.Parse((string)results[6, ber]) && value <= double.Parse((string)results[5, ber]));
            int rxPackets = int.Parse((string)results[3, Column(results, "RX_PACKETS")]);
            Assert.Equal((1000000 - rxPackets) / 10000.0, double.Parse((string)results[3, Column(results, "PACKET_ERROR_RATE")]), 6);
        }

        [Theory]
        [InlineData("BD,35,9C,BD,35,9C", DotNetKernel.iPassed)]
        [InlineData("BD359CBD359C", DotNetKernel.iException)]   // only the comma form is taken
        [InlineData("BD,35,9C,BD,35", DotNetKernel.iException)] // five fields
        public void RxBurstTakesASixByteCommaSeparatedBluetoothAddress(string address, int expected)
        {
            object[,] results;
            ConnectInTestMode();
            Assert.Equal(expected, Run("BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST", out results, "RxChannel", "10", "BluetoothAddress", address));
        }

        [Fact]
        public void NonSignalingSuiteDrivesItsTesterThroughScpi()
        {
            File.Copy(typeof(WCNTester_CMW500BT).Assembly.Location, Path.Combine(Bench.Folder, "100_ralnozatilibwcntester.dll"), true);
            Bench.Load(Bench.Visa32Instrument("BT_TESTER", "CMW500BT", "100_ralnozatilibwcntester.dll", Bench.NewResource()));
            const string Suite = "RALNOZA.CTE.BTTestSuite.BTTest_NonSignaling.";
            object[,] results;

            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "InitializeBTTester_NonSignaling", out results, "ResourceID", "BT_TESTER"));
            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "ScpiSendCommand", out results, "commands", "SOUR:GPRF:GEN:RFS:LEV -42.5"));
            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "ScpiQueryInstrument", out results, "query", "SOUR:GPRF:GEN:RFS:LEV?"));
            Assert.Equal(@"-42.5\n", results[3, Column(results, "response")]);   // line ends shown escaped
        }

        [Fact]
        public void ListModeRxBerIsAPercentOfTheBitsReceived()
        {
            File.Copy(typeof(WCNTester_CMW500BT).Assembly.Location, Path.Combine(Bench.Folder, "100_ralnozatilibwcntester.dll"), true);
            Bench.Load(Bench.Visa32Instrument("BT_TESTER", "CommonSCPIBT", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"DUT_PORT1_VSA_TERM\" Value=\"2\" /><InfoItem Name=\"DUT_PORT1_VSG_TERM\" Value=\"3\" />"
                + "<InfoItem Name=\"WaveformBluetoothAddress\" Value=\"BD,35,9C,BD,35,9C\" /></OptionalConfigInfoList>"));
            const string Suite = "RALNOZA.CTE.BTTestSuite.BTTest_NonSignaling.";
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "InitializeBTTester_NonSignaling", out results, "ResourceID", "BT_TESTER"));
            RALNOZA.TILib.ResourceManager.ResourceManager.WriteString("BT_TESTER", ":OBVIRO:BT:SOUR:COMP:PMAS1 1,1\n", this);   // the burst is sent
            ConnectInTestMode();
            // 1 dB below the sensitivity, at once: the phone hears 100 packets of each rate, 10 of them with 8 bit errors each
            Phone.PhoneInstance.BtSignalMHz = 2412;
            Phone.PhoneInstance.BtSignalDbm = -91;
            Phone.PhoneInstance.BtPacketsPerSecond = 1e9;
            try
            {
                Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "MeasureListMode_Rx", out results, "RxChannel", "10", "NumberOfPackets", "500"));
            }
            finally
            {
                Phone.PhoneInstance.BtPacketsPerSecond = 800;
            }
            Assert.Equal(80 * 100 / (100 * 27 * 8.0), double.Parse(Value(results, "DH1_BER")), 6);    // 0.37 %, over the 0.1 % limit
            Assert.Equal(80 * 100 / (100 * 339 * 8.0), double.Parse(Value(results, "DH5_BER")), 6);   // 0.03 %, within it
        }

        [Fact]
        public void PowerAndInitialCarrierFrequencyToleranceAreTheTestersMeasuredResults()
        {
            File.Copy(typeof(WCNTester_CMW500BT).Assembly.Location, Path.Combine(Bench.Folder, "100_ralnozatilibwcntester.dll"), true);
            Bench.Load(Bench.Visa32Instrument("BT_TESTER", "CMW500BT", "100_ralnozatilibwcntester.dll", Bench.NewResource()));
            const string Suite = "RALNOZA.CTE.BTTestSuite.BTTest_NonSignaling.";
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "InitializeBTTester_NonSignaling", out results, "ResourceID", "BT_TESTER"));
            Assert.Equal(DotNetKernel.iPassed, RunQualified("RALNOZA.CTE.BTTestSuite.BTTestSuiteCommon.SetStationCalibrationFile", out results,
                "CalibrationFilename", StationCalFile("BTPath", 2.0)));   // 2 dB from the DUT to the tester
            ConnectInTestMode();
            // what the tester measures of the DH1 burst: reliability 0 first, average power 4.25 dBm, initial carrier frequency offset 12345 Hz
            RALNOZA.TILib.ResourceManager.ResourceManager.WriteString("BT_TESTER", "FETC:BLU:MEAS:MEV:PVT:BRAT:AVER 0,1,4.25,6.5,3.0\n", this);
            RALNOZA.TILib.ResourceManager.ResourceManager.WriteString("BT_TESTER", "FETC:BLU:MEAS:MEV:MOD:BRAT:AVER 0,1,0,12345,-2000,150\n", this);

            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "Measure_Power_InitialCarrierFrequencyTolerance", out results, "TX_CHANNEL", "39", "PACKET_TYPE", "BT_DH1"));
            Assert.Equal("4.25", Value(results, "PACKET_AVG_POWER"));
            Assert.Equal("12.345", Value(results, "INIT_CARRIER_FREQ_TOLERANCE"));   // in kHz
            Assert.Equal("TX", Phone.PhoneInstance.BtTest);   // the DUT's burst the tester measured
        }

        /// <summary>
        /// An analyzer of the model on the stand-in, holding its model, what it picks under auto (attenuation,
        /// sweep time), the edges it derives from the 2400-2480 MHz the steps set and the trace of its sweep.
        /// </summary>
        private void AnalyzerBench(string model, string trace)
        {
            Bench.Load(Bench.Visa32Instrument("SPECAN", model, "096_ralnozatilibspectrumanalyzer.dll", Bench.NewResource()));
            foreach (string setting in new[] { "*IDN Keysight Technologies," + model.Substring(3) + ",1234,1.0", "INST:SEL SA", "POW:ATT 10",
                "SWE:TIME 0.005", "FREQ:STAR 2400MHz", "FREQ:STOP 2480MHz", "TRAC:DATA TRACE1," + trace })
                RALNOZA.TILib.ResourceManager.ResourceManager.WriteString("SPECAN", setting + "\n", this);
        }

        [Theory]
        [InlineData("EXAN9010A", "-40.5,-62.25,-70")]
        [InlineData("HPE4443A", "-38,-55.5,-71.75")]
        public void OutOfBandEmissionsAreTheFrequenciesAndLevelsOfTheAnalyzersTrace(string model, string trace)
        {
            AnalyzerBench(model, trace);
            const string Suite = "RALNOZA.CTE.BTTestSuite.BTTest_TxEmissions.";
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "InitializeSpectrumAnalyzer", out results, "InstrumentConfigFilename",
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName, "CalibrationFilename", StationCalFile("DUTSpecANAmplifiedPath", 3.0),
                "SpecANResourceID", "SPECAN"));

            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "OutOfBandEmissions", out results, "NumberOfPoints", "3", "StartFrequency", "2400", "StopFrequency", "2480"));
            Assert.Equal("2400,2440,2480", Value(results, "Frequency"));
            Assert.Equal(trace, Value(results, "PowerLevel"));
        }

        [Fact]
        public void LeOutOfBandEmissionsAreTheAnalyzersTraceWhileThePhoneTransmits()
        {
            AnalyzerBench("HPE4402B", "-45.25,-61,-68.5");
            const string Suite = "RALNOZA.CTE.BTTestSuite.BTTest_NonSignaling.";
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, RunQualified("RALNOZA.CTE.BTTestSuite.BTTestSuiteCommon.SetStationCalibrationFile", out results,
                "CalibrationFilename", StationCalFile("DUTSpecANAmplifiedPath", 3.0)));
            ConnectInTestMode();
            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "InitializeSpectrumAnalyzer", out results, "SpecANResourceID", "SPECAN"));

            Assert.Equal(DotNetKernel.iPassed, RunQualified(Suite + "Measure_LE_OutOfBandEmissions", out results, "NUMBEROFPOINTS", "3", "TX_CHANNEL", "19",
                "STARTFREQUENCY", "2400", "STOPFREQUENCY", "2480"));
            Assert.Equal("2400,2440,2480", Value(results, "FREQUENCY"));
            Assert.Equal("-45.25,-61,-68.5", Value(results, "POWER_LEVELS"));
            Assert.Equal("LE TX", Phone.PhoneInstance.BtTest);
            Assert.Equal(2440, Phone.PhoneInstance.BtTestMHz);
        }

        [Fact]
        public void ADutNamedInItsConfigFileIsConnectedAndSetUp()
        {
            string folder = Path.Combine(Path.GetTempPath(), "bt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string config = Path.Combine(folder, "bt.xml"), nvm = Path.Combine(folder, "bt.nvm");
            File.WriteAllText(config, "<root><BluetoothConfiguration><DUT><OptionalConfigInfoList>"
                + "<InfoItem Name=\"ConnectionType\" Value=\"DIAG\"/><InfoItem Name=\"comPort\" Value=\"COM1\"/>"
                + "</OptionalConfigInfoList></DUT></BluetoothConfiguration></root>");
            File.WriteAllText(nvm, "01,1B,02");

            Pass("BTDUT_SetConfigFile", "BTConfigFilename", config);
            Assert.Equal("COM1", Value(Pass("BTDUT_GetValueFromConfigFile", "BTConfigFilename", config, "ItemName", "COMPORT"), "ItemValue"));
            Pass("BTDUT_Connect");
            Pass("BTDUT_EnableBT_DUTMode");
            Pass("BTDUT_SetBluetoothChipID", "BluetoothChipID", "3002");
            Pass("BTDUT_LoadNVMFile", "NVMFilename", nvm);   // its check box defaults to No

            Assert.Equal(3002, Phone.PhoneInstance.BtChipId);
            Assert.Equal("01,1B,02", Phone.PhoneInstance.BtNvmFile);
            Directory.Delete(folder, true);
        }

        [Theory]
        [InlineData("BTDUT_PROD_TEST_SUBCOMMAND_TEST_TX_BURST", "TX")]   // hopping defaults to Off
        [InlineData("BTDUT_LE_TX_Command", "LE TX")]   // LE takes the even BR/EDR channels
        public void TxStepsKeepThePhoneTransmittingOnTheChannelUntilStopped(string test, string mode, params string[] values)
        {
            ConnectInTestMode();
            Pass("BTDUT_SetDelayAfterTxON", "delay_ms", "0");
            Pass(test, new[] { "TxChannel", "4" }.Concat(values).ToArray());
            Assert.Equal(mode, Phone.PhoneInstance.BtTest);
            Assert.Equal(2406, Phone.PhoneInstance.BtTestMHz);
            Pass("BTDUT_PROD_TEST_STOP");
            Assert.Equal("", Phone.PhoneInstance.BtTest);
        }

        [Fact]
        public void CalibrationValuesWrittenToThePhoneAreReadBack()
        {
            ConnectInTestMode();
            Pass("BTDUT_FTM_BT_SET_BD_ADDR", "BDAddress", "00,02,5B,0A,1C,33");
            Assert.Equal("00:02:5B:0A:1C:33", Value(Pass("BTDUT_FTM_BT_GET_BD_ADDR"), "BDAddress"));
            Pass("BTDUT_SET_TECH_PL_MAPPING_CORRECTION", "TechnologyType", "1", "PowerLevel", "5", "OffsetValue", "-1.5");
            Assert.StartsWith("1,5,241,", Value(Pass("BTDUT_GET_TECH_PL_MAPPING_CORRECTION"), "OffsetArray"));   // -15 tenths of a dB
            Pass("BTDUT_Set_ConfigXtalFTrim", "capValue", "17");
            Assert.Equal(17, Phone.PhoneInstance.BtXtalTrim);
        }

        [Fact]
        public void APoutCalFileOfAnotherLayoutFailsTheWriteToThePhone()
        {
            ConnectInTestMode();
            string calFile = Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N") + "_pout.xml");
            File.WriteAllText(calFile, "<root><Data Tech=\"BR\" PL=\"5\" Offset=\"-1.5\"/></root>");   // not the Pout cal layout
            object[,] results;

            Assert.NotEqual(DotNetKernel.iPassed, RunQualified("RALNOZA.CTE.BTTestSuite.BTTest_NonSignaling.Write_BT_Pout_Cal_to_DUT_From_Xml", out results,
                "POUT_CAL_FILE", calFile));
        }
    }
}
