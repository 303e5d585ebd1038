/*
 * Presents a CommandStatusForMasterLinkKey packet as status, command-packet count and opcode rows.
 * The constructor builds them through UpdateFieldInfoFromPacket, which clears and refills the list
 * each time. The status row switches between command-status and error-code lookup tables by value.
 * UpdatePacketFromFieldInfo writes hex text to the field at a row position and rejects the opcode
 * row.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForMasterLinkKeyInfo : PacketInfoBase
    {
        public CommandStatusForMasterLinkKeyInfo(CommandStatusForMasterLinkKey packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Command Status For Master Link Key"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandStatusForMasterLinkKey p = packet as CommandStatusForMasterLinkKey;
            fieldInfoList.Clear();
            // The zero check comes first, so only exact 0 uses command-status naming. For example,
            // 0x05 uses error-code naming, and values above 0xFF fall through to a row without
            // lookup text.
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
            // The opcode row differs from the other two in its last two flags: false then true,
            // where they pass true then false.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                "", "", 
                false, 
                true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForMasterLinkKey p = packet as CommandStatusForMasterLinkKey;
            // Row 0 is Status, row 1 is the count, and row 2 throws, leaving the opcode unchanged.
            // Input such as "FF" parses to 255; non-hex characters throw FormatException.
            int i = -1;
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        }
    }
}
