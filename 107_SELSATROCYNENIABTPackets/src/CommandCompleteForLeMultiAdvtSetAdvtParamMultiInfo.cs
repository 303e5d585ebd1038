using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Field view for the command-complete event of the set-advertising-parameters sub-command. The
    /// Add order below defines the indexes that UpdatePacketFromFieldInfo decodes.
    /// </summary>
    public class CommandCompleteForLeMultiAdvtSetAdvtParamMultiInfo : PacketInfoBase
    {
        /// <summary>
        /// Creates a new Command Complete For Le Multi Advt Set Advt Param Multi packet info from a packet.
        /// </summary>
        /// <param name="packet">The packet</param>
        public CommandCompleteForLeMultiAdvtSetAdvtParamMultiInfo(CommandCompleteForLeMultiAdvtSetAdvtParamMulti packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name of the packet: Command Complete For Le Multi Advt Set Advt Param Multi .
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Le Multi Advt Set Advt Param Multi"; }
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
            CommandCompleteForLeMultiAdvtSetAdvtParamMulti packetTyped = (CommandCompleteForLeMultiAdvtSetAdvtParamMulti)packet;

            // Cleared first so that a rebuild replaces the four fields instead of appending to
            // them.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "", 8,
                FormatValue(packetTyped.UserFields.NumHciCommandPackets, 8), "",
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // The opcode is 16 bits wide and is added with its first flag false; editing index 1
            // throws.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(packetTyped.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTyped.UserFields.CommandOpcode)),
                "", "", false, true, false, DataEntryMode.NormalTextBox));

            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(packetTyped.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTyped.UserFields.Status)),
                "", "", true, false, false, DataEntryMode.NormalTextBox));

            // This is the same sub-command opcode as in the command view. It is read-only here
            // too, and editing index 3 throws.
            fieldInfoList.Add(new PacketFieldInfo("Multi_advt_opcode",
                "Set_Advt_Param_Multi_Sub_Cmd", 8,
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
            CommandCompleteForLeMultiAdvtSetAdvtParamMulti packetTyped = (CommandCompleteForLeMultiAdvtSetAdvtParamMulti)packet;

            // Starts at -1 so that the first pre-increment tests index 0. An index above 3 matches
            // nothing and leaves the packet unchanged.
            int indexOffset = -1;

            // Values are parsed as hex, so non-hex text throws FormatException.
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
