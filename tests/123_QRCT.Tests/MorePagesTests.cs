using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// More QRCT pages from the application's start (the main form connects to the phone stand-in):
    /// the DVT script page, the QMSL text log page, the GSM and MediaFLO polling pages, the camera
    /// tabs.
    /// </summary>
    public class MorePagesTests
    {
        private static readonly frameMain main = Start();

        private static frameMain Start()
        {
            var form = new frameMain();
            form.Show();
            return form;
        }

        private static T Field<T>(Type type, object owner, string name)
        {
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static T Field<T>(object owner, string name)
        {
            return Field<T>(owner.GetType(), owner, name);
        }

        private static DataTable Table(dataGridHandler grid)
        {
            return Field<DataTable>(grid, "logDataTable");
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

        private static string Log()
        {
            return Field<RichTextBox>(frameMain.ftmDebugMsg, "rtxtBoxLog").Text;
        }

        private static int Count(string text, string part)
        {
            return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
        }

        // The PUSCH must fit the 100 resource blocks of 20 MHz from its start block.
        [Theory]
        [InlineData("20", "80", false)]
        [InlineData("20", "81", true)]
        public void LteTxPageSetsThePuschWaveformTheAllocationAllows(string blocks, string start, bool refused)
        {
            var page = new pageLTETxConfigure();
            page.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            Shown(page, () =>
            {
                Field<ComboBox>(page, "cboSet_Tx_waveform").SelectedIndex = 1;
                Field<TextBox>(page, "txtRBs_for_PUSCH").Text = blocks;
                Field<TextBox>(page, "txt_iPUSCHStartRBIndex").Text = start;
                int before = Count(Log(), "QLIB_FTM_LTE_SET_TX_WAVEFORM Failed");
                Field<Button>(page, "bnSetTx_waveform").PerformClick();
                Assert.Equal(refused, Count(Log(), "QLIB_FTM_LTE_SET_TX_WAVEFORM Failed") > before);
            });
        }

        [Fact]
        public void MediafloPagesSetTheDemodulatorAndShowTheJammerDetectorInTheModeSet()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-200");
            try
            {
                var demod = new pageMFUBMDemodConfig();
                var ns = new pageMediafloNSConfigUBM2();
                Shown(demod, () =>
                {
                    foreach (string box in new[] { "cboFFTSize", "cboCPLength", "cboPPC", "cboPilotPattern", "cboAdaptThresh", "cboICMode", "cboDMTTMode" })
                        Field<ComboBox>(demod, box).SelectedIndex = 2;
                    Field<Button>(demod, "bnDemodConfig").PerformClick();
                    Assert.DoesNotContain("QLIB_FTM_UBM_MF_SET_DEMOD_CONFIG Failed", Log());
                });
                Shown(ns, () =>
                {
                    Field<ComboBox>(ns, "cboJDMode").SelectedIndex = 2;
                    Field<Button>(ns, "bnJDMode").PerformClick();
                    Field<Button>(ns, "bnJDState").PerformClick();
                    Assert.Equal("2", Field<TextBox>(ns, "txtJDMode").Text);
                    Assert.Equal("1", Field<TextBox>(ns, "txtJDState").Text);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }

        [Fact]
        public void BluetoothListModePageShowsTheRxCountsOfTheRotationsSent()
        {
            var page = new pageBluetoothListMode();
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtNumOfRotation").Text = "40";
                Field<Button>(page, "bnListModeRx").PerformClick();
                Field<Button>(page, "bnRxStat").PerformClick();
                Assert.Equal("40", Field<Label>(page, "lblDH5TotalPacketsReceivedValue").Text);
                Assert.Equal(0.0.ToString("P4"), Field<Label>(page, "lblDH1BERPercentValue").Text);
            });
        }

        [Fact]
        public void GsmRssiPageSetsTheModeAndShowsTheRawRssi()
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-855");
            try
            {
                var page = new pageGSMGetRSSI();
                page.AddActions(QMSL_FTM_MODE_ID.GSM_RF, "");
                Shown(page, () =>
                {
                    Field<Button>(page, "bnGetRSSI").PerformClick();
                    Assert.Equal("745", Field<TextBox>(page, "txtBoxRSSI").Text);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }

        // The phone writes the kilo-samples asked for into the IQ file named, two bytes a sample.
        [Theory]
        [InlineData(typeof(pageGpsOneGen8IqCaptWB), "txtSamples", "txtIQFile", "bnStartCapture")]
        [InlineData(typeof(pageCGPSIqCaptureNB), "txtKiloSamples", "txtIQ_File", "bnPerformIQ_Capt")]
        [InlineData(typeof(pageCGPSIqCaptureWB), "txtKiloSamples", "txtIQ_File", "bnPerformIQ_Capt")]
        public void GpsIqCapturePageHasThePhoneWriteTheSamplesAsked(Type type, string samples, string iqFile, string start)
        {
            string file = Path.GetFullPath(type.Name + ".bin");
            File.Delete(file);
            var page = (Control)Activator.CreateInstance(type);
            Shown(page, () =>
            {
                Field<TextBox>(page, samples).Text = "2";
                Field<TextBox>(page, iqFile).Text = file;
                Field<Button>(page, start).PerformClick();
            });
            Assert.Equal(2 * 1024 * 2, new FileInfo(file).Length);
        }

        // The Gen8A GLO BP3 mode (code 15) takes at most 512 kilo-samples.
        [Fact]
        public void Gen8IqCapturePageLimitsTheSamplesOfTheGloBp3Mode()
        {
            var page = new pageGpsOneGen8IqCaptWB();
            Shown(page, () =>
            {
                var mode = Field<ComboBox>(page, "cboCollectMode");
                mode.SelectedIndex = mode.FindStringExact("GLO BP3 FBIQ for Gen8A");
                var samples = Field<TextBox>(page, "txtSamples");
                samples.Text = "1000";
                typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(samples, new object[] { EventArgs.Empty });
                Assert.Equal("512", samples.Text);
            });
        }

        [Fact]
        public void TxSweepPageShowsTheHdetOfTheStepAsked()
        {
            var page = new pageTxSweep();
            page.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtPdmStepSize").Text = "16";
                Field<Button>(page, "bnSetPdmStepSize").PerformClick();
                Field<Button>(page, "bnSetSweepOn").PerformClick();
                Field<TextBox>(page, "txtBStep").Text = "2";
                Field<Button>(page, "bnGetHDET").PerformClick();
                // PDM 511 - 2 x 16 = 479 on a square-law detector: 479 x 479 / 64
                Assert.Equal("3585", Field<TextBox>(page, "txtBoxValue").Text);
            });
        }

        // The AGPS capture of the bench tone at -110 dBm: amplitude 20, a standard deviation of 20 / sqrt(2).
        [Theory]
        [InlineData(typeof(pageIqCapture_External))]
        [InlineData(typeof(pageIqCapture))]
        public void IqCapturePageCapturesAgpsIqAndShowsTheTimeDomainStatistics(Type type)
        {
            var page = (Control)Activator.CreateInstance(type);
            Shown(page, () =>
            {
                if (page is pageIqCapture)
                {
                    Field<ComboBox>(page, "cboTechnology").SelectedIndex = (int)IQ_CAPTURE_TECHNOLOGY.AGPS;
                    Field<Button>(page, "bnConfigIq").PerformClick();
                }
                Field<CheckBox>(page, "chkAutoCtrFreq").Checked = true;
                Field<TextBox>(page, "txtStartDelay").Text = "0";
                Field<Button>(page, "bnCaptureIq").PerformClick();
                Field<ComboBox>(page, "cboGraphType").SelectedIndex = (int)IQ_CAPTURE_GRAPH_TYPE.T_DOMAIN;
                int before = Count(Log(), "Q sdev: 14.14");
                Field<Button>(page, "bnGraphIq").PerformClick();
                Assert.Equal(before + 1, Count(Log(), "Q sdev: 14.14"));
            });
        }

        [Fact]
        public void UserDefinedTransportPageSavesTheTransportForTheSessionAndTheNextStart()
        {
            var page = new pageUserDefinedTransport();
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtResourceID").Text = "COM7";
                Field<TextBox>(page, "txtUserDefinedTranportDLL").Text = "QMSL_BT_Transport.dll";
                Field<Button>(page, "bnSave").PerformClick();
            });
            var again = new pageUserDefinedTransport();
            Shown(again, () => Assert.Equal("COM7", Field<TextBox>(again, "txtResourceID").Text));
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Talvavan\QRCT\UserDefinedTransport"))
                Assert.Equal("QMSL_BT_Transport.dll", key.GetValue("UserDefinedTransport"));
        }

        [Fact]
        public void FmPageTunesTheReceiverAndShowsTheStationParameters()
        {
            var page = new pageFM();
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtSetStationRx").Text = "101100";
                Field<Button>(page, "bnSetStationRx").PerformClick();
                Field<Button>(page, "bnGetStationParameters").PerformClick();
                Assert.Equal("101100", Field<TextBox>(page, "txtStationFreq").Text);
                Assert.Equal("1", Field<TextBox>(page, "txtServiceAvaialbe").Text);
            });
        }

        [Fact]
        public void CgpsPageEntersAndLeavesTheStandaloneRfVerificationMode()
        {
            var page = new pageCGPS();
            Shown(page, () =>
            {
                Field<Button>(page, "bnEnterMode").PerformClick();
                Assert.Equal("SA RF VERIF", Field<TextBox>(page, "txtModeStatus").Text);
                Field<Button>(page, "bnExitMode").PerformClick();
                Assert.Equal("NORMAL", Field<TextBox>(page, "txtModeStatus").Text);
            });
        }

        // A GPS dwell searches one of the 32 GPS satellites.
        [Theory]
        [InlineData("5", false)]
        [InlineData("40", true)]
        public void Gen8DwellPageSendsTheDwellForTheSatelliteChosen(string sv, bool refused)
        {
            var page = new pageGpsOneGen8Dwell();
            Shown(page, () =>
            {
                Field<CheckBox>(page, "chkDwell_CommandGps").Checked = true;
                Field<TextBox>(page, "txtDwell_GpsSvid").Text = sv;
                int before = Count(Log(), "QLIB_DIAG_GPS_GEN8_PRESCRIBED_DWELL_WithWait Failed");
                Field<Button>(page, "bnPerformDwell").PerformClick();
                Assert.Equal(refused, Count(Log(), "QLIB_DIAG_GPS_GEN8_PRESCRIBED_DWELL_WithWait Failed") > before);
            });
        }

        [Fact]
        public void Gen8MainPageShowsTheWidebandCapturePageInItsFirstTab()
        {
            var page = new pageGpsOneGen8Main();
            Shown(page, () =>
            {
                var tabs = Field<AxXtremeSuiteControls.AxTabControl>(page, "gpsTabControl");
                Assert.Equal(5, tabs.ItemCount);
                Assert.IsType<pageGpsOneGen8IqCaptWB>(tabs[0].Page);
                Assert.True(tabs[0].Page.Visible);
            });
        }

        [Fact]
        public void MediafloBandHelperShowsTheCentreOfTheChannel()
        {
            var page = new pageMFBandHelper();
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtAISChannel").Text = "55";
                Field<ComboBox>(page, "cboBand").SelectedIndex = 1;
                Field<ComboBox>(page, "cboBand").SelectedIndex = 2;
                Assert.Equal("719", Field<TextBox>(page, "txtRxFreq").Text);
            });
        }

        [Fact]
        public void NvToolsPageShowsItsThreeToolsAsTabs()
        {
            // The QCN diff keeps its settings under the install folder (C:\Talvavan\ELBERIA\QRCT).
            Directory.CreateDirectory("C:/Talvavan/ELBERIA/QRCT");
            var page = new pageNvTools2();
            Shown(page, () =>
            {
                var tabs = Field<AxXtremeSuiteControls.AxTabControl>(page, "tabControl");
                Assert.Equal(3, tabs.ItemCount);
                Assert.IsType<pageNvToolAction>(tabs[0].Page);
                Assert.IsType<pageDiffQcnsV2>(tabs[2].Page);
                tabs[2].Selected = true;
                Assert.True(tabs[2].Page.Visible);
            });
        }

        [Fact]
        public void FtmApPageWritesASequenceToThePhoneAndSelectsItsTests()
        {
            string local = Path.GetFullPath("mmi_sequence.txt");
            File.WriteAllText(local, "CAMERA\nSPEAKER\n\nVIBRATOR\n");
            var page = new pageFTM_AP();
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtWriteFileRemoteName").Text = "/ftm_ap/seq1.txt";
                Field<TextBox>(page, "txtWriteFileLocalName").Text = local;
                Field<Button>(page, "bnWriteFile").PerformClick();
                Field<TextBox>(page, "txtFTMAPSelectSequenceFile").Text = "/ftm_ap/seq1.txt";
                Field<Button>(page, "bnFTMAPSelectSequence").PerformClick();
                Assert.Equal("0", Field<TextBox>(page, "txtFTMAPSelectSequenceFileErrorCode").Text);
                Assert.Equal("3", Field<TextBox>(page, "txtFTMAPSelectSequenceNumTest").Text);
            });
        }

        [Fact]
        public void FtmApPageConvertsAResultFileToSuiteXml()
        {
            // The page writes in its temp folder (c:\Talvavan\ELBERIA\QRCT\, in the current folder
            // here) under the remote file's name: a folder of the test's own there. Mono maps c:\ to
            // a "c:" or a "C:" folder, whichever it finds first (other pages write to C:\): the folder
            // stands under both.
            string name = "123_" + Guid.NewGuid().ToString("N");
            string[] folders = new[] { "c:", "C:" }.Select(drive => Path.GetFullPath(Path.Combine(drive, "Talvavan", "ELBERIA", "QRCT", name))).ToArray();
            string local = Path.Combine(folders[0], "local.res");
            foreach (string each in folders)
            {
                Directory.CreateDirectory(each);
                File.WriteAllText(Path.Combine(each, "local.res"), "[Camera]\nTEST_NAME=camera\nResult=Failed\nFocus = 12\n");
            }
            var page = new pageFTM_AP();
            var dismiss = new Timer { Interval = 100 };   // the stylesheet the HTML needs is in no part: its message
            dismiss.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                    if (open.GetType().Name.Contains("MessageBox")) { open.Close(); break; }
            };
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtReadFileLocal").Text = local;
                Field<TextBox>(page, "txtReadFileRemote").Text = name + "\\seq1.res";
                dismiss.Start();
                Field<Button>(page, "button1").PerformClick();
                dismiss.Stop();
            });
            string xml = File.ReadAllText(folders.Select(each => Path.Combine(each, "seq1.res.xml")).First(File.Exists));
            foreach (string each in folders)
                Directory.Delete(each, true);
            Assert.Contains("<NodeName>CAMERA</NodeName>", xml);
            Assert.Contains("<N>Focus</N>", xml);
        }

        [Fact]
        public void DvtScriptPageSendsTheCommandAndLogsWhatThePhoneRan()
        {
            var page = new pageDVTScript();
            Shown(page, () =>
            {
                Field<ComboBox>(page, "cmbDVTCommand").Text = " CAMERA_SELF_TEST 2 ";
                Field<Button>(page, "btnRunCommand").PerformClick();
                var table = Table(Field<dataGridHandler>(page, "dataGrid"));
                Assert.Equal("CAMERA_SELF_TEST 2", table.Rows[table.Rows.Count - 1][1]);
                Assert.Equal("CAMERA_SELF_TEST 2", Field<ComboBox>(page, "cmbDVTCommand").Items[0]);
            });
        }

        // The GSM page reads the RSSI (tenths of dB above -160 dBm); the MediaFLO page its RSSI
        // (dBm), gain state and synthesizer lock.
        [Theory]
        [InlineData(typeof(pageGSMPolling), "RSSI", "600")]
        [InlineData(typeof(pageMFPolling), "RSSI", "-100")]
        [InlineData(typeof(pageMFPolling), "GainState", "3")]
        public void PollingPageAddsARowOfThePhonesReadings(Type type, string column, string value)
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-1000");
            try
            {
                var page = (statusLogApi)Activator.CreateInstance(type);
                Shown(page, () =>
                {
                    typeof(statusLogApi).GetMethod("logTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                    var table = Table(Field<dataGridHandler>(typeof(genericLogApi), page, "logDataGrid"));
                    Assert.Equal(1, table.Rows.Count);
                    Assert.Equal(value, table.Rows[0][column]);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }

        [Fact]
        public void TextLogPageTurnsThePhonesTextLogOnIntoTheFileNamed()
        {
            string file = Path.GetFullPath("qrct_text_log.txt");
            File.Delete(file);
            var page = new pageQMSLTextLogging();
            Shown(page, () =>
            {
                Field<TextBox>(page, "txtLogFileName").Text = file;
                var enable = Field<Button>(page, "bnEnableLog");
                enable.PerformClick();
                Assert.Equal("Disable Log", enable.Text);
                new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter().APICall("QLIB_IsPhoneConnected");
                enable.PerformClick();
                Assert.Equal("Enable Log", enable.Text);
            });
            Assert.Contains("QLIB_IsPhoneConnected returned 1", File.ReadAllText(file));
        }

        [Fact]
        public void CameraPageShowsTheManualPageInItsFirstTab()
        {
            var page = new pageCamera();
            Shown(page, () =>
            {
                var tabs = Field<AxXtremeSuiteControls.AxTabControl>(page, "cameraTabControl");
                Assert.Equal(2, tabs.ItemCount);
                Assert.IsType<PageCameraManual>(tabs[0].Page);
                Assert.True(tabs[0].Page.Visible);
            });
        }
    }
}
