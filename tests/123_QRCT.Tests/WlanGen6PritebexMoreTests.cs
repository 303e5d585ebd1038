using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The WLAN Gen6 Tx, TPC, Rx count and version jobs and the Pritebex driver, DUT, sleep, self-init
    /// cal, spectral scan and NV MAC jobs, on the phone stand-in (which keeps the chip's state across pages).
    /// </summary>
    public class WlanGen6PritebexMoreTests
    {
        private const string Wcn3680 = "cboWlanID=WCN3680/A;", Tx = Wcn3680 + "cboChainSelect=Transmit Enabled;", Rx = Wcn3680 + "cboChainSelect=Receive Enabled;";

        static WlanGen6PritebexMoreTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static string Sent(Action run)
        {
            string before = PhonePagesMoreTests.Log();
            run();
            return PhonePagesMoreTests.Log().Substring(before.Length);
        }

        // One tick of the page's Tx monitor: the boxes the query filled.
        private static string TxMonitorTick()
        {
            var page = new pageWLANGen6PTT();
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                ((ComboBox)Field(page, "cboWlanID")).SelectedIndex = ((ComboBox)Field(page, "cboWlanID")).FindStringExact("WCN3680/A");
                typeof(pageWLANGen6PTT).GetMethod("timerWlanTxMonitor_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                return ((Control)Field(page, "txtWlanPktGenStatus")).Text + "," + ((Control)Field(page, "txtPdRawAdc")).Text + "," + ((Control)Field(page, "txt36x0TxMonTotalPkts")).Text;
            }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        // The burst set by the frame is sent at start and counted once by the Tx monitor; with the TPC loop
        // closed (CLPC) the detector reads the power set, with it open the CW generator's RF gain.
        [Fact]
        public void Gen6TxPacketsAreCountedAndTheDetectorFollowsTpcOrWaveformGain()
        {
            Host(typeof(pageWLANGen6PTT), Wcn3680, "bnFTMStart", "");
            string sent = Sent(() => Host(typeof(pageWLANGen6PTT), Tx + "cboTxPowerControlMode=SCPC;cboTxPowerControlMode=CLPC;txtTxPower=12;txtNoOfFrames=100",
                "bnSetTxPower;bnSetTxFrame;bnTxStart", ""));
            Assert.Equal("1,192,100", TxMonitorTick());
            Assert.Equal("1,192,0", TxMonitorTick());
            Assert.Contains("QLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP_V2(2)", sent);
            sent += Sent(() => Host(typeof(pageWLANGen6PTT), Tx + "rbPacketGenSel=False;cboTxPowerControlMode=SCPC;cboTxPowerControlMode=OPEN LOOP;txtCwRFGain=5;txtCwDigitalGain=-3",
                "bnStartTxWaveform;bnTxCwSetAmplitude", ""));
            Assert.Equal("0,40,0", TxMonitorTick());
            Host(typeof(pageWLANGen6PTT), Tx + "rbPacketGenSel=False", "bnStopTxWaveform", "");
            Assert.Equal("0,0,0", TxMonitorTick());
            Assert.DoesNotContain(" Failed", sent);
        }

        // The receive chain hears the bench's packets: good above -85 dBm, MAC errors below; reset clears them.
        // The chip answers its firmware version.
        [Fact]
        public void Gen6RxPacketCountsFollowTheBenchLevelAndVersionInfoShowsTheFirmware()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_WLAN_FW_VERSION", "2.5.7.123");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-650");
            try
            {
                Host(typeof(pageWLANGen6PTT), Wcn3680, "bnFTMStart", "");
                Host(typeof(pageWLANGen6PTT), Rx, "bnResetPktCounter", "");
                System.Threading.Thread.Sleep(50);
                string[] good = Host(typeof(pageWLANGen6PTT), Rx, "bnGetPktCounts", "txtPktCounts;txtMACPktCounts;txtMACErrPktCounts").Split(',');
                Assert.True(int.Parse(good[0]) >= 50);
                Assert.Equal(new[] { good[0], good[0], "0" }, good);
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-900");
                string[] weak = Host(typeof(pageWLANGen6PTT), Rx, "bnGetPktCounts", "txtPktCounts;txtMACPktCounts;txtMACErrPktCounts").Split(',');
                Assert.Equal(new[] { weak[0], "0", weak[0] }, weak);
                Assert.Equal("Firmware: 2.5 7 123", Host(typeof(pageWLANGen6PTT), Wcn3680, "bnGetVersionInfo", "lblFwVers"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_WLAN_FW_VERSION", null);
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }

        // Runs "field=value" (a combo without items takes the text typed) then the buttons on the page.
        private static string Host(Type type, string fields, string buttons, string shown)
        {
            var page = (Control)Activator.CreateInstance(type);
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                foreach (string field in fields.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = field.Split(new[] { '=' }, 2);
                    var control = (Control)Field(page, pair[0]);
                    if (control is ComboBox combo && combo.Items.Count > 0) combo.SelectedIndex = combo.FindStringExact(pair[1]);
                    else if (control is RadioButton radio) radio.Checked = bool.Parse(pair[1]);
                    else control.Text = pair[1];
                }
                foreach (string button in buttons.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    ((Button)Field(page, button)).PerformClick();
                return string.Join(",", Array.ConvertAll(shown.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), name => ((Control)Field(page, name)).Text));
            }
        }

        // The setup file names the board data the DUT loads with; an awake DUT calibrates both chains on the
        // channel, their thermal cal the thermistor's reading, and commits the cal; the spectral scan puts the
        // bench level in the centre bin over the noise floor; the NV MAC addresses are taken.
        [Fact]
        public void PritebexLoadsTheDutCalibratesScansAndSetsTheNvMac()
        {
            string board = Path.GetFullPath("board_data.bin"), setup = Path.GetFullPath("load_dut.xml");
            File.WriteAllBytes(board, new byte[] { 1, 2, 3 });
            File.WriteAllText(setup, "<QRCT_Config><Item key=\"DeviceId\" value=\"3E\"/><Item key=\"DeviceLibrary\" value=\"qc6174.dll\"/><Item key=\"BoardData\" value=\"" + board + "\"/></QRCT_Config>");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_WLAN_THERM", "37");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-600");
            try
            {
                string shown = null, sent = Sent(() => shown = Host(typeof(pageWLANPritebexQC), "cmbDriverMode=Load;txBLoadDUT=" + setup + ";cmbSleepWake=Wake Up;cmbSelfInitCh=6 (2437);cmbSelfInitChainMask=Both Chains;"
                    + "cmbGetInitResultCh=6 (2437);cmbGetInitResultChainMask=Both Chains;cmbSelfInitCommitOp=OTP;txtBWMhz=4;txtNoiseFloor=-95;"
                    + "textBox1=00;textBox2=0A;textBox3=F5;textBox4=12;textBox5=34;textBox6=56",
                    "bnSetDriver;bnStartDUT;bnSetSleepWake;bnSelfInitStart;bnGetSelfInitResult;bnSelfInitCommit;btnGetSpectralScan;buttonNvMac",
                    "txbThermalCal0;txbThermalCal1;txbCmacPsat1;txtSSDataLength;txtSSData;txtSSFreqResult"));
                Assert.Equal("37,37,120,4,-95.0,-95.0,-60.0,-95.0,-2,-1,0,1", shown);
                Assert.Contains("QLIB_FTM_WLAN_Pritebex_SET_NV_MAC_ADDRESS(4,56,34,12,F5,0A,00,", sent);
                Assert.DoesNotContain(" Failed", sent);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_WLAN_THERM", null);
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }
    }
}
