using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The GSM linear and GSM BER frames on the main form's tabs, the WCDMA and TD-SCDMA basic views and BER
    /// session pages (which nothing in the first commit creates): steps ("field=value", a combo "#N", a
    /// button; "a.b" a field of a page inside the page) run on the phone stand-in, the boxes read.
    /// </summary>
    public class BerAndLinearViewTests
    {
        private static readonly frameMain main = Start();

        private static frameMain Start()
        {
            Assert.True(frameMain.ConnectPhone());
            var form = new frameMain();
            form.Show();
            return form;
        }

        private static object Field(object owner, string path)
        {
            foreach (string name in path.Split('.'))
            {
                // a WCDMA page's controls are its TD-SCDMA base page's
                Type type = owner.GetType();
                while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null)
                    type = type.BaseType;
                owner = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
            }
            return owner;
        }

        private static string Log()
        {
            return ((RichTextBox)Field(frameMain.ftmDebugMsg, "rtxtBoxLog")).Text;
        }

        // Runs the steps on the control (already shown), the bench at dbm10 (tenths of dBm); gives the boxes
        // read, "|" between, and the FTM log lines the steps wrote.
        private static string Run(object page, string steps, string shown, string dbm10, out string sent)
        {
            string before = Log();
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", dbm10);
            try
            {
                foreach (string step in steps.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = step.Split(new[] { '=' }, 2);
                    object control = Field(page, pair[0]);
                    if (control is Button button) button.PerformClick();
                    else if (control is ComboBox combo) combo.SelectedIndex = pair[1][0] == '#' ? int.Parse(pair[1].Substring(1)) : combo.FindStringExact(pair[1]);
                    else if (control is CheckBox check) check.Checked = bool.Parse(pair[1]);
                    else ((Control)control).Text = pair[1];
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
            sent = Log().Substring(before.Length);
            return string.Join("|", Array.ConvertAll(shown.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), name => ((Control)Field(page, name)).Text));
        }

        private static object OnTab(genericPage frame, string title)
        {
            TabPage tab = main.AddPage(frame);
            Assert.Equal(title, tab.Text);
            ((TabControl)tab.Parent).SelectedTab = tab;
            return ((ArrayList)Field(frame, "leftCtls"))[0];
        }

        private static Control Shown(Control view)
        {
            var form = new Form();
            form.Controls.Add(view);
            form.Show();
            return view;
        }

        // The linear view sets the PA range in the frame's mode and runs its Tx sweeps in the extended mode of
        // that chain; the sweep's file format is in no part, so the phone refuses it.
        [Theory]
        [InlineData(QMSL_FTM_MODE_ID.GSM_RF, "GSM Linear", "QLIB_FTM_SET_MODE_ID(GSM_RF)", "QLIB_FTM_SET_MODE_ID(GSM_EXTENDED)")]
        [InlineData(QMSL_FTM_MODE_ID.GSM_C2_RF, "GSM Linear(C2)", "QLIB_FTM_SET_MODE_ID(GSM_C2_RF)", "QLIB_FTM_SET_MODE_ID(GSM_EXTENDED_C2)")]
        public void GsmLinearFrameSetsThePaRangeAndSweepsInTheExtendedMode(QMSL_FTM_MODE_ID mode, string title, string rangeMode, string sweepMode)
        {
            object view = OnTab(new frameGSMLinear(mode), title);
            Run(view, "pageGSMLinearPARange1.cboPARange=#2;pageGSMLinearPARange1.bnSetPARange", "", null, out string sent);
            Assert.Contains(rangeMode, sent);
            Assert.Contains("QLIB_FTM_SET_PA_RANGE(2)", sent);
            Assert.DoesNotContain(" Failed", sent);
            Run(view, "pageGSMTxEnvDcCsSweep1.txtFileName=sweep.txt;pageGSMTxEnvDcCsSweep1.bnGSMTxDACal", "", null, out sent);
            Assert.Contains(sweepMode, sent);
            Assert.Contains("QLIB_FTM_TX_ENV_DC_CS_SWEEP(sweep.txt)", sent);
        }

        // The Tx pages the WCDMA and TD-SCDMA views add: each command taken by the phone in the view's mode.
        [Theory]
        [InlineData(typeof(basicViewWCDMA), "pageSetTxAGC_21.cboPARange=#3;pageSetTxAGC_21.txtPdm=400;pageSetTxAGC_21.bnSetTxAGC", "QLIB_FTM_SET_MODE_ID(WCDMA_RF)", "QLIB_FTM_SET_PDM(TX_AGC_ADJUST,400)")]
        [InlineData(typeof(basicViewWCDMA), "pageWCDMATxDoDcCal1.bnDoDcCal", "QLIB_FTM_SET_MODE_ID(WCDMA_RF)", "QLIB_FTM_DO_DC_CAL()")]
        [InlineData(typeof(basicViewWCDMA), "pageWCDMATxWaveform1.cboBoxChoices=WCDMA", "QLIB_FTM_SET_MODE_ID(WCDMA_RF)", "QLIB_FTM_CDMA_CW_WAVEFORM(0)")]
        [InlineData(typeof(basicViewWCDMA), "pageWCDMAFTMRF1.ckBoxTxPowerEnable=true;pageWCDMAFTMRF1.txtTxPower=-125;pageWCDMAFTMRF1.bnSetTxPower", "QLIB_FTM_SET_MODE_ID(WCDMA_RF)", "QLIB_FTM_SET_TX_POWER_DBM(True,-125)")]
        [InlineData(typeof(basicViewTDSCDMA), "pageTDSCDMAFTMRF1.ckBoxTxPowerEnable=true;pageTDSCDMAFTMRF1.txtTxPower=100;pageTDSCDMAFTMRF1.bnSetTxPower", "QLIB_FTM_SET_MODE_ID(TDSCDMA_RF)", "QLIB_FTM_SET_TX_POWER_DBM(True,100)")]
        public void BasicViewTxPageIsTakenByThePhone(Type view, string steps, string mode, string command)
        {
            Run(Shown((Control)Activator.CreateInstance(view)), steps, "", null, out string sent);
            Assert.Contains(mode, sent);
            Assert.Contains(command, sent);
            Assert.DoesNotContain(" Failed", sent);
        }

        // At -85 dBm: BCCH, traffic channel, RxLev 25 and RxQual 0, Rx level (dBm x 16), the SE BER log of the call
        // (16 reports, no errors); the TCH released, EGPRS on the BCCH with both TBFs up for its SRB loopback.
        [Fact]
        public void GsmBerFrameRunsACallWithItsSeBerLog()
        {
            object page = OnTab(new frameGSMBER(QMSL_FTM_MODE_ID.GSM_BER), "GSM BER");
            string shown = Run(page, "bnStartBERSession;txtAssignChannel=62;cboAssignBand=#1;bnAssignBCCH;cboLoopbackType=#1;bnAssignTraffic;bnGetRxLevel;bnRxLevel;"
                + "pageSeBerCommon1.cboSeBer_NumReports=16;pageSeBerCommon1.bnSeBer_StartLog;pageSEBERStat1.bnGetSeBerStat;pageSeBerCommon1.bnSeBer_StopLog;"
                + "bnReleaseTCH;bnEGPRSBCCH;bnConfigDLTBF;bnConfigULTBF;bnEstbSRBLpBk;bnEGPRSGetRx;bnReleaseAllTBFs;bnStopSession",
                "txtRxLev;txtRxBraneno;txtRxLeveldBm;pageSEBERStat1.txtNumReports;pageSEBERStat1.txtTotalBits;pageSEBERStat1.txtErrorBits;txtEGPRSRx", "-850", out string sent);
            Assert.Equal("25|0|-1360|16|16000|0|25", shown);
            Assert.DoesNotContain(" Failed", sent);
        }

        // At -90 dBm: pilot, RMC DCH, Rx level (AGC, dBm x 10), RSCP, UL power and TPC on the DCH, HSDPA on it.
        [Theory]
        [InlineData(typeof(pageWCDMABERSession), "pageWCDMAULPwr1", "pageWCDMA_TPC1", "pageWCDMARSCP1")]
        [InlineData(typeof(pageTDSCDMABERSession), "pageTDSCDMAULPwr1", "pageTDSCDMA_TPC1", "pageTDSCDMARSCP1")]
        public void BerSessionPageSetsUpTheDchAndReadsTheBenchCell(Type type, string ulPwr, string tpc, string rscp)
        {
            var page = Shown((Control)Activator.CreateInstance(type));
            string shown = Run(page, "bnStartBERSession;bnAcquirePilot;bnSetupRMCDCH;bnRxLevel;" + rscp + ".bnGetRSCP;"
                + ulPwr + ".cboOnOff=#0;" + ulPwr + ".txtULPwr=200;" + ulPwr + ".bnSetPwr;" + tpc + ".bnSetTPC;bnStartHSDPASession;bnStopHSDPASession;bnStopSession",
                "txtRxLeveldBm;" + rscp + ".txtRSCPRx0;" + rscp + ".txtEcIoRx1;" + tpc + ".txtStatus", "-900", out string sent);
            Assert.Equal("-900|90|3|0", shown);
            Assert.DoesNotContain(" Failed", sent);
        }

        // Below the sensitivity (-110 dBm) the pilot is not found, so no DCH; the SE BER log needs a call.
        [Fact]
        public void BerCallNeedsTheBenchCell()
        {
            var page = Shown(new pageWCDMABERSession());
            Run(page, "bnStartBERSession;bnAcquirePilot;bnSetupRMCDCH;pageSeBerCommon1.bnSeBer_StartLog;bnStopSession", "", "-1100", out string sent);
            Assert.Contains("QLIB_FTM_WCDMA_BER_AcquirePilot Failed", sent);
            Assert.Contains("QLIB_FTM_WCDMA_BER_SetupRMC_DCH Failed", sent);
            Assert.Contains("QLIB_FTM_SE_BER_Start_Log Failed", sent);
        }
    }
}
