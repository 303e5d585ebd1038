/*
 * Turns a CommandCompleteForLeSetScanParameters packet into three field entries, one each for the
 * command packet count, the opcode and the status, in that order. The entries are built in the
 * constructor and rebuilt by UpdateFieldInfoFromPacket from the packet's UserFields.
 * UpdatePacketFromFieldInfo goes the other way, from an entry index and hex text to a UserFields
 * member. Adding or reordering entries requires changing both methods together.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetScanParametersInfo : PacketInfoBase
    {
        // Constructor
        public CommandCompleteForLeSetScanParametersInfo(CommandCompleteForLeSetScanParameters packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        // Properties
        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Scan Parameters";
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
            CommandCompleteForLeSetScanParameters packet = (CommandCompleteForLeSetScanParameters)this.packet;

            // The list is emptied before refilling, so the entry count stays at three however
            // often this runs.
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

            // Only this entry carries false in the first flag, and its setter branch throws, so
            // the opcode is display-only.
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
            CommandCompleteForLeSetScanParameters packet = (CommandCompleteForLeSetScanParameters)this.packet;

            // Get values to build packet.
            int i = -1;
            // Each tested ++i advances i from -1, giving indexes 0, 1 and 2. An index of 3 or more
            // falls through with no change.
            if (index == ++i) // Num HCI Command Packets
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Command OpCode
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i) // Status
            {
                // The status is read as hex, so "0C" stores 12. Bad hex throws FormatException
                // before anything is assigned.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
