using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Field view for the command-complete event of the set-advertising-data sub-command. Indexes 0
    /// to 3 in UpdatePacketFromFieldInfo follow the Add order below.
    /// </summary>
    public class CommandCompleteForLeMultiAdvtSetAdvtDataMultiInfo : PacketInfoBase
    {
        /// <summary>
        /// Creates a new Command Complete For Le Multi Advt Set Advt Data Multi packet info from a packet.
        /// </summary>
        /// <param name="packet">The packet</param>
        public CommandCompleteForLeMultiAdvtSetAdvtDataMultiInfo(CommandCompleteForLeMultiAdvtSetAdvtDataMulti packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name of the packet: Command Complete For Le Multi Advt Set Advt Data Multi .
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Le Multi Advt Set Advt Data Multi"; }
        }

        /// <summary>
        /// The groups that this profile applies to
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the field info list from the data in the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeMultiAdvtSetAdvtDataMulti packetTyped = (CommandCompleteForLeMultiAdvtSetAdvtDataMulti)packet;

            // Cleared first so that a rebuild does not leave the previous four fields in front of
            // the new ones.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "", 8,
                FormatValue(packetTyped.UserFields.NumHciCommandPackets, 8), "",
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // The 16-bit opcode is added with its first flag false; index 1 throws on edit to
            // match.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(packetTyped.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTyped.UserFields.CommandOpcode)),
                "", "", false, true, false, DataEntryMode.NormalTextBox));

            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(packetTyped.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTyped.UserFields.Status)),
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // The sub-command opcode is also read-only here, and index 3 throws on edit.
            fieldInfoList.Add(new PacketFieldInfo("Multi_advt_opcode",
                "Set_Advt_Data_Multi_Sub_Cmd", 8,
                FormatValue(packetTyped.UserFields.MultiAdvtOpcode, 8), "",
                "", "", false, false, false, DataEntryMode.NormalTextBox));

        }

        /// <summary>
        /// Takes the data from this field info and send it back to the packet
        /// </summary>
        /// <param name="index">The field to update</param>
        /// <param name="value">The new value</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeMultiAdvtSetAdvtDataMulti packetTyped = (CommandCompleteForLeMultiAdvtSetAdvtDataMulti)packet;

            // Pre-incremented from -1, so the first test is index 0. Any index above 3 is silently
            // ignored.
            int indexOffset = -1;

            // Parsed as hex; text that is not hex throws FormatException.
            if (index == ++indexOffset)
                packetTyped.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++indexOffset)
                packetTyped.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
                throw new Exception("Tried to set non-settable field MultiAdvtOpcode");
        }

    }

}
