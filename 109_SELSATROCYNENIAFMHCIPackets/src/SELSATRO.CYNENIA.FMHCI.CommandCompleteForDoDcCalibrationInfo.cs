/*
 * Shows a calibration result packet as an ordered list of field descriptors and writes edited hex
 * text back into the packet's user fields. The constructor fills the list from the packet right
 * away. UpdateFieldInfoFromPacket rebuilds it, and UpdatePacketFromFieldInfo takes a position in
 * that list plus a hex string and stores the parsed number in the matching property. Both methods
 * share one numbering: four header fields at indices 0–3, then sixteen DCC values at 4–19 in the
 * order low I, low Q, high I, high Q.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
public class CommandCompleteForDoDcCalibrationInfo : PacketInfoBase
{
    public CommandCompleteForDoDcCalibrationInfo(
        CommandCompleteForDoDcCalibration packet)
        : base(packet)
    {
        // Builds the descriptor list during construction, so the object reflects the packet
        // without a separate refresh call.
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Do Dc Calibration"; } }
    public override string DisplayGroup { get { return "Common Control"; } }

    /// <summary>
    /// Each Add's position here is the index UpdatePacketFromFieldInfo expects, so adding, removing
    /// or reordering an entry must be matched there.
    /// </summary>
    public override void UpdateFieldInfoFromPacket()
    {
        // The cast relies on the base holding the packet type the constructor was given; any other
        // type would throw InvalidCastException.
        CommandCompleteForDoDcCalibration fullpacket = (CommandCompleteForDoDcCalibration)packet;
        // Clearing first stops a repeated refresh from appending a second set of entries after the
        // first.
        this.fieldInfoList.Clear();
        // The same width number goes both to the descriptor and to FormatValue: 8 for the header
        // bytes, 16 for the opcode and 24 for each DCC value.
        this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(fullpacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        // The opcode and status entries also carry a decoded name, found by mapping the raw number
        // through CommandOpcodeInfo or ErrorCodeInfo; the other entries pass an empty string in
        // that slot.
        this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(fullpacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode((uint)fullpacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(fullpacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode((uint)fullpacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Mode", "", 8, this.FormatValue(fullpacket.UserFields.Mode, 8, false), "", "", "", false, false, false, DataEntryMode.TextBox));
        // Each DCC entry passes an extra string, "3FFFFF", that the header entries leave empty.
        // The sixteen entries differ only in label, description and source property.
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 0", @"The RX_DCC_I_0 register corresponds to low LO LNA GAIN value 00 (RX_DCC_I_0)", 24, this.FormatValue(fullpacket.UserFields.DccLoI0, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 1", @"The RX_DCC_I_1 register corresponds to low LO LNA GAIN value 01 (RX_DCC_I_1)", 24, this.FormatValue(fullpacket.UserFields.DccLoI1, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 2", @"The RX_DCC_I_2 register corresponds to low LO LNA GAIN value 10 (RX_DCC_I_2)", 24, this.FormatValue(fullpacket.UserFields.DccLoI2, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 3", @"The RX_DCC_I_3 register corresponds to low LO LNA GAIN value 11 (RX_DCC_I_3)", 24, this.FormatValue(fullpacket.UserFields.DccLoI3, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 0", @"The RX_DCC_Q_0 register corresponds to low LO LNA GAIN value 00 (RX_DCC_Q_0)", 24, this.FormatValue(fullpacket.UserFields.DccLoQ0, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 1", @"The RX_DCC_Q_1 register corresponds to low LO LNA GAIN value 01 (RX_DCC_Q_1)", 24, this.FormatValue(fullpacket.UserFields.DccLoQ1, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 2", @"The RX_DCC_Q_2 register corresponds to low LO LNA GAIN value 10 (RX_DCC_Q_2)", 24, this.FormatValue(fullpacket.UserFields.DccLoQ2, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 3", @"The RX_DCC_Q_3 register corresponds to low LO LNA GAIN value 11 (RX_DCC_Q_3)", 24, this.FormatValue(fullpacket.UserFields.DccLoQ3, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 0", @"The RX_DCC_I_0 register corresponds to high LO LNA GAIN value 00 (RX_DCC_I_0)", 24, this.FormatValue(fullpacket.UserFields.DccHiI0, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 1", @"The RX_DCC_I_1 register corresponds to high LO LNA GAIN value 01 (RX_DCC_I_1)", 24, this.FormatValue(fullpacket.UserFields.DccHiI1, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 2", @"The RX_DCC_I_2 register corresponds to high LO LNA GAIN value 10 (RX_DCC_I_2)", 24, this.FormatValue(fullpacket.UserFields.DccHiI2, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 3", @"The RX_DCC_I_3 register corresponds to high LO LNA GAIN value 11 (RX_DCC_I_3)", 24, this.FormatValue(fullpacket.UserFields.DccHiI3, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 0", @"The RX_DCC_Q_0 register corresponds to high LO LNA GAIN value 00 (RX_DCC_Q_0)", 24, this.FormatValue(fullpacket.UserFields.DccHiQ0, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 1", @"The RX_DCC_Q_1 register corresponds to high LO LNA GAIN value 01 (RX_DCC_Q_1)", 24, this.FormatValue(fullpacket.UserFields.DccHiQ1, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 2", @"The RX_DCC_Q_2 register corresponds to high LO LNA GAIN value 10 (RX_DCC_Q_2)", 24, this.FormatValue(fullpacket.UserFields.DccHiQ2, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 3", @"The RX_DCC_Q_3 register corresponds to high LO LNA GAIN value 11 (RX_DCC_Q_3)", 24, this.FormatValue(fullpacket.UserFields.DccHiQ3, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.TextBox));
    }

    /// <summary>
    /// Stores one edited value. Convert.ToUInt32 with base 16 throws FormatException on non-hex
    /// text and OverflowException above 32 bits. An index outside 0–19 matches no branch and leaves
    /// the packet unchanged.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value)
    {
        CommandCompleteForDoDcCalibration fullpacket = (CommandCompleteForDoDcCalibration)packet;
        // Each ++i runs only after the previous test has failed, so the k-th condition tests index
        // == k. For example, index 5 fails against 0 to 4 and then matches DccLoI1, and the value
        // "1A" stores 26 there.
        int i = -1;
        // Indices 1 (CommandOpcode) and 3 (Mode) throw instead of assigning, so those two entries
        // cannot be changed through this method.
        if (index == ++i) fullpacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
        else if (index == ++i) fullpacket.UserFields.Status = Convert.ToUInt32(value, 16);
        else if (index == ++i) throw new Exception("Tried to set non-settable field Mode");
        else if (index == ++i) fullpacket.UserFields.DccLoI0 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccLoI1 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccLoI2 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccLoI3 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccLoQ0 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccLoQ1 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccLoQ2 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccLoQ3 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccHiI0 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccHiI1 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccHiI2 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccHiI3 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccHiQ0 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccHiQ1 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccHiQ2 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.DccHiQ3 = Convert.ToUInt32(value, 16);
    }
}
}
