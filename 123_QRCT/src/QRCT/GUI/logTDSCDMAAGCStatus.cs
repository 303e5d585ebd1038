/*
 * Builds the layout of one log packet for an ftmLogApi view and hands it to the inherited
 * machinery. The constructor sets up the designer form first. It then builds four chart axes and
 * creates an ftmLogPacket from two numeric identifiers, a title and those axes. It registers each
 * field by byte offset, data size, chart placement and a flag, and passes the finished packet to
 * initLogPacket.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT.qmsl_interface_lib;
namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for logTDSCDMAAGCStatus.
	/// </summary>
    public class logTDSCDMAAGCStatus : ftmLogApi
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent runs before any log setup, so the name and the 815 by 560 size are
        /// set first; initLogPacket runs last, once the field list is complete.
        /// </summary>
        public logTDSCDMAAGCStatus()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            //Configure the charts
            ftmLogChartAxis left1 = new ftmLogChartAxis( -512.0,  511.0, 150.0, 40, 100);
            // Both standard axes span -512 to 511, the full range of a 10-bit signed value (-2^9
            // to 2^9 - 1), which matches the RX AGC and TX AGC fields drawn on them.
            ftmLogChartAxis right1 = new ftmLogChartAxis( -512.0,  511.0, 150.0, 40, 100);
            // The second left axis covers 0 to 8 for the LNA and PA state fields. Those are the
            // only fields sent to OPTIONAL_LEFT_AXIS and the only ones passing true as the last
            // argument.
            ftmLogChartAxis left2 = new ftmLogChartAxis( 0.0,  8.0, 1.0, 0, 35);
            // The second right axis is all zero, and no field here targets an optional right axis.
            ftmLogChartAxis right2 = new ftmLogChartAxis( 0.0,  0.0, 0.0, 0, 0);

            //configure the log packet
            logPacket = new ftmLogPacket(4476, 4384, "TD-SCDMA AGC Status Log",left1,right1,left2,right2);

            // Offsets start at 14 and each field begins where the previous one ends. The 10-bit
            // values at 14 and 16 are each given a two-byte slot, followed by two-byte fields at
            // 18, 20 and 22.
            logPacket.addFieldMember( new ftmLogData( 14, FTMDATASIZE.FTM_10BITSIGNED, "RX AGC", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 16, FTMDATASIZE.FTM_10BITSIGNED, "TX AGC", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 18, FTMDATASIZE.FTM_USHORT, "TX_AGC_ADJ", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 20, FTMDATASIZE.FTM_SHORT, "MPTL", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 22, FTMDATASIZE.FTM_USHORT, "IQ_GAIN", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 24, FTMDATASIZE.FTM_UCHAR, "LNA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            logPacket.addFieldMember( new ftmLogData( 25, FTMDATASIZE.FTM_UCHAR, "PA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            logPacket.addFieldMember( new ftmLogData( 26, FTMDATASIZE.FTM_USHORT, "HDET_RAW", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 28, FTMDATASIZE.FTM_USHORT, "Therm_RAW", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 30, FTMDATASIZE.FTM_UCHAR, "Scaled Thermistor", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 31, FTMDATASIZE.FTM_UCHAR, "Temp Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 32, FTMDATASIZE.FTM_UCHAR, "Temp Remainder", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            // HDET at 33 follows three one-byte fields at 30 to 32, so two-byte values sit at odd
            // offsets with no padding; SMPS at 35 ends the layout at byte 36.
            logPacket.addFieldMember( new ftmLogData( 33, FTMDATASIZE.FTM_USHORT, "HDET", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 35, FTMDATASIZE.FTM_USHORT, "SMPS", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));

            //finalize the creation of the new log packet
            initLogPacket(logPacket);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            // The base class is disposed whether or not disposing is true.
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // logTDSCDMAAGCStatus
            // 
            this.Name = "logTDSCDMAAGCStatus";
            this.Size = new System.Drawing.Size(815, 560);

        }
        #endregion
    }
}
