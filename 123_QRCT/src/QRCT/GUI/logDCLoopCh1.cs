/*
 * Sets up the DC loop log view for chain 1 with the same axes and field layout as the chain 0
 * view. Only the second packet number (0x03 instead of 0x02) and the title differ. The two views
 * are separate code, so a layout change made in one is not carried over to the other.
 */
using System.ComponentModel;
using System.Drawing;
using QRCT.MyControls;
using QRCT;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace QRCT.GUI
{
    public class logDCLoopCh1 : ftmLogApi
    {
        private System.ComponentModel.IContainer components = null;

        public logDCLoopCh1()
        {
            InitializeComponent();

            ftmLogChartAxis left_yAxis = new ftmLogChartAxis(-512, 511, 150, 40, 100);
            ftmLogChartAxis right_yAxis = new ftmLogChartAxis(-1024, 1023, 300, 40, 100);
            // Only the LNA state field is placed on this optional left axis. No field chooses the
            // optional right axis, whose settings are all zero.
            ftmLogChartAxis opt_left_yAxis = new ftmLogChartAxis(0, 8, 1, 0, 35);
            ftmLogChartAxis opt_right_yAxis = new ftmLogChartAxis(0, 0, 0, 0, 0);
            logPacket = new ftmLogPacket(0x11BC, 0x03, "DC Loop (Chain 1)", left_yAxis, right_yAxis, opt_left_yAxis, opt_right_yAxis);
            logPacket.addFieldMember(new ftmLogData(14, FTMDATASIZE.FTM_UCHAR, "LNA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            logPacket.addFieldMember(new ftmLogData(15, FTMDATASIZE.FTM_10BITSIGNED, "DACC_Iaccum", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            logPacket.addFieldMember(new ftmLogData(17, FTMDATASIZE.FTM_10BITSIGNED, "DACC_Qaccum", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            logPacket.addFieldMember(new ftmLogData(19, FTMDATASIZE.FTM_LONG, "DACC_Est_Ioff", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS));
            logPacket.addFieldMember(new ftmLogData(23, FTMDATASIZE.FTM_LONG, "DACC_Est_Qoff", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS));
            logPacket.addFieldMember(new ftmLogData(27, FTMDATASIZE.FTM_LONG, "FQ_Ioffset", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS));
            logPacket.addFieldMember(new ftmLogData(31, FTMDATASIZE.FTM_LONG, "FQ_Qoffset", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS));

            // Called last, once all seven fields are added, so the packet it receives is complete.
            initLogPacket(logPacket);
        }

        /// <summary>
        /// Frees the designer container only when disposing explicitly and one exists; base.Dispose
        /// runs in every case.
        /// </summary>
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
            this.ClientSize = new System.Drawing.Size(832, 560);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "logDCLoopCh1";
        }

        #endregion
    }
}
