/*
 * Shows the completion packet for a set-stereo-mode command as three rows and writes edited values
 * back by row position. The constructor fills the rows straight away. UpdatePacketFromFieldInfo
 * counts through the same order that UpdateFieldInfoFromPacket uses, refusing the opcode at index
 * 1.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetStereoModeInfo : PacketInfoBase
    {
        public CommandCompleteForSetStereoModeInfo(CommandCompleteForSetStereoMode packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Stereo Mode";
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
            CommandCompleteForSetStereoMode packetObj = (CommandCompleteForSetStereoMode)packet;

            // Clearing first keeps repeated refreshes from stacking duplicate rows, which would
            // break the index mapping used for write-back.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            // The status row below is decoded through ErrorCodeInfo, the same way this opcode row
            // is decoded through CommandOpcodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", ""));
        }

        /// <summary>
        /// Values are read as base-16 text, so "10" stores 16. Index 0 targets the packet count and
        /// index 2 the status. Any index above 2 makes no change.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetStereoMode packetObj = (CommandCompleteForSetStereoMode)packet;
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
