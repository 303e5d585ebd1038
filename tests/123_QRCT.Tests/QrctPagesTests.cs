using System;
using System.Reflection;
using System.Windows.Forms;
using ELBERIA.QMSL_CommandCenter;
using QRCT.GUI;
using QRCT.GUI.pages.RF.commonPage;
using RALNOZA.QRCT.UI.Logs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QRCT.Tests
{
    /// <summary>
    /// The QRCT pages from the application's start: the main form connects to the phone (the
    /// QMSL stand-in on COM5) and each page builds its commands from its fields, sends them and
    /// shows the phone's answer.
    /// </summary>
    public class QrctPagesTests
    {
        private static readonly frameMain main = Start();

        private static frameMain Start()
        {
            var form = new frameMain();
            form.Show();
            return form;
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

        [Fact]
        public void StartConnectsToThePhoneAndShowsTheDebugLog()
        {
            Assert.Equal(5, frameMain.GetCurrentPort());
            Assert.Contains("Phone connected on COM5", Log());
            Assert.Same(frameMain.ftmDebugMsg, main.Controls[0].Controls[0].Controls[0]);
        }

        [Fact]
        public void RffePageWritesARegisterAndReadsItBack()
        {
            var page = new pageRFFEReadWrite();
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtSlaveID").Text = "F";
                Field<TextBox>(page, "txtAddress").Text = "1C";
                Field<TextBox>(page, "txtData").Text = "5a";
                Field<Button>(page, "bnWrite").PerformClick();
                Field<TextBox>(page, "txtData").Text = "0";
                Field<Button>(page, "bnRead").PerformClick();
                Assert.Equal("5A", Field<TextBox>(page, "txtData").Text);
            });
        }

        [Fact]
        public void RxLevelPageShowsWhatTheReceiverMeasures()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-655");
            var page = new pageGetRxLeveldBm();
            page.AddActions(QMSL_FTM_MODE_ID.LTE, "PRx - ");
            Shown(page, () =>
            {
                Field<Button>(page, "bnGetRxLevel").PerformClick();
                Assert.Equal("-655", Field<TextBox>(page, "txtPowerLeveldBm10").Text);
                Assert.Equal("-23", Field<TextBox>(page, "txtRxAGC").Text);

                // Without the phone the first command fails: the run stops there and the failure is logged.
                new QMSL_CommandCenter().APICall("QLIB_DisconnectAllServers");
                Field<TextBox>(page, "txtPowerLeveldBm10").Text = "";
                Field<Button>(page, "bnGetRxLevel").PerformClick();
                Assert.True(frameMain.ConnectPhone());
                Assert.Equal("", Field<TextBox>(page, "txtPowerLeveldBm10").Text);
                Assert.Contains("QLIB_FTM_SET_MODE_ID Failed.", Log());
            });
        }

        [Theory]
        [InlineData("1F", FTMDATASIZE.FTM_UCHAR_HEX, true, "1F")]
        [InlineData("100", FTMDATASIZE.FTM_UCHAR_HEX, false, "100")]
        [InlineData("256", FTMDATASIZE.FTM_UCHAR, false, "256")]
        [InlineData("-1", FTMDATASIZE.FTM_USHORT, false, "-1")]
        [InlineData("-1", FTMDATASIZE.FTM_SHORT, true, "-1")]
        [InlineData("", FTMDATASIZE.FTM_SHORT, true, "0")]
        [InlineData("12x", FTMDATASIZE.FTM_INT, false, "12x")]
        [InlineData("FFFFFFFF", FTMDATASIZE.FTM_ULONG_HEX, true, "FFFFFFFF")]
        public void InputFieldsBecomeCommandParametersOfTheirSize(string text, FTMDATASIZE size, bool built, string shown)
        {
            var box = new TextBox { Text = text };
            var action = new ftmAction(new genericTestApi()) { apiTestName = "QLIB_FTM_TEST" };
            action.addInput(new ftmCtrlData(box, size));

            Assert.Equal(built, action.generateInputParam(new QMSL_CommandCenter()));
            Assert.Equal(shown, box.Text);
        }

        [Fact]
        public void AListBoxWithNothingSelectedIsAnInvalidInput()
        {
            var action = new ftmAction(new genericTestApi()) { apiTestName = "QLIB_FTM_TEST" };
            action.addInput(new ftmCtrlData(new ListBox(), FTMDATASIZE.FTM_UCHAR));

            Assert.False(action.generateInputParam(new QMSL_CommandCenter()));
        }
    }
}
