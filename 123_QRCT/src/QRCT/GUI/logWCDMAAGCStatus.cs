/*
 * Builds a compact AGC status log layout of ten fields and registers it with the inherited
 * ftmLogApi machinery. The constructor runs the designer setup, builds four chart axes and creates
 * the ftmLogPacket with two numeric identifiers and a title. It then adds each field by offset,
 * size and chart placement, and finishes with initLogPacket once the list is complete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT.qmsl_interface_lib;
namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for logWCDMAAGCStatus.
	/// </summary>
    public class logWCDMAAGCStatus : ftmLogApi
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer setup runs first, and initLogPacket must stay after the last addFieldMember
        /// call.
        /// </summary>
        public logWCDMAAGCStatus()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            //Configure the charts
            ftmLogChartAxis left1 = new ftmLogChartAxis( -512.0,  511.0, 150.0, 40, 100);
            ftmLogChartAxis right1 = new ftmLogChartAxis( -512.0,  511.0, 150.0, 40, 100);
            ftmLogChartAxis left2 = new ftmLogChartAxis( 0.0,  8.0, 1.0, 0, 35);
            // The second right axis is all zero, and no field is placed on an optional right axis.
            ftmLogChartAxis right2 = new ftmLogChartAxis( 0.0,  0.0, 0.0, 0, 0);

            //configure the log packet
            logPacket = new ftmLogPacket(4476, 4100, "WCDMA AGC Status Log",left1,right1,left2,right2);

            // The two 10-bit AGC values at 14 and 16 each take two bytes and share the -512 to 511
            // range of the standard axes.
            logPacket.addFieldMember( new ftmLogData( 14, FTMDATASIZE.FTM_10BITSIGNED, "RX AGC", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 16, FTMDATASIZE.FTM_10BITSIGNED, "TX AGC", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 18, FTMDATASIZE.FTM_USHORT, "TX_AGC_ADJ", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            // The LNA and PA states are single bytes at 20 and 21. They are the only fields sent
            // to the 0 to 8 axis with a true flag.
            logPacket.addFieldMember( new ftmLogData( 20, FTMDATASIZE.FTM_UCHAR, "LNA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            logPacket.addFieldMember( new ftmLogData( 21, FTMDATASIZE.FTM_UCHAR, "PA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            // HDET is a single byte at 22, so Thermistor, a two-byte value, starts at odd offset
            // 23 with no padding. The three one-byte fields at 25, 26 and 27 end the layout at
            // byte 27.
            logPacket.addFieldMember( new ftmLogData( 22, FTMDATASIZE.FTM_UCHAR, "HDET", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 23, FTMDATASIZE.FTM_USHORT, "Thermistor", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 25, FTMDATASIZE.FTM_UCHAR, "Scaled Thermistor", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 26, FTMDATASIZE.FTM_UCHAR, "Temp Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 27, FTMDATASIZE.FTM_UCHAR, "Temp Remainder", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));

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
            // logWCDMAAGCStatus
            // 
            this.Name = "logWCDMAAGCStatus";
            this.Size = new System.Drawing.Size(815, 560);

        }
        #endregion
    }
}
