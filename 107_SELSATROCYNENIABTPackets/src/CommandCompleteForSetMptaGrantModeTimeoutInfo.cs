/*
 * Presents a CommandCompleteForSetMptaGrantModeTimeout packet as four hex fields (packet count,
 * opcode, status, sub opcode) and writes edited text back to the packet. The list is built in the
 * constructor and rebuilt on each UpdateFieldInfoFromPacket call. UpdatePacketFromFieldInfo finds
 * the field by position, so its checks must follow the same order as the Add calls. Only the count
 * and the status can be changed.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{

public class CommandCompleteForSetMptaGrantModeTimeoutInfo : PacketInfoBase
{
    public CommandCompleteForSetMptaGrantModeTimeoutInfo(CommandCompleteForSetMptaGrantModeTimeout packet)
        : base(packet)
    {
        // Populating here means the field list exists from construction rather than on first use.
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Command Complete For Set Mpta Grant Mode Timeout"; }
    }

    public override string DisplayGroup
    {
        get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        var pkt = (CommandCompleteForSetMptaGrantModeTimeout)packet;
        // The clear keeps positions stable at 0 to 3 across repeated refreshes.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
        // The 16-bit opcode gets its name through two steps, ValueToCommandOpcode and then
        // CommandOpcodeToString.
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForSetMptaGrantModeTimeout.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8, false), CommandCompleteForSetMptaGrantModeTimeout.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForSetMptaGrantModeTimeout.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Hex));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        var pkt = (CommandCompleteForSetMptaGrantModeTimeout)packet;

        // Index 0 is the count, 1 the opcode, 2 the status and 3 the sub opcode; other indexes
        // change nothing.
        int i = -1;
        // Parsed as base 16, so "1F" stores 31; input that is not hex throws.
        if (index == ++i) { pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
        if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        if (index == ++i) { pkt.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        // This and the opcode check throw because those entries are read-only in the list.
        if (index == ++i) { throw new Exception("Tried to set non-settable field SubOpcode"); }

    }


}
}
