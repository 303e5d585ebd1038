using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZA.NFCTestSuite.Tests
{
    /// <summary>
    /// The NFC suite's instrument steps as the .NET kernel runs them: the LitePoint IQNFC tester
    /// connected and reset from the instrument configuration, set up for a frequency sweep, and the
    /// resonance it measures reported in the steps' units.
    /// </summary>
    public class NfcTesterTests
    {
        private const string Steps = "RALNOZA.CYSAVO.NFCTestSuite.InstrumentTests.";
        private readonly DotNetKernel kernel = new DotNetKernel();

        public NfcTesterTests()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "065_RALNOZA.dll"), ref list, false, ref hide));
        }

        private int Run(string test, out Dictionary<string, string> results, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(Steps + test, ref info));
            object[,] table = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < table.GetLength(1); i++)
                    if ((string)table[0, i] == values[v]) table[3, i] = values[v + 1];
            object output = null;
            int result = kernel.RunTest(Steps + test, ref info, ref output);
            results = new Dictionary<string, string>();
            for (int i = 0; i < ((object[,])output).GetLength(1); i++)
                results[(string)((object[,])output)[0, i]] = Convert.ToString(((object[,])output)[3, i]);
            return result;
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("NFCTester", command + "\n", this);
        }

        private void Connect()
        {
            Bench.Load(Bench.Visa32Instrument("NFCTester", "LPIQNFC", "086_ralnozatilibnfctester.dll", Bench.NewResource()));
            Write("*IDN LitePoint,IQNFC,1234,1.0");
            Write("OPT NFC_ADV");
            Dictionary<string, string> results;
            Assert.Equal(DotNetKernel.iPassed, Run("InitializeNFCTester", out results, "testerConfigFileName", ResourceManager.ConfigFileName));
        }

        [Fact]
        public void TargetTestReportsTheLoadModulationTheTesterCaptured()
        {
            Connect();
            foreach (string fetch in new[] { "SYNC 0,1", "TXQ 0,12.5,22.2", "DRAT:MEAS 0,105940", "PAYL:BITS 0,0100", "PAYL:CRC 0,1",
                "LMOD 0,0.0317", "LMOD:VPP 0,0.045", "SFR 0,847500", "FDT 0,86.4" })
                Write("FETC:" + fetch);
            Dictionary<string, string> results;
            Assert.Equal(DotNetKernel.iPassed, Run("NFCTargetTest", out results, "NfcType", "NFCA", "RetryCount", "0"));
            Assert.Equal("31.7", results["Load_Modulation"]);      // A/m from the tester, in mA/m
            Assert.Equal("105.94", results["Meas_DataRate"]);     // kbps
            Assert.Equal("True", results["CRC"]);
        }

        [Fact]
        public void InitiatorTestReportsTheFieldStrengthAndModulationOfThePoll()
        {
            Connect();
            foreach (string fetch in new[] { "SYNC 0,1", "TXQ 0,95.1,97.5,120,1.1,2.2,3,4,5,6", "TPAR 0,2.5,1.8,0.4,0.3,0.1",
                "DRAT 0,105940", "PAYL:BITS 0,0100110", "PAYL:CRC 0,0", "FSTR 0,1.52" })
                Write("FETC:" + fetch);
            Dictionary<string, string> results;
            Assert.Equal(DotNetKernel.iPassed, Run("NFCInitiatorTest", out results, "NfcType", "NFCA", "RetryCount", "0"));
            Assert.Equal("1520", results["Meas_FS"]);   // mA/m
            Assert.Equal("95.1", results["Mod_Index"]);
            Assert.Equal("False", results["CRC"]);
        }

        [Fact]
        public void CalibrationSweepsAtTheGivenLevelAndIsLoadedBack()
        {
            Connect();
            Dictionary<string, string> results;
            Assert.Equal(DotNetKernel.iPassed, Run("NFCTesterCalibrate", out results, "FileName", "Cal1", "FS", "-12",
                "FreqStart", "10", "FreqStep", "0.01", "FreqStop", "20"));
            Assert.Equal(DotNetKernel.iPassed, Run("NFCTesterLoadCalibration", out results, "FileName", "Cal1"));
            ResourceManager.WriteString("NFCTester", "FSW:LEV?\n", this);
            Assert.Equal("-12", ResourceManager.ReadString("NFCTester", 0, this).TrimEnd('\n'));
        }

        [Fact]
        public void ResonanceSweepReportsTheResonanceInMegahertzAndTheBandwidthInKilohertz()
        {
            Connect();
            Dictionary<string, string> results;
            Assert.Equal(DotNetKernel.iPassed, Run("ConfigureNFCTester", out results, "SelectTestType", "FREQ_SWEEP_TEST",
                "FreqStart", "12", "FreqStop", "15", "FreqStep", "0.01"));
            Write("FETC:FSW:Q 0,25.314,24.126");                  // what the sweep measured
            Write("FETC:FSW:Q:FREQ 0,13561234,13574321");
            Write("FETC:FSW:BW 0,562346");
            Assert.Equal(DotNetKernel.iPassed, Run("NFCResonanceTest", out results));

            Assert.Equal("13.57", results["Freq"]);   // the geometric mean, in MHz
            Assert.Equal("24.13", results["Q"]);
            Assert.Equal("562.35", results["BW_3dB"]);
            ResourceManager.WriteString("NFCTester", "FSW:STAR?\n", this);
            Assert.Equal("12000000", ResourceManager.ReadString("NFCTester", 0, this).TrimEnd('\n'));
        }
    }
}
