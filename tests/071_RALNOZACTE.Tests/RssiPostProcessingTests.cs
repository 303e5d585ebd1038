using System;
using System.IO;
using RALNOZA.QTMDotNetKernel;
using System.Xml;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

namespace WlanDut.Tests
{
    /// <summary>
    /// The RSSI post-processing steps run by the .NET kernel, each by name with its arguments: the RSSI result files of a run become one calibration NV file of per-channel
    /// offsets, the prime channels first and the 40 MHz bonded channels after them.
    /// </summary>
    public class RssiPostProcessingTests
    {
        private const string Steps = "RALNOZA.CTE.WLANCharPostProc.RSSIPostProcessing.";
        private readonly DotNetKernel kernel = new DotNetKernel();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rssi" + Guid.NewGuid().ToString("N"));

        public RssiPostProcessingTests()
        {
            Directory.CreateDirectory(dir);
            GlobalVariable.SetGlobalVariable("SN", "SN42");
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(typeof(RALNOZA.CTE.WLANTestSuite.WLANTestSuite).Assembly.Location, ref list, false, ref hide));
        }

        /// <summary>Runs the step with its arguments given in the method's order.</summary>
        private bool Run(string step, params string[] values)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(Steps + step, ref info));
            object[,] parameters = (object[,])info;
            for (int v = 0; v < values.Length; v++)
                parameters[3, v] = values[v];
            object output = null;
            return kernel.RunTest(Steps + step, ref info, ref output) == DotNetKernel.iPassed;
        }

        private void RssiFile(string name, params string[] rows)
        {
            File.WriteAllLines(Path.Combine(dir, name + "_rssi.txt"), rows);
        }

        /// <summary>The value the nv3 file holds for path 0 in table ("bRssiOffset" or "gnRssiOffset") at enumName, or null.</summary>
        private string Nv3Value(string table, string enumName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "SN42_nv3.xml"));
            XmlNode node = doc.SelectSingleNode("/WCN_nv3/rssiChanOffsets/rssiChanOffsets_value[@Index='0']/" + table + "/" + table + "_value[@Enum='" + enumName + "']");
            return node == null ? null : node.InnerText;
        }

        [Fact]
        public void RssiFilesAreAveragedIntoOneNv3FileByChannel()
        {
            RssiFile("a", "NVversion,130", "Channel,DSSS,OFDM,ExtDSSS,ExtOFDM", "6,-60,-58,-62,-61", "38,NA,-70,0,-73");
            RssiFile("b", "6,-59,-58,-62,-62");

            Assert.True(Run("WriteRssiDataToXMLwithAveraging", dir, "_rssi", "$SN$.xml"));

            Assert.Equal("250", Nv3Value("bRssiOffset", "RF_CHAN_6"));        // (200 + 300) / 2
            Assert.Equal("350", Nv3Value("gnRssiOffset", "RF_CHAN_6"));       // (300 + 400) / 2
            Assert.Equal("150", Nv3Value("gnRssiOffset", "RF_CHAN_BOND_38")); // (300 + 0) / 2: b has no row for it
            Assert.Equal("0", Nv3Value("bRssiOffset", "RF_CHAN_BOND_38"));
        }

        [Theory]
        [InlineData("14,-50,-50,-51,-52", "RF_CHAN_14", "200")]     // 2484 MHz, off the 5 MHz raster
        [InlineData("165,-50,-50,-51,-53", "RF_CHAN_165", "300")]
        [InlineData("3,NA,-50,0,-51", "RF_CHAN_BOND_3", "100")]     // bonded at 2422 MHz, apart from prime channel 3
        [InlineData("3,NA,-50,0,-51", "RF_CHAN_3", "0")]
        [InlineData("163,NA,-50,0,-54", "RF_CHAN_BOND_163", "400")]
        [InlineData("38,-50,-50,-51,-51", "RF_CHAN_38", null)]      // no prime channel at 5190 MHz: skipped, all slots 0
        [InlineData("1,NA,-50,0,-51", "RF_CHAN_BOND_1", null)]      // no 40 MHz pair centred on channel 1
        public void EachRowGoesToTheSlotOfItsPrimeOrBondedChannel(string row, string enumName, string ofdm)
        {
            RssiFile("a", "NVversion,130", row);
            Assert.True(Run("WriteRssiDataToXMLwithAveraging", dir, "_rssi", "$SN$.xml"));
            Assert.Equal(ofdm, Nv3Value("gnRssiOffset", enumName));
            if (ofdm == null)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(dir, "SN42_nv3.xml"));
                Assert.Equal(0, doc.SelectNodes("//*[text() != '0']").Count);
            }
        }

        [Fact]
        public void Nv30TakesItsChannelsFromTheCsvAndItsTagsFromTheTagInfo()
        {
            File.WriteAllLines(Path.Combine(dir, "ChannelList.csv"), new[] { "Channel,Freq", "6,2437", "40,5200", "38,5190,bonded" });
            RssiFile("a", "6,-60,-58,-62,-61", "38,NA,-70,0,-73");
            Assert.True(Run("WlanNv3SetTagInfo", "rssiChanOffsets,,,;rssiChanOffsets_value,Index,,,;bRssiOffset,,,,;bRssiOffset_value,Enum,CH_,CB_;gnRssiOffset,,,,;gnRssiOffset_value,Enum,CH_,CB_"));

            Assert.True(Run("WriteRssiDataToXMLwithAveraging3_0", dir, "ChannelList.csv", "_rssi", "$SN$.xml"));

            Assert.Equal("200", Nv3Value("bRssiOffset", "CH_6"));
            Assert.Equal("0", Nv3Value("gnRssiOffset", "CH_40"));
            Assert.Equal("300", Nv3Value("gnRssiOffset", "CB_38"));
        }

        [Fact]
        public void BelowNvVersion130TheOlderLayoutIsKeyedByFrequency()
        {
            RssiFile("a", "NVversion,129", "36,-50,-50,-52,-51");
            Assert.True(Run("WriteRssiDataToXMLwithAveraging", dir, "_rssi", "$SN$.xml"));

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "SN42.xml"));
            XmlNodeList dsss = doc.SelectNodes("/WCN_NV/RssiChannelOffsetsTable/RssiChannelOffsets[1]/bRssiChannelOffsets/RssiOffset");
            Assert.Equal(70, dsss.Count);
            Assert.Equal("200", doc.SelectSingleNode("//bRssiChannelOffsets/RssiOffset[@freq='5180']").InnerText);
            Assert.Equal("2422", dsss[39].Attributes["freq"].Value);    // the first bonded slot
        }

        [Theory]
        [InlineData("6,-60,-58")]       // a short row
        [InlineData("")]                // a blank line
        public void AMalformedFileFailsTheStep(string row)
        {
            RssiFile("a", "6,-60,-58,-62,-61", row);
            Assert.False(Run("WriteRssiDataToXMLwithAveraging", dir, "_rssi", "$SN$.xml"));
        }

        [Fact]
        public void NoRssiFilesFailsTheStep()
        {
            Assert.False(Run("WriteRssiDataToXMLwithAveraging", dir, "_rssi", "$SN$.xml"));
        }
    }
}
