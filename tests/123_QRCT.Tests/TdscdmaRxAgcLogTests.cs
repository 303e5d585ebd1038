using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// The TD-SCDMA Rx AGC frame's log page (log id 0x1120 in the newer firmware's layout) from Enable Log,
    /// on a phone of that firmware (QMSL_STANDIN_TDSCDMA_RX_AGC_LOG=2) in TD-SCDMA mode.
    /// </summary>
    public class TdscdmaRxAgcLogTests
    {
        static TdscdmaRxAgcLogTests()
        {
            Assert.True(frameMain.ConnectPhone());
        }

        private static object Field(object owner, Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        // -75.5 dBm at the receiver on channel 10080: both chains show the level and its LNA state (3).
        [Fact]
        public void RxAgcFrameShowsTheBenchLevelAndLnaState()
        {
            PageJobsTests.Run(typeof(pageTDSCDMARFMode), QMSL_FTM_MODE_ID.TDSCDMA_RF, "cboBoxMode=B34;txtChannel=10080", "bnSetChannel", "");
            string generation = Environment.GetEnvironmentVariable("QMSL_STANDIN_TDSCDMA_RX_AGC_LOG");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_TDSCDMA_RX_AGC_LOG", "2");
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-755");
            try
            {
                var frame = new frameLogTDSCDMARxAGC();
                using (var form = new Form())
                {
                    form.Controls.Add(frame);
                    form.Show();
                    var page = (ftmLogApi)((ArrayList)Field(frame, typeof(genericPage), "leftCtls"))[0];
                    var enable = Field(page, typeof(genericLogApi), "ControlEnable");
                    ((ToolStripItem)Field(enable, enable.GetType(), "Item")).PerformClick();
                    typeof(ftmLogApi).GetMethod("logTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                    var grid = Field(page, typeof(genericLogApi), "logDataGrid");
                    DataRow row = ((DataTable)Field(grid, typeof(dataGridHandler), "logDataTable")).Rows[0];
                    Assert.Equal(new object[] { "10080", "-755", "3", "-755", "3" }, new[] { row["OptFreq"], row["RxPwr_dbmx10_C0"], row["LNA_State_C0"], row["RxPwr_dbmx10_C1"], row["LNA_State_C1"] });
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_TDSCDMA_RX_AGC_LOG", generation);
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }
    }
}
