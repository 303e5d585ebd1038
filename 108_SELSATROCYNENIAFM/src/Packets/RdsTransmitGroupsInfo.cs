/*
 * Describes the fields of an RdsTransmitGroups packet for display and writes edited values back
 * into it. The constructor fills fieldInfoList at once through UpdateFieldInfoFromPacket, which
 * rebuilds the list from packet.UserFields in a fixed order. UpdatePacketFromFieldInfo takes a
 * position in that same list plus a hex string and sets the matching user field. The two methods
 * share only that ordering, so a field added, removed or moved in one must be mirrored in the
 * other.
 */
using System;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class RdsTransmitGroupsInfo : SELSATRO.Framework.PacketInfoBase
    {
        public RdsTransmitGroupsInfo(RdsTransmitGroups packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rds Transmit Groups"; }
        }

        public override string DisplayGroup
        {
            get { return "RDS Control"; }
        }


        public override void UpdateFieldInfoFromPacket()
        {
            RdsTransmitGroups packet = (RdsTransmitGroups)this.packet;

            // Clearing first lets the method run again after the packet changes without doubling
            // entries. The six widths add up to 8+8+1+5+2+64 = 88 bits.
            this.fieldInfoList.Clear();
            // Register Address, XFR Mode and Undefined pass false in the first boolean slot, and
            // they are the three fields UpdatePacketFromFieldInfo refuses; the settable fields
            // pass true.
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, FormatValue(packet.UserFields.RegisterAddress, 8, false), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap(packet.UserFields.RegisterAddress)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("XFR Mode", XfrModeMapInfo.XfrModeMapToDescription(), 8, FormatValue(packet.UserFields.XfrMode, 8, false), XfrModeMapInfo.XfrModeMapToString(XfrModeMapInfo.ValueToXfrModeMap(packet.UserFields.XfrMode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Add Group", RdsTransmitGroups.UserFieldsWrapper.AddGroupInfo.AddGroupToDescription(), 1, FormatValue(packet.UserFields.AddGroup, 1, false), RdsTransmitGroups.UserFieldsWrapper.AddGroupInfo.AddGroupToString(RdsTransmitGroups.UserFieldsWrapper.AddGroupInfo.ValueToAddGroup(packet.UserFields.AddGroup)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Undefined", "", 5, FormatValue(packet.UserFields.Undefined, 5, false), "", "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Control", "RDS group buffer flush timer (sec) to prevent data from sitting in buffer; 0 = disable flush timer\r\n\r\n" + RdsTransmitGroups.UserFieldsWrapper.ControlInfo.ControlToDescription(), 2, FormatValue(packet.UserFields.Control, 2, false), RdsTransmitGroups.UserFieldsWrapper.ControlInfo.ControlToString(RdsTransmitGroups.UserFieldsWrapper.ControlInfo.ValueToControl(packet.UserFields.Control)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
            this.fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RDS Group", "RDS block 1-4 information bits", 64, FormatValue(packet.UserFields.RdsGroup, 64, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Bits));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RdsTransmitGroups packet = (RdsTransmitGroups)this.packet;

            // Each check pre-increments i, so the first test compares index with 0, the next with
            // 1, and so on, in the same order as the Add calls. Index 2 is Add Group, 4 is Control
            // and 5 is RDS Group, and any index past 5 falls through without changing anything.
            int i = -1;

            if (index == ++i) throw new Exception("Tried to set non-settable field RegisterAddress");
            if (index == ++i) throw new Exception("Tried to set non-settable field XfrMode");

            if (index == ++i)
            {
                // The text is parsed as hexadecimal, so "1" sets the flag to 1; a non-hex string
                // makes Convert throw FormatException before anything is stored.
                packet.UserFields.AddGroup = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i) throw new Exception("Tried to set non-settable field Undefined");

            if (index == ++i)
            {
                packet.UserFields.Control = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // RDS Group is the only 64-bit field, so it needs ToUInt64: a full sixteen-digit
                // value such as "0123456789ABCDEF" fits here, while ToUInt32 would throw
                // OverflowException.
                packet.UserFields.RdsGroup = Convert.ToUInt64(value, 16);
                return;
            }
        }
    }
}
