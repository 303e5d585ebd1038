/*
 * Presents the Set MWS Channel Parameters command and its Command Complete event as lists of
 * editable fields. Each Info class fills fieldInfoList from its packet's UserFields when it is
 * constructed. UpdatePacketFromFieldInfo writes one edited value back, chosen by the row's
 * position in that list. Both methods rely on the same fixed order, so adding, removing or
 * reordering a row in one needs the same change in the other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
    public class SetMwsChannelParametersInfo : PacketInfoBase {
        public SetMwsChannelParametersInfo(SetMwsChannelParameters packet)
            : base(packet) {
            // Building the list in the constructor makes the rows available at once. The list
            // matches the packet only as of the last call, because the method clears and refills
            // it.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Set Mws Channel Parameters";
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
            SetMwsChannelParameters packet = (SetMwsChannelParameters)this.packet;
            fieldInfoList.Clear();
            // MWS_Channel_Enable is the only row here with a value lookup. The raw value is turned
            // into a MwsChannelEnable and then into display text, shown next to the description of
            // the whole set.
            fieldInfoList.Add(new PacketFieldInfo("MWS_Channel_Enable", SetMwsChannelParameters.UserFieldsWrapper.MwsChannelEnableInfo.MwsChannelEnableToDescription(), 8, FormatValue(packet.UserFields.MwsChannelEnable, 8, valueRangeIsHex), SetMwsChannelParameters.UserFieldsWrapper.MwsChannelEnableInfo.MwsChannelEnableToString(SetMwsChannelParameters.UserFieldsWrapper.MwsChannelEnableInfo.ValueToMwsChannelEnable(packet.UserFields.MwsChannelEnable)), "", "", true));
            // The four frequency and bandwidth rows are 16 bits wide. Frequencies are given in MHz
            // and bandwidths in kHz, per the row descriptions.
            fieldInfoList.Add(new PacketFieldInfo("MWS_RX_Center_Frequency", "MWS RX center frequency in MHz", 16, FormatValue(packet.UserFields.MwsRxCenterFrequency, 16, valueRangeIsHex), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_TX_Center_Frequency", "MWS TX center frequency in MHz", 16, FormatValue(packet.UserFields.MwsTxCenterFrequency, 16, valueRangeIsHex), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_RX_Channel_Bandwidth", "MWS RX channel bandwidth in kHz", 16, FormatValue(packet.UserFields.MwsRxChannelBandwidth, 16, valueRangeIsHex), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("MWS_TX_Channel_Bandwidth", "MWS TX channel bandwidth in kHz", 16, FormatValue(packet.UserFields.MwsTxChannelBandwidth, 16, valueRangeIsHex), "", "", "", true, true));
            // MWS_Channel_Type is shown as a plain 8-bit number, with no name lookup.
            fieldInfoList.Add(new PacketFieldInfo("MWS_Channel_Type", "See Bluetooth Assigned numbers", 8, FormatValue(packet.UserFields.MwsChannelType, 8, valueRangeIsHex)));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetMwsChannelParameters packet = (SetMwsChannelParameters)this.packet;
            // Indices 0 to 5 follow the row order built above, so index 4 sets
            // MwsTxChannelBandwidth. The text is parsed as hexadecimal, so "0960" gives 2400.
            // Non-hex text throws FormatException, and an index outside 0 to 5 leaves the packet
            // unchanged.
            switch (index) {
                case 0: /*  "MWS_Channel_Enable" */
                    packet.UserFields.MwsChannelEnable = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "MWS_RX_Center_Frequency" */
                    packet.UserFields.MwsRxCenterFrequency = Convert.ToUInt32(value, 16);
                    break;
                case 2: /*  "MWS_TX_Center_Frequency" */
                    packet.UserFields.MwsTxCenterFrequency = Convert.ToUInt32(value, 16);
                    break;
                case 3: /*  "MWS_RX_Channel_Bandwidth" */
                    packet.UserFields.MwsRxChannelBandwidth = Convert.ToUInt32(value, 16);
                    break;
                case 4: /*  "MWS_TX_Channel_Bandwidth" */
                    packet.UserFields.MwsTxChannelBandwidth = Convert.ToUInt32(value, 16);
                    break;
                case 5: /*  "MWS_Channel_Type" */
                    packet.UserFields.MwsChannelType = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    
    }

    /// <summary>
    /// Handles the completion event, which has three fixed rows in the order Num HCI Command
    /// Packets, Command OpCode, Status.
    /// </summary>
    public class CommandCompleteForSetMwsChannelParametersInfo : PacketInfoBase {
        public CommandCompleteForSetMwsChannelParametersInfo(CommandCompleteForSetMwsChannelParameters packet)
            : base(packet) {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the command or event name.
        /// </summary>
        public override string Name {
            get {
                return "Command Complete For Set Mws Channel Parameters";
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
            CommandCompleteForSetMwsChannelParameters packet = (CommandCompleteForSetMwsChannelParameters)this.packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, valueRangeIsHex)));
            // The opcode row shows the raw opcode with its name from CommandOpcodeInfo.
            // UpdatePacketFromFieldInfo treats this row as read-only.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, valueRangeIsHex), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            // Status is converted to an error code through ErrorCodeInfo, so the row shows its
            // name as well as its value.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, valueRangeIsHex), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
        }
 
        /// <summary>
        /// Sets the field info values into the command or event
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetMwsChannelParameters packet = (CommandCompleteForSetMwsChannelParameters)this.packet;
            // Editing index 0 or 2 stores the hex-parsed value. Index 1 throws because the opcode
            // field is not settable here, and any other index does nothing.
            switch (index) {
                case 0: /*  "Num HCI Command Packets" */
                    packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                case 1: /*  "Command OpCode" */
                    throw new Exception("Tried to set non-settable field CommandOpcode");
                case 2: /*  "Status" */
                    packet.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
    }
}

    }
}
