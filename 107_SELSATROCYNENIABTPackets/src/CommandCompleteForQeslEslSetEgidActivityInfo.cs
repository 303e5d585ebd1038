using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes a command-complete event for the set-activity command, with only the fixed header
    /// fields.
    /// </summary>
    public class CommandCompleteForQeslEslSetEgidActivityInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public CommandCompleteForQeslEslSetEgidActivityInfo(CommandCompleteForQeslEslSetEgidActivity packet)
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
            get { return "Command Complete For Qesl Esl Set Egid Activity"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the CommandCompleteForQeslEslSetEgidActivity.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForQeslEslSetEgidActivity packet = (CommandCompleteForQeslEslSetEgidActivity)this.packet;

            fieldInfoList.Clear();

            // These rows share the layout of the other command-complete descriptors, so indexes 0
            // to 3 mean the same fields in each.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", CommandCompleteForQeslEslSetEgidActivity.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8), CommandCompleteForQeslEslSetEgidActivity.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForQeslEslSetEgidActivity.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false, false));
        }

        /// <summary>
        /// Updates the CommandCompleteForQeslEslSetEgidActivity based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQeslEslSetEgidActivity packet = (CommandCompleteForQeslEslSetEgidActivity)this.packet;

            // The index chain below has to stay in step with the Add order above.
            int i = -1;

            // Count and status take hex text; opcode and subopcode throw when an edit is
            // attempted.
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
