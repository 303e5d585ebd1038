/*
 * Builds the display list for a CommandCompleteForSetMptaGrantModeEdgeDelay packet and maps edits
 * made in that list back onto the packet. The list holds the command packet count, the opcode, the
 * status and the sub opcode, in that order. The opcode, status and sub opcode entries are paired
 * with names from their lookup helpers. Only the count and status positions accept new values; the
 * other two throw.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{

public class CommandCompleteForSetMptaGrantModeEdgeDelayInfo : PacketInfoBase
{
    public CommandCompleteForSetMptaGrantModeEdgeDelayInfo(CommandCompleteForSetMptaGrantModeEdgeDelay packet)
        : base(packet)
    {
        // Filling the list in the constructor means a caller can read the fields right away
        // without a separate refresh.
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Command Complete For Set Mpta Grant Mode Edge Delay"; }
    }

    public override string DisplayGroup
    {
        get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        var pkt = (CommandCompleteForSetMptaGrantModeEdgeDelay)packet;
        // Without this clear, each refresh would double the list and the indexes used by
        // UpdatePacketFromFieldInfo would no longer line up.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
        // This is the only 16-bit field; the name beside it comes from converting the raw value
        // with ValueToCommandOpcode and then CommandOpcodeToString.
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForSetMptaGrantModeEdgeDelay.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8, false), CommandCompleteForSetMptaGrantModeEdgeDelay.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForSetMptaGrantModeEdgeDelay.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Hex));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        var pkt = (CommandCompleteForSetMptaGrantModeEdgeDelay)packet;

        // Position 0 is the packet count, 1 the opcode, 2 the status and 3 the sub opcode,
        // matching the order of the Add calls above.
        int i = -1;
        // Hex text such as "05" stores 5; a value that is not valid hex throws from Convert.
        if (index == ++i) { pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
        if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        if (index == ++i) { pkt.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        // An index of 4 or more matches none of these checks, so the call returns quietly.
        if (index == ++i) { throw new Exception("Tried to set non-settable field SubOpcode"); }

    }


}
}
