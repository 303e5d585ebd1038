/*
 * Sets up a sequencer log view whose eight fields are all DATAGRID_ONLY, so none of them is
 * assigned to any of the four chart axes. The constructor builds the packet and sets
 * TimerInterval. It then passes the packet to the inherited initLogPacket, so both are in place
 * before that call.
 */
using System.ComponentModel;
using System.Drawing;
using QRCT.MyControls;
using QRCT;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace QRCT.GUI
{
    public class logFTMSequencer : ftmLogApi
    {
        private System.ComponentModel.IContainer components = null;

        public logFTMSequencer()
        {
            InitializeComponent();

            ftmLogChartAxis left_yAxis = new ftmLogChartAxis(0, 1023, 100, 40, 100);
            ftmLogChartAxis right_yAxis = new ftmLogChartAxis(0, 1023, 100, 40, 100);
            ftmLogChartAxis opt_left_yAxis = new ftmLogChartAxis(-1200, -100, 1, 0, 100);
            ftmLogChartAxis opt_right_yAxis = new ftmLogChartAxis(-1200, -100, 0, 0, 0);



            // The second argument here is decimal 17, while the DC loop views pass 0x02 and 0x03
            // with the same first value, 0x11BC.
            logPacket = new ftmLogPacket(0x11BC, 17, "Sequencer Log", left_yAxis, right_yAxis, opt_left_yAxis, opt_right_yAxis);

            // Status is a USHORT at 14, so the next field starts two higher, at 16. Each ULONG
            // after it adds four, ending with Resp Size at 40.
            logPacket.addFieldMember(new ftmLogData(14, FTMDATASIZE.FTM_USHORT, "Status", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            logPacket.addFieldMember(new ftmLogData(16, FTMDATASIZE.FTM_ULONG, "Command Status", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            logPacket.addFieldMember(new ftmLogData(20, FTMDATASIZE.FTM_ULONG, "ID", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            logPacket.addFieldMember(new ftmLogData(24, FTMDATASIZE.FTM_ULONG, "Expected Start Time", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            logPacket.addFieldMember(new ftmLogData(28, FTMDATASIZE.FTM_ULONG, "Actual Start Time", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            logPacket.addFieldMember(new ftmLogData(32, FTMDATASIZE.FTM_ULONG, "Time Overrun", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            logPacket.addFieldMember(new ftmLogData(36, FTMDATASIZE.FTM_ULONG, "Duration", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            logPacket.addFieldMember(new ftmLogData(40, FTMDATASIZE.FTM_ULONG, "Resp Size", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));



            // Set before initLogPacket so the value is already in place when the packet is
            // initialised; neither DC loop view sets it.
            TimerInterval = 10;

            initLogPacket(logPacket);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "logLTERxAGCStatus";
            this.Size = new System.Drawing.Size(815, 560);

        }


        #endregion
    }
}
