/*
 * Builds the field layout of an enhanced AGC log packet and registers it with the inherited
 * ftmLogApi machinery. The constructor lays out the form, then builds four chart axes and creates
 * the ftmLogPacket from two numeric identifiers, a title and those axes. Each field is added with
 * its byte offset, data size and chart placement, and the completed packet is passed to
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
	/// Summary description for logWCDMAAGCENHStatus.
	/// </summary>
    public class logWCDMAAGCENHStatus : ftmLogApi
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The order is fixed: designer setup, then axes, then the packet and its fields, with
        /// initLogPacket last after every addFieldMember call.
        /// </summary>
        public logWCDMAAGCENHStatus()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            //Configure the charts
            ftmLogChartAxis left1 = new ftmLogChartAxis( -512.0,  511.0, 150.0, 40, 100);
            // Both standard axes span -512 to 511, the range of a 10-bit signed value, which
            // matches the two 10-bit AGC fields charted on them.
            ftmLogChartAxis right1 = new ftmLogChartAxis( -512.0,  511.0, 150.0, 40, 100);
            // The 0 to 8 axis serves only the LNA and PA state fields, which are the ones
            // registered with OPTIONAL_LEFT_AXIS and a true flag.
            ftmLogChartAxis left2 = new ftmLogChartAxis( 0.0,  8.0, 1.0, 0, 35);
            ftmLogChartAxis right2 = new ftmLogChartAxis( 0.0,  0.0, 0.0, 0, 0);

            //configure the log packet
            logPacket = new ftmLogPacket(4476, 4112, "WCDMA Enhanced AGC Status Log",left1,right1,left2,right2);

            // Fields are registered in an order that differs from their byte order. Each call
            // passes its own offset, so moving a line changes only the registration sequence, not
            // where the value is read.
            logPacket.addFieldMember( new ftmLogData( 14, FTMDATASIZE.FTM_10BITSIGNED, "RxAGC Carrier0 Chain0", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS, false));
            // The second chain's RX AGC is read as a plain signed short from offset 50 and shown
            // in the grid only. The first chain's value is a 10-bit field at 14 drawn on the left
            // axis.
            logPacket.addFieldMember( new ftmLogData( 50, FTMDATASIZE.FTM_SHORT, "RxAGC Carrier0 Chain1", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 16, FTMDATASIZE.FTM_10BITSIGNED, "TX AGC", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 18, FTMDATASIZE.FTM_USHORT, "TX_AGC_ADJ", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 20, FTMDATASIZE.FTM_SHORT, "MPTL", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            // IQ_GAIN is read as a signed short here.
            logPacket.addFieldMember( new ftmLogData( 22, FTMDATASIZE.FTM_SHORT, "IQ_GAIN", FTM_LOG_FIELD_CHART_CHOICE.STANDARD_RIGHT_AXIS, false));
            logPacket.addFieldMember( new ftmLogData( 24, FTMDATASIZE.FTM_UCHAR, "LNA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            logPacket.addFieldMember( new ftmLogData( 25, FTMDATASIZE.FTM_UCHAR, "PA state", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            logPacket.addFieldMember( new ftmLogData( 26, FTMDATASIZE.FTM_USHORT, "HDET_RAW", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 28, FTMDATASIZE.FTM_USHORT, "Therm_RAW", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 30, FTMDATASIZE.FTM_UCHAR, "Scaled Thermistor", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 31, FTMDATASIZE.FTM_UCHAR, "Temp Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 32, FTMDATASIZE.FTM_UCHAR, "Temp Remainder", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 33, FTMDATASIZE.FTM_USHORT, "HDET", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 35, FTMDATASIZE.FTM_USHORT, "SMPS", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            // Sorted by offset, the added fields fill the bytes after SMPS without gaps: ICQ
            // Current 37, ENV Scale Backoff 39, Current XPT Mode 41 (one byte), DPD Index 42, Pin
            // Comp 44, Pout Comp 46, XPT Delay 48, and the chain-1 RX AGC at 50. The layout
            // therefore ends at byte 51.
            logPacket.addFieldMember( new ftmLogData( 41, FTMDATASIZE.FTM_UCHAR, "Current XPT Mode", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 44, FTMDATASIZE.FTM_SHORT, "Pin Comp", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 46, FTMDATASIZE.FTM_SHORT, "Pout Comp", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 39, FTMDATASIZE.FTM_SHORT, "ENV Scale Backoff", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 48, FTMDATASIZE.FTM_SHORT, "XPT Delay", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 42, FTMDATASIZE.FTM_USHORT, "DPD Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));
            logPacket.addFieldMember( new ftmLogData( 37, FTMDATASIZE.FTM_USHORT, "ICQ Current", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, false));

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
            // Base disposal runs in both the disposing and finalizing paths.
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
            // logWCDMAAGCENHStatus
            // 
            this.Name = "logWCDMAAGCENHStatus";
            this.Size = new System.Drawing.Size(815, 560);

        }
        #endregion
    }
}
