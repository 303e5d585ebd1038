/*
 * Shows a Set Stereo Mode packet as four 8-bit enum descriptors (stereo mode, signal blending,
 * interference blending, mono/stereo switch) and writes edited hex text back into the packet. Each
 * descriptor takes its display name from a helper nested in the packet's UserFieldsWrapper. The
 * setter matches list positions to fields in the same order the entries are added.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Set Stereo Mode (auto generated).

public class SetStereoModeInfo:PacketInfoBase
{
    public SetStereoModeInfo(SetStereoMode packet)
        :base(packet)
    {
        // The list is built at construction so it is ready before any caller reads it.
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Set Stereo Mode"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        SetStereoMode packet = (SetStereoMode)this.packet;
        // Clearing first keeps a refresh from appending a second set of four entries.
        fieldInfoList.Clear();
        // The raw value is converted to the StereoMode enum by ValueToStereoMode, and then to its
        // display text, next to the formatted 8-bit value.
        fieldInfoList.Add(new PacketFieldInfo("Stereo Mode", SetStereoMode.UserFieldsWrapper.StereoModeInfo.StereoModeToDescription(), 8, FormatValue(packet.UserFields.StereoMode, 8, false), SetStereoMode.UserFieldsWrapper.StereoModeInfo.StereoModeToString(SetStereoMode.UserFieldsWrapper.StereoModeInfo.ValueToStereoMode(packet.UserFields.StereoMode)), "", "1", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Signal Blending", SetStereoMode.UserFieldsWrapper.SignalBlendingInfo.SignalBlendingToDescription(), 8, FormatValue(packet.UserFields.SignalBlending, 8, false), SetStereoMode.UserFieldsWrapper.SignalBlendingInfo.SignalBlendingToString(SetStereoMode.UserFieldsWrapper.SignalBlendingInfo.ValueToSignalBlending(packet.UserFields.SignalBlending)), "", "1", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Interference Blending", SetStereoMode.UserFieldsWrapper.InterferenceBlendingInfo.InterferenceBlendingToDescription(), 8, FormatValue(packet.UserFields.InterferenceBlending, 8, false), SetStereoMode.UserFieldsWrapper.InterferenceBlendingInfo.InterferenceBlendingToString(SetStereoMode.UserFieldsWrapper.InterferenceBlendingInfo.ValueToInterferenceBlending(packet.UserFields.InterferenceBlending)), "", "1", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Mono Stereo Switch", SetStereoMode.UserFieldsWrapper.MonoStereoSwitchInfo.MonoStereoSwitchToDescription(), 8, FormatValue(packet.UserFields.MonoStereoSwitch, 8, false), SetStereoMode.UserFieldsWrapper.MonoStereoSwitchInfo.MonoStereoSwitchToString(SetStereoMode.UserFieldsWrapper.MonoStereoSwitchInfo.ValueToMonoStereoSwitch(packet.UserFields.MonoStereoSwitch)), "", "1", true, false));
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        SetStereoMode packet = (SetStereoMode)this.packet;

        // Starting at -1, indices 0 to 3 select stereo mode, signal blending, interference
        // blending and the mono/stereo switch; other indices do nothing.
        int i = -1;

        if (index == ++i)
        {
            // Hex text is parsed, so "1" stores 1. Non-hex input throws FormatException, and
            // values over 8 bits are not rejected here.
            packet.UserFields.StereoMode = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.SignalBlending = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.InterferenceBlending = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            // This is the last position, 3; an index of 4 or more matches no branch.
            packet.UserFields.MonoStereoSwitch = Convert.ToUInt32(value, 16);
        }
    }
}

}
