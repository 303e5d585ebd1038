using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using QRCT.GUI;
using Xunit;

namespace QRCT.Tests
{
    /// <summary>
    /// A log page from the application's start: Enable Log turns the phone's FTM log on, each
    /// timer tick fetches the packets the phone sends from its state and adds a grid row of the
    /// decoded fields.
    /// </summary>
    public class LogPageTests
    {
        private static readonly frameMain main = Start();

        private static frameMain Start()
        {
            var form = new frameMain();
            form.Show();
            return form;
        }

        private static object Field(Type type, object owner, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        // -100 dBm at the receiver: AGC -1000 + 632 = -368, sent as 10 bits (0x290) and shown signed
        // (the HDR logs 5 and 7: 16 bits in 1/640 dB, 64 times that).
        [Theory]
        [InlineData(typeof(logWCDMAAGCStatus), 0, "RX AGC", "-368")]
        [InlineData(typeof(logWCDMAAGCENHStatus), 0, "RxAGC Carrier0 Chain0", "-368")]
        [InlineData(typeof(logTDSCDMAAGCStatus), 0, "RX AGC", "-368")]
        [InlineData(typeof(logCDMAAGCStatusCh0), 5, "RX AGC(1/640)", "-23552")]
        [InlineData(typeof(logCDMAAGCStatusCh1), 4, "RX AGC", "-368")]
        public void AgcLogShowsTheReceiverAgc(Type type, int code, string column, string value)
        {
            Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", "-1000");
            try
            {
                var page = (ftmLogApi)Activator.CreateInstance(type);
                if (code != 0) type.GetMethod("InitLogPacket").Invoke(page, new object[] { (ushort)code, "" });
                using (var form = new Form())
                {
                    form.Controls.Add(page);
                    form.Show();
                    var enable = Field(typeof(genericLogApi), page, "ControlEnable");
                    ((ToolStripItem)Field(enable.GetType(), enable, "Item")).PerformClick();
                    typeof(ftmLogApi).GetMethod("logTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });

                    var grid = Field(typeof(genericLogApi), page, "logDataGrid");
                    var table = (DataTable)Field(typeof(dataGridHandler), grid, "logDataTable");
                    Assert.Equal(1, table.Rows.Count);
                    Assert.Equal(value, table.Rows[0][column]);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("QMSL_STANDIN_RX_DBM10", null);
            }
        }
    }
}
