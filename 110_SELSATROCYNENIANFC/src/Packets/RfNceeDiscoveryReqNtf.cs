/*
 * Models one notification packet: a 24-bit header (Mt, Pbf, Gid, Rfu, Oid and an 8-bit payload
 * length), then a one-byte entry count, then that many type-length-value information entries.
 * FromBitBuilder takes bits from a shared BitBuilder in wire order. It rejects the packet when a
 * fixed header field differs or when the bit count disagrees with the declared length. ToBitString
 * writes the same layout and patches the length field afterwards. Each InformationEntrySubField
 * parses and serialises itself against the same BitBuilder. List sizes follow the count and Length
 * setters, so set those before filling in values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    public class RfNceeDiscoveryReqNtf : SELSATRO.Framework.PacketBase
    {
        /// <summary>
        /// Mt, Gid and Oid are fixed for this packet type: parsing rejects input whose bits differ,
        /// and serialising always writes these values. Pbf and Rfu have no setters, so they hold
        /// whatever was last parsed, or zero for a new packet.
        /// </summary>
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0xA;
        private UInt32 _PayloadLength;

        /// <summary>
        /// Left empty because, as a notification, this packet is not matched against any reply
        /// type.
        /// </summary>
        private System.Type[] expectedResponseTypes = new System.Type[]
        {
		};

        private PacketInfoBase info = null;
        #region "Properties"
        public override PacketType Type
        {
            get { return PacketType.Notif; }
        }
        public override System.Type[] ExpectedResponseTypes
        {
            get { return expectedResponseTypes; }
        }

        /// <summary>
        /// Created on first access and then reused; the info object reads this packet when it is
        /// constructed.
        /// </summary>
        public override PacketInfoBase Info
        {
            get
            {
                if (info == null)
                    info = new RfNceeDiscoveryReqNtfInfo(this);
                return info;
            }
        }

        public UInt32 Mt
        {
            get { return _Mt; }
        }
        public UInt32 Pbf
        {
            get { return _Pbf; }
        }
        public UInt32 Gid
        {
            get { return _Gid; }
        }
        public UInt32 Rfu
        {
            get { return _Rfu; }
        }
        public UInt32 Oid
        {
            get { return _Oid; }
        }
        /// <summary>
        /// Rebuilds the whole bit string on each read, because ToBitString is what recomputes
        /// _PayloadLength from the current user fields.
        /// </summary>
        public UInt32 PayloadLength
        {
            get
            {
                ToBitString();
                return _PayloadLength;
            }
        }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields
        {
            get { return _UserFields; }
        }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfInformationEntries;
            public UInt32 NumberOfInformationEntries
            {
                get { return _NumberOfInformationEntries; }
                // Resizes InformationEntryList to the new count, appending fresh default entries
                // or dropping entries from the end, so entries below the new count keep their
                // contents. Example: going from 3 to 1 removes entries 2 and 1.
                set
                {
                    if (value > 0xFF) throw new Exception("Maximum possible value for NumberOfInformationEntries is 0xFF");
                    _NumberOfInformationEntries = value;
                    while (InformationEntryList.Count < (int)_NumberOfInformationEntries)
                        InformationEntryList.Add(new InformationEntrySubField());
                    while (InformationEntryList.Count > (int)_NumberOfInformationEntries)
                        InformationEntryList.RemoveAt(InformationEntryList.Count - 1);
                }
            }
            private List<InformationEntrySubField> _InformationEntryList = new List<InformationEntrySubField>();
            public List<InformationEntrySubField> InformationEntryList
            {
                get { return _InformationEntryList; }
            }
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Parses in wire order and returns false when a fixed field mismatches or the size is
        /// wrong. The builder is passed by ref and bits are removed as they are read, so the
        /// entries continue where the header stopped.
        /// </summary>
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            // By this point the 24 header bits are gone, and the rest must hold at least
            // PayloadLength bytes, with up to 7 bits of slack for byte padding. Example:
            // PayloadLength 6 accepts 48 to 55 remaining bits.
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            // The count is only 8 bits wide, so the setter's 0xFF limit cannot trip here; setting
            // it sizes the list that the loop then fills.
            UserFields.NumberOfInformationEntries = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.InformationEntryList.Count; i++)
            {
                UserFields.InformationEntryList[i].FromBitBuilder(ref bitBuilder);
            }
            // Checked after the entries, since only then is it known how many bits they used.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }

        /// <summary>
        /// Writes a zero placeholder for the length, appends the payload, then measures the payload
        /// and overwrites the placeholder. As a side effect, the result is stored in
        /// _PayloadLength.
        /// </summary>
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfInformationEntries, 8);
            for (int i = 0; i < UserFields.InformationEntryList.Count; i++)
            {
                bitBuilder.AddBitsAsString(UserFields.InformationEntryList[i].ToBitString());
            }
            // Counts the bits after the 8-bit length field and rounds up to whole bytes. Example:
            // one entry with Length 3 gives 8 + 8 + 8 + 24 = 48 bits, so 6.
            _PayloadLength = (UInt32)((int)(bitBuilder.GetNumberOfBits() - positionOfLengthField - 8) / 8);
            if ((int)(bitBuilder.GetNumberOfBits() - positionOfLengthField - 8) % 8 != 0) _PayloadLength++;
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
        #endregion

        /// <summary>
        /// One type-length-value entry: an 8-bit Type, an 8-bit Length, and Length value bytes.
        /// </summary>
        public class InformationEntrySubField
        {
            private UInt32 _Type;
            public UInt32 Type
            {
                get { return _Type; }
                set
                {
                    if (value > 0xFF) throw new Exception("Maximum possible value for Type is 0xFF");
                    _Type = value;
                }
            }

            public enum TypeEnum
            {
                ADD_INFORMATION,
                REMOVE_INFORMATION,
                RFU,
                PROPRIETARY,
                InvalidTypeValue,
            }
            public TypeEnum GetTypeAsTypeEnum()
            {
                return TypeInfo.ValueToType(_Type);
            }
            public void SetTypeAsTypeEnum(TypeEnum enumItem)
            {
                Type = TypeInfo.TypeToValue(enumItem);
            }
            public static class TypeInfo
            {
                /// <summary>
                /// Maps raw bytes to categories, with every value from 0x2 to 0x7F mapping to RFU
                /// and every value from 0x80 to 0xFF to PROPRIETARY. Because of this, a round trip
                /// through TypeToValue loses the exact value for those ranges.
                /// </summary>
                public static TypeEnum ValueToType(UInt32 value)
                {
                    if (value == 0x0) return TypeEnum.ADD_INFORMATION;
                    if (value == 0x1) return TypeEnum.REMOVE_INFORMATION;
                    if (value >= 0x2 && value <= 0x7F) return TypeEnum.RFU;
                    if (value >= 0x80 && value <= 0xFF) return TypeEnum.PROPRIETARY;
                    return TypeEnum.InvalidTypeValue;
                }
                /// <summary>
                /// Returns the lowest value of each range. InvalidTypeValue yields 0xFFFFFFFF,
                /// which the Type setter rejects with an exception when it is passed through
                /// SetTypeAsTypeEnum.
                /// </summary>
                public static UInt32 TypeToValue(TypeEnum enumItem)
                {
                    if (enumItem == TypeEnum.ADD_INFORMATION) return 0x0;
                    if (enumItem == TypeEnum.REMOVE_INFORMATION) return 0x1;
                    if (enumItem == TypeEnum.RFU) return 0x2;
                    if (enumItem == TypeEnum.PROPRIETARY) return 0x80;
                    return 0xFFFFFFFF;
                }
                public static String TypeToString(TypeEnum enumItem)
                {
                    if (enumItem == TypeEnum.ADD_INFORMATION) return "ADD_INFORMATION";
                    if (enumItem == TypeEnum.REMOVE_INFORMATION) return "REMOVE_INFORMATION";
                    if (enumItem == TypeEnum.RFU) return "RFU";
                    if (enumItem == TypeEnum.PROPRIETARY) return "PROPRIETARY";
                    return "Invalid Type Value";
                }
                public static String TypeToDescription()
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("0x0 = ADD_INFORMATION");
                    sb.AppendLine("0x1 = REMOVE_INFORMATION");
                    sb.AppendLine("0x2-0x7F = RFU");
                    sb.AppendLine("0x80-0xFF = PROPRIETARY");
                    return sb.ToString();
                }
            }

            private UInt32 _Length;
            public UInt32 Length
            {
                get { return _Length; }
                // Keeps ValueList.Count equal to Length, padding with zero bytes or trimming from
                // the end.
                set
                {
                    if (value > 0xFF) throw new Exception("Maximum possible value for Length is 0xFF");
                    _Length = value;
                    while (ValueList.Count < (int)_Length)
                        ValueList.Add(0);
                    while (ValueList.Count > (int)_Length)
                        ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList
            {
                get { return _ValueList; }
            }

            #region "Methods"
            /// <summary>
            /// Bytes are stored in reverse: the first value byte read lands at ValueList[Length -
            /// 1] and the last at ValueList[0]. Always returns true, and the packet does not check
            /// the result.
            /// </summary>
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Type = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = ValueList.Count - 1; i >= 0; i--)
                {
                    ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                }
                return true;
            }

            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Type, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                // Walks the list backwards to mirror FromBitBuilder, so ValueList[Count - 1] goes
                // out first. An element over 0xFF throws, because ValueList itself is not
                // range-checked.
                for (int i = ValueList.Count - 1; i >= 0; i--)
                {
                    if (ValueList[i] > 0xFF) throw new Exception("ValueList[i] is > 0xFF");
                    bitBuilder.AddBitsAsUint(ValueList[i], 8);
                }
                return bitBuilder.ToString();
            }
            #endregion
        }

    }
}
