// Packet classes of the 15.4 packets the packet info classes describe. A request is its command
// opcode (CommandOpcodeEnum) and its fields; a confirmation or indication from the device is the
// packet length, the protocol ID, the event code (the opcode it answers), the length of the rest
// and its fields. The protocol ID is the TABI one ProtocolTABI reads (4 confirmation, 2 indication).
// Fields the info classes mark as little endian go low byte first.
using System;
using System.Collections.Generic;
using System.Text;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class McpsDataConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new McpsDataConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MCPS_DATA_REQUEST; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Msduhandle;
            public UInt32 Msduhandle { get { return _Msduhandle; } set { _Msduhandle = FieldValue.Checked(value, 0xFF, "Msduhandle"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Timestamp;
            public UInt32 Timestamp { get { return _Timestamp; } set { _Timestamp = FieldValue.Checked(value, 0xFFFFFFFF, "Timestamp"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MCPS_DATA_REQUEST) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Msduhandle = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Timestamp = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Msduhandle, 8);
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Timestamp, 32);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class McpsDataIndication : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaIndicationMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new McpsDataIndicationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MCPS_DATA_REQUEST; UserFields.Protocolid = 2; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Srcaddrmode;
            public UInt32 Srcaddrmode { get { return _Srcaddrmode; } set { _Srcaddrmode = FieldValue.Checked(value, 0xFF, "Srcaddrmode"); } }
            private UInt32 _Srcpanid;
            public UInt32 Srcpanid { get { return _Srcpanid; } set { _Srcpanid = FieldValue.Checked(value, 0xFFFF, "Srcpanid"); } }
            public UInt64 Srcaddr { get; set; }
            private UInt32 _Dstaddrmode;
            public UInt32 Dstaddrmode { get { return _Dstaddrmode; } set { _Dstaddrmode = FieldValue.Checked(value, 0xFF, "Dstaddrmode"); } }
            private UInt32 _Dstpanid;
            public UInt32 Dstpanid { get { return _Dstpanid; } set { _Dstpanid = FieldValue.Checked(value, 0xFFFF, "Dstpanid"); } }
            public UInt64 Dstaddr { get; set; }
            private UInt32 _Msdulength;
            /// <summary>Setting the count grows MsdudataList with new entries or trims it from the end.</summary>
            public UInt32 Msdulength
            {
                get { return _Msdulength; }
                set
                {
                    _Msdulength = FieldValue.Checked(value, 0xFF, "Msdulength");
                    while (MsdudataList.Count < (int)_Msdulength) MsdudataList.Add(0);
                    while (MsdudataList.Count > (int)_Msdulength) MsdudataList.RemoveAt(MsdudataList.Count - 1);
                }
            }
            private UInt32 _Mpdulinkquality;
            public UInt32 Mpdulinkquality { get { return _Mpdulinkquality; } set { _Mpdulinkquality = FieldValue.Checked(value, 0xFFFF, "Mpdulinkquality"); } }
            private UInt32 _Dsn;
            public UInt32 Dsn { get { return _Dsn; } set { _Dsn = FieldValue.Checked(value, 0xFF, "Dsn"); } }
            private UInt32 _Timestamp;
            public UInt32 Timestamp { get { return _Timestamp; } set { _Timestamp = FieldValue.Checked(value, 0xFFFFFFFF, "Timestamp"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            private readonly List<UInt32> _MsdudataList = new List<UInt32>();
            public List<UInt32> MsdudataList { get { return _MsdudataList; } }
            public DutaddressmodeEnum GetDstaddrmodeAsDutaddressmodeEnum() { return DutaddressmodeInfo.ValueToDutaddressmode(Dstaddrmode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MCPS_DATA_REQUEST) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Srcaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Srcpanid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Srcaddr = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Dstaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Dstpanid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Dstaddr = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Msdulength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Mpdulinkquality = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Dsn = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Timestamp = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.MsdudataList.Count; i++) UserFields.MsdudataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Srcaddrmode, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Srcpanid, 16);
            body.AddBitsAsUlongLittleEndian(UserFields.Srcaddr, 64);
            body.AddBitsAsUint(UserFields.Dstaddrmode, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Dstpanid, 16);
            body.AddBitsAsUlongLittleEndian(UserFields.Dstaddr, 64);
            body.AddBitsAsUint(UserFields.Msdulength, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Mpdulinkquality, 16);
            body.AddBitsAsUint(UserFields.Dsn, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Timestamp, 32);
            body.AddBitsAsUint(UserFields.Securitylevel, 8);
            body.AddBitsAsUint(UserFields.Keyidmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            body.AddBitsAsUint(UserFields.Keyindex, 8);
            foreach (UInt32 element in UserFields.MsdudataList) body.AddBitsAsUint(element, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class McpsDataRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(McpsDataConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new McpsDataRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MCPS_DATA_REQUEST; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Srcaddrmode;
            public UInt32 Srcaddrmode { get { return _Srcaddrmode; } set { _Srcaddrmode = FieldValue.Checked(value, 0xFF, "Srcaddrmode"); } }
            private UInt32 _Dstaddrmode;
            public UInt32 Dstaddrmode { get { return _Dstaddrmode; } set { _Dstaddrmode = FieldValue.Checked(value, 0xFF, "Dstaddrmode"); } }
            private UInt32 _Dstpanid;
            public UInt32 Dstpanid { get { return _Dstpanid; } set { _Dstpanid = FieldValue.Checked(value, 0xFFFF, "Dstpanid"); } }
            public UInt64 Dstaddr { get; set; }
            private UInt32 _Msdulength;
            /// <summary>Setting the count grows MsdudataList with new entries or trims it from the end.</summary>
            public UInt32 Msdulength
            {
                get { return _Msdulength; }
                set
                {
                    _Msdulength = FieldValue.Checked(value, 0xFF, "Msdulength");
                    while (MsdudataList.Count < (int)_Msdulength) MsdudataList.Add(0);
                    while (MsdudataList.Count > (int)_Msdulength) MsdudataList.RemoveAt(MsdudataList.Count - 1);
                }
            }
            private UInt32 _Msduhandle;
            public UInt32 Msduhandle { get { return _Msduhandle; } set { _Msduhandle = FieldValue.Checked(value, 0xFF, "Msduhandle"); } }
            private UInt32 _Txoptions;
            public UInt32 Txoptions { get { return _Txoptions; } set { _Txoptions = FieldValue.Checked(value, 0xFF, "Txoptions"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            private readonly List<UInt32> _MsdudataList = new List<UInt32>();
            public List<UInt32> MsdudataList { get { return _MsdudataList; } }
            public DutaddressmodeEnum GetDstaddrmodeAsDutaddressmodeEnum() { return DutaddressmodeInfo.ValueToDutaddressmode(Dstaddrmode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Srcaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Dstaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Dstpanid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Dstaddr = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Msdulength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Msduhandle = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Txoptions = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.MsdudataList.Count; i++) UserFields.MsdudataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Srcaddrmode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Dstaddrmode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Dstpanid, 16);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Dstaddr, 64);
            bitBuilder.AddBitsAsUint(UserFields.Msdulength, 8);
            bitBuilder.AddBitsAsUint(UserFields.Msduhandle, 8);
            bitBuilder.AddBitsAsUint(UserFields.Txoptions, 8);
            bitBuilder.AddBitsAsUint(UserFields.Securitylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Keyidmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            bitBuilder.AddBitsAsUint(UserFields.Keyindex, 8);
            foreach (UInt32 element in UserFields.MsdudataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class McpsPurgeConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new McpsPurgeConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MCPS_DATA_PURGE; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Msduhandle;
            public UInt32 Msduhandle { get { return _Msduhandle; } set { _Msduhandle = FieldValue.Checked(value, 0xFF, "Msduhandle"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MCPS_DATA_PURGE) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Msduhandle = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            body.AddBitsAsUint(UserFields.Protocolid, 8);
            body.AddBitsAsUint(UserFields.EventCode, 8);
            body.AddBitsAsUint(UserFields.Msduhandle, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class McpsPurgeRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(McpsPurgeConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new McpsPurgeRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MCPS_DATA_PURGE; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Msduhandle;
            public UInt32 Msduhandle { get { return _Msduhandle; } set { _Msduhandle = FieldValue.Checked(value, 0xFF, "Msduhandle"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Msduhandle = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Msduhandle, 8);
            return bitBuilder.ToString();
        }
    }

    public class McpsRssiIndication : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaIndicationMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new McpsRssiIndicationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_DUT_RX_RSSI; UserFields.Protocolid = 2; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Rssi;
            public UInt32 Rssi { get { return _Rssi; } set { _Rssi = FieldValue.Checked(value, 0xFF, "Rssi"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_DUT_RX_RSSI) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Rssi = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Rssi, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeAssociate : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeAssociateConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ZigBeePacketInfo(this, "Mlme Associate"); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_ASSOCIATE; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Logicalchannel;
            public UInt32 Logicalchannel { get { return _Logicalchannel; } set { _Logicalchannel = FieldValue.Checked(value, 0xFF, "Logicalchannel"); } }
            private UInt32 _Channelpage;
            public UInt32 Channelpage { get { return _Channelpage; } set { _Channelpage = FieldValue.Checked(value, 0xFF, "Channelpage"); } }
            private UInt32 _Coordaddrmode;
            public UInt32 Coordaddrmode { get { return _Coordaddrmode; } set { _Coordaddrmode = FieldValue.Checked(value, 0xFF, "Coordaddrmode"); } }
            private UInt32 _Coordpanid;
            public UInt32 Coordpanid { get { return _Coordpanid; } set { _Coordpanid = FieldValue.Checked(value, 0xFFFF, "Coordpanid"); } }
            public UInt64 Coordaddress { get; set; }
            private UInt32 _Capabilityinformation;
            public UInt32 Capabilityinformation { get { return _Capabilityinformation; } set { _Capabilityinformation = FieldValue.Checked(value, 0xFF, "Capabilityinformation"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            public DutaddressmodeEnum GetCoordaddrmodeAsDutaddressmodeEnum() { return DutaddressmodeInfo.ValueToDutaddressmode(Coordaddrmode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Logicalchannel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Channelpage = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordpanid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Coordaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Capabilityinformation = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Logicalchannel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Channelpage, 8);
            bitBuilder.AddBitsAsUint(UserFields.Coordaddrmode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Coordpanid, 16);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Coordaddress, 64);
            bitBuilder.AddBitsAsUint(UserFields.Capabilityinformation, 8);
            bitBuilder.AddBitsAsUint(UserFields.Securitylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Keyidmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            bitBuilder.AddBitsAsUint(UserFields.Keyindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeAssociateConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeAssociateConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_ASSOCIATE; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Assocshortaddress;
            public UInt32 Assocshortaddress { get { return _Assocshortaddress; } set { _Assocshortaddress = FieldValue.Checked(value, 0xFFFF, "Assocshortaddress"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            public AssociationStatusEnum GetStatusAsAssociationStatusEnum() { return AssociationStatusInfo.ValueToAssociationStatus(Status); }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_ASSOCIATE) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Assocshortaddress = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUintLittleEndian(UserFields.Assocshortaddress, 16);
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Securitylevel, 8);
            body.AddBitsAsUint(UserFields.Keyidmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            body.AddBitsAsUint(UserFields.Keyindex, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeAssociateIndication : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaIndicationMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeAssociateIndicationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_ASSOCIATE; UserFields.Protocolid = 2; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            public UInt64 Deviceaddress { get; set; }
            private UInt32 _Capabilityinformation;
            public UInt32 Capabilityinformation { get { return _Capabilityinformation; } set { _Capabilityinformation = FieldValue.Checked(value, 0xFF, "Capabilityinformation"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            public enum CapabilityinformationEnum { InvalidCapabilityinformationValue }
            public static class CapabilityinformationInfo
            {
                public static CapabilityinformationEnum ValueToCapabilityinformation(UInt32 value)
                {
                    return CapabilityinformationEnum.InvalidCapabilityinformationValue;
                }
                public static UInt32 CapabilityinformationToValue(CapabilityinformationEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String CapabilityinformationToString(CapabilityinformationEnum enumItem)
                {
                    return "Invalid Capabilityinformation Value";
                }
                public static String CapabilityinformationToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_ASSOCIATE) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Deviceaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Capabilityinformation = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUlongLittleEndian(UserFields.Deviceaddress, 64);
            body.AddBitsAsUint(UserFields.Capabilityinformation, 8);
            body.AddBitsAsUint(UserFields.Securitylevel, 8);
            body.AddBitsAsUint(UserFields.Keyidmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            body.AddBitsAsUint(UserFields.Keyindex, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeAssociateResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeAssociateResponseInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_ASSOCIATE; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            public UInt64 Deviceaddress { get; set; }
            private UInt32 _Assocshortaddress;
            public UInt32 Assocshortaddress { get { return _Assocshortaddress; } set { _Assocshortaddress = FieldValue.Checked(value, 0xFFFF, "Assocshortaddress"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            public AssociationStatusEnum GetStatusAsAssociationStatusEnum() { return AssociationStatusInfo.ValueToAssociationStatus(Status); }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Deviceaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Assocshortaddress = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Deviceaddress, 64);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Assocshortaddress, 16);
            bitBuilder.AddBitsAsUint(UserFields.Status, 8);
            bitBuilder.AddBitsAsUint(UserFields.Securitylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Keyidmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            bitBuilder.AddBitsAsUint(UserFields.Keyindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeBeaconNotifyIndication : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaIndicationMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeBeaconNotifyIndicationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_BEACON_NOTIFY; UserFields.Protocolid = 2; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Bns;
            public UInt32 Bns { get { return _Bns; } set { _Bns = FieldValue.Checked(value, 0xFF, "Bns"); } }
            private UInt32 _Coordaddrmode;
            public UInt32 Coordaddrmode { get { return _Coordaddrmode; } set { _Coordaddrmode = FieldValue.Checked(value, 0xFF, "Coordaddrmode"); } }
            private UInt32 _Coordpanid;
            public UInt32 Coordpanid { get { return _Coordpanid; } set { _Coordpanid = FieldValue.Checked(value, 0xFFFF, "Coordpanid"); } }
            public UInt64 Coordaddress { get; set; }
            private UInt32 _Logicalchannel;
            public UInt32 Logicalchannel { get { return _Logicalchannel; } set { _Logicalchannel = FieldValue.Checked(value, 0xFF, "Logicalchannel"); } }
            private UInt32 _Channelpage;
            public UInt32 Channelpage { get { return _Channelpage; } set { _Channelpage = FieldValue.Checked(value, 0xFF, "Channelpage"); } }
            private UInt32 _Superframespec;
            public UInt32 Superframespec { get { return _Superframespec; } set { _Superframespec = FieldValue.Checked(value, 0xFFFF, "Superframespec"); } }
            private UInt32 _Gtspermit;
            public UInt32 Gtspermit { get { return _Gtspermit; } set { _Gtspermit = FieldValue.Checked(value, 0xFF, "Gtspermit"); } }
            private UInt32 _Linkquality;
            public UInt32 Linkquality { get { return _Linkquality; } set { _Linkquality = FieldValue.Checked(value, 0xFFFF, "Linkquality"); } }
            private UInt32 _Timestamp;
            public UInt32 Timestamp { get { return _Timestamp; } set { _Timestamp = FieldValue.Checked(value, 0xFFFFFFFF, "Timestamp"); } }
            private UInt32 _Securityfailure;
            public UInt32 Securityfailure { get { return _Securityfailure; } set { _Securityfailure = FieldValue.Checked(value, 0xFF, "Securityfailure"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            private UInt32 _Pendaddrspec;
            public UInt32 Pendaddrspec { get { return _Pendaddrspec; } set { _Pendaddrspec = FieldValue.Checked(value, 0xFF, "Pendaddrspec"); } }
            private readonly List<UInt32> _AddrlistList = new List<UInt32>();
            public List<UInt32> AddrlistList { get { return _AddrlistList; } }
            private UInt32 _Sdulength;
            /// <summary>Setting the count grows SduList with new entries or trims it from the end.</summary>
            public UInt32 Sdulength
            {
                get { return _Sdulength; }
                set
                {
                    _Sdulength = FieldValue.Checked(value, 0xFF, "Sdulength");
                    while (SduList.Count < (int)_Sdulength) SduList.Add(0);
                    while (SduList.Count > (int)_Sdulength) SduList.RemoveAt(SduList.Count - 1);
                }
            }
            private readonly List<UInt32> _SduList = new List<UInt32>();
            public List<UInt32> SduList { get { return _SduList; } }
            public DutaddressmodeEnum GetCoordaddrmodeAsDutaddressmodeEnum() { return DutaddressmodeInfo.ValueToDutaddressmode(Coordaddrmode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_BEACON_NOTIFY) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Bns = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordpanid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Coordaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Logicalchannel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Channelpage = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Superframespec = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Gtspermit = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Linkquality = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Timestamp = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Securityfailure = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pendaddrspec = bitBuilder.RemoveBitsAsUint(8);
            UserFields.AddrlistList.Clear();
            while (bitBuilder.GetNumberOfBits() >= 8) UserFields.AddrlistList.Add(bitBuilder.RemoveBitsAsUint(8));
            UserFields.Sdulength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.SduList.Count; i++) UserFields.SduList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Bns, 8);
            body.AddBitsAsUint(UserFields.Coordaddrmode, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Coordpanid, 16);
            body.AddBitsAsUlongLittleEndian(UserFields.Coordaddress, 64);
            body.AddBitsAsUint(UserFields.Logicalchannel, 8);
            body.AddBitsAsUint(UserFields.Channelpage, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Superframespec, 16);
            body.AddBitsAsUint(UserFields.Gtspermit, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Linkquality, 16);
            body.AddBitsAsUintLittleEndian(UserFields.Timestamp, 32);
            body.AddBitsAsUint(UserFields.Securityfailure, 8);
            body.AddBitsAsUint(UserFields.Securitylevel, 8);
            body.AddBitsAsUint(UserFields.Keyidmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            body.AddBitsAsUint(UserFields.Keyindex, 8);
            body.AddBitsAsUint(UserFields.Pendaddrspec, 8);
            foreach (UInt32 element in UserFields.AddrlistList) body.AddBitsAsUint(element, 8);
            body.AddBitsAsUint(UserFields.Sdulength, 8);
            foreach (UInt32 element in UserFields.SduList) body.AddBitsAsUint(element, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeCommStatus : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaIndicationMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeCommStatusInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_COMM_STATUS; UserFields.Protocolid = 2; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Panid;
            public UInt32 Panid { get { return _Panid; } set { _Panid = FieldValue.Checked(value, 0xFFFF, "Panid"); } }
            private UInt32 _Srcaddrmode;
            public UInt32 Srcaddrmode { get { return _Srcaddrmode; } set { _Srcaddrmode = FieldValue.Checked(value, 0xFF, "Srcaddrmode"); } }
            public UInt64 Srcaddr { get; set; }
            private UInt32 _Dstaddrmode;
            public UInt32 Dstaddrmode { get { return _Dstaddrmode; } set { _Dstaddrmode = FieldValue.Checked(value, 0xFF, "Dstaddrmode"); } }
            public UInt64 Dstaddr { get; set; }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            public DutaddressmodeEnum GetDstaddrmodeAsDutaddressmodeEnum() { return DutaddressmodeInfo.ValueToDutaddressmode(Dstaddrmode); }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_COMM_STATUS) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Panid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Srcaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Srcaddr = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Dstaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Dstaddr = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUintLittleEndian(UserFields.Panid, 16);
            body.AddBitsAsUint(UserFields.Srcaddrmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Srcaddr, 64);
            body.AddBitsAsUint(UserFields.Dstaddrmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Dstaddr, 64);
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Securitylevel, 8);
            body.AddBitsAsUint(UserFields.Keyidmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            body.AddBitsAsUint(UserFields.Keyindex, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeDisassociate : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeDisassociateConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ZigBeePacketInfo(this, "Mlme Disassociate"); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_DISASSOCIATE; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Deviceaddrmode;
            public UInt32 Deviceaddrmode { get { return _Deviceaddrmode; } set { _Deviceaddrmode = FieldValue.Checked(value, 0xFF, "Deviceaddrmode"); } }
            private UInt32 _Devicepanid;
            public UInt32 Devicepanid { get { return _Devicepanid; } set { _Devicepanid = FieldValue.Checked(value, 0xFFFF, "Devicepanid"); } }
            public UInt64 Deviceaddress { get; set; }
            private UInt32 _Disassociatereason;
            public UInt32 Disassociatereason { get { return _Disassociatereason; } set { _Disassociatereason = FieldValue.Checked(value, 0xFF, "Disassociatereason"); } }
            private UInt32 _Txindirect;
            public UInt32 Txindirect { get { return _Txindirect; } set { _Txindirect = FieldValue.Checked(value, 0xFF, "Txindirect"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Deviceaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Devicepanid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Deviceaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Disassociatereason = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Txindirect = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Deviceaddrmode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Devicepanid, 16);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Deviceaddress, 64);
            bitBuilder.AddBitsAsUint(UserFields.Disassociatereason, 8);
            bitBuilder.AddBitsAsUint(UserFields.Txindirect, 8);
            bitBuilder.AddBitsAsUint(UserFields.Securitylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Keyidmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            bitBuilder.AddBitsAsUint(UserFields.Keyindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeDisassociateConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeDisassociateConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_DISASSOCIATE; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Deviceaddrmode;
            public UInt32 Deviceaddrmode { get { return _Deviceaddrmode; } set { _Deviceaddrmode = FieldValue.Checked(value, 0xFF, "Deviceaddrmode"); } }
            private UInt32 _Devicepanid;
            public UInt32 Devicepanid { get { return _Devicepanid; } set { _Devicepanid = FieldValue.Checked(value, 0xFFFF, "Devicepanid"); } }
            public UInt64 Deviceaddress { get; set; }
            public enum DeviceaddrmodeEnum { InvalidDeviceaddrmodeValue }
            public static class DeviceaddrmodeInfo
            {
                public static DeviceaddrmodeEnum ValueToDeviceaddrmode(UInt32 value)
                {
                    return DeviceaddrmodeEnum.InvalidDeviceaddrmodeValue;
                }
                public static UInt32 DeviceaddrmodeToValue(DeviceaddrmodeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String DeviceaddrmodeToString(DeviceaddrmodeEnum enumItem)
                {
                    return "Invalid Deviceaddrmode Value";
                }
                public static String DeviceaddrmodeToDescription() { return ""; }
            }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_DISASSOCIATE) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Deviceaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Devicepanid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Deviceaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Deviceaddrmode, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Devicepanid, 16);
            body.AddBitsAsUlongLittleEndian(UserFields.Deviceaddress, 64);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeDisassociateIndication : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaIndicationMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeDisassociateIndicationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_DISASSOCIATE; UserFields.Protocolid = 2; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            public UInt64 Deviceaddress { get; set; }
            private UInt32 _Disassociatereason;
            public UInt32 Disassociatereason { get { return _Disassociatereason; } set { _Disassociatereason = FieldValue.Checked(value, 0xFF, "Disassociatereason"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            public enum DisassociatereasonEnum { InvalidDisassociatereasonValue }
            public static class DisassociatereasonInfo
            {
                public static DisassociatereasonEnum ValueToDisassociatereason(UInt32 value)
                {
                    return DisassociatereasonEnum.InvalidDisassociatereasonValue;
                }
                public static UInt32 DisassociatereasonToValue(DisassociatereasonEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String DisassociatereasonToString(DisassociatereasonEnum enumItem)
                {
                    return "Invalid Disassociatereason Value";
                }
                public static String DisassociatereasonToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_DISASSOCIATE) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Deviceaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Disassociatereason = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUlongLittleEndian(UserFields.Deviceaddress, 64);
            body.AddBitsAsUint(UserFields.Disassociatereason, 8);
            body.AddBitsAsUint(UserFields.Securitylevel, 8);
            body.AddBitsAsUint(UserFields.Keyidmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            body.AddBitsAsUint(UserFields.Keyindex, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeGet : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeGetConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ZigBeePacketInfo(this, "Mlme Get"); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_GET; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattribute, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeGetConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeGetConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_GET; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            private UInt32 _Pibattributelength;
            /// <summary>Setting the count grows PibattributevalueList with new entries or trims it from the end.</summary>
            public UInt32 Pibattributelength
            {
                get { return _Pibattributelength; }
                set
                {
                    _Pibattributelength = FieldValue.Checked(value, 0xFF, "Pibattributelength");
                    while (PibattributevalueList.Count < (int)_Pibattributelength) PibattributevalueList.Add(0);
                    while (PibattributevalueList.Count > (int)_Pibattributelength) PibattributevalueList.RemoveAt(PibattributevalueList.Count - 1);
                }
            }
            private readonly List<UInt32> _PibattributevalueList = new List<UInt32>();
            public List<UInt32> PibattributevalueList { get { return _PibattributevalueList; } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_GET) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributelength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PibattributevalueList.Count; i++) UserFields.PibattributevalueList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Pibattribute, 8);
            body.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            body.AddBitsAsUint(UserFields.Pibattributelength, 8);
            foreach (UInt32 element in UserFields.PibattributevalueList) body.AddBitsAsUint(element, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeGetConfirmationBeaconPayload : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeGetConfirmationBeaconPayloadInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_GET; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            private UInt32 _Pibattributelength;
            /// <summary>Setting the count grows PibattributevalueList with new entries or trims it from the end.</summary>
            public UInt32 Pibattributelength
            {
                get { return _Pibattributelength; }
                set
                {
                    _Pibattributelength = FieldValue.Checked(value, 0xFF, "Pibattributelength");
                    while (PibattributevalueList.Count < (int)_Pibattributelength) PibattributevalueList.Add(0);
                    while (PibattributevalueList.Count > (int)_Pibattributelength) PibattributevalueList.RemoveAt(PibattributevalueList.Count - 1);
                }
            }
            private readonly List<UInt32> _PibattributevalueList = new List<UInt32>();
            public List<UInt32> PibattributevalueList { get { return _PibattributevalueList; } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_GET) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributelength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PibattributevalueList.Count; i++) UserFields.PibattributevalueList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Pibattribute, 8);
            body.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            body.AddBitsAsUint(UserFields.Pibattributelength, 8);
            foreach (UInt32 element in UserFields.PibattributevalueList) body.AddBitsAsUint(element, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeGetConfirmationMacDeviceTable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeGetConfirmationMacDeviceTableInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_GET; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            private UInt32 _Pibattributelength;
            public UInt32 Pibattributelength { get { return _Pibattributelength; } set { _Pibattributelength = FieldValue.Checked(value, 0xFF, "Pibattributelength"); } }
            private UInt32 _Panid;
            public UInt32 Panid { get { return _Panid; } set { _Panid = FieldValue.Checked(value, 0xFFFF, "Panid"); } }
            private UInt32 _Shortaddress;
            public UInt32 Shortaddress { get { return _Shortaddress; } set { _Shortaddress = FieldValue.Checked(value, 0xFFFF, "Shortaddress"); } }
            public UInt64 Extaddress { get; set; }
            private UInt32 _Framecounter;
            public UInt32 Framecounter { get { return _Framecounter; } set { _Framecounter = FieldValue.Checked(value, 0xFFFFFFFF, "Framecounter"); } }
            private UInt32 _Flags;
            public UInt32 Flags { get { return _Flags; } set { _Flags = FieldValue.Checked(value, 0xFFFF, "Flags"); } }
            private UInt32 _Keytableindex;
            public UInt32 Keytableindex { get { return _Keytableindex; } set { _Keytableindex = FieldValue.Checked(value, 0xFF, "Keytableindex"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_GET) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributelength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Panid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Shortaddress = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Extaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Framecounter = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Flags = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Keytableindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Pibattribute, 8);
            body.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            body.AddBitsAsUint(UserFields.Pibattributelength, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Panid, 16);
            body.AddBitsAsUintLittleEndian(UserFields.Shortaddress, 16);
            body.AddBitsAsUlongLittleEndian(UserFields.Extaddress, 64);
            body.AddBitsAsUintLittleEndian(UserFields.Framecounter, 32);
            body.AddBitsAsUintLittleEndian(UserFields.Flags, 16);
            body.AddBitsAsUint(UserFields.Keytableindex, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeGetConfirmationMacKeyTable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeGetConfirmationMacKeyTableInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_GET; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            private UInt32 _Pibattributelength;
            /// <summary>Setting the count grows KeyList with new entries or trims it from the end.</summary>
            public UInt32 Pibattributelength
            {
                get { return _Pibattributelength; }
                set
                {
                    _Pibattributelength = FieldValue.Checked(value, 0xFF, "Pibattributelength");
                    while (KeyList.Count < (int)_Pibattributelength) KeyList.Add(0);
                    while (KeyList.Count > (int)_Pibattributelength) KeyList.RemoveAt(KeyList.Count - 1);
                }
            }
            private UInt32 _Idmode;
            public UInt32 Idmode { get { return _Idmode; } set { _Idmode = FieldValue.Checked(value, 0xFF, "Idmode"); } }
            public UInt64 Source { get; set; }
            private UInt32 _Index;
            public UInt32 Index { get { return _Index; } set { _Index = FieldValue.Checked(value, 0xFF, "Index"); } }
            private UInt32 _Frameusage;
            public UInt32 Frameusage { get { return _Frameusage; } set { _Frameusage = FieldValue.Checked(value, 0xFFFF, "Frameusage"); } }
            private readonly List<UInt32> _KeyList = new List<UInt32>();
            public List<UInt32> KeyList { get { return _KeyList; } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_GET) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributelength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Idmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Source = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Index = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frameusage = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            for (int i = 0; i < UserFields.KeyList.Count; i++) UserFields.KeyList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Pibattribute, 8);
            body.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            body.AddBitsAsUint(UserFields.Pibattributelength, 8);
            body.AddBitsAsUint(UserFields.Idmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Source, 64);
            body.AddBitsAsUint(UserFields.Index, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Frameusage, 16);
            foreach (UInt32 element in UserFields.KeyList) body.AddBitsAsUint(element, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeGts : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeGtsConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeGtsInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_GTS; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Gtscharacteristics;
            public UInt32 Gtscharacteristics { get { return _Gtscharacteristics; } set { _Gtscharacteristics = FieldValue.Checked(value, 0xFF, "Gtscharacteristics"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Gtscharacteristics = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Gtscharacteristics, 8);
            bitBuilder.AddBitsAsUint(UserFields.Securitylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Keyidmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            bitBuilder.AddBitsAsUint(UserFields.Keyindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeGtsConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeGtsConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_GTS; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Gtscharacteristics;
            public UInt32 Gtscharacteristics { get { return _Gtscharacteristics; } set { _Gtscharacteristics = FieldValue.Checked(value, 0xFF, "Gtscharacteristics"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_GTS) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Gtscharacteristics = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Gtscharacteristics, 8);
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeInvalidCommandResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeInvalidCommandResponseInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.COMMAND_ERROR; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.COMMAND_ERROR) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeOrphanIndication : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaIndicationMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeOrphanIndicationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_ORPHAN; UserFields.Protocolid = 2; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            public UInt64 Orphanaddress { get; set; }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_ORPHAN) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Orphanaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUlongLittleEndian(UserFields.Orphanaddress, 64);
            body.AddBitsAsUint(UserFields.Securitylevel, 8);
            body.AddBitsAsUint(UserFields.Keyidmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            body.AddBitsAsUint(UserFields.Keyindex, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeOrphanResponse : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeOrphanResponseInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_ORPHAN; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            public UInt64 Orphanaddress { get; set; }
            private UInt32 _Shortaddress;
            public UInt32 Shortaddress { get { return _Shortaddress; } set { _Shortaddress = FieldValue.Checked(value, 0xFFFF, "Shortaddress"); } }
            private UInt32 _Associatedmember;
            public UInt32 Associatedmember { get { return _Associatedmember; } set { _Associatedmember = FieldValue.Checked(value, 0xFF, "Associatedmember"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Orphanaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Shortaddress = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Associatedmember = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Orphanaddress, 64);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Shortaddress, 16);
            bitBuilder.AddBitsAsUint(UserFields.Associatedmember, 8);
            bitBuilder.AddBitsAsUint(UserFields.Securitylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Keyidmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            bitBuilder.AddBitsAsUint(UserFields.Keyindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmePoll : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmePollConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmePollInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_POLL; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Coordaddrmode;
            public UInt32 Coordaddrmode { get { return _Coordaddrmode; } set { _Coordaddrmode = FieldValue.Checked(value, 0xFF, "Coordaddrmode"); } }
            private UInt32 _Coordpanid;
            public UInt32 Coordpanid { get { return _Coordpanid; } set { _Coordpanid = FieldValue.Checked(value, 0xFFFF, "Coordpanid"); } }
            public UInt64 Coordaddress { get; set; }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            public DutaddressmodeEnum GetCoordaddrmodeAsDutaddressmodeEnum() { return DutaddressmodeInfo.ValueToDutaddressmode(Coordaddrmode); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Coordaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordpanid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Coordaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Coordaddrmode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Coordpanid, 16);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Coordaddress, 64);
            bitBuilder.AddBitsAsUint(UserFields.Securitylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Keyidmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            bitBuilder.AddBitsAsUint(UserFields.Keyindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmePollConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmePollConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_POLL; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_POLL) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmePollIndication : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaIndicationMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmePollIndicationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_POLL; UserFields.Protocolid = 2; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Srcaddrmode;
            public UInt32 Srcaddrmode { get { return _Srcaddrmode; } set { _Srcaddrmode = FieldValue.Checked(value, 0xFF, "Srcaddrmode"); } }
            public UInt64 Srcaddr { get; set; }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_POLL) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Srcaddrmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Srcaddr = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Srcaddrmode, 8);
            body.AddBitsAsUlongLittleEndian(UserFields.Srcaddr, 64);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeReset : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeResetConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new ZigBeePacketInfo(this, "Mlme Reset"); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_RESET; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Reset;
            public UInt32 Reset { get { return _Reset; } set { _Reset = FieldValue.Checked(value, 0xFF, "Reset"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Reset = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Reset, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeResetConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeResetConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_RESET; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_RESET) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeRxEnable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeRxEnableConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeRxEnableInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_RX_ENABLE; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Deferpermit;
            public UInt32 Deferpermit { get { return _Deferpermit; } set { _Deferpermit = FieldValue.Checked(value, 0xFF, "Deferpermit"); } }
            private UInt32 _Rxontime;
            public UInt32 Rxontime { get { return _Rxontime; } set { _Rxontime = FieldValue.Checked(value, 0xFFFFFFFF, "Rxontime"); } }
            private UInt32 _Rxonduration;
            public UInt32 Rxonduration { get { return _Rxonduration; } set { _Rxonduration = FieldValue.Checked(value, 0xFFFFFFFF, "Rxonduration"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Deferpermit = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Rxontime = bitBuilder.RemoveBitsAsUint(32);
            UserFields.Rxonduration = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Deferpermit, 8);
            bitBuilder.AddBitsAsUint(UserFields.Rxontime, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Rxonduration, 32);
            return bitBuilder.ToString();
        }
    }

    public class MlmeRxEnableConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeRxEnableConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_RX_ENABLE; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_RX_ENABLE) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeScan : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeScanConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeScanInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_SCAN; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Scantype;
            public UInt32 Scantype { get { return _Scantype; } set { _Scantype = FieldValue.Checked(value, 0xFF, "Scantype"); } }
            private UInt32 _Scanchannels;
            public UInt32 Scanchannels { get { return _Scanchannels; } set { _Scanchannels = FieldValue.Checked(value, 0xFFFFFFFF, "Scanchannels"); } }
            private UInt32 _Scanduration;
            public UInt32 Scanduration { get { return _Scanduration; } set { _Scanduration = FieldValue.Checked(value, 0xFFFFFFFF, "Scanduration"); } }
            private UInt32 _Channelpage;
            public UInt32 Channelpage { get { return _Channelpage; } set { _Channelpage = FieldValue.Checked(value, 0xFF, "Channelpage"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Scantype = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Scanchannels = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Scanduration = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Channelpage = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Securitylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Keysource = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Keyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Scantype, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Scanchannels, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Scanduration, 32);
            bitBuilder.AddBitsAsUint(UserFields.Channelpage, 8);
            bitBuilder.AddBitsAsUint(UserFields.Securitylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Keyidmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Keysource, 64);
            bitBuilder.AddBitsAsUint(UserFields.Keyindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeScanConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeScanConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_SCAN; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Scantype;
            public UInt32 Scantype { get { return _Scantype; } set { _Scantype = FieldValue.Checked(value, 0xFF, "Scantype"); } }
            private UInt32 _Chpage;
            public UInt32 Chpage { get { return _Chpage; } set { _Chpage = FieldValue.Checked(value, 0xFF, "Chpage"); } }
            private UInt32 _Unscannedchannels;
            public UInt32 Unscannedchannels { get { return _Unscannedchannels; } set { _Unscannedchannels = FieldValue.Checked(value, 0xFFFFFFFF, "Unscannedchannels"); } }
            private UInt32 _Resultlistsize;
            public UInt32 Resultlistsize { get { return _Resultlistsize; } set { _Resultlistsize = FieldValue.Checked(value, 0xFF, "Resultlistsize"); } }
            private readonly List<PandescriptorSubField> _PandescriptorList = new List<PandescriptorSubField>();
            public List<PandescriptorSubField> PandescriptorList { get { return _PandescriptorList; } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        public class PandescriptorSubField
        {
            private UInt32 _Coordaddrmode;
            public UInt32 Coordaddrmode { get { return _Coordaddrmode; } set { _Coordaddrmode = FieldValue.Checked(value, 0xFF, "Coordaddrmode"); } }
            private UInt32 _Coordpanid;
            public UInt32 Coordpanid { get { return _Coordpanid; } set { _Coordpanid = FieldValue.Checked(value, 0xFFFF, "Coordpanid"); } }
            public UInt64 Coordaddress { get; set; }
            private UInt32 _Logicalchannel;
            public UInt32 Logicalchannel { get { return _Logicalchannel; } set { _Logicalchannel = FieldValue.Checked(value, 0xFF, "Logicalchannel"); } }
            private UInt32 _Channelpage;
            public UInt32 Channelpage { get { return _Channelpage; } set { _Channelpage = FieldValue.Checked(value, 0xFF, "Channelpage"); } }
            private UInt32 _Superframespec;
            public UInt32 Superframespec { get { return _Superframespec; } set { _Superframespec = FieldValue.Checked(value, 0xFFFF, "Superframespec"); } }
            private UInt32 _Gtspermit;
            public UInt32 Gtspermit { get { return _Gtspermit; } set { _Gtspermit = FieldValue.Checked(value, 0xFF, "Gtspermit"); } }
            private UInt32 _Linkquality;
            public UInt32 Linkquality { get { return _Linkquality; } set { _Linkquality = FieldValue.Checked(value, 0xFFFF, "Linkquality"); } }
            private UInt32 _Timestamp;
            public UInt32 Timestamp { get { return _Timestamp; } set { _Timestamp = FieldValue.Checked(value, 0xFFFFFFFF, "Timestamp"); } }
            private UInt32 _Securityfailure;
            public UInt32 Securityfailure { get { return _Securityfailure; } set { _Securityfailure = FieldValue.Checked(value, 0xFF, "Securityfailure"); } }
            private UInt32 _Securitylevel;
            public UInt32 Securitylevel { get { return _Securitylevel; } set { _Securitylevel = FieldValue.Checked(value, 0xFF, "Securitylevel"); } }
            private UInt32 _Keyidmode;
            public UInt32 Keyidmode { get { return _Keyidmode; } set { _Keyidmode = FieldValue.Checked(value, 0xFF, "Keyidmode"); } }
            public UInt64 Keysource { get; set; }
            private UInt32 _Keyindex;
            public UInt32 Keyindex { get { return _Keyindex; } set { _Keyindex = FieldValue.Checked(value, 0xFF, "Keyindex"); } }
            public DutaddressmodeEnum GetCoordaddrmodeAsDutaddressmodeEnum() { return DutaddressmodeInfo.ValueToDutaddressmode(Coordaddrmode); }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Coordaddrmode = bitBuilder.RemoveBitsAsUint(8);
                Coordpanid = bitBuilder.RemoveBitsAsUint(16);
                Coordaddress = ((UInt64)bitBuilder.RemoveBitsAsUint(32) << 32) | bitBuilder.RemoveBitsAsUint(32);
                Logicalchannel = bitBuilder.RemoveBitsAsUint(8);
                Channelpage = bitBuilder.RemoveBitsAsUint(8);
                Superframespec = bitBuilder.RemoveBitsAsUint(16);
                Gtspermit = bitBuilder.RemoveBitsAsUint(8);
                Linkquality = bitBuilder.RemoveBitsAsUint(16);
                Timestamp = bitBuilder.RemoveBitsAsUint(32);
                Securityfailure = bitBuilder.RemoveBitsAsUint(8);
                Securitylevel = bitBuilder.RemoveBitsAsUint(8);
                Keyidmode = bitBuilder.RemoveBitsAsUint(8);
                Keysource = ((UInt64)bitBuilder.RemoveBitsAsUint(32) << 32) | bitBuilder.RemoveBitsAsUint(32);
                Keyindex = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Coordaddrmode, 8);
                bitBuilder.AddBitsAsUint(Coordpanid, 16);
                bitBuilder.AddBitsAsUint((UInt32)(Coordaddress >> 32), 32);
                bitBuilder.AddBitsAsUint((UInt32)Coordaddress, 32);
                bitBuilder.AddBitsAsUint(Logicalchannel, 8);
                bitBuilder.AddBitsAsUint(Channelpage, 8);
                bitBuilder.AddBitsAsUint(Superframespec, 16);
                bitBuilder.AddBitsAsUint(Gtspermit, 8);
                bitBuilder.AddBitsAsUint(Linkquality, 16);
                bitBuilder.AddBitsAsUint(Timestamp, 32);
                bitBuilder.AddBitsAsUint(Securityfailure, 8);
                bitBuilder.AddBitsAsUint(Securitylevel, 8);
                bitBuilder.AddBitsAsUint(Keyidmode, 8);
                bitBuilder.AddBitsAsUint((UInt32)(Keysource >> 32), 32);
                bitBuilder.AddBitsAsUint((UInt32)Keysource, 32);
                bitBuilder.AddBitsAsUint(Keyindex, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_SCAN) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Scantype = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Chpage = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Unscannedchannels = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Resultlistsize = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PandescriptorList.Clear();
            while (bitBuilder.GetNumberOfBits() > 7) { PandescriptorSubField entry = new PandescriptorSubField(); entry.FromBitBuilder(ref bitBuilder); UserFields.PandescriptorList.Add(entry); }
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Scantype, 8);
            body.AddBitsAsUint(UserFields.Chpage, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Unscannedchannels, 32);
            body.AddBitsAsUint(UserFields.Resultlistsize, 8);
            foreach (var entry in UserFields.PandescriptorList) body.AddBitsAsString(entry.ToBitString());
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeScanConfirmationEd : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeScanConfirmationEdInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_SCAN; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Scantype;
            public UInt32 Scantype { get { return _Scantype; } set { _Scantype = FieldValue.Checked(value, 0xFF, "Scantype"); } }
            private UInt32 _Chpage;
            public UInt32 Chpage { get { return _Chpage; } set { _Chpage = FieldValue.Checked(value, 0xFF, "Chpage"); } }
            private UInt32 _Unscannedchannels;
            public UInt32 Unscannedchannels { get { return _Unscannedchannels; } set { _Unscannedchannels = FieldValue.Checked(value, 0xFFFFFFFF, "Unscannedchannels"); } }
            private UInt32 _Resultlistsize;
            public UInt32 Resultlistsize { get { return _Resultlistsize; } set { _Resultlistsize = FieldValue.Checked(value, 0xFF, "Resultlistsize"); } }
            private readonly List<PayloadSubField> _PayloadList = new List<PayloadSubField>();
            public List<PayloadSubField> PayloadList { get { return _PayloadList; } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        public class PayloadSubField
        {
            private UInt32 _Ch;
            public UInt32 Ch { get { return _Ch; } set { _Ch = FieldValue.Checked(value, 0xFF, "Ch"); } }
            public bool FromBitBuilder(ref BitBuilder bitBuilder)
            {
                Ch = bitBuilder.RemoveBitsAsUint(8);
                return true;
            }
            public string ToBitString()
            {
                BitBuilder bitBuilder = new BitBuilder();
                bitBuilder.AddBitsAsUint(Ch, 8);
                return bitBuilder.ToString();
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_SCAN) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Scantype = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Chpage = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Unscannedchannels = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Resultlistsize = bitBuilder.RemoveBitsAsUint(8);
            UserFields.PayloadList.Clear();
            while (bitBuilder.GetNumberOfBits() > 7) { PayloadSubField entry = new PayloadSubField(); entry.FromBitBuilder(ref bitBuilder); UserFields.PayloadList.Add(entry); }
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Scantype, 8);
            body.AddBitsAsUint(UserFields.Chpage, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Unscannedchannels, 32);
            body.AddBitsAsUint(UserFields.Resultlistsize, 8);
            foreach (var entry in UserFields.PayloadList) body.AddBitsAsString(entry.ToBitString());
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeSet : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeSetConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeSetInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_SET; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            private UInt32 _Pibattributelength;
            /// <summary>Setting the count grows PibattributevalueList with new entries or trims it from the end.</summary>
            public UInt32 Pibattributelength
            {
                get { return _Pibattributelength; }
                set
                {
                    _Pibattributelength = FieldValue.Checked(value, 0xFF, "Pibattributelength");
                    while (PibattributevalueList.Count < (int)_Pibattributelength) PibattributevalueList.Add(0);
                    while (PibattributevalueList.Count > (int)_Pibattributelength) PibattributevalueList.RemoveAt(PibattributevalueList.Count - 1);
                }
            }
            private readonly List<UInt32> _PibattributevalueList = new List<UInt32>();
            public List<UInt32> PibattributevalueList { get { return _PibattributevalueList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributelength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PibattributevalueList.Count; i++) UserFields.PibattributevalueList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattribute, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributelength, 8);
            foreach (UInt32 element in UserFields.PibattributevalueList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeSetBeaconPayload : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeSetBeaconPayloadInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_SET; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            private UInt32 _Pibattributelength;
            /// <summary>Setting the count grows PibattributevalueList with new entries or trims it from the end.</summary>
            public UInt32 Pibattributelength
            {
                get { return _Pibattributelength; }
                set
                {
                    _Pibattributelength = FieldValue.Checked(value, 0xFF, "Pibattributelength");
                    while (PibattributevalueList.Count < (int)_Pibattributelength) PibattributevalueList.Add(0);
                    while (PibattributevalueList.Count > (int)_Pibattributelength) PibattributevalueList.RemoveAt(PibattributevalueList.Count - 1);
                }
            }
            private readonly List<UInt32> _PibattributevalueList = new List<UInt32>();
            public List<UInt32> PibattributevalueList { get { return _PibattributevalueList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributelength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.PibattributevalueList.Count; i++) UserFields.PibattributevalueList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattribute, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributelength, 8);
            foreach (UInt32 element in UserFields.PibattributevalueList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeSetConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeSetConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_SET; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_SET) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUint(UserFields.Pibattribute, 8);
            body.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeSetMacDeviceTable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeSetMacDeviceTableInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_SET; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            private UInt32 _Pibattributelength;
            public UInt32 Pibattributelength { get { return _Pibattributelength; } set { _Pibattributelength = FieldValue.Checked(value, 0xFF, "Pibattributelength"); } }
            private UInt32 _Panid;
            public UInt32 Panid { get { return _Panid; } set { _Panid = FieldValue.Checked(value, 0xFFFF, "Panid"); } }
            private UInt32 _Shortaddress;
            public UInt32 Shortaddress { get { return _Shortaddress; } set { _Shortaddress = FieldValue.Checked(value, 0xFFFF, "Shortaddress"); } }
            public UInt64 Extaddress { get; set; }
            private UInt32 _Framecounter;
            public UInt32 Framecounter { get { return _Framecounter; } set { _Framecounter = FieldValue.Checked(value, 0xFFFFFFFF, "Framecounter"); } }
            private UInt32 _Flags;
            public UInt32 Flags { get { return _Flags; } set { _Flags = FieldValue.Checked(value, 0xFFFF, "Flags"); } }
            private UInt32 _Keytableindex;
            public UInt32 Keytableindex { get { return _Keytableindex; } set { _Keytableindex = FieldValue.Checked(value, 0xFF, "Keytableindex"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributelength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Panid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Shortaddress = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Extaddress = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Framecounter = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Flags = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Keytableindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattribute, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributelength, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Panid, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Shortaddress, 16);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Extaddress, 64);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Framecounter, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Flags, 16);
            bitBuilder.AddBitsAsUint(UserFields.Keytableindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeSetMacKeyTable : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeSetMacKeyTableInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_SET; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Pibattribute;
            public UInt32 Pibattribute { get { return _Pibattribute; } set { _Pibattribute = FieldValue.Checked(value, 0xFF, "Pibattribute"); } }
            private UInt32 _Pibattributeindex;
            public UInt32 Pibattributeindex { get { return _Pibattributeindex; } set { _Pibattributeindex = FieldValue.Checked(value, 0xFF, "Pibattributeindex"); } }
            private UInt32 _Pibattributelength;
            /// <summary>Setting the count grows KeyList with new entries or trims it from the end.</summary>
            public UInt32 Pibattributelength
            {
                get { return _Pibattributelength; }
                set
                {
                    _Pibattributelength = FieldValue.Checked(value, 0xFF, "Pibattributelength");
                    while (KeyList.Count < (int)_Pibattributelength) KeyList.Add(0);
                    while (KeyList.Count > (int)_Pibattributelength) KeyList.RemoveAt(KeyList.Count - 1);
                }
            }
            private UInt32 _Idmode;
            public UInt32 Idmode { get { return _Idmode; } set { _Idmode = FieldValue.Checked(value, 0xFF, "Idmode"); } }
            public UInt64 Source { get; set; }
            private UInt32 _Index;
            public UInt32 Index { get { return _Index; } set { _Index = FieldValue.Checked(value, 0xFF, "Index"); } }
            private UInt32 _Frameusage;
            public UInt32 Frameusage { get { return _Frameusage; } set { _Frameusage = FieldValue.Checked(value, 0xFFFF, "Frameusage"); } }
            private readonly List<UInt32> _KeyList = new List<UInt32>();
            public List<UInt32> KeyList { get { return _KeyList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Pibattribute = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributeindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pibattributelength = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Idmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Source = bitBuilder.RemoveBitsAsUlongLittleEndian(64);
            UserFields.Index = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Frameusage = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            for (int i = 0; i < UserFields.KeyList.Count; i++) UserFields.KeyList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattribute, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributeindex, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pibattributelength, 8);
            bitBuilder.AddBitsAsUint(UserFields.Idmode, 8);
            bitBuilder.AddBitsAsUlongLittleEndian(UserFields.Source, 64);
            bitBuilder.AddBitsAsUint(UserFields.Index, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Frameusage, 16);
            foreach (UInt32 element in UserFields.KeyList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeStart : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(MlmeStartConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeStartInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_START; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Panid;
            public UInt32 Panid { get { return _Panid; } set { _Panid = FieldValue.Checked(value, 0xFFFF, "Panid"); } }
            private UInt32 _Logicalchannel;
            public UInt32 Logicalchannel { get { return _Logicalchannel; } set { _Logicalchannel = FieldValue.Checked(value, 0xFF, "Logicalchannel"); } }
            private UInt32 _Channelpage;
            public UInt32 Channelpage { get { return _Channelpage; } set { _Channelpage = FieldValue.Checked(value, 0xFF, "Channelpage"); } }
            private UInt32 _Starttime;
            public UInt32 Starttime { get { return _Starttime; } set { _Starttime = FieldValue.Checked(value, 0xFFFFFFFF, "Starttime"); } }
            private UInt32 _Beaconorder;
            public UInt32 Beaconorder { get { return _Beaconorder; } set { _Beaconorder = FieldValue.Checked(value, 0xFF, "Beaconorder"); } }
            private UInt32 _Superframeorder;
            public UInt32 Superframeorder { get { return _Superframeorder; } set { _Superframeorder = FieldValue.Checked(value, 0xFF, "Superframeorder"); } }
            private UInt32 _Pancoordinator;
            public UInt32 Pancoordinator { get { return _Pancoordinator; } set { _Pancoordinator = FieldValue.Checked(value, 0xFF, "Pancoordinator"); } }
            private UInt32 _Batterylifeextension;
            public UInt32 Batterylifeextension { get { return _Batterylifeextension; } set { _Batterylifeextension = FieldValue.Checked(value, 0xFF, "Batterylifeextension"); } }
            private UInt32 _Coordrealignment;
            public UInt32 Coordrealignment { get { return _Coordrealignment; } set { _Coordrealignment = FieldValue.Checked(value, 0xFF, "Coordrealignment"); } }
            private UInt32 _Coordrealignsecuritylevel;
            public UInt32 Coordrealignsecuritylevel { get { return _Coordrealignsecuritylevel; } set { _Coordrealignsecuritylevel = FieldValue.Checked(value, 0xFF, "Coordrealignsecuritylevel"); } }
            private UInt32 _Coordrealignkeyidmode;
            public UInt32 Coordrealignkeyidmode { get { return _Coordrealignkeyidmode; } set { _Coordrealignkeyidmode = FieldValue.Checked(value, 0xFF, "Coordrealignkeyidmode"); } }
            public UInt64 Coordrealignkeysource { get; set; }
            private UInt32 _Coordrealignkeyindex;
            public UInt32 Coordrealignkeyindex { get { return _Coordrealignkeyindex; } set { _Coordrealignkeyindex = FieldValue.Checked(value, 0xFF, "Coordrealignkeyindex"); } }
            private UInt32 _Beaconsecuritylevel;
            public UInt32 Beaconsecuritylevel { get { return _Beaconsecuritylevel; } set { _Beaconsecuritylevel = FieldValue.Checked(value, 0xFF, "Beaconsecuritylevel"); } }
            private UInt32 _Beaconkeyidmode;
            public UInt32 Beaconkeyidmode { get { return _Beaconkeyidmode; } set { _Beaconkeyidmode = FieldValue.Checked(value, 0xFF, "Beaconkeyidmode"); } }
            public UInt64 Beaconkeysource { get; set; }
            private UInt32 _Beaconkeyindex;
            public UInt32 Beaconkeyindex { get { return _Beaconkeyindex; } set { _Beaconkeyindex = FieldValue.Checked(value, 0xFF, "Beaconkeyindex"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Panid = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Logicalchannel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Channelpage = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Starttime = bitBuilder.RemoveBitsAsUint(32);
            UserFields.Beaconorder = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Superframeorder = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Pancoordinator = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Batterylifeextension = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordrealignment = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordrealignsecuritylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordrealignkeyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Coordrealignkeysource = ((UInt64)bitBuilder.RemoveBitsAsUint(32) << 32) | bitBuilder.RemoveBitsAsUint(32);
            UserFields.Coordrealignkeyindex = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Beaconsecuritylevel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Beaconkeyidmode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Beaconkeysource = ((UInt64)bitBuilder.RemoveBitsAsUint(32) << 32) | bitBuilder.RemoveBitsAsUint(32);
            UserFields.Beaconkeyindex = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Panid, 16);
            bitBuilder.AddBitsAsUint(UserFields.Logicalchannel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Channelpage, 8);
            bitBuilder.AddBitsAsUint(UserFields.Starttime, 32);
            bitBuilder.AddBitsAsUint(UserFields.Beaconorder, 8);
            bitBuilder.AddBitsAsUint(UserFields.Superframeorder, 8);
            bitBuilder.AddBitsAsUint(UserFields.Pancoordinator, 8);
            bitBuilder.AddBitsAsUint(UserFields.Batterylifeextension, 8);
            bitBuilder.AddBitsAsUint(UserFields.Coordrealignment, 8);
            bitBuilder.AddBitsAsUint(UserFields.Coordrealignsecuritylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Coordrealignkeyidmode, 8);
            bitBuilder.AddBitsAsUint((UInt32)(UserFields.Coordrealignkeysource >> 32), 32);
            bitBuilder.AddBitsAsUint((UInt32)UserFields.Coordrealignkeysource, 32);
            bitBuilder.AddBitsAsUint(UserFields.Coordrealignkeyindex, 8);
            bitBuilder.AddBitsAsUint(UserFields.Beaconsecuritylevel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Beaconkeyidmode, 8);
            bitBuilder.AddBitsAsUint((UInt32)(UserFields.Beaconkeysource >> 32), 32);
            bitBuilder.AddBitsAsUint((UInt32)UserFields.Beaconkeysource, 32);
            bitBuilder.AddBitsAsUint(UserFields.Beaconkeyindex, 8);
            return bitBuilder.ToString();
        }
    }

    public class MlmeStartConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeStartConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.MLME_START; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.MLME_START) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class MlmeSync : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new MlmeSyncInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.MLME_SYNC; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Logicalchannel;
            public UInt32 Logicalchannel { get { return _Logicalchannel; } set { _Logicalchannel = FieldValue.Checked(value, 0xFF, "Logicalchannel"); } }
            private UInt32 _Channelpage;
            public UInt32 Channelpage { get { return _Channelpage; } set { _Channelpage = FieldValue.Checked(value, 0xFF, "Channelpage"); } }
            private UInt32 _Trackbeacon;
            public UInt32 Trackbeacon { get { return _Trackbeacon; } set { _Trackbeacon = FieldValue.Checked(value, 0xFF, "Trackbeacon"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Logicalchannel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Channelpage = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Trackbeacon = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Logicalchannel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Channelpage, 8);
            bitBuilder.AddBitsAsUint(UserFields.Trackbeacon, 8);
            return bitBuilder.ToString();
        }
    }

    public class PlatformDisableUart : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PlatformDisableUartInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Flags;
            public UInt32 Flags { get { return _Flags; } set { _Flags = FieldValue.Checked(value, 0xFFFFFFFF, "Flags"); } }
            private UInt32 _Time;
            public UInt32 Time { get { return _Time; } set { _Time = FieldValue.Checked(value, 0xFFFFFFFF, "Time"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Flags = bitBuilder.RemoveBitsAsUint(32);
            UserFields.Time = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(UserFields.Flags, 32);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Time, 32);
            return bitBuilder.ToString();
        }
    }

    public class PlatformWakeEvent : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new PlatformWakeEventInfo(this); return info; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Cmdid;
            public UInt32 Cmdid { get { return _Cmdid; } set { _Cmdid = FieldValue.Checked(value, 0xFF, "Cmdid"); } }
            private UInt32 _Wakereason;
            public UInt32 Wakereason { get { return _Wakereason; } set { _Wakereason = FieldValue.Checked(value, 0xFF, "Wakereason"); } }
            public enum WakereasonEnum { InvalidWakereasonValue }
            public static class WakereasonInfo
            {
                public static WakereasonEnum ValueToWakereason(UInt32 value)
                {
                    return WakereasonEnum.InvalidWakereasonValue;
                }
                public static UInt32 WakereasonToValue(WakereasonEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String WakereasonToString(WakereasonEnum enumItem)
                {
                    return "Invalid Wakereason Value";
                }
                public static String WakereasonToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Cmdid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Wakereason = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Wakereason, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Packetlength = bodyLength + 1;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Cmdid, 8);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsDutCcaScan : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsDutCcaScanConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutCcaScanInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_DUT_CCA_SCAN; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Channel;
            public UInt32 Channel { get { return _Channel; } set { _Channel = FieldValue.Checked(value, 0xFF, "Channel"); } }
            private UInt32 _Page;
            public UInt32 Page { get { return _Page; } set { _Page = FieldValue.Checked(value, 0xFF, "Page"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Channel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Page = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Channel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Page, 8);
            return bitBuilder.ToString();
        }
    }

    public class VsDutCcaScanConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutCcaScanConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_DUT_CCA_SCAN; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_DUT_CCA_SCAN) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsDutEnableConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutEnableConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_DUT_ENABLE; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_DUT_ENABLE) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsDutEnableRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsDutEnableConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutEnableRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_DUT_ENABLE; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            return bitBuilder.ToString();
        }
    }

    public class VsDutRxStatConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutRxStatConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_DUT_RX_STAT; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Packetcount;
            public UInt32 Packetcount { get { return _Packetcount; } set { _Packetcount = FieldValue.Checked(value, 0xFFFFFFFF, "Packetcount"); } }
            private UInt32 _Packeterrorcount;
            public UInt32 Packeterrorcount { get { return _Packeterrorcount; } set { _Packeterrorcount = FieldValue.Checked(value, 0xFFFFFFFF, "Packeterrorcount"); } }
            private UInt32 _Bitserrorcount;
            public UInt32 Bitserrorcount { get { return _Bitserrorcount; } set { _Bitserrorcount = FieldValue.Checked(value, 0xFFFFFFFF, "Bitserrorcount"); } }
            private UInt32 _Rssi;
            public UInt32 Rssi { get { return _Rssi; } set { _Rssi = FieldValue.Checked(value, 0xFF, "Rssi"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_DUT_RX_STAT) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Packetcount = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Packeterrorcount = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Bitserrorcount = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Rssi = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Packetcount, 32);
            body.AddBitsAsUintLittleEndian(UserFields.Packeterrorcount, 32);
            body.AddBitsAsUintLittleEndian(UserFields.Bitserrorcount, 32);
            body.AddBitsAsUint(UserFields.Rssi, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsDutRxStatRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsDutRxStatConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutRxStatRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_DUT_RX_STAT; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            return bitBuilder.ToString();
        }
    }

    public class VsDutRxTestConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutRxTestConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_DUT_RX_TEST; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_DUT_RX_TEST) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsDutRxTestRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsDutRxTestConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutRxTestRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_DUT_RX_TEST; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Flags;
            public UInt32 Flags { get { return _Flags; } set { _Flags = FieldValue.Checked(value, 0xFFFFFFFF, "Flags"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _Page;
            public UInt32 Page { get { return _Page; } set { _Page = FieldValue.Checked(value, 0xFF, "Page"); } }
            private UInt32 _Channel;
            public UInt32 Channel { get { return _Channel; } set { _Channel = FieldValue.Checked(value, 0xFF, "Channel"); } }
            private UInt32 _Payloadlength;
            public UInt32 Payloadlength { get { return _Payloadlength; } set { _Payloadlength = FieldValue.Checked(value, 0xFFFF, "Payloadlength"); } }
            private UInt32 _Packettype;
            public UInt32 Packettype { get { return _Packettype; } set { _Packettype = FieldValue.Checked(value, 0xFF, "Packettype"); } }
            private UInt32 _Gap;
            public UInt32 Gap { get { return _Gap; } set { _Gap = FieldValue.Checked(value, 0xFFFF, "Gap"); } }
            private UInt32 _Rssiperiod;
            public UInt32 Rssiperiod { get { return _Rssiperiod; } set { _Rssiperiod = FieldValue.Checked(value, 0xFFFF, "Rssiperiod"); } }
            public enum FlagsEnum { InvalidFlagsValue }
            public static class FlagsInfo
            {
                public static FlagsEnum ValueToFlags(UInt32 value)
                {
                    return FlagsEnum.InvalidFlagsValue;
                }
                public static UInt32 FlagsToValue(FlagsEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String FlagsToString(FlagsEnum enumItem)
                {
                    return "Invalid Flags Value";
                }
                public static String FlagsToDescription() { return ""; }
            }
            public enum ModeEnum { InvalidModeValue }
            public static class ModeInfo
            {
                public static ModeEnum ValueToMode(UInt32 value)
                {
                    return ModeEnum.InvalidModeValue;
                }
                public static UInt32 ModeToValue(ModeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ModeToString(ModeEnum enumItem)
                {
                    return "Invalid Mode Value";
                }
                public static String ModeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Flags = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Page = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Channel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Payloadlength = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Packettype = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Gap = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Rssiperiod = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Flags, 32);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Page, 8);
            bitBuilder.AddBitsAsUint(UserFields.Channel, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Payloadlength, 16);
            bitBuilder.AddBitsAsUint(UserFields.Packettype, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Gap, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Rssiperiod, 16);
            return bitBuilder.ToString();
        }
    }

    public class VsDutTestEndConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutTestEndConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_DUT_END_TEST; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_DUT_END_TEST) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsDutTestEndRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsDutTestEndConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutTestEndRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_DUT_END_TEST; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            return bitBuilder.ToString();
        }
    }

    public class VsDutTxRaw : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsDutTxRawConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutTxRawInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_DUT_TX_RAW; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Flags;
            public UInt32 Flags { get { return _Flags; } set { _Flags = FieldValue.Checked(value, 0xFFFFFFFF, "Flags"); } }
            private UInt32 _Page;
            public UInt32 Page { get { return _Page; } set { _Page = FieldValue.Checked(value, 0xFF, "Page"); } }
            private UInt32 _Channel;
            public UInt32 Channel { get { return _Channel; } set { _Channel = FieldValue.Checked(value, 0xFF, "Channel"); } }
            private UInt32 _Power;
            public UInt32 Power { get { return _Power; } set { _Power = FieldValue.Checked(value, 0xFF, "Power"); } }
            private UInt32 _Payloadlength;
            /// <summary>Setting the count grows PayloadList with new entries or trims it from the end.</summary>
            public UInt32 Payloadlength
            {
                get { return _Payloadlength; }
                set
                {
                    _Payloadlength = FieldValue.Checked(value, 0xFFFF, "Payloadlength");
                    while (PayloadList.Count < (int)_Payloadlength) PayloadList.Add(0);
                    while (PayloadList.Count > (int)_Payloadlength) PayloadList.RemoveAt(PayloadList.Count - 1);
                }
            }
            private readonly List<UInt32> _PayloadList = new List<UInt32>();
            public List<UInt32> PayloadList { get { return _PayloadList; } }
            public enum FlagsEnum { InvalidFlagsValue }
            public static class FlagsInfo
            {
                public static FlagsEnum ValueToFlags(UInt32 value)
                {
                    return FlagsEnum.InvalidFlagsValue;
                }
                public static UInt32 FlagsToValue(FlagsEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String FlagsToString(FlagsEnum enumItem)
                {
                    return "Invalid Flags Value";
                }
                public static String FlagsToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Flags = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Page = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Channel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Power = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Payloadlength = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            for (int i = 0; i < UserFields.PayloadList.Count; i++) UserFields.PayloadList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Flags, 32);
            bitBuilder.AddBitsAsUint(UserFields.Page, 8);
            bitBuilder.AddBitsAsUint(UserFields.Channel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Power, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Payloadlength, 16);
            foreach (UInt32 element in UserFields.PayloadList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class VsDutTxRawConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutTxRawConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_DUT_TX_RAW; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_DUT_TX_RAW) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsDutTxTestConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutTxTestConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_DUT_TX_TEST; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_DUT_TX_TEST) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsDutTxTestRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsDutTxTestConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsDutTxTestRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_DUT_TX_TEST; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Flags;
            public UInt32 Flags { get { return _Flags; } set { _Flags = FieldValue.Checked(value, 0xFFFFFFFF, "Flags"); } }
            private UInt32 _Mode;
            public UInt32 Mode { get { return _Mode; } set { _Mode = FieldValue.Checked(value, 0xFF, "Mode"); } }
            private UInt32 _Page;
            public UInt32 Page { get { return _Page; } set { _Page = FieldValue.Checked(value, 0xFF, "Page"); } }
            private UInt32 _Channel;
            public UInt32 Channel { get { return _Channel; } set { _Channel = FieldValue.Checked(value, 0xFF, "Channel"); } }
            private UInt32 _Power;
            public UInt32 Power { get { return _Power; } set { _Power = FieldValue.Checked(value, 0xFF, "Power"); } }
            private UInt32 _Payloadlength;
            public UInt32 Payloadlength { get { return _Payloadlength; } set { _Payloadlength = FieldValue.Checked(value, 0xFFFF, "Payloadlength"); } }
            private UInt32 _Packettype;
            public UInt32 Packettype { get { return _Packettype; } set { _Packettype = FieldValue.Checked(value, 0xFF, "Packettype"); } }
            private UInt32 _Gap;
            public UInt32 Gap { get { return _Gap; } set { _Gap = FieldValue.Checked(value, 0xFFFF, "Gap"); } }
            public enum FlagsEnum { InvalidFlagsValue }
            public static class FlagsInfo
            {
                public static FlagsEnum ValueToFlags(UInt32 value)
                {
                    return FlagsEnum.InvalidFlagsValue;
                }
                public static UInt32 FlagsToValue(FlagsEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String FlagsToString(FlagsEnum enumItem)
                {
                    return "Invalid Flags Value";
                }
                public static String FlagsToDescription() { return ""; }
            }
            public enum ModeEnum { InvalidModeValue }
            public static class ModeInfo
            {
                public static ModeEnum ValueToMode(UInt32 value)
                {
                    return ModeEnum.InvalidModeValue;
                }
                public static UInt32 ModeToValue(ModeEnum enumItem)
                {
                    return 0xFFFFFFFF;
                }
                public static String ModeToString(ModeEnum enumItem)
                {
                    return "Invalid Mode Value";
                }
                public static String ModeToDescription() { return ""; }
            }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Flags = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Mode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Page = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Channel = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Power = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Payloadlength = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Packettype = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Gap = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Flags, 32);
            bitBuilder.AddBitsAsUint(UserFields.Mode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Page, 8);
            bitBuilder.AddBitsAsUint(UserFields.Channel, 8);
            bitBuilder.AddBitsAsUint(UserFields.Power, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Payloadlength, 16);
            bitBuilder.AddBitsAsUint(UserFields.Packettype, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Gap, 16);
            return bitBuilder.ToString();
        }
    }

    public class VsNvmGet : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsNvmGetConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsNvmGetInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_NVM_GET; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Nvmtag;
            public UInt32 Nvmtag { get { return _Nvmtag; } set { _Nvmtag = FieldValue.Checked(value, 0xFFFF, "Nvmtag"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Nvmtag = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Nvmtag, 16);
            return bitBuilder.ToString();
        }
    }

    public class VsNvmGetConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsNvmGetConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_NVM_GET; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Nvmtag;
            public UInt32 Nvmtag { get { return _Nvmtag; } set { _Nvmtag = FieldValue.Checked(value, 0xFFFF, "Nvmtag"); } }
            private UInt32 _Nvmlength;
            /// <summary>Setting the count grows NvmvalueList with new entries or trims it from the end.</summary>
            public UInt32 Nvmlength
            {
                get { return _Nvmlength; }
                set
                {
                    _Nvmlength = FieldValue.Checked(value, 0xFFFF, "Nvmlength");
                    while (NvmvalueList.Count < (int)_Nvmlength) NvmvalueList.Add(0);
                    while (NvmvalueList.Count > (int)_Nvmlength) NvmvalueList.RemoveAt(NvmvalueList.Count - 1);
                }
            }
            private readonly List<UInt32> _NvmvalueList = new List<UInt32>();
            public List<UInt32> NvmvalueList { get { return _NvmvalueList; } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_NVM_GET) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Nvmtag = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Nvmlength = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            for (int i = 0; i < UserFields.NvmvalueList.Count; i++) UserFields.NvmvalueList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Nvmtag, 16);
            body.AddBitsAsUintLittleEndian(UserFields.Nvmlength, 16);
            foreach (UInt32 element in UserFields.NvmvalueList) body.AddBitsAsUint(element, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsNvmSet : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsNvmSetConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsNvmSetInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_NVM_SET; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Nvmtag;
            public UInt32 Nvmtag { get { return _Nvmtag; } set { _Nvmtag = FieldValue.Checked(value, 0xFFFF, "Nvmtag"); } }
            private UInt32 _Nvmlength;
            /// <summary>Setting the count grows NvmvalueList with new entries or trims it from the end.</summary>
            public UInt32 Nvmlength
            {
                get { return _Nvmlength; }
                set
                {
                    _Nvmlength = FieldValue.Checked(value, 0xFFFF, "Nvmlength");
                    while (NvmvalueList.Count < (int)_Nvmlength) NvmvalueList.Add(0);
                    while (NvmvalueList.Count > (int)_Nvmlength) NvmvalueList.RemoveAt(NvmvalueList.Count - 1);
                }
            }
            private readonly List<UInt32> _NvmvalueList = new List<UInt32>();
            public List<UInt32> NvmvalueList { get { return _NvmvalueList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Nvmtag = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.Nvmlength = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            for (int i = 0; i < UserFields.NvmvalueList.Count; i++) UserFields.NvmvalueList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Nvmtag, 16);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Nvmlength, 16);
            foreach (UInt32 element in UserFields.NvmvalueList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public class VsNvmSetConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsNvmSetConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_NVM_SET; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Nvmtag;
            public UInt32 Nvmtag { get { return _Nvmtag; } set { _Nvmtag = FieldValue.Checked(value, 0xFFFF, "Nvmtag"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_NVM_SET) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Nvmtag = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Nvmtag, 16);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsPeekConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsPeekConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_PEEK; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _Peeklength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Peeklength
            {
                get { return _Peeklength; }
                set
                {
                    _Peeklength = FieldValue.Checked(value, 0xFFFF, "Peeklength");
                    while (DataList.Count < (int)_Peeklength) DataList.Add(0);
                    while (DataList.Count > (int)_Peeklength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_PEEK) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Peeklength = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            body.AddBitsAsUintLittleEndian(UserFields.Peeklength, 16);
            foreach (UInt32 element in UserFields.DataList) body.AddBitsAsUint(element, 8);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsPeekRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsPeekConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsPeekRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_PEEK; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Elementsize;
            public UInt32 Elementsize { get { return _Elementsize; } set { _Elementsize = FieldValue.Checked(value, 0xFF, "Elementsize"); } }
            private UInt32 _Numelements;
            public UInt32 Numelements { get { return _Numelements; } set { _Numelements = FieldValue.Checked(value, 0xFF, "Numelements"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Elementsize = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Numelements = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Elementsize, 8);
            bitBuilder.AddBitsAsUint(UserFields.Numelements, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            return bitBuilder.ToString();
        }
    }

    public class VsPokeConfirmation : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] {  };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.CyneniaConfirmMessage; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsPokeConfirmationInfo(this); return info; } }
        public override void SetDefaultValues() { UserFields.EventCode = (UInt32)CommandOpcodeEnum.VS_POKE; UserFields.Protocolid = 4; }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Packetlength;
            public UInt32 Packetlength { get { return _Packetlength; } set { _Packetlength = FieldValue.Checked(value, 0xFFFFFFFF, "Packetlength"); } }
            private UInt32 _Protocolid;
            public UInt32 Protocolid { get { return _Protocolid; } set { _Protocolid = FieldValue.Checked(value, 0xFF, "Protocolid"); } }
            private UInt32 _EventCode;
            public UInt32 EventCode { get { return _EventCode; } set { _EventCode = FieldValue.Checked(value, 0xFF, "EventCode"); } }
            private UInt32 _Length;
            public UInt32 Length { get { return _Length; } set { _Length = FieldValue.Checked(value, 0xFFFF, "Length"); } }
            private UInt32 _Status;
            public UInt32 Status { get { return _Status; } set { _Status = FieldValue.Checked(value, 0xFF, "Status"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            public ErrorCodeEnum GetStatusAsErrorCodeEnum() { return ErrorCodeInfo.ValueToErrorCode(Status); }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            UserFields.Packetlength = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Protocolid = bitBuilder.RemoveBitsAsUint(8);
            UserFields.EventCode = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Length = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            if (UserFields.EventCode != (UInt32)CommandOpcodeEnum.VS_POKE) return false;
            if (bitBuilder.GetNumberOfBits() < UserFields.Length * 8 || bitBuilder.GetNumberOfBits() > UserFields.Length * 8 + 7) return false; // The length does not match the bytes.
            UserFields.Status = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            BitBuilder body = new BitBuilder();
            body.AddBitsAsUint(UserFields.Status, 8);
            body.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            UInt32 bodyLength = (UInt32)((body.GetNumberOfBits() + 7) / 8);
            UserFields.Length = bodyLength;
            UserFields.Packetlength = bodyLength + 4;
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Packetlength, 32);
            bitBuilder.AddBitsAsUint(UserFields.Protocolid, 8);
            bitBuilder.AddBitsAsUint(UserFields.EventCode, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Length, 16);
            bitBuilder.AddBitsAsString(body.ToString());
            return bitBuilder.ToString();
        }
    }

    public class VsPokeRequest : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { typeof(VsPokeConfirmation) };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Command; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new VsPokeRequestInfo(this); return info; } }
        public UInt32 Opcode { get { return (UInt32)CommandOpcodeEnum.VS_POKE; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public class UserFieldsWrapper
        {
            private UInt32 _Elementsize;
            public UInt32 Elementsize { get { return _Elementsize; } set { _Elementsize = FieldValue.Checked(value, 0xFF, "Elementsize"); } }
            private UInt32 _Numelements;
            public UInt32 Numelements { get { return _Numelements; } set { _Numelements = FieldValue.Checked(value, 0xFF, "Numelements"); } }
            private UInt32 _Address;
            public UInt32 Address { get { return _Address; } set { _Address = FieldValue.Checked(value, 0xFFFFFFFF, "Address"); } }
            private UInt32 _Datalength;
            /// <summary>Setting the count grows DataList with new entries or trims it from the end.</summary>
            public UInt32 Datalength
            {
                get { return _Datalength; }
                set
                {
                    _Datalength = FieldValue.Checked(value, 0xFF, "Datalength");
                    while (DataList.Count < (int)_Datalength) DataList.Add(0);
                    while (DataList.Count > (int)_Datalength) DataList.RemoveAt(DataList.Count - 1);
                }
            }
            private readonly List<UInt32> _DataList = new List<UInt32>();
            public List<UInt32> DataList { get { return _DataList; } }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.RemoveBitsAsUint(8) != Opcode) return false;
            UserFields.Elementsize = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Numelements = bitBuilder.RemoveBitsAsUint(8);
            UserFields.Address = bitBuilder.RemoveBitsAsUintLittleEndian(32);
            UserFields.Datalength = bitBuilder.RemoveBitsAsUint(8);
            for (int i = 0; i < UserFields.DataList.Count; i++) UserFields.DataList[i] = bitBuilder.RemoveBitsAsUint(8);
            if (bitBuilder.GetNumberOfBits() > 7) return false; // Too many bits in this packet.
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUint(Opcode, 8);
            bitBuilder.AddBitsAsUint(UserFields.Elementsize, 8);
            bitBuilder.AddBitsAsUint(UserFields.Numelements, 8);
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.Address, 32);
            bitBuilder.AddBitsAsUint(UserFields.Datalength, 8);
            foreach (UInt32 element in UserFields.DataList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    public static class CommandOpcodeInfo
    {
        public static CommandOpcodeEnum ValueToCommandOpcode(UInt32 value)
        {
            return Enum.IsDefined(typeof(CommandOpcodeEnum), (int)value) ? (CommandOpcodeEnum)value : CommandOpcodeEnum.InvalidCommandOpcodeValue;
        }
        public static UInt32 CommandOpcodeToValue(CommandOpcodeEnum enumItem)
        {
            return enumItem == CommandOpcodeEnum.InvalidCommandOpcodeValue ? 0xFFFFFFFF : (UInt32)enumItem;
        }
        public static String CommandOpcodeToString(CommandOpcodeEnum enumItem)
        {
            return Enum.IsDefined(typeof(CommandOpcodeEnum), enumItem) ? enumItem.ToString() : "Invalid CommandOpcode Value";
        }
        public static String CommandOpcodeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            foreach (CommandOpcodeEnum item in Enum.GetValues(typeof(CommandOpcodeEnum)))
                if (item != CommandOpcodeEnum.InvalidCommandOpcodeValue) sb.AppendLine(String.Format("0x{0:X} = {1}", (int)item, item));
            return sb.ToString();
        }
    }

    public static class ProtocolIdInfo
    {
        public static ProtocolIdEnum ValueToProtocolId(UInt32 value)
        {
            return Enum.IsDefined(typeof(ProtocolIdEnum), (int)value) ? (ProtocolIdEnum)value : ProtocolIdEnum.InvalidProtocolIdValue;
        }
        public static UInt32 ProtocolIdToValue(ProtocolIdEnum enumItem)
        {
            return enumItem == ProtocolIdEnum.InvalidProtocolIdValue ? 0xFFFFFFFF : (UInt32)enumItem;
        }
        public static String ProtocolIdToString(ProtocolIdEnum enumItem)
        {
            return Enum.IsDefined(typeof(ProtocolIdEnum), enumItem) ? enumItem.ToString() : "Invalid ProtocolId Value";
        }
        public static String ProtocolIdToDescription()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ProtocolIdEnum item in Enum.GetValues(typeof(ProtocolIdEnum)))
                if (item != ProtocolIdEnum.InvalidProtocolIdValue) sb.AppendLine(String.Format("0x{0:X} = {1}", (int)item, item));
            return sb.ToString();
        }
    }

    public static class TestPacketTypeInfo
    {
        public static TestPacketTypeEnum ValueToTestPacketType(UInt32 value)
        {
            return Enum.IsDefined(typeof(TestPacketTypeEnum), (int)value) ? (TestPacketTypeEnum)value : TestPacketTypeEnum.InvalidTestPacketTypeValue;
        }
        public static UInt32 TestPacketTypeToValue(TestPacketTypeEnum enumItem)
        {
            return enumItem == TestPacketTypeEnum.InvalidTestPacketTypeValue ? 0xFFFFFFFF : (UInt32)enumItem;
        }
        public static String TestPacketTypeToString(TestPacketTypeEnum enumItem)
        {
            return Enum.IsDefined(typeof(TestPacketTypeEnum), enumItem) ? enumItem.ToString() : "Invalid TestPacketType Value";
        }
        public static String TestPacketTypeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            foreach (TestPacketTypeEnum item in Enum.GetValues(typeof(TestPacketTypeEnum)))
                if (item != TestPacketTypeEnum.InvalidTestPacketTypeValue) sb.AppendLine(String.Format("0x{0:X} = {1}", (int)item, item));
            return sb.ToString();
        }
    }

    public static class AssociationStatusInfo
    {
        public static AssociationStatusEnum ValueToAssociationStatus(UInt32 value)
        {
            return Enum.IsDefined(typeof(AssociationStatusEnum), (int)value) ? (AssociationStatusEnum)value : AssociationStatusEnum.InvalidAssociationStatusValue;
        }
        public static UInt32 AssociationStatusToValue(AssociationStatusEnum enumItem)
        {
            return enumItem == AssociationStatusEnum.InvalidAssociationStatusValue ? 0xFFFFFFFF : (UInt32)enumItem;
        }
        public static String AssociationStatusToString(AssociationStatusEnum enumItem)
        {
            return Enum.IsDefined(typeof(AssociationStatusEnum), enumItem) ? enumItem.ToString() : "Invalid AssociationStatus Value";
        }
        public static String AssociationStatusToDescription()
        {
            StringBuilder sb = new StringBuilder();
            foreach (AssociationStatusEnum item in Enum.GetValues(typeof(AssociationStatusEnum)))
                if (item != AssociationStatusEnum.InvalidAssociationStatusValue) sb.AppendLine(String.Format("0x{0:X} = {1}", (int)item, item));
            return sb.ToString();
        }
    }

    /// <summary>
    /// Names the 15.4 requests that have no info class of their own; they list no editable fields.
    /// </summary>
    public class ZigBeePacketInfo : PacketInfoBase
    {
        private readonly string name;
        public ZigBeePacketInfo(PacketBase packet, string name) : base(packet) { this.name = name; }
        public override string Name { get { return name; } }
        public override string DisplayGroup { get { return "MAC Layer Management Entity Packets"; } }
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
