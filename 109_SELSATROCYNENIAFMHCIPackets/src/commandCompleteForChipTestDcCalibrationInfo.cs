/*
 * Turns a Command Complete For Chip Test Dc Calibration packet into a flat list of named fields
 * for display, and writes edited hex text back into the packet. UpdateFieldInfoFromPacket builds
 * the list in a fixed order. UpdatePacketFromFieldInfo maps a list position back to the same field
 * by counting through an if-chain in that same order, so the two methods share one implicit index
 * scheme. There are 19 fields: three header fields (packet count, opcode, status), then sixteen
 * 24-bit DCC values. Editing the packet does not refresh the list; UpdateFieldInfoFromPacket must
 * be called again to show new values.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets {
    using System;
    using SELSATRO.Framework;
    
    /// <summary>
    /// Command Complete For Chip Test Dc Calibration Packet Info
    /// </summary>
    public class CommandCompleteForChipTestDcCalibrationInfo : PacketInfoBase {
        
        public CommandCompleteForChipTestDcCalibrationInfo(CommandCompleteForChipTestDcCalibration packet) : base(packet) {
            // Building the list here means a new info object shows the packet's values at
            // construction time without a separate call.
            UpdateFieldInfoFromPacket();
        }
        
        public override string Name {
            get {
                return "Command Complete For Chip Test Dc Calibration";
            }
        }
        
        public override string DisplayGroup {
            get {
                return "Production Test Mode";
            }
        }
        
        public override void UpdateFieldInfoFromPacket() {
            CommandCompleteForChipTestDcCalibration packet = ((CommandCompleteForChipTestDcCalibration)(this.packet));
            // Clear comes first so that repeated refreshes replace the entries instead of
            // appending a second copy of all 19.
            this.fieldInfoList.Clear();
            // The width given to PacketFieldInfo and to FormatValue is the same number on each
            // line. Changing a field's size means editing both.
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // Shows the raw 16-bit opcode and a readable name, got by mapping the value with
            // ValueToCommandOpcode and then CommandOpcodeToString. Its first flag is false, and
            // only this entry has that. It is also the one index the setter below rejects.
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            // Status is decoded the same way through ErrorCodeInfo, so the raw byte and its error
            // name appear side by side.
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            // The sixteen DCC entries take indexes 3 to 18: LO I 0-3, LO Q 0-3, HI I 0-3, then HI
            // Q 0-3. Each is 24 bits wide and passes the same "3FFFFF" text argument.
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 0", "The RX_DCC_I_0 register corresponds to low LO LNA GAIN value 00 (RX_DCC_I_0)", 24, this.FormatValue(packet.UserFields.DccLoI0, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 1", "The RX_DCC_I_1 register corresponds to low LO LNA GAIN value 01 (RX_DCC_I_1)", 24, this.FormatValue(packet.UserFields.DccLoI1, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 2", "The RX_DCC_I_2 register corresponds to low LO LNA GAIN value 10 (RX_DCC_I_2)", 24, this.FormatValue(packet.UserFields.DccLoI2, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_I 3", "The RX_DCC_I_3 register corresponds to low LO LNA GAIN value 11 (RX_DCC_I_3)", 24, this.FormatValue(packet.UserFields.DccLoI3, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 0", "The RX_DCC_Q_0 register corresponds to low LO LNA GAIN value 00 (RX_DCC_Q_0)", 24, this.FormatValue(packet.UserFields.DccLoQ0, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 1", "The RX_DCC_Q_1 register corresponds to low LO LNA GAIN value 01 (RX_DCC_Q_1)", 24, this.FormatValue(packet.UserFields.DccLoQ1, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 2", "The RX_DCC_Q_2 register corresponds to low LO LNA GAIN value 10 (RX_DCC_Q_2)", 24, this.FormatValue(packet.UserFields.DccLoQ2, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_LO_Q 3", "The RX_DCC_Q_3 register corresponds to low LO LNA GAIN value 11 (RX_DCC_Q_3)", 24, this.FormatValue(packet.UserFields.DccLoQ3, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 0", "The RX_DCC_I_0 register corresponds to high LO LNA GAIN value 00 (RX_DCC_I_0)", 24, this.FormatValue(packet.UserFields.DccHiI0, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 1", "The RX_DCC_I_1 register corresponds to high LO LNA GAIN value 01 (RX_DCC_I_1)", 24, this.FormatValue(packet.UserFields.DccHiI1, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 2", "The RX_DCC_I_2 register corresponds to high LO LNA GAIN value 10 (RX_DCC_I_2)", 24, this.FormatValue(packet.UserFields.DccHiI2, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_I 3", "The RX_DCC_I_3 register corresponds to high LO LNA GAIN value 11 (RX_DCC_I_3)", 24, this.FormatValue(packet.UserFields.DccHiI3, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 0", "The RX_DCC_Q_0 register corresponds to high LO LNA GAIN value 00 (RX_DCC_Q_0)", 24, this.FormatValue(packet.UserFields.DccHiQ0, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 1", "The RX_DCC_Q_1 register corresponds to high LO LNA GAIN value 01 (RX_DCC_Q_1)", 24, this.FormatValue(packet.UserFields.DccHiQ1, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 2", "The RX_DCC_Q_2 register corresponds to high LO LNA GAIN value 10 (RX_DCC_Q_2)", 24, this.FormatValue(packet.UserFields.DccHiQ2, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("DCC_HI_Q 3", "The RX_DCC_Q_3 register corresponds to high LO LNA GAIN value 11 (RX_DCC_Q_3)", 24, this.FormatValue(packet.UserFields.DccHiQ3, 24, false), "", "", "3FFFFF", true, true, false, DataEntryMode.Normal));
        }
        
        /// <summary>
        /// The index is a position in the list built above. fieldIndex starts at -1 and each test
        /// pre-increments it, so the nth test compares against n. For example, index 7 fails tests
        /// 0 through 6 and sets DccLoQ0. Any index below 0 or above 18 falls through every test and
        /// changes nothing, without error.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            CommandCompleteForChipTestDcCalibration packet = ((CommandCompleteForChipTestDcCalibration)(this.packet));
            int fieldIndex = -1;
            if ((index == ++fieldIndex)) {
                // The text is parsed as base-16 with no check against the field's width. For
                // example, "1FF" becomes 511 and goes to the 8-bit field's setter as is. Non-hex
                // text throws FormatException, and values above FFFFFFFF throw OverflowException.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                // Index 1 throws a plain Exception rather than ignoring the edit, so callers must
                // skip this position or catch the error.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                // From here the chain must follow the DCC order of the list exactly. Adding,
                // removing or reordering a field in one method without the other would write edits
                // into the wrong register value.
                packet.UserFields.DccLoI0 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccLoI1 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccLoI2 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccLoI3 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccLoQ0 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccLoQ1 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccLoQ2 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccLoQ3 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccHiI0 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccHiI1 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccHiI2 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccHiI3 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccHiQ0 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccHiQ1 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccHiQ2 = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.DccHiQ3 = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
