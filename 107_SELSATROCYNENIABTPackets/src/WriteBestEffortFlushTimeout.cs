using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
    /// <summary>
    /// Editor model for the Write Best Effort Flush Timeout command, with the handle at index 0 and
    /// the timeout at index 1.
    /// </summary>
    public class WriteBestEffortFlushTimeoutInfo : PacketInfoBase {
        public WriteBestEffortFlushTimeoutInfo(WriteBestEffortFlushTimeout packet)
            : base(packet) {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Write Best Effort Flush Timeout";
            }
        }
        /// <summary>
        /// Gets the command or event display group.
        /// </summary>
        public override string DisplayGroup {
            get {
                return "Host Control and Baseband";
            }
        }

        /// <summary>
        /// Builds the fieldInfoList from the fields of the packet, in the order in which
        /// UpdatePacketFromFieldInfo addresses them by index.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            bool valueRangeIsHex = false;
            WriteBestEffortFlushTimeout packet = (WriteBestEffortFlushTimeout)this.packet;
            fieldInfoList.Clear();
            // Same handle range as the read command: 0x0000 to 0x0EFF, with 0x0F00 to 0x0FFF left
            // reserved.
            fieldInfoList.Add(new PacketFieldInfo("Logical_Link_Handle", "Logical_Link_Handle to which the Write_Best_Effort_Flush_Timeout command applies. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.LogicalLinkHandle, 16, valueRangeIsHex), "", "0000", "0EFF", true, true));
            // The 32-bit timeout keeps its full width, so any value up to 0xFFFFFFFF parses
            // without overflow through Convert.ToUInt32.
            fieldInfoList.Add(new PacketFieldInfo("Best_Effort_Flush_Timeout", WriteBestEffortFlushTimeout.UserFieldsWrapper.BestEffortFlushTimeoutInfo.BestEffortFlushTimeoutToDescription(), 32, FormatValue(packet.UserFields.BestEffortFlushTimeout, 32, valueRangeIsHex), WriteBestEffortFlushTimeout.UserFieldsWrapper.BestEffortFlushTimeoutInfo.BestEffortFlushTimeoutToString(WriteBestEffortFlushTimeout.UserFieldsWrapper.BestEffortFlushTimeoutInfo.ValueToBestEffortFlushTimeout(packet.UserFields.BestEffortFlushTimeout)), "", "", true, true));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteBestEffortFlushTimeout packet = (WriteBestEffortFlushTimeout)this.packet;
            switch (index) {
                case 0: /*  "Logical_Link_Handle" */
                    // An index outside 0 and 1 falls through the switch and leaves the packet
                    // unchanged.
                    packet.UserFields.LogicalLinkHandle = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Best_Effort_Flush_Timeout" */
                    packet.UserFields.BestEffortFlushTimeout = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    
    }

    /// <summary>
    /// Editor model for the Command Complete event that answers Write Best Effort Flush Timeout; it
    /// carries no return parameters past Status.
    /// </summary>
    public class CommandCompleteForWriteBestEffortFlushTimeoutInfo : PacketInfoBase {
        public CommandCompleteForWriteBestEffortFlushTimeoutInfo(CommandCompleteForWriteBestEffortFlushTimeout packet)
            : base(packet) {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Command Complete For Write Best Effort Flush Timeout";
            }
        }
        /// <summary>
        /// Gets the command or event display group.
        /// </summary>
        public override string DisplayGroup {
            get {
                return "Host Control and Baseband";
            }
        }

        /// <summary>
        /// Builds the fieldInfoList from the fields of the packet, in the order in which
        /// UpdatePacketFromFieldInfo addresses them by index.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            bool valueRangeIsHex = false;
            CommandCompleteForWriteBestEffortFlushTimeout packet = (CommandCompleteForWriteBestEffortFlushTimeout)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, valueRangeIsHex)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, valueRangeIsHex), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, valueRangeIsHex), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteBestEffortFlushTimeout packet = (CommandCompleteForWriteBestEffortFlushTimeout)this.packet;
            switch (index) {
                case 0: /*  "Num HCI Command Packets" */
                    packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Command OpCode" */
                    // The opcode stays fixed to the command this event answers, so an edit at
                    // index 1 is refused.
                    throw new Exception("Tried to set non-settable field CommandOpcode");
                case 2: /*  "Status" */
                    packet.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
    }
}

    }
}
