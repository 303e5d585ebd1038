using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes a command-complete event for the buffer-size read, listing its fields in the order
    /// that UpdatePacketFromFieldInfo matches by index.
    /// </summary>
    public class CommandCompleteForQeslEslReadBufferSizeInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public CommandCompleteForQeslEslReadBufferSizeInfo(CommandCompleteForQeslEslReadBufferSize packet)
            : base(packet)
        {
            // The field list is built at construction so it can be read before any edit is made.
            this.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Returns a friendly name representing the packet.
        /// </summary>
        /// <returns>Friendly name string.</returns>
        public override string Name
        {
            get { return "Command Complete For Qesl Esl Read Buffer Size"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the CommandCompleteForQeslEslReadBufferSize.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the base was given a different packet type,
            // which the typed constructor prevents.
            CommandCompleteForQeslEslReadBufferSize packet = (CommandCompleteForQeslEslReadBufferSize)this.packet;

            // The list is rebuilt from scratch each time, so reading the packet again after an
            // edit leaves no stale or duplicate rows.
            fieldInfoList.Clear();

            // The position of each Add is the index that UpdatePacketFromFieldInfo expects, so
            // inserting or reordering a row here means changing the index chain there as well.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // Command OpCode and SubOpcode are passed false in the settable position, and the
            // update method throws for their indexes.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", CommandCompleteForQeslEslReadBufferSize.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8), CommandCompleteForQeslEslReadBufferSize.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForQeslEslReadBufferSize.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false, false));
            // The two 16-bit buffer fields are the only ones here passed true in the last flag
            // position.
            fieldInfoList.Add(new PacketFieldInfo("ESL_Buffer_Num", "", 16, FormatValue(packet.UserFields.EslBufferNum, 16), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ESL_Buffer_Length", "", 16, FormatValue(packet.UserFields.EslBufferLength, 16), "", "", "", true, true));
        }

        /// <summary>
        /// Updates the CommandCompleteForQeslEslReadBufferSize based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQeslEslReadBufferSize packet = (CommandCompleteForQeslEslReadBufferSize)this.packet;

            // Starting at -1 makes the first ++i compare against index 0, so each branch matches
            // one row in the order the rows were added.
            int i = -1;

            // Values arrive as hex text; for example "1A" sets 26, and text that is not hex makes
            // Convert.ToUInt32 throw FormatException.
            if (index == ++i)
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i)
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++i)
                packet.UserFields.EslBufferNum = Convert.ToUInt32(value, 16);
            else if (index == ++i)
                packet.UserFields.EslBufferLength = Convert.ToUInt32(value, 16);
        }

    }
    
}
