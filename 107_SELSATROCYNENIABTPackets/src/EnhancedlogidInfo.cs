/*
 * Maps between the numeric codes 0x300 to 0x308 and the nine named members of EnhancedlogidEnum,
 * and renders them as text. ValueToEnhancedlogid and EnhancedlogidToValue are inverse chains of
 * exact comparisons, so any code from the table survives a round trip. Codes outside the table
 * decode to InvalidEnhancedlogidValue, and that member encodes to uint.MaxValue.
 * EnhancedlogidToString returns each member's own name, and EnhancedlogidToDescription lists the
 * same table as fixed lines.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Keeps no state; every method is a lookup over the same nine pairs, so adding a code means
    /// editing all four methods in step.
    /// </summary>
    public static class EnhancedlogidInfo
    {
        /// <summary>
        /// Converts UInt32 to EnhancedlogidEnum
        /// </summary>
        /// <param name="value">UInt32 representation of EnhancedlogidEnum</param>
        /// <returns>EnhancedlogidEnum</returns>
        public static EnhancedlogidEnum ValueToEnhancedlogid(uint value)
        {
            // Comparisons are exact, with no masking or range arithmetic. For example, 0x305
            // yields OTA_QLL_CTRL_TX_PDU, and EnhancedlogidToValue turns it back into 0x305.
            if (value == 0x300)
            {
                return EnhancedlogidEnum.OTA_LMP_RX_PDU;
            }
            else if (value == 0x301)
            {
                return EnhancedlogidEnum.OTA_LMP_TX_PDU;
            }
            else if (value == 0x302)
            {
                return EnhancedlogidEnum.OTA_LE_CTRL_RX_PDU;
            }
            else if (value == 0x303)
            {
                return EnhancedlogidEnum.OTA_LE_CTRL_TX_PDU;
            }
            else if (value == 0x304)
            {
                return EnhancedlogidEnum.OTA_QLL_CTRL_RX_PDU;
            }
            else if (value == 0x305)
            {
                return EnhancedlogidEnum.OTA_QLL_CTRL_TX_PDU;
            }
            else if (value == 0x306)
            {
                return EnhancedlogidEnum.OTA_QLMP_CTRL_RX_PDU;
            }
            else if (value == 0x307)
            {
                return EnhancedlogidEnum.OTA_QLMP_CTRL_TX_PDU;
            }
            else if (value == 0x308)
            {
                return EnhancedlogidEnum.OTA_QLMP_NOT_ACCEPTED_PDU;
            }
            else
            {
                // Any code below 0x300 or above 0x308, such as 0x309 or zero, ends here.
                return EnhancedlogidEnum.InvalidEnhancedlogidValue;
            }
        }

        /// <summary>
        /// Converts EnhancedlogidEnum to UInt32
        /// </summary>
        /// <param name="enumItem">EnhancedlogidEnum</param>
        /// <returns>UInt32 representation of EnhancedlogidEnum</returns>
        public static uint EnhancedlogidToValue(EnhancedlogidEnum enumItem)
        {
            // Tests the members in the same order as the decoder and returns the matching code
            // from the 0x300 range.
            if (enumItem == EnhancedlogidEnum.OTA_LMP_RX_PDU)
            {
                return 0x300;
            }
            else if (enumItem == EnhancedlogidEnum.OTA_LMP_TX_PDU)
            {
                return 0x301;
            }
            else if (enumItem == EnhancedlogidEnum.OTA_LE_CTRL_RX_PDU)
            {
                return 0x302;
            }
            else if (enumItem == EnhancedlogidEnum.OTA_LE_CTRL_TX_PDU)
            {
                return 0x303;
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLL_CTRL_RX_PDU)
            {
                return 0x304;
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLL_CTRL_TX_PDU)
            {
                return 0x305;
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLMP_CTRL_RX_PDU)
            {
                return 0x306;
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLMP_CTRL_TX_PDU)
            {
                return 0x307;
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLMP_NOT_ACCEPTED_PDU)
            {
                return 0x308;
            }
            else
            {
                // Reached for InvalidEnhancedlogidValue and for any other undefined enum value.
                // uint.MaxValue cannot collide with the nine real codes.
                return uint.MaxValue;
            }
        }

        /// <summary>
        /// Converts EnhancedlogidEnum to string
        /// </summary>
        /// <param name="enumItem">EnhancedlogidEnum</param>
        /// <returns>String representation of EnhancedlogidEnum</returns>
        public static string EnhancedlogidToString(EnhancedlogidEnum enumItem)
        {
            // The returned text matches each member's name exactly.
            if (enumItem == EnhancedlogidEnum.OTA_LMP_RX_PDU)
            {
                return "OTA_LMP_RX_PDU";
            }
            else if (enumItem == EnhancedlogidEnum.OTA_LMP_TX_PDU)
            {
                return "OTA_LMP_TX_PDU";
            }
            else if (enumItem == EnhancedlogidEnum.OTA_LE_CTRL_RX_PDU)
            {
                return "OTA_LE_CTRL_RX_PDU";
            }
            else if (enumItem == EnhancedlogidEnum.OTA_LE_CTRL_TX_PDU)
            {
                return "OTA_LE_CTRL_TX_PDU";
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLL_CTRL_RX_PDU)
            {
                return "OTA_QLL_CTRL_RX_PDU";
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLL_CTRL_TX_PDU)
            {
                return "OTA_QLL_CTRL_TX_PDU";
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLMP_CTRL_RX_PDU)
            {
                return "OTA_QLMP_CTRL_RX_PDU";
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLMP_CTRL_TX_PDU)
            {
                return "OTA_QLMP_CTRL_TX_PDU";
            }
            else if (enumItem == EnhancedlogidEnum.OTA_QLMP_NOT_ACCEPTED_PDU)
            {
                return "OTA_QLMP_NOT_ACCEPTED_PDU";
            }
            else
            {
                // The sentinel gets a readable message instead of its member name, unlike the nine
                // real codes.
                return "Invalid Enhancedlogid Value";
            }
        }

        /// <summary>
        /// Lists only the nine defined codes, in ascending order, with their names. The invalid
        /// sentinel is left out, and the text ends with a line break from AppendLine.
        /// </summary>
        public static string EnhancedlogidToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x300 = OTA_LMP_RX_PDU");
            sb.AppendLine("0x301 = OTA_LMP_TX_PDU");
            sb.AppendLine("0x302 = OTA_LE_CTRL_RX_PDU");
            sb.AppendLine("0x303 = OTA_LE_CTRL_TX_PDU");
            sb.AppendLine("0x304 = OTA_QLL_CTRL_RX_PDU");
            sb.AppendLine("0x305 = OTA_QLL_CTRL_TX_PDU");
            sb.AppendLine("0x306 = OTA_QLMP_CTRL_RX_PDU");
            sb.AppendLine("0x307 = OTA_QLMP_CTRL_TX_PDU");
            sb.AppendLine("0x308 = OTA_QLMP_NOT_ACCEPTED_PDU");
            return sb.ToString();
        }
    }
}
