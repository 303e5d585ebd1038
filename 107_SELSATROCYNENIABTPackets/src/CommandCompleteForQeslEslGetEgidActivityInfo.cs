using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the command-complete event that returns the group activity list after the four
    /// header fields.
    /// </summary>
    public class CommandCompleteForQeslEslGetEgidActivityInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public CommandCompleteForQeslEslGetEgidActivityInfo(CommandCompleteForQeslEslGetEgidActivity packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Returns a friendly name representing the packet.
        /// </summary>
        /// <returns>Friendly name string.</returns>
        public override string Name
        {
            get { return "Command Complete For Qesl Esl Get Egid Activity"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the CommandCompleteForQeslEslGetEgidActivity.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForQeslEslGetEgidActivity packet = (CommandCompleteForQeslEslGetEgidActivity)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", CommandCompleteForQeslEslGetEgidActivity.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8), CommandCompleteForQeslEslGetEgidActivity.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForQeslEslGetEgidActivity.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false, false));
            // The activity list is row 4, and its width is eight bits for each element it
            // currently holds.
            fieldInfoList.Add(new PacketFieldInfo("ActiveEgid", "", packet.UserFields.ActiveegidList.Count * 8, FormatValue(packet.UserFields.ActiveegidList, packet.UserFields.ActiveegidList.Count * 8), "", "", "", true, true));
        }

        /// <summary>
        /// Updates the CommandCompleteForQeslEslGetEgidActivity based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQeslEslGetEgidActivity packet = (CommandCompleteForQeslEslGetEgidActivity)this.packet;

            // Indexes 0 to 4 map to the rows in the order they were added.
            int i = -1;

            if (index == ++i)
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i)
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++i)
            {
                // The byte count of the existing list sets how many hex pairs are written; the
                // list length does not change.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ActiveegidList.Count);
                int arrayindex = 0;
                while (value.Length > 0)
                {
                    // For example "FF00" with two elements writes 0xFF then 0x00.
                    string val = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packet.UserFields.ActiveegidList[arrayindex] = Convert.ToUInt32(val, 16);
                    arrayindex++;
                }
            }
        }

    }
    
}
