using System;
using System.IO;
using System.Linq;
using QRCT.GUI;
using QRCT.GUI.pages.RF.commonPage;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The ADC, GNSS XO factory cal, WCDMA ICI cal, xPT IQ capture and DPD file, GSM Tx set, cdma2000
    /// non-signaling, MediaFLO network stack, FM and WLAN pages, through PageJobsTests.Run, on the phone stand-in.
    /// </summary>
    public class PhonePagesRestTests
    {
        static PhonePagesRestTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static string Bench(string dbm10, Func<string> run)
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", dbm10);
            try { return run(); }
            finally { Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null); }
        }

        private static string Sent(Action run)
        {
            string before = PhonePagesMoreTests.Log();
            run();
            return PhonePagesMoreTests.Log().Substring(before.Length);
        }

        [Fact]
        public void AdcPageReadsTheThermistorChannel()
        {
            Assert.Equal("32768", PageJobsTests.Run(typeof(pageADCCtrl), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "txtBoxChannel=1", "bnGetADC", "txtTxADC"));
        }

        // The crystal starts 1024 HRPPM off at trim 64; a code is 128 HRPPM, so the cal trims it to 72, no error
        // left. The bench at -110 dBm gives 62 dB-Hz; below 30 dB-Hz the cal fails.
        [Fact]
        public void XoFactoryCalTrimsTheCrystal()
        {
            Assert.Equal("1024,0,62,64,72,NONE", PageJobsTests.Run(typeof(pageGpsOneGen8XoCal), null, "", "bnXoCal_Perform",
                "txtXoCal_InitXoFrequErr;txtXoCal_DcXoFreqErr;txtXoCal_CNo;txtXoCal_InitXoTrim;txtXoCal_DcXoTrim;txtXoCal_FailReason"));
            Assert.Equal("22,LOW C/NO", Bench("-1500", () => PageJobsTests.Run(typeof(pageGpsOneGen8XoCal), null, "", "bnXoCal_Perform", "txtXoCal_CNo;txtXoCal_FailReason")));
        }

        [Fact]
        public void IciCalShowsTheSnrOfTheBenchSignal()
        {
            Assert.Equal("10", Bench("-1000", () => PageJobsTests.Run(typeof(pageWCDMAICICal), null,
                "cboRfMode=Band I;txtChannel=9612;cboSecMode=Disable;cboLnaRange=0;comboMultiCarrierEnabled=Disabled;textCarrierID=0", "bnIciCal", "txtSNR")));
        }

        // At 10 dBm the PA expands entry k by k x k x 10 counts: the capture's DPD file becomes the QRCT file.
        [Fact]
        public void XptCaptureSavesTheDpdTablesAndTheDpdFilePageWritesThemOut()
        {
            string file = Path.GetFullPath("qrct_dpd.txt");
            PageJobsTests.Run(typeof(pageSetTxOnOff), QMSL_FTM_MODE_ID.LTE, "", "bnSetOn", "");
            PageJobsTests.Run(typeof(pageSetTxPower), QMSL_FTM_MODE_ID.LTE, "ckBoxSetTxPowerEnable=true;txtSetTxPowerValue=10", "bnSetTxPower", "");
            PageJobsTests.Run(typeof(pageXptTriggerEptIqCap), null, "txtDpdFileName=dpd_rest.bin", "bnTriggerCapt", "");
            PageJobsTests.Run(typeof(pageXptGetQrctDpdFile), null, "txtEfsDpdFile=dpd_rest.bin;chkAddDetrough=false;txtQrctDpdFile=" + file, "bnCreateFile", "");
            Assert.StartsWith("AMAM\t0\t2058\t4136\t", File.ReadAllText(file));
            PageJobsTests.Run(typeof(pageSetTxOnOff), QMSL_FTM_MODE_ID.LTE, "", "bnSetOff", "");
        }

        [Fact]
        public void GsmTxPageTransmitsBurstsAndThePaProfilePageLoadsItsFile()
        {
            File.WriteAllText("pa_profile.txt", "0 0\n");
            string sent = Sent(() =>
            {
                PageJobsTests.Run(typeof(pageGSMSetTx), QMSL_FTM_MODE_ID.GSM_RF, "txtSlotNumber=2;txtTSCIndex=5;txtBurstNum=10", "bnSetTxBurst", "");
                PageJobsTests.Run(typeof(pageGSMSetPAProfile), null, "txtPAProfileName=pa_profile.txt", "bnSetPAProfile", "");
            });
            Assert.Contains("QLIB_FTM_SET_TRANSMIT_BURST(2,", sent);
            Assert.Contains("QLIB_FTM_SET_PA_PROFILE(", sent);
            Assert.DoesNotContain(" Failed", sent);
        }

        // Pilot, sync and FCH up at -95 dBm: no frame errors; below the sensitivity (-104 dBm) every frame is lost.
        [Fact]
        public void Cdma2000NonSignalingCallCountsFchFrameErrors()
        {
            string steps = "cboBoxPilotBandClass=BC1;txtBoxPilotFreq=600";
            Assert.Equal("0,0", Bench("-950", () => PageJobsTests.Run(typeof(pageCDMA2000), null, steps,
                "bnStartNS;bnAcquirePilot;bnAcquireSync;bnAssignFFCH;bnCDMA2000ResetFFCHStat;bnGetCDMA2000FFCHStat", "txtFFCHFrameErrors;txtFFCHSymErrors")));
            System.Threading.Thread.Sleep(100);
            Assert.Equal("100", Bench("-1100", () => PageJobsTests.Run(typeof(pageCDMA2000), null, "", "bnGetCDMA2000FFCHStat", "txtFER")));
            Run(typeof(pageCDMA2000), null, "", "bnDeassignAllTraffic;bnStopNS");
        }

        // The network stack tuned to 707 MHz (UHF channel 53) acquires the FLO system at -90 dBm and activates a TAP
        // flow: MLC 17, stream 5 mod 3; the info page lists it and its stream.
        [Fact]
        public void MediafloNetworkStackActivatesAFlowTheInfoPageLists()
        {
            Assert.Equal("ACQUIRED,17,2,WIDE", Bench("-900", () => PageJobsTests.Run(typeof(pageMediafloNSUBM2), null,
                "cboInitRfMode=US;txtInitFreq=707000;cboInitBW=6Mhz;txtWaitTime=0;txtActivateWaitTime=0;txtActivateFlowId=17;cboActivateBinding=TAP",
                "bnInitRF;bnStartNS;bnAcquireFloSystem;bnActivateFlow", "txtLocal;txtMlcId;txtStreamId;txtSystem")));
            Assert.Equal("53,1,17,TAP", PageJobsTests.Run(typeof(pageMediafloNSGetInfo), null, "txtGetStreamFlowId=17",
                "bnGetChannel;bnGetActiveFlowIds;bnGetStreamInfo", "txtGetChannel;txtNumberActiveFlows;txtFlowId1;txtGetStreamBinding"));
            Run(typeof(pageMediafloNSUBM2), null, "", "bnDeactivateAll");
        }

        // The receiver searches up from 100 MHz in 100 kHz steps to the bench generator's 101.1 MHz, then
        // decodes its RDS groups and program service name.
        [Fact]
        public void FmReceiverSearchFindsTheBenchStationAndReadsItsRds()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_FM_KHZ", "101100");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_FM_PS", "QRCT FM");
            try
            {
                Assert.Equal("101100", Bench("-900", () => PageJobsTests.Run(typeof(pageFM), null,
                    "cboRadioBandRx=US-Europe;cboChSpacingRx=100 KHz;txtBandFreqMinRx=87500;txtBandFreqMaxRx=108000;txtSetStationRx=100000;cboFmRxSearchDirection=UP",
                    "bnEnableRx;bnSetStationRx;bnFmRxSearchStations;bnGetStationParameters", "txtStationFreq")));
                System.Threading.Thread.Sleep(300);
                string[] rds = PageJobsTests.Run(typeof(pageFM), null, "", "bnGetRDSProgramService;bnRxReadGroupCounters", "txtRDSProgramService;txtTotalRDSGroups").Split(',');
                Assert.Equal("QRCT FM", rds[0]);
                Assert.True(int.Parse(rds[1]) >= 3);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_FM_KHZ", null);
                Environment.SetEnvironmentVariable("QMSL_STANDIN_FM_PS", null);
                Run(typeof(pageFM), null, "", "bnDisableRx");
            }
        }

        // In test mode the WLAN chip takes the Rx chain, keeps the MAC address set (one address below NV version
        // 128) and reads the bench level on both chains.
        [Fact]
        public void WlanGen6ChipKeepsItsMacAddressAndReadsTheRssi()
        {
            string shown = null;
            PageJobsTests.Run(typeof(pageWLANGen6PTT), null, "cboWlanID=WCN3680/A", "bnFTMStart", "");
            string sent = Sent(() => shown = Bench("-650", () => PageJobsTests.Run(typeof(pageWLANGen6PTT), null,
                "cboWlanID=WCN3680/A;cboChainSelect=Receive Enabled;tbMAC0=00;tbMAC1=0A;tbMAC2=F5;tbMAC3=12;tbMAC4=34;tbMAC5=56",
                "bnSetMACaddr;bnGetMACaddr;bnGetRSSI;bnFTMStop", "tbMAC2read;tbMAC5read;txtRSSI0;txtRSSI1")));
            Assert.Equal("F5,56,-65,-65", shown);
            Assert.Contains("QLIB_FTM_WLAN_GEN6_ENABLE_CHAINS(", sent);
            Assert.DoesNotContain(" Failed", sent);
        }

        [Fact]
        public void PritebexOtpMacAddressIsInTheOtpDumpAndAStickyFieldClears()
        {
            string file = Path.GetFullPath("otp_dump.bin");
            string sent = Run(typeof(pageWLANPritebexQC), null, "txbSetOtpMac0=00;txbSetOtpMac1=03;txbSetOtpMac2=7F;txbSetOtpMac3=AB;txbSetOtpMac4=CD;txbSetOtpMac5=EF;tbOtpDumpFileName=" + file
                + ";textBoxStickyWriteRF=PHY.TxGain;textBoxStickyWriteValue=1F;textBoxStickyClearRF=PHY.TxGain", "bnSetOtpMac;bnDumpOtpToFile;stickyWriteButton;StickyClearButton");
            Assert.Equal(new byte[] { 0x00, 0x03, 0x7F, 0xAB, 0xCD, 0xEF }, File.ReadAllBytes(file).Take(6));
            Assert.Contains("QLIB_FTM_WLAN_Pritebex_StickyWrite(PHY.TxGain,", sent);
            Assert.DoesNotContain(" Failed", sent);
        }

        [Theory]
        [InlineData(typeof(pageGSMPAStartDelta), "bnSetPAStartDelta", "QLIB_FTM_SET_PA_START_DELTA(")]
        [InlineData(typeof(pageGSMPAStopDelta), "bnSetPAStopDelta", "QLIB_FTM_SET_PA_STOP_DELTA(")]
        [InlineData(typeof(pageGSMSetOPLLBW), "bnOPLLBW", "QLIB_FTM_SET_OPLL_BW(")]
        [InlineData(typeof(pageGSMPolarTx4xFmodSweep), "bnExecute", "QLIB_FTM_GSM_TX_4X_FMOD_SWEEP(4,")]
        public void GsmTxSetPageIsTakenByThePhone(Type type, string button, string command)
        {
            string sent = Run(type, null, type == typeof(pageGSMPolarTx4xFmodSweep) ? "txtNumSymPerStep=4;txtTriggerDacLvl=100" : "", button);
            Assert.Contains(command, sent);
            Assert.DoesNotContain(" Failed", sent);
        }

        private static string Run(Type type, QMSL_FTM_MODE_ID? mode, string fields, string buttons)
        {
            return Sent(() => PageJobsTests.Run(type, mode, fields, buttons, ""));
        }

        // What the fields send and the ranges the phone takes.
        [Theory]
        [InlineData(typeof(pageADCCtrl), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "txtBoxChannel=5", "bnGetADC", "QLIB_FTM_GET_ADC_VAL Failed")]
        [InlineData(typeof(pageGSMSetTx), QMSL_FTM_MODE_ID.GSM_RF, "txtSlotNumber=8", "bnSetTxCont", "QLIB_FTM_SET_TRANSMIT_CONT Failed")]
        [InlineData(typeof(pageGSMSetPAProfile), null, "txtPAProfileName=no_such_profile.txt", "bnSetPAProfile", "QLIB_FTM_SET_PA_PROFILE Failed")]
        [InlineData(typeof(pageXptGetQrctDpdFile), null, "txtEfsDpdFile=none.bin", "bnCreateFile", "QLIB_FTM_XPT_Get_Qrct_DPD_File Failed")]
        [InlineData(typeof(pageMediafloNSUBM2), null, "txtDeactFlowId=99", "bnDeactivate", "QLIB_FTM_MFLO_NS_DEACTIVATE_FLOW Failed")]
        [InlineData(typeof(pageCDMA2000), null, "", "bnStopNS;bnAcquireSync", "QLIB_FTM_CDMA2000_DEMOD_SYNC Failed")]
        [InlineData(typeof(pageCDMA2000), null, "cboBoxPilotBandClass=BC1;txtBoxPilotFreq=600;cboBoxPilotMode=MINI", "bnStartNS;bnAcquirePilot;bnStopNS", "QLIB_FTM_CDMA2000_PILOT_ACQ(BC1,600,MINI)\n\n")]
        public void PageFieldsGoToThePhoneInRange(Type type, QMSL_FTM_MODE_ID? mode, string fields, string buttons, string expected)
        {
            Assert.Contains(expected, Bench("-950", () => Run(type, mode, fields, buttons)));
        }
    }
}
