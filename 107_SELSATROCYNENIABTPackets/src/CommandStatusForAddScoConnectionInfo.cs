/*
 * Shows a CommandStatusForAddScoConnection packet as three rows: status, command-packet count and
 * opcode. The status row chooses its lookup tables from the status value.
 * UpdateFieldInfoFromPacket builds the rows, and the constructor calls it once.
 * UpdatePacketFromFieldInfo edits rows by position, and the opcode row cannot be edited this way.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForAddScoConnectionInfo : PacketInfoBase
    {
        public CommandStatusForAddScoConnectionInfo(CommandStatusForAddScoConnection packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Command Status For Add Sco Connection"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForAddScoConnection p = packet as CommandStatusForAddScoConnection;
            fieldInfoList.Clear();
            // Status 0 is named through the command-status tables, and 1–0xFF through the
            // error-code tables; for example, 0x0C uses the error names. Because the setter stores
            // any 32-bit value, a status above 0xFF can occur, and it lands in the last branch
            // with no description or text.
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

            // The count is shown as 8-bit hex with no lookup text.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
                8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "",
                "", "", 
                true, 
                false));
            // The opcode is the only row built with false as its fourth argument, and it is the
            // row whose setter below throws.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                "", "", 
                false, 
                true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForAddScoConnection p = packet as CommandStatusForAddScoConnection;
            // Row 0 sets Status and row 1 the count, both parsed as hex with no 8-bit limit. Row 2
            // throws, so the opcode is never changed from here. Higher indexes do nothing.
            int i = -1;
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        }
    }
}
