using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZA.CTE.WPAN_15p4TestSuite.Tests
{
    /// <summary>
    /// The WPAN 15.4 suite as the test manager runs it: the .NET kernel loads the suite DLL, connects the
    /// phone over DIAG, puts its radio into the RX test and reads the statistics the suite turns into
    /// BER and PER, with the limits the station checks them against.
    /// </summary>
    public class Wpan15p4SuiteTests
    {
        private const string Suite = "RALNOZA.CTE.WPAN_15p4TestSuite.";
        private static readonly string SuiteDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "072_RALNOZA.dll");

        private readonly DotNetKernel kernel = new DotNetKernel();

        public Wpan15p4SuiteTests()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(SuiteDll, ref list, false, ref hide));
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
            Assert.True(kernel.GetAllParamInfo(Suite + test, ref info));
            object[,] table = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < table.GetLength(1); i++)
                    if ((string)table[0, i] == values[v]) table[3, i] = values[v + 1];
            object output = null;
            int result = kernel.RunTest(Suite + test, ref info, ref output);
            results = (object[,])output;
            return result;
        }

        /// <summary>Connects the phone over DIAG, enters test mode and starts the RX test on channel 15.</summary>
        private void StartRxTest()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("SetupTests.DUT_ConnectDutUsingDutType", out results,
                "TargetType", "QLIB_TARGET_TYPE_MSM_MDM", "resourceID", "1", "DUT_ID", "DUT1"));
            Assert.Equal(DotNetKernel.iPassed, Run("DUTWrapper.DUT_VS_EnableTestMode", out results));
            Assert.Equal(DotNetKernel.iPassed, Run("DUTWrapper.DUT_VS_RxTest", out results, "RxChannel", "15"));
        }

        [Fact]
        public void ASerialSocSetUpBuildsItsFrameworkAndGoesToItsPort()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iFailed, Run("SetupTests.DUT_ConnectDutUsingDutType", out results, "TargetType", "QLIB_TARGET_TYPE_X86_STANDALONE",
                "resourceID", "COMPORT=COM9,BAUDRATE=115200,HANDSHAKE=NONE", "DUT_ID", "SOC1"));
            Assert.Contains("portName = COM9", Get(results, "errorMessage"));
        }

        [Fact]
        public void RxStatsOfTheBenchSignalPassTheBerLimit()
        {
            Phone.PhoneInstance.Wpan15p4SignalChannel = 15;
            Phone.PhoneInstance.Wpan15p4SignalDbm = -70;
            StartRxTest();
            Thread.Sleep(300);

            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("Tests.Non_SignalingTests.GetRxStats", out results, "PacketSent", "0"));
            Assert.Equal(0, double.Parse(Get(results, "BER")));
            Assert.True(int.Parse(Get(results, "NumberofGoodPackets")) > 50);
            Assert.Equal(0, double.Parse(Get(results, "PER")));
        }

        [Theory]
        [InlineData(-99.0, true)]   // above the sensitivity: no bit errors
        [InlineData(-101.0, false)] // 1 dB below: a tenth of the packets in error, BER 0.5 % over the 0.1 % limit
        public void BerMeetsTheTestsLimitOnlyAboveTheSensitivity(double signalDbm, bool withinLimit)
        {
            Phone.PhoneInstance.Wpan15p4SignalChannel = 15;
            Phone.PhoneInstance.Wpan15p4SignalDbm = signalDbm;
            StartRxTest();
            Thread.Sleep(300);

            // The kernel reports each output with its limits (rows 5 and 6); the station checks them.
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("Tests.Non_SignalingTests.GetRxStats", out results, "PacketSent", "0"));
            int ber = 0;
            while ((string)results[0, ber] != "BER") ber++;
            double value = double.Parse((string)results[3, ber]);
            Assert.Equal(withinLimit, value >= double.Parse((string)results[6, ber]) && value <= double.Parse((string)results[5, ber]));
        }

        [Fact]
        public void PerCountsThePacketsSentThatWereNotReceivedGood()
        {
            Phone.PhoneInstance.Wpan15p4SignalChannel = 15;
            Phone.PhoneInstance.Wpan15p4SignalDbm = -70;
            StartRxTest();
            Thread.Sleep(300);

            object[,] results;
            Run("Tests.Non_SignalingTests.GetRxStats", out results, "PacketSent", "100000");
            int good = int.Parse(Get(results, "NumberofGoodPackets"));
            Assert.Equal((100000 - good) / 1000.0, double.Parse(Get(results, "PER")), 6);
        }

        [Fact]
        public void RxTestFailsWithoutAConnectedPhone()
        {
            StartRxTest();
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("SetupTests.DUT_DisconnectDUT", out results));
            Assert.Equal(DotNetKernel.iFailed, Run("DUTWrapper.DUT_VS_RxTest", out results, "RxChannel", "15"));
        }
    }
}
