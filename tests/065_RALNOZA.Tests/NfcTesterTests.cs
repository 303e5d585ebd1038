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

        [Fact]
        public void ResonanceSweepReportsTheResonanceInMegahertzAndTheBandwidthInKilohertz()
        {
            Bench.Load(Bench.Visa32Instrument("NFCTester", "LPIQNFC", "086_ralnozatilibnfctester.dll", Bench.NewResource()));
            Write("*IDN LitePoint,IQNFC,1234,1.0");
            Write("OPT NFC_ADV");
            Dictionary<string, string> results;

            Assert.Equal(DotNetKernel.iPassed, Run("InitializeNFCTester", out results, "testerConfigFileName", ResourceManager.ConfigFileName));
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
