/*
 * Sets up the log view for chain 0 of the DC loop. The constructor lays out the form and builds
 * one packet description with two identifying numbers, a title, four chart axes and seven fields.
 * Only then does it hand the packet to the inherited initLogPacket. Each field carries a width
 * type and a chart choice that puts it on the standard left, standard right or optional left axis.
 */
using System.ComponentModel;
using System.Drawing;
using QRCT.MyControls;
using QRCT;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace QRCT.GUI
{
    public class logDCLoopCh0 : ftmLogApi
    {
        private System.ComponentModel.IContainer components = null;

        public logDCLoopCh0()
        {
            InitializeComponent();

            // The left range, -512 to 511, is exactly the span of a 10-bit signed value, which is
            // the type of both fields plotted on this axis.
            ftmLogChartAxis left_yAxis = new ftmLogChartAxis(-512, 511, 150, 40, 100);
            ftmLogChartAxis right_yAxis = new ftmLogChartAxis(-1024, 1023, 300, 40, 100);
            ftmLogChartAxis opt_left_yAxis = new ftmLogChartAxis(0, 8, 1, 0, 35);
            ftmLogChartAxis opt_right_yAxis = new ftmLogChartAxis(0, 0, 0, 0, 0);

            logPacket = new ftmLogPacket(0x11BC, 0x02, "DC Loop (Chain 0)", left_yAxis, right_yAxis, opt_left_yAxis, opt_right_yAxis);

            // The first arguments run 14, 15, 17, 19, 23, 27, 31. They go up by one after the
            // UCHAR, by two after each 10-bit field and by four after each LONG, so an inserted
            // field must keep that spacing.
            logPacket.addFieldMember(new ftmLogData(14, FTMDATASIZE.FTM_UCHAR, "LNA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            logPacket.addFieldMember(new ftmLogData(15, FTMDATASIZE.FTM_10BITSIGNED, "DACC_Iaccum", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            logPacket.addFieldMember(new ftmLogData(17, FTMDATASIZE.FTM_10BITSIGNED, "DACC_Qaccum", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            logPacket.addFieldMember(new ftmLogData(19, FTMDATASIZE.FTM_LONG, "DACC_Est_Ioff", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS));
            logPacket.addFieldMember(new ftmLogData(23, FTMDATASIZE.FTM_LONG, "DACC_Est_Qoff", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS));
            logPacket.addFieldMember(new ftmLogData(27, FTMDATASIZE.FTM_LONG, "FQ_Ioffset", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS));
            logPacket.addFieldMember(new ftmLogData(31, FTMDATASIZE.FTM_LONG, "FQ_Qoffset", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS));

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
            this.Name = "logDCLoopCh0";
            this.Size = new System.Drawing.Size(815, 560);

        }


        #endregion
    }
}
