/*
 * Shows a Command Complete packet for clearing the resolving list as three fields: the HCI command
 * packet count, the opcode and the status. It also writes edited values back into the packet. The
 * field order built in UpdateFieldInfoFromPacket is the index scheme that
 * UpdatePacketFromFieldInfo decodes, so adding or reordering a field means changing both methods
 * together.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeClearResolvingListInfo : PacketInfoBase
    {
        /// <summary>
        /// Building the field entries in the constructor keeps the list in step with the wrapped
        /// packet from the start.
        /// </summary>
        public CommandCompleteForLeClearResolvingListInfo(CommandCompleteForLeClearResolvingList packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Le Clear Resolving List";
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
            CommandCompleteForLeClearResolvingList myPacket = (CommandCompleteForLeClearResolvingList)packet;

            // Emptying the list before adding to it keeps repeated refreshes from stacking old
            // entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(myPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(myPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode)), "", "", false, true));
            // The status text comes from ErrorCodeInfo, which turns the raw value into an error
            // code and then into its name.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeClearResolvingList myPacket = (CommandCompleteForLeClearResolvingList)packet;
            // The counter runs 0, 1, 2 through the branches below. Index 1 is the opcode and
            // throws, so a caller that edits it gets an exception instead of a silent no-op.
            int index_now = 0 - 1;

            // Input is parsed as base 16, so "1" and "01" both store 1. Text that cannot be parsed
            // throws and leaves the field unchanged.
            if (index == ++index_now)
            {
                // NumHciCommandPackets
                myPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // CommandOpcode
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            else if (index == ++index_now)
            {
                // Status
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
