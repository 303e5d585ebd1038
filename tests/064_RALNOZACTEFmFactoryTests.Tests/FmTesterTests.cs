using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.CalManager;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZA.CTE.FmFactoryTests.Tests
{
    /// <summary>
    /// The FM receiver measurements as the .NET kernel runs them: the FM tester set up from the
    /// instrument configuration, its signal sent through the station's path loss, and the audio SNR
    /// the tester analyses, with the limits of the test's SNR output.
    /// </summary>
    public class FmTesterTests
    {
        private const string Suite = "RALNOZA.CTE.FmFactoryTests.FmTests.";
        private readonly DotNetKernel kernel = new DotNetKernel();

        public FmTesterTests()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "064_RALNOZACTEFmFactoryTests.dll"), ref list, false, ref hide));
        }

        private static int Column(object[,] table, string name)
        {
            for (int i = 0; i < table.GetLength(1); i++)
                if ((string)table[0, i] == name) return i;
            throw new KeyNotFoundException(name);
        }

        private int Run(string test, out object[,] results, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(Suite + test, ref info));
            for (int v = 0; v < values.Length; v += 2)
                ((object[,])info)[3, Column((object[,])info, values[v])] = values[v + 1];
            object output = null;
            int result = kernel.RunTest(Suite + test, ref info, ref output);
            results = (object[,])output;
            return result;
        }

        private static string Item(string name, string value)
        {
            return "<InfoItem Name=\"" + name + "\" Value=\"" + value + "\" />";
        }

        /// <summary>The station: the IQ2010 FM tester (analog audio through its AIM) and 2 dB on the FM path.</summary>
        private void SetUpStation()
        {
            // The bench copies the 0nn_ driver assemblies only; the tester's is put beside them.
            File.Copy(typeof(WCNTester_LPIQ2010FM).Assembly.Location, System.IO.Path.Combine(Bench.Folder, "100_ralnozatilibwcntester.dll"), true);
            Bench.Load(Bench.FacadeInstrument("FM", "LPIQ2010FM", "100_ralnozatilibwcntester.dll", "<OptionalConfigInfoList>"
                + Item("IP_ADDRESS_0", "127.0.0.1") + Item("RFPort", "LEFT") + Item("FmExpectedMaxTxPower", "0")
                + Item("FmVsaCaptureDuration", "100") + Item("FmAudioCaptureDuration", "100") + Item("FmAudioCaptureSampleRate", "48000")
                + Item("FmAudioCaptureSource", ((int)FM_AUDIOCAPTURESOURCE.LP_AIM).ToString()) + Item("FmAudioWaveFilePath", Bench.Folder)
                + "</OptionalConfigInfoList>"));
            PathList list = new PathList();
            RALNOZA.CalManager.Path path = new RALNOZA.CalManager.Path { NAME = "FM_HS_RX", ID = 1 };
            path.DList.Data.Add(new Data { Frequency = 76, LossValue = 2.0 });
            path.DList.Data.Add(new Data { Frequency = 108, LossValue = 2.0 });
            list.XmlPath.Add(path);
            string calFile = System.IO.Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N") + "_cal.xml");
            new CalData { Type = CalData.CalDataType.QTACalData }.saveCalData(calFile, list);

            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("SetInstrumentConfigFile", out results, "InstrumentConfigFilename", RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName));
            // The suite's SetStationCalibrationFile returns void, which the kernel does not list as a test; the
            // station's cal file is set as the test resource's own step sets it.
            RALNOZA.TestResource.QTAStationCalMgr.StationCalDataFileName = calFile;
            Assert.Equal(DotNetKernel.iPassed, Run("SetFmStationCalPathname", out results, "FMStationCalPathname", "FM_HS_RX"));
            Assert.Equal(DotNetKernel.iPassed, Run("ConnectToFmTester", out results, "ResourceID", "FM"));
        }

        [Theory]
        [InlineData("-80", true)]    // -78 dBm at the tester (2 dB of path loss added): SNR 28 dB
        [InlineData("-90", false)]   // 18 dB: under the SNR's lower limit of 26 dB
        public void SensitivityGoNoGoReportsTheAudioSnrAgainstItsLimits(string carrierDbm, bool withinLimits)
        {
            SetUpStation();
            // QTM hands the plan's limits over before it runs the test.
            string csv = System.IO.Path.Combine(Bench.Folder, "limits.csv");
            File.WriteAllLines(csv, new[] { "TestName,ParamName,LowerLimit,UpperLimit,Unit", "FmRxTest_Sensitivity_GONOGO,SNR,26,99,dB" });
            QTMInfo.LoadParamInfoFromCSV(csv);
            QTMInfo.SetCurrentTestName("FmRxTest_Sensitivity_GONOGO", "FM\\Sensitivity");
            object[,] results;

            Assert.Equal(DotNetKernel.iPassed, Run("FmRxTest_Sensitivity_GONOGO", out results, "carrierPowerdBm", carrierDbm,
                "carrierFreqKHz", "98100", "MaxRetries", "1"));

            int snr = Column(results, "SNR");
            double value = double.Parse((string)results[3, snr]);
            double noise = -174 + 10 * Math.Log10(200e3) + 15;   // the FM channel's noise at the tester's analyzer
            Assert.Equal(double.Parse(carrierDbm) + 2 - noise, value, 2);
            Assert.Equal(withinLimits, value >= double.Parse((string)results[6, snr]) && value <= double.Parse((string)results[5, snr]));
        }
    }
}
