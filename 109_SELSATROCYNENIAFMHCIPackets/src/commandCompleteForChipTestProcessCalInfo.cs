/*
 * Shows the results of a Command Complete For Chip Test Process Cal packet as a list of named
 * fields and writes edited hex text back. UpdateFieldInfoFromPacket lays out 22 entries in a fixed
 * order: the three header fields, four 16-bit RC constants, then fifteen 8-bit tuning codes.
 * UpdatePacketFromFieldInfo walks an if-chain in the same order to turn a list position back into
 * a field. The list is filled on construction but not refreshed by edits, so callers re-run
 * UpdateFieldInfoFromPacket to see changed values.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets {
    using System;
    using SELSATRO.Framework;
    
    /// <summary>
    /// Command Complete For Chip Test Process Cal Packet Info
    /// </summary>
    public class CommandCompleteForChipTestProcessCalInfo : PacketInfoBase {
        
        public CommandCompleteForChipTestProcessCalInfo(CommandCompleteForChipTestProcessCal packet) : base(packet) {
            // Populating at construction gives the object a ready list. Without this call, the
            // list is not filled by any code shown here until a caller calls
            // UpdateFieldInfoFromPacket.
            UpdateFieldInfoFromPacket();
        }
        
        public override string Name {
            get {
                return "Command Complete For Chip Test Process Cal";
            }
        }
        
        public override string DisplayGroup {
            get {
                return "Production Test Mode";
            }
        }
        
        public override void UpdateFieldInfoFromPacket() {
            CommandCompleteForChipTestProcessCal packet = ((CommandCompleteForChipTestProcessCal)(this.packet));
            // Clearing first keeps a second call from leaving 44 entries instead of 22.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // The opcode entry alone has its first flag false. It matches the single index that
            // UpdatePacketFromFieldInfo refuses to set.
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            // The RC constants take indexes 3 to 6 and are the only 16-bit values after the
            // header. Like the opcode, they carry true as their second flag; the 8-bit codes that
            // follow carry false there.
            this.fieldInfoList.Add(new PacketFieldInfo("RC MOM 1", "Measured RC constant for RTMOM M1-M5 capacitor type", 16, this.FormatValue(packet.UserFields.RcMom1, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("RC MOM 2", "Measured RC constant for RTMOM M2-M4 capacitor type", 16, this.FormatValue(packet.UserFields.RcMom2, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("RC MOS VAR", "Measured RC constant for MOSVAR capacitor type", 16, this.FormatValue(packet.UserFields.RcMosVar, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("RC MOS CAP", "Measured RC constant for MOSCAP capacitor type", 16, this.FormatValue(packet.UserFields.RcMosCap, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
            // The four BBF gain-state codes take indexes 7 to 10. ADC, NOTCH R and NOTCH C follow
            // at 11 to 13.
            this.fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G0", "Base Band Filter (BBF) C-tuning code for gain state G0", 8, this.FormatValue(packet.UserFields.BbfCTuneG0, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G1", "Base Band Filter (BBF) C-tuning code for gain state G1", 8, this.FormatValue(packet.UserFields.BbfCTuneG1, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G2", "Base Band Filter (BBF) C-tuning code for gain state G2", 8, this.FormatValue(packet.UserFields.BbfCTuneG2, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("BBF C TUNE G3", "Base Band Filter (BBF) C-tuning code for gain state G3", 8, this.FormatValue(packet.UserFields.BbfCTuneG3, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("ADC C TUNE", "ADC C-tuning code", 8, this.FormatValue(packet.UserFields.AdcCTune, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("NOTCH R", "Notch Filter R-tuning code", 8, this.FormatValue(packet.UserFields.NotchR, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("NOTCH C", "Notch Filter C-tuning code", 8, this.FormatValue(packet.UserFields.NotchC, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // The PLL codes alternate Rx then Tx for each of C1, C2, C3 and R1, taking indexes 14
            // to 21. PllR1Tx is last, at 21.
            this.fieldInfoList.Add(new PacketFieldInfo("PLL C1 RX", "PLL C-tuning C1 Rx code", 8, this.FormatValue(packet.UserFields.PllC1Rx, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("PLL C1 TX", "PLL C-tuning C1 Tx code", 8, this.FormatValue(packet.UserFields.PllC1Tx, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("PLL C2 RX", "PLL C-tuning C2 Rx code", 8, this.FormatValue(packet.UserFields.PllC2Rx, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("PLL C2 TX", "PLL C-tuning C2 Tx code", 8, this.FormatValue(packet.UserFields.PllC2Tx, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("PLL C3 RX", "PLL C-tuning C3 Rx code", 8, this.FormatValue(packet.UserFields.PllC3Rx, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("PLL C3 TX", "PLL C-tuning C3 Tx code", 8, this.FormatValue(packet.UserFields.PllC3Tx, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("PLL R1 RX", "PLL C-tuning R1 Rx code", 8, this.FormatValue(packet.UserFields.PllR1Rx, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("PLL R1 TX", "PLL C-tuning R1 Tx code", 8, this.FormatValue(packet.UserFields.PllR1Tx, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
        }
        
        /// <summary>
        /// Matches the index to list order by pre-incrementing fieldIndex from -1 at each test. For
        /// example, index 12 passes twelve failed tests and sets NotchR. An index of 22 or more, or
        /// a negative one, reaches the end without a match and leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            CommandCompleteForChipTestProcessCal packet = ((CommandCompleteForChipTestProcessCal)(this.packet));
            int fieldIndex = -1;
            if ((index == ++fieldIndex)) {
                // Every settable field parses the text as hex into a uint, whatever its width.
                // "100" sent to an 8-bit code arrives as 256. Text that is not hex throws before
                // anything is assigned.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                // Index 1 throws instead of returning, so a bulk edit over all positions stops
                // here unless the caller skips or catches it.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                // From here each test must sit at the same position as its entry in
                // UpdateFieldInfoFromPacket. Inserting a field in only one of the two methods
                // shifts every later index onto the wrong value.
                packet.UserFields.RcMom1 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.RcMom2 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.RcMosVar = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.RcMosCap = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.BbfCTuneG0 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.BbfCTuneG1 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.BbfCTuneG2 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.BbfCTuneG3 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.AdcCTune = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.NotchR = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.NotchC = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.PllC1Rx = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.PllC1Tx = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.PllC2Rx = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.PllC2Tx = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.PllC3Rx = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.PllC3Tx = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.PllR1Rx = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                // The last match is index 21. There is no final else, so an out-of-range index is
                // ignored rather than reported.
                packet.UserFields.PllR1Tx = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
