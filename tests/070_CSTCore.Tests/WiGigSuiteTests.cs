using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using Xunit;

// The suites keep the DUT, chip routines and tables in statics, and the phone stand-in is one instance.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RALNOZA.CTE.WiGigTestSuite.Tests
{
    /// <summary>
    /// The WiGig and 11ad suites as the test manager runs them: the .NET kernel loads the suite DLL
    /// and runs its steps against the WiGig device of the phone stand-in.
    /// </summary>
    public partial class WiGigSuiteTests
    {
        private const string Common = "RALNOZA.CTE.WiGigTestSuite.WiGig_Common_11ad.";
        private const string BB = "RALNOZA.CTE.WiGigTestSuite.WiGig_BB_Common_11ad.";
        private const string RF = "RALNOZA.CTE.WiGigTestSuite.WiGig_RF_Common_11ad.";
        private const string NonSignaling = "RALNOZA.CTE.WLAN_11adTestSuite.NonSignalingTests.";
        private static readonly string SuiteDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "070_CSTCore.dll");

        private readonly DotNetKernel kernel = new DotNetKernel();
        private readonly Phone phone = Phone.PhoneInstance;

        public WiGigSuiteTests()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(SuiteDll, ref list, false, ref hide));
            // The suite logs the phone to c:\temp\11adPhoneLog.txt (c:/temp below the working folder here).
            Directory.CreateDirectory("c:/temp");
            phone.WigigRfConnected = true;
            phone.WigigBbTemperature = 45.5;
            phone.WigigRfTemperature = 48.25;
            phone.WigigBench = null;
        }

        private static string Get(object[,] results, string name)
        {
            for (int i = 0; i < results.GetLength(1); i++)
                if ((string)results[0, i] == name) return Convert.ToString(results[3, i]);
            throw new KeyNotFoundException(name);
        }

        private int Run(string test, out object[,] results, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(test, ref info));
            object[,] parameters = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < parameters.GetLength(1); i++)
                    if ((string)parameters[0, i] == values[v]) parameters[3, i] = values[v + 1];
            object output = null;
            int result = kernel.RunTest(test, ref info, ref output);
            results = (object[,])output;
            return result;
        }

        private void ConnectDut()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "ConnectDutUsingDutType", out results, "type", "WILSERVER",
                "resourceId", "127.0.0.1:12348", "useQPST", "False", "userDefinedTransportDll", "QMSL_Wigig_Transport.dll"));
        }

        private static string Csv(string name, string header, params string[] rows)
        {
            string file = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, header + "\n" + string.Join("\n", rows) + "\n");
            return file;
        }

        /// <summary>Loads the BB production files: OTP map rows (name, hex address, size), config rows (section, item, value).</summary>
        private void LoadBasebandOtpMap(string[] rows, params string[] config)
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "UpdateTypeBB", out results, "dutType", "Sparrow"));
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "BB_LoadProductionFile", out results,
                "Config_CSVPath", config.Length == 0 ? "" : Csv("bbconfig", "BB config", config),
                "GainTable_CSVPath", "", "OTP_CSVPath", Csv("bbotp", "OTP map\n,,Name,Address,,,,Size,Type", rows)));
        }

        private void LoadBasebandOtpMap(params string[] rows)
        {
            LoadBasebandOtpMap(rows, new string[0]);
        }

        [Theory]
        [InlineData("10", "1.5", "11.5", "8.5")]
        [InlineData("-2", "0.5", "-1.5", "-2.5")]
        public void ConfigDeltaBecomesTheCalibratedPoutWindow(string target, string delta, string max, string min)
        {
            ConnectDut();
            LoadBasebandOtpMap(new string[0], ",,,,,6.3.1,Target Pout at connector [dBm]," + target,
                ",,,,,,Abs(Delta) from target Pout at connector [dB] after cal," + delta);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "UpdateGlobalsVar", out results));
            string value;
            Assert.True(RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("6.3.1|Max Pout for calibrated xif", out value));
            Assert.Equal(max, value);
            Assert.True(RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("6.3.1|Min Pout for calibrated xif", out value));
            Assert.Equal(min, value);
        }

        [Fact]
        public void BasebandSuiteReadsTheDutParametersAndBurnsTheFirmwareVersion()
        {
            ConnectDut();
            LoadBasebandOtpMap(",,FW version,0x10,,,,4,0");
            object[,] results;

            Assert.Equal(DotNetKernel.iPassed, Run(BB + "BB_Test_Parameters", out results));
            Assert.Equal("2016", Get(results, "FW"));
            Assert.Equal("7850", Get(results, "BL"));
            Assert.Equal("SPR-D0", Get(results, "BB_type"));
            Assert.Equal("45.5", Get(results, "BBTemperature"));
            Assert.Equal("2", Get(results, "PCIe_Gen"));

            // FW 4.1.2016 is 4·2^24 + 1·2^16 + 2016, burnt little endian and read back.
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "Write_BB_OTP_Values", out results, "module", "BB",
                "BurnValues", "Yes", "ValidateBurn", "Yes", "ClearDictionary", "Yes"));
            Assert.Equal("0xe0-0x7-0x1-0x4", new RALNOZA.QRCT.Technologies.WiGig.WiGigBusinessLogic().BB_ReadOTP(0x10, 4)[2]);

            Assert.Equal(DotNetKernel.iPassed, Run(BB + "RFIC_Connectivty", out results));
            Assert.Equal("RF_OK", Get(results, "RF_Status"));
            Assert.Equal("48.25", Get(results, "RF_Temperature"));
        }

        [Theory]
        [InlineData("0x80", 0, "9")]
        [InlineData("0x90", 5, "5")]
        public void AtsVersionIsBurntOnlyIntoAnEmptyField(string address, int alreadyBurnt, string expected)
        {
            ConnectDut();
            LoadBasebandOtpMap(",,ATS Version," + address + ",,,,2,0");
            var device = new RALNOZA.QRCT.Technologies.WiGig.WiGigBusinessLogic();
            if (alreadyBurnt != 0)
                device.BB_WriteOTP(Convert.ToInt32(address, 16), 2, alreadyBurnt.ToString());
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "Write_BB_ATS_Version", out results));
            Assert.Equal(expected, Get(results, "ATS_Ver"));
            Assert.Equal("0x" + Convert.ToString(int.Parse(expected), 16) + "-0x0", device.BB_ReadOTP(Convert.ToInt32(address, 16), 2)[2]);
        }

        [Fact]
        public void RfThatNeverAnswersIsReportedButTheStepStillRuns()
        {
            ConnectDut();
            phone.WigigRfConnected = false;
            object[,] results;
            Run(BB + "UpdateTypeBB", out results, "dutType", "Sparrow");
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "RFIC_Connectivty", out results));
            Assert.Equal("RF_NOT_CONNECTED", Get(results, "RF_Status"));
        }

        [Fact]
        public void TalynBasebandChecksTheRfThroughTheCommonHelper()
        {
            ConnectDut();
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "UpdateTypeBB", out results, "dutType", "Talyn"));
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "RFIC_Connectivty", out results));
            Assert.Equal("RF_OK", Get(results, "RF_Status"));
            Assert.Equal("48.25", Get(results, "RF_Temperature"));
        }

        [Fact]
        public void RfSuiteSetsTheDutUpForATxTest()
        {
            ConnectDut();
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(RF + "UpdateTypeRF", out results, "dutType", "Sparrow"));
            Assert.Equal(DotNetKernel.iPassed, Run(RF + "RF_InitializeSetup", out results));
            Assert.Equal(DotNetKernel.iPassed, Run(RF + "RF_DUT_Initialize", out results, "channel", "3", "toneFreq", "1.5",
                "rfID", "0", "sector", "7", "gainIndex", "20", "rfWorkMode", "TX"));

            uint mask = 0;
            double cwFreq = 0;
            short sector = 0, gain = 0;
            phone.FTM_WIGIG_GetRfSectorGain(ref sector, ref gain, ref mask);
            Assert.Equal(new[] { 7, 20, 2 }, new[] { (int)sector, gain, (int)mask });
            phone.FTM_WIGIG_GetTxCwToneInfo(ref mask, ref cwFreq);
            Assert.Equal(1.5e9, cwFreq);
            Assert.Equal(3u, phone.FTM_WIGIG_GetChannel());
        }

        [Fact]
        public void NonSignalingSuiteSetsTheTxSectorAndReadsTheStatus()
        {
            ConnectDut();
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "setSector", out results, "sector", "5", "sectorGain", "12"));
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "GetStatus", out results));
            Assert.Equal("5", Get(results, "SectorNo"));
            Assert.Equal("12", Get(results, "SectorGainNo"));
            Assert.Equal("True", Get(results, "TxEnabled"));
            Assert.Equal("False", Get(results, "RxEnabled"));
        }

        /// <summary>The operator: waits for the step's input box of that caption, types the text and presses Enter.</summary>
        private static void Type(string caption, string text)
        {
            new Thread(() =>
            {
                for (int i = 0; i < 300; i++, Thread.Sleep(100))
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.Text == caption && form.IsHandleCreated)
                        {
                            form.Invoke((Action)(() => { form.Controls.OfType<TextBox>().First().Text = text; form.Close(); }));
                            return;
                        }
            }) { IsBackground = true }.Start();
        }

        [Fact]
        public void MacAddressTheOperatorTypesIsBurntAndReadBack()
        {
            ConnectDut();
            LoadBasebandOtpMap(",,MAC ADDRESS,0x304,,,,6,0");
            object[,] results;
            Type("MAC ADDRESS", "0x04CE14A1B2C3");
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "Write_MacAddress", out results));
            Assert.Equal("0x04ce14a1b2c3", Get(results, "MAC_Address"));
            // Burnt once, the step reports the MAC the chip holds and asks for none.
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "Write_MacAddress", out results));
            Assert.Equal("0x04ce14a1b2c3", Get(results, "MAC_Address"));
        }

        /// <summary>One instrument of the station on its own VISA resource of the stand-in.</summary>
        private static string Instrument(string id, string model, string driverDll)
        {
            return "<Instrument><ResourceIDList><Item>" + id + "</Item></ResourceIDList><Model>" + model + "</Model><DriverDLL>" + driverDll
                + "</DriverDLL><HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL><PartialClassName>Visa32</PartialClassName>"
                + "<Visa32><Resource>GPIB0::" + Guid.NewGuid().ToString("N") + "::INSTR</Resource></Visa32></HardwareInterface></Instrument>";
        }

        /// <summary>
        /// A station: the driver assemblies copied (lower-case, as the resource manager names them) beside a
        /// configuration naming the WiGig tester and the other instruments, and a station cal file.
        /// </summary>
        private static string Station(out string calFile, string instruments = "")
        {
            string folder = Path.Combine(Path.GetTempPath(), "wigig" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "0*.dll"))
                File.Copy(dll, Path.Combine(folder, Path.GetFileName(dll).ToLowerInvariant()));
            string config = Path.Combine(folder, "WIGIGTesterConfig.xml");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><root><InstrumentConfList DriverPathName=\"" + folder + "\" InterfacePathName=\""
                + folder + "\"><Instruments>" + Instrument("WIGIGTester", "WiGig_EVNEZO_SCPI", "099_ralnozatilibwigigtester.dll")
                + instruments + "</Instruments></InstrumentConfList></root>");
            // The RF cable (3 dB) most steps name (also at the LO and IF, 7-16 GHz), and the "WIGIG" path (5 dB) of WigigSendRxPacketsTest.
            var list = new RALNOZA.CalManager.PathList();
            foreach (string name in new[] { "WIGIG_RF", "WIGIG" })
            {
                var path = new RALNOZA.CalManager.Path { NAME = name, ID = list.XmlPath.Count + 1 };
                foreach (int mhz in new[] { 7000, 16000, 57000, 66000 })
                    path.DList.Data.Add(new RALNOZA.CalManager.Data { Frequency = mhz, LossValue = name == "WIGIG" ? 5.0 : 3.0 });
                list.XmlPath.Add(path);
            }
            calFile = Path.Combine(folder, "WIGIG_CalDataFile.xml");
            new RALNOZA.CalManager.CalData { Type = RALNOZA.CalManager.CalData.CalDataType.QTACalData }.saveCalData(calFile, list);
            RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = config;
            return config;
        }

        private string Query(string id, string query)
        {
            RALNOZA.TILib.ResourceManager.ResourceManager.WriteString(id, query + "\n", this);
            return RALNOZA.TILib.ResourceManager.ResourceManager.ReadString(id, 0, this).TrimEnd('\n');
        }

        private void Write(string id, string command)
        {
            RALNOZA.TILib.ResourceManager.ResourceManager.WriteString(id, command + "\n", this);
        }

        /// <summary>The suite connects to the tester, which tells its versions.</summary>
        private void InitializeTester(string config, string calFile)
        {
            Write("WIGIGTester", "QCOM:SYST:VERS WIGIG,2.0");
            Write("WIGIGTester", "QCOM:SYST:VERS 3.1");
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "WigigInitializeTester", out results,
                "testerConfigFileName", config, "stationCalFileName", calFile, "WigigTesterResourceID", "WIGIGTester"));
        }

        [Fact]
        public void NonSignalingSuiteMeasuresTheTxEvmOnTheWiGigTester()
        {
            string calFile, config = Station(out calFile);
            object[,] results;
            InitializeTester(config, calFile);
            // What the tester measures: status, count, then average, max and min EVM; power; rate.
            Write("WIGIGTester", "QCOM:WIG:CALC:EVM 0,3,-30.456,-29.5,-31.25");
            Write("WIGIGTester", "QCOM:WIG:CALC:POW:AVER 0,3,9.874,10.2,9.5");
            Write("WIGIGTester", "QCOM:WIG:CALC:RATE 0,3,4620");
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "WigigMeasureTxEvmTest", out results, "channel", "2", "powerLevel", "10", "mcs", "12"));
            // The DUT's power is the tester's reading plus the 3 dB cable loss; the tester expects the requested level less that loss.
            Assert.Equal(new[] { "-30.46", "-29.5", "-31.25", "12.87", "2.87", "4620" }, new[] { "evm", "maxEvm", "minEvm", "avgTxPower", "avgTxPowerDelta", "evmDataRate" }.Select(n => Get(results, n)));
            Assert.Equal("60480000000", Query("WIGIGTester", "QCOM:WIG:SENS:FREQ:CENT? 1"));
            Assert.Equal("7", Query("WIGIGTester", "QCOM:WIG:SENS:POW:REF:LEV? 1"));
        }

        [Fact]
        public void WiGigSuiteSetsTheDutSupplyAndMeasuresItsPower()
        {
            string calFile, config = SupplyStation(out calFile);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "InitializePowerSupply", out results, "testerConfigFileName", config, "powerSupplyResourceId", "PSU"));
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "PowerSupply_SetValue", out results, "channels", "1", "voltageValues", "3.3", "currentValues", "500"));
            Assert.Equal("0.5", Query("PSU", "CURR?"));
            Write("PSU", "MEAS:CURR 0.25");
            Write("PSU", "MEAS:VOLT 3.3");
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "PowerSupply_Measurement", out results, "channels", "1", "nameChannels", "VDD", "testName", "Idle"));
            Assert.Equal(new[] { "250", "3.3", "825", "Idle" }, new[] { "Current", "Voltage", "Power", "TestName" }.Select(n => Get(results, n)));
        }

        [Fact]
        public void RfProductionFileIsLoadedAndPrintedToTheLog()
        {
            var log = new List<string>();
            RALNOZA.QTMDotNetKernelInterface.DotNetTextOutEventHandler keep = (window, text, level) => log.Add(text);
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.OnTextOut += keep;
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "RF_LoadProductionFile", out results, "RfAntennaThTable_CSVPath", "", "RfSectorTable_CSVPath", "",
                "RfConfig_CSVPath", Csv("rfconfig", "RF config", ",,,,,7.1,Max EIRP [dBm],21.5"), "RfOTP_CSVPath", ""));
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "Print_Dict_csv", out results, "input", "RfConfig"));
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.OnTextOut -= keep;
            Assert.Contains(log, line => line.EndsWith("|7.1|Max EIRP [dBm]|21.5"));
        }

        private const string Wlan11ad = "RALNOZA.CTE.WLAN_11adTestSuite.Common_11ad.";

        [Fact]
        public void Wlan11adSuiteBurnsTheMacAndReadsItFromTheChip()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(Wlan11ad + "ConnectDutUsingDutType", out results, "type", "WILSERVER",
                "resourceId", "127.0.0.1:12348", "useQPST", "False"));
            // One chip for all tests: the MAC burnt is the one the WiGig suite's test burns.
            Type("MAC ADDRESS", "0x04CE14A1B2C3");
            Assert.Equal(DotNetKernel.iPassed, Run(Wlan11ad + "Write_MacAddress", out results));
            Assert.Equal(DotNetKernel.iPassed, Run(Wlan11ad + "Read_MacAddress", out results));
            Assert.Equal("0x04ce14a1b2c3", Get(results, "MAC_Address"));
        }

        [Theory]
        [InlineData("0x04CE14")]
        [InlineData("-1")]
        public void Wlan11adSuiteBurnsNoMacTheOperatorCancelsOrCutsShort(string typed)
        {
            object[,] results;
            Run(Wlan11ad + "ConnectDutUsingDutType", out results, "type", "WILSERVER", "resourceId", "127.0.0.1:12348", "useQPST", "False");
            Type("MAC ADDRESS", typed);
            Assert.Equal(DotNetKernel.iFailed, Run(Wlan11ad + "Write_MacAddress", out results));
            Assert.Equal("-1", Get(results, "MAC_Address"));
        }

        [Fact]
        public void NonSignalingSuiteSetsTheDutTransmittingOnASectorAndStopsIt()
        {
            ConnectDut();
            uint sent = phone.WigigPacketsSent;
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "SetupTxRf", out results, "channel", "3", "numberPkts", "100",
                "silience", "10", "MCS", "4", "length", "1000", "sector", "9", "sectorGain", "6"));
            Assert.Equal(100u, phone.WigigPacketsSent - sent);
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "GetStatus", out results));
            Assert.Equal(new[] { "3", "9", "6", "True" }, new[] { "channel", "SectorNo", "SectorGainNo", "TxEnabled" }.Select(n => Get(results, n)));
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "SetTxOff", out results));
            Run(NonSignaling + "GetStatus", out results);
            Assert.Equal("False", Get(results, "TxEnabled"));
        }

        /// <summary>The bench: a burst of the tester's generator (its source on) reaches the DUT through the 3 dB cable; then it idles.</summary>
        private Tuple<uint, double> GeneratorBurst()
        {
            if (Query("WIGIGTester", "QCOM:WIG:SOUR:STAT? 1") != "ON") return null;
            Write("WIGIGTester", "QCOM:WIG:SOUR:STAT 1,OFF");
            return Tuple.Create(uint.Parse(Query("WIGIGTester", "QCOM:WIG:SOUR:SWE:COUN? 1")),
                double.Parse(Query("WIGIGTester", "QCOM:WIG:SOUR:POW:LEV? 1"), System.Globalization.CultureInfo.InvariantCulture) - 3.0);
        }

        [Fact]
        public void PerSweepCountsThePacketsTheDutHearsAndFindsWhereItStopsPassing()
        {
            ConnectDut();
            string calFile, config = Station(out calFile);
            object[,] results;
            InitializeTester(config, calFile);
            phone.WigigBench = GeneratorBurst;
            // Each level sent through the path loss; the DUT (sensitivity -68 dBm) loses a tenth more a dB below it.
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "WigigPerSweepTest", out results, "channel", "2", "freqRange", "RFFreq",
                "rfic", "0", "sector", "1", "sectorgain", "2", "startPower", "-60", "stopPower", "-75", "rate", "WIFI_11AD_MCS1", "pktCount", "100",
                "stepSize", "-5", "perLimit", "10", "msecDelaybeforePktSend", "0"));
            Assert.Equal(new[] { "-60,-65,-70,-75", "0,0,20,70", "-60", "-65" },
                new[] { "allPerPowers", "allMeasuredPERs", "maxPassPerPower", "minPassPerPower" }.Select(n => Get(results, n)));
            Assert.Equal("-72", Query("WIGIGTester", "QCOM:WIG:SOUR:POW:LEV? 1"));
        }

        [Fact]
        public void SendRxPacketsSetsTheGeneratorThroughTheWigigPath()
        {
            string calFile, config = Station(out calFile);
            object[,] results;
            InitializeTester(config, calFile);
            Assert.Equal(DotNetKernel.iPassed, Run(NonSignaling + "WigigSendRxPacketsTest", out results, "chFreqGHz", "60.48", "Power", "-60",
                "numPackets", "200", "rate", "WIFI_11AD_MCS1"));
            Assert.Equal(new[] { "-55", "200", "WIFI_11AD_MCS1", "ON" },
                new[] { "POW:LEV", "SWE:COUN", "ARB:LOAD", "STAT" }.Select(q => Query("WIGIGTester", "QCOM:WIG:SOUR:" + q + "? 1")));
        }
    }
}
