/*
 * Converts between a ulong feature mask and an ExtendedFeaturesPage1EnumCollection of four
 * SupportBitEnum flags held in bits 0 to 3. It also renders either the flags' current values or a
 * fixed per-bit description as text. Decoding masks each bit to 0 or 1 and passes it to
 * SupportBitInfo.ValueToSupportBit, and encoding reverses this with SupportBitToValue and shifts,
 * so both methods must keep the same bit order. Every method is static and no state is kept.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class ExtendedFeaturesPage1Info
    {
        /// <summary>
        /// Bits above 3 are ignored. For example, 0x1A (binary 11010) sets LeSupportedHost and
        /// SecureConnectionsHostSupport from 1 and the other two flags from 0, and re-encoding that
        /// result gives 0x0A.
        /// </summary>
        public static ExtendedFeaturesPage1EnumCollection ValueToExtendedFeaturesPage1(ulong value)
        {
            return new ExtendedFeaturesPage1EnumCollection()
            {
                SecureSimplePairingHostSupport = SupportBitInfo.ValueToSupportBit((uint)(value & 0x01)),
                LeSupportedHost = SupportBitInfo.ValueToSupportBit((uint)((value >> 1) & 0x01)),
                SimultaneousLeAndBrEdrToSameDeviceCapableHost = SupportBitInfo.ValueToSupportBit((uint)((value >> 2) & 0x01)),
                SecureConnectionsHostSupport = SupportBitInfo.ValueToSupportBit((uint)((value >> 3) & 0x01)),
            };
        }

        public static ulong ExtendedFeaturesPage1ToValue(ExtendedFeaturesPage1EnumCollection enumCollection)
        {
            // Starts at zero so any position not ORed in stays clear; each converted flag must fit
            // in its lowest bit or it would overlap the position set by the next shift.
            UInt64 value = 0;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.SecureSimplePairingHostSupport);
            value |= SupportBitInfo.SupportBitToValue(enumCollection.LeSupportedHost) << 1;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.SimultaneousLeAndBrEdrToSameDeviceCapableHost) << 2;
            value |= SupportBitInfo.SupportBitToValue(enumCollection.SecureConnectionsHostSupport) << 3;
            return value;
        }

        public static string ExtendedFeaturesPage1ToString(ExtendedFeaturesPage1EnumCollection enumCollection)
        {
            string str = "";
            str += "Secure Simple Pairing Host Support: " + SupportBitInfo.SupportBitToString(enumCollection.SecureSimplePairingHostSupport) + "\r\n";
            str += "LE Supported Host: " + SupportBitInfo.SupportBitToString(enumCollection.LeSupportedHost) + "\r\n";
            str += "Simultaneous LE and BR EDR to Same Device Capable Host: " + SupportBitInfo.SupportBitToString(enumCollection.SimultaneousLeAndBrEdrToSameDeviceCapableHost) + "\r\n";
            str += "Secure Connections Host Support: " + SupportBitInfo.SupportBitToString(enumCollection.SecureConnectionsHostSupport) + "\r\n";
            // Removes the final CRLF so the text has no trailing line break; the separators
            // between lines are kept.
            str = str.TrimEnd('\r', '\n');
            return str;
        }

        public static string ExtendedFeaturesPage1ToDescription()
        {
            // Unlike the status string, these lines end with AppendLine's Environment.NewLine, and
            // the last one is not trimmed.
            StringBuilder str = new StringBuilder();
            str.AppendLine("Bit 0: Secure Simple Pairing Host Support");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 1: LE Supported Host");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 2: Simultaneous LE and BR EDR to Same Device Capable Host");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            str.AppendLine("Bit 3: Secure Connections Host Support");
            str.AppendLine(SupportBitInfo.SupportBitToDescription());

            return str.ToString();
        }
    }
}
