/*
 * Shows the process calibration result packet as an ordered list of field descriptors and copies
 * edited hex strings back into its user fields. The constructor builds the list,
 * UpdateFieldInfoFromPacket rebuilds it, and UpdatePacketFromFieldInfo maps a list index back to a
 * property. The shared numbering is: header 0–3, four RC constants 4–7, BBF codes for G0–G3 at
 * 8–11, ADC at 12, notch R and C at 13–14, and PLL codes at 15–22. The PLL codes come in Rx/Tx
 * pairs for C1, C2, C3 and R1.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
public class CommandCompleteForDoProcessCalibrationInfo : PacketInfoBase
{
    public CommandCompleteForDoProcessCalibrationInfo(
        CommandCompleteForDoProcessCalibration packet)
        : base(packet)
    {
        // The list is filled at construction, so the first read already matches the packet.
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Do Process Calibration"; } }
    public override string DisplayGroup { get { return "Common Control"; } }

    /// <summary>
    /// Rebuilds the descriptors from current property values. Their order defines the indices used
    /// by UpdatePacketFromFieldInfo, so the two methods must change together.
    /// </summary>
    public override void UpdateFieldInfoFromPacket()
    {
        // This cast succeeds only if the base holds the CommandCompleteForDoProcessCalibration
        // passed to the constructor.
        CommandCompleteForDoProcessCalibration fullpacket = (CommandCompleteForDoProcessCalibration)packet;
        // Without this Clear, each refresh would append a second copy of every entry.
        this.fieldInfoList.Clear();
        this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(fullpacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        // The opcode and status entries add a readable name, resolved by converting the number to
        // the enum through ValueToCommandOpcode or ValueToErrorCode. The Mode entry below has no
        // decoder and passes empty strings.
        this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(fullpacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode((uint)fullpacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(fullpacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode((uint)fullpacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("Mode", "", 8, this.FormatValue(fullpacket.UserFields.Mode, 8, false), "", "", "", false, false, false, DataEntryMode.TextBox));
        // The four RC constants use width 16 for both the descriptor and FormatValue, and every
        // tuning code from BBF onward uses width 8. None of these entries passes the extra string
        // slot.
        this.fieldInfoList.Add(new PacketFieldInfo("RC MOM 1", @"Measured RC constant for RTMOM M1-M5 capacitor type", 16, this.FormatValue(fullpacket.UserFields.RcMom1, 16, false), "", "", "", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("RC MOM 2", @"Measured RC constant for RTMOM M2-M4 capacitor type", 16, this.FormatValue(fullpacket.UserFields.RcMom2, 16, false), "", "", "", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("RC MOS VAR", @"Measured RC constant for MOSVAR capacitor type", 16, this.FormatValue(fullpacket.UserFields.RcMosVar, 16, false), "", "", "", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("RC MOS CAP", @"Measured RC constant for MOSCAP capacitor type", 16, this.FormatValue(fullpacket.UserFields.RcMosCap, 16, false), "", "", "", true, true, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G0", @"Base Band Filter (BBF) C-tuning code for gain state G0", 8, this.FormatValue(fullpacket.UserFields.BbfCTuneG0, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G1", @"Base Band Filter (BBF) C-tuning code for gain state G1", 8, this.FormatValue(fullpacket.UserFields.BbfCTuneG1, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G2", @"Base Band Filter (BBF) C-tuning code for gain state G2", 8, this.FormatValue(fullpacket.UserFields.BbfCTuneG2, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G3", @"Base Band Filter (BBF) C-tuning code for gain state G3", 8, this.FormatValue(fullpacket.UserFields.BbfCTuneG3, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("ADC C TUNE", @"ADC C-tuning code", 8, this.FormatValue(fullpacket.UserFields.AdcCTune, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("NOTCH R", @"Notch Filter R-tuning code", 8, this.FormatValue(fullpacket.UserFields.NotchR, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("NOTCH C", @"Notch Filter C-tuning code", 8, this.FormatValue(fullpacket.UserFields.NotchC, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("PLL C1 RX", @"PLL C-tuning C1 Rx code", 8, this.FormatValue(fullpacket.UserFields.PllC1Rx, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("PLL C1 TX", @"PLL C-tuning C1 Tx code", 8, this.FormatValue(fullpacket.UserFields.PllC1Tx, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("PLL C2 RX", @"PLL C-tuning C2 Rx code", 8, this.FormatValue(fullpacket.UserFields.PllC2Rx, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("PLL C2 TX", @"PLL C-tuning C2 Tx code", 8, this.FormatValue(fullpacket.UserFields.PllC2Tx, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("PLL C3 RX", @"PLL C-tuning C3 Rx code", 8, this.FormatValue(fullpacket.UserFields.PllC3Rx, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("PLL C3 TX", @"PLL C-tuning C3 Tx code", 8, this.FormatValue(fullpacket.UserFields.PllC3Tx, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        // The R1 pair closes the list at indices 21 and 22; a new field added after it takes index
        // 23 in both methods.
        this.fieldInfoList.Add(new PacketFieldInfo("PLL R1 RX", @"PLL C-tuning R1 Rx code", 8, this.FormatValue(fullpacket.UserFields.PllR1Rx, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
        this.fieldInfoList.Add(new PacketFieldInfo("PLL R1 TX", @"PLL C-tuning R1 Tx code", 8, this.FormatValue(fullpacket.UserFields.PllR1Tx, 8, false), "", "", "", true, false, false, DataEntryMode.TextBox));
    }

    /// <summary>
    /// Parses value as base-16 and assigns it by position. A null value parses to 0, and bad hex or
    /// a value above 32 bits throws. Indices 1 and 3 throw by design, and an index past 22 is
    /// silently ignored.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value)
    {
        CommandCompleteForDoProcessCalibration fullpacket = (CommandCompleteForDoProcessCalibration)packet;
        // i steps up by one for each failed comparison, which pins each branch to a fixed index.
        // For example, index 12 fails tests 0–11 and lands on AdcCTune, where "0x1F" is accepted
        // (base-16 parsing allows the prefix) and stores 31.
        int i = -1;
        // This chain must list properties in the same order as the Adds above, or an edit will
        // land in the wrong field.
        if (index == ++i) fullpacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
        else if (index == ++i) fullpacket.UserFields.Status = Convert.ToUInt32(value, 16);
        else if (index == ++i) throw new Exception("Tried to set non-settable field Mode");
        else if (index == ++i) fullpacket.UserFields.RcMom1 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.RcMom2 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.RcMosVar = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.RcMosCap = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.BbfCTuneG0 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.BbfCTuneG1 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.BbfCTuneG2 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.BbfCTuneG3 = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.AdcCTune = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.NotchR = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.NotchC = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.PllC1Rx = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.PllC1Tx = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.PllC2Rx = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.PllC2Tx = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.PllC3Rx = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.PllC3Tx = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.PllR1Rx = Convert.ToUInt32(value, 16);
        else if (index == ++i) fullpacket.UserFields.PllR1Tx = Convert.ToUInt32(value, 16);
    }
}
}
