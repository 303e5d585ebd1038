/*
 * Presents the command-status packet for the extended LE create-connection command as a list of
 * field rows and writes edited values back into the packet. The constructor fills the rows at
 * once, and UpdateFieldInfoFromPacket can rebuild them later. UpdatePacketFromFieldInfo takes a
 * row position in the same order: 0 is Status, 1 is Num HCI Command Packets and 2 is Command
 * OpCode. The row order in one method must match the branch order in the other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForLeExtendedCreateConnectionInfo : PacketInfoBase
    {
        public CommandStatusForLeExtendedCreateConnectionInfo(CommandStatusForLeExtendedCreateConnection packet) : base(packet)
        {
            // Update the fieldInfoList with initial values from the packet
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Status For Le Extended Create Connection"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForLeExtendedCreateConnection commandStatusForLeExtendedCreateConnection = (CommandStatusForLeExtendedCreateConnection)packet;

            // Clearing first lets the rows be rebuilt on every call without duplicates. The order
            // in which rows are added below is the index order the setter expects.
            fieldInfoList.Clear();
            // Status picks its decoding table by value. 0x00 is described with the command-status
            // table, 0x01 to 0xFF with the error-code table, and any larger value is shown raw
            // with no decoded text. For example, 0x0C is rendered through ErrorCodeInfo.
            if (commandStatusForLeExtendedCreateConnection.UserFields.Status ==
                0x00)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue((ulong)commandStatusForLeExtendedCreateConnection.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(commandStatusForLeExtendedCreateConnection.UserFields.Status)), "", "", true));
            }
            else if (commandStatusForLeExtendedCreateConnection.UserFields.Status >=
                     0x01 &&
                     commandStatusForLeExtendedCreateConnection.UserFields.Status <= 0xFF)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((ulong)commandStatusForLeExtendedCreateConnection.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandStatusForLeExtendedCreateConnection.UserFields.Status)), "", "", true));
            }
            else
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue((ulong)commandStatusForLeExtendedCreateConnection.UserFields.Status, 8), "", "", "", true));
            }

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((ulong)commandStatusForLeExtendedCreateConnection.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            // The false flag in the eighth position pairs with the setter, which throws for this
            // row. The opcode is formatted 16 bits wide.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((ulong)commandStatusForLeExtendedCreateConnection.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForLeExtendedCreateConnection.UserFields.CommandOpcode)), "", "", false, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForLeExtendedCreateConnection commandStatusForLeExtendedCreateConnection = (CommandStatusForLeExtendedCreateConnection)packet;

            // baseIndex starts at -1, and each pre-increment steps it to the next row position, so
            // the first test compares against 0 and the second against 1.
            int baseIndex = -1;
            if (index == ++baseIndex)
            {
                // The text is parsed as hexadecimal. Input that is not hex makes Convert throw
                // before anything is assigned.
                commandStatusForLeExtendedCreateConnection.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index == ++baseIndex)
            {
                commandStatusForLeExtendedCreateConnection.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index == ++baseIndex)
            {
                // The opcode row is read-only. An index above 2 matches no branch, and the method
                // returns without touching the packet.
                throw (new Exception(String.Format("Tried to set non-settable field {0}", "CommandOpcode")));
            }
        }
    }
}
