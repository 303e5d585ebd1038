/*
 * Shows a SetMptaGrantModeContInfo command as five hex fields in a fixed order: Sub OpCode,
 * Link_ID, RSSI, Channel and TX_Power. Only Sub OpCode gets a looked-up name; the other four are
 * shown as raw 8-bit values. UpdatePacketFromFieldInfo writes edits back by position, with
 * position 0 refused, so it must stay in step with the build order.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{

public class SetMptaGrantModeContInfoInfo : PacketInfoBase
{
    public SetMptaGrantModeContInfoInfo(SetMptaGrantModeContInfo packet)
        : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Set Mpta Grant Mode Cont Info"; }
    }

    public override string DisplayGroup
    {
        get { return "Vendor Specific"; }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        var pkt = (SetMptaGrantModeContInfo)packet;
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaGrantModeContInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(pkt.UserFields.SubOpcode, 8, false), SetMptaGrantModeContInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaGrantModeContInfo.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(pkt.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Hex));
        // This and the next three entries use no lookup helper, so they pass empty strings where
        // named fields pass a converted name.
        fieldInfoList.Add(new PacketFieldInfo("Link_ID", " Link ID", 8, FormatValue(pkt.UserFields.LinkId, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
        // The value is stored unsigned, so entering "C4" stores 196; read as a signed 8-bit
        // number, that byte is -60.
        fieldInfoList.Add(new PacketFieldInfo("RSSI", "Rx RSSI in dBm (signed)", 8, FormatValue(pkt.UserFields.Rssi, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
        fieldInfoList.Add(new PacketFieldInfo("Channel", "Channel", 8, FormatValue(pkt.UserFields.Channel, 8, false), "", "", "", true, false, false, DataEntryMode.Hex));
        // Unlike the other fields, TX_Power passes "00" and "09" in the sixth and seventh
        // arguments, where the others pass empty strings.
        fieldInfoList.Add(new PacketFieldInfo("TX_Power", "TX Power", 8, FormatValue(pkt.UserFields.TxPower, 8, false), "", "00", "09", true, false, false, DataEntryMode.Hex));
    }

    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        var pkt = (SetMptaGrantModeContInfo)packet;

        int i = -1;
        // Positions run 0 for Sub OpCode, then 1 to 4 for Link_ID, RSSI, Channel and TX_Power;
        // position 0 throws.
        if (index == ++i) { throw new Exception("Tried to set non-settable field SubOpcode"); }
        if (index == ++i) { pkt.UserFields.LinkId = Convert.ToUInt32(value, 16); return; }
        if (index == ++i) { pkt.UserFields.Rssi = Convert.ToUInt32(value, 16); return; }
        if (index == ++i) { pkt.UserFields.Channel = Convert.ToUInt32(value, 16); return; }
        if (index == ++i) { pkt.UserFields.TxPower = Convert.ToUInt32(value, 16); return; }

    }


}
}
