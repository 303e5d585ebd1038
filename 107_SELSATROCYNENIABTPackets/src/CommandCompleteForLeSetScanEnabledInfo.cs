/*
 * Wraps a CommandCompleteForLeSetScanEnabled packet as three editable field entries shown under
 * the LE Controller group. The constructor fills the list from the packet, and
 * UpdateFieldInfoFromPacket can rebuild it at any time. UpdatePacketFromFieldInfo takes an entry's
 * position and a hex string and stores the parsed number in the matching UserFields member. It
 * relies on the positions being the same as the order in which the entries were added.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetScanEnabledInfo : PacketInfoBase
    {
        // Constructor
        public CommandCompleteForLeSetScanEnabledInfo(CommandCompleteForLeSetScanEnabled packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        // Properties
        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Scan Enabled";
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
            CommandCompleteForLeSetScanEnabled packet = (CommandCompleteForLeSetScanEnabled)this.packet;

            // Without this Clear, a second refresh would leave six entries and the indexes used by
            // the setter would no longer line up with what is shown.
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

            // This entry and its first flag of false pair with the throwing branch at index 1,
            // keeping the opcode read-only.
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
            // Only the packet changes here. fieldInfoList keeps its old text until
            // UpdateFieldInfoFromPacket is called again.
            CommandCompleteForLeSetScanEnabled packet = (CommandCompleteForLeSetScanEnabled)this.packet;

            // Get values to build packet.
            int i = -1;
            if (index == ++i) // Num HCI Command Packets
            {
                // Parsed from base 16, so "01" stores 1 and "0A" stores 10. A value that does not
                // fit UInt32 throws OverflowException.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Command OpCode
            {
                // Editing the opcode always raises an exception instead of being ignored.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i) // Status
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
