/*
 * Shows a command-complete reply carrying the controller's supported transmit and receive octet
 * and time limits as seven display fields, and writes edited hex text back into the packet. The
 * constructor fills the list through UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo walks
 * the same order to find which user field an index refers to, so the two methods must list fields
 * identically.
 */
using SELSATRO.Framework;


using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadMaximumDataLengthInfo: PacketInfoBase
    {
        public CommandCompleteForLeReadMaximumDataLengthInfo(CommandCompleteForLeReadMaximumDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Read Maximum Data Length"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeReadMaximumDataLength p = (CommandCompleteForLeReadMaximumDataLength)packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
            // Indexes for the setter are 0 packets count, 1 opcode, 2 Status, 3 Tx octets, 4 Tx
            // time, 5 Rx octets and 6 Rx time.
            fieldInfoList.Add(new PacketFieldInfo(
                fieldName: "Num HCI Command Packets",
                valueBitLength: 8,
                value: base.FormatValue(p.UserFields.NumHciCommandPackets, 8))
            );
            fieldInfoList.Add(new PacketFieldInfo(
                fieldName: "Command OpCode",
                description: CommandOpcodeInfo.CommandOpcodeToDescription(),
                valueBitLength: 16,
                value: base.FormatValue(p.UserFields.CommandOpcode, 16),
                valueName: CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                isSettable: false,
                isDataField: true)
            );
            fieldInfoList.Add(new PacketFieldInfo(
                fieldName: "Status",
                description: ErrorCodeInfo.ErrorCodeToDescription(),
                valueBitLength: 8,
                value: base.FormatValue(p.UserFields.Status, 8),
                valueName: ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)))
            );
            // The minimum and maximum strings bound the octet count to 0x001B-0x00FB, which is 27
            // to 251 payload octets. They are display metadata; UpdatePacketFromFieldInfo itself
            // does not compare against them.
            fieldInfoList.Add(new PacketFieldInfo(
                fieldName: "Supported_Max_Tx_Octets",
                description: "Maximum number of payload octets that the local Controller supports for transmission of a single Link Layer Data Channel PDU. Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)",
                valueBitLength: 16,
                value: base.FormatValue(p.UserFields.SupportedMaxTxOctets, 16),
                minimum: "0x001B",
                maximum: "0x00FB",
                isDataField: true)
            );
            // The time bounds 0x0148-0x4290 span 328 to 17040 microseconds. Like the octet bounds,
            // they are carried as strings with a 0x prefix.
            fieldInfoList.Add(new PacketFieldInfo(
                fieldName: "Supported_Max_Tx_Time",
                description: "Maximum time, in microseconds, that the local Controller supports for transmission of a single Link Layer Data Channel PDU. Range 0x0148–0x4290 (all other values reserved for future use)",
                valueBitLength: 16,
                value: base.FormatValue(p.UserFields.SupportedMaxTxTime, 16),
                minimum: "0x0148",
                maximum: "0x4290",
                isDataField: true)
            );
            fieldInfoList.Add(new PacketFieldInfo(
                fieldName: "Supported_Max_Rx_Octets",
                description: "Maximum number of payload octets that the local Controller supports for reception of a single Link Layer Data Channel PDU. Range 0x001B-0x00FB (0x0000 - 0x001A and 0x00FC - 0xFFFF Reserved for future use)",
                valueBitLength: 16,
                value: base.FormatValue(p.UserFields.SupportedMaxRxOctets, 16),
                minimum: "0x001B",
                maximum: "0x00FB",
                isDataField: true)
            );
            fieldInfoList.Add(new PacketFieldInfo(
                fieldName: "Supported_Max_Rx_Time",
                description: "Maximum time, in microseconds, that the local Controller supports for reception of a single Link Layer Data Channel PDU. Range 0x0148–0x4290 (all other values reserved for future use)",
                valueBitLength: 16,
                value: base.FormatValue(p.UserFields.SupportedMaxRxTime, 16),
                minimum: "0x0148",
                maximum: "0x4290",
                isDataField: true)
            );
        }

        /// <summary>
        /// Index 5, for example, steps i through 0 to 4 without a match and then stores
        /// Supported_Max_Rx_Octets. Index 7 or higher matches nothing and returns silently.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadMaximumDataLength p = (CommandCompleteForLeReadMaximumDataLength)packet;
            int i = -1;

            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // This mirrors isSettable: false on the opcode entry, so an edit at index 1 raises an
            // exception rather than being ignored.
            if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            // Each value goes through a base-16 parse, which accepts an optional 0x prefix and
            // rejects non-hex text, so "0x00FB" and "FB" both store 251.
            if (index == ++i) { p.UserFields.SupportedMaxTxOctets = Convert.ToUInt32(value, 16); return; }
            if (index == ++i) { p.UserFields.SupportedMaxTxTime = Convert.ToUInt32(value, 16); return; }
            if (index == ++i) { p.UserFields.SupportedMaxRxOctets = Convert.ToUInt32(value, 16); return; }
            if (index == ++i) { p.UserFields.SupportedMaxRxTime = Convert.ToUInt32(value, 16); return; }
        }
    }
}
