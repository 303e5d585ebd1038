/*
 * Shows a SetMptaGrantModeTimeout command as three hex fields (Sub OpCode, OP Type and a 16-bit
 * Time) and writes edits to OP Type and Time back to the packet. Sub OpCode and OP Type are shown
 * with names from the packet's nested helpers. UpdatePacketFromFieldInfo relies on the same order
 * used to build the list.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{

public class SetMptaGrantModeTimeoutInfo : PacketInfoBase
{
    public SetMptaGrantModeTimeoutInfo(SetMptaGrantModeTimeout packet)
        : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Set Mpta Grant Mode Timeout"; }
    }

    public override string DisplayGroup
    {
        get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        var pkt = (SetMptaGrantModeTimeout)packet;
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaGrantModeTimeout.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8, false), SetMptaGrantModeTimeout.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaGrantModeTimeout.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("OP Type", SetMptaGrantModeTimeout.UserFieldsWrapper.OpTypeInfo.OpTypeToDescription(), 8, FormatValue(pkt.UserFields.OpType, 8, false), SetMptaGrantModeTimeout.UserFieldsWrapper.OpTypeInfo.OpTypeToString(SetMptaGrantModeTimeout.UserFieldsWrapper.OpTypeInfo.ValueToOpType(pkt.UserFields.OpType)), "", "", true, false, false, DataEntryMode.Hex));
        // Time is the only 16-bit field here; "0001" and "0280" fill the sixth and seventh
        // arguments. 0x280 is 640, the larger bound in the description, while the 0x1FF bound
        // (511) depends on OP Type, which this single pair does not change with.
        fieldInfoList.Add(new PacketFieldInfo("Time", " Maximum value possible for No Nack Detection Time is 0x1FF.Maximum value possible for other OpTypes is 0x280", 16, FormatValue(pkt.UserFields.Time, 16, false), "", "0001", "0280", true, false, false, DataEntryMode.Hex));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        var pkt = (SetMptaGrantModeTimeout)packet;

        int i = -1;
        // Index 0 throws, 1 sets OP Type and 2 sets Time; other indexes leave the packet as it
        // was.
        if (index == ++i) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        if (index == ++i) { pkt.UserFields.OpType = Convert.ToUInt32(value, 16); return; }
        // Four hex digits parse directly, so "0280" stores 640.
        if (index == ++i) { pkt.UserFields.Time = Convert.ToUInt32(value, 16); return; }

    }


}
}
