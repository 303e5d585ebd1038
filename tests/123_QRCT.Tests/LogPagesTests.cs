using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using QRCT.GUI.pages.RF.commonPage;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The Tx, Rx, DC loop and sequencer log pages and the sequencer page: the set pages put the phone in
    /// its state, then the log page's Enable Log and timer ticks show the packets the phone sends from it.
    /// </summary>
    public class LogPagesTests
    {
        static LogPagesTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static object Field(object owner, Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        // The page on a form with its FTM mode, its fields set, its buttons pressed: the texts shown.
        private static string Press(Type type, QMSL_FTM_MODE_ID? mode, string fields, string buttons, string shown = "")
        {
            return PageJobsTests.Run(type, mode, fields, buttons, shown);
        }

        // Enable Log on the log page, then the timer's ticks: the grid's rows.
        private static DataTable Log(Type type, int ticks = 1)
        {
            var page = (ftmLogApi)Activator.CreateInstance(type);
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                var enable = Field(page, typeof(genericLogApi), "ControlEnable");
                ((ToolStripItem)Field(enable, enable.GetType(), "Item")).PerformClick();
                for (int k = 0; k < ticks; k++)
                    typeof(ftmLogApi).GetMethod("logTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                var grid = Field(page, typeof(genericLogApi), "logDataGrid");
                return (DataTable)Field(grid, typeof(dataGridHandler), "logDataTable");
            }
        }

        private const string LteChannel = "cboBoxModeRFBand=LTE BC1;txtChannel=18300";

        // Tx on at 10 dBm with a 12-RB PUSCH from RB 6 and network signalling value 3: the LTE Tx AGC
        // logs (and the enhanced one, whose fields start alike) carry them.
        [Theory]
        [InlineData(typeof(logLTETxAGCStatus))]
        [InlineData(typeof(logLTETxAGCEHNStatus))]
        public void LteTxLogShowsTheTransmitterSet(Type type)
        {
            var lte = QMSL_FTM_MODE_ID.LTE;
            Press(typeof(pageLTERFMode), lte, LteChannel, "bnSetChannel");
            Press(typeof(pageSetTxOnOff), lte, "", "bnSetOn");
            Press(typeof(pageSetTxPower), lte, "ckBoxSetTxPowerEnable=true;txtSetTxPowerValue=10", "bnSetTxPower");
            Press(typeof(pageLTETxConfigure), lte, "cboSet_Tx_waveform=LTE PUSCH;txtRBs_for_PUSCH=12;txt_iPUSCHStartRBIndex=6", "bnSetTx_waveform");
            Press(typeof(pageSetNS), lte, "txtSetNSValue=3", "bnSetNS");
            DataRow row = Log(type).Rows[0];
            Assert.Equal(new object[] { "100", "6", "12", "3" }, new[] { row["Tx AGC"], row["Start RB"], row["Num RBs"], row["NS value"] });
        }

        // GSM 900 channel 62, Tx on, slots 0 (30 dBm, MCS4: GMSK) and 1 (27 dBm, MCS5: 8PSK), PCL 5.
        [Fact]
        public void GsmTxLogShowsTheFrameMatrixSet()
        {
            var gsm = QMSL_FTM_MODE_ID.GSM_RF;
            Press(typeof(pageGSMRFMode), gsm, "cboBoxMode=GSM 900;txtChannel=62", "bnSetChannel");
            Press(typeof(pageGSMTxOnOff), gsm, "", "bnSetTxOn");
            Press(typeof(pageGSMTxFrameMatrix), gsm, "cboActiveSlot0=ON;txtPowerSlot0=3000;cboMCSSlot0=MCS4;cboActiveSlot1=ON;txtPowerSlot1=2700;cboMCSSlot1=MCS5", "bnSetFrameMatrix");
            Press(typeof(pageGSMTxPowerLevel), null, "cboSetPCL=5", "");
            DataRow row = Log(typeof(logGSMTxStatus)).Rows[0];
            Assert.Equal(new object[] { "62", "2", "5", "3000", "0", "2700", "1" }, new[] { row["TX Channel"], row["NUMBER OF SLOTS"], row["PCL (Slot 0)"],
                row["Pwr after compensation (Slot 0)"], row["Modulation type (Slot 0)"], row["Pwr after compensation (Slot 1)"], row["Modulation type (Slot 1)"] });
        }

        [Fact]
        public void TdscdmaTxLogShowsThePowerOverride()
        {
            var tds = QMSL_FTM_MODE_ID.TDSCDMA_RF;
            Press(typeof(pageTDSCDMARFMode), tds, "cboBoxMode=B34;txtChannel=10080", "bnSetChannel");
            Press(typeof(pageSetTxOnOff), tds, "", "bnSetOn");
            Press(typeof(pageSetTxPower), tds, "ckBoxSetTxPowerEnable=true;txtSetTxPowerValue=15", "bnSetTxPower");
            DataRow row = Log(typeof(logTDSCDMATxAGCStatus)).Rows[0];
            Assert.Equal(new object[] { "10080", "150", "1" }, new[] { row["Freq"], row["TxOutPwr"], row["txPwrOverrideFlag"] });
        }

        // With the transmitter off the phone sends no Tx log packets.
        [Theory]
        [InlineData(typeof(logLTETxAGCStatus), QMSL_FTM_MODE_ID.LTE)]
        [InlineData(typeof(logGSMTxStatus), QMSL_FTM_MODE_ID.GSM_RF)]
        [InlineData(typeof(logTDSCDMATxAGCStatus), QMSL_FTM_MODE_ID.TDSCDMA_RF)]
        public void TxLogIsEmptyWithTheTransmitterOff(Type type, QMSL_FTM_MODE_ID mode)
        {
            Press(typeof(pageSetTxOnOff), mode, "", "bnSetOff");
            Assert.Equal(0, Log(type).Rows.Count);
        }

        // -65.5 dBm at the receiver, in LTE: both chains measure it.
        [Theory]
        [InlineData(typeof(logLTERxAGCStatus), "Div Rx AGC")]
        [InlineData(typeof(logLTE_CA_RxAGCStatus), "PCell DRx AGC")]
        public void RxLogShowsTheBenchLevel(Type type, string column)
        {
            Press(typeof(pageLTERFMode), QMSL_FTM_MODE_ID.LTE, LteChannel, "bnSetChannel");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-655");
            try
            {
                Assert.Equal("-655", Log(type).Rows[0][column]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }

        // The DC loop logs report the LNA state of the bench level: 0 above -50 dBm, one more each 10 dB
        // below, to 5.
        [Theory]
        [InlineData(typeof(logDCLoopCh0), "-400", "0")]
        [InlineData(typeof(logDCLoopCh1), "-755", "3")]
        [InlineData(typeof(logDCLoopCh0), "-1200", "5")]
        public void DcLoopLogShowsTheLnaStateOfTheLevel(Type type, string level, string state)
        {
            Press(typeof(pageSetTxOnOff), QMSL_FTM_MODE_ID.WCDMA_RF, "", "bnSetOff");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", level);
            try
            {
                Assert.Equal(state, Log(type).Rows[0]["LNA state"]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }

        // A wait of 20 ms, a marker and a wait: executed, the queue empties, the IDs and the clock move on,
        // and the sequencer log shows each item, one row a tick.
        [Fact]
        public void SequencerRunsItsQueueAndLogsEachItem()
        {
            var seq = typeof(pageFTM_Sequencer);
            uint[] before = Press(seq, null, "", "bnSequencerStatus", "textNextID;textTimeRef").Split(',').Select(uint.Parse).ToArray();
            string debug = Path.Combine(Path.GetTempPath(), "qrct_sequence_debug.txt");
            Press(seq, null, "txtWaitTime=20;cboCaptureOnOff=ON", "bnClearQueue;bnAddWaitTime;bnAddTimingMarker;bnAddWaitTime;bnCapture");
            Assert.Equal($"1,0,{before[0] + 3},{before[1] + 40}", Press(seq, null, "", "bnExecuteQueue;bnSequencerStatus", "txtExeuteCompleted;textQueueItemCount;textNextID;textTimeRef"));
            DataTable log = Log(typeof(logFTMSequencer), 3);
            Assert.Equal(new object[] { $"{before[0] + 1}", $"{before[1] + 20}", "0" },
                new[] { log.Rows[1]["ID"], log.Rows[1]["Expected Start Time"], log.Rows[1]["Duration"] });
            Assert.Equal("20", log.Rows[2]["Duration"]);
            Assert.Equal("0", Press(seq, null, "txtDebugInfoIntoFileName=" + debug, "bnStoreDebugInfoIntoFile", "txtDebugIntoFileErrorCode"));
            Assert.Equal($"{before[0] + 2},{before[1] + 20},{before[1] + 20},20", File.ReadAllLines(debug)[2]);
        }

        // A queue stored to a file loads back, a new sequence file loads an empty queue; a file that is not
        // there loads nothing.
        [Fact]
        public void SequencerStoresAndLoadsItsQueue()
        {
            var seq = typeof(pageFTM_Sequencer);
            string file = Path.Combine(Path.GetTempPath(), "qrct_sequence.txt");
            Press(seq, null, "txtWaitTime=5;txtSaveSequeneFileName=" + file, "bnClearQueue;bnAddWaitTime;bnAddTimingMarker;bnSaveSequence;bnClearQueue");
            Assert.Equal("0,2", Press(seq, null, "txtLoadSequeneFromFileName=" + file, "bnLoadSequence;bnSequencerStatus", "txtLoadSeqError;textQueueItemCount"));
            Press(seq, null, "txtCreateSequenceFile=" + file + ".new;txtCreateSequenceFile_Version=1", "bnCreateSequnceFile");
            Assert.Equal("0", Press(seq, null, "txtLoadSequeneFromFileName=" + file + ".new", "bnLoadSequence;bnSequencerStatus", "textQueueItemCount"));
            Assert.Equal(",0", Press(seq, null, "txtLoadSequeneFromFileName=" + file + ".none", "bnLoadSequence;bnSequencerStatus", "txtLoadSeqError;textQueueItemCount"));
        }
    }
}
