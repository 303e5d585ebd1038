using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QRCT.GUI;
using RALNOZA.QRCT.UI.Logs;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The WLAN pages: each sends the command built from its fields to the phone (the QMSL stand-in
    /// on COM5) and shows the phone's answer. Also the NV tool's output and the F3 log's signed
    /// numbers.
    /// </summary>
    public class WlanPageTests
    {
        static WlanPageTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static void Shown(Control page, Action check)
        {
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                check();
            }
        }

        // FTM Start sends the chosen chip; the NV version the phone answers picks the baseband, and
        // from 128 on shows the NV3 MAC selector.
        [Theory]
        [InlineData("130", true)]
        [InlineData("1", false)]
        public void Gen6StartShowsTheMacSelectorFromTheNvVersion(string nvVersion, bool selector)
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_WLAN_NV_VERSION", nvVersion);
            var page = new pageWLANGen6PTT();
            Shown(page, () =>
            {
                Field<ComboBox>(page, "cboWlanID").SelectedIndex = 4; // WCN3680/A
                Field<Button>(page, "bnFTMStart").PerformClick();
                Assert.Equal(selector, Field<ComboBox>(page, "cboNV3MACselect").Visible);
            });
        }

        [Fact]
        public void PritebexPageShowsTheChipThermal()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_WLAN_THERM", "41");
            var page = new pageWLANPritebexQC();
            Shown(page, () =>
            {
                Field<Button>(page, "bnGetThermalVal").PerformClick();
                Assert.Equal("41", Field<TextBox>(page, "txbThermalVal").Text);
            });
        }

        private static void Chip(pageWLANGen6PTT page, string chip)
        {
            var combo = Field<ComboBox>(page, "cboWlanID");
            combo.SelectedIndex = combo.FindStringExact(chip);
        }

        // Leaving a WCN36x0 for an older chip hides the 36x0 Tx monitor; the WCN1314's forced packet
        // gain starts from the first gains of its ranges (RF 2, digital 9: 0x29).
        [Fact]
        public void Gen6OlderChipHidesThe36x0MonitorAndForcesItsPacketGain()
        {
            var page = new pageWLANGen6PTT();
            Shown(page, () =>
            {
                Chip(page, "WCN3680/A");
                Assert.True(Field<GroupBox>(page, "gbox36x0TxMonStatus").Visible);
                Chip(page, "WCN1312");
                Assert.False(Field<GroupBox>(page, "gbox36x0TxMonStatus").Visible);

                Chip(page, "WCN1314");
                Field<ComboBox>(page, "cboChainSelect").SelectedIndex = Field<ComboBox>(page, "cboChainSelect").FindStringExact("Transmit Enabled");
                Field<CheckBox>(page, "cbTxClosedLoop").Checked = false;
                string before = PhonePagesMoreTests.Log();
                Field<Button>(page, "bnSetForcedPktGain").PerformClick();
                Assert.Contains("QLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN(0,41)", PhonePagesMoreTests.Log().Substring(before.Length));
            });
        }

        // A wlanConfig.bin whose checksum holds but that lists no domain opens the page, its domain list
        // empty.
        [Fact]
        public void PritebexPageOpensWithARegDomainFileListingNoDomain()
        {
            File.WriteAllBytes("wlanConfig.bin", new byte[] { 0xFF, 0xFF });
            try
            {
                var page = new pageWLANPritebexQC();
                Shown(page, () => Assert.Empty(Field<ComboBox>(page, "cbRegDomain").Items));
            }
            finally
            {
                File.Delete("wlanConfig.bin");
            }
        }

        // The NV tool's lines written after a pause reach the page too.
        [Fact]
        public void NvToolOutputAfterAPauseReachesThePage()
        {
            var page = new pageNvToolAction();
            Shown(page, () =>
            {
                var tool = new NvToolProcess(page, "/bin/sh", "-c \"echo first; sleep 0.5; echo second\"", false);
                var worker = new Thread(tool.Run);
                worker.Start();
                var watch = Stopwatch.StartNew();
                while (worker.IsAlive && watch.ElapsedMilliseconds < 10000)
                    Application.DoEvents();
                Assert.Equal(new[] { "first", "second" }, Field<ListBox>(page, "listBox1").Items.Cast<string>());
            });
        }

        // Signed conversions show negative arguments as negative numbers.
        [Fact]
        public void F3MessageShowsNegativeArgumentsOfSignedConversions()
        {
            var message = new F3MsgLog("65536@5@2@tx.c@10@power@x:4294967291:65526:4294967254");
            string text = (string)typeof(F3MsgLog).GetMethod("GenerateMsgStr", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(message, new object[] { "%d dB, %hi dB, %05d dBm" });
            Assert.Equal("-5 dB, -10 dB, -0042 dBm", text);
        }
    }
}
