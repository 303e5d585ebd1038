/*
 * Shows a Set Mute Mode packet as two editable descriptors, hard mute then soft mute, and writes
 * edited hex text back into the packet. The setter picks the field by the entry's list position,
 * so both methods must keep this order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Set Mute Mode (auto generated).

public class SetMuteModeInfo:PacketInfoBase
{
    public SetMuteModeInfo(SetMuteMode packet)
        :base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Set Mute Mode"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        SetMuteMode packet = (SetMuteMode)this.packet;
        fieldInfoList.Clear();
        // Hard mute uses the MuteModeInfo helper, while soft mute uses the helper nested in the
        // packet's UserFieldsWrapper.
        fieldInfoList.Add(new PacketFieldInfo("Hard Mute", MuteModeInfo.MuteModeToDescription(), 8, FormatValue(packet.UserFields.HardMute, 8, false), MuteModeInfo.MuteModeToString(MuteModeInfo.ValueToMuteMode(packet.UserFields.HardMute)), "", "", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Soft Mute", SetMuteMode.UserFieldsWrapper.SoftMuteInfo.SoftMuteToDescription(), 8, FormatValue(packet.UserFields.SoftMute, 8, false), SetMuteMode.UserFieldsWrapper.SoftMuteInfo.SoftMuteToString(SetMuteMode.UserFieldsWrapper.SoftMuteInfo.ValueToSoftMute(packet.UserFields.SoftMute)), "", "1", true, false));
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        SetMuteMode packet = (SetMuteMode)this.packet;

        // From -1, index 0 reaches hard mute and 1 reaches soft mute; any other index changes
        // nothing.
        int i = -1;

        if (index == ++i)
        {
            // Hex text such as "01" stores 1; invalid text throws FormatException.
            packet.UserFields.HardMute = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.SoftMute = Convert.ToUInt32(value, 16);
        }
    }
}

}
