using System;
using System.Collections.Generic;
using System.IO;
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
    public class WiGigSuiteTests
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
    }
}
