using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
    /// <summary>
    /// Editor model for the Short Range Mode command: physical link handle at index 0, mode at
    /// index 1.
    /// </summary>
    public class ShortRangeModeInfo : PacketInfoBase {
        public ShortRangeModeInfo(ShortRangeMode packet)
            : base(packet) {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Short Range Mode";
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
            ShortRangeMode packet = (ShortRangeMode)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Physical_Link_Handle", "Physical_Link_Handle to which the Short Range Mode command applies", 8, FormatValue(packet.UserFields.PhysicalLinkHandle, 8, valueRangeIsHex)));
            // The range "00" to "01" covers disabled and enabled; 0x02 to 0xFF are reserved,
            // though the setter still stores any parsed value.
            fieldInfoList.Add(new PacketFieldInfo("Short_Range_Mode", "Configuration setting of Short Range Mode: 0x00 - Short Range Mode disabled (default), 0x01 - Short Range Mode enabled, Reserved (0x02 - 0xFF)", 8, FormatValue(packet.UserFields.ShortRangeMode, 8, valueRangeIsHex), "", "00", "01"));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ShortRangeMode packet = (ShortRangeMode)this.packet;
            switch (index) {
                case 0: /*  "Physical_Link_Handle" */
                    packet.UserFields.PhysicalLinkHandle = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Short_Range_Mode" */
                    // Convert.ToUInt32 accepts values wider than the 8-bit field, so the range
                    // check here rests with the editor's limits.
                    packet.UserFields.ShortRangeMode = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    
    }

    /// <summary>
    /// Editor model for the Command Status event for Short Range Mode; unlike Command Complete,
    /// Status comes first at index 0.
    /// </summary>
    public class CommandStatusForShortRangeModeInfo : PacketInfoBase {
        public CommandStatusForShortRangeModeInfo(CommandStatusForShortRangeMode packet)
            : base(packet) {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Command Status For Short Range Mode";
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
            CommandStatusForShortRangeMode packet = (CommandStatusForShortRangeMode)this.packet;
            fieldInfoList.Clear();
            // A zero status is decoded with the command status table and any nonzero status with
            // the error code table, so the same field shows different text by value.
            if (packet.UserFields.Status == 0x00)
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(packet.UserFields.Status, 8, valueRangeIsHex), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(packet.UserFields.Status))));
            else if (packet.UserFields.Status >= 0x01 && packet.UserFields.Status <= 0xFF)
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, valueRangeIsHex), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
            else
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(packet.UserFields.Status, 8, valueRangeIsHex)));
            // Index 1 here is the command packet count, not the opcode as in the Command Complete
            // classes; the setter cases follow this order.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, valueRangeIsHex)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, valueRangeIsHex), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForShortRangeMode packet = (CommandStatusForShortRangeMode)this.packet;
            switch (index) {
                case 0: /*  "Status" */
                    packet.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Num HCI Command Packets" */
                    packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                case 2: /*  "Command OpCode" */
                    // The opcode is fixed to the command this status answers, so an edit at index
                    // 2 is refused.
                    throw new Exception("Tried to set non-settable field CommandOpcode");
    }
}

    }

    /// <summary>
    /// Editor model for the Short Range Mode Change Complete event: status, link handle and
    /// resulting mode state, indexed 0 to 2.
    /// </summary>
    public class ShortRangeModeChangeCompleteInfo : PacketInfoBase {
        public ShortRangeModeChangeCompleteInfo(ShortRangeModeChangeComplete packet)
            : base(packet) {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Short Range Mode Change Complete";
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
            ShortRangeModeChangeComplete packet = (ShortRangeModeChangeComplete)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, valueRangeIsHex), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Physical_Link_Handle", "Physical_Link_Handle to which the configuration applies", 8, FormatValue(packet.UserFields.PhysicalLinkHandle, 8, valueRangeIsHex)));
            // Reports the state the controller reached, with the same "00" to "01" range as the
            // mode the command requested.
            fieldInfoList.Add(new PacketFieldInfo("Short_Range_Mode_State", "State of Short Range Mode in controller: 0x00 - Short Range Mode disabled, 0x01 - Short Range Mode enabled, Reserved (0x02 - 0xFF)", 8, FormatValue(packet.UserFields.ShortRangeModeState, 8, valueRangeIsHex), "", "00", "01"));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ShortRangeModeChangeComplete packet = (ShortRangeModeChangeComplete)this.packet;
            switch (index) {
                case 0: /*  "Status" */
                    packet.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Physical_Link_Handle" */
                    packet.UserFields.PhysicalLinkHandle = Convert.ToUInt32(value, 16);
                    break;
                case 2: /*  "Short_Range_Mode_State" */
                    packet.UserFields.ShortRangeModeState = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    
    }
}
