/*
 * Shows a GetMptaGrantModePriority command as two hex fields, Sub OpCode and OP Type, each paired
 * with a name from the packet's nested info helpers, and writes an edited OP Type back. The
 * constructor fills the list, and UpdatePacketFromFieldInfo treats position 0 as read-only and
 * position 1 as OP Type, matching the build order.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{

public class GetMptaGrantModePriorityInfo : PacketInfoBase
{
    public GetMptaGrantModePriorityInfo(GetMptaGrantModePriority packet)
        : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Get Mpta Grant Mode Priority"; }
    }

    public override string DisplayGroup
    {
        get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        var pkt = (GetMptaGrantModePriority)packet;
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", GetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8, false), GetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(GetMptaGrantModePriority.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Hex));
        // The name comes from ValueToOpType and then OpTypeToString; an edit changes only the raw
        // number, and the name follows once the list is rebuilt.
        fieldInfoList.Add(new PacketFieldInfo("OP Type", GetMptaGrantModePriority.UserFieldsWrapper.OpTypeInfo.OpTypeToDescription(), 8, FormatValue(pkt.UserFields.OpType, 8, false), GetMptaGrantModePriority.UserFieldsWrapper.OpTypeInfo.OpTypeToString(GetMptaGrantModePriority.UserFieldsWrapper.OpTypeInfo.ValueToOpType(pkt.UserFields.OpType)), "", "", true, false, false, DataEntryMode.Hex));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        var pkt = (GetMptaGrantModePriority)packet;

        int i = -1;
        // Position 0 throws, so index 1 is the only one that changes the packet; any other index
        // does nothing.
        if (index == ++i) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        // Hex text such as "02" stores 2.
        if (index == ++i) { pkt.UserFields.OpType = Convert.ToUInt32(value, 16); return; }

    }


}
}
