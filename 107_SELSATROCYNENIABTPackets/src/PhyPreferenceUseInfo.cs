/*
 * Decodes and encodes a PHY preference-use byte, and renders it as text. Bit 0 says whether the
 * transmitter PHY preference applies and bit 1 whether the receiver preference applies.
 * PhyPreferenceUseInfo masks each bit and passes it to the nested TransmitterPreferenceUseInfo or
 * ReceiverPreferenceUseInfo table, storing the resulting enum members in a
 * PhyPreferenceUseEnumCollection. Packing ORs the codes back in at bits 0 and 1. The same
 * collection feeds the string and tooltip builders, and bits 7-2 are never read or written.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Contains the collection of all enumerations for Phy Preference Use 
    /// </summary>
    public class PhyPreferenceUseEnumCollection
    {
        /// <summary>
        /// Holds the meaning of bit 0. A new collection starts at the first enum member, the
        /// prefers-TX_PHYS case, because that member is zero.
        /// </summary>
        PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum _TransmitterPreferenceUse;
        public PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum TransmitterPreferenceUse
        {
            get { return _TransmitterPreferenceUse; }
            set { _TransmitterPreferenceUse = value; }
        }
        /// <summary>
        /// Holds the meaning of bit 1, with the same zero-member default as the transmitter field.
        /// </summary>
        PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum _ReceiverPreferenceUse;
        public PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum ReceiverPreferenceUse
        {
            get { return _ReceiverPreferenceUse; }
            set { _ReceiverPreferenceUse = value; }
        }

        /// <summary>
        /// Code table for bit 0. Decode, encode, label and tooltip are separate switches, so codes
        /// 0 and 1 must stay paired with the same members in all four.
        /// </summary>
        public static class TransmitterPreferenceUseInfo
        {
            /// <summary>
            /// Convert the value into the TransmitterPreferenceUse
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public static PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum ValueToTransmitterPreferenceUse(uint value)
            {
                // Takes the bit already isolated by value & 0x01; any input other than 0 or 1
                // yields InvalidTransmitterPreferenceUseValue.
                switch (value)
                {
                    case 0x00:
                        return PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum.The_Host_prefers_the_Controller_to_use_the_transmitter_PHYs_specified_in_the_TX_PHYS_field;
                    case 0x01:
                        return PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum.The_Host_has_no_preference_among_the_transmitter_PHYs_supported_by_the_Controller;
                    default:
                        return PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum.InvalidTransmitterPreferenceUseValue;
                }
            }

            /// <summary>
            /// Convert the TransmitterPreferenceUse into the value
            /// </summary>
            /// <param name="enumItem"></param>
            /// <returns></returns>
            public static uint TransmitterPreferenceUseToValue(PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum enumItem)
            {
                // Inverse of ValueToTransmitterPreferenceUse for the two defined members.
                switch (enumItem)
                {
                    case PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum.The_Host_prefers_the_Controller_to_use_the_transmitter_PHYs_specified_in_the_TX_PHYS_field:
                        return 0x00;
                    case PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum.The_Host_has_no_preference_among_the_transmitter_PHYs_supported_by_the_Controller:
                        return 0x01;
                    default:
                        // uint.MaxValue marks the invalid member or any value outside the enum.
                        return uint.MaxValue;
                }
            }

            /// <summary>
            /// Convert the TransmitterPreferenceUse into string
            /// </summary>
            /// <param name="enumItem"></param>
            /// <returns></returns>
            public static string TransmitterPreferenceUseToString(PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum enumItem)
            {
                // Supplies the text that PhyPreferenceUseToString places after "Transmitter
                // Preference Use: ".
                switch (enumItem)
                {
                    case PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum.The_Host_prefers_the_Controller_to_use_the_transmitter_PHYs_specified_in_the_TX_PHYS_field:
                        return "The Host prefers the Controller to use the transmitter PHYs specified in the TX_PHYS field";
                    case PhyPreferenceUseEnumCollection.TransmitterPreferenceUseEnum.The_Host_has_no_preference_among_the_transmitter_PHYs_supported_by_the_Controller:
                        return "The Host has no preference among the transmitter PHYs supported by the Controller";
                    default:
                        return "Invalid TransmitterPreferenceUse Value";
                }
            }

            /// <summary>
            /// Convert TransmitterPreferenceUse into description
            /// </summary>
            /// <returns></returns>
            public static string TransmitterPreferenceUseToDescription()
            {
                // Lists both codes for the tooltip; PhyPreferenceUseToDescription places them
                // under the bit 0 heading.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("0x0 = The Host prefers the Controller to use the transmitter PHYs specified in the TX_PHYS field");
                sb.AppendLine("0x1 = The Host has no preference among the transmitter PHYs supported by the Controller");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Mirror of TransmitterPreferenceUseInfo for bit 1, with RX_PHYS in place of TX_PHYS.
        /// </summary>
        public static class ReceiverPreferenceUseInfo
        {
            /// <summary>
            /// Convert the value into the ReceiverPreferenceUse
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public static PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum ValueToReceiverPreferenceUse(uint value)
            {
                // Takes the bit already shifted down by (value & 0x02) >> 1, so only 0 or 1 arrive
                // from the decoder; anything else yields the invalid member.
                switch (value)
                {
                    case 0x00:
                        return PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum.The_Host_prefers_the_Controller_to_use_the_receiver_PHYs_specified_in_the_RX_PHYS_field;
                    case 0x01:
                        return PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum.The_Host_has_no_preference_among_the_receiver_PHYs_supported_by_the_Controller;
                    default:
                        return PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum.InvalidReceiverPreferenceUseValue;
                }
            }

            /// <summary>
            /// Convert the ReceiverPreferenceUse into the value
            /// </summary>
            /// <param name="enumItem"></param>
            /// <returns></returns>
            public static uint ReceiverPreferenceUseToValue(PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum enumItem)
            {
                // Returns 0 or 1, which PhyPreferenceUseToValue shifts into bit 1.
                switch (enumItem)
                {
                    case PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum.The_Host_prefers_the_Controller_to_use_the_receiver_PHYs_specified_in_the_RX_PHYS_field:
                        return 0x00;
                    case PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum.The_Host_has_no_preference_among_the_receiver_PHYs_supported_by_the_Controller:
                        return 0x01;
                    default:
                        // uint.MaxValue marks the invalid member or any value outside the enum.
                        return uint.MaxValue;
                }
            }

            /// <summary>
            /// Convert the ReceiverPreferenceUse into string
            /// </summary>
            /// <param name="enumItem"></param>
            /// <returns></returns>
            public static string ReceiverPreferenceUseToString(PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum enumItem)
            {
                // Supplies the text that PhyPreferenceUseToString places after "Receiver
                // Preference Use: ".
                switch (enumItem)
                {
                    case PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum.The_Host_prefers_the_Controller_to_use_the_receiver_PHYs_specified_in_the_RX_PHYS_field:
                        return "The Host prefers the Controller to use the receiver PHYs specified in the RX_PHYS field";
                    case PhyPreferenceUseEnumCollection.ReceiverPreferenceUseEnum.The_Host_has_no_preference_among_the_receiver_PHYs_supported_by_the_Controller:
                        return "The Host has no preference among the receiver PHYs supported by the Controller";
                    default:
                        return "Invalid ReceiverPreferenceUse Value";
                }
            }

            /// <summary>
            /// Convert ReceiverPreferenceUse into description
            /// </summary>
            /// <returns></returns>
            public static string ReceiverPreferenceUseToDescription()
            {
                // Tooltip lines that PhyPreferenceUseToDescription shows under the bit 1 heading.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("0x0 = The Host prefers the Controller to use the receiver PHYs specified in the RX_PHYS field");
                sb.AppendLine("0x1 = The Host has no preference among the receiver PHYs supported by the Controller");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Declared after the nested converter classes that use it, which C# allows. Member order
        /// matters only for the default value of a new collection, since the codes are mapped
        /// explicitly by switch.
        /// </summary>
        public enum TransmitterPreferenceUseEnum
        {
            The_Host_prefers_the_Controller_to_use_the_transmitter_PHYs_specified_in_the_TX_PHYS_field,
            The_Host_has_no_preference_among_the_transmitter_PHYs_supported_by_the_Controller,
            /// <summary>
            /// Fallback of the transmitter converters; the one-bit mask in ValueToPhyPreferenceUse
            /// never produces it.
            /// </summary>
            InvalidTransmitterPreferenceUseValue
        }

        /// <summary>
        /// Same layout as TransmitterPreferenceUseEnum, for the receiver bit; the third member is
        /// likewise only a converter fallback.
        /// </summary>
        public enum ReceiverPreferenceUseEnum
        {
            The_Host_prefers_the_Controller_to_use_the_receiver_PHYs_specified_in_the_RX_PHYS_field,
            The_Host_has_no_preference_among_the_receiver_PHYs_supported_by_the_Controller,
            InvalidReceiverPreferenceUseValue
        }
    }

    /// <summary>
    /// Class containing useful information about Phy Preference Use
    /// </summary>
    public static class PhyPreferenceUseInfo
    {
        /// <summary>
        /// Convert value into PhyPreferenceUse
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static PhyPreferenceUseEnumCollection ValueToPhyPreferenceUse(uint value)
        {
            // For 0x02, 0x02 & 0x01 = 0 gives the prefers-TX_PHYS member and (0x02 & 0x02) >> 1 =
            // 1 gives the receiver no-preference member. Upper bits are ignored, so 0xFE decodes
            // the same way.
            PhyPreferenceUseEnumCollection enumCollection = new PhyPreferenceUseEnumCollection() {
                TransmitterPreferenceUse = PhyPreferenceUseEnumCollection.TransmitterPreferenceUseInfo.ValueToTransmitterPreferenceUse(value & 0x01),
                ReceiverPreferenceUse = PhyPreferenceUseEnumCollection.ReceiverPreferenceUseInfo.ValueToReceiverPreferenceUse((value & 0x02) >> 1)
            };
            return enumCollection;
        }

        /// <summary>
        /// Convert PhyPreferenceUse into value
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static uint PhyPreferenceUseToValue(PhyPreferenceUseEnumCollection enumCollection)
        {
            // Starts at zero, so bits 7-2 stay clear for valid items.
            uint value = 0;
            value |= PhyPreferenceUseEnumCollection.TransmitterPreferenceUseInfo.TransmitterPreferenceUseToValue(enumCollection.TransmitterPreferenceUse);
            // The receiver code is shifted to bit 1. Transmitter no preference (1) plus receiver
            // no preference (1 << 1 = 2) gives 0x03.
            value |= PhyPreferenceUseEnumCollection.ReceiverPreferenceUseInfo.ReceiverPreferenceUseToValue(enumCollection.ReceiverPreferenceUse) << 1;
            return value;
        }

        /// <summary>
        /// Convert PhyPreferenceUse into string
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static string PhyPreferenceUseToString(PhyPreferenceUseEnumCollection enumCollection)
        {
            // Builds one "\r\n"-terminated line per bit, transmitter first.
            string text = "";
            text += "Transmitter Preference Use: " + PhyPreferenceUseEnumCollection.TransmitterPreferenceUseInfo.TransmitterPreferenceUseToString(enumCollection.TransmitterPreferenceUse) + "\r\n";
            text += "Receiver Preference Use: " + PhyPreferenceUseEnumCollection.ReceiverPreferenceUseInfo.ReceiverPreferenceUseToString(enumCollection.ReceiverPreferenceUse) + "\r\n";
            // TrimEnd drops the final line break, so the text ends on the receiver line.
            return text.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Convert PhyPreferenceUse into a short string for displaying as tooltip
        /// </summary>
        /// <returns></returns>
        public static string PhyPreferenceUseToDescription()
        {
            // Each bit heading is followed by its code list, which ends with its own newline, so a
            // blank line separates the groups.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bit 0: Transmitter Preference Use");
            sb.AppendLine(PhyPreferenceUseEnumCollection.TransmitterPreferenceUseInfo.TransmitterPreferenceUseToDescription());
            sb.AppendLine("Bit 1: Receiver Preference Use");
            sb.AppendLine(PhyPreferenceUseEnumCollection.ReceiverPreferenceUseInfo.ReceiverPreferenceUseToDescription());
            sb.AppendLine("Bits 7-2: Reserved for future use");
            return sb.ToString();
        }
    }
}
