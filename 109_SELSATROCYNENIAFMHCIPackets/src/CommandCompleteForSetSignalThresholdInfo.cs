/*
 * Shows the completion packet for a set-signal-threshold command as three display rows and lets an
 * editor write two of them back. UpdateFieldInfoFromPacket fixes the row order that
 * UpdatePacketFromFieldInfo counts through. The opcode row is read-only and raises an exception
 * when a write is attempted.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetSignalThresholdInfo : PacketInfoBase
    {
        public CommandCompleteForSetSignalThresholdInfo(CommandCompleteForSetSignalThreshold packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Signal Threshold";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetSignalThreshold packetObj = (CommandCompleteForSetSignalThreshold)packet;

            // Clearing first keeps the row count at three across repeated refreshes, so indices
            // stay aligned with the write-back branches.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            // The raw opcode is decoded to a name for display through ValueToCommandOpcode and
            // CommandOpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", ""));
        }

        /// <summary>
        /// The value must be hexadecimal text, so "FF" stores 255 in whichever field the index
        /// selects. Indices outside 0 to 2 fall through silently, and only index 1 raises an error
        /// by design of the branches.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetSignalThreshold packetObj = (CommandCompleteForSetSignalThreshold)packet;
            int curIndex = -1;
            if (index == ++curIndex)
                packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++curIndex)
                packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}
