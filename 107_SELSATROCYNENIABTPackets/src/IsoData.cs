using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// HCI ISO Data packet: a 16-bit header word (connection handle 12 bits, PB flag 2 bits, TS flag
    /// 1 bit), the ISO data load length, then the data load. A first fragment or a complete SDU
    /// starts its load with the time stamp (when the TS flag is set), the packet sequence number and
    /// the SDU length with its packet status flag; the SDU bytes follow.
    /// </summary>
    public partial class IsoData : SELSATRO.Framework.PacketBase
    {
        private System.Type[] expectedResponseTypes = new System.Type[] { };
        private PacketInfoBase info = null;
        public override PacketType Type { get { return PacketType.Data; } }
        public override System.Type[] ExpectedResponseTypes { get { return expectedResponseTypes; } }
        public override PacketInfoBase Info { get { if (info == null) info = new IsoDataInfo(this); return info; } }
        private UInt32 _IsoDataLoadLength;
        public UInt32 IsoDataLoadLength { get { return _IsoDataLoadLength; } set { _IsoDataLoadLength = value; } }
        public UserFieldsWrapper _UserFields = new UserFieldsWrapper();
        public UserFieldsWrapper UserFields { get { return _UserFields; } }
        public partial class UserFieldsWrapper
        {
            public enum PbFlagEnum { FIRST_FRAGMENT = 0, CONTINUATION_FRAGMENT = 1, COMPLETE_SDU = 2, LAST_FRAGMENT = 3 }
            public enum PacketStatusFlagEnum { VALID_DATA = 0, POSSIBLY_INVALID_DATA = 1, LOST_DATA = 2, InvalidPacketStatusFlagValue = 3 }
            private UInt32 _ConnectionHandle;
            public UInt32 ConnectionHandle { get { return _ConnectionHandle; } set { _ConnectionHandle = FieldValue.Checked(value, 0xFFF, "ConnectionHandle"); } }
            private UInt32 _PbFlag;
            public UInt32 PbFlag { get { return _PbFlag; } set { _PbFlag = FieldValue.Checked(value, 0x3, "PbFlag"); } }
            private UInt32 _TsFlag;
            public UInt32 TsFlag { get { return _TsFlag; } set { _TsFlag = FieldValue.Checked(value, 0x1, "TsFlag"); } }
            public UInt32 TimeStamp;
            private UInt32 _PacketSequenceNumber;
            public UInt32 PacketSequenceNumber { get { return _PacketSequenceNumber; } set { _PacketSequenceNumber = FieldValue.Checked(value, 0xFFFF, "PacketSequenceNumber"); } }
            private UInt32 _IsoSduLength;
            public UInt32 IsoSduLength { get { return _IsoSduLength; } set { _IsoSduLength = FieldValue.Checked(value, 0xFFF, "IsoSduLength"); } }
            private UInt32 _PacketStatusFlag;
            public UInt32 PacketStatusFlag { get { return _PacketStatusFlag; } set { _PacketStatusFlag = FieldValue.Checked(value, 0x3, "PacketStatusFlag"); } }
            private readonly List<UInt32> _IsoSduList = new List<UInt32>();
            /// <summary>The SDU bytes of this fragment; SetPbFlag and IsoSduLength do not resize it.</summary>
            public List<UInt32> IsoSduList { get { return _IsoSduList; } }

            /// <summary>Only a first fragment and a complete SDU carry the sequence number and SDU length.</summary>
            public bool HasLoadHeader { get { return _PbFlag == (UInt32)PbFlagEnum.FIRST_FRAGMENT || _PbFlag == (UInt32)PbFlagEnum.COMPLETE_SDU; } }
            public PbFlagEnum GetPbFlagAsPbFlagEnum() { return (PbFlagEnum)_PbFlag; }
            public void SetPbFlagAsPbFlagEnum(PbFlagEnum flag) { PbFlag = (UInt32)flag; }
            public PacketStatusFlagEnum GetPacketStatusFlagAsPacketStatusFlagEnum() { return (PacketStatusFlagEnum)_PacketStatusFlag; }
            public void SetPacketStatusFlagAsPacketStatusFlagEnum(PacketStatusFlagEnum flag) { PacketStatusFlag = (UInt32)flag; }
        }
        protected override bool FromBitBuilder(ref BitBuilder bitBuilder)
        {
            if (bitBuilder.GetNumberOfBits() < 32) return false;
            UInt32 header = bitBuilder.RemoveBitsAsUintLittleEndian(16);
            UserFields.ConnectionHandle = header & 0xFFF;
            UserFields.PbFlag = (header >> 12) & 0x3;
            UserFields.TsFlag = (header >> 14) & 0x1;
            _IsoDataLoadLength = bitBuilder.RemoveBitsAsUintLittleEndian(16) & 0x3FFF;
            if (bitBuilder.GetNumberOfBits() != _IsoDataLoadLength * 8) return false; // The load length must match the bytes that follow.
            int sduBytes = (int)_IsoDataLoadLength;
            if (UserFields.TsFlag == 1)
            {
                if (sduBytes < 4) return false;
                UserFields.TimeStamp = bitBuilder.RemoveBitsAsUintLittleEndian(32);
                sduBytes -= 4;
            }
            if (UserFields.HasLoadHeader)
            {
                if (sduBytes < 4) return false;
                UserFields.PacketSequenceNumber = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                UInt32 sduLength = bitBuilder.RemoveBitsAsUintLittleEndian(16);
                UserFields.IsoSduLength = sduLength & 0xFFF;
                UserFields.PacketStatusFlag = sduLength >> 14;
                sduBytes -= 4;
            }
            UserFields.IsoSduList.Clear();
            for (int i = 0; i < sduBytes; i++) UserFields.IsoSduList.Add(bitBuilder.RemoveBitsAsUint(8));
            return true;
        }
        public override string ToBitString()
        {
            BitBuilder bitBuilder = new BitBuilder();
            bitBuilder.AddBitsAsUintLittleEndian(UserFields.ConnectionHandle | (UserFields.PbFlag << 12) | (UserFields.TsFlag << 14), 16);
            _IsoDataLoadLength = (UInt32)(UserFields.IsoSduList.Count + (UserFields.TsFlag == 1 ? 4 : 0) + (UserFields.HasLoadHeader ? 4 : 0));
            bitBuilder.AddBitsAsUintLittleEndian(_IsoDataLoadLength, 16);
            if (UserFields.TsFlag == 1) bitBuilder.AddBitsAsUintLittleEndian(UserFields.TimeStamp, 32);
            if (UserFields.HasLoadHeader)
            {
                bitBuilder.AddBitsAsUintLittleEndian(UserFields.PacketSequenceNumber, 16);
                bitBuilder.AddBitsAsUintLittleEndian(UserFields.IsoSduLength | (UserFields.PacketStatusFlag << 14), 16);
            }
            foreach (UInt32 element in UserFields.IsoSduList) bitBuilder.AddBitsAsUint(element, 8);
            return bitBuilder.ToString();
        }
    }

    /// <summary>
    /// Iso Data (PACKET_TYPE_5)
    /// </summary>
    public class IsoDataInfo : PacketInfoBase
    {
        public override string Name { get { return "Iso Data"; } }

        public override string DisplayGroup { get { return "Data"; } }

        public IsoDataInfo(IsoData packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override void UpdateFieldInfoFromPacket()
        {
            IsoData packet = (IsoData)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "", 12, FormatValue(packet.UserFields.ConnectionHandle, 12, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("PB Flag", "", 2, FormatValue(packet.UserFields.PbFlag, 2, false), packet.UserFields.GetPbFlagAsPbFlagEnum().ToString(), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("TS Flag", "", 1, FormatValue(packet.UserFields.TsFlag, 1, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Time Stamp", "", 32, FormatValue(packet.UserFields.TimeStamp, 32, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Packet Sequence Number", "", 16, FormatValue(packet.UserFields.PacketSequenceNumber, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ISO SDU Length", "", 12, FormatValue(packet.UserFields.IsoSduLength, 12, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Packet Status Flag", "", 2, FormatValue(packet.UserFields.PacketStatusFlag, 2, false), packet.UserFields.GetPacketStatusFlagAsPacketStatusFlagEnum().ToString(), "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ISO SDU", "", packet.UserFields.IsoSduList.Count * 8, FormatValue(packet.UserFields.IsoSduList, packet.UserFields.IsoSduList.Count * 8, false), "", "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            IsoData packet = (IsoData)this.packet;
            int tempIndex = -1;
            if (index == ++tempIndex) packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.PbFlag = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.TsFlag = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.TimeStamp = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.PacketSequenceNumber = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.IsoSduLength = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex) packet.UserFields.PacketStatusFlag = Convert.ToUInt32(value, 16);
            else if (index == ++tempIndex)
            {
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.IsoSduList.Count);
                for (int i = 0; value.Length > 0; i++)
                {
                    packet.UserFields.IsoSduList[i] = Convert.ToUInt32(value.Substring(0, 2), 16);
                    value = value.Remove(0, 2);
                }
            }
        }
    }
}
