using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZA.NFCTestSuite.Tests
{
    /// <summary>
    /// The NFC test suite as the test manager runs it: the .NET kernel loads the suite DLL and runs its
    /// DUT control steps against the phone stand-in (DIAG connection).
    /// </summary>
    public class NfcSuiteTests
    {
        private const string Control = "QC.CYSAVO.NFCTestSuite.QSPR_DUTControl.";
        private static readonly string SuiteDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "065_RALNOZA.dll");

        private readonly DotNetKernel kernel = new DotNetKernel();

        public NfcSuiteTests()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(SuiteDll, ref list, false, ref hide));
            Assert.Contains(Control + "NFCDUT_Connect", list.Split(','));
        }

        private static void Set(object[,] info, string name, string value)
        {
            for (int i = 0; i < info.GetLength(1); i++)
                if ((string)info[0, i] == name) info[3, i] = value;
        }

        private static string Get(object[,] results, string name)
        {
            for (int i = 0; i < results.GetLength(1); i++)
                if ((string)results[0, i] == name) return Convert.ToString(results[3, i]);
            throw new KeyNotFoundException(name);
        }

        private int Run(string test, out object[,] results, params string[] values)
        {
            return RunQualified(Control + test, out results, values);
        }

        private int RunQualified(string test, out object[,] results, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(test, ref info));
            for (int i = 0; i < values.Length; i += 2) Set((object[,])info, values[i], values[i + 1]);
            object output = null;
            int result = kernel.RunTest(test, ref info, ref output);
            results = (object[,])output;
            return result;
        }

        /// <summary>Writes a DUT config naming this suite's DLL, parses it, instantiates the DUT and connects.</summary>
        private object[,] ConnectPhone(string connectionType = "DIAG")
        {
            object[,] results = Instantiate("NFCDUT_MTP", "<InfoItem Name=\"ConnectionType\" Value=\"" + connectionType + "\"/>"
                + "<InfoItem Name=\"PhoneComport\" Value=\"COM1\"/><InfoItem Name=\"NFCChipType\" Value=\"AUTO\"/>");
            Assert.Equal(DotNetKernel.iPassed, Run("DUT_InitFramework", out results));
            Assert.Equal(DotNetKernel.iPassed, Run("NFCDUT_Connect", out results));
            return results;
        }

        private object[,] Instantiate(string dutClass, string infoItems)
        {
            string config = Path.Combine(Path.GetTempPath(), "nfc" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(config, "<root><NFCConfiguration><DUT><DUTInterfaceDLL>" + SuiteDll + "</DUTInterfaceDLL>"
                + "<DUTFullClassName>" + dutClass + "</DUTFullClassName><OptionalConfigInfoList>" + infoItems
                + "</OptionalConfigInfoList></DUT></NFCConfiguration></root>");
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("NFCDUT_SetConfigFile", out results, "NFCDUTConfigFilename", config));
            Assert.Equal(DotNetKernel.iPassed, Run("NFCDUT_Instantiate", out results));
            Assert.Equal("RALNOZA.CTE.NFCTestSuite." + dutClass, Get(results, "DUTInterface"));
            return results;
        }

        [Fact]
        public void ASerialEvkConfigWithoutItsBaudRateIsRefused()
        {
            Instantiate("NFCDUT_SoC", "<InfoItem Name=\"ConnectionType\" Value=\"SERIAL\"/><InfoItem Name=\"Comport\" Value=\"COM7\"/>");
            object[,] results;
            Assert.Equal(DotNetKernel.iFailed, Run("DUT_InitFramework", out results));
            Assert.Contains("Cannot find BaudRate field", Get(results, "errorMessage"));
        }

        [Fact]
        public void ASerialEvkSetUpBuildsItsFrameworkAndGoesToItsPort()
        {
            Instantiate("NFCDUT_SoC", "<InfoItem Name=\"ConnectionType\" Value=\"SERIAL\"/><InfoItem Name=\"Comport\" Value=\"COM7\"/><InfoItem Name=\"BaudRate\" Value=\"115200\"/>"
                + "<InfoItem Name=\"Slave1_Address_NCI\" Value=\"2\"/><InfoItem Name=\"Slave0_Address_TopLevel\" Value=\"1\"/>");
            object[,] results;
            int init = Run("DUT_InitFramework", out results);
            Assert.True(init == DotNetKernel.iPassed, Get(results, "errorMessage"));
            Assert.Equal(DotNetKernel.iFailed, Run("NFCDUT_Connect", out results));
            Assert.Contains("portName = COM7", Get(results, "errorMessage"));
        }

        [Fact]
        public void ConnectsThePhoneAndReadsItsVersion()
        {
            Phone.PhoneInstance.SoftwareVersion = "NFC-SW-7";
            Assert.Contains("SW Version : NFC-SW-7", Get(ConnectPhone(), "SWVersion"));
        }

        [Fact]
        public void UnsupportedConnectionTypeFailsInstantiation()
        {
            Assert.Throws<Xunit.Sdk.EqualException>(() => ConnectPhone("USB"));
        }

        [Theory]
        [InlineData(27120u, DotNetKernel.iPassed)]
        [InlineData(30000u, DotNetKernel.iFailed)]
        public void SelfTestChecksTheOscillatorAgainstItsLimits(uint oscillator, int expected)
        {
            ConnectPhone();
            Phone.PhoneInstance.NfcRfOscillator = oscillator;
            object[,] results;
            Assert.Equal(expected, Run("NFCDUT_SelfTest", out results, "CheckSWP1", "1", "CheckSWP2", "0",
                "iRfOscLL", "27000", "iRfOscUL", "28000"));
        }
    
        [Theory]
        [InlineData("")]
        [InlineData("#NFC_DEBUG_ENABLED=0\n")]   // a commented-out copy before the active line stays as it is
        public void EditsAParameterOfTheNciConfigFile(string before)
        {
            string file = Path.Combine(Path.GetTempPath(), "nci" + Guid.NewGuid().ToString("N") + ".conf");
            File.WriteAllText(file, before + "NFC_DEBUG_ENABLED=0\nHOST_LISTEN_ENABLE=1\n");
            object[,] results;

            Assert.Equal(DotNetKernel.iPassed, RunQualified("RALNOZA.CYSAVO.NFCTestSuite.GeneralTests.EditFile", out results,
                "FullFilePath", file, "Parameter", "NFC_DEBUG_ENABLED", "Value", "1"));
            Assert.Equal(before + "NFC_DEBUG_ENABLED=1\nHOST_LISTEN_ENABLE=1\n", File.ReadAllText(file));
        }

        [Fact]
        public void PollModeDetectsATagAndListenModeAReadersField()
        {
            ConnectPhone();
            Phone.PhoneInstance.NfcTagType = "TYPE2";
            Phone.PhoneInstance.NfcReaderFieldMHz = 13.56;
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("NFCDUT_ConfigureDUT", out results, "SelectTestType", "INITIATOR_TEST", "SelectNFCTech", "A"));
            Assert.Equal(DotNetKernel.iPassed, Run("NFCDUT_DetectTAG", out results, "SelectNFCTech", "A", "RetryCount", "0"));
            Assert.Equal(DotNetKernel.iPassed, Run("NFCDUT_ConfigureDUT", out results, "SelectTestType", "TARGET_TEST", "SelectNFCTech", "A"));
            Assert.Equal(DotNetKernel.iPassed, Run("NFCDUT_DetectField", out results, "RetryCount", "0"));
            Assert.Equal("0", Get(results, "ErrorCode"));
            Phone.PhoneInstance.NfcTagType = null;
            Phone.PhoneInstance.NfcReaderFieldMHz = 0;
        }

        [Fact]
        public void SelfCalReadsTheTrimOffsetAfterTheOperatorTurnsThePhone()
        {
            ConnectPhone();
            Phone.PhoneInstance.NfcTrimOffset = -3;
            int boxes = 0;
            Timer dismiss = new Timer { Interval = 200 };   // the operator answers the "screen facing down" box
            dismiss.Tick += delegate
            {
                foreach (Form open in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    boxes++;
                    open.Close();
                }
            };
            dismiss.Start();
            object[,] results;
            int result = Run("NFCDUT_RunSelfCal", out results, "EnableEquipBasedVerification", "0");
            dismiss.Dispose();
            Assert.Equal(DotNetKernel.iPassed, result);
            Assert.Equal(1, boxes);
            Assert.Equal("FD", Get(results, "offset_hex"));
            Assert.Equal("-3", Get(results, "offset_decimal"));
        }

        [Theory]
        [InlineData("00")]
        [InlineData("08")]   // the estimate starts from the minimum code
        public void FindResonanceSearchesTheCapCodeWhoseSweptResonanceMeetsTheTarget(string minCapCode)
        {
            Bench.Load(Bench.Visa32Instrument("NFCTester", "LPIQNFC", "086_ralnozatilibnfctester.dll", Bench.NewResource()));
            ConnectPhone();
            EventHandler sweep = delegate   // the IQNFC sweeps the phone's antenna where it lies
            {
                long hz = (long)Math.Round(Phone.PhoneInstance.NfcResonanceMHz * 1e6);
                ResourceManager.WriteString("NFCTester", "FETC:FSW:Q:FREQ 0," + hz + "," + hz + "\n", this);
            };
            Phone.PhoneInstance.NfcAntennaMHzAtCapCode0 = 14.5;
            Phone.PhoneInstance.NfcAntennaMHzPerCapCode = 0.05;
            Phone.PhoneInstance.NfcAntennaTuned += sweep;
            foreach (string write in new[] { "*IDN LitePoint,IQNFC,1234,1.0", "OPT NFC_ADV", "FETC:FSW:Q 0,25,24", "FETC:FSW:BW 0,560000" })
                ResourceManager.WriteString("NFCTester", write + "\n", this);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, RunQualified("RALNOZA.CYSAVO.NFCTestSuite.InstrumentTests.InitializeNFCTester", out results,
                "testerConfigFileName", ResourceManager.ConfigFileName));
            int result = Run("NFCDUT_FindResonance", out results, "TargetTuneFreq", "13.56", "Tolerance", "0.02", "MinCapCode", minCapCode, "MaxCapCode", "1F");
            Phone.PhoneInstance.NfcAntennaTuned -= sweep;
            Assert.Equal(DotNetKernel.iPassed, result);
            Assert.Equal("13", Get(results, "CapCode"));       // 0x12 (13.60 MHz) estimated, then one step up
            Assert.Equal("13.55", Get(results, "AchievedFreq"));
            Assert.Equal("1", Get(results, "IterationCount"));
            Assert.Equal("0", Get(results, "ErrorCode"));
        }

        [Fact]
        public void TheFrameworkPowersTheDutFromThePsSupplyAtTheStepsVoltage()
        {
            Bench.Load(Bench.Visa32Instrument("ps", "AgilentE3640A", "088_ralnozatilibpowersupply.dll", Bench.NewResource()));
            ConnectPhone();   // DUT_InitFramework takes the supply, at 0 V
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, RunQualified("RALNOZA.CYSAVO.NFCTestSuite.GeneralTests.EnableDUTPower", out results, "voltage", "3.7"));
            ResourceManager.WriteString("ps", "VOLT?\n", this);
            Assert.Equal(3.7, double.Parse(ResourceManager.ReadString("ps", 0, this)), 3);
            ResourceManager.WriteString("ps", "OUTP?\n", this);
            Assert.Equal("ON", ResourceManager.ReadString("ps", 0, this).Trim());
        }
    }
}
