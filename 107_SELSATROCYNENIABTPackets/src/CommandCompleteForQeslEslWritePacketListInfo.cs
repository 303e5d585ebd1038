using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes a command-complete event for the packet-list write, with its four fixed header
    /// fields.
    /// </summary>
    public class CommandCompleteForQeslEslWritePacketListInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public CommandCompleteForQeslEslWritePacketListInfo(CommandCompleteForQeslEslWritePacketList packet)
            : base(packet)
        {
            // The field rows exist as soon as the object is built.
            this.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Returns a friendly name representing the packet.
        /// </summary>
        /// <returns>Friendly name string.</returns>
        public override string Name
        {
            get { return "Command Complete For Qesl Esl Write Packet List"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the CommandCompleteForQeslEslWritePacketList.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForQeslEslWritePacketList packet = (CommandCompleteForQeslEslWritePacketList)this.packet;

            fieldInfoList.Clear();

            // Row order here is the index order used by UpdatePacketFromFieldInfo: 0 count, 1
            // opcode, 2 status, 3 subopcode.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // The opcode is shown decoded by CommandOpcodeInfo but cannot be edited, and index 1
            // throws.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", CommandCompleteForQeslEslWritePacketList.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8), CommandCompleteForQeslEslWritePacketList.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForQeslEslWritePacketList.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false, false));
        }

        /// <summary>
        /// Updates the CommandCompleteForQeslEslWritePacketList based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQeslEslWritePacketList packet = (CommandCompleteForQeslEslWritePacketList)this.packet;

            // Each ++i moves to the next row index, starting from 0.
            int i = -1;

            // Only indexes 0 and 2 write to the packet; an index above 3 matches no branch and
            // nothing changes.
            if (index == ++i)
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i)
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field Subopcode");
        }

    }
    
}
