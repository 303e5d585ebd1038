/*
 * Decodes and encodes an ACI control map byte, and renders it as text. Bits 3-1 hold a frame sync
 * type, bit 4 a PCM role, bit 5 interval hardware loopback and bit 6 BCLK inversion.
 * AciControlMapInfo masks and shifts each field out of the raw value and hands the small number to
 * its field converter, which yields an enum member stored in an AciControlMapEnumCollection.
 * Packing runs the converters backwards and ORs each code in at its bit position. The nested
 * FrameSyncTypeInfo and PcmRoleInfo classes hold the code tables, the two on/off fields use
 * EnableBitInfo, and bits 0 and 7 are never read or written.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Contains the collection of all enumerations for Aci Control Map
    /// </summary>
    public class AciControlMapEnumCollection
    {
        /// <summary>
        /// Member order is not the wire code: FrameSyncTypeInfo maps each member to its code
        /// explicitly. A new collection starts at Short_LF only because that is member zero.
        /// </summary>
        public enum FrameSyncTypeEnum
        {
            Short_LF,
            Short_FR,
            Short_FF,
            Long,
            /// <summary>
            /// Result of decoding a field value of 4 to 7, which the three-bit mask can yield but
            /// the table does not define.
            /// </summary>
            InvalidFrameSyncTypeValue
        }

        FrameSyncTypeEnum _FrameSyncType;
        public FrameSyncTypeEnum FrameSyncType
        {
            get { return _FrameSyncType; }
            set { _FrameSyncType = value; }
        }

        /// <summary>
        /// As with the frame sync type, the codes come from PcmRoleInfo, and Master is the default
        /// of a new collection because it is member zero.
        /// </summary>
        public enum PcmRoleEnum
        {
            Master,
            Slave,
            /// <summary>
            /// ValueToAciControlMap never produces this, since its one-bit mask only yields 0 or 1;
            /// it is the fallback of the PcmRoleInfo converters.
            /// </summary>
            InvalidPcmRoleValue
        }

        PcmRoleEnum _PcmRole;
        public PcmRoleEnum PcmRole
        {
            get { return _PcmRole; }
            set { _PcmRole = value; }
        }
        
        /// <summary>
        /// Bit 5 of the control map, decoded and encoded through EnableBitInfo rather than a nested
        /// table.
        /// </summary>
        EnableBitEnum _IntervalHardwareLoopback;
        public EnableBitEnum IntervalHardwareLoopback
        {
            get { return _IntervalHardwareLoopback; }
            set { _IntervalHardwareLoopback = value; }
        }

        /// <summary>
        /// Bit 6 of the control map, handled the same way as the loopback bit.
        /// </summary>
        EnableBitEnum _InvertBclk;
        public EnableBitEnum InvertBclk
        {
            get { return _InvertBclk; }
            set { _InvertBclk = value; }
        }

        /// <summary>
        /// Code table for the three-bit frame sync field. Its four methods each list codes 0 to 3
        /// in the same order, so a change to one table needs the matching change in the others.
        /// </summary>
        public static class FrameSyncTypeInfo
        {
            /// <summary>
            /// Convert the value into the FrameSyncType
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public static FrameSyncTypeEnum ValueToFrameSyncType(uint value)
            {
                // Expects the field already shifted down to bit 0, as ValueToAciControlMap does
                // with (value & 0x0E) >> 1.
                switch (value)
                {
                    case 0x00:
                        return FrameSyncTypeEnum.Short_LF;
                    case 0x01:
                        return FrameSyncTypeEnum.Short_FR;
                    case 0x02:
                        return FrameSyncTypeEnum.Short_FF;
                    case 0x03:
                        return FrameSyncTypeEnum.Long;
                    default:
                        return FrameSyncTypeEnum.InvalidFrameSyncTypeValue;
                }
            }

            /// <summary>
            /// Convert the FrameSyncType into the value
            /// </summary>
            /// <param name="enumItem"></param>
            /// <returns></returns>
            public static uint FrameSyncTypeToValue(FrameSyncTypeEnum enumItem)
            {
                // uint.MaxValue comes back for InvalidFrameSyncTypeValue or any value outside the
                // enum, marking an item with no code.
                switch (enumItem)
                {
                    case FrameSyncTypeEnum.Short_LF:
                        return 0x00;
                    case FrameSyncTypeEnum.Short_FR:
                        return 0x01;
                    case FrameSyncTypeEnum.Short_FF:
                        return 0x02;
                    case FrameSyncTypeEnum.Long:
                        return 0x03;
                    default:
                        return uint.MaxValue;
                }
            }

            /// <summary>
            /// Convert the FrameSyncType into string
            /// </summary>
            /// <param name="enumItem"></param>
            /// <returns></returns>
            public static string FrameSyncTypeToString(FrameSyncTypeEnum enumItem)
            {
                // Supplies the text that AciControlMapToString places after the "Frame Sync Type:
                // " prefix.
                switch (enumItem)
                {
                    case FrameSyncTypeEnum.Short_LF:
                        return "Short Last Falling";
                    case FrameSyncTypeEnum.Short_FR:
                        return "Short First Rising";
                    case FrameSyncTypeEnum.Short_FF:
                        return "Short First Falling";
                    case FrameSyncTypeEnum.Long:
                        return "Long Frame Sync";
                    default:
                        return "Invalid FrameSyncType Value";
                }
            }

            /// <summary>
            /// Convert FrameSyncType into description
            /// </summary>
            /// <returns></returns>
            public static string FrameSyncTypeToDescription()
            {
                // Lists the codes for the tooltip text; each AppendLine ends its line with
                // Environment.NewLine, so the result ends in a newline.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("0x0 = Short Last Falling");
                sb.AppendLine("0x1 = Short First Rising");
                sb.AppendLine("0x2 = Short First Falling");
                sb.AppendLine("0x3 = Long Frame Sync");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Code table for the one-bit PCM role field, with the same four methods as
        /// FrameSyncTypeInfo.
        /// </summary>
        public static class PcmRoleInfo
        {
            /// <summary>
            /// Convert the value into the PcmRole
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public static PcmRoleEnum ValueToPcmRole(uint value)
            {
                // Only 0 and 1 are defined; any other input, such as an unmasked byte, yields
                // InvalidPcmRoleValue.
                switch (value)
                {
                    case 0x00:
                        return PcmRoleEnum.Master;
                    case 0x01:
                        return PcmRoleEnum.Slave;
                    default:
                        return PcmRoleEnum.InvalidPcmRoleValue;
                }
            }

            /// <summary>
            /// Convert the PcmRole into the value
            /// </summary>
            /// <param name="enumItem"></param>
            /// <returns></returns>
            public static uint PcmRoleToValue(PcmRoleEnum enumItem)
            {
                // uint.MaxValue marks an item with no code, as in FrameSyncTypeToValue.
                switch (enumItem)
                {
                    case PcmRoleEnum.Master:
                        return 0x00;
                    case PcmRoleEnum.Slave:
                        return 0x01;
                    default:
                        return uint.MaxValue;
                }
            }

            /// <summary>
            /// Convert the PcmRole into string
            /// </summary>
            /// <param name="enumItem"></param>
            /// <returns></returns>
            public static string PcmRoleToString(PcmRoleEnum enumItem)
            {
                switch (enumItem)
                {
                    case PcmRoleEnum.Master:
                        return "PCM Master Role";
                    case PcmRoleEnum.Slave:
                        return "PCM Slave Role";
                    default:
                        return "Invalid PcmRole Value";
                }
            }

            /// <summary>
            /// Convert PcmRole into description
            /// </summary>
            /// <returns></returns>
            public static string PcmRoleToDescription()
            {
                // Tooltip lines that AciControlMapToDescription appends under its "Bit 4: PCM
                // Role" heading.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("0x0 = PCM Master Role");
                sb.AppendLine("0x1 = PCM Slave Role");
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// Class containing useful information about AciControlMap
    /// </summary>
    public static class AciControlMapInfo
    {
        /// <summary>
        /// Convert value into AciControlMap
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static AciControlMapEnumCollection ValueToAciControlMap(uint value)
        {
            // Each field is isolated with its mask and shifted down before conversion. For 0x36,
            // (0x36 & 0x0E) >> 1 = 3 gives Long and (0x36 & 0x10) >> 4 = 1 gives Slave. (0x36 &
            // 0x20) >> 5 = 1 goes to the loopback converter and (0x36 & 0x40) >> 6 = 0 to the BCLK
            // one, while bits 0 and 7 are dropped.
            AciControlMapEnumCollection enumCollection = new AciControlMapEnumCollection() {
                FrameSyncType = AciControlMapEnumCollection.FrameSyncTypeInfo.ValueToFrameSyncType((value & 0x0E) >> 1),
                PcmRole = AciControlMapEnumCollection.PcmRoleInfo.ValueToPcmRole((value & 0x10) >> 4),
                IntervalHardwareLoopback = EnableBitInfo.ValueToEnableBit((value & 0x20) >> 5),
                InvertBclk = EnableBitInfo.ValueToEnableBit((value & 0x40) >> 6) };
            return enumCollection;
        }

        /// <summary>
        /// Convert AciControlMap into value
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static uint AciControlMapToValue(AciControlMapEnumCollection enumCollection)
        {
            // Starts from zero, so bits 0 and 7, which no field sets, stay clear for valid items.
            uint value = 0;
            // Reverses the decode: Long gives 3, and 3 << 1 = 0x06 lands in bits 3-1. With Slave
            // (1 << 4 = 0x10) and a loopback code of 1 (1 << 5 = 0x20), the result is 0x36 when
            // the BCLK field encodes to 0.
            value |= AciControlMapEnumCollection.FrameSyncTypeInfo.FrameSyncTypeToValue(enumCollection.FrameSyncType) << 1;
            value |= AciControlMapEnumCollection.PcmRoleInfo.PcmRoleToValue(enumCollection.PcmRole) << 4;
            value |= EnableBitInfo.EnableBitToValue(enumCollection.IntervalHardwareLoopback) << 5;
            value |= EnableBitInfo.EnableBitToValue(enumCollection.InvertBclk) << 6;
            return value;
        }

        /// <summary>
        /// Convert AciControlMap into string
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static string AciControlMapToString(AciControlMapEnumCollection enumCollection)
        {
            // Builds one labelled line per field in bit order, each ended with "\r\n".
            string text = "";
            text += "Frame Sync Type: " + AciControlMapEnumCollection.FrameSyncTypeInfo.FrameSyncTypeToString(enumCollection.FrameSyncType) + "\r\n";
            text += "PCM Role: " + AciControlMapEnumCollection.PcmRoleInfo.PcmRoleToString(enumCollection.PcmRole) + "\r\n";
            text += "Interval Hardware Loopback: " + EnableBitInfo.EnableBitToString(enumCollection.IntervalHardwareLoopback) + "\r\n";
            text += "Invert BCLK: " + EnableBitInfo.EnableBitToString(enumCollection.InvertBclk) + "\r\n";
            // TrimEnd strips the trailing line break, so the text ends on the last field rather
            // than an empty line.
            return text.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Convert AciControlMap into a short string for displaying as tooltip
        /// </summary>
        /// <returns></returns>
        public static string AciControlMapToDescription()
        {
            // Lays out the byte from bit 0 to bit 7. The nested description strings already end in
            // a newline, so the AppendLine around them leaves a blank line after each code list.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bit 0: Reserved");
            sb.AppendLine("Bits 3-1: Frame Sync Type");
            sb.AppendLine(AciControlMapEnumCollection.FrameSyncTypeInfo.FrameSyncTypeToDescription());
            sb.AppendLine("Bit 4: PCM Role");
            sb.AppendLine(AciControlMapEnumCollection.PcmRoleInfo.PcmRoleToDescription());
            sb.AppendLine("Bit 5: Interval Hardware Loopback");
            sb.AppendLine("Bit 6: Invert BCLK");
            sb.AppendLine("Bit 7: Reserved");
            return sb.ToString();
        }
    }
}
