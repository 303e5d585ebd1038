/*
 * Presents a Command Complete For Gpio Configuration packet as its three header fields only:
 * packet count, opcode and status. It writes edited hex back by list position, using the same
 * order in both methods.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets {
    using System;
    using SELSATRO.Framework;
    
    /// <summary>
    /// Command Complete For Gpio Configuration Packet Info
    /// </summary>
    public class CommandCompleteForGpioConfigurationInfo : PacketInfoBase {
        
        public CommandCompleteForGpioConfigurationInfo(CommandCompleteForGpioConfiguration packet) : base(packet) {
            UpdateFieldInfoFromPacket();
        }
        
        public override string Name {
            get {
                return "Command Complete For Gpio Configuration";
            }
        }
        
        public override string DisplayGroup {
            get {
                return "Production Test Mode";
            }
        }
        
        public override void UpdateFieldInfoFromPacket() {
            CommandCompleteForGpioConfiguration packet = ((CommandCompleteForGpioConfiguration)(this.packet));
            // Clearing first keeps a repeated refresh at exactly three entries.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, this.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, this.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, this.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
        }
        
        /// <summary>
        /// The position is counted by pre-incrementing fieldIndex from -1, so 0 is the packet
        /// count, 1 the opcode and 2 the status. Any other index is silently ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            CommandCompleteForGpioConfiguration packet = ((CommandCompleteForGpioConfiguration)(this.packet));
            int fieldIndex = -1;
            if ((index == ++fieldIndex)) {
                // Values are parsed as base-16, so "10" sets 16. Text that is not hex throws
                // before assignment.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if ((index == ++fieldIndex)) {
                // The opcode throws a plain Exception instead of being ignored, so callers must
                // skip index 1 or catch.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if ((index == ++fieldIndex)) {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
