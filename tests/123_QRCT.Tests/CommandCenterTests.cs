using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELBERIA.QMSL_CommandCenter;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The command center (122) as QRCT's pages call it: the band helper page's two actions on one command
    /// center, the F3 message and QMSL text log pages' lists, and a custom page's SendSync.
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

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // A log page on a form: its log is switched on, a command is run on the phone, the page's timer ticks
        // once, and the log is switched off; the rows of its list come back.
        private static DataRow[] LogRows(Control page, Action run)
        {
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                run();
                var button = Field<Button>(page, "bnEnableLog");
                button.PerformClick();
                new QMSL_CommandCenter().APICall("QLIB_FTM_SET_MODE_ID");
                page.GetType().GetMethod("logTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                button.PerformClick();
                return Field<DataTable>(Field<dataGridHandler>(page, "dataGridHandler"), "logDataTable").Select();
            }
        }

        // Set Mask sends the filters of SSIDs 14 and 23 to the phone; an FTM command it runs then comes back as
        // an F3 message of the FTM subsystem (SSID 23) at level high.
        [Fact]
        public void F3PageListsTheMessagesOfTheCommandsThePhoneRuns()
        {
            var page = new pageQMSF3MessageLogging();
            DataRow row = LogRows(page, () => Field<Button>(page, "bnEnableSSID").PerformClick()).Last();
            Assert.Equal(new object[] { "23", "4", "qmslcc.c", "FTM_SET_MODE_ID done" }, new[] { row[1], row[2], row[3], row[5] });
        }

        [Fact]
        public void TextLogPageListsEachCallWithItsLogCode()
        {
            var page = new pageQMSLTextLogging();
            DataRow row = LogRows(page, () => Field<TextBox>(page, "txtLogFileName").Text = Path.GetFullPath("qrct_text_list.txt")).Last();
            Assert.Equal(new object[] { "LOG_FN", " QLIB_FTM_SET_MODE_ID returned 1" }, new[] { row[1], row[2] });
        }

        // A custom page's SendSync action packs its inputs at their sizes into the request; the phone answers
        // with the request, and the output box shows the field read from the response at byte 10.
        [Fact]
        public void CustomSendSyncPageReadsTheResponseAtItsOffsets()
        {
            string file = Path.GetFullPath("qrct_send_sync.xml");
            string[] request = { "1:FTM_UCHAR", "2:FTM_UCHAR", "3:FTM_USHORT", "4:FTM_USHORT", "5:FTM_USHORT", "6:FTM_USHORT", "-7:FTM_SHORT" };
            string xml = "<QRCTCustomAPIPage WindowTitle='Raw'><APIs><SendSyncAPI apiTitle='AGC'><controls>"
                + "<Button CtrlID='btnSend' Text='Send' /><TextBox CtrlID='txtAgc' /></controls>"
                + "<SendSyncAction CtrlID='btnSend' packetLength='12' msTimeOut='500'><inputs>"
                + string.Concat(request.Select(f => "<DataInput data='" + f.Split(':')[0] + "' size='" + f.Split(':')[1] + "' />"))
                + "</inputs><outputs><ByteCtrlOutput CtrlID='txtAgc' size='FTM_SHORT' offset='10' /></outputs>"
                + "</SendSyncAction></SendSyncAPI></APIs></QRCTCustomAPIPage>";
            File.WriteAllText(file, xml.Replace('\'', '"'));
            CustomTestPage page = new CustomAPIPageManager().processAPIFile(file);
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                ((Button)page.Controls.Find("btnSend", true).Single()).PerformClick();
                Assert.Equal("-7", page.Controls.Find("txtAgc", true).Single().Text);
            }
        }
    }
}
