/*
 * Shows a Set Receiver Configuration packet as six ordered descriptors and writes edited hex text
 * back into it. UpdateFieldInfoFromPacket lists four 8-bit enum settings and then the 32-bit low
 * and high band limits. UpdatePacketFromFieldInfo sets the field at a given list position, so
 * adding or reordering an entry in one method needs the same change in the other.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Set Receiver Configuration (auto generated).

public class SetReceiverConfigurationInfo:PacketInfoBase
{
    public SetReceiverConfigurationInfo(SetReceiverConfiguration packet)
        :base(packet)
    {
        // Fills the list during construction so the object can be displayed immediately.
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Set Receiver Configuration"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        SetReceiverConfiguration packet = (SetReceiverConfiguration)this.packet;
        // Clearing first keeps exactly six entries after each refresh.
        fieldInfoList.Clear();
        // The raw value goes to FormatValue with its 8-bit width, and through the nested
        // EmphasisInfo helpers for its display name.
        fieldInfoList.Add(new PacketFieldInfo("Emphasis", SetReceiverConfiguration.UserFieldsWrapper.EmphasisInfo.EmphasisToDescription(), 8, FormatValue(packet.UserFields.Emphasis, 8, false), SetReceiverConfiguration.UserFieldsWrapper.EmphasisInfo.EmphasisToString(SetReceiverConfiguration.UserFieldsWrapper.EmphasisInfo.ValueToEmphasis(packet.UserFields.Emphasis)), "", "1", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Channel Spacing", SetReceiverConfiguration.UserFieldsWrapper.ChannelSpacingInfo.ChannelSpacingToDescription(), 8, FormatValue(packet.UserFields.ChannelSpacing, 8, false), SetReceiverConfiguration.UserFieldsWrapper.ChannelSpacingInfo.ChannelSpacingToString(SetReceiverConfiguration.UserFieldsWrapper.ChannelSpacingInfo.ValueToChannelSpacing(packet.UserFields.ChannelSpacing)), "", "2", true, false));
        fieldInfoList.Add(new PacketFieldInfo("RDS Standard", SetReceiverConfiguration.UserFieldsWrapper.RdsStandardInfo.RdsStandardToDescription(), 8, FormatValue(packet.UserFields.RdsStandard, 8, false), SetReceiverConfiguration.UserFieldsWrapper.RdsStandardInfo.RdsStandardToString(SetReceiverConfiguration.UserFieldsWrapper.RdsStandardInfo.ValueToRdsStandard(packet.UserFields.RdsStandard)), "", "2", true, false));
        fieldInfoList.Add(new PacketFieldInfo("High And Low Side Injection", SetReceiverConfiguration.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToDescription(), 8, FormatValue(packet.UserFields.HighAndLowSideInjection, 8, false), SetReceiverConfiguration.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToString(SetReceiverConfiguration.UserFieldsWrapper.HighAndLowSideInjectionInfo.ValueToHighAndLowSideInjection(packet.UserFields.HighAndLowSideInjection)), "", "2", true, false));
        // Both band limits use DataEntryMode.Frequency with a 32-bit width, yet their edits below
        // are parsed as hexadecimal.
        fieldInfoList.Add(new PacketFieldInfo("Band Low Limit", "FM band start", 32, FormatValue(packet.UserFields.BandLowLimit, 32, false), "", "", "", true, true,false,DataEntryMode.Frequency));
        fieldInfoList.Add(new PacketFieldInfo("Band High Limit", "FM band end", 32, FormatValue(packet.UserFields.BandHighLimit, 32, false), "", "", "", true, true,false,DataEntryMode.Frequency));
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        SetReceiverConfiguration packet = (SetReceiverConfiguration)this.packet;

        // With the counter at -1, the branches match 0 emphasis, 1 spacing, 2 RDS, 3 injection, 4
        // low limit and 5 high limit; other indices leave the packet unchanged.
        int i = -1;

        if (index == ++i)
        {
            // Base-16 parsing turns "2" into 2 and accepts a "0x" prefix. Bad text throws
            // FormatException, and the 8-bit width is not checked, so "100" stores 256.
            packet.UserFields.Emphasis = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.ChannelSpacing = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.RdsStandard = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.HighAndLowSideInjection = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            // Values above FFFFFFFF throw OverflowException; "1" stores 1, not one unit of
            // frequency.
            packet.UserFields.BandLowLimit = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.BandHighLimit = Convert.ToUInt32(value, 16);
        }
    }
}

}
