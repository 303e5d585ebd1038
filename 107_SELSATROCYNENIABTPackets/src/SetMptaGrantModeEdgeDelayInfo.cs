/*
 * Shows a SetMptaGrantModeEdgeDelay command as three hex fields (Sub OpCode, OP Type and Delay)
 * and writes edits to the last two back to the packet. Sub OpCode and OP Type carry names from the
 * packet's nested lookup helpers, while Delay is shown as a raw number. The setter's position
 * checks follow the same order as the Add calls.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{

public class SetMptaGrantModeEdgeDelayInfo : PacketInfoBase
{
    public SetMptaGrantModeEdgeDelayInfo(SetMptaGrantModeEdgeDelay packet)
        : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Set Mpta Grant Mode Edge Delay"; }
    }

    public override string DisplayGroup
    {
        get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        var pkt = (SetMptaGrantModeEdgeDelay)packet;
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaGrantModeEdgeDelay.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8, false), SetMptaGrantModeEdgeDelay.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaGrantModeEdgeDelay.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("OP Type", SetMptaGrantModeEdgeDelay.UserFieldsWrapper.OpTypeInfo.OpTypeToDescription(), 8, FormatValue(pkt.UserFields.OpType, 8, false), SetMptaGrantModeEdgeDelay.UserFieldsWrapper.OpTypeInfo.OpTypeToString(SetMptaGrantModeEdgeDelay.UserFieldsWrapper.OpTypeInfo.ValueToOpType(pkt.UserFields.OpType)), "", "", true, false, false, DataEntryMode.Hex));
        // Delay is formatted at 8 bits, so in two hex digits "FF", which is 255, is the largest it
        // can show.
        fieldInfoList.Add(new PacketFieldInfo("Delay", "Edge Delay value in usec", 8, FormatValue(pkt.UserFields.Delay, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        var pkt = (SetMptaGrantModeEdgeDelay)packet;

        int i = -1;
        // Index 0 throws, 1 sets OP Type and 2 sets Delay; higher indexes leave the packet
        // unchanged.
        if (index == ++i) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        if (index == ++i) { pkt.UserFields.OpType = Convert.ToUInt32(value, 16); return; }
        // "64" parsed in base 16 stores 100.
        if (index == ++i) { pkt.UserFields.Delay = Convert.ToUInt32(value, 16); return; }

    }


}
}
