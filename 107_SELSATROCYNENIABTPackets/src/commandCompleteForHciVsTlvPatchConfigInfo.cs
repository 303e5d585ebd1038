using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Table view of the command complete event returned for a patch configuration command.
    /// </summary>
    public class CommandCompleteForHciVsTlvPatchConfigInfo : PacketInfoBase
    {
        public CommandCompleteForHciVsTlvPatchConfigInfo(CommandCompleteForHciVsTlvPatchConfig packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                    // Use this name. If this name is too long, it may be wrapped
                    // when displayed in code we have no control over.
                    return "Command Complete For Hci Vs Tlv Patch Config";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                    return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHciVsTlvPatchConfig typedPacket = ((CommandCompleteForHciVsTlvPatchConfig)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            // Editable so test packets can advertise any number of allowed commands.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8),
                                                                                                    "", "", "", true));

            // The opcode row is read-only and decoded through the shared command opcode table.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                                                                    CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                                                                    16,
                                                                                                    FormatValue(typedPacket.UserFields.CommandOpcode, 16),
                                                                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true));

            // Status is decoded against the standard HCI error code table and stays editable, so
            // failure replies can be crafted.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                                                                    ErrorCodeInfo.ErrorCodeToDescription(),
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.Status, 8),
                                                                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true));

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                                                                                                    CommandCompleteForHciVsTlvPatchConfig.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(),
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.SubOpcode, 8),
                                                                                                    CommandCompleteForHciVsTlvPatchConfig.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForHciVsTlvPatchConfig.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(typedPacket.UserFields.SubOpcode))));
        }

        /// <summary>
        /// The branch order must match the row order above: row 0 is the packet count, row 1 the
        /// opcode, row 2 the status, row 3 the sub opcode.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHciVsTlvPatchConfig typedPacket = ((CommandCompleteForHciVsTlvPatchConfig)(packet));

            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                // Parsed as hex, so "0A" sets ten and not the decimal value shown as text.
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Opcode and sub opcode identify the packet type, so they are rejected instead of
                // being overwritten.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
