/*
 * Describes a plain transmit status packet with code 0x1111. The constructor builds four axes,
 * creates the packet, registers 23 fields covering positions 14 to 54 without gaps, and calls
 * initLogPacket. These fields match the first 23 of logLTETxAGCEHNStatus in name, type, position,
 * chart choice and fifth argument. Only Tx AGC, Freq Comp, Temp Comp, MTPL and PDET dBm use
 * OPTIONAL_LEFT_AXIS; the rest use DATAGRID_ONLY.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// GUI class for the LTE TX AGC Status log packet
    /// </summary>
    public class logLTETxAGCStatus : ftmLogApi
    {
        /// <summary>
        /// Never assigned in this class, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public logLTETxAGCStatus()
        {
            // Sets the name and the 815 by 560 size before the packet is built.
            InitializeComponent();

            // The axis arguments match logGSMTxStatus: the left and right axes are identical, the
            // aux axis uses (0, 8, 1, 0, 35) and the file axis is all zero.
            ftmLogChartAxis leftAxis = new ftmLogChartAxis(-512, 511, 150, 40, 100);
            ftmLogChartAxis rightAxis = new ftmLogChartAxis(-512, 511, 150, 40, 100);
            ftmLogChartAxis auxAxis = new ftmLogChartAxis(0, 8, 1, 0, 35);
            ftmLogChartAxis fileAxis = new ftmLogChartAxis(0, 0, 0, 0, 0);

            this.logPacket = new ftmLogPacket(0x117C, 0x1111, "LTE Tx AGC Status Log", leftAxis, rightAxis,
                                                auxAxis, fileAxis);
            // The first six fields each take one position, at 14 through 19.
            this.logPacket.addFieldMember(new ftmLogData(14, FTMDATASIZE.FTM_UCHAR, "Num Tx Paths", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(15, FTMDATASIZE.FTM_UCHAR, "Version", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(16, FTMDATASIZE.FTM_UCHAR, "Tx Chain", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(17, FTMDATASIZE.FTM_UCHAR, "Start RB", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(18, FTMDATASIZE.FTM_UCHAR, "Num RBs", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(19, FTMDATASIZE.FTM_UCHAR, "PA Range", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            // A fifth argument of true marks seven fields here, the same seven as in the enhanced
            // view.
            this.logPacket.addFieldMember(new ftmLogData(20, FTMDATASIZE.FTM_USHORT, "Tx Gain Ind", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, true));
            // Tx AGC, Freq Comp, Temp Comp and MTPL are consecutive FTM_INT fields at 22, 26, 30
            // and 34, four positions apart.
            this.logPacket.addFieldMember(new ftmLogData(22, FTMDATASIZE.FTM_INT, "Tx AGC", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            this.logPacket.addFieldMember(new ftmLogData(26, FTMDATASIZE.FTM_INT, "Freq Comp", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(30, FTMDATASIZE.FTM_INT, "Temp Comp", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(34, FTMDATASIZE.FTM_INT, "MTPL", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            this.logPacket.addFieldMember(new ftmLogData(38, FTMDATASIZE.FTM_USHORT, "IQ Gain", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, true));
            this.logPacket.addFieldMember(new ftmLogData(40, FTMDATASIZE.FTM_UCHAR, "MPR", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, true));
            this.logPacket.addFieldMember(new ftmLogData(41, FTMDATASIZE.FTM_UCHAR, "AMPR", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, true));
            this.logPacket.addFieldMember(new ftmLogData(42, FTMDATASIZE.FTM_UCHAR, "NS value", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            // SAR MTPL is an FTM_USHORT at the odd position 43, after three one-position fields at
            // 40 to 42.
            this.logPacket.addFieldMember(new ftmLogData(43, FTMDATASIZE.FTM_USHORT, "SAR MTPL", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(45, FTMDATASIZE.FTM_UCHAR, "PDET Mode", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(46, FTMDATASIZE.FTM_USHORT, "PDET ADC", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(48, FTMDATASIZE.FTM_SHORT, "PDET dBm", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            this.logPacket.addFieldMember(new ftmLogData(50, FTMDATASIZE.FTM_USHORT, "Therm Raw", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(52, FTMDATASIZE.FTM_UCHAR, "Scaled Thermistor", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(53, FTMDATASIZE.FTM_UCHAR, "Temp Comp Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            // Temp Comp Remainder, at 54, is the last field, so the layout ends at 55.
            this.logPacket.addFieldMember(new ftmLogData(54, FTMDATASIZE.FTM_UCHAR, "Temp Comp Remainder", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
 
            // Called after all 23 fields are added.
            initLogPacket(logPacket);
        }

        protected override void Dispose(bool disposing)
        {
            // Since components stays null, this branch is skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true.
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // logLTETxAGCStatus
            // 
            this.Name = "logLTETxAGCStatus";
            this.Size = new System.Drawing.Size(815, 560);
        }

        #endregion

    }
}
