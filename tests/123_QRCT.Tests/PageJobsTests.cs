using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The pages that share one path: the page is given its FTM mode, its fields are filled ("field=value",
    /// a combo by its item's text), its buttons pressed in turn, and the box the phone's answer goes to read.
    /// </summary>
    public class PageJobsTests
    {
        static PageJobsTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        internal static string Run(Type type, QMSL_FTM_MODE_ID? mode, string fields, string buttons, string shown)
        {
            var page = (Control)Activator.CreateInstance(type);
            if (mode != null)
                type.GetMethod("AddActions", new[] { typeof(QMSL_FTM_MODE_ID), typeof(string) }).Invoke(page, new object[] { mode.Value, "" });
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                foreach (string field in fields.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = field.Split('=');
                    var control = Field<Control>(page, pair[0]);
                    if (control is ComboBox combo) combo.SelectedIndex = combo.FindStringExact(pair[1]);
                    else if (control is CheckBox check) check.Checked = bool.Parse(pair[1]);
                    else control.Text = pair[1];
                }
                foreach (string button in buttons.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    if (Field<Control>(page, button) is TextBox box) // Enter in the box
                        typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') });
                    else
                        Field<Button>(page, button).PerformClick();
                return string.Join(",", shown.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(box => Field<Control>(page, box).Text));
            }
        }

        // Band and channel set, the page shows the channel's downlink (Rx) or uplink (Tx) frequency, and the
        // synthesizer is locked.
        [Theory]
        [InlineData(typeof(pageCDMARFMode), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "cboBoxMode=CDMA BC1;txtChannel=600", "txtRxUHF", "1960", typeof(pageCDMARFFreq))]
        [InlineData(typeof(pageCDMAScndRFMode), QMSL_FTM_MODE_ID.CDMA_C2, "cboBoxMode=CDMA BC0;txtChannel=300", "txtRxUHF", "879", null)]
        [InlineData(typeof(pageGSMRFMode), QMSL_FTM_MODE_ID.GSM_RF, "cboBoxMode=GSM 900;txtChannel=62", "txtTxUHF", "902.4", null)]
        [InlineData(typeof(pageTDSCDMARFMode), QMSL_FTM_MODE_ID.TDSCDMA_RF, "cboBoxMode=B34;txtChannel=10080", "txtRxUHF", "2016", typeof(pageTDSCDMARFFreq))]
        [InlineData(typeof(pageLTERFMode), QMSL_FTM_MODE_ID.LTE, "cboBoxModeRFBand=LTE BC1;txtChannel=18300", "txtRxUHF", "2140", null)]
        public void RfModePageShowsTheFrequencyOfTheChannelSet(Type type, QMSL_FTM_MODE_ID mode, string fields, string shown, string expected, Type synthPage)
        {
            Assert.Equal(expected, Run(type, mode, fields, "bnSetChannel", shown));
            if (synthPage != null)
                Assert.Equal("1", Run(synthPage, mode, "", "bnGetSynth", "txtSyncState"));
        }

        // Set at an index (LNA) or for the path (DVGA), the offset read back is the one set while the receiver
        // measures the level the AGC field expects.
        [Theory]
        [InlineData(typeof(pageCDMARxLNAOffset), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "txtSetIndex=2;txtSetOffset=150;txtGetIndex=2", "bnSetLNAOffset;bnGetLNAOffset")]
        [InlineData(typeof(pageWCDMARxLNAOffset), QMSL_FTM_MODE_ID.WCDMA_RF, "txtSetIndex=3;txtSetOffset=150;txtGetIndex=3", "bnSetLNAOffset;bnGetLNAOffset")]
        [InlineData(typeof(pageCDMARxDVGAOffset), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "txtSetOffset=150", "bnSetDVGAOffset;bnGetDVGAOffset")]
        [InlineData(typeof(pageWCDMARxDVGAOffset), QMSL_FTM_MODE_ID.WCDMA_RF, "txtSetOffset=150", "bnSetDVGAOffset;bnGetDVGAOffset")]
        [InlineData(typeof(pageDCWCDMARxDVGAOffset), QMSL_FTM_MODE_ID.WCDMA_RF, "txtSetOffset=150", "bnSetDVGAOffset;bnGetDVGAOffset")]
        public void OffsetPageReadsBackTheOffsetSet(Type type, QMSL_FTM_MODE_ID mode, string fields, string buttons)
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-600");
            string offset = Run(type, mode, fields + ";txtAGCValue=-60", "bnConvert;" + buttons, "txtGetOffset");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            Assert.Equal("150", offset);
        }

        // Measurements of the bench signal (-100 dBm), the helpers' conversions, and what the phone keeps.
        [Theory]
        [InlineData(typeof(pageGetRxAGC), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "", "bnGetRxAGC", "txtRXAGC", "-368")]
        [InlineData(typeof(pageDCGetRxAGC), QMSL_FTM_MODE_ID.WCDMA_RF, "", "bnGetRxAGC", "txtRXAGC", "-368")]
        [InlineData(typeof(pageGetRxCtoN), QMSL_FTM_MODE_ID.CDMA_PRIMARY, "", "bnGetCtoN", "txtRXCtoN", "10")]
        [InlineData(typeof(pageGSMGetRxdBm), QMSL_FTM_MODE_ID.GSM_RF, "txtExpDLdBm16=-1600;txtNumRxBurst=1", "bnConfigureLNAState;bnGetRSSI", "textBoxDLPwrdB16", "-1600")]
        [InlineData(typeof(pageMFGetRSSI), null, "", "bnGetRxRSSI", "txtRxRSSI", "-100")]
        [InlineData(typeof(pageMFGetAGCState), null, "", "bnGetAGCState", "txtGainState", "3")]
        [InlineData(typeof(pageSendSync), null, "txtReqPkt=4B 0B 00 00", "bnSendSync", "txtRespPkt", "4B 0B 00 00")]
        [InlineData(typeof(pageBandHelper), null, "txtChannel=9612", "txtChannel", "txtRxUHF", "2112.4")]
        [InlineData(typeof(pageAGCHelper), null, "cboModeAGC=CDMA;txtAGCIn=-368", "txtAGCIn", "txtPowerOut", "-100")]
        [InlineData(typeof(pageFFBM), null, "cboNextBootMode=FFBM(1);cboNextBootSubMode=modem", "bnSetMode;bnGetMode", "txtGetNextBootMode", "1")]
        [InlineData(typeof(pageQEPROM), null, "textWriteRowID=1A;textWriteLSB=F0;textWriteMSB=1;textReadRowID=1A", "bnQEPROMWrite;bnQEPROMRead", "textReadCorrectedLSB", "F0")]
        [InlineData(typeof(pageCGPS_Embedded_CToN), null, "", "bnSnrPerformCapt", "txtSnrMeasured", "72")]
        [InlineData(typeof(pageGpsOneGen8_Mobile_CToN), null, "", "bnGetMobileCNo", "txtMobileCNo", "72")]
        [InlineData(typeof(pageANTTestMode), null, "txtTxNoOfPackets=100", "bnANTTxTest;btnTxTestStatus", "txtPacketsTransmitted", "100")]
        [InlineData(typeof(pageANTTestMode), null, "txtRxNoOfPackets=50", "bnANTRxTest;btnRxTestStatus", "txtPacketsReceived", "50")]
        [InlineData(typeof(pageMediafloNSGetInfo), null, "", "bnGetRssi", "txtGetRssi", "-10000")]
        [InlineData(typeof(pageMediafloNSGetInfoUBM2), null, "", "bnGetRssi", "txtGetRssi", "-10000")]
        public void PageShowsThePhonesReading(Type type, QMSL_FTM_MODE_ID? mode, string fields, string buttons, string shown, string expected)
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-1000");
            try
            {
                Assert.Equal(expected, Run(type, mode, fields, buttons, shown));
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }

        [Fact]
        public void MediafloRfFrequencyPageTunesThePllAndTheSyncStatePageShowsItLocked()
        {
            Assert.Equal("527", Run(typeof(pageMFRFFreq), null, "txtAISChannel=23", "bnTunePLL", "txtRxFreq"));
            Assert.Equal("1", Run(typeof(pageMFGetSyncState), null, "", "bnGetSyncState", "txtSyncState"));
        }

        // Each APT table becomes 100 records of 13 bytes (mode, device, channel, PA state, power x 10,
        // bias); a power repeating the one before is left out, and the table filled up with blank records.
        [Fact]
        public void AptPageConvertsTheTablesToBinaryRecords()
        {
            string xml = Path.GetFullPath("apt.xml"), bin = Path.GetFullPath("apt.bin");
            File.WriteAllText(xml, "<APT><APTTable rf_mode=\"9\" device=\"0\" channel=\"9612\" pa_state=\"1\">" +
                "<e pwr=\"3.1\" bias=\"700\"/><e pwr=\"3.1\" bias=\"710\"/><e pwr=\"5\" bias=\"800\"/></APTTable></APT>");
            Run(typeof(pageAPTtoBinary), null, "txt_bx_apt_file=" + xml + ";txt_bx_binary_file=" + bin, "btn_convert_2_apt", "txt_bx_binary_file");

            byte[] records = File.ReadAllBytes(bin);
            Assert.Equal(100 * 13, records.Length);
            Assert.Equal(new[] { 50, 800, 32767 }, new[] { BitConverter.ToInt16(records, 13 + 7), BitConverter.ToInt32(records, 13 + 9), BitConverter.ToInt16(records, 26 + 7) });
        }
    }
}
