/*
 * Shows a Command Complete For Get Receiver Configuration packet as nine ordered field descriptors
 * and writes edited hex text back into it. The field set and order match the enable-receiver
 * reply: count, opcode, status, four enum settings, then two 32-bit band limits.
 * UpdateFieldInfoFromPacket builds the descriptors from UserFields. UpdatePacketFromFieldInfo uses
 * an entry's list position to choose the field it writes, so both lists must stay aligned.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Command Complete For Get Receiver Configuration (auto generated).

public class CommandCompleteForGetReceiverConfigurationInfo:PacketInfoBase
{
    public CommandCompleteForGetReceiverConfigurationInfo(CommandCompleteForGetReceiverConfiguration packet)
        :base(packet)
    {
        // Fills the descriptors during construction so the object is ready to display as soon as
        // it exists.
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Get Receiver Configuration"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        // Casting back to the concrete packet type gives access to its UserFields; a different
        // packet type in this.packet throws InvalidCastException.
        CommandCompleteForGetReceiverConfiguration packet = (CommandCompleteForGetReceiverConfiguration)this.packet;
        // Without this, a second refresh would append another nine entries and shift every index
        // the setter depends on.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
        // Only this entry passes false, true in its last two boolean slots; its list position, 1,
        // is the one the setter rejects.
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
        fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false));
        // The nested EmphasisInfo helper turns the raw value into an enum and then a name, so an
        // unknown raw value is handled by that helper, not here.
        fieldInfoList.Add(new PacketFieldInfo("Emphasis", CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.EmphasisInfo.EmphasisToDescription(), 8, FormatValue(packet.UserFields.Emphasis, 8, false), CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.EmphasisInfo.EmphasisToString(CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.EmphasisInfo.ValueToEmphasis(packet.UserFields.Emphasis)), "", "1", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Channel Spacing", CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.ChannelSpacingInfo.ChannelSpacingToDescription(), 8, FormatValue(packet.UserFields.ChannelSpacing, 8, false), CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.ChannelSpacingInfo.ChannelSpacingToString(CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.ChannelSpacingInfo.ValueToChannelSpacing(packet.UserFields.ChannelSpacing)), "", "2", true, false));
        fieldInfoList.Add(new PacketFieldInfo("RDS Standard", CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.RdsStandardInfo.RdsStandardToDescription(), 8, FormatValue(packet.UserFields.RdsStandard, 8, false), CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.RdsStandardInfo.RdsStandardToString(CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.RdsStandardInfo.ValueToRdsStandard(packet.UserFields.RdsStandard)), "", "2", true, false));
        fieldInfoList.Add(new PacketFieldInfo("High And Low Side Injection", CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToDescription(), 8, FormatValue(packet.UserFields.HighAndLowSideInjection, 8, false), CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToString(CommandCompleteForGetReceiverConfiguration.UserFieldsWrapper.HighAndLowSideInjectionInfo.ValueToHighAndLowSideInjection(packet.UserFields.HighAndLowSideInjection)), "", "2", true, false));
        // The band limits use the longer constructor with DataEntryMode.Frequency and a 32-bit
        // width, unlike the 8-bit enum fields above.
        fieldInfoList.Add(new PacketFieldInfo("Band Low Limit", "FM band start", 32, FormatValue(packet.UserFields.BandLowLimit, 32, false), "", "", "", true, true,false,DataEntryMode.Frequency));
        fieldInfoList.Add(new PacketFieldInfo("Band High Limit", "FM band end", 32, FormatValue(packet.UserFields.BandHighLimit, 32, false), "", "", "", true, true,false,DataEntryMode.Frequency));
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CommandCompleteForGetReceiverConfiguration packet = (CommandCompleteForGetReceiverConfiguration)this.packet;

        // Each ++i advances one position: 0 count, 1 opcode, 2 status, 3 emphasis, 4 spacing, 5
        // RDS, 6 injection, 7 low limit, 8 high limit. Other indices match nothing.
        int i = -1;

        if (index == ++i)
        {
            // Text is parsed as hex, so "0A" stores 10. Invalid text throws FormatException,
            // overflow past 32 bits throws OverflowException, and the 8-bit width is not checked
            // here.
            packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            // The opcode position always throws, so a caller that allows edits must not send index
            // 1.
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
            // Entered as hex regardless of the frequency entry mode, so "186A0" stores 100000.
            packet.UserFields.BandLowLimit = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            packet.UserFields.BandHighLimit = Convert.ToUInt32(value, 16);
        }
    }
}

}
