/*
 * Maps a CommandStatusForHciAcceptConnectionRequest packet to three display rows and lets the
 * first two be edited. UpdateFieldInfoFromPacket clears the list and adds status, command-packet
 * count and opcode in that order; the constructor runs it so rows exist immediately.
 * UpdatePacketFromFieldInfo reverses that order by position, parsing hex into UserFields. It
 * throws for the opcode row.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForHciAcceptConnectionRequestInfo : PacketInfoBase
    {
        public CommandStatusForHciAcceptConnectionRequestInfo(CommandStatusForHciAcceptConnectionRequest packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Command Status For Hci Accept Connection Request"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForHciAcceptConnectionRequest p = packet as CommandStatusForHciAcceptConnectionRequest;
            fieldInfoList.Clear();
            // A status of zero takes its description and text from the command-status tables. A
            // value from 1 to 0xFF takes them from the error-code tables, so 0x04 gets an error
            // name. Values over 0xFF get only the raw hex.
            if (p.UserFields.Status == 0x0)
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(),
                    8, FormatValue(p.UserFields.Status, 8), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(p.UserFields.Status)),
                    "", "",
                    true,
                    false));
            }
            else if ((p.UserFields.Status >= 0x1) && (p.UserFields.Status <= 0xff))
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),
                    8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                    "", "",
                    true,
                    false));
            }
            else
            {
                fieldInfoList.Add(new PacketFieldInfo("Status", "",
                    8, FormatValue(p.UserFields.Status, 8), "",
                    "", "", 
                    true, 
                    false));
            }

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
                8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "",
                "", "", 
                true, 
                false));
            // The opcode is shown as 16-bit hex, with its name looked up through the opcode
            // tables.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                "", "", 
                false, 
                true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForHciAcceptConnectionRequest p = packet as CommandStatusForHciAcceptConnectionRequest;
            // Starting at -1 means the first ++i yields 0, so index 0 sets Status and 1 sets the
            // count. Index 2 raises an Exception, and a hex value over 0xFFFFFFFF throws
            // OverflowException before any field changes.
            int i = -1;
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        }
    }
}
