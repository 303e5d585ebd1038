using System;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The RF pages brought in second: each sends the commands built from its fields to the phone (the
    /// QMSL stand-in on COM5) and shows the phone's answer.
    /// </summary>
    public class PageTests2
    {
        static PageTests2()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static string Log()
        {
            return Field<RichTextBox>(frameMain.ftmDebugMsg, "rtxtBoxLog").Text;
        }

        private static void Shown(genericTestApi page, Action check)
        {
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                check();
            }
        }

        private static pageWCDMARFMode WcdmaPage()
        {
            var page = new pageWCDMARFMode();
            page.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            return page;
        }

        [Fact]
        public void RfModePageSetsBandAndChannelAndShowsTheirFrequencies()
        {
            var page = WcdmaPage();
            Shown(page, () =>
            {
                Field<ComboBox>(page, "cboBoxMode").SelectedIndex = 1; // Band I
                Field<TextBox>(page, "txtChannel").Text = "9612";
                Field<Button>(page, "bnSetChannel").PerformClick();
                Assert.Equal("2112.4", Field<TextBox>(page, "txtRxUHF").Text);
                Assert.Equal("1922.4", Field<TextBox>(page, "txtTxUHF").Text);
            });
        }

        [Fact]
        public void RfFrequencyPageShowsTheSynthesizerLockedOnceBandAndChannelAreSet()
        {
            var mode = WcdmaPage();
            var freq = new pageWCDMARFFreq();
            freq.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            Shown(mode, () =>
            {
                Field<ComboBox>(mode, "cboBoxMode").SelectedIndex = 1;
                Shown(freq, () =>
                {
                    Field<Button>(freq, "bnGetSynth").PerformClick();
                    Assert.Equal("0", Field<TextBox>(freq, "txtSyncState").Text);
                    Field<TextBox>(mode, "txtChannel").Text = "9750";
                    Field<Button>(mode, "bnSetChannel").PerformClick();
                    Field<Button>(freq, "bnGetSynth").PerformClick();
                    Assert.Equal("1", Field<TextBox>(freq, "txtSyncState").Text);
                });
            });
        }

        [Fact]
        public void Cdma2000PageShowsTheRxLevelOfTheChosenChain()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-953");
            var page = new pageCDMA2000();
            Shown(page, () =>
            {
                Field<ComboBox>(page, "cboRxLevelChain").SelectedIndex = 1;
                Field<Button>(page, "bnGetRxLevel").PerformClick();
                Assert.Equal("-953", Field<TextBox>(page, "txtRxLeveldBm").Text);
                Assert.Equal("-321", Field<TextBox>(page, "txtRxLevelAGC").Text);
            });
        }

        [Fact]
        public void LnaOffsetPageReadsBackTheOffsetSetPlusWhatTheReceiverMeasures()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-600");
            var page = new pageTDSCDMARxLNAOffset();
            page.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtSetIndex").Text = "1";
                Field<TextBox>(page, "txtSetOffset").Text = "100";
                Field<Button>(page, "bnSetLNAOffset").PerformClick();
                Field<TextBox>(page, "txtAGCValue").Text = "-60";
                Field<Button>(page, "bnConvert").PerformClick();
                Assert.Equal("32", Field<TextBox>(page, "txtAGCValue").Text);

                Field<TextBox>(page, "txtGetIndex").Text = "1";
                Field<Button>(page, "bnGetLNAOffset").PerformClick();
                Assert.Equal("100", Field<TextBox>(page, "txtGetOffset").Text);
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-590");
                Field<Button>(page, "bnGetLNAOffset").PerformClick();
                Assert.Equal("110", Field<TextBox>(page, "txtGetOffset").Text);
            });
        }

        // The channel is sent, then checked as an uplink channel: a downlink UARFCN fails the check.
        [Theory]
        [InlineData("9888", false)]
        [InlineData("10562", true)]
        public void RfModePageRejectsADownlinkChannelAfterSendingIt(string channel, bool rejected)
        {
            var page = WcdmaPage();
            Shown(page, () =>
            {
                Field<ComboBox>(page, "cboBoxMode").SelectedIndex = 1;
                int before = Log().Split(new[] { "Helper_IsValidULChannel Failed." }, StringSplitOptions.None).Length;
                Field<TextBox>(page, "txtChannel").Text = channel;
                Field<Button>(page, "bnSetChannel").PerformClick();
                int after = Log().Split(new[] { "Helper_IsValidULChannel Failed." }, StringSplitOptions.None).Length;
                Assert.Equal(rejected, after > before);
            });
        }
    }
}
