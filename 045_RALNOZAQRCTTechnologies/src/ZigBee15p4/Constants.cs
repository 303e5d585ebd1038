/*
 * Holds the ZigBee 15.4 name strings and the enums that fill the mode, payload and flag combo
 * boxes.
 */
namespace RALNOZA.QRCT.Technologies.ZigBee15p4
{
    using System.ComponentModel;

    class Constants
    {
        public const string CATEGORY_NAME = "ZigBee15p4";
        public const string TECHNOLOGY_ZigBee15p4 = "ZigBee15p4";

        /// <summary>
        /// Members take default numbering, so each _N name has underlying value N, and the
        /// Description holds the label text; for example, FlagOptions._3 is 3 and reads CRC_NO_PHR.
        /// </summary>
        public enum FlagOptions
        {
                [Description("PHR_NO_CRC")]
            _0,

                [Description("NO_PHR_NO_CRC")]
            _1,
                [Description("PHR_CRC")]
            _2,

                [Description("CRC_NO_PHR")]
            _3

        }

        public enum ModeOptions
        {
            [Description("CONT_CARRIER_ONLY")]
            _0,

            [Description("CONT_MOD_DATA")]
            _1,
            [Description("BURST_MOD_DATA")]
            _2
        }

        public enum PayloadOptions
        {
            [Description("PRBS9")]
            _0,

            [Description("PRBS16")]
            _1,
            [Description("ALL_1")]
            _2,

            [Description("ALL_0")]
            _3,

            [Description("ALT_0101")]
            _4,

            [Description("ALL_1010")]
            _5

        }
    }
}
