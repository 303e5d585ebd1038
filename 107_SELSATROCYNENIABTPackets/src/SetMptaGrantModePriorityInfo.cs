/*
 * Shows a SetMptaGrantModePriority command as four hex fields (Sub OpCode, OP Type, Priority and
 * Direction) and writes edits back to the packet. Sub OpCode, OP Type and Direction each get a
 * readable name through the packet's nested info helpers, while Priority stays a raw number.
 * UpdatePacketFromFieldInfo identifies fields only by position, so any new field must be added at
 * the same position in both methods.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{

public class SetMptaGrantModePriorityInfo : PacketInfoBase
{
    public SetMptaGrantModePriorityInfo(SetMptaGrantModePriority packet)
        : base(packet)
    {
        // The list is filled here so it matches the packet as soon as the object exists.
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Set Mpta Grant Mode Priority"; }
    }

    public override string DisplayGroup
    {
        get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        var pkt = (SetMptaGrantModePriority)packet;
        // Clearing first means the four entries always sit at positions 0 to 3.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8, false), SetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("OP Type", SetMptaGrantModePriority.UserFieldsWrapper.OpTypeInfo.OpTypeToDescription(), 8, FormatValue(pkt.UserFields.OpType, 8, false), SetMptaGrantModePriority.UserFieldsWrapper.OpTypeInfo.OpTypeToString(SetMptaGrantModePriority.UserFieldsWrapper.OpTypeInfo.ValueToOpType(pkt.UserFields.OpType)), "", "", true, false, false, DataEntryMode.Hex));
        // Priority uses no lookup helper, so its entry passes an empty string where the named
        // fields pass a converted name.
        fieldInfoList.Add(new PacketFieldInfo("Priority", " Priority", 8, FormatValue(pkt.UserFields.Priority, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
        // The Direction name comes from ValueToDirection and then DirectionToString applied to the
        // raw value.
        fieldInfoList.Add(new PacketFieldInfo("Direction", SetMptaGrantModePriority.UserFieldsWrapper.DirectionInfo.DirectionToDescription(), 8, FormatValue(pkt.UserFields.Direction, 8, false), SetMptaGrantModePriority.UserFieldsWrapper.DirectionInfo.DirectionToString(SetMptaGrantModePriority.UserFieldsWrapper.DirectionInfo.ValueToDirection(pkt.UserFields.Direction)), "", "", true, false, false, DataEntryMode.Hex));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        var pkt = (SetMptaGrantModePriority)packet;

        // The checks below stand for indexes 0 to 3 in build order; any other index writes
        // nothing.
        int i = -1;
        // Sub OpCode cannot be edited and throws; the other three positions parse hex text.
        if (index == ++i) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        if (index == ++i) { pkt.UserFields.OpType = Convert.ToUInt32(value, 16); return; }
        if (index == ++i) { pkt.UserFields.Priority = Convert.ToUInt32(value, 16); return; }
        // "01" stores 1; the Direction name shown in the list changes only after
        // UpdateFieldInfoFromPacket runs again.
        if (index == ++i) { pkt.UserFields.Direction = Convert.ToUInt32(value, 16); return; }

    }


}
}
