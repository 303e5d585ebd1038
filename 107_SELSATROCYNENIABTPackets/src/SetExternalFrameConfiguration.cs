/*
 * Presents the Set External Frame Configuration command and its Command Complete event as editable
 * rows of fields. Each Info class wraps a packet. Its constructor fills fieldInfoList from the
 * packet's UserFields, and UpdatePacketFromFieldInfo writes one edited row back, chosen by its
 * index. The two methods must agree on row order, because the index is the only link between a row
 * and a field. For the command, the rows after the four fixed fields repeat in pairs, one pair per
 * entry of NumPeriodList.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
    public class SetExternalFrameConfigurationInfo : PacketInfoBase {
        public SetExternalFrameConfigurationInfo(SetExternalFrameConfiguration packet)
            : base(packet) {
            // Filling the list here means a new instance already shows the packet's current
            // values. If the packet's fields change later, this method has to be run again, since
            // it clears and rebuilds the whole list.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Set External Frame Configuration";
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
            SetExternalFrameConfiguration packet = (SetExternalFrameConfiguration)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Ext_Frame_Duration", "External frame duration in microseconds (unsigned integer)", 16, FormatValue(packet.UserFields.ExtFrameDuration, 16, valueRangeIsHex), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ext_Frame_Sync_Assert_Offset", "External frame offset in microseconds (signed integer)", 16, FormatValue(packet.UserFields.ExtFrameSyncAssertOffset, 16, valueRangeIsHex), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ext_Frame_Sync_Assert_Jitter", "External frame sync jitter in microseconds (unsigned integer)", 16, FormatValue(packet.UserFields.ExtFrameSyncAssertJitter, 16, valueRangeIsHex), "", "", "", true, true));
            // Ext_Num_Periods is listed as its own value. The number of period rows below comes
            // from NumPeriodList.Count, not from this field.
            fieldInfoList.Add(new PacketFieldInfo("Ext_Num_Periods", "Number of specified periods in an external frame. Valid range: 1 to 32 (unsigned integer)", 8, FormatValue(packet.UserFields.ExtNumPeriods, 8, valueRangeIsHex)));
            // Each list entry adds two rows, duration then type, so entry i lands at indices 4 +
            // 2i and 5 + 2i. With three entries the list holds 4 + 6 = 10 rows.
            for (int i = 0; i < packet.UserFields.NumPeriodList.Count; i++) {
                fieldInfoList.Add(new PacketFieldInfo("Period_Duration[" + i.ToString() + "]", "External frame duration in microseconds (unsigned integer)", 16, FormatValue(packet.UserFields.NumPeriodList[i].PeriodDuration, 16, valueRangeIsHex), "", "", "", true, true));
                // The raw type value is mapped to a PeriodType and then to its display text, shown
                // next to the shared description of the type.
                fieldInfoList.Add(new PacketFieldInfo("Period_Type[" + i.ToString() + "]", SetExternalFrameConfiguration.NumPeriodSubField.PeriodTypeInfo.PeriodTypeToDescription(), 8, FormatValue(packet.UserFields.NumPeriodList[i].PeriodType, 8, valueRangeIsHex), SetExternalFrameConfiguration.NumPeriodSubField.PeriodTypeInfo.PeriodTypeToString(SetExternalFrameConfiguration.NumPeriodSubField.PeriodTypeInfo.ValueToPeriodType(packet.UserFields.NumPeriodList[i].PeriodType))));
            }
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetExternalFrameConfiguration packet = (SetExternalFrameConfiguration)this.packet;
            // Row text is read as hexadecimal, so "0A" becomes 10. Convert.ToUInt32 throws
            // FormatException for non-hex text and OverflowException above FFFFFFFF. An index with
            // no matching case changes nothing.
            switch (index) {
                case 0: /*  "Ext_Frame_Duration" */
                    packet.UserFields.ExtFrameDuration = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Ext_Frame_Sync_Assert_Offset" */
                    packet.UserFields.ExtFrameSyncAssertOffset = Convert.ToUInt32(value, 16);
                    break;
                case 2: /*  "Ext_Frame_Sync_Assert_Jitter" */
                    packet.UserFields.ExtFrameSyncAssertJitter = Convert.ToUInt32(value, 16);
                    break;
                case 3: /*  "Ext_Num_Periods" */
                    packet.UserFields.ExtNumPeriods = Convert.ToUInt32(value, 16);
                    break;
            }
            // Fixed indices 0 to 3 give a negative offset here and match no case, so they are
            // never written a second time.
            for (int i = 0; i < packet.UserFields.NumPeriodList.Count; i++) {
                // The offset picks both the entry and which half of its pair is meant. For index
                // 7, entry 0 gives 3 and entry 1 gives 1, so Period_Type[1] is set. Only one i can
                // match any given index.
                switch (index - 4 - i * 2) {
                    case 0: /*  "Period_Duration[" + i + "]" */
                        packet.UserFields.NumPeriodList[i].PeriodDuration = Convert.ToUInt32(value, 16);
                        break;
                    case 1: /*  "Period_Type[" + i + "]" */
                        packet.UserFields.NumPeriodList[i].PeriodType = Convert.ToUInt32(value, 16);
                        break;
                }
            }
        }
    
    }

    /// <summary>
    /// Uses the same row-by-index scheme as the command class, but for the completion event. The
    /// event has no period list, so it always has three rows.
    /// </summary>
    public class CommandCompleteForSetExternalFrameConfigurationInfo : PacketInfoBase {
        public CommandCompleteForSetExternalFrameConfigurationInfo(CommandCompleteForSetExternalFrameConfiguration packet)
            : base(packet) {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Command Complete For Set External Frame Configuration";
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
            CommandCompleteForSetExternalFrameConfiguration packet = (CommandCompleteForSetExternalFrameConfiguration)this.packet;
            // Command OpCode and Status each show their raw value together with a name looked up
            // through CommandOpcodeInfo and ErrorCodeInfo.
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
            CommandCompleteForSetExternalFrameConfiguration packet = (CommandCompleteForSetExternalFrameConfiguration)this.packet;
            switch (index) {
                case 0: /*  "Num HCI Command Packets" */
                    packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Command OpCode" */
                    // The opcode row cannot be edited: writing to index 1 throws instead of
                    // changing the packet, so callers must not pass edits for it.
                    throw new Exception("Tried to set non-settable field CommandOpcode");
                case 2: /*  "Status" */
                    packet.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
    }
}

    }
}
