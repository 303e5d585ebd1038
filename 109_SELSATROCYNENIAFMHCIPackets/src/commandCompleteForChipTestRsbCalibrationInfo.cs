/*
 * Shows a Command Complete For Chip Test Rsb Calibration packet as five fields (packet count,
 * opcode, status, and two 16-bit IQ correction values) and writes edited hex back by list
 * position. The setter's if-chain follows the same order as the list, and the opcode at index 1
 * cannot be set.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets {
    using System;
    using SELSATRO.Framework;
    
    /// <summary>
    /// Command Complete For Chip Test Rsb Calibration Packet Info
    /// </summary>
    public class CommandCompleteForChipTestRsbCalibrationInfo : PacketInfoBase {
        
        public CommandCompleteForChipTestRsbCalibrationInfo(CommandCompleteForChipTestRsbCalibration packet) : base(packet) {
            UpdateFieldInfoFromPacket();
        }
        
        public override string Name {
            get {
                return "Command Complete For Chip Test Rsb Calibration";
            }
        }
        
        public override string DisplayGroup {
            get {
                return "Production Test Mode";
            }
        }
        
        public override void UpdateFieldInfoFromPacket() {
            CommandCompleteForChipTestRsbCalibration packet = ((CommandCompleteForChipTestRsbCalibration)(this.packet));
            // Clear first so that refreshing rebuilds exactly five entries.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            // IQ A and IQ B take indexes 3 and 4. Both are 16 bits, with both flags true.
            this.fieldInfoList.Add(new PacketFieldInfo("IQ A", "Calibrated IQ Compensation A correction value (RX_IQC_A)", 16, this.FormatValue(packet.UserFields.IqA, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("IQ B", "Calibrated IQ Compensation B correction value (RX_IQC_B)", 16, this.FormatValue(packet.UserFields.IqB, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
        }
        
        /// <summary>
        /// fieldIndex starts at -1 and is pre-incremented at each test, so index 4 matches the
        /// fifth test and sets IqB. Indexes outside 0 to 4 change nothing and raise no error. Index
        /// 1 throws.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            CommandCompleteForChipTestRsbCalibration packet = ((CommandCompleteForChipTestRsbCalibration)(this.packet));
            int fieldIndex = -1;
            if ((index == ++fieldIndex)) {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                // Hex text is parsed to a uint with no 16-bit limit applied here. "FFFFF" reaches
                // the setter as 1048575, and non-hex text throws FormatException.
                packet.UserFields.IqA = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.IqB = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
