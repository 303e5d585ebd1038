using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
    /// <summary>
    /// Editor model for the Read Best Effort Flush Timeout command; field indexes in the list built
    /// below are the indexes UpdatePacketFromFieldInfo accepts.
    /// </summary>
    public class ReadBestEffortFlushTimeoutInfo : PacketInfoBase {
        public ReadBestEffortFlushTimeoutInfo(ReadBestEffortFlushTimeout packet)
            : base(packet) {
            // Fills the field list at construction so the editor can show the fields before any
            // edit is made.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Read Best Effort Flush Timeout";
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
            // False makes FormatValue render the value range in its non-hex form; every info class
            // here passes the same setting.
            bool valueRangeIsHex = false;
            ReadBestEffortFlushTimeout packet = (ReadBestEffortFlushTimeout)this.packet;
            fieldInfoList.Clear();
            // The range limits "0000" and "0EFF" are hex text without a prefix, matching the hex
            // strings that UpdatePacketFromFieldInfo parses back.
            fieldInfoList.Add(new PacketFieldInfo("Logical_Link_Handle", "Logical_Link_Handle to which the Write_Best_Effort_Flush_Timeout command applies. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.LogicalLinkHandle, 16, valueRangeIsHex), "", "0000", "0EFF", true, true));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadBestEffortFlushTimeout packet = (ReadBestEffortFlushTimeout)this.packet;
            switch (index) {
                case 0: /*  "Logical_Link_Handle" */
                    // Edited values arrive as hex text, so "0EFF" parses to 3839; text that is not
                    // valid hex throws a FormatException from Convert.
                    packet.UserFields.LogicalLinkHandle = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    
    }

    /// <summary>
    /// Editor model for the Command Complete event that answers Read Best Effort Flush Timeout; its
    /// four fields are indexed 0 to 3 in the order added below.
    /// </summary>
    public class CommandCompleteForReadBestEffortFlushTimeoutInfo : PacketInfoBase {
        public CommandCompleteForReadBestEffortFlushTimeoutInfo(CommandCompleteForReadBestEffortFlushTimeout packet)
            : base(packet) {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Command Complete For Read Best Effort Flush Timeout";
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
            CommandCompleteForReadBestEffortFlushTimeout packet = (CommandCompleteForReadBestEffortFlushTimeout)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, valueRangeIsHex)));
            // The opcode is listed with a decoded name but is marked not settable, and the setter
            // rejects index 1 to match.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, valueRangeIsHex), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, valueRangeIsHex), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
            // The 32-bit timeout is shown with decoded text from its own value table, so a change
            // to that table changes what is displayed here.
            fieldInfoList.Add(new PacketFieldInfo("Best_Effort_Flush_Timeout", CommandCompleteForReadBestEffortFlushTimeout.UserFieldsWrapper.BestEffortFlushTimeoutInfo.BestEffortFlushTimeoutToDescription(), 32, FormatValue(packet.UserFields.BestEffortFlushTimeout, 32, valueRangeIsHex), CommandCompleteForReadBestEffortFlushTimeout.UserFieldsWrapper.BestEffortFlushTimeoutInfo.BestEffortFlushTimeoutToString(CommandCompleteForReadBestEffortFlushTimeout.UserFieldsWrapper.BestEffortFlushTimeoutInfo.ValueToBestEffortFlushTimeout(packet.UserFields.BestEffortFlushTimeout)), "", "", true, true));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadBestEffortFlushTimeout packet = (CommandCompleteForReadBestEffortFlushTimeout)this.packet;
            switch (index) {
                case 0: /*  "Num HCI Command Packets" */
                    packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Command OpCode" */
                    // Throwing rather than ignoring the edit keeps the opcode matching the command
                    // this event answers; callers must not offer index 1 for editing.
                    throw new Exception("Tried to set non-settable field CommandOpcode");
                case 2: /*  "Status" */
                    packet.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
                case 3: /*  "Best_Effort_Flush_Timeout" */
                    packet.UserFields.BestEffortFlushTimeout = Convert.ToUInt32(value, 16);
                    break;
    }
}

    }
}
