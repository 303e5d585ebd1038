/*
 * Shows a CommandCompleteForLeSetAdvertiseEnabled packet as an ordered list of three field entries
 * and writes edited hex text back into the packet. The constructor builds the list.
 * UpdateFieldInfoFromPacket rebuilds it from packet.UserFields, and UpdatePacketFromFieldInfo maps
 * a list position back to the matching member. Both methods share one order: 0 is the command
 * packet count, 1 the opcode and 2 the status.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetAdvertiseEnabledInfo : PacketInfoBase
    {
        // Constructor
        public CommandCompleteForLeSetAdvertiseEnabledInfo(CommandCompleteForLeSetAdvertiseEnabled packet)
            : base(packet)
        {
            // Fills fieldInfoList at construction, so the three entries exist before any refresh
            // call.
            UpdateFieldInfoFromPacket();
        }

        // Properties
        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Advertise Enabled";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetAdvertiseEnabled packet = (CommandCompleteForLeSetAdvertiseEnabled)this.packet;

            // Clearing first turns each call into a full rebuild, so repeated calls replace the
            // three entries rather than appending more.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(packet.UserFields.NumHciCommandPackets, 8, false),
                "",
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

            // The first flag is false only for this entry, which matches the setter below refusing
            // index 1. The opcode is shown with its decoded name but cannot be edited.
            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(packet.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false,
                default(DataEntryMode)));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packet.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
                "",
                "",
                true,
                false,
                false,
                default(DataEntryMode)));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetAdvertiseEnabled packet = (CommandCompleteForLeSetAdvertiseEnabled)this.packet;

            // Get values to build packet.
            int i = -1;
            // i starts at -1 and each evaluated ++i moves to the next position, so the branches
            // match 0, 1 and 2. Any other index changes nothing.
            if (index == ++i) // Num HCI Command Packets
            {
                // Input is parsed as hex, so "1F" stores 31. A non-hex character throws
                // FormatException.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Command OpCode
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i) // Status
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
