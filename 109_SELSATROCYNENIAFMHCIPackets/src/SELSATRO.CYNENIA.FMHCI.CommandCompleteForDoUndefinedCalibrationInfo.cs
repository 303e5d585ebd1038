/*
 * Shows the packet for an undefined calibration as its four header fields and writes hex edits
 * back to them. Unlike the other calibration packets in this document, Mode at index 3 can be
 * assigned here, so index 1 (CommandOpcode) is the only position that throws.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
public class CommandCompleteForDoUndefinedCalibrationInfo : PacketInfoBase
{
    public CommandCompleteForDoUndefinedCalibrationInfo(
        CommandCompleteForDoUndefinedCalibration packet)
        : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Do Undefined Calibration"; } }
    public override string DisplayGroup { get { return "Common Control"; } }

    public override void UpdateFieldInfoFromPacket()
    {
        CommandCompleteForDoUndefinedCalibration fullpacket = (CommandCompleteForDoUndefinedCalibration)packet;
        this.fieldInfoList.Clear();
        this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(fullpacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(fullpacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode((uint)fullpacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(fullpacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode((uint)fullpacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.TextBox));
        // Mode's first flag is true here, where the other calibration packets pass false; this
        // matches Mode being writable below.
        this.fieldInfoList.Add(new PacketFieldInfo("Mode", "", 8, this.FormatValue(fullpacket.UserFields.Mode, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
    }

    /// <summary>
    /// Parses value as base-16 into the field at the given index, 0 to 3. Any higher index matches
    /// no branch and changes nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value)
    {
        CommandCompleteForDoUndefinedCalibration fullpacket = (CommandCompleteForDoUndefinedCalibration)packet;
        // For example, index 3 fails the tests for 0, 1 and 2, so "2" sets Mode to 2.
        int i = -1;
        if (index == ++i) fullpacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
        else if (index == ++i) fullpacket.UserFields.Status = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.Mode = Convert.ToUInt32(value, 16);
    }
}
}
