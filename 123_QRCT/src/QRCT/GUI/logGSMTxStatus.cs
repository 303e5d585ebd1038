/*
 * Describes the layout of one log packet for a charting view. The constructor builds four chart
 * axes, creates an ftmLogPacket with them, registers the packet's fields in order and then hands
 * the packet to the inherited initLogPacket. The field list is a fixed header of twelve values
 * followed by five groups of the same nine values, numbered Slot 0 to Slot 4. Every field uses
 * STANDARD_LEFT_AXIS. The class has no state of its own besides the component container; the
 * packet is kept in the inherited logPacket member.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QRCT.GUI
{
    /// <summary>
    /// GUI class for the GSM Tx Status log packet.
    /// </summary>
    public class logGSMTxStatus : ftmLogApi
    {
        /// <summary>
        /// Container for designer-created components; nothing in this class assigns it, so it stays
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The setup runs once per instance, top to bottom: designer setup, axes, packet, fields,
        /// then initLogPacket.
        /// </summary>
        public logGSMTxStatus()
        {
            // Sets the control's designer name and its 815 by 560 size before any packet setup.
            InitializeComponent();

            // The left and right axes receive identical arguments but are separate objects, so
            // changing one later does not change the other.
            ftmLogChartAxis leftAxis = new ftmLogChartAxis(-512, 511, 150, 40, 100);
            ftmLogChartAxis rightAxis = new ftmLogChartAxis(-512, 511, 150, 40, 100);
            // The aux axis has its own argument set (0, 8, 1, 0, 35), the same one used by the two
            // LTE Tx views.
            ftmLogChartAxis auxAxis = new ftmLogChartAxis(0, 8, 1, 0, 35);
            // The file axis is built with every argument zero.
            ftmLogChartAxis fileAxis = new ftmLogChartAxis(0, 0, 0, 0, 0);

            // The first code, 0x117C, is the same in every log view here, while the second,
            // 0x1124, is specific to this packet; the title and the four axes follow in the
            // constructor's order.
            this.logPacket = new ftmLogPacket(0x117C, 0x1124, "GSM Tx Status Log", leftAxis, rightAxis, auxAxis, fileAxis);
            // Fields are added in ascending order of their first argument, which advances by the
            // width of the previous type: 1 after FTM_UCHAR, 2 after FTM_USHORT or FTM_SHORT, and
            // 4 after FTM_INT or FTM_UINT. For example, Frame Number at 14 is FTM_UINT, so TX Band
            // follows at 18; TX Band is FTM_UCHAR, so TX Channel is at 19.
            this.logPacket.addFieldMember(new ftmLogData(14,  FTMDATASIZE.FTM_UINT   , "Frame Number"                        , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(18,  FTMDATASIZE.FTM_UCHAR  , "TX Band"                              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(19,  FTMDATASIZE.FTM_USHORT , "TX Channel"                           , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(21,  FTMDATASIZE.FTM_UCHAR  , "LOG FLAG"                              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(22,  FTMDATASIZE.FTM_SHORT  , "Delay Value"                           , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            // FREQUENCY ERROR is FTM_INT and covers positions 24 to 27, so NUMBER OF SLOTS starts
            // at 28.
            this.logPacket.addFieldMember(new ftmLogData(24,  FTMDATASIZE.FTM_INT    , "FREQUENCY ERROR"                       , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(28,  FTMDATASIZE.FTM_UCHAR  , "NUMBER OF SLOTS"                       , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            // SAR State is an FTM_INT that starts at 29, an odd position, so the layout adds no
            // padding to align fields to their type.
            this.logPacket.addFieldMember(new ftmLogData(29,  FTMDATASIZE.FTM_INT    , "SAR State"                             , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(33,  FTMDATASIZE.FTM_USHORT , "VBATT MV"                              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(35,  FTMDATASIZE.FTM_USHORT , "Therm Read"                            , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(37,  FTMDATASIZE.FTM_UCHAR  , "Temp Comp Index"                       , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            // The header ends with Temp comp backoff at 38 to 41, so the first slot group begins
            // at 42.
            this.logPacket.addFieldMember(new ftmLogData(38,  FTMDATASIZE.FTM_INT    , "Temp comp backoff"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            // Each slot group has nine fields spanning 19 positions (2+4+4+1+2+2+1+2+1), so the
            // groups start at 42, 61, 80, 99 and 118. The nine names repeat, with only the slot
            // number changed.
            this.logPacket.addFieldMember(new ftmLogData(42,  FTMDATASIZE.FTM_USHORT , "PCL (Slot 0)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(44,  FTMDATASIZE.FTM_INT    , "Pwr after compensation (Slot 0)"       , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(48,  FTMDATASIZE.FTM_INT    , "TX power offset (Slot 0)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(52,  FTMDATASIZE.FTM_UCHAR  , "Pre distortion flag (Slot 0)"          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(53,  FTMDATASIZE.FTM_USHORT , "PA scale (Slot 0)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(55,  FTMDATASIZE.FTM_USHORT , "ENV gain (Slot 0)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(57,  FTMDATASIZE.FTM_UCHAR  , "PA range (Slot 0)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(58,  FTMDATASIZE.FTM_USHORT , "RGI (Slot 0)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(60,  FTMDATASIZE.FTM_UCHAR  , "Modulation type (Slot 0)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            // Slot 1 starts at 42 + 19 = 61 and uses the same type sequence as Slot 0.
            this.logPacket.addFieldMember(new ftmLogData(61,  FTMDATASIZE.FTM_USHORT , "PCL (Slot 1)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(63,  FTMDATASIZE.FTM_INT    , "Pwr after compensation (Slot 1)"       , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(67,  FTMDATASIZE.FTM_INT    , "TX power offset (Slot 1)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(71,  FTMDATASIZE.FTM_UCHAR  , "Pre distortion flag (Slot 1)"          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(72,  FTMDATASIZE.FTM_USHORT , "PA scale (Slot 1)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(74,  FTMDATASIZE.FTM_USHORT , "ENV gain (Slot 1)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(76,  FTMDATASIZE.FTM_UCHAR  , "PA range (Slot 1)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(77,  FTMDATASIZE.FTM_USHORT , "RGI (Slot 1)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(79,  FTMDATASIZE.FTM_UCHAR  , "Modulation type (Slot 1)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            // Slot 2 starts at 61 + 19 = 80.
            this.logPacket.addFieldMember(new ftmLogData(80,  FTMDATASIZE.FTM_USHORT , "PCL (Slot 2)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(82,  FTMDATASIZE.FTM_INT    , "Pwr after compensation (Slot 2)"       , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(86,  FTMDATASIZE.FTM_INT    , "TX power offset (Slot 2)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(90,  FTMDATASIZE.FTM_UCHAR  , "Pre distortion flag (Slot 2)"          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(91,  FTMDATASIZE.FTM_USHORT , "PA scale (Slot 2)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(93,  FTMDATASIZE.FTM_USHORT , "ENV gain (Slot 2)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(95,  FTMDATASIZE.FTM_UCHAR  , "PA range (Slot 2)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(96,  FTMDATASIZE.FTM_USHORT , "RGI (Slot 2)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(98,  FTMDATASIZE.FTM_UCHAR  , "Modulation type (Slot 2)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            // Slot 3 starts at 80 + 19 = 99; from here the first arguments reach three digits, and
            // the type pattern is unchanged.
            this.logPacket.addFieldMember(new ftmLogData(99,  FTMDATASIZE.FTM_USHORT , "PCL (Slot 3)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(101,  FTMDATASIZE.FTM_INT    , "Pwr after compensation (Slot 3)"       , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(105,  FTMDATASIZE.FTM_INT    , "TX power offset (Slot 3)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(109,  FTMDATASIZE.FTM_UCHAR  , "Pre distortion flag (Slot 3)"          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(110, FTMDATASIZE.FTM_USHORT , "PA scale (Slot 3)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(112, FTMDATASIZE.FTM_USHORT , "ENV gain (Slot 3)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(114, FTMDATASIZE.FTM_UCHAR  , "PA range (Slot 3)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(115, FTMDATASIZE.FTM_USHORT , "RGI (Slot 3)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(117, FTMDATASIZE.FTM_UCHAR  , "Modulation type (Slot 3)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            // Slot 4 starts at 99 + 19 = 118 and is the last group; its Modulation type at 136 is
            // the final field, so the layout ends at 137.
            this.logPacket.addFieldMember(new ftmLogData(118, FTMDATASIZE.FTM_USHORT , "PCL (Slot 4)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(120, FTMDATASIZE.FTM_INT    , "Pwr after compensation (Slot 4)"       , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(124, FTMDATASIZE.FTM_INT    , "TX power offset (Slot 4)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(128, FTMDATASIZE.FTM_UCHAR  , "Pre distortion flag (Slot 4)"          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(129, FTMDATASIZE.FTM_USHORT , "PA scale (Slot 4)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(131, FTMDATASIZE.FTM_USHORT , "ENV gain (Slot 4)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(133, FTMDATASIZE.FTM_UCHAR  , "PA range (Slot 4)"                     , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(134, FTMDATASIZE.FTM_USHORT , "RGI (Slot 4)"                          , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));
            this.logPacket.addFieldMember(new ftmLogData(136, FTMDATASIZE.FTM_UCHAR  , "Modulation type (Slot 4)"              , FTM_LOG_FIELD_CHART_CHOICE.STANDARD_LEFT_AXIS));

            // Called only after all 57 fields are added, so it receives the packet with its
            // complete field list.
            initLogPacket(logPacket);
        }


        /// <summary>
        /// Follows the standard dispose pattern: disposing is true when called through Dispose()
        /// and false from a finalizer, and owned components are released only in the first case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Because components is never assigned in this class, this test is false and the
            // branch is skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in both cases, so the inherited control still releases its own
            // resources.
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
            // logWCDMAAGCStatus
            // 
            this.Name = "logWCDMAAGCStatus";
            this.Size = new System.Drawing.Size(815, 560);

        }
        #endregion 
    }
}
