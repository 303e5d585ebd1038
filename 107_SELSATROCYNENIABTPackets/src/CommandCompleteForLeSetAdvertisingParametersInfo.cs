/*
 * Shows the Command Complete event for LE Set Advertising Parameters as three fields (packet
 * count, opcode and status) and lets the first and third be edited. UpdateFieldInfoFromPacket
 * rebuilds the list from the packet's UserFields in a fixed order. UpdatePacketFromFieldInfo maps
 * a position in that order to one field and parses hexadecimal text into it. Reordering the Add
 * calls without changing the index branches would write edits into the wrong field.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeSetAdvertisingParametersInfo : PacketInfoBase
    {
        public CommandCompleteForLeSetAdvertisingParametersInfo(CommandCompleteForLeSetAdvertisingParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Set Advertising Parameters"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetAdvertisingParameters theData = (CommandCompleteForLeSetAdvertisingParameters)packet;

            // Clearing makes the rebuild idempotent; calling it twice still yields three entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(theData.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            // Unlike the other two entries, this one passes false after its strings, and its
            // setter branch throws.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(theData.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(theData.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theData.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theData.UserFields.Status)), "", "", true));
        }

        /// <summary>
        /// Base-16 parsing means "3" and "03" both store 3. Positions outside 0 to 2 are ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetAdvertisingParameters theData = (CommandCompleteForLeSetAdvertisingParameters)packet;
            
            if (index == 0)
            {
                theData.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                // A caller that edits position 1 receives this exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                theData.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
