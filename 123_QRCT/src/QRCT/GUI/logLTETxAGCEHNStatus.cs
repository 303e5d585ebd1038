/*
 * Describes an enhanced transmit status packet with code 0x1114. The constructor builds the same
 * four axes as the plain LTE Tx view, creates the packet, registers 33 fields and hands the packet
 * to initLogPacket. The first 23 fields, at positions 14 to 54, match logLTETxAGCStatus field for
 * field. This view then adds SMPS PDM at 55 and nine more fields at 183 and beyond. Fields use
 * either OPTIONAL_LEFT_AXIS or DATAGRID_ONLY.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// GUI class for the LTE TX AGC Enhanced Status log packet
    /// </summary>
    public class logLTETxAGCEHNStatus : ftmLogApi
    {
        /// <summary>
        /// Never assigned in this class, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public logLTETxAGCEHNStatus()
        {
            InitializeComponent();

            // The axis arguments are identical to those in logLTETxAGCStatus and logGSMTxStatus.
            ftmLogChartAxis leftAxis = new ftmLogChartAxis(-512, 511, 150, 40, 100);
            ftmLogChartAxis rightAxis = new ftmLogChartAxis(-512, 511, 150, 40, 100);
            ftmLogChartAxis auxAxis = new ftmLogChartAxis(0, 8, 1, 0, 35);
            ftmLogChartAxis fileAxis = new ftmLogChartAxis(0, 0, 0, 0, 0);

            // Uses the same first code as the other views; the second code, 0x1114, separates this
            // packet from the plain Tx packet, 0x1111.
            this.logPacket = new ftmLogPacket(0x117C, 0x1114, "LTE Tx AGC Enhanced Status Log", leftAxis, rightAxis,
                                                auxAxis, fileAxis);
            // From 14 to 56 the fields are packed back to back, each starting where the previous
            // type ends.
            this.logPacket.addFieldMember(new ftmLogData(14, FTMDATASIZE.FTM_UCHAR, "Num Tx Paths", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(15, FTMDATASIZE.FTM_UCHAR, "Version", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(16, FTMDATASIZE.FTM_UCHAR, "Tx Chain", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(17, FTMDATASIZE.FTM_UCHAR, "Start RB", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(18, FTMDATASIZE.FTM_UCHAR, "Num RBs", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(19, FTMDATASIZE.FTM_UCHAR, "PA Range", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            // A fifth argument of true is passed only for Tx Gain Ind, Tx AGC, MTPL, IQ Gain, MPR,
            // AMPR and PDET dBm; the other fields use the four-argument form. The same seven
            // fields are marked in logLTETxAGCStatus.
            this.logPacket.addFieldMember(new ftmLogData(20, FTMDATASIZE.FTM_USHORT, "Tx Gain Ind", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, true));
            // Tx AGC is FTM_INT at 22 to 25, so Freq Comp, the next FTM_INT, starts at 26.
            this.logPacket.addFieldMember(new ftmLogData(22, FTMDATASIZE.FTM_INT, "Tx AGC", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            this.logPacket.addFieldMember(new ftmLogData(26, FTMDATASIZE.FTM_INT, "Freq Comp", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(30, FTMDATASIZE.FTM_INT, "Temp Comp", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(34, FTMDATASIZE.FTM_INT, "MTPL", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            this.logPacket.addFieldMember(new ftmLogData(38, FTMDATASIZE.FTM_USHORT, "IQ Gain", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, true));
            this.logPacket.addFieldMember(new ftmLogData(40, FTMDATASIZE.FTM_UCHAR, "MPR", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, true));
            this.logPacket.addFieldMember(new ftmLogData(41, FTMDATASIZE.FTM_UCHAR, "AMPR", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY, true));
            this.logPacket.addFieldMember(new ftmLogData(42, FTMDATASIZE.FTM_UCHAR, "NS value", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(43, FTMDATASIZE.FTM_USHORT, "SAR MTPL", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(45, FTMDATASIZE.FTM_UCHAR, "PDET Mode", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(46, FTMDATASIZE.FTM_USHORT, "PDET ADC", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(48, FTMDATASIZE.FTM_SHORT, "PDET dBm", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS, true));
            this.logPacket.addFieldMember(new ftmLogData(50, FTMDATASIZE.FTM_USHORT, "Therm Raw", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(52, FTMDATASIZE.FTM_UCHAR, "Scaled Thermistor", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(53, FTMDATASIZE.FTM_UCHAR, "Temp Comp Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(54, FTMDATASIZE.FTM_UCHAR, "Temp Comp Remainder", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            // SMPS PDM, at 55 to 56, ends the packed block and is the only field here below 183
            // that logLTETxAGCStatus lacks.
            this.logPacket.addFieldMember(new ftmLogData(55, FTMDATASIZE.FTM_USHORT, "SMPS PDM", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            // No field is registered for positions 57 to 182, so the next field, Current XPT Mode,
            // is a single FTM_UCHAR at 183.
            this.logPacket.addFieldMember(new ftmLogData(183, FTMDATASIZE.FTM_UCHAR, "Current XPT Mode", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            // Positions 184 to 203 are likewise not registered; from here on every field is four
            // positions wide except PA ICQ.
            this.logPacket.addFieldMember(new ftmLogData(204, FTMDATASIZE.FTM_INT, "POUT comp", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(208, FTMDATASIZE.FTM_INT, "PIN comp", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            // Positions 212 to 215, between PIN comp and Selected RGI with PIN, are also not
            // registered.
            this.logPacket.addFieldMember(new ftmLogData(216, FTMDATASIZE.FTM_UINT, "Selected RGI with PIN", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(220, FTMDATASIZE.FTM_UINT, "ENV Scale Backoff", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(224, FTMDATASIZE.FTM_UINT, "IQ Gain Backoff", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(228, FTMDATASIZE.FTM_INT, "Delay", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(232, FTMDATASIZE.FTM_UINT, "DPD Index", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            // PA ICQ, a single FTM_UCHAR at 236, is the last registered field.
            this.logPacket.addFieldMember(new ftmLogData(236, FTMDATASIZE.FTM_UCHAR, "PA ICQ", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));


            // Receives the packet after all 33 fields are added.
            initLogPacket(logPacket);
        }

        protected override void Dispose(bool disposing)
        {
            // Skipped here, because components stays null.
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
            // 
            // logLTETxAGCStatus
            // 
            this.Name = "logLTETxAGCStatus";
            this.Size = new System.Drawing.Size(815, 560);
        }

        #endregion


    }
}
