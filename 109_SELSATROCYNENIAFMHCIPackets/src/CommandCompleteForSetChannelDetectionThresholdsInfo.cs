/*
 * Shows the command complete reply for set channel detection thresholds as three rows (command
 * packet count, opcode, status) and writes edits back into the packet. The constructor builds the
 * rows. UpdatePacketFromFieldInfo maps a row index onto a field by walking the rows in the order
 * they were added.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetChannelDetectionThresholdsInfo : PacketInfoBase
    {
        public CommandCompleteForSetChannelDetectionThresholdsInfo(CommandCompleteForSetChannelDetectionThresholds packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get{ return "Command Complete For Set Channel Detection Thresholds"; }
        }

        public override string DisplayGroup
        {
            get{ return "Receiver Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetChannelDetectionThresholds packetTyped = (CommandCompleteForSetChannelDetectionThresholds)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetTyped.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // The opcode is shown as a 16-bit value with a name, while the count and status are
            // 8-bit.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetTyped.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTyped.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTyped.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTyped.UserFields.Status)), "", "", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetChannelDetectionThresholds packetTyped = (CommandCompleteForSetChannelDetectionThresholds)packet;
            // Pre-incrementing from -1 gives the tests indices 0, 1 and 2 in turn. For index 2 the
            // counter passes two failed tests before Status is set, and an index of 3 or more
            // matches none.
            int itemIndex = -1;

            if (index == ++itemIndex) { packetTyped.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            if (index == ++itemIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++itemIndex) { packetTyped.UserFields.Status = Convert.ToUInt32(value, 16); }
        }
    }
}
