using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The BER event pages (status and clear of each technology on the BER session pages, the GSM BER frame's
    /// event log) and the FM page's WCNSS audio capture and pin connectivity, on the phone stand-in.
    /// </summary>
    public class BerEventsFmMoreTests
    {
        static BerEventsFmMoreTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static object Field(object owner, string path)
        {
            foreach (string name in path.Split('.'))
                owner = owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
            return owner;
        }

        // Runs "field=value" (a combo "#N") and button steps on the page at the bench level; gives the last box named.
        private static string Run(object page, string steps, string dbm10 = "-900")
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", dbm10);
            try
            {
                string last = null;
                foreach (string step in steps.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = step.Split(new[] { '=' }, 2);
                    object control = Field(page, pair[0]);
                    if (control is Button button) button.PerformClick();
                    else if (pair.Length == 1) last = ((Control)control).Text;
                    else if (control is ComboBox combo) combo.SelectedIndex = int.Parse(pair[1].Substring(1));
                    else ((Control)control).Text = pair[1];
                }
                return last;
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }

        private static string Wait(object page, string events, int code)
        {
            return Run(page, events + ".cboEventType=#" + code + ";" + events + ".bnWaitForEvent;" + events + ".txtWaitForStatus");
        }

        // The GSM call's state changes queue their events (status 1 once come, 0 not yet), the EGPRS TBFs theirs;
        // the event log shows them with the SE BER of the GSM A loopback on the traffic channel, and its clear
        // empties both queues, as the GSM page's reset does (answering how many it held).
        [Fact]
        public void GsmBerFrameQueuesTheCallsEventsAndClearsThem()
        {
            var frame = new frameGSMBER(QMSL_FTM_MODE_ID.GSM_BER);
            var main = new frameMain();
            main.Show();
            TabPage tab = main.AddPage(frame);
            ((TabControl)tab.Parent).SelectedTab = tab;
            object call = ((ArrayList)Field(frame, "leftCtls"))[0], log = ((ArrayList)Field(frame, "rightCtls"))[0];
            Run(call, "bnStopSession;GSMBEREvent.bnResetStatus;EDGEBEREvent.bnResetStatus;bnStartBERSession;txtAssignChannel=62;cboAssignBand=#1;bnAssignBCCH;cboLoopbackType=#1;bnAssignTraffic");
            Assert.Equal("1", Wait(call, "GSMBEREvent", 3));
            Assert.Equal("0", Wait(call, "GSMBEREvent", 4));
            Run(log, "cboLoopbackType=#3;txtnumBits=1000");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-850");
            typeof(pageBEREventLog).GetMethod("logTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(log, new object[] { null, EventArgs.Empty });
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            Assert.Equal("GSM START_GSM_MODE\nGSM SELECT_SPECIFIC_BCCH_CNF\nGSM START_IDLE_MODE\nGSM CHANNEL_ASSIGN\nGSM SACCH\nSE BER: 1000 bits, 0 errors",
                ((RichTextBox)Field(log, "rchBoxLog")).Text.TrimEnd());
            Run(call, "bnReleaseTCH;bnEGPRSBCCH;bnConfigULTBF");
            Assert.Equal("1", Wait(call, "GSMBEREvent", 4));
            Assert.Equal("1", Wait(call, "EDGEBEREvent", 0));
            Assert.Equal("7", Run(call, "GSMBEREvent.bnResetStatus;GSMBEREvent.txtResetStatus"));
            Assert.Equal("0", Wait(call, "GSMBEREvent", 3));
            Run(log, "bnClearStatus");
            Assert.Equal("0", Wait(call, "EDGEBEREvent", 0));
            Run(call, "bnReleaseAllTBFs;bnStopSession");
        }

        // Below the sensitivity the pilot is not acquired (no ACQ); at -90 dBm the pilot, DCH and HSDPA on it
        // queue theirs, and stopping the session stops HSDPA too.
        [Theory]
        [InlineData(typeof(pageWCDMABERSession), "WCDMABEREvent")]
        [InlineData(typeof(pageTDSCDMABERSession), "TDSCDMABEREvent")]
        public void BerSessionPageQueuesTheCallsEvents(Type type, string events)
        {
            var form = new Form();
            var page = (Control)Activator.CreateInstance(type);
            form.Controls.Add(page);
            form.Show();
            Run(page, "bnStopSession;" + events + ".bnResetStatus;HSDPABEREvent.bnResetStatus;bnStartBERSession;bnAcquirePilot", "-1100");
            Assert.Equal("1", Wait(page, events, 0));
            Assert.Equal("0", Wait(page, events, 3));
            Run(page, "bnAcquirePilot;bnSetupRMCDCH;bnStartHSDPASession");
            Assert.Equal("1", Wait(page, events, 3));
            Assert.Equal("1", Wait(page, events, 5));
            Assert.Equal("1", Wait(page, "HSDPABEREvent", 0));
            Assert.Equal("0", Wait(page, "HSDPABEREvent", 1));
            Run(page, "bnStopSession");
            Assert.Equal("1", Wait(page, "HSDPABEREvent", 1));
            Assert.Equal("1", Wait(page, events, 1));
        }

        // Tuned to the bench generator the capture holds its tone (the left channel muted), tuned away silence;
        // the FM pins read back the antenna input set, none with the receiver off.
        [Fact]
        public void FmCaptureRecordsTheTunedBenchToneAndPinsFollowTheSettings()
        {
            string wav = Path.GetFullPath("fm_capture.wav");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_FM_KHZ", "101100");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-900");
            try
            {
                string rx = "cboRadioBandRx=US-Europe;cboChSpacingRx=100 KHz;txtBandFreqMinRx=87500;txtBandFreqMaxRx=108000;cboMuteModeRx=MuteLeft;txtSetAudioFileName=" + wav + ";txtSetAudioCaptureDuration=100;";
                Assert.Equal("0,10", PageJobsTests.Run(typeof(pageFM), null, rx + "txtSetStationRx=101100", "bnEnableRx;bnSetMuteMode;bnSetStationRx;bnCaptureAudio", "txtGetMissedPackets;txtGetTotalPackets"));
                byte[] data = File.ReadAllBytes(wav);
                Assert.Equal(44 + 100 * 48 * 4, data.Length);
                short left = 0, right = 0;
                for (int k = 44; k < data.Length; k += 4) { left = Math.Max(left, BitConverter.ToInt16(data, k)); right = Math.Max(right, BitConverter.ToInt16(data, k + 2)); }
                Assert.Equal(0, left);
                Assert.True(right > 30000);
                PageJobsTests.Run(typeof(pageFM), null, rx + "txtSetStationRx=99900", "bnSetStationRx;bnCaptureAudio", "");
                Assert.True(File.ReadAllBytes(wav).Skip(44).All(b => b == 0));
                Assert.Equal("0x0002", PageJobsTests.Run(typeof(pageFM), null, "cboAntenna=PWB", "bnSetAntenna;bnGetPinConnectivity", "txtGetPinConnFMRESULT"));
                Assert.Equal("0x0000", PageJobsTests.Run(typeof(pageFM), null, "cboMuteModeRx=NoMute", "bnSetMuteMode;bnDisableRx;bnGetPinConnectivity", "txtGetPinConnFMRESULT"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_FM_KHZ", null);
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }
    }
}
