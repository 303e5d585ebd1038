/*
 * Presents a Command Complete for Set Soft Mute packet as three rows: command-packet count, opcode
 * and status. It writes hex edits back to the packet, matching each row index by counting rows in
 * the order they are added.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetSoftMuteInfo : PacketInfoBase
    {
        public CommandCompleteForSetSoftMuteInfo(CommandCompleteForSetSoftMute packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Soft Mute";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        /// <summary>
        /// Clearing first makes each call produce exactly three rows, so the indices stay 0 to 2 no
        /// matter how often the view is refreshed.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetSoftMute tmpPacket = (CommandCompleteForSetSoftMute)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(tmpPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(tmpPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tmpPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Values are parsed as hexadecimal. Index 1, the opcode, throws rather than being set, and
        /// an index outside 0 to 2 falls through every branch and leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetSoftMute tmpPacket = (CommandCompleteForSetSoftMute)packet;
            int index2 = -1;

            if (index == ++index2)
                tmpPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                tmpPacket.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}
