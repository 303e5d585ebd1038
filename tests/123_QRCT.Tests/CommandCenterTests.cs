using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The command center (122) as QRCT's pages call it: the band helper page's two actions on one command
    /// center, and the F3 message page's logging switch.
    /// </summary>
    public class CommandCenterTests
    {
        static CommandCenterTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        // A band picked runs the channel check and then the frequency call, whose first output is the Rx
        // box and second the Tx box; a channel that is no uplink channel of the band stops the page at the
        // check, and no frequency is shown.
        [Theory]
        [InlineData("txtChannel=62;cboBoxMode=GSM 900", "", "947.4,902.4")]
        [InlineData("txtChannel=10700", "txtChannel", ",")]
        public void BandHelperPageShowsTheFrequenciesOfAnUplinkChannel(string fields, string buttons, string expected)
        {
            Assert.Equal(expected, PageJobsTests.Run(typeof(pageBandHelper), null, fields, buttons, "txtRxUHF;txtTxUHF"));
        }

        [Fact]
        public void F3PageTurnsThePhonesF3MessageLoggingOnAndOff()
        {
            var page = new pageQMSF3MessageLogging();
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                var button = (Button)typeof(pageQMSF3MessageLogging).GetField("bnEnableLog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                button.PerformClick();
                Assert.Equal("Disable", button.Text);
                button.PerformClick();
                Assert.Equal("Free Run", button.Text);
            }
        }
    }
}
