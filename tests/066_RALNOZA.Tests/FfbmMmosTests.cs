using System;
using System.IO;
using System.Linq;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZA.QSPRWCNUtility.Tests
{
    /// <summary>
    /// The FFBM/MMOS steps as the .NET kernel runs them: the phone connected, a connectivity FTM mode
    /// switched on through the phone's FTM test app, and an FTM utility enabled.
    /// </summary>
    public class FfbmMmosTests
    {
        private const string Steps = "RALNOZA.CTE.QSPRWCNUtility.FFBM_MMOS.FFBM_MMOS.";
        private readonly DotNetKernel kernel = new DotNetKernel();

        private int Run(string test, params string[] values)
        {
            return RunQualified(Steps + test, values);
        }

        private int RunQualified(string test, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(test, ref info));
            object[,] table = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < table.GetLength(1); i++)
                    if ((string)table[0, i] == values[v]) table[3, i] = values[v + 1];
            object output = null;
            return kernel.RunTest(test, ref info, ref output);
        }

        [Fact]
        public void EnablesTheModesFtmTestOnThePhoneThroughItsSequence()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "066_RALNOZA.dll"), ref list, false, ref hide));
            Phone phone = Phone.PhoneInstance;

            Assert.Equal(DotNetKernel.iPassed, Run("Connect", "comport", "1"));
            Assert.Equal(DotNetKernel.iPassed, Run("Enable_FFBM_MMOS", "connectivityMode", "BT", "onOff", "True",
                "maxIdleTimeoutms", "2000", "sequenceFilename", "ftm_seq.xml"));
            Assert.Equal(DotNetKernel.iPassed, Run("EnableFTM_AP", "FTMOptions", "WLAN", "onOff", "True"));

            Assert.Equal("ftm_seq.xml", phone.FtmApSequence);
            Assert.Equal("BT_FTM_ON", phone.FtmApTestsRun.Last());
            Assert.True(phone.IsFtmUtilityOn(1));   // the WLAN utility
            Assert.Equal(DotNetKernel.iPassed, Run("Disconnect"));
            Assert.Equal(DotNetKernel.iFailed, Run("EnableFTM_AP", "FTMOptions", "BT", "onOff", "True"));   // no phone
        }

        [Fact]
        public void ConnectFailsWhenNoPhoneAnswersOnThePort()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "066_RALNOZA.dll"), ref list, false, ref hide));

            Assert.Equal(DotNetKernel.iFailed, Run("Connect", "comport", "9"));   // the phone is on COM1
        }

        [Theory]
        [InlineData(0x164u, "SM8250")]
        [InlineData(0x12Cu, "MSM8909W")]   // an ID with a hex letter
        public void GetComportBasedOnPhoneIdFindsThePortWhosePhoneHasThatChip(uint chipId, string chipName)
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "066_RALNOZA.dll"), ref list, false, ref hide));
            const string Step = "RALNOZA.CTE.QSPRWCNUtility.PhoneUtility.GetComportBasedOnPhoneID";
            Phone.PhoneInstance.SocChipId = chipId;

            Assert.Equal(DotNetKernel.iFailed, RunQualified(Step, "Phone_ID", "SDX55M"));
            Assert.Equal(DotNetKernel.iPassed, RunQualified(Step, "Phone_ID", chipName));
            object results = null;
            Assert.True(kernel.GetResultsParamInfo(ref results));
            Assert.Contains("COM1", ((object[,])results).Cast<object>());   // Comport
        }

        [Fact]
        public void RunQsprTestTreeStartsQsprWithTheTreeSerialNumberAndGlobalVariables()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "066_RALNOZA.dll"), ref list, false, ref hide));
            // QSPR.exe on the PATH: this test's records the command line it is started with.
            string folder = Path.Combine(Path.GetTempPath(), "qspr" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string qspr = Path.Combine(folder, "QSPR.exe");
            File.WriteAllText(qspr, "#!/bin/sh\necho \"$*\" > \"" + folder + "/args.txt\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + qspr).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try
            {
                Assert.Equal(DotNetKernel.iPassed, RunQualified("RALNOZA.CTE.QSPRWCNUtility.QSPR.QSPR_Automation.RunQSPRTestTree", "TestTree", "wlan.xtt",
                    "TimeOutSeconds", "30", "SerialNumber", "SN7", "GV1_Name", "BAND", "GV1_Value", "B1", "CombineGVsWithSerialNumber", "True"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.Equal("wlan.xtt /close /suppressMessages /runtree /mode:auto /sn:SN7_B1 /gv:BAND=B1", File.ReadAllText(Path.Combine(folder, "args.txt")).Trim());
        }
    }
}
