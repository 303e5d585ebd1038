/*
 * Builds editable field lists for the Le Set Connectionless Supplemental Transmit Enable command
 * and its Command Complete event, each with only a few fixed rows. UpdateFieldInfoFromPacket
 * rebuilds fieldInfoList from the packet's UserFields. UpdatePacketFromFieldInfo parses one hex
 * string into the field at the matching row, so both methods must list fields in the same order.
 */
using System;
using SELSATRO.Framework;


///////////////////////////////////////////////////////////////
// Packet:        Le Set Connectionless Supplemental Transmit Enable
///////////////////////////////////////////////////////////////


namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetConnectionlessSupplementalTransmitEnableInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the list in the constructor makes the rows exist as soon as the view does: two
        /// here, and three for the Command Complete view.
        /// </summary>
        public LeSetConnectionlessSupplementalTransmitEnableInfo(LeSetConnectionlessSupplementalTransmitEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Set Connectionless Supplemental Transmit Enable"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetConnectionlessSupplementalTransmitEnable packet = (LeSetConnectionlessSupplementalTransmitEnable)base.packet;

            fieldInfoList.Clear();

            // This is an 8-bit field. "00" and "EF" take the positions where the I/Q sampling
            // view's Sync_Handle puts the ends of its stated range.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle",                "Used to identify an advertising set",                                                                                                                                                          8, FormatValue(packet.UserFields.AdvertisingHandle, 8), "", "00", "EF", true, false));
            // The decoded text comes from ValueToSupplementalEnable followed by
            // SupplementalEnableToString. No range strings are passed for this row.
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Enable",                 LeSetConnectionlessSupplementalTransmitEnable.UserFieldsWrapper.SupplementalEnableInfo.SupplementalEnableToDescription(),          8, FormatValue(packet.UserFields.SupplementalEnable, 8), LeSetConnectionlessSupplementalTransmitEnable.UserFieldsWrapper.SupplementalEnableInfo.SupplementalEnableToString(LeSetConnectionlessSupplementalTransmitEnable.UserFieldsWrapper.SupplementalEnableInfo.ValueToSupplementalEnable(packet.UserFields.SupplementalEnable))));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetConnectionlessSupplementalTransmitEnable packet = (LeSetConnectionlessSupplementalTransmitEnable)base.packet;
            // Only indices 0 and 1 match, because the pre-increments yield 0 and then 1. Any other
            // index returns without touching the packet.
            int fieldIndex = -1;

            // A string such as "0A" stores 10. Under Convert.ToUInt32 a null string becomes 0, and
            // a value beyond the uint range throws OverflowException before anything is assigned.
            if (index == ++fieldIndex) { packet.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.SupplementalEnable = Convert.ToUInt32(value, 16); return; }
        }
    }

    public class CommandCompleteForLeSetConnectionlessSupplementalTransmitEnableInfo : PacketInfoBase
    {
        public CommandCompleteForLeSetConnectionlessSupplementalTransmitEnableInfo(CommandCompleteForLeSetConnectionlessSupplementalTransmitEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Set Connectionless Supplemental Transmit Enable"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetConnectionlessSupplementalTransmitEnable packet = (CommandCompleteForLeSetConnectionlessSupplementalTransmitEnable)base.packet;

            fieldInfoList.Clear();
            // The rows here stop at Status. Unlike the I/Q sampling Command Complete view, this
            // event carries no handle.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",  "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status",                          ErrorCodeInfo.ErrorCodeToDescription(),               8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetConnectionlessSupplementalTransmitEnable packet = (CommandCompleteForLeSetConnectionlessSupplementalTransmitEnable)base.packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex) { packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // Writing the opcode is refused with an exception, so only indices 0 and 2 change the
            // packet. Index 3 or above falls through with no effect.
            if (index == ++fieldIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++fieldIndex) { packet.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }
}
