/*
 * Shows a Command Complete For Enable Receiver packet as nine ordered field descriptors and writes
 * edited hex text back into its UserFields. UpdateFieldInfoFromPacket reads each field and pairs
 * most raw values with a readable name from a lookup helper. UpdatePacketFromFieldInfo sets the
 * field at a given list position. The two methods share nothing but that order, so adding or
 * moving an entry in one needs the same change in the other.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Command Complete For Enable Receiver (auto generated).

public class CommandCompleteForEnableReceiverInfo:PacketInfoBase
{
    public CommandCompleteForEnableReceiverInfo(CommandCompleteForEnableReceiver packet)
        :base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Enable Receiver"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        // The cast relies on the base class holding the packet given to the constructor; any other
        // packet type throws InvalidCastException here.
        CommandCompleteForEnableReceiver packet = (CommandCompleteForEnableReceiver)this.packet;
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
        // The opcode entry differs from its neighbours in its last two boolean arguments, and it
        // is the one position the setter refuses to write.
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
        fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false));
        // Each enum-backed field passes its raw value to FormatValue with its bit width, and also
        // runs it through its ValueTo helper and then its ToString helper for the display name.
        fieldInfoList.Add(new PacketFieldInfo("Emphasis", CommandCompleteForEnableReceiver.UserFieldsWrapper.EmphasisInfo.EmphasisToDescription(), 8, FormatValue(packet.UserFields.Emphasis, 8, false), CommandCompleteForEnableReceiver.UserFieldsWrapper.EmphasisInfo.EmphasisToString(CommandCompleteForEnableReceiver.UserFieldsWrapper.EmphasisInfo.ValueToEmphasis(packet.UserFields.Emphasis)), "", "1", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Channel Spacing", CommandCompleteForEnableReceiver.UserFieldsWrapper.ChannelSpacingInfo.ChannelSpacingToDescription(), 8, FormatValue(packet.UserFields.ChannelSpacing, 8, false), CommandCompleteForEnableReceiver.UserFieldsWrapper.ChannelSpacingInfo.ChannelSpacingToString(CommandCompleteForEnableReceiver.UserFieldsWrapper.ChannelSpacingInfo.ValueToChannelSpacing(packet.UserFields.ChannelSpacing)), "", "2", true, false));
        fieldInfoList.Add(new PacketFieldInfo("RDS Standard", CommandCompleteForEnableReceiver.UserFieldsWrapper.RdsStandardInfo.RdsStandardToDescription(), 8, FormatValue(packet.UserFields.RdsStandard, 8, false), CommandCompleteForEnableReceiver.UserFieldsWrapper.RdsStandardInfo.RdsStandardToString(CommandCompleteForEnableReceiver.UserFieldsWrapper.RdsStandardInfo.ValueToRdsStandard(packet.UserFields.RdsStandard)), "", "2", true, false));
        fieldInfoList.Add(new PacketFieldInfo("High And Low Side Injection", CommandCompleteForEnableReceiver.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToDescription(), 8, FormatValue(packet.UserFields.HighAndLowSideInjection, 8, false), CommandCompleteForEnableReceiver.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToString(CommandCompleteForEnableReceiver.UserFieldsWrapper.HighAndLowSideInjectionInfo.ValueToHighAndLowSideInjection(packet.UserFields.HighAndLowSideInjection)), "", "2", true, false));
        // The two band limits are 32 bits wide and use DataEntryMode.Frequency, but the setter
        // below still parses their text as hexadecimal.
        fieldInfoList.Add(new PacketFieldInfo("Band Low Limit", "FM band start", 32, FormatValue(packet.UserFields.BandLowLimit, 32, false), "", "", "", true, true,false,DataEntryMode.Frequency));
        fieldInfoList.Add(new PacketFieldInfo("Band High Limit", "FM band end", 32, FormatValue(packet.UserFields.BandHighLimit, 32, false), "", "", "", true, true,false,DataEntryMode.Frequency));
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CommandCompleteForEnableReceiver packet = (CommandCompleteForEnableReceiver)this.packet;

        // Each ++i moves to the next position, so the branches match indices 0 to 8 in the order
        // the entries were added above; any other index leaves the packet unchanged.
        int i = -1;

        if (index == ++i)
        {
            // Base-16 parsing reads "1A" as 26 and accepts a "0x" prefix. Non-hex text throws
            // FormatException, and values above FFFFFFFF throw OverflowException. The 8-bit width
            // is not enforced here, so "1FF" stores 511.
            packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            // Position 1 is the opcode, and editing it always throws.
            throw new Exception("Tried to set non-settable field CommandOpcode");
        }
        else if (index == ++i)
        {
            packet.UserFields.Status = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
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
            // Both band limits arrive as hex text, so "FFFF" stores 65535 whatever the frequency
            // entry mode displays.
            packet.UserFields.BandLowLimit = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.BandHighLimit = Convert.ToUInt32(value, 16);
        }
    }
}

}
