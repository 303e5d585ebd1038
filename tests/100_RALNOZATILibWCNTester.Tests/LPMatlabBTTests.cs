using System;
using System.IO;
using System.Linq;
using System.Text;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.WCNTester.Common;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The LitePoint tester with Matlab's LE high-speed analysis, created by the ResourceManager from
    /// its model on the stand-in VISA instrument: dirty LE high-speed packets drive its generator directly.
    /// </summary>
    public class LPMatlabBTTests
    {
        private WCNTester_LPMatlabBT Connect(LePhyTypeOptions phyType, string infoItems = "")
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "LPMatlabBT", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"DUT_PORT1_VSA_TERM\" Value=\"2\" /><InfoItem Name=\"DUT_PORT1_VSG_TERM\" Value=\"2\" />" + infoItems + "</OptionalConfigInfoList>"));
            var tester = (WCNTester_LPMatlabBT)ResourceManager.GetAnInstrument("WCN", this);
            bool isQtiScpi;
            uint vsaMask, vsgMask;
            tester.ConnectToTester();
            tester.RouteTerminalsXml(out vsaMask, out vsgMask);
            tester.SetLEPhyMode(phyType);
            tester.SetLEDirtyOrClean(true, out isQtiScpi);
            return tester;
        }

        private string Query(string query)
        {
            ResourceManager.WriteString("WCN", query + "\n", this);
            return ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n');
        }

        [Theory]
        [InlineData(LePhyTypeOptions.LE_HS_2M, "FREQ:CENT?", "2402000000")]
        [InlineData(LePhyTypeOptions.LE_HS_CS, "POW:LEV?", "-70.5")]
        [InlineData(LePhyTypeOptions.LE_1M_PHY, ":OBVIRO:BT:SOUR:FREQ:PMAS?", "1,2402000000")]   // not high speed: the SCPI BT tester's own
        public void TheGeneratorIsSetForTheDirtyPacketsPhyType(LePhyTypeOptions phyType, string query, string expected)
        {
            var tester = Connect(phyType);

            tester.VSGSet(2402, -70.5);

            Assert.Equal(expected, Query(query));
        }

        [Fact]
        public void DirtyHighSpeedPacketsPlayUntilTheGeneratorHasSentThem()
        {
            var tester = Connect(LePhyTypeOptions.LE_HS_1M);
            ResourceManager.WriteString("WCN", "WAVE:EXEC:RCO 0\n", this);   // the generator's count of repetitions left

            tester.VSGEnableRF(true, 0);

            Assert.Equal("67108863", Query("WLIST:COUN?"));   // zero frames: as many as the list takes
            Assert.Equal("RF1B,VSG12", Query("PORT:RES?"));    // the DUT's generator terminal 2
            Assert.Equal("ON", Query("POW:STAT?"));
        }

        [Fact]
        public void TheEvmAcpMeasurementAnalysesTheIqCaptureTheTesterStores()
        {
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MatlabLeHsAcpEvm.exe");
            var tester = Connect(LePhyTypeOptions.LE_HS_2M, "<InfoItem Name=\"Matlab_LEHS_Tx_ACPEVM_Exe\" Value=\"" + program + "\" />");
            // what the tester's segment 1 captures (the bench writes it under CAPT:SEGM1): a -10 dBm tone 500 kHz above the
            // channel, 4000 samples at 80 MHz (I,Q floats, I^2+Q^2 in mW)
            byte[] capture = Enumerable.Range(0, 8000).Select(k => Math.Sqrt(0.1) * Math.Cos(2 * Math.PI * 500e3 * (k / 2) / 80e6 - Math.PI / 2 * (k % 2)))
                .SelectMany(v => BitConverter.GetBytes((float)v)).ToArray();
            ((IHWStream)ResourceManager.GetHWInterface("WCN")).Write(Encoding.ASCII.GetBytes("CAPT:SEGM1 #532000").Concat(capture).ToArray());
            // the station's C:\Talvavan\WCN\Temp\: Mono (MONO_IOMAP) opens its files in C:/Talvavan/WCN/Temp in the working
            // folder (File.Exists and File.Move take a name as written, so the results file is there under its whole name)
            string workingFolder = Environment.CurrentDirectory;
            Directory.CreateDirectory(Path.Combine(Bench.Folder, "C:", "Talvavan", "WCN", "Temp"));
            Environment.CurrentDirectory = Bench.Folder;
            string warning;
            double[] acp;
            double avg, peak, devm99, mainPower, wi, wo, wio, timing;
            try
            {
                Assert.True(tester.BLEHS_MeasureEvmAcp(5, out warning, out acp, out avg, out peak, out devm99,
                    out mainPower, out wi, out wo, out wio, out timing, LePhyTypeOptions.LE_HS_2M));
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
            }

            Assert.Equal(-10, mainPower, 3);
            Assert.Equal(-10, acp[9], 3);        // the 1 MHz channel above
            Assert.True(acp[8] < -100);          // none in the channel's own megahertz
            Assert.Equal(500000, wi, 0);
        }

        [Fact]
        public void TheResultsFileReaderSkipsPairsBeforeTheFirstSectionAndKeepsAValueWithAnEqualsSign()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "version=2\n[QHS_RESULTS]\nRMS_DEVM = 3.5\nfilter = alpha=0.5\n");
            string devm, filter;
            try
            {
                INI_FileManager.IniFilePath = file;
                Assert.True(INI_FileManager.ReadValue("QHS_RESULTS", "RMS_DEVM", out devm));
                Assert.True(INI_FileManager.ReadValue("QHS_RESULTS", "filter", out filter));
            }
            finally
            {
                File.Delete(file);
            }

            Assert.Equal("3.5", devm);
            Assert.Equal("alpha=0.5", filter);
        }
    }
}
