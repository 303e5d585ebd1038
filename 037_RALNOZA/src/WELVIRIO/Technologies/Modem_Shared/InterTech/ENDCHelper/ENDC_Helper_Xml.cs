/*
 * Defines the data shapes and row layouts behind a band-configuration view. BandInfoIn and
 * BandInfoOut carry a band and subcarrier spacing in and a valid-bandwidth string out, each field
 * numbered by an Order attribute. BandInfoProperties bundles one carrier's combo box view models.
 * The nested grid classes hold only row-index enums, and the other enums give the codes and
 * display text for technology, antenna count, bandwidth class and aggregation type.
 */
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.ENDCHelper
{
    internal class BandInfoIn
    {
        [Order(1)]
        public short Band { get; set; }

        [Order(2)]
        public short SCS { get; set; }
    }

    internal class BandInfoOut
    {
        [Order(1)]
        public string ValidBandWidth { get; set; }
    }

    internal class BandInfoProperties
    {
        /// <summary>
        /// Tech is a free string rather than the Technology enum, so nothing here ties its values
        /// to those codes.
        /// </summary>
        public string Tech { get; set; }
        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel Band { get; set; }
        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel BandWidth { get; set; }
        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel SubCarrierSpacing { get; set; }
        public bool IsSet { get; set; }
    }

    public class ENDCHelper
    {
        public ENDCHelper()
        {
        }

        public class BandGroupGrid
        {
            public BandGroupGrid()
            {
            }
            // Values correspond to grid row 
            public enum XamlCmdRow
            {
                /// <summary>
                /// ROW_COUNT is one past the last row index (rows 0 to 4, so 5), and it must be
                /// raised when a row is added.
                /// </summary>
                IN_TECH = 0,
                IN_BAND = 1,
                IN_DL_BW = 2,
                IN_UL_BW = 3,
                IN_DL_ANT = 4,
                ROW_COUNT = 5,
            };
        }

        public class BandInfoGrid
        {
            public BandInfoGrid()
            {
            }
            // Values correspond to grid row 
            public enum XamlCmdRow
            {
                LBL_CARRIER = 0,
                IN_BAND = 1,
                IN_SCS = 2,
                IN_BW = 3,
                ROW_COUNT = 4,
            }
        }

        public class SCCAComboGrid
        {
            public SCCAComboGrid()
            {
            }
            // Values correspond to grid row 
            public enum XamlCmdRow
            {
                /// <summary>
                /// Compared with CAComboGrid, a channel-source row sits before each channel, so the
                /// shared rows shift: RX_CHAIN_COUNT is row 4 here but row 2 there, and ROW_COUNT
                /// is 8 rather than 6.
                /// </summary>
                RX_CHANNEL_SOURCE = 0,
                RX_CHANNEL = 1,
                TX_CHANNEL_SOURCE = 2,
                TX_CHANNEL = 3,
                RX_CHAIN_COUNT = 4,
                TX_CHAIN_COUNT = 5,
                RX_OFFSET_PRB = 6,
                TX_OFFSET_PRB = 7,
                ROW_COUNT = 8,
            };
        }

        public class CAComboGrid
        {
            public CAComboGrid()
            {
            }
            // Values correspond to grid row 
            public enum XamlCmdRow
            {
                RX_CHANNEL = 0,
                TX_CHANNEL = 1,
                RX_CHAIN_COUNT = 2,
                TX_CHAIN_COUNT = 3,
                RX_OFFSET_PRB = 4,
                TX_OFFSET_PRB = 5,
                ROW_COUNT = 6,
            };
        }

        public enum Technology
        {
            /// <summary>
            /// Each description repeats its numeric value in brackets, so a changed value must also
            /// be changed in its description.
            /// </summary>
            [System.ComponentModel.Description("LTE (3)")]
            LTE = 3,

            [System.ComponentModel.Description("MMW (6)")]
            MMW = 6,

            [System.ComponentModel.Description("SUB6 (7)")]
            SUB6 = 7
        }

        public enum AntennaEnum
        {
            /// <summary>
            /// The value equals the antenna count, and the description is that count as text.
            /// </summary>
            [System.ComponentModel.Description("2")]
            TWO_ANTS = 2,

            [System.ComponentModel.Description("4")]
            FOUR_ANTS = 4
        }

        public enum BandwidthClass
        {
            /// <summary>
            /// BC_NONE displays as a single space, and the later members take implicit values 1
            /// through 7 in order (BC_A is 1, BC_I is 7), so inserting a member renumbers every
            /// member after it.
            /// </summary>
            [System.ComponentModel.Description(" ")]
            BC_NONE = 0,
            [System.ComponentModel.Description("A")]
            BC_A,
            [System.ComponentModel.Description("B")]
            BC_B,
            [System.ComponentModel.Description("C")]
            BC_C,
            [System.ComponentModel.Description("D")]
            BC_D,
            [System.ComponentModel.Description("E")]
            BC_E,
            [System.ComponentModel.Description("F")]
            BC_F,
            [System.ComponentModel.Description("I")]
            BC_I,
        }

        public enum ContiguousType
        {
            /// <summary>
            /// All six values are explicit, so reordering the members does not change their codes.
            /// </summary>
            CA_INTRABAND_CONT = 0,
            CA_INTRABAND_NON_CONT = 1,
            CA_INTERBAND = 2,
            CA_INTRABAND_CONT_NON_CONT = 3,
            CA_NO_CA_TYPE = 4,
            SINGLE_CARRIER = 5,
        }

    }
}
