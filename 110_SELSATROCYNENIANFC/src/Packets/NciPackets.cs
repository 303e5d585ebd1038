// Packet classes of the NCI packets the packet info classes describe: the NCI header
// (MT, PBF, GID, RFU, OID, payload length) and the fields in the order the info classes list them.
using System;
using System.Collections.Generic;
using System.Text;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    public class CoreConnCloseCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x5;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CoreConnCloseRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CoreConnCloseCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ConnId;
            public UInt32 ConnId { get { return _ConnId; } set { _ConnId = FieldValue.Checked(value, 0xFF, "ConnId"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ConnId = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.ConnId, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreConnCloseRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x5;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CoreConnCloseRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreConnCreateCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x4;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CoreConnCreateRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CoreConnCreateCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _DestinationType;
            public UInt32 DestinationType { get { return _DestinationType; } set { _DestinationType = FieldValue.Checked(value, 0xFF, "DestinationType"); } }
            private UInt32 _NumberOfDestinationSpecificParameters;
            /// <summary>Setting the count grows DestinationSpecificParameterList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfDestinationSpecificParameters
            {
                get { return _NumberOfDestinationSpecificParameters; }
                set
                {
                    _NumberOfDestinationSpecificParameters = FieldValue.Checked(value, 0xFF, "NumberOfDestinationSpecificParameters");
                    while (DestinationSpecificParameterList.Count < (int)_NumberOfDestinationSpecificParameters) DestinationSpecificParameterList.Add(new DestinationSpecificParameterSubField());
                    while (DestinationSpecificParameterList.Count > (int)_NumberOfDestinationSpecificParameters) DestinationSpecificParameterList.RemoveAt(DestinationSpecificParameterList.Count - 1);
                }
            }
            private readonly List<DestinationSpecificParameterSubField> _DestinationSpecificParameterList = new List<DestinationSpecificParameterSubField>();
            public List<DestinationSpecificParameterSubField> DestinationSpecificParameterList { get { return _DestinationSpecificParameterList; } }
            public enum DestinationTypeEnum { NFCC_LOOPBACK, REMOTE_NFC_ENDPOINT, NFCEE, PROPRIETARY, InvalidDestinationTypeValue }
            public static class DestinationTypeInfo
            {
                public static DestinationTypeEnum ValueToDestinationType(UInt32 value)
                {
                    if (value == 0x1) return DestinationTypeEnum.NFCC_LOOPBACK;
                    if (value == 0x2) return DestinationTypeEnum.REMOTE_NFC_ENDPOINT;
                    if (value == 0x3) return DestinationTypeEnum.NFCEE;
                    if (value >= 0xC0 && value <= 0xFE) return DestinationTypeEnum.PROPRIETARY;
                    return DestinationTypeEnum.InvalidDestinationTypeValue;
                }
                public static UInt32 DestinationTypeToValue(DestinationTypeEnum enumItem)
                {
                    if (enumItem == DestinationTypeEnum.NFCC_LOOPBACK) return 0x1;
                    if (enumItem == DestinationTypeEnum.REMOTE_NFC_ENDPOINT) return 0x2;
                    if (enumItem == DestinationTypeEnum.NFCEE) return 0x3;
                    if (enumItem == DestinationTypeEnum.PROPRIETARY) return 0xC0;
                    return 0xFFFFFFFF;
                }
                public static String DestinationTypeToString(DestinationTypeEnum enumItem)
                {
                    if (enumItem == DestinationTypeEnum.NFCC_LOOPBACK) return "NFCC Loop-back";
                    if (enumItem == DestinationTypeEnum.REMOTE_NFC_ENDPOINT) return "Remote NFC Endpoint";
                    if (enumItem == DestinationTypeEnum.NFCEE) return "NFCEE";
                    if (enumItem == DestinationTypeEnum.PROPRIETARY) return "Proprietary";
                    return "Invalid DestinationType Value";
                }
                public static String DestinationTypeToDescription() { return "0x1 = NFCC Loop-back" + Environment.NewLine + "0x2 = Remote NFC Endpoint" + Environment.NewLine + "0x3 = NFCEE" + Environment.NewLine + "0xC0-0xFE = Proprietary" + Environment.NewLine + ""; }
            }
            public void SetDestinationTypeAsDestinationTypeEnum(DestinationTypeEnum enumItem) { DestinationType = DestinationTypeInfo.DestinationTypeToValue(enumItem); }
        }
        public class DestinationSpecificParameterSubField
        {
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows ValueList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (ValueList.Count < (int)_Length) ValueList.Add(0);
                    while (ValueList.Count > (int)_Length) ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            private readonly List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList { get { return _ValueList; } }
            public enum TypeEnum { RF_DISCOVERY_ID_AND_PROTOCOL, NFCEE_VALUE, PROPRIETARY, InvalidTypeValue }
            public static class TypeInfo
            {
                public static TypeEnum ValueToType(UInt32 value)
                {
                    if (value == 0x0) return TypeEnum.RF_DISCOVERY_ID_AND_PROTOCOL;
                    if (value == 0x1) return TypeEnum.NFCEE_VALUE;
                    if (value >= 0xA0 && value <= 0xFF) return TypeEnum.PROPRIETARY;
                    return TypeEnum.InvalidTypeValue;
                }
                public static UInt32 TypeToValue(TypeEnum enumItem)
                {
                    if (enumItem == TypeEnum.RF_DISCOVERY_ID_AND_PROTOCOL) return 0x0;
                    if (enumItem == TypeEnum.NFCEE_VALUE) return 0x1;
                    if (enumItem == TypeEnum.PROPRIETARY) return 0xA0;
                    return 0xFFFFFFFF;
                }
                public static String TypeToString(TypeEnum enumItem)
                {
                    if (enumItem == TypeEnum.RF_DISCOVERY_ID_AND_PROTOCOL) return "RF Discovery ID and RF Protocol";
                    if (enumItem == TypeEnum.NFCEE_VALUE) return "NFCEE Value";
                    if (enumItem == TypeEnum.PROPRIETARY) return "Proprietary";
                    return "Invalid Type Value";
                }
                public static String TypeToDescription() { return "0x0 = RF Discovery ID and RF Protocol" + Environment.NewLine + "0x1 = NFCEE Value" + Environment.NewLine + "0xA0-0xFF = Proprietary" + Environment.NewLine + ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Type = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < ValueList.Count; i++) ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Type, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in ValueList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.DestinationType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfDestinationSpecificParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DestinationSpecificParameterList.Count; i++) UserFields.DestinationSpecificParameterList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.DestinationType, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfDestinationSpecificParameters, 8);
            foreach (var entry in UserFields.DestinationSpecificParameterList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreConnCreateRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x4;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CoreConnCreateRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _MaxDataPacketPayloadSize;
            public UInt32 MaxDataPacketPayloadSize { get { return _MaxDataPacketPayloadSize; } set { _MaxDataPacketPayloadSize = FieldValue.Checked(value, 0xFF, "MaxDataPacketPayloadSize"); } }
            private UInt32 _InitialNumberOfCredits;
            public UInt32 InitialNumberOfCredits { get { return _InitialNumberOfCredits; } set { _InitialNumberOfCredits = FieldValue.Checked(value, 0xFF, "InitialNumberOfCredits"); } }
            private UInt32 _ConnId;
            public UInt32 ConnId { get { return _ConnId; } set { _ConnId = FieldValue.Checked(value, 0xFF, "ConnId"); } }
            public enum InitialNumberOfCreditsEnum { CREDITS, FLOW_CONTROL_DISABLED, InvalidInitialNumberOfCreditsValue }
            public static class InitialNumberOfCreditsInfo
            {
                public static InitialNumberOfCreditsEnum ValueToInitialNumberOfCredits(UInt32 value)
                {
                    if (value >= 0x0 && value <= 0xFE) return InitialNumberOfCreditsEnum.CREDITS;
                    if (value == 0xFF) return InitialNumberOfCreditsEnum.FLOW_CONTROL_DISABLED;
                    return InitialNumberOfCreditsEnum.InvalidInitialNumberOfCreditsValue;
                }
                public static UInt32 InitialNumberOfCreditsToValue(InitialNumberOfCreditsEnum enumItem)
                {
                    if (enumItem == InitialNumberOfCreditsEnum.CREDITS) return 0x0;
                    if (enumItem == InitialNumberOfCreditsEnum.FLOW_CONTROL_DISABLED) return 0xFF;
                    return 0xFFFFFFFF;
                }
                public static String InitialNumberOfCreditsToString(InitialNumberOfCreditsEnum enumItem)
                {
                    if (enumItem == InitialNumberOfCreditsEnum.CREDITS) return "Number of credits";
                    if (enumItem == InitialNumberOfCreditsEnum.FLOW_CONTROL_DISABLED) return "Data flow control is not used";
                    return "Invalid InitialNumberOfCredits Value";
                }
                public static String InitialNumberOfCreditsToDescription() { return "0x0-0xFE = Number of credits" + Environment.NewLine + "0xFF = Data flow control is not used" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MaxDataPacketPayloadSize = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InitialNumberOfCredits = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ConnId = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.MaxDataPacketPayloadSize, 8);
            bitBuilder.AddBitsAsUint(UserFields.InitialNumberOfCredits, 8);
            bitBuilder.AddBitsAsUint(UserFields.ConnId, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreConnCreditsNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x6;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CoreConnCreditsNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfEntries;
            /// <summary>Setting the count grows EntryList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfEntries
            {
                get { return _NumberOfEntries; }
                set
                {
                    _NumberOfEntries = FieldValue.Checked(value, 0xFF, "NumberOfEntries");
                    while (EntryList.Count < (int)_NumberOfEntries) EntryList.Add(new EntrySubField());
                    while (EntryList.Count > (int)_NumberOfEntries) EntryList.RemoveAt(EntryList.Count - 1);
                }
            }
            private readonly List<EntrySubField> _EntryList = new List<EntrySubField>();
            public List<EntrySubField> EntryList { get { return _EntryList; } }
        }
        public class EntrySubField
        {
            private UInt32 _ConnId;
            public UInt32 ConnId { get { return _ConnId; } set { _ConnId = FieldValue.Checked(value, 0xFF, "ConnId"); } }
            private UInt32 _Credits;
            public UInt32 Credits { get { return _Credits; } set { _Credits = FieldValue.Checked(value, 0xFF, "Credits"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                ConnId = bitBuilder.RemoveBitsAsUint(8);
                Credits = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(ConnId, 8);
                bitBuilder.AddBitsAsUint(Credits, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfEntries = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.EntryList.Count; i++) UserFields.EntryList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfEntries, 8);
            foreach (var entry in UserFields.EntryList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreGenericErrorNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x7;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CoreGenericErrorNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreGetConfigCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x3;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CoreGetConfigRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Get Config Cmd"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfParameters;
            /// <summary>Setting the count grows ParameterIdList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfParameters
            {
                get { return _NumberOfParameters; }
                set
                {
                    _NumberOfParameters = FieldValue.Checked(value, 0xFF, "NumberOfParameters");
                    while (ParameterIdList.Count < (int)_NumberOfParameters) ParameterIdList.Add(0);
                    while (ParameterIdList.Count > (int)_NumberOfParameters) ParameterIdList.RemoveAt(ParameterIdList.Count - 1);
                }
            }
            private readonly List<UInt32> _ParameterIdList = new List<UInt32>();
            public List<UInt32> ParameterIdList { get { return _ParameterIdList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ParameterIdList.Count; i++) UserFields.ParameterIdList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfParameters, 8);
            foreach (UInt32 element in UserFields.ParameterIdList) bitBuilder.AddBitsAsUint(element, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreGetConfigRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x3;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Get Config Rsp"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfParameters;
            /// <summary>Setting the count grows ParameterList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfParameters
            {
                get { return _NumberOfParameters; }
                set
                {
                    _NumberOfParameters = FieldValue.Checked(value, 0xFF, "NumberOfParameters");
                    while (ParameterList.Count < (int)_NumberOfParameters) ParameterList.Add(new ParameterSubField());
                    while (ParameterList.Count > (int)_NumberOfParameters) ParameterList.RemoveAt(ParameterList.Count - 1);
                }
            }
            private readonly List<ParameterSubField> _ParameterList = new List<ParameterSubField>();
            public List<ParameterSubField> ParameterList { get { return _ParameterList; } }
        }
        public class ParameterSubField
        {
            private UInt32 _Id;
            public UInt32 Id { get { return _Id; } set { _Id = FieldValue.Checked(value, 0xFF, "Id"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows ValueList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (ValueList.Count < (int)_Length) ValueList.Add(0);
                    while (ValueList.Count > (int)_Length) ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            private readonly List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList { get { return _ValueList; } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Id = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < ValueList.Count; i++) ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Id, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in ValueList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ParameterList.Count; i++) UserFields.ParameterList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfParameters, 8);
            foreach (var entry in UserFields.ParameterList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreInitCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x1;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CoreInitRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Init Cmd"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreInitRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x1;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Init Rsp"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NfccFeatures;
            public UInt32 NfccFeatures { get { return _NfccFeatures; } set { _NfccFeatures = FieldValue.Checked(value, 0xFFFFFFFF, "NfccFeatures"); } }
            private UInt32 _NumberOfSupportedRfInterfaces;
            /// <summary>Setting the count grows SupportedRfInterfaceList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfSupportedRfInterfaces
            {
                get { return _NumberOfSupportedRfInterfaces; }
                set
                {
                    _NumberOfSupportedRfInterfaces = FieldValue.Checked(value, 0xFF, "NumberOfSupportedRfInterfaces");
                    while (SupportedRfInterfaceList.Count < (int)_NumberOfSupportedRfInterfaces) SupportedRfInterfaceList.Add(0);
                    while (SupportedRfInterfaceList.Count > (int)_NumberOfSupportedRfInterfaces) SupportedRfInterfaceList.RemoveAt(SupportedRfInterfaceList.Count - 1);
                }
            }
            private readonly List<UInt32> _SupportedRfInterfaceList = new List<UInt32>();
            public List<UInt32> SupportedRfInterfaceList { get { return _SupportedRfInterfaceList; } }
            private UInt32 _MaxLogicalConnections;
            public UInt32 MaxLogicalConnections { get { return _MaxLogicalConnections; } set { _MaxLogicalConnections = FieldValue.Checked(value, 0xFF, "MaxLogicalConnections"); } }
            private UInt32 _MaxRoutingTableSize;
            public UInt32 MaxRoutingTableSize { get { return _MaxRoutingTableSize; } set { _MaxRoutingTableSize = FieldValue.Checked(value, 0xFFFF, "MaxRoutingTableSize"); } }
            private UInt32 _MaxControlPacketPayloadSize;
            public UInt32 MaxControlPacketPayloadSize { get { return _MaxControlPacketPayloadSize; } set { _MaxControlPacketPayloadSize = FieldValue.Checked(value, 0xFF, "MaxControlPacketPayloadSize"); } }
            private UInt32 _MaxSizeForLargeParameters;
            public UInt32 MaxSizeForLargeParameters { get { return _MaxSizeForLargeParameters; } set { _MaxSizeForLargeParameters = FieldValue.Checked(value, 0xFFFF, "MaxSizeForLargeParameters"); } }
            private UInt32 _ManufacturerId;
            public UInt32 ManufacturerId { get { return _ManufacturerId; } set { _ManufacturerId = FieldValue.Checked(value, 0xFF, "ManufacturerId"); } }
            private UInt32 _ManufacturerSpecificInformation;
            public UInt32 ManufacturerSpecificInformation { get { return _ManufacturerSpecificInformation; } set { _ManufacturerSpecificInformation = FieldValue.Checked(value, 0xFFFFFFFF, "ManufacturerSpecificInformation"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NfccFeatures = bitBuilder.RemoveBitsAsUint(32);
            UserFields.NumberOfSupportedRfInterfaces = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.SupportedRfInterfaceList.Count; i++) UserFields.SupportedRfInterfaceList[i] = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MaxLogicalConnections = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MaxRoutingTableSize = bitBuilder.RemoveBitsAsUint(16);
            UserFields.MaxControlPacketPayloadSize = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MaxSizeForLargeParameters = bitBuilder.RemoveBitsAsUint(16);
            UserFields.ManufacturerId = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ManufacturerSpecificInformation = bitBuilder.RemoveBitsAsUint(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NfccFeatures, 32);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfSupportedRfInterfaces, 8);
            foreach (UInt32 element in UserFields.SupportedRfInterfaceList) bitBuilder.AddBitsAsUint(element, 8);
            bitBuilder.AddBitsAsUint(UserFields.MaxLogicalConnections, 8);
            bitBuilder.AddBitsAsUint(UserFields.MaxRoutingTableSize, 16);
            bitBuilder.AddBitsAsUint(UserFields.MaxControlPacketPayloadSize, 8);
            bitBuilder.AddBitsAsUint(UserFields.MaxSizeForLargeParameters, 16);
            bitBuilder.AddBitsAsUint(UserFields.ManufacturerId, 8);
            bitBuilder.AddBitsAsUint(UserFields.ManufacturerSpecificInformation, 32);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreInterfaceErrorNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x8;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new CoreInterfaceErrorNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _ConnId;
            public UInt32 ConnId { get { return _ConnId; } set { _ConnId = FieldValue.Checked(value, 0xFF, "ConnId"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ConnId = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.ConnId, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreResetCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x0;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CoreResetRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Reset Cmd"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ResetType;
            public UInt32 ResetType { get { return _ResetType; } set { _ResetType = FieldValue.Checked(value, 0xFF, "ResetType"); } }
            public enum ResetTypeEnum { KeepConfiguration, ResetConfiguration, InvalidResetTypeValue }
            public static class ResetTypeInfo
            {
                public static ResetTypeEnum ValueToResetType(UInt32 value)
                {
                    if (value == 0x0) return ResetTypeEnum.KeepConfiguration;
                    if (value == 0x1) return ResetTypeEnum.ResetConfiguration;
                    return ResetTypeEnum.InvalidResetTypeValue;
                }
                public static UInt32 ResetTypeToValue(ResetTypeEnum enumItem)
                {
                    if (enumItem == ResetTypeEnum.KeepConfiguration) return 0x0;
                    if (enumItem == ResetTypeEnum.ResetConfiguration) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String ResetTypeToString(ResetTypeEnum enumItem)
                {
                    if (enumItem == ResetTypeEnum.KeepConfiguration) return "Keep Configuration";
                    if (enumItem == ResetTypeEnum.ResetConfiguration) return "Reset Configuration";
                    return "Invalid ResetType Value";
                }
                public static String ResetTypeToDescription() { return "0x0 = Keep Configuration" + Environment.NewLine + "0x1 = Reset Configuration" + Environment.NewLine + ""; }
            }
            public void SetResetTypeAsResetTypeEnum(ResetTypeEnum enumItem) { ResetType = ResetTypeInfo.ResetTypeToValue(enumItem); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ResetType = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.ResetType, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreResetNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x0;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Reset Ntf"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ReasonCode;
            public UInt32 ReasonCode { get { return _ReasonCode; } set { _ReasonCode = FieldValue.Checked(value, 0xFF, "ReasonCode"); } }
            private UInt32 _ConfigurationStatus;
            public UInt32 ConfigurationStatus { get { return _ConfigurationStatus; } set { _ConfigurationStatus = FieldValue.Checked(value, 0xFF, "ConfigurationStatus"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.ReasonCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ConfigurationStatus = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.ReasonCode, 8);
            bitBuilder.AddBitsAsUint(UserFields.ConfigurationStatus, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreResetRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x0;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Reset Rsp"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NciVersion;
            public UInt32 NciVersion { get { return _NciVersion; } set { _NciVersion = FieldValue.Checked(value, 0xFF, "NciVersion"); } }
            private UInt32 _ConfigurationStatus;
            public UInt32 ConfigurationStatus { get { return _ConfigurationStatus; } set { _ConfigurationStatus = FieldValue.Checked(value, 0xFF, "ConfigurationStatus"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NciVersion = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ConfigurationStatus = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NciVersion, 8);
            bitBuilder.AddBitsAsUint(UserFields.ConfigurationStatus, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreSetConfigCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x2;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(CoreSetConfigRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Set Config Cmd"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfParameters;
            /// <summary>Setting the count grows ParameterList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfParameters
            {
                get { return _NumberOfParameters; }
                set
                {
                    _NumberOfParameters = FieldValue.Checked(value, 0xFF, "NumberOfParameters");
                    while (ParameterList.Count < (int)_NumberOfParameters) ParameterList.Add(new ParameterSubField());
                    while (ParameterList.Count > (int)_NumberOfParameters) ParameterList.RemoveAt(ParameterList.Count - 1);
                }
            }
            private readonly List<ParameterSubField> _ParameterList = new List<ParameterSubField>();
            public List<ParameterSubField> ParameterList { get { return _ParameterList; } }
        }
        public class ParameterSubField
        {
            private UInt32 _Id;
            public UInt32 Id { get { return _Id; } set { _Id = FieldValue.Checked(value, 0xFF, "Id"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows ValueList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (ValueList.Count < (int)_Length) ValueList.Add(0);
                    while (ValueList.Count > (int)_Length) ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            private readonly List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList { get { return _ValueList; } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Id = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < ValueList.Count; i++) ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Id, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in ValueList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ParameterList.Count; i++) UserFields.ParameterList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfParameters, 8);
            foreach (var entry in UserFields.ParameterList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class CoreSetConfigRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x0;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x2;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NciPacketInfo(this, "Core Set Config Rsp"); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfParameters;
            /// <summary>Setting the count grows ParameterIdList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfParameters
            {
                get { return _NumberOfParameters; }
                set
                {
                    _NumberOfParameters = FieldValue.Checked(value, 0xFF, "NumberOfParameters");
                    while (ParameterIdList.Count < (int)_NumberOfParameters) ParameterIdList.Add(0);
                    while (ParameterIdList.Count > (int)_NumberOfParameters) ParameterIdList.RemoveAt(ParameterIdList.Count - 1);
                }
            }
            private readonly List<UInt32> _ParameterIdList = new List<UInt32>();
            public List<UInt32> ParameterIdList { get { return _ParameterIdList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ParameterIdList.Count; i++) UserFields.ParameterIdList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfParameters, 8);
            foreach (UInt32 element in UserFields.ParameterIdList) bitBuilder.AddBitsAsUint(element, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class Data : SELSATRO.Framework.PacketBase
    {
        private UInt32 _Pbf;
        private UInt32 _Rfu;
        public UInt32 Pbf { get { return _Pbf; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Data; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new DataInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _ConnId;
            public UInt32 ConnId { get { return _ConnId; } set { _ConnId = FieldValue.Checked(value, 0xF, "ConnId"); } }
            private UInt32 _PayloadLength;
            /// <summary>Setting the count grows PayloadList with new entries or trims it from the end.</summary>
            public UInt32 PayloadLength
            {
                get { return _PayloadLength; }
                set
                {
                    _PayloadLength = FieldValue.Checked(value, 0xFF, "PayloadLength");
                    while (PayloadList.Count < (int)_PayloadLength) PayloadList.Add(0);
                    while (PayloadList.Count > (int)_PayloadLength) PayloadList.RemoveAt(PayloadList.Count - 1);
                }
            }
            private readonly List<UInt32> _PayloadList = new List<UInt32>();
            public List<UInt32> PayloadList { get { return _PayloadList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != 0x0) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            UserFields.ConnId = bitBuilder.RemoveBitsAsUint(4);
            _Rfu = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PayloadList.Count; i++) UserFields.PayloadList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(0x0, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(UserFields.ConnId, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 8);
            bitBuilder.AddBitsAsUint(UserFields.PayloadLength, 8);
            foreach (UInt32 element in UserFields.PayloadList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class GenericCommand : SELSATRO.Framework.PacketBase
    {
        private UInt32 _Pbf;
        private UInt32 _Rfu;
        public UInt32 Pbf { get { return _Pbf; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(GenericResponse) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GenericCommandInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Gid;
            public UInt32 Gid { get { return _Gid; } set { _Gid = FieldValue.Checked(value, 0xF, "Gid"); } }
            private UInt32 _Oid;
            public UInt32 Oid { get { return _Oid; } set { _Oid = FieldValue.Checked(value, 0x3F, "Oid"); } }
            private UInt32 _PayloadLength;
            /// <summary>Setting the count grows PayloadList with new entries or trims it from the end.</summary>
            public UInt32 PayloadLength
            {
                get { return _PayloadLength; }
                set
                {
                    _PayloadLength = FieldValue.Checked(value, 0xFF, "PayloadLength");
                    while (PayloadList.Count < (int)_PayloadLength) PayloadList.Add(0);
                    while (PayloadList.Count > (int)_PayloadLength) PayloadList.RemoveAt(PayloadList.Count - 1);
                }
            }
            private readonly List<UInt32> _PayloadList = new List<UInt32>();
            public List<UInt32> PayloadList { get { return _PayloadList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != 0x1) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Gid = bitBuilder.RemoveBitsAsUint(4);
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            UserFields.Oid = bitBuilder.RemoveBitsAsUint(6);
            UserFields.PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PayloadList.Count; i++) UserFields.PayloadList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(0x1, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(UserFields.Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(UserFields.Oid, 6);
            bitBuilder.AddBitsAsUint(UserFields.PayloadLength, 8);
            foreach (UInt32 element in UserFields.PayloadList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class GenericNotification : SELSATRO.Framework.PacketBase
    {
        private UInt32 _Pbf;
        private UInt32 _Rfu;
        public UInt32 Pbf { get { return _Pbf; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GenericNotificationInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Gid;
            public UInt32 Gid { get { return _Gid; } set { _Gid = FieldValue.Checked(value, 0xF, "Gid"); } }
            private UInt32 _Oid;
            public UInt32 Oid { get { return _Oid; } set { _Oid = FieldValue.Checked(value, 0x3F, "Oid"); } }
            private UInt32 _PayloadLength;
            /// <summary>Setting the count grows PayloadList with new entries or trims it from the end.</summary>
            public UInt32 PayloadLength
            {
                get { return _PayloadLength; }
                set
                {
                    _PayloadLength = FieldValue.Checked(value, 0xFF, "PayloadLength");
                    while (PayloadList.Count < (int)_PayloadLength) PayloadList.Add(0);
                    while (PayloadList.Count > (int)_PayloadLength) PayloadList.RemoveAt(PayloadList.Count - 1);
                }
            }
            private readonly List<UInt32> _PayloadList = new List<UInt32>();
            public List<UInt32> PayloadList { get { return _PayloadList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != 0x3) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Gid = bitBuilder.RemoveBitsAsUint(4);
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            UserFields.Oid = bitBuilder.RemoveBitsAsUint(6);
            UserFields.PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PayloadList.Count; i++) UserFields.PayloadList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(0x3, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(UserFields.Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(UserFields.Oid, 6);
            bitBuilder.AddBitsAsUint(UserFields.PayloadLength, 8);
            foreach (UInt32 element in UserFields.PayloadList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class GenericResponse : SELSATRO.Framework.PacketBase
    {
        private UInt32 _Pbf;
        private UInt32 _Rfu;
        public UInt32 Pbf { get { return _Pbf; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new GenericResponseInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Gid;
            public UInt32 Gid { get { return _Gid; } set { _Gid = FieldValue.Checked(value, 0xF, "Gid"); } }
            private UInt32 _Oid;
            public UInt32 Oid { get { return _Oid; } set { _Oid = FieldValue.Checked(value, 0x3F, "Oid"); } }
            private UInt32 _PayloadLength;
            /// <summary>Setting the count grows PayloadList with new entries or trims it from the end.</summary>
            public UInt32 PayloadLength
            {
                get { return _PayloadLength; }
                set
                {
                    _PayloadLength = FieldValue.Checked(value, 0xFF, "PayloadLength");
                    while (PayloadList.Count < (int)_PayloadLength) PayloadList.Add(0);
                    while (PayloadList.Count > (int)_PayloadLength) PayloadList.RemoveAt(PayloadList.Count - 1);
                }
            }
            private readonly List<UInt32> _PayloadList = new List<UInt32>();
            public List<UInt32> PayloadList { get { return _PayloadList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != 0x2) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Gid = bitBuilder.RemoveBitsAsUint(4);
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            UserFields.Oid = bitBuilder.RemoveBitsAsUint(6);
            UserFields.PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PayloadList.Count; i++) UserFields.PayloadList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(0x2, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(UserFields.Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(UserFields.Oid, 6);
            bitBuilder.AddBitsAsUint(UserFields.PayloadLength, 8);
            foreach (UInt32 element in UserFields.PayloadList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class MemoryAccessPeekCmd : SELSATRO.Framework.PacketBase
    {
        public override void SetDefaultValues() { UserFields.AccessType = 0; }
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0xF;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x2;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MemoryAccessRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MemoryAccessPeekCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _AccessType;
            public UInt32 AccessType { get { return _AccessType; } set { _AccessType = FieldValue.Checked(value, 0x1, "AccessType"); } }
            private UInt32 _Rfu2;
            public UInt32 Rfu2 { get { return _Rfu2; } set { _Rfu2 = FieldValue.Checked(value, 0x1F, "Rfu2"); } }
            private UInt32 _ItemSize;
            public UInt32 ItemSize { get { return _ItemSize; } set { _ItemSize = FieldValue.Checked(value, 0x3, "ItemSize"); } }
            private UInt32 _StartAddress;
            public UInt32 StartAddress { get { return _StartAddress; } set { _StartAddress = FieldValue.Checked(value, 0xFFFFFFFF, "StartAddress"); } }
            private UInt32 _NumberOfItems;
            public UInt32 NumberOfItems { get { return _NumberOfItems; } set { _NumberOfItems = FieldValue.Checked(value, 0xFF, "NumberOfItems"); } }
            private UInt32 _AddressDelta;
            public UInt32 AddressDelta { get { return _AddressDelta; } set { _AddressDelta = FieldValue.Checked(value, 0xFF, "AddressDelta"); } }
            private UInt32 _AccessDelay;
            public UInt32 AccessDelay { get { return _AccessDelay; } set { _AccessDelay = FieldValue.Checked(value, 0xFFFF, "AccessDelay"); } }
            public void SetItemSizeAsMemoryAccessItemSizeEnum(MemoryAccessItemSizeEnum enumItem) { ItemSize = MemoryAccessItemSizeInfo.MemoryAccessItemSizeToValue(enumItem); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.AccessType = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Rfu2 = bitBuilder.RemoveBitsAsUint(5);
            UserFields.ItemSize = bitBuilder.RemoveBitsAsUint(2);
            UserFields.StartAddress = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.NumberOfItems = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AddressDelta = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AccessDelay = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.AccessType != 0) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.AccessType, 1);
            bitBuilder.AddBitsAsUint(UserFields.Rfu2, 5);
            bitBuilder.AddBitsAsUint(UserFields.ItemSize, 2);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.StartAddress, 32);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfItems, 8);
            bitBuilder.AddBitsAsUint(UserFields.AddressDelta, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.AccessDelay, 16);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class MemoryAccessPokeCmd : SELSATRO.Framework.PacketBase
    {
        public override void SetDefaultValues() { UserFields.AccessType = 1; }
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0xF;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x2;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MemoryAccessRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MemoryAccessPokeCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _AccessType;
            public UInt32 AccessType { get { return _AccessType; } set { _AccessType = FieldValue.Checked(value, 0x1, "AccessType"); } }
            private UInt32 _Rfu2;
            public UInt32 Rfu2 { get { return _Rfu2; } set { _Rfu2 = FieldValue.Checked(value, 0x1F, "Rfu2"); } }
            private UInt32 _ItemSize;
            public UInt32 ItemSize { get { return _ItemSize; } set { _ItemSize = FieldValue.Checked(value, 0x3, "ItemSize"); } }
            private UInt32 _StartAddress;
            public UInt32 StartAddress { get { return _StartAddress; } set { _StartAddress = FieldValue.Checked(value, 0xFFFFFFFF, "StartAddress"); } }
            private UInt32 _NumberOfItems;
            /// <summary>Setting the count grows DataListOfLists with new entries or trims it from the end.</summary>
            public UInt32 NumberOfItems
            {
                get { return _NumberOfItems; }
                set
                {
                    _NumberOfItems = FieldValue.Checked(value, 0xFF, "NumberOfItems");
                    while (DataListOfLists.Count < (int)_NumberOfItems) DataListOfLists.Add(new List<UInt32>(new UInt32[1 << (int)(_ItemSize & 0x3)]));
                    while (DataListOfLists.Count > (int)_NumberOfItems) DataListOfLists.RemoveAt(DataListOfLists.Count - 1);
                }
            }
            private UInt32 _AddressDelta;
            public UInt32 AddressDelta { get { return _AddressDelta; } set { _AddressDelta = FieldValue.Checked(value, 0xFF, "AddressDelta"); } }
            private UInt32 _AccessDelay;
            public UInt32 AccessDelay { get { return _AccessDelay; } set { _AccessDelay = FieldValue.Checked(value, 0xFFFF, "AccessDelay"); } }
            private readonly List<List<UInt32>> _DataListOfLists = new List<List<UInt32>>();
            public List<List<UInt32>> DataListOfLists { get { return _DataListOfLists; } }
            public void SetItemSizeAsMemoryAccessItemSizeEnum(MemoryAccessItemSizeEnum enumItem) { ItemSize = MemoryAccessItemSizeInfo.MemoryAccessItemSizeToValue(enumItem); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.AccessType = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Rfu2 = bitBuilder.RemoveBitsAsUint(5);
            UserFields.ItemSize = bitBuilder.RemoveBitsAsUint(2);
            UserFields.StartAddress = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.NumberOfItems = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AddressDelta = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AccessDelay = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            for (int i = 0; i < UserFields.DataListOfLists.Count; i++)
                for (int j = 0; j < UserFields.DataListOfLists[i].Count; j++) UserFields.DataListOfLists[i][j] = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.AccessType != 1) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.AccessType, 1);
            bitBuilder.AddBitsAsUint(UserFields.Rfu2, 5);
            bitBuilder.AddBitsAsUint(UserFields.ItemSize, 2);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.StartAddress, 32);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfItems, 8);
            bitBuilder.AddBitsAsUint(UserFields.AddressDelta, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.AccessDelay, 16);
            foreach (List<UInt32> item in UserFields.DataListOfLists) foreach (UInt32 element in item) bitBuilder.AddBitsAsUint(element, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class MemoryAccessRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0xF;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x2;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MemoryAccessRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _ItemSize;
            public UInt32 ItemSize { get { return _ItemSize; } set { _ItemSize = FieldValue.Checked(value, 0xFF, "ItemSize"); } }
            private UInt32 _NumberOfItems;
            /// <summary>Setting the count grows DataListOfLists with new entries or trims it from the end.</summary>
            public UInt32 NumberOfItems
            {
                get { return _NumberOfItems; }
                set
                {
                    _NumberOfItems = FieldValue.Checked(value, 0xFF, "NumberOfItems");
                    while (DataListOfLists.Count < (int)_NumberOfItems) DataListOfLists.Add(new List<UInt32>(new UInt32[1 << (int)(_ItemSize & 0x3)]));
                    while (DataListOfLists.Count > (int)_NumberOfItems) DataListOfLists.RemoveAt(DataListOfLists.Count - 1);
                }
            }
            private readonly List<List<UInt32>> _DataListOfLists = new List<List<UInt32>>();
            public List<List<UInt32>> DataListOfLists { get { return _DataListOfLists; } }
            public void SetItemSizeAsMemoryAccessItemSizeEnum(MemoryAccessItemSizeEnum enumItem) { ItemSize = MemoryAccessItemSizeInfo.MemoryAccessItemSizeToValue(enumItem); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ItemSize = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfItems = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataListOfLists.Count; i++)
                for (int j = 0; j < UserFields.DataListOfLists[i].Count; j++) UserFields.DataListOfLists[i][j] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.ItemSize, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfItems, 8);
            foreach (List<UInt32> item in UserFields.DataListOfLists) foreach (UInt32 element in item) bitBuilder.AddBitsAsUint(element, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class NfceeDiscoverCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x2;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x0;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(NfceeDiscoverRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NfceeDiscoverCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _DiscoveryAction;
            public UInt32 DiscoveryAction { get { return _DiscoveryAction; } set { _DiscoveryAction = FieldValue.Checked(value, 0xFF, "DiscoveryAction"); } }
            public enum DiscoveryActionEnum { DISABLE, ENABLE, InvalidDiscoveryActionValue }
            public static class DiscoveryActionInfo
            {
                public static DiscoveryActionEnum ValueToDiscoveryAction(UInt32 value)
                {
                    if (value == 0x0) return DiscoveryActionEnum.DISABLE;
                    if (value == 0x1) return DiscoveryActionEnum.ENABLE;
                    return DiscoveryActionEnum.InvalidDiscoveryActionValue;
                }
                public static UInt32 DiscoveryActionToValue(DiscoveryActionEnum enumItem)
                {
                    if (enumItem == DiscoveryActionEnum.DISABLE) return 0x0;
                    if (enumItem == DiscoveryActionEnum.ENABLE) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String DiscoveryActionToString(DiscoveryActionEnum enumItem)
                {
                    if (enumItem == DiscoveryActionEnum.DISABLE) return "Disable NFCEE Discovery";
                    if (enumItem == DiscoveryActionEnum.ENABLE) return "Enable NFCEE Discovery";
                    return "Invalid DiscoveryAction Value";
                }
                public static String DiscoveryActionToDescription() { return "0x0 = Disable NFCEE Discovery" + Environment.NewLine + "0x1 = Enable NFCEE Discovery" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.DiscoveryAction = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.DiscoveryAction, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class NfceeDiscoverNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x2;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x0;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NfceeDiscoverNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NfceeId;
            public UInt32 NfceeId { get { return _NfceeId; } set { _NfceeId = FieldValue.Checked(value, 0xFF, "NfceeId"); } }
            private UInt32 _NfceeStatus;
            public UInt32 NfceeStatus { get { return _NfceeStatus; } set { _NfceeStatus = FieldValue.Checked(value, 0xFF, "NfceeStatus"); } }
            private UInt32 _NumberOfProtocolInformationEntries;
            /// <summary>Setting the count grows SupportedNfceeProtocolsList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfProtocolInformationEntries
            {
                get { return _NumberOfProtocolInformationEntries; }
                set
                {
                    _NumberOfProtocolInformationEntries = FieldValue.Checked(value, 0xFF, "NumberOfProtocolInformationEntries");
                    while (SupportedNfceeProtocolsList.Count < (int)_NumberOfProtocolInformationEntries) SupportedNfceeProtocolsList.Add(0);
                    while (SupportedNfceeProtocolsList.Count > (int)_NumberOfProtocolInformationEntries) SupportedNfceeProtocolsList.RemoveAt(SupportedNfceeProtocolsList.Count - 1);
                }
            }
            private readonly List<UInt32> _SupportedNfceeProtocolsList = new List<UInt32>();
            public List<UInt32> SupportedNfceeProtocolsList { get { return _SupportedNfceeProtocolsList; } }
            private UInt32 _NumberOfNfceeInformationTlvs;
            /// <summary>Setting the count grows NfceeInformationTlvList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfNfceeInformationTlvs
            {
                get { return _NumberOfNfceeInformationTlvs; }
                set
                {
                    _NumberOfNfceeInformationTlvs = FieldValue.Checked(value, 0xFF, "NumberOfNfceeInformationTlvs");
                    while (NfceeInformationTlvList.Count < (int)_NumberOfNfceeInformationTlvs) NfceeInformationTlvList.Add(new NfceeInformationTlvSubField());
                    while (NfceeInformationTlvList.Count > (int)_NumberOfNfceeInformationTlvs) NfceeInformationTlvList.RemoveAt(NfceeInformationTlvList.Count - 1);
                }
            }
            private readonly List<NfceeInformationTlvSubField> _NfceeInformationTlvList = new List<NfceeInformationTlvSubField>();
            public List<NfceeInformationTlvSubField> NfceeInformationTlvList { get { return _NfceeInformationTlvList; } }
            public enum NfceeStatusEnum { ENABLED, DISABLED, UNRESPONSIVE, InvalidNfceeStatusValue }
            public static class NfceeStatusInfo
            {
                public static NfceeStatusEnum ValueToNfceeStatus(UInt32 value)
                {
                    if (value == 0x0) return NfceeStatusEnum.ENABLED;
                    if (value == 0x1) return NfceeStatusEnum.DISABLED;
                    if (value == 0x2) return NfceeStatusEnum.UNRESPONSIVE;
                    return NfceeStatusEnum.InvalidNfceeStatusValue;
                }
                public static UInt32 NfceeStatusToValue(NfceeStatusEnum enumItem)
                {
                    if (enumItem == NfceeStatusEnum.ENABLED) return 0x0;
                    if (enumItem == NfceeStatusEnum.DISABLED) return 0x1;
                    if (enumItem == NfceeStatusEnum.UNRESPONSIVE) return 0x2;
                    return 0xFFFFFFFF;
                }
                public static String NfceeStatusToString(NfceeStatusEnum enumItem)
                {
                    if (enumItem == NfceeStatusEnum.ENABLED) return "NFCEE connected and enabled";
                    if (enumItem == NfceeStatusEnum.DISABLED) return "NFCEE connected and disabled";
                    if (enumItem == NfceeStatusEnum.UNRESPONSIVE) return "NFCEE removed";
                    return "Invalid NfceeStatus Value";
                }
                public static String NfceeStatusToDescription() { return "0x0 = NFCEE connected and enabled" + Environment.NewLine + "0x1 = NFCEE connected and disabled" + Environment.NewLine + "0x2 = NFCEE removed" + Environment.NewLine + ""; }
            }
        }
        public class NfceeInformationTlvSubField
        {
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows ValueList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (ValueList.Count < (int)_Length) ValueList.Add(0);
                    while (ValueList.Count > (int)_Length) ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            private readonly List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList { get { return _ValueList; } }
            public enum TypeEnum { HARDWARE_REGISTRATION_IDENTITY, ATR_BYTES, T3T_COMMAND_SET_INTERFACE, HCI_NETWORK, PROPRIETARY, InvalidTypeValue }
            public static class TypeInfo
            {
                public static TypeEnum ValueToType(UInt32 value)
                {
                    if (value == 0x0) return TypeEnum.HARDWARE_REGISTRATION_IDENTITY;
                    if (value == 0x1) return TypeEnum.ATR_BYTES;
                    if (value == 0x2) return TypeEnum.T3T_COMMAND_SET_INTERFACE;
                    if (value == 0x3) return TypeEnum.HCI_NETWORK;
                    if (value >= 0xA0 && value <= 0xFF) return TypeEnum.PROPRIETARY;
                    return TypeEnum.InvalidTypeValue;
                }
                public static UInt32 TypeToValue(TypeEnum enumItem)
                {
                    if (enumItem == TypeEnum.HARDWARE_REGISTRATION_IDENTITY) return 0x0;
                    if (enumItem == TypeEnum.ATR_BYTES) return 0x1;
                    if (enumItem == TypeEnum.T3T_COMMAND_SET_INTERFACE) return 0x2;
                    if (enumItem == TypeEnum.HCI_NETWORK) return 0x3;
                    if (enumItem == TypeEnum.PROPRIETARY) return 0xA0;
                    return 0xFFFFFFFF;
                }
                public static String TypeToString(TypeEnum enumItem)
                {
                    if (enumItem == TypeEnum.HARDWARE_REGISTRATION_IDENTITY) return "Hardware / Registration Identification";
                    if (enumItem == TypeEnum.ATR_BYTES) return "ATR Bytes";
                    if (enumItem == TypeEnum.T3T_COMMAND_SET_INTERFACE) return "T3T Command Set Interface Supplementary Information";
                    if (enumItem == TypeEnum.HCI_NETWORK) return "HCI Network Specific Information";
                    if (enumItem == TypeEnum.PROPRIETARY) return "Proprietary";
                    return "Invalid Type Value";
                }
                public static String TypeToDescription() { return "0x0 = Hardware / Registration Identification" + Environment.NewLine + "0x1 = ATR Bytes" + Environment.NewLine + "0x2 = T3T Command Set Interface Supplementary Information" + Environment.NewLine + "0x3 = HCI Network Specific Information" + Environment.NewLine + "0xA0-0xFF = Proprietary" + Environment.NewLine + ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Type = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < ValueList.Count; i++) ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Type, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in ValueList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NfceeId = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NfceeStatus = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfProtocolInformationEntries = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.SupportedNfceeProtocolsList.Count; i++) UserFields.SupportedNfceeProtocolsList[i] = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfNfceeInformationTlvs = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.NfceeInformationTlvList.Count; i++) UserFields.NfceeInformationTlvList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NfceeId, 8);
            bitBuilder.AddBitsAsUint(UserFields.NfceeStatus, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfProtocolInformationEntries, 8);
            foreach (UInt32 element in UserFields.SupportedNfceeProtocolsList) bitBuilder.AddBitsAsUint(element, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfNfceeInformationTlvs, 8);
            foreach (var entry in UserFields.NfceeInformationTlvList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class NfceeDiscoverRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x2;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x0;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NfceeDiscoverRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfNfcees;
            public UInt32 NumberOfNfcees { get { return _NumberOfNfcees; } set { _NumberOfNfcees = FieldValue.Checked(value, 0xFF, "NumberOfNfcees"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfNfcees = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfNfcees, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class NfceeModeSetCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x2;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x1;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(NfceeModeSetRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NfceeModeSetCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NfceeId;
            public UInt32 NfceeId { get { return _NfceeId; } set { _NfceeId = FieldValue.Checked(value, 0xFF, "NfceeId"); } }
            private UInt32 _NfceeMode;
            public UInt32 NfceeMode { get { return _NfceeMode; } set { _NfceeMode = FieldValue.Checked(value, 0xFF, "NfceeMode"); } }
            public enum NfceeModeEnum { DISABLE, ENABLE, InvalidNfceeModeValue }
            public static class NfceeModeInfo
            {
                public static NfceeModeEnum ValueToNfceeMode(UInt32 value)
                {
                    if (value == 0x0) return NfceeModeEnum.DISABLE;
                    if (value == 0x1) return NfceeModeEnum.ENABLE;
                    return NfceeModeEnum.InvalidNfceeModeValue;
                }
                public static UInt32 NfceeModeToValue(NfceeModeEnum enumItem)
                {
                    if (enumItem == NfceeModeEnum.DISABLE) return 0x0;
                    if (enumItem == NfceeModeEnum.ENABLE) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String NfceeModeToString(NfceeModeEnum enumItem)
                {
                    if (enumItem == NfceeModeEnum.DISABLE) return "Disable the connected NFCEE";
                    if (enumItem == NfceeModeEnum.ENABLE) return "Enable the connected NFCEE";
                    return "Invalid NfceeMode Value";
                }
                public static String NfceeModeToDescription() { return "0x0 = Disable the connected NFCEE" + Environment.NewLine + "0x1 = Enable the connected NFCEE" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NfceeId = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NfceeMode = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NfceeId, 8);
            bitBuilder.AddBitsAsUint(UserFields.NfceeMode, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class NfceeModeSetRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x2;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x1;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new NfceeModeSetRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RawData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Data; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RawDataInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (DataList.Count < (int)_Length) DataList.Add(0);
                    while (DataList.Count > (int)_Length) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadI2c : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadI2cInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFF, "Length"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadI2cRegister : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadI2cRegisterInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFF, "Length"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.RegisterAddress = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            return bitBuilder.ToString();
        }
    }

    public class ReadI2cResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ReadI2cResponseInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (DataList.Count < (int)_Length) DataList.Add(0);
                    while (DataList.Count > (int)_Length) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDeactivateCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x6;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(RfDeactivateRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDeactivateCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _DeactivationType;
            public UInt32 DeactivationType { get { return _DeactivationType; } set { _DeactivationType = FieldValue.Checked(value, 0xFF, "DeactivationType"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.DeactivationType = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.DeactivationType, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDeactivateNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x6;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDeactivateNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _DeactivationType;
            public UInt32 DeactivationType { get { return _DeactivationType; } set { _DeactivationType = FieldValue.Checked(value, 0xFF, "DeactivationType"); } }
            private UInt32 _DeactivationReason;
            public UInt32 DeactivationReason { get { return _DeactivationReason; } set { _DeactivationReason = FieldValue.Checked(value, 0xFF, "DeactivationReason"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.DeactivationType = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DeactivationReason = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.DeactivationType, 8);
            bitBuilder.AddBitsAsUint(UserFields.DeactivationReason, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDeactivateRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x6;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDeactivateRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDiscoverCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x3;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(RfDiscoverRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDiscoverCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfConfigurations;
            /// <summary>Setting the count grows ConfigurationList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfConfigurations
            {
                get { return _NumberOfConfigurations; }
                set
                {
                    _NumberOfConfigurations = FieldValue.Checked(value, 0xFF, "NumberOfConfigurations");
                    while (ConfigurationList.Count < (int)_NumberOfConfigurations) ConfigurationList.Add(new ConfigurationSubField());
                    while (ConfigurationList.Count > (int)_NumberOfConfigurations) ConfigurationList.RemoveAt(ConfigurationList.Count - 1);
                }
            }
            private readonly List<ConfigurationSubField> _ConfigurationList = new List<ConfigurationSubField>();
            public List<ConfigurationSubField> ConfigurationList { get { return _ConfigurationList; } }
        }
        public class ConfigurationSubField
        {
            private UInt32 _RfTechnologyAndMode;
            public UInt32 RfTechnologyAndMode { get { return _RfTechnologyAndMode; } set { _RfTechnologyAndMode = FieldValue.Checked(value, 0xFF, "RfTechnologyAndMode"); } }
            private UInt32 _DiscoveryFrequency;
            public UInt32 DiscoveryFrequency { get { return _DiscoveryFrequency; } set { _DiscoveryFrequency = FieldValue.Checked(value, 0xFF, "DiscoveryFrequency"); } }
            public enum DiscoveryFrequencyEnum { EVERY_PERIOD, EVERY_NTH_PERIOD, RFU, InvalidDiscoveryFrequencyValue }
            public static class DiscoveryFrequencyInfo
            {
                public static DiscoveryFrequencyEnum ValueToDiscoveryFrequency(UInt32 value)
                {
                    if (value == 0x1) return DiscoveryFrequencyEnum.EVERY_PERIOD;
                    if (value >= 0x2 && value <= 0xA) return DiscoveryFrequencyEnum.EVERY_NTH_PERIOD;
                    if (value >= 0xB && value <= 0xFF) return DiscoveryFrequencyEnum.RFU;
                    return DiscoveryFrequencyEnum.InvalidDiscoveryFrequencyValue;
                }
                public static UInt32 DiscoveryFrequencyToValue(DiscoveryFrequencyEnum enumItem)
                {
                    if (enumItem == DiscoveryFrequencyEnum.EVERY_PERIOD) return 0x1;
                    if (enumItem == DiscoveryFrequencyEnum.EVERY_NTH_PERIOD) return 0x2;
                    if (enumItem == DiscoveryFrequencyEnum.RFU) return 0xB;
                    return 0xFFFFFFFF;
                }
                public static String DiscoveryFrequencyToString(DiscoveryFrequencyEnum enumItem)
                {
                    if (enumItem == DiscoveryFrequencyEnum.EVERY_PERIOD) return "RF Technology and Mode will be executed in every discovery period";
                    if (enumItem == DiscoveryFrequencyEnum.EVERY_NTH_PERIOD) return "Executed in every Nth discovery period";
                    if (enumItem == DiscoveryFrequencyEnum.RFU) return "RFU";
                    return "Invalid DiscoveryFrequency Value";
                }
                public static String DiscoveryFrequencyToDescription() { return "0x1 = RF Technology and Mode will be executed in every discovery period" + Environment.NewLine + "0x2-0xA = Executed in every Nth discovery period" + Environment.NewLine + "0xB-0xFF = RFU" + Environment.NewLine + ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                RfTechnologyAndMode = bitBuilder.RemoveBitsAsUint(8);
                DiscoveryFrequency = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(RfTechnologyAndMode, 8);
                bitBuilder.AddBitsAsUint(DiscoveryFrequency, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfConfigurations = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ConfigurationList.Count; i++) UserFields.ConfigurationList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfConfigurations, 8);
            foreach (var entry in UserFields.ConfigurationList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDiscoverMapCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x0;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(RfDiscoverMapRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDiscoverMapCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfMappingConfigurations;
            /// <summary>Setting the count grows MappingConfigurationList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfMappingConfigurations
            {
                get { return _NumberOfMappingConfigurations; }
                set
                {
                    _NumberOfMappingConfigurations = FieldValue.Checked(value, 0xFF, "NumberOfMappingConfigurations");
                    while (MappingConfigurationList.Count < (int)_NumberOfMappingConfigurations) MappingConfigurationList.Add(new MappingConfigurationSubField());
                    while (MappingConfigurationList.Count > (int)_NumberOfMappingConfigurations) MappingConfigurationList.RemoveAt(MappingConfigurationList.Count - 1);
                }
            }
            private readonly List<MappingConfigurationSubField> _MappingConfigurationList = new List<MappingConfigurationSubField>();
            public List<MappingConfigurationSubField> MappingConfigurationList { get { return _MappingConfigurationList; } }
        }
        public class MappingConfigurationSubField
        {
            private UInt32 _RfProtocol;
            public UInt32 RfProtocol { get { return _RfProtocol; } set { _RfProtocol = FieldValue.Checked(value, 0xFF, "RfProtocol"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _RfInterface;
            public UInt32 RfInterface { get { return _RfInterface; } set { _RfInterface = FieldValue.Checked(value, 0xFF, "RfInterface"); } }
            public enum ModeEnum { POLL, LISTEN, POLL_AND_LISTEN, InvalidModeValue }
            public static class ModeInfo
            {
                public static ModeEnum ValueToMode(UInt32 value)
                {
                    if (value == 0x1) return ModeEnum.POLL;
                    if (value == 0x2) return ModeEnum.LISTEN;
                    if (value == 0x3) return ModeEnum.POLL_AND_LISTEN;
                    return ModeEnum.InvalidModeValue;
                }
                public static UInt32 ModeToValue(ModeEnum enumItem)
                {
                    if (enumItem == ModeEnum.POLL) return 0x1;
                    if (enumItem == ModeEnum.LISTEN) return 0x2;
                    if (enumItem == ModeEnum.POLL_AND_LISTEN) return 0x3;
                    return 0xFFFFFFFF;
                }
                public static String ModeToString(ModeEnum enumItem)
                {
                    if (enumItem == ModeEnum.POLL) return "Poll Mode";
                    if (enumItem == ModeEnum.LISTEN) return "Listen Mode";
                    if (enumItem == ModeEnum.POLL_AND_LISTEN) return "Poll and Listen Mode";
                    return "Invalid Mode Value";
                }
                public static String ModeToDescription() { return "0x1 = Poll Mode" + Environment.NewLine + "0x2 = Listen Mode" + Environment.NewLine + "0x3 = Poll and Listen Mode" + Environment.NewLine + ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                RfProtocol = bitBuilder.RemoveBitsAsUint(8);
                Mode = bitBuilder.RemoveBitsAsUint(8);
                RfInterface = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(RfProtocol, 8);
                bitBuilder.AddBitsAsUint(Mode, 8);
                bitBuilder.AddBitsAsUint(RfInterface, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfMappingConfigurations = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.MappingConfigurationList.Count; i++) UserFields.MappingConfigurationList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfMappingConfigurations, 8);
            foreach (var entry in UserFields.MappingConfigurationList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDiscoverMapRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x0;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDiscoverMapRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDiscoverNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x3;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDiscoverNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RfDiscoveryId;
            public UInt32 RfDiscoveryId { get { return _RfDiscoveryId; } set { _RfDiscoveryId = FieldValue.Checked(value, 0xFF, "RfDiscoveryId"); } }
            private UInt32 _RfProtocol;
            public UInt32 RfProtocol { get { return _RfProtocol; } set { _RfProtocol = FieldValue.Checked(value, 0xFF, "RfProtocol"); } }
            private UInt32 _RfTechnologyAndMode;
            public UInt32 RfTechnologyAndMode { get { return _RfTechnologyAndMode; } set { _RfTechnologyAndMode = FieldValue.Checked(value, 0xFF, "RfTechnologyAndMode"); } }
            private UInt32 _LengthOfRfTechnologySpecificParameters;
            /// <summary>Setting the count grows RfTechnologySpecificParametersList with new entries or trims it from the end.</summary>
            public UInt32 LengthOfRfTechnologySpecificParameters
            {
                get { return _LengthOfRfTechnologySpecificParameters; }
                set
                {
                    _LengthOfRfTechnologySpecificParameters = FieldValue.Checked(value, 0xFF, "LengthOfRfTechnologySpecificParameters");
                    while (RfTechnologySpecificParametersList.Count < (int)_LengthOfRfTechnologySpecificParameters) RfTechnologySpecificParametersList.Add(0);
                    while (RfTechnologySpecificParametersList.Count > (int)_LengthOfRfTechnologySpecificParameters) RfTechnologySpecificParametersList.RemoveAt(RfTechnologySpecificParametersList.Count - 1);
                }
            }
            private readonly List<UInt32> _RfTechnologySpecificParametersList = new List<UInt32>();
            public List<UInt32> RfTechnologySpecificParametersList { get { return _RfTechnologySpecificParametersList; } }
            private UInt32 _NotificationType;
            public UInt32 NotificationType { get { return _NotificationType; } set { _NotificationType = FieldValue.Checked(value, 0xFF, "NotificationType"); } }
            public enum NotificationTypeEnum { LAST_NOTIFICATION, LAST_NOTIFICATION_LIMIT, MORE_NOTIFICATIONS, InvalidNotificationTypeValue }
            public static class NotificationTypeInfo
            {
                public static NotificationTypeEnum ValueToNotificationType(UInt32 value)
                {
                    if (value == 0x0) return NotificationTypeEnum.LAST_NOTIFICATION;
                    if (value == 0x1) return NotificationTypeEnum.LAST_NOTIFICATION_LIMIT;
                    if (value == 0x2) return NotificationTypeEnum.MORE_NOTIFICATIONS;
                    return NotificationTypeEnum.InvalidNotificationTypeValue;
                }
                public static UInt32 NotificationTypeToValue(NotificationTypeEnum enumItem)
                {
                    if (enumItem == NotificationTypeEnum.LAST_NOTIFICATION) return 0x0;
                    if (enumItem == NotificationTypeEnum.LAST_NOTIFICATION_LIMIT) return 0x1;
                    if (enumItem == NotificationTypeEnum.MORE_NOTIFICATIONS) return 0x2;
                    return 0xFFFFFFFF;
                }
                public static String NotificationTypeToString(NotificationTypeEnum enumItem)
                {
                    if (enumItem == NotificationTypeEnum.LAST_NOTIFICATION) return "Last Notification";
                    if (enumItem == NotificationTypeEnum.LAST_NOTIFICATION_LIMIT) return "Last Notification (due to NFCC reaching its resource limit)";
                    if (enumItem == NotificationTypeEnum.MORE_NOTIFICATIONS) return "More Notification to follow";
                    return "Invalid NotificationType Value";
                }
                public static String NotificationTypeToDescription() { return "0x0 = Last Notification" + Environment.NewLine + "0x1 = Last Notification (due to NFCC reaching its resource limit)" + Environment.NewLine + "0x2 = More Notification to follow" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.RfDiscoveryId = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RfProtocol = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RfTechnologyAndMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.LengthOfRfTechnologySpecificParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RfTechnologySpecificParametersList.Count; i++) UserFields.RfTechnologySpecificParametersList[i] = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NotificationType = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.RfDiscoveryId, 8);
            bitBuilder.AddBitsAsUint(UserFields.RfProtocol, 8);
            bitBuilder.AddBitsAsUint(UserFields.RfTechnologyAndMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.LengthOfRfTechnologySpecificParameters, 8);
            foreach (UInt32 element in UserFields.RfTechnologySpecificParametersList) bitBuilder.AddBitsAsUint(element, 8);
            bitBuilder.AddBitsAsUint(UserFields.NotificationType, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDiscoverRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x3;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDiscoverRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDiscoverSelectCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x4;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(RfDiscoverSelectRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDiscoverSelectCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RfDiscoveryId;
            public UInt32 RfDiscoveryId { get { return _RfDiscoveryId; } set { _RfDiscoveryId = FieldValue.Checked(value, 0xFF, "RfDiscoveryId"); } }
            private UInt32 _RfProtocol;
            public UInt32 RfProtocol { get { return _RfProtocol; } set { _RfProtocol = FieldValue.Checked(value, 0xFF, "RfProtocol"); } }
            private UInt32 _RfInterface;
            public UInt32 RfInterface { get { return _RfInterface; } set { _RfInterface = FieldValue.Checked(value, 0xFF, "RfInterface"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.RfDiscoveryId = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RfProtocol = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RfInterface = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.RfDiscoveryId, 8);
            bitBuilder.AddBitsAsUint(UserFields.RfProtocol, 8);
            bitBuilder.AddBitsAsUint(UserFields.RfInterface, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfDiscoverSelectRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x4;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfDiscoverSelectRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfFieldInfoNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x7;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfFieldInfoNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RfFieldStatus;
            public UInt32 RfFieldStatus { get { return _RfFieldStatus; } set { _RfFieldStatus = FieldValue.Checked(value, 0xFF, "RfFieldStatus"); } }
            public enum RfFieldStatusEnum { NO_FIELD, FIELD, InvalidRfFieldStatusValue }
            public static class RfFieldStatusInfo
            {
                public static RfFieldStatusEnum ValueToRfFieldStatus(UInt32 value)
                {
                    if (value == 0x0) return RfFieldStatusEnum.NO_FIELD;
                    if (value == 0x1) return RfFieldStatusEnum.FIELD;
                    return RfFieldStatusEnum.InvalidRfFieldStatusValue;
                }
                public static UInt32 RfFieldStatusToValue(RfFieldStatusEnum enumItem)
                {
                    if (enumItem == RfFieldStatusEnum.NO_FIELD) return 0x0;
                    if (enumItem == RfFieldStatusEnum.FIELD) return 0x1;
                    return 0xFFFFFFFF;
                }
                public static String RfFieldStatusToString(RfFieldStatusEnum enumItem)
                {
                    if (enumItem == RfFieldStatusEnum.NO_FIELD) return "No Operating Field generated by Remote NFC Endpoint";
                    if (enumItem == RfFieldStatusEnum.FIELD) return "Operating Field generated by Remote NFC Endpoint";
                    return "Invalid RfFieldStatus Value";
                }
                public static String RfFieldStatusToDescription() { return "0x0 = No Operating Field generated by Remote NFC Endpoint" + Environment.NewLine + "0x1 = Operating Field generated by Remote NFC Endpoint" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.RfFieldStatus = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.RfFieldStatus, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfGetListenModeRoutingCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x2;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(RfGetListenModeRoutingRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfGetListenModeRoutingCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfGetListenModeRoutingNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x2;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfGetListenModeRoutingNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _More;
            public UInt32 More { get { return _More; } set { _More = FieldValue.Checked(value, 0xFF, "More"); } }
            private UInt32 _NumberOfRoutingEntries;
            /// <summary>Setting the count grows RoutingEntryList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfRoutingEntries
            {
                get { return _NumberOfRoutingEntries; }
                set
                {
                    _NumberOfRoutingEntries = FieldValue.Checked(value, 0xFF, "NumberOfRoutingEntries");
                    while (RoutingEntryList.Count < (int)_NumberOfRoutingEntries) RoutingEntryList.Add(new RoutingEntrySubField());
                    while (RoutingEntryList.Count > (int)_NumberOfRoutingEntries) RoutingEntryList.RemoveAt(RoutingEntryList.Count - 1);
                }
            }
            private readonly List<RoutingEntrySubField> _RoutingEntryList = new List<RoutingEntrySubField>();
            public List<RoutingEntrySubField> RoutingEntryList { get { return _RoutingEntryList; } }
        }
        public class RoutingEntrySubField
        {
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows ValueList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (ValueList.Count < (int)_Length) ValueList.Add(0);
                    while (ValueList.Count > (int)_Length) ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            private readonly List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList { get { return _ValueList; } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Type = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < ValueList.Count; i++) ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Type, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in ValueList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.More = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfRoutingEntries = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RoutingEntryList.Count; i++) UserFields.RoutingEntryList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.More, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfRoutingEntries, 8);
            foreach (var entry in UserFields.RoutingEntryList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfGetListenModeRoutingRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x2;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfGetListenModeRoutingRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfIntfActivatedNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x5;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfIntfActivatedNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RfDiscoveryId;
            public UInt32 RfDiscoveryId { get { return _RfDiscoveryId; } set { _RfDiscoveryId = FieldValue.Checked(value, 0xFF, "RfDiscoveryId"); } }
            private UInt32 _RfInterface;
            public UInt32 RfInterface { get { return _RfInterface; } set { _RfInterface = FieldValue.Checked(value, 0xFF, "RfInterface"); } }
            private UInt32 _RfProtocol;
            public UInt32 RfProtocol { get { return _RfProtocol; } set { _RfProtocol = FieldValue.Checked(value, 0xFF, "RfProtocol"); } }
            private UInt32 _ActivationRfTechnologyAndMode;
            public UInt32 ActivationRfTechnologyAndMode { get { return _ActivationRfTechnologyAndMode; } set { _ActivationRfTechnologyAndMode = FieldValue.Checked(value, 0xFF, "ActivationRfTechnologyAndMode"); } }
            private UInt32 _MaxDataPacketPayloadSize;
            public UInt32 MaxDataPacketPayloadSize { get { return _MaxDataPacketPayloadSize; } set { _MaxDataPacketPayloadSize = FieldValue.Checked(value, 0xFF, "MaxDataPacketPayloadSize"); } }
            private UInt32 _InitialNumberOfCredits;
            public UInt32 InitialNumberOfCredits { get { return _InitialNumberOfCredits; } set { _InitialNumberOfCredits = FieldValue.Checked(value, 0xFF, "InitialNumberOfCredits"); } }
            private UInt32 _LengthOfRfTechnologySpecificParameters;
            /// <summary>Setting the count grows RfTechnologySpecificParametersList with new entries or trims it from the end.</summary>
            public UInt32 LengthOfRfTechnologySpecificParameters
            {
                get { return _LengthOfRfTechnologySpecificParameters; }
                set
                {
                    _LengthOfRfTechnologySpecificParameters = FieldValue.Checked(value, 0xFF, "LengthOfRfTechnologySpecificParameters");
                    while (RfTechnologySpecificParametersList.Count < (int)_LengthOfRfTechnologySpecificParameters) RfTechnologySpecificParametersList.Add(0);
                    while (RfTechnologySpecificParametersList.Count > (int)_LengthOfRfTechnologySpecificParameters) RfTechnologySpecificParametersList.RemoveAt(RfTechnologySpecificParametersList.Count - 1);
                }
            }
            private readonly List<UInt32> _RfTechnologySpecificParametersList = new List<UInt32>();
            public List<UInt32> RfTechnologySpecificParametersList { get { return _RfTechnologySpecificParametersList; } }
            private UInt32 _DataExchangeRfTechnologyAndMode;
            public UInt32 DataExchangeRfTechnologyAndMode { get { return _DataExchangeRfTechnologyAndMode; } set { _DataExchangeRfTechnologyAndMode = FieldValue.Checked(value, 0xFF, "DataExchangeRfTechnologyAndMode"); } }
            private UInt32 _DataExchangeTransmitBitRate;
            public UInt32 DataExchangeTransmitBitRate { get { return _DataExchangeTransmitBitRate; } set { _DataExchangeTransmitBitRate = FieldValue.Checked(value, 0xFF, "DataExchangeTransmitBitRate"); } }
            private UInt32 _DataExchangeReceiveBitRate;
            public UInt32 DataExchangeReceiveBitRate { get { return _DataExchangeReceiveBitRate; } set { _DataExchangeReceiveBitRate = FieldValue.Checked(value, 0xFF, "DataExchangeReceiveBitRate"); } }
            private UInt32 _LengthOfActivationParameters;
            /// <summary>Setting the count grows ActivationParametersList with new entries or trims it from the end.</summary>
            public UInt32 LengthOfActivationParameters
            {
                get { return _LengthOfActivationParameters; }
                set
                {
                    _LengthOfActivationParameters = FieldValue.Checked(value, 0xFF, "LengthOfActivationParameters");
                    while (ActivationParametersList.Count < (int)_LengthOfActivationParameters) ActivationParametersList.Add(0);
                    while (ActivationParametersList.Count > (int)_LengthOfActivationParameters) ActivationParametersList.RemoveAt(ActivationParametersList.Count - 1);
                }
            }
            private readonly List<UInt32> _ActivationParametersList = new List<UInt32>();
            public List<UInt32> ActivationParametersList { get { return _ActivationParametersList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.RfDiscoveryId = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RfInterface = bitBuilder.RemoveBitsAsUint(8);
            UserFields.RfProtocol = bitBuilder.RemoveBitsAsUint(8);
            UserFields.ActivationRfTechnologyAndMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.MaxDataPacketPayloadSize = bitBuilder.RemoveBitsAsUint(8);
            UserFields.InitialNumberOfCredits = bitBuilder.RemoveBitsAsUint(8);
            UserFields.LengthOfRfTechnologySpecificParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RfTechnologySpecificParametersList.Count; i++) UserFields.RfTechnologySpecificParametersList[i] = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DataExchangeRfTechnologyAndMode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DataExchangeTransmitBitRate = bitBuilder.RemoveBitsAsUint(8);
            UserFields.DataExchangeReceiveBitRate = bitBuilder.RemoveBitsAsUint(8);
            UserFields.LengthOfActivationParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ActivationParametersList.Count; i++) UserFields.ActivationParametersList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.RfDiscoveryId, 8);
            bitBuilder.AddBitsAsUint(UserFields.RfInterface, 8);
            bitBuilder.AddBitsAsUint(UserFields.RfProtocol, 8);
            bitBuilder.AddBitsAsUint(UserFields.ActivationRfTechnologyAndMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.MaxDataPacketPayloadSize, 8);
            bitBuilder.AddBitsAsUint(UserFields.InitialNumberOfCredits, 8);
            bitBuilder.AddBitsAsUint(UserFields.LengthOfRfTechnologySpecificParameters, 8);
            foreach (UInt32 element in UserFields.RfTechnologySpecificParametersList) bitBuilder.AddBitsAsUint(element, 8);
            bitBuilder.AddBitsAsUint(UserFields.DataExchangeRfTechnologyAndMode, 8);
            bitBuilder.AddBitsAsUint(UserFields.DataExchangeTransmitBitRate, 8);
            bitBuilder.AddBitsAsUint(UserFields.DataExchangeReceiveBitRate, 8);
            bitBuilder.AddBitsAsUint(UserFields.LengthOfActivationParameters, 8);
            foreach (UInt32 element in UserFields.ActivationParametersList) bitBuilder.AddBitsAsUint(element, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfNfceeActionNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x9;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfNfceeActionNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NfceeId;
            public UInt32 NfceeId { get { return _NfceeId; } set { _NfceeId = FieldValue.Checked(value, 0xFF, "NfceeId"); } }
            private UInt32 _Trigger;
            public UInt32 Trigger { get { return _Trigger; } set { _Trigger = FieldValue.Checked(value, 0xFF, "Trigger"); } }
            private UInt32 _SupportingDataLength;
            /// <summary>Setting the count grows SupportingDataList with new entries or trims it from the end.</summary>
            public UInt32 SupportingDataLength
            {
                get { return _SupportingDataLength; }
                set
                {
                    _SupportingDataLength = FieldValue.Checked(value, 0xFF, "SupportingDataLength");
                    while (SupportingDataList.Count < (int)_SupportingDataLength) SupportingDataList.Add(0);
                    while (SupportingDataList.Count > (int)_SupportingDataLength) SupportingDataList.RemoveAt(SupportingDataList.Count - 1);
                }
            }
            private readonly List<UInt32> _SupportingDataList = new List<UInt32>();
            public List<UInt32> SupportingDataList { get { return _SupportingDataList; } }
            public enum TriggerEnum { AID, RF_PROTOCOL, RF_TECHNOLOGY, APPLICATION_SPECIFIC, PROPRIETARY, InvalidTriggerValue }
            public static class TriggerInfo
            {
                public static TriggerEnum ValueToTrigger(UInt32 value)
                {
                    if (value == 0x0) return TriggerEnum.AID;
                    if (value == 0x1) return TriggerEnum.RF_PROTOCOL;
                    if (value == 0x2) return TriggerEnum.RF_TECHNOLOGY;
                    if (value >= 0x10 && value <= 0x7F) return TriggerEnum.APPLICATION_SPECIFIC;
                    if (value >= 0x80 && value <= 0xFF) return TriggerEnum.PROPRIETARY;
                    return TriggerEnum.InvalidTriggerValue;
                }
                public static UInt32 TriggerToValue(TriggerEnum enumItem)
                {
                    if (enumItem == TriggerEnum.AID) return 0x0;
                    if (enumItem == TriggerEnum.RF_PROTOCOL) return 0x1;
                    if (enumItem == TriggerEnum.RF_TECHNOLOGY) return 0x2;
                    if (enumItem == TriggerEnum.APPLICATION_SPECIFIC) return 0x10;
                    if (enumItem == TriggerEnum.PROPRIETARY) return 0x80;
                    return 0xFFFFFFFF;
                }
                public static String TriggerToString(TriggerEnum enumItem)
                {
                    if (enumItem == TriggerEnum.AID) return "SELECT command with an AID";
                    if (enumItem == TriggerEnum.RF_PROTOCOL) return "RF Protocol based routing decision";
                    if (enumItem == TriggerEnum.RF_TECHNOLOGY) return "RF Technology based routing decision";
                    if (enumItem == TriggerEnum.APPLICATION_SPECIFIC) return "Application initiation";
                    if (enumItem == TriggerEnum.PROPRIETARY) return "Proprietary";
                    return "Invalid Trigger Value";
                }
                public static String TriggerToDescription() { return "0x0 = SELECT command with an AID" + Environment.NewLine + "0x1 = RF Protocol based routing decision" + Environment.NewLine + "0x2 = RF Technology based routing decision" + Environment.NewLine + "0x10-0x7F = Application initiation" + Environment.NewLine + "0x80-0xFF = Proprietary" + Environment.NewLine + ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NfceeId = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Trigger = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SupportingDataLength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.SupportingDataList.Count; i++) UserFields.SupportingDataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NfceeId, 8);
            bitBuilder.AddBitsAsUint(UserFields.Trigger, 8);
            bitBuilder.AddBitsAsUint(UserFields.SupportingDataLength, 8);
            foreach (UInt32 element in UserFields.SupportingDataList) bitBuilder.AddBitsAsUint(element, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfNfceeDiscoveryReqNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0xA;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfNfceeDiscoveryReqNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfInformationEntries;
            /// <summary>Setting the count grows InformationEntryList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfInformationEntries
            {
                get { return _NumberOfInformationEntries; }
                set
                {
                    _NumberOfInformationEntries = FieldValue.Checked(value, 0xFF, "NumberOfInformationEntries");
                    while (InformationEntryList.Count < (int)_NumberOfInformationEntries) InformationEntryList.Add(new InformationEntrySubField());
                    while (InformationEntryList.Count > (int)_NumberOfInformationEntries) InformationEntryList.RemoveAt(InformationEntryList.Count - 1);
                }
            }
            private readonly List<InformationEntrySubField> _InformationEntryList = new List<InformationEntrySubField>();
            public List<InformationEntrySubField> InformationEntryList { get { return _InformationEntryList; } }
        }
        public class InformationEntrySubField
        {
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows ValueList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (ValueList.Count < (int)_Length) ValueList.Add(0);
                    while (ValueList.Count > (int)_Length) ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            private readonly List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList { get { return _ValueList; } }
            public enum TypeEnum { ADD_INFORMATION, REMOVE_INFORMATION, RFU, PROPRIETARY, InvalidTypeValue }
            public static class TypeInfo
            {
                public static TypeEnum ValueToType(UInt32 value)
                {
                    if (value == 0x0) return TypeEnum.ADD_INFORMATION;
                    if (value == 0x1) return TypeEnum.REMOVE_INFORMATION;
                    if (value >= 0x2 && value <= 0x7F) return TypeEnum.RFU;
                    if (value >= 0x80 && value <= 0xFF) return TypeEnum.PROPRIETARY;
                    return TypeEnum.InvalidTypeValue;
                }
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
                public static String TypeToDescription() { return "0x0 = ADD_INFORMATION" + Environment.NewLine + "0x1 = REMOVE_INFORMATION" + Environment.NewLine + "0x2-0x7F = RFU" + Environment.NewLine + "0x80-0xFF = PROPRIETARY" + Environment.NewLine + ""; }
            }
            public enum ValueEnum { InvalidValueValue }
            public static class ValueInfo
            {
                public static ValueEnum ValueToValue(UInt32 value)
                {
                    return ValueEnum.InvalidValueValue;
                }
                public static UInt32 ValueToValue(ValueEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ValueToString(ValueEnum enumItem)
                {
                    return "Invalid Value Value";
                }
                public static String ValueToDescription() { return ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Type = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < ValueList.Count; i++) ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Type, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in ValueList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfInformationEntries = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.InformationEntryList.Count; i++) UserFields.InformationEntryList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfInformationEntries, 8);
            foreach (var entry in UserFields.InformationEntryList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfParameterUpdateCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0xB;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(RfParameterUpdateRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfParameterUpdateCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _NumberOfParameters;
            /// <summary>Setting the count grows RfCommunicationParameterList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfParameters
            {
                get { return _NumberOfParameters; }
                set
                {
                    _NumberOfParameters = FieldValue.Checked(value, 0xFF, "NumberOfParameters");
                    while (RfCommunicationParameterList.Count < (int)_NumberOfParameters) RfCommunicationParameterList.Add(new RfCommunicationParameterSubField());
                    while (RfCommunicationParameterList.Count > (int)_NumberOfParameters) RfCommunicationParameterList.RemoveAt(RfCommunicationParameterList.Count - 1);
                }
            }
            private readonly List<RfCommunicationParameterSubField> _RfCommunicationParameterList = new List<RfCommunicationParameterSubField>();
            public List<RfCommunicationParameterSubField> RfCommunicationParameterList { get { return _RfCommunicationParameterList; } }
        }
        public class RfCommunicationParameterSubField
        {
            private UInt32 _Id;
            public UInt32 Id { get { return _Id; } set { _Id = FieldValue.Checked(value, 0xFF, "Id"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows ValueList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (ValueList.Count < (int)_Length) ValueList.Add(0);
                    while (ValueList.Count > (int)_Length) ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            private readonly List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList { get { return _ValueList; } }
            public enum IdEnum { RF_TECHNOLOGY_AND_MODE, TRANSMIT_BIT_RATE, RECEIVE_BIT_RATE, NFC_B_DATA_EXCHANGE_CONFIGURATION, PROPRIETARY, InvalidIdValue }
            public static class IdInfo
            {
                public static IdEnum ValueToId(UInt32 value)
                {
                    if (value == 0x0) return IdEnum.RF_TECHNOLOGY_AND_MODE;
                    if (value == 0x1) return IdEnum.TRANSMIT_BIT_RATE;
                    if (value == 0x2) return IdEnum.RECEIVE_BIT_RATE;
                    if (value == 0x3) return IdEnum.NFC_B_DATA_EXCHANGE_CONFIGURATION;
                    if (value >= 0x80 && value <= 0xFF) return IdEnum.PROPRIETARY;
                    return IdEnum.InvalidIdValue;
                }
                public static UInt32 IdToValue(IdEnum enumItem)
                {
                    if (enumItem == IdEnum.RF_TECHNOLOGY_AND_MODE) return 0x0;
                    if (enumItem == IdEnum.TRANSMIT_BIT_RATE) return 0x1;
                    if (enumItem == IdEnum.RECEIVE_BIT_RATE) return 0x2;
                    if (enumItem == IdEnum.NFC_B_DATA_EXCHANGE_CONFIGURATION) return 0x3;
                    if (enumItem == IdEnum.PROPRIETARY) return 0x80;
                    return 0xFFFFFFFF;
                }
                public static String IdToString(IdEnum enumItem)
                {
                    if (enumItem == IdEnum.RF_TECHNOLOGY_AND_MODE) return "RF Technology and Mode";
                    if (enumItem == IdEnum.TRANSMIT_BIT_RATE) return "Transmit Bit Rate";
                    if (enumItem == IdEnum.RECEIVE_BIT_RATE) return "Receive Bit Rate";
                    if (enumItem == IdEnum.NFC_B_DATA_EXCHANGE_CONFIGURATION) return "NFC-B Data Exchange configuration";
                    if (enumItem == IdEnum.PROPRIETARY) return "Proprietary";
                    return "Invalid Id Value";
                }
                public static String IdToDescription() { return "0x0 = RF Technology and Mode" + Environment.NewLine + "0x1 = Transmit Bit Rate" + Environment.NewLine + "0x2 = Receive Bit Rate" + Environment.NewLine + "0x3 = NFC-B Data Exchange configuration" + Environment.NewLine + "0x80-0xFF = Proprietary" + Environment.NewLine + ""; }
            }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Id = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < ValueList.Count; i++) ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Id, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in ValueList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.NumberOfParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RfCommunicationParameterList.Count; i++) UserFields.RfCommunicationParameterList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfParameters, 8);
            foreach (var entry in UserFields.RfCommunicationParameterList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfParameterUpdateRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0xB;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfParameterUpdateRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfParameters;
            /// <summary>Setting the count grows RfCommunicationParameterIdList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfParameters
            {
                get { return _NumberOfParameters; }
                set
                {
                    _NumberOfParameters = FieldValue.Checked(value, 0xFF, "NumberOfParameters");
                    while (RfCommunicationParameterIdList.Count < (int)_NumberOfParameters) RfCommunicationParameterIdList.Add(0);
                    while (RfCommunicationParameterIdList.Count > (int)_NumberOfParameters) RfCommunicationParameterIdList.RemoveAt(RfCommunicationParameterIdList.Count - 1);
                }
            }
            private readonly List<UInt32> _RfCommunicationParameterIdList = new List<UInt32>();
            public List<UInt32> RfCommunicationParameterIdList { get { return _RfCommunicationParameterIdList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfParameters = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RfCommunicationParameterIdList.Count; i++) UserFields.RfCommunicationParameterIdList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfParameters, 8);
            foreach (UInt32 element in UserFields.RfCommunicationParameterIdList) bitBuilder.AddBitsAsUint(element, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfSetListenModeRoutingCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x1;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(RfSetListenModeRoutingRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfSetListenModeRoutingCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _More;
            public UInt32 More { get { return _More; } set { _More = FieldValue.Checked(value, 0xFF, "More"); } }
            private UInt32 _NumberOfRoutingEntries;
            /// <summary>Setting the count grows RoutingEntryList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfRoutingEntries
            {
                get { return _NumberOfRoutingEntries; }
                set
                {
                    _NumberOfRoutingEntries = FieldValue.Checked(value, 0xFF, "NumberOfRoutingEntries");
                    while (RoutingEntryList.Count < (int)_NumberOfRoutingEntries) RoutingEntryList.Add(new RoutingEntrySubField());
                    while (RoutingEntryList.Count > (int)_NumberOfRoutingEntries) RoutingEntryList.RemoveAt(RoutingEntryList.Count - 1);
                }
            }
            private readonly List<RoutingEntrySubField> _RoutingEntryList = new List<RoutingEntrySubField>();
            public List<RoutingEntrySubField> RoutingEntryList { get { return _RoutingEntryList; } }
        }
        public class RoutingEntrySubField
        {
            private UInt32 _Type;
            public UInt32 Type { get { return _Type; } set { _Type = FieldValue.Checked(value, 0xFF, "Type"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows ValueList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (ValueList.Count < (int)_Length) ValueList.Add(0);
                    while (ValueList.Count > (int)_Length) ValueList.RemoveAt(ValueList.Count - 1);
                }
            }
            private readonly List<UInt32> _ValueList = new List<UInt32>();
            public List<UInt32> ValueList { get { return _ValueList; } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Type = bitBuilder.RemoveBitsAsUint(8);
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < ValueList.Count; i++) ValueList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Type, 8);
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in ValueList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.More = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfRoutingEntries = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.RoutingEntryList.Count; i++) UserFields.RoutingEntryList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.More, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfRoutingEntries, 8);
            foreach (var entry in UserFields.RoutingEntryList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfSetListenModeRoutingRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x1;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfSetListenModeRoutingRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfT3tPollingCmd : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x1;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x8;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(RfT3tPollingRsp) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfT3tPollingCmdInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _SensfReqParamsSc1;
            public UInt32 SensfReqParamsSc1 { get { return _SensfReqParamsSc1; } set { _SensfReqParamsSc1 = FieldValue.Checked(value, 0xFF, "SensfReqParamsSc1"); } }
            private UInt32 _SensfReqParamsSc2;
            public UInt32 SensfReqParamsSc2 { get { return _SensfReqParamsSc2; } set { _SensfReqParamsSc2 = FieldValue.Checked(value, 0xFF, "SensfReqParamsSc2"); } }
            private UInt32 _SensfReqParamsRc;
            public UInt32 SensfReqParamsRc { get { return _SensfReqParamsRc; } set { _SensfReqParamsRc = FieldValue.Checked(value, 0xFF, "SensfReqParamsRc"); } }
            private UInt32 _SensfReqParamsTsn;
            public UInt32 SensfReqParamsTsn { get { return _SensfReqParamsTsn; } set { _SensfReqParamsTsn = FieldValue.Checked(value, 0xFF, "SensfReqParamsTsn"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.SensfReqParamsSc1 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SensfReqParamsSc2 = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SensfReqParamsRc = bitBuilder.RemoveBitsAsUint(8);
            UserFields.SensfReqParamsTsn = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.SensfReqParamsSc1, 8);
            bitBuilder.AddBitsAsUint(UserFields.SensfReqParamsSc2, 8);
            bitBuilder.AddBitsAsUint(UserFields.SensfReqParamsRc, 8);
            bitBuilder.AddBitsAsUint(UserFields.SensfReqParamsTsn, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfT3tPollingNtf : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x3;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x8;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Notification; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfT3tPollingNtfInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _NumberOfResponses;
            /// <summary>Setting the count grows ResponseList with new entries or trims it from the end.</summary>
            public UInt32 NumberOfResponses
            {
                get { return _NumberOfResponses; }
                set
                {
                    _NumberOfResponses = FieldValue.Checked(value, 0xFF, "NumberOfResponses");
                    while (ResponseList.Count < (int)_NumberOfResponses) ResponseList.Add(new ResponseSubField());
                    while (ResponseList.Count > (int)_NumberOfResponses) ResponseList.RemoveAt(ResponseList.Count - 1);
                }
            }
            private readonly List<ResponseSubField> _ResponseList = new List<ResponseSubField>();
            public List<ResponseSubField> ResponseList { get { return _ResponseList; } }
        }
        public class ResponseSubField
        {
            private UInt32 _Length;
            /// <summary>Setting the count grows SensfResList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (SensfResList.Count < (int)_Length) SensfResList.Add(0);
                    while (SensfResList.Count > (int)_Length) SensfResList.RemoveAt(SensfResList.Count - 1);
                }
            }
            private readonly List<UInt32> _SensfResList = new List<UInt32>();
            public List<UInt32> SensfResList { get { return _SensfResList; } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Length = bitBuilder.RemoveBitsAsUint(8);
                for (int i = 0; i < SensfResList.Count; i++) SensfResList[i] = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Length, 8);
                foreach (UInt32 element in SensfResList) bitBuilder.AddBitsAsUint(element, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.NumberOfResponses = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.ResponseList.Count; i++) UserFields.ResponseList[i].FromBitBuilder(ref bitBuilder);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.NumberOfResponses, 8);
            foreach (var entry in UserFields.ResponseList) bitBuilder.AddBitsAsString(entry.ToBitString());
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class RfT3tPollingRsp : SELSATRO.Framework.PacketBase
    {
        private const UInt32 _Mt = 0x2;
        private UInt32 _Pbf;
        private const UInt32 _Gid = 0x1;
        private UInt32 _Rfu;
        private const UInt32 _Oid = 0x8;
        private UInt32 _PayloadLength;
        public UInt32 Mt { get { return _Mt; } }
        public UInt32 Pbf { get { return _Pbf; } }
        public UInt32 Gid { get { return _Gid; } }
        public UInt32 Rfu { get { return _Rfu; } }
        public UInt32 Oid { get { return _Oid; } }
        public UInt32 PayloadLength { get { ToBitString(); return _PayloadLength; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new RfT3tPollingRspInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != Mt) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            if (bitBuilder.RemoveBitsAsUint(4) != Gid) return false;
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            if (bitBuilder.RemoveBitsAsUint(6) != Oid) return false;
            _PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > ((_PayloadLength * 8) + 7)) return false; // Too many bits in this packet.
            if (bitBuilder.GetNumberOfBits() < (_PayloadLength * 8)) return false; // Not enough bits in this packet.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Mt, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(Oid, 6);
            int positionOfLengthField = bitBuilder.GetNumberOfBits();
            bitBuilder.AddBitsAsUint(0, (uint)8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            _PayloadLength = (UInt32)((bitBuilder.GetNumberOfBits() - positionOfLengthField - 8 + 7) / 8);
            bitBuilder.ChangeBitsAsUint(positionOfLengthField, _PayloadLength, 8);
            return bitBuilder.ToString();
        }
    }

    public class SyntaxErrorResponse : SELSATRO.Framework.PacketBase
    {
        private UInt32 _Pbf;
        private UInt32 _Rfu;
        public UInt32 Pbf { get { return _Pbf; } }
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Response; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new SyntaxErrorResponseInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Gid;
            public UInt32 Gid { get { return _Gid; } set { _Gid = FieldValue.Checked(value, 0xF, "Gid"); } }
            private UInt32 _Oid;
            public UInt32 Oid { get { return _Oid; } set { _Oid = FieldValue.Checked(value, 0x3F, "Oid"); } }
            private UInt32 _PayloadLength;
            public UInt32 PayloadLength { get { return _PayloadLength; } set { _PayloadLength = FieldValue.Checked(value, 0xFF, "PayloadLength"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(3) != 0x2) return false;
            _Pbf = bitBuilder.RemoveBitsAsUint(1);
            UserFields.Gid = bitBuilder.RemoveBitsAsUint(4);
            _Rfu = bitBuilder.RemoveBitsAsUint(2);
            UserFields.Oid = bitBuilder.RemoveBitsAsUint(6);
            UserFields.PayloadLength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (UserFields.Status != (UInt32)StatusCodesEnum.STATUS_SYNTAX_ERROR) return false; // Other status replies are generic responses.
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(0x2, 3);
            bitBuilder.AddBitsAsUint(_Pbf, 1);
            bitBuilder.AddBitsAsUint(UserFields.Gid, 4);
            bitBuilder.AddBitsAsUint(_Rfu, 2);
            bitBuilder.AddBitsAsUint(UserFields.Oid, 6);
            bitBuilder.AddBitsAsUint(UserFields.PayloadLength, 8);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            return bitBuilder.ToString();
        }
    }

    public class WriteI2c : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new WriteI2cInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Length;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (DataList.Count < (int)_Length) DataList.Add(0);
                    while (DataList.Count > (int)_Length) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class WriteI2cRegister : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new WriteI2cRegisterInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _RegisterAddress;
            public UInt32 RegisterAddress { get { return _RegisterAddress; } set { _RegisterAddress = FieldValue.Checked(value, 0xFF, "RegisterAddress"); } }
            private UInt32 _Length;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Length
            {
                get { return _Length; }
                set
                {
                    _Length = FieldValue.Checked(value, 0xFF, "Length");
                    while (DataList.Count < (int)_Length) DataList.Add(0);
                    while (DataList.Count > (int)_Length) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.RegisterAddress = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.RegisterAddress, 8);
            bitBuilder.AddBitsAsUint(UserFields.Length, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public static class MoreFieldValuesInfo
    {
        public static MoreFieldValuesEnum ValueToMoreFieldValues(UInt32 value)
        {
            if (value == 0x0) return MoreFieldValuesEnum.LAST_MESSAGE;
            if (value == 0x1) return MoreFieldValuesEnum.MORE_MESSAGES;
            if (value >= 0x2 && value <= 0xFF) return MoreFieldValuesEnum.RFU;
            return MoreFieldValuesEnum.InvalidMoreFieldValuesValue;
        }
        public static UInt32 MoreFieldValuesToValue(MoreFieldValuesEnum enumItem)
        {
            if (enumItem == MoreFieldValuesEnum.LAST_MESSAGE) return 0x0;
            if (enumItem == MoreFieldValuesEnum.MORE_MESSAGES) return 0x1;
            if (enumItem == MoreFieldValuesEnum.RFU) return 0x2;
            return 0xFFFFFFFF;
        }
        public static String MoreFieldValuesToString(MoreFieldValuesEnum enumItem)
        {
            if (enumItem == MoreFieldValuesEnum.LAST_MESSAGE) return "Last Message";
            if (enumItem == MoreFieldValuesEnum.MORE_MESSAGES) return "More Messages to follow";
            if (enumItem == MoreFieldValuesEnum.RFU) return "RFU";
            return "Invalid MoreFieldValues Value";
        }
        public static String MoreFieldValuesToDescription() { return "0x0 = Last Message" + Environment.NewLine + "0x1 = More Messages to follow" + Environment.NewLine + "0x2-0xFF = RFU" + Environment.NewLine + ""; }
    }
    /// <summary>
    /// The NFC-B Data Exchange configuration byte of RF_PARAMETER_UPDATE_CMD: b7-b6 minimum TR0,
    /// b5-b4 minimum TR1, b3 suppression of EoS, b2 suppression of SoS, b1-b0 minimum TR2.
    /// </summary>
    public static class NfcbDataExchangeConfigurationInfo
    {
        public static UInt32 ValueToNfcbDataExchangeConfiguration(UInt32 value)
        {
            return value & 0xFF;
        }
        public static String NfcbDataExchangeConfigurationToString(UInt32 value)
        {
            return String.Format("Minimum TR0 = {0}, Minimum TR1 = {1}, EoS {2}, SoS {3}, Minimum TR2 = {4}",
                (value >> 6) & 0x3, (value >> 4) & 0x3,
                ((value >> 3) & 1) == 1 ? "suppressed" : "required",
                ((value >> 2) & 1) == 1 ? "suppressed" : "required",
                value & 0x3);
        }
        public static String NfcbDataExchangeConfigurationToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("b7-b6 = Minimum TR0");
            sb.AppendLine("b5-b4 = Minimum TR1");
            sb.AppendLine("b3 = Suppression of EoS");
            sb.AppendLine("b2 = Suppression of SoS");
            sb.AppendLine("b1-b0 = Minimum TR2");
            return sb.ToString();
        }
    }
    /// <summary>
    /// Names the NCI core packets that have no info class of their own; they list no editable fields.
    /// </summary>
    public class NciPacketInfo : PacketInfoBase
    {
        private readonly string name;
        public NciPacketInfo(PacketBase packet, string name) : base(packet) { this.name = name; }
        public override string Name { get { return name; } }
        public override string DisplayGroup { get { return "NCI Core"; } }
        public override void UpdateFieldInfoFromPacket() { }
        public override void UpdatePacketFromFieldInfo(int index, string value) { }
    }
    /// <summary>
    /// The check every field setter makes: a value wider than the field is refused.
    /// </summary>
    internal static class FieldValue
    {
        public static UInt32 Checked(UInt32 value, UInt32 max, string name)
        {
            if (value > max) throw new Exception("Maximum possible value for " + name + " is 0x" + max.ToString("X"));
            return value;
        }

        public static UInt64 Checked(UInt64 value, UInt64 max, string name)
        {
            if (value > max) throw new Exception("Maximum possible value for " + name + " is 0x" + max.ToString("X"));
            return value;
        }
    }
}
