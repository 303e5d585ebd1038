/*
 * Displays a CommandCompleteForReadLinkQuality packet as five ordered PacketFieldInfo entries and
 * writes user-edited hex text back into its UserFields. The constructor fills the list once. Any
 * later refresh goes through UpdateFieldInfoFromPacket, and edits go through
 * UpdatePacketFromFieldInfo, which finds the target field by its position in that list.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLinkQualityInfo : PacketInfoBase
    {
        public CommandCompleteForReadLinkQualityInfo(CommandCompleteForReadLinkQuality packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Read Link Quality";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadLinkQuality p = (CommandCompleteForReadLinkQuality)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false));
            // The Handle entry is 16 bits wide and has no decoded text; its description quotes the
            // handle range.
            fieldInfoList.Add(new PacketFieldInfo("Handle", "The Handle for the connection for which link quality parameters has been read. The Handle is a Connection_Handle for a BR/EDR Controller and a Physical_Link_Handle for an AMP Controller. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "", "", true, true));
            // Link_Quality is 8 bits, matching the 0x00-0xFF range given in its description.
            fieldInfoList.Add(new PacketFieldInfo("Link_Quality", "The current quality of the Link connection between the local device and the remote device specified by the Handle. Range: 0x00 - 0xFF. The higher the value, the better the link quality is.", 8, FormatValue(p.UserFields.LinkQuality, 8, false), "", "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadLinkQuality p = (CommandCompleteForReadLinkQuality)packet;

            // i is incremented only while earlier tests fail. Index 4 therefore passes the tests
            // for 0 through 3 before setting LinkQuality.
            int i = -1;

            // Hex parsing accepts values wider than the field, so "100" gives Link_Quality 256.
            // Malformed text throws from Convert.ToUInt32 before anything is assigned.
            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Handle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.LinkQuality = Convert.ToUInt32(value, 16); }
        }
    }
}
