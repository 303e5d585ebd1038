/*
 * Describes the layout of a receive log packet. The constructor builds four axes, creates the
 * packet with code 0x1112, registers nine fields and passes the packet to initLogPacket. After a
 * one-position path count, the fields form two groups of the same shape, main and then Div. Each
 * group holds a version, a chain, an LNA state and a signed AGC value. Only the two AGC values use
 * OPTIONAL_LEFT_AXIS; all the other fields use DATAGRID_ONLY.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// GUI class for the LTE RX AGC Status log packet
    /// </summary>
    public class logLTERxAGCStatus : ftmLogApi
    {
        /// <summary>
        /// Never assigned in this class, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public logLTERxAGCStatus()
        {
            InitializeComponent();

            // The left and right axes share arguments that differ from those of the Tx views, and
            // the aux and file axes share -1200 and -100 as their first two arguments.
            ftmLogChartAxis leftAxis = new ftmLogChartAxis(0, 1023, 100, 40, 100);
            ftmLogChartAxis rightAxis = new ftmLogChartAxis(0, 1023, 100, 40, 100);
            ftmLogChartAxis auxAxis = new ftmLogChartAxis(-1200, -100, 1, 0, 100);
            ftmLogChartAxis fileAxis = new ftmLogChartAxis(-1200, -100, 0, 0, 0);

            this.logPacket = new ftmLogPacket(0x117C, 0x1112, "LTE Rx AGC Status Log", leftAxis, rightAxis,
                                                auxAxis, fileAxis);
            // Positions advance by type width, as in the other views: the main group covers 15 to
            // 19, and the Div group repeats it at 20 to 24.
            this.logPacket.addFieldMember(new ftmLogData(14, FTMDATASIZE.FTM_UCHAR, "Num Rx Paths", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(15, FTMDATASIZE.FTM_UCHAR, "Version", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(16, FTMDATASIZE.FTM_UCHAR, "Rx Chain", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(17, FTMDATASIZE.FTM_UCHAR, "LNA State", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            // FTM_SHORT makes Rx AGC a signed two-position value, and it is one of the two fields
            // offered for charting.
            this.logPacket.addFieldMember(new ftmLogData(18, FTMDATASIZE.FTM_SHORT, "Rx AGC", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));           
            this.logPacket.addFieldMember(new ftmLogData(20, FTMDATASIZE.FTM_UCHAR, "Div Version", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(21, FTMDATASIZE.FTM_UCHAR, "Div Rx Chain", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(22, FTMDATASIZE.FTM_UCHAR, "Div LNA State", FTM_LOG_FIELD_CHART_CHOICE.DATAGRID_ONLY));
            this.logPacket.addFieldMember(new ftmLogData(23, FTMDATASIZE.FTM_SHORT, "Div Rx AGC", FTM_LOG_FIELD_CHART_CHOICE.OPTIONAL_LEFT_AXIS));
 

            // Called after all nine fields are added.
            initLogPacket(logPacket);
        }

        protected override void Dispose(bool disposing)
        {
            // Since components stays null, only base.Dispose does any work here.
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
            // logLTERxAGCStatus
            // 
            this.Name = "logLTERxAGCStatus";
            this.Size = new System.Drawing.Size(815, 560);
        }

        #endregion
    }
}
