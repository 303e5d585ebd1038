/*
 * Describes the properties of a Tx measurement request, one member per property, each tagged with
 * an Order and, for all but SelectCarrier, a PropertyType code. The text members carry values such
 * as subscriber, technology, average count and device. The bool members mark which measurements or
 * reports are requested.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    /// <summary>
    /// This class is modelled to perform the Get operation for DMSS get_tx_light_measurement_properties() api.
    /// </summary>
    partial class TxMeasureProperties
    {
        /// <summary>
        /// SelectCarrier takes Order 0 and has no PropertyType, unlike every other member.
        /// </summary>
        [Order(0)]
        public bool SelectCarrier { get; set; }

        /// <summary>
        /// TxCarrier is held as a combo box view model rather than a plain value.
        /// </summary>
        [PropertyType(0x2)]
        [Order(1)]
        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel TxCarrier { get; set; }

        [PropertyType(0x2B)]
        [Order(2)]
        public string Subscriber { get; set; }

        [PropertyType(0x2A)]
        [Order(3)]
        public string Technology { get; set; }

        [PropertyType(0x1)]
        [Order(4)]
        public string NumberOfAverages { get; set; }

        [PropertyType(0x3)]
        [Order(5)]
        public string TxDevice { get; set; }

        [PropertyType(0x4)]
        [Order(6)]
        public bool ActionMeasurePower { get; set; }

        [PropertyType(0x5)]
        [Order(7)]
        public bool ActionMeasureEVM { get; set; }

        [PropertyType(0x6)]
        [Order(8)]
        public bool ActionMeasureACLR { get; set; }

        [PropertyType(0x7)]
        [Order(9)]
        public bool ActionMeasureVSWR { get; set; }

        [PropertyType(0x8)]
        [Order(10)]
        public bool ActionReportDebugData { get; set; }

        [PropertyType(0xA)]
        [Order(11)]
        public bool ActionMeasureSpectrumFlatness { get; set; }

        [PropertyType(0x22)]
        [Order(12)]
        public bool ActionMeasureTxTotal { get; set; }

        /// <summary>
        /// Order values run from 0 to 19 without gaps, but they do not follow the PropertyType
        /// codes: 0xA and 0x22 sit before 0x9 here, so changing one ordering does not change the
        /// other.
        /// </summary>
        [PropertyType(0x9)]
        [Order(13)]
        public bool ActionMeasurePhaseError { get; set; }

        [PropertyType(0x25)]
        [Order(14)]
        public bool ActionMeasureORFSModulation { get; set; }

        [PropertyType(0x26)]
        [Order(15)]
        public bool ActionMeasureORFSSwitching { get; set; }

        [PropertyType(0x27)]
        [Order(16)]
        public bool ActionMeasurePVT { get; set; }

        [PropertyType(0xB2)]
        [Order(17)]
        public bool ActionMeasureSEM { get; set; }

        [PropertyType(0xB7)]
        [Order(18)]
        public bool ActionMeasureOBW { get; set; }

        [PropertyType(0xBE)]
        [Order(19)]
        public string SubTechnology { get; set; }
    }
}
