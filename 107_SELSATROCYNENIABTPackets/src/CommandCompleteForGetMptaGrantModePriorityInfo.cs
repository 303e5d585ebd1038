/*
 * Shows a CommandCompleteForGetMptaGrantModePriority packet as an ordered list of five hex fields
 * and writes edited text back into the packet's user fields. The constructor fills the list at
 * once. UpdateFieldInfoFromPacket rebuilds the list from the packet. UpdatePacketFromFieldInfo
 * maps a list position back to one user field, so both methods must add and test the fields in the
 * same order.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{

public class CommandCompleteForGetMptaGrantModePriorityInfo : PacketInfoBase
{
    public CommandCompleteForGetMptaGrantModePriorityInfo(CommandCompleteForGetMptaGrantModePriority packet)
        : base(packet)
    {
        // The list is built here so it is ready as soon as the object exists; later changes to the
        // packet need another call before the list reflects them.
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Command Complete For Get Mpta Grant Mode Priority"; }
    }

    public override string DisplayGroup
    {
        get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        var pkt = (CommandCompleteForGetMptaGrantModePriority)packet;
        // Clearing first stops repeated calls from appending a second copy of every field, which
        // would shift the positions the setter relies on.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForGetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8, false), CommandCompleteForGetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForGetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Priority", " Priority", 8, FormatValue(pkt.UserFields.Priority, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        var pkt = (CommandCompleteForGetMptaGrantModePriority)packet;

        // Starting at -1 lets each ++i test the next position, 0 through 4, in build order; an
        // index above 4 matches nothing and the method returns without changing the packet.
        int i = -1;
        // Text is parsed as base 16, so "1A" stores 26; text that is not hex makes Convert throw.
        if (index == ++i) { pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
        // The positions that throw here, Command OpCode and Sub OpCode, are the entries built with
        // false as the eighth argument; the writable ones pass true.
        if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        if (index == ++i) { pkt.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        if (index == ++i) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        if (index == ++i) { pkt.UserFields.Priority = Convert.ToUInt32(value, 16); return; }

    }


}
}
