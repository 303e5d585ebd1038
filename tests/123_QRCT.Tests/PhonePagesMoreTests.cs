using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The audio, camera, NFC, AGPS, Bluetooth EPTM and LE, thermistor, IM2, calibration and set-only pages:
    /// fields filled ("field=value", a combo by its item's text, "a.b" a field of a page inside the page),
    /// buttons pressed in turn, and the boxes the phone stand-in's answers go to read.
    /// </summary>
    public class PhonePagesMoreTests
    {
        static PhonePagesMoreTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static object Field(object owner, string path)
        {
            foreach (string name in path.Split('.'))
                owner = owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
            return owner;
        }

        internal static string Log()
        {
            return ((RichTextBox)Field(frameMain.ftmDebugMsg, "rtxtBoxLog")).Text;
        }

        // Runs "field=value;button;…" steps in order on the page shown ("combo=#N" selects item N, "sleep=ms"
        // waits), then reads the boxes named.
        private static string Run(Type type, QMSL_FTM_MODE_ID? mode, string steps, string shown, string bench = null, string value = null)
        {
            var page = (Control)Activator.CreateInstance(type);
            if (mode != null)
                type.GetMethod("AddActions", new[] { typeof(QMSL_FTM_MODE_ID), typeof(string) }).Invoke(page, new object[] { mode.Value, "" });
            else
                type.GetMethod("AddActions", Type.EmptyTypes)?.Invoke(page, null);
            if (bench != null) Environment.SetEnvironmentVariable(bench, value);
            try
            {
                using (var form = new Form())
                {
                    form.Controls.Add(page);
                    form.Show();
                    foreach (string step in steps.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] pair = step.Split(new[] { '=' }, 2);
                        if (pair[0] == "sleep") { System.Threading.Thread.Sleep(int.Parse(pair[1])); continue; }
                        object control = Field(page, pair[0]);
                        if (control is Button button) button.PerformClick();
                        else if (control is ComboBox combo) combo.SelectedIndex = pair[1][0] == '#' ? int.Parse(pair[1].Substring(1)) : combo.FindStringExact(pair[1]);
                        else if (control is CheckBox check) check.Checked = bool.Parse(pair[1]);
                        else ((Control)control).Text = pair[1];
                    }
                    return string.Join("|", Array.ConvertAll(shown.Split(';'), name => ((Control)Field(page, name)).Text));
                }
            }
            finally
            {
                if (bench != null) Environment.SetEnvironmentVariable(bench, null);
            }
        }

        [Fact]
        public void AudioPageCapturesTheToneItPlaysThroughTheLoopback()
        {
            string wav = Path.GetFullPath("audio_capture.wav");
            Run(typeof(pageAudio), null, "cboPath=0 = Handset;bnSetPath;txtVolume=128;bnSetVolume;bnEnableDspLb;txtHiFreq=1000;txtLoFreq=0;bnPlayTones;"
                + "txtNumBuffers=10;chkWavFormat=True;txtFileName=" + wav + ";bnGetPCMData", "txtFileName");
            byte[] data = File.ReadAllBytes(wav);
            Assert.Equal(44 + 1600 * 2, data.Length);
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(data, 0, 4));
            Assert.Equal(32767 * 128 / 255, BitConverter.ToInt16(data, 44 + 2 * 2)); // 1 kHz at 8 kHz: the third sample is the peak, at the volume set
        }

        [Fact]
        public void CameraPagesTakeThePictureOfTheSizeSetAndFetchIt()
        {
            string jpg = Path.GetFullPath("camera_picture.raw");
            string shown = Run(typeof(PageCameraManual), null, "bnStart;cboRecommendedDimension=320 x 240;bnSetDimensions;bnPreviewStart;cboFormat=Raw;bnTakePicAndEncode;"
                + "pageCameraGetEntirePicture1.txtFileName=" + jpg + ";pageCameraGetEntirePicture1.txtTransferSize=512;pageCameraGetEntirePicture1.bnGetPicture;bnStop",
                "txtPicWidth;txtPicHeight;txtData;pageCameraGetEntirePicture1.txtDataSize");
            Assert.Equal("320|240|153600|153600", shown);
            Assert.Equal(153600, new FileInfo(jpg).Length);
            // the sequence takes its own: JPEG at quality 90 of 640 x 480
            Assert.Equal("61440", Run(typeof(pageCameraAutomated), null, "cboRecommendedDimension=640 x 480;txtSeqQuality=90;cboSeqFormat=JPEG;bnTakePicSequence", "txtSeqDataSize"));
        }

        [Fact]
        public void CameraParameterSetIsReadBackWithItsRange()
        {
            Assert.Equal("0|10|1|5|7", Run(typeof(PageCameraManual), null, "bnStart;cboParamID=Brightness;txtParamValue=7;bnSetParam;cboGetParamId=Brightness;bnGetParams;bnStop",
                "txtMin;txtMax;txtStep;txtDefault;txtCurrent"));
        }

        [Fact]
        public void NfcPageFindsTheBenchTagItPollsFor()
        {
            Assert.Equal("Type A tag detected", Run(typeof(pageNFC), null, "bnPollingMode;bnPollTypeA;bnDetectTags", "txtTagDescription", "QMSL_STANDIN_NFC_TAG", "A"));
            Assert.Equal("No tag detected", Run(typeof(pageNFC), null, "bnPollingMode;bnPollTypeB;bnDetectTags", "txtTagDescription", "QMSL_STANDIN_NFC_TAG", "A"));
        }

        [Fact]
        public void NfcPageSendsNciCommandsAndReadsBackI2cRegisters()
        {
            Assert.Equal("40 00 03 00 10 01|CORE_RESET_CMD|CORE_RESET_RSP", Run(typeof(pageNFC), null, "bnCoreReset", "txtNciRspPkt;txtNciCmdName;txtNciRspName"));
            Assert.Equal("0|10 11|AB CD", Run(typeof(pageNFC), null, "txtI2CWriteSlaveId=2A;txtI2CWriteAddressList=10 11;txtI2CWriteValueList=AB CD;bnI2CWrite;"
                + "txtI2CReadSlaveId=2A;txtI2CReadAddressListInput=10 11;bnI2CRead", "txtI2CReadStatus;txtI2CReadAddressListOutput;txtI2CReadValueListOutput"));
        }

        // The self test's oscillator (122880) against the limits typed; the SWP links need the bench's UICC.
        [Theory]
        [InlineData("103936", "140800", "1", "RF oscillator 122880: PASS; SWP: PASS")]
        [InlineData("130048", "140800", "1", "RF oscillator 122880: FAIL; SWP: PASS")]
        [InlineData("103936", "140800", null, "RF oscillator 122880: PASS; SWP: FAIL")]
        public void NfcSelfTestChecksTheLimitsTyped(string lower, string upper, string uicc, string result)
        {
            Assert.Equal(result, Run(typeof(pageNFC), null, "txtRFOscLL=" + lower + ";txtRFOscUL=" + upper + ";bnSelfTest", "txtSelfTestResult", "QMSL_STANDIN_NFC_UICC", uicc));
        }

        [Fact]
        public void AgpsPageTracksASatelliteAndShowsItsCarrierToNoise()
        {
            Assert.Equal("PASS|420", Run(typeof(pageAGPS), null, "bnEnableTestMode;bnStartSelfTest;bnEnableStandaloneTest;cboSVID=5;bnEnableSvTrackingTest;bnGetCtoN;bnEnableIdle;bnDisableTestMode",
                "txtMemoryTest;txtCtoN", "QMSL_STANDIN_RX_DBM10", "-1300"));
        }

        // The page sends the channel of the frequency typed (2 MHz steps from 2402 MHz); the receiver counts the
        // tester's packets only while it hears it.
        [Theory]
        [InlineData("2440", "-700", true)]
        [InlineData("2440", null, false)]
        [InlineData("2482", "-700", false)]
        public void BluetoothLeReceiverCountsTheTestersPacketsOnChannelsItHas(string mhz, string bench, bool counts)
        {
            string before = Log();
            string packets = Run(typeof(pageBluetoothLE), null, "txtRxTestFrequency=" + mhz + ";bnRxTest;sleep=20;bnLETestEnd", "lblTestEndNoOfPacketsValue", "QMSL_STANDIN_RX_DBM10", bench);
            Assert.Equal(counts, packets != "0" && packets != "");
            Assert.Equal(mhz == "2482", Log().Substring(before.Length).Contains("QLIB_FTM_BT_LE_HCI_RECEIVER_TEST failed"));
        }

        [Fact]
        public void BluetoothEptmStatsSumTheBurstsReceived()
        {
            Assert.Equal("500|-70", Run(typeof(pageBluetoothEPTM), null, "comboBoxSelectBTID=QCA6174/WCN2243/36xx;txtRXPacketsNum=100;bnPacketsNum;bnRxOnlyBurst;bnTestStats",
                "lblTotalPacketsReceivedValue;lblTotalRSSIReadingValue", "QMSL_STANDIN_RX_DBM10", "-700"));
        }

        // The NTC reading falls 400 counts a degree from 32768 at 25 C; the legacy API gives its top byte.
        [Theory]
        [InlineData(true, "35", "28768")]
        [InlineData(false, "35", "112")]
        public void ThermPageReadsThePhonesTemperature(bool enhanced, string celsius, string reading)
        {
            Assert.Equal(reading, Run(typeof(pageGetEnhTherm), QMSL_FTM_MODE_ID.WCDMA_RF, "chkApiVersion=" + enhanced + ";bnGetTherm", "txtTherm", "QMSL_STANDIN_PHONE_TEMP_C", celsius));
        }

        [Fact]
        public void Im2PagesShowTheCodesFoundAndTheSuppressionOfCodesSet()
        {
            Assert.Equal("128|128|64", Run(typeof(pageGetRxIM2), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "bnGetIM2", "txtIparam;txtQparam;txtGparam"));
            Assert.Equal("68|2068", Run(typeof(pageMFIM2Circuit), null, "bnEnableIM2;txtIM2I=138;txtIM2Q=128;txtIM2GM=64;bnSetIQGM;bnGetSuppression;bnForceDCUpdate", "txtSuppresion;txtDCDACI"));
            Assert.Equal("0", Run(typeof(pageMFIM2Circuit), null, "bnDisableIM2;txtIM2I=128;txtIM2Q=128;txtIM2GM=64;bnGetSuppression;bnEnableIM2", "txtSuppresion"));
        }

        [Fact]
        public void MediafloRssiCalPointIsTakenAndWrittenToNv()
        {
            Assert.Equal("-200", Run(typeof(pageMFGetRSSICal), null, "cboGainState=1;txtInputPwr=-600;bnGetRSSICalPoint", "txtRSSICalPoint", "QMSL_STANDIN_RX_DBM10", "-600"));
            Run(typeof(pageMFWriteCalToNV), null, "bnWriteCalToNV", "cboWriteNvBand");
            Assert.DoesNotContain("QLIB_FTM_MF_WRITE_CAL_DATA Failed", Log());
        }

        [Fact]
        public void GsmCalPagesMeasureTheGainRangesAskedAndFindTheDetectorVga()
        {
            Assert.Equal("750|0|550", Run(typeof(pageGSMRxGainRangeCal), QMSL_FTM_MODE_ID.GSM_RF, "chkGainRng0=True;chkGainRng2=True;txtMeasAvgs=4;bnCalibrate", "txtRssi0;txtRssi1;txtRssi2",
                "QMSL_STANDIN_RX_DBM10", "-850"));
            Assert.Equal("49|98|0", Run(typeof(pageGSMPolarTxDetectorCal), null, "txtDetValue=100;txtTolerance=2;bnExecute", "txtVga;txtDetectorOutput;txtStatus"));
        }

        [Fact]
        public void SetPagesKeepWhatTheySetForTheirReads()
        {
            Assert.Equal("1800", Run(typeof(pagePmicVreg), null, "txtVoltLevelReg=3;txtVoltLvl=1800;bnSetVoltLvl;txtVoltLvl=0;bnGetVoltLvl", "txtVoltLvl"));
            Run(typeof(pageMFUBMSetGainState), null, "cboGainState=2", "cboGainState");
            Assert.Equal("2", Run(typeof(pageMFUBMGetAGCState), null, "bnGetAGCState", "txtGainState"));
            Assert.Equal("3", Run(typeof(pageLTESetLNAState), QMSL_FTM_MODE_ID.LTE, "txtExp_DL_Level=-800;bnSetLNAState", "txtBoxValueLNAState"));
        }

        [Fact]
        public void PmicPagesReadBackTheMicBiasAndTheBatteryAlarm()
        {
            Assert.Equal("1800 mV", Run(typeof(pagePmicMic), null, "bnEnableMic;cboSetVoltage=2 - VOLT_1_80V;bnSetVoltage;bnGetVoltLvl", "txtGetVolt"));
            // the battery (3800 mV) is above the alarm's upper limit: the battery status IRQ is raised until cleared
            Run(typeof(pagePmicCharger), null, "txtLowLimit=3000;txtUpperLimit=3700;bnConfigBattAlarm", "txtLowLimit");
            Assert.Equal("1|0", Run(typeof(pagePmicInterrupt), null, "cboId=BAT STAT CHANGED RT ST;bnStatus", "txtStatus")
                + "|" + Run(typeof(pagePmicInterrupt), null, "cboHandle=BAT STAT CHANGED RT ST;bnClearIrq;cboId=BAT STAT CHANGED RT ST;bnStatus", "txtStatus"));
        }

        [Fact]
        public void MediafloUbmPagesTuneAndReadTheRssiAndCalPoints()
        {
            Run(typeof(pageMFUBMInitRF), null, "cboRFMode=0 - UHF(US);cboBandwidth=6MHz;txtFreq=473000;bnRFInitialize", "txtFreq");
            Assert.Equal("1|1|-75", Run(typeof(pageMFUBMGetSynthLock), null, "bnGetSyncState", "txtSynthLock") + "|"
                + Run(typeof(pageMFUBMGetRSSI), null, "bnGetRSSI", "txtValidity;txtRSSI", "QMSL_STANDIN_RX_DBM10", "-750"));
            Assert.Equal("-350", Run(typeof(pageMFUBMGetRSSICal), null, "cboGainState=#2;txtInputPwr=-750;txtAverages=4;bnGetRSSICalPoint", "txtRSSICalPoint", "QMSL_STANDIN_RX_DBM10", "-750"));
            Run(typeof(pageMFUBMWriteCalDataToNV), null, "cboItemCode=RSSI Cal. Points;cboGainState=#2;bnUBMWriteCalDataToNV", "cboItemCode");
            Assert.DoesNotContain("QLIB_FTM_UBM_MF_WRITE_CAL_DATA_TO_NV Failed", Log());
        }

        // The cal data strings show in their rich text boxes, the IM2 suppression in its box.
        [Fact]
        public void IntelliceiverPageCalibratesAndCommits()
        {
            string before = Log();
            string shown = Run(typeof(pageIntelliceiver), null,
                "cboDVGAPath=Primary(C0);txtDVGAInputPwr=-60;bnCalDVGA;cboLNAPath=Primary(C0);txtLNAInputPwr=-60;cboLNAGainStep=Second;bnCalLNA;cboIM2Path=Primary(C0);bnCalIM2;cboCommitBand=BC1;bnCommit",
                "txtIM2Suppression;rtbIM2CalData");
            Assert.Equal("70|C0 IM2 I 128 Q 128 GM 64", shown);
            Assert.DoesNotContain(" Failed", Log().Substring(before.Length));
        }

        [Fact]
        public void GsmPathDelayAndTunerOverrideAnswerWhatWasSet()
        {
            Assert.Equal("-12", Run(typeof(pageGSMSetPathDelay), null, "txtPathDelay=-12;bnSetPathDelay", "txtPathDelayReturn"));
            Assert.Equal("0|3A|5", Run(typeof(QRCT.GUI.pages.RF.commonPage.pageTunerTuneCodeOverride), null, "cbOverride=True;txtC1=3A;txtC2=5;bnOverride", "txtErrorCode;txtNVData1;txtNVData2"));
        }

        // Pages that only set: the phone takes each command (and keeps its arguments).
        [Theory]
        [InlineData(typeof(pageCDMASelectRxAntenna), null, "cboSelectAntenna=#1", "FTM_SELECT_RX_ANTENNA")]
        [InlineData(typeof(pageCDMASetBlock), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "txtBlockMask=1F;bnSetBlock", "FTM_SET_BLOCK_MASK")]
        [InlineData(typeof(pageSetTxPAState), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "cboBoxChoices=#1", "FTM_SET_PA_STATE")]
        [InlineData(typeof(pageSetTxHDETTrack), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "txtBoxValue=300;bnSet", "FTM_SET_HDET_TRACKING")]
        [InlineData(typeof(pageSetRxLNARange), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "cboBoxRange=#1", "FTM_SET_LNA_RANGE")]
        [InlineData(typeof(pageWCDMASetScndChain), QMSL_FTM_MODE_ID.WCDMA_RF, "cboSndMode=#1", "FTM_SET_SECONDARY_CHAIN")]
        [InlineData(typeof(pageGSMPADACInput), null, "txtPADACInput=200;bnSetDACInput", "FTM_SET_PA_DAC_INPUT")]
        [InlineData(typeof(pageGSMPDM), null, "txtVCTCXO=-20;bnSetPDM", "FTM_SET_PDM_signed")]
        [InlineData(typeof(pageGSMTwoToneOffset), null, "txtTwoToneOffset=100;bnTwoToneOffset", "FTM_SET_TWOTONE_FREQ_OFFSET")]
        [InlineData(typeof(pageGSMRxOnOff), QMSL_FTM_MODE_ID.GSM_RF, "txtBoxSlotNum=2;bnSetBurstOn", "FTM_SET_RX_BURST")]
        [InlineData(typeof(pageLTESetTDDParams), QMSL_FTM_MODE_ID.LTE, "txtULConfig=1;txtBurstContTx=0;bnSetTDDParams", "FTM_LTE_SET_TDD_PARAMS")]
        [InlineData(typeof(pageAnalogMux), null, "bnConfigAMux", "FTM_PMIC_AMUX_CONFIG")]
        [InlineData(typeof(pagePmicUi), null, "bnConfigSpeaker", "FTM_PMIC_SPKR_CONFIG")]
        [InlineData(typeof(pageMFRFSwitchConfig), null, "cboSwitchSelect=#1", "FTM_MF_RF_SWITCH_CONFIG")]
        [InlineData(typeof(pageMFUBMAntTune), null, "cboRFMode=0 - UHF(US);txtStartFreq=470000;txtEndFreq=480000;bnAntTune", "FTM_UBM_MF_RF_SET_ANT_TUNE_2")]
        [InlineData(typeof(pageMFLOTestOut), null, "bnSetTestOut", "QMCC_HWTC_MF_LO_TEST_OUT")]
        [InlineData(typeof(pageXptTxAgcOverride), null, "bnTxAgcOverride", "FTM_XPT_TXAGC_OVERRIDE")]
        [InlineData(typeof(PageSetCalibrationState), null, "bnEnter;bnExit", "FTM_SET_CALIBRATION_STATE")]
        [InlineData(typeof(pageDoInternalDeviceCal), null, "bnCalibrate", "FTM_DO_INTERNAL_DEVICE_CAL")]
        [InlineData(typeof(pageTxInternalCal), null, "txtBand=1;bnEnter", "FTM_DO_TX_INTERNAL_CAL")]
        [InlineData(typeof(pageEVDORev0), null, "bnDemFwdWoRev;bnModTRA", "FTM_EVDO_MOD_REVERSE_TRA")]
        [InlineData(typeof(pageTDSCDMABurstTx), QMSL_FTM_MODE_ID.TDSCDMA_RF, "bnBurstTxOnOff", "FTM_TDSCDMA_BURST_TX")]
        [InlineData(typeof(pageCDMATxWaveform), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "cboBoxChoices=#1", "QMCC_FTM_CDMA_CW_WAVEFORM_SELECTOR")]
        public void SetOnlyPageIsTakenByThePhone(Type type, QMSL_FTM_MODE_ID? mode, string steps, string command)
        {
            string before = Log();
            Run(type, mode, steps, steps.Split('=', ';')[0]);
            string sent = Log().Substring(before.Length);
            Assert.Contains(command, sent);
            Assert.DoesNotContain(" Failed", sent);
        }

        [Fact]
        public void AudioPageSetsTheCodecPathsAndRecordsWithTheParametersAsked()
        {
            string folder = Path.GetFullPath(".");
            Assert.Equal("0|0", Run(typeof(pageAudio), null, "cboIOPathInput=#2;cboIOPathOutput=#4;bnIOPath;txtPCMNumBuffers=2;cboPCMRate=16000;txtPCMNumChans=2;cboPCMWidth=16;"
                + "txtPCMFrameSize=160;txtPCMFilename=pcm_params.wav;txtPCMFilepath=" + folder + ";bnEnablePCMParams", "txtIOPathStatus;txtPCMStatus"));
            Assert.Equal(44 + 2 * 160 * 2 * 2, new FileInfo(Path.Combine(folder, "pcm_params.wav")).Length);
        }

        // The path combo sends its item's code, not its position (the codes jump from 20 to 22); the volume
        // goes as one byte.
        [Theory]
        [InlineData("cboPath=22 = MIC2 to SPKR;bnSetPath", null)]
        [InlineData("cboPath=31 = MIC1 to HPH_R;bnSetPath", null)]
        [InlineData("txtVolume=255;bnSetVolume", null)]
        [InlineData("txtVolume=256;bnSetVolume", "Invalid input")]
        public void AudioFieldsGoToThePhoneAsTheirCodes(string steps, string error)
        {
            string before = Log();
            Run(typeof(pageAudio), null, steps, "txtVolume");
            string sent = Log().Substring(before.Length);
            Assert.DoesNotContain(" Failed.", error == null ? sent : "");
            Assert.Equal(error != null, error != null && sent.Contains(error));
        }

        [Fact]
        public void NfcPageListensForTheBenchReaderAndLogsWhatItFinds()
        {
            Assert.Equal("Type B reader field detected|RF_FIELD_INFO_NTF", Run(typeof(pageNFC), null,
                "bnEnableLogs;bnClearLogs;bnListeningMode;bnListenTypeB;bnDetectField;bnGetLogs", "txtFieldDescription;txtLogDisplay", "QMSL_STANDIN_NFC_READER", "B").TrimEnd('\n', '\r'));
        }

        // The derived boxes show the lower limit as A = LL / 512 - 203, one signed byte.
        [Theory]
        [InlineData("103936", "0", "0x00")]
        [InlineData("38400", "-128", "0x80")]
        [InlineData("168960", "127", "0x7F")]
        public void NfcOscillatorLimitShowsItsByte(string lower, string dec, string hex)
        {
            Assert.Equal(dec + "|" + hex, Run(typeof(pageNFC), null, "txtRFOscLL=" + lower, "txtRFOscAdec;txtRFOscAhex"));
        }

        [Fact]
        public void BluetoothEptmTransmitsBurstsAndContinuously()
        {
            string before = Log();
            Run(typeof(pageBluetoothEPTM), null, "comboBoxSelectBTID=QCA6174/WCN2243/36xx;bnTxOnlyBurst;txtContTransmitCh=39;bnTxContinuous", "txtContTransmitCh");
            string sent = Log().Substring(before.Length);
            Assert.Contains("QLIB_FTM_BT_PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(39,", sent);
            Assert.DoesNotContain(" Failed", sent);
        }

        [Fact]
        public void UnifiedThermAndMediafloIm2ReadTheirValues()
        {
            Assert.Equal("32768", Run(typeof(pageGetUnifiedEnhTherm), null, "cboBoxMode=#1;txtDeviceID=1;buttonGetUnifiedTherm", "textBoxThermValue"));
            Assert.Equal("70|128|128|64", Run(typeof(pageMFGetIM2), null, "bnGetIM2", "txtSuppression;txtIIM2;txtQIM2;txtGMIM2"));
        }
    }
}
