/*
 * Shows the RSB calibration result packet as six field descriptors and writes edited hex back into
 * it. The four header fields at indices 0–3 are followed by IQ A and IQ B at 4 and 5.
 * UpdateFieldInfoFromPacket builds that list, and UpdatePacketFromFieldInfo uses the same
 * positions to pick the property to assign.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
public class CommandCompleteForDoRsbCalibrationInfo : PacketInfoBase
{
    public CommandCompleteForDoRsbCalibrationInfo(
        CommandCompleteForDoRsbCalibration packet)
        : base(packet)
    {
        // Fills the descriptor list as soon as the wrapper is created.
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Do Rsb Calibration"; } }
    public override string DisplayGroup { get { return "Common Control"; } }

    public override void UpdateFieldInfoFromPacket()
    {
        CommandCompleteForDoRsbCalibration fullpacket = (CommandCompleteForDoRsbCalibration)packet;
        // Resetting the list keeps repeated refreshes from duplicating entries.
        this.fieldInfoList.Clear();
        this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(fullpacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(fullpacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode((uint)fullpacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(fullpacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode((uint)fullpacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Mode", "", 8, this.FormatValue(fullpacket.UserFields.Mode, 8, false), "", "", "", false, false, false, DataEntryMode.TextBox));
        // Both IQ entries use width 16 and pass the extra string "1FFF" that the header entries
        // leave empty.
        this.fieldInfoList.Add(new PacketFieldInfo("IQ A", @"Calibrated IQ Compensation A correction value (RX_IQC_A)", 16, this.FormatValue(fullpacket.UserFields.IqA, 16, false), "", "", "1FFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("IQ B", @"Calibrated IQ Compensation B correction value (RX_IQC_B)", 16, this.FormatValue(fullpacket.UserFields.IqB, 16, false), "", "", "1FFF", true, true, false, DataEntryMode.TextBox));
    }

    /// <summary>
    /// Index 4 sets IqA and index 5 sets IqB, each parsed from hex, so "10" stores 16. Indices 1
    /// and 3 throw, and 6 or higher does nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value)
    {
        CommandCompleteForDoRsbCalibration fullpacket = (CommandCompleteForDoRsbCalibration)packet;
        int i = -1;
        if (index == ++i) fullpacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
        else if (index == ++i) fullpacket.UserFields.Status = Convert.ToUInt32(value, 16);
        else if (index == ++i) throw new Exception("Tried to set non-settable field Mode");
        else if (index == ++i) fullpacket.UserFields.IqA = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.IqB = Convert.ToUInt32(value, 16);
    }
}
}
