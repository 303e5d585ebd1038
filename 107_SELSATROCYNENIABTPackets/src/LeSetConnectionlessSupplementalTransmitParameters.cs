/*
 * Builds editable field lists for the Le Set Connectionless Supplemental Transmit Parameters
 * command and its Command Complete event. The command view has five fixed rows followed by one row
 * per antenna entry. UpdateFieldInfoFromPacket creates these rows, and UpdatePacketFromFieldInfo
 * maps an edited row index back to the same field by counting in the same order. The antenna rows
 * come from AntennaIdsSetList, so their number changes with the list, not with the
 * Number_Of_Antenna_IDs value.
 */
using System;
using SELSATRO.Framework;


///////////////////////////////////////////////////////////////
// Packet:        Le Set Connectionless Supplemental Transmit Parameters
///////////////////////////////////////////////////////////////


namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetConnectionlessSupplementalTransmitParametersInfo : PacketInfoBase
    {
        public LeSetConnectionlessSupplementalTransmitParametersInfo(LeSetConnectionlessSupplementalTransmitParameters packet) : base(packet)
        {
            // Calling the override here fills the rows right away; later edits need another call
            // to refresh them.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Set Connectionless Supplemental Transmit Parameters"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetConnectionlessSupplementalTransmitParameters packet = (LeSetConnectionlessSupplementalTransmitParameters)base.packet;

            // Clearing first keeps row positions aligned with the indices used in
            // UpdatePacketFromFieldInfo when the list is rebuilt.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle",                "Used to identify an advertising set",                                                                                                                                                          8, FormatValue(packet.UserFields.AdvertisingHandle, 8), "", "00", "EF", true, false));
            // The length's decoded text comes from helpers nested in this packet's
            // UserFieldsWrapper: ValueToSupplementalLength, then SupplementalLengthToString.
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Length",                 LeSetConnectionlessSupplementalTransmitParameters.UserFieldsWrapper.SupplementalLengthInfo.SupplementalLengthToDescription(),          8, FormatValue(packet.UserFields.SupplementalLength, 8), LeSetConnectionlessSupplementalTransmitParameters.UserFieldsWrapper.SupplementalLengthInfo.SupplementalLengthToString(LeSetConnectionlessSupplementalTransmitParameters.UserFieldsWrapper.SupplementalLengthInfo.ValueToSupplementalLength(packet.UserFields.SupplementalLength))));
            // The type row uses the top-level AodSupplementalTypeInfo helpers rather than ones
            // nested in this packet's wrapper.
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Type",                 AodSupplementalTypeInfo.AodSupplementalTypeToDescription(),    8, FormatValue(packet.UserFields.SupplementalType, 8), AodSupplementalTypeInfo.AodSupplementalTypeToString(AodSupplementalTypeInfo.ValueToAodSupplementalType(packet.UserFields.SupplementalType))));
            // CTE_Count shows only its 8-bit hex value, with no decoded text and no range strings.
            fieldInfoList.Add(new PacketFieldInfo("CTE_Count",                    "The number of Constant Tone Extensions to transmit in each periodic advertising interval",                                                                                                        8, FormatValue(packet.UserFields.CteCount, 8)));
            // The displayed count and the number of Antenna_IDs rows are independent here. Editing
            // this value does not add or remove rows.
            fieldInfoList.Add(new PacketFieldInfo("Number_Of_Antenna_IDs",          "The number of antenna IDs in the pattern. The Host shall define the Antenna IDs from 0 to N, where N-1 is equal to the total number of antenna elements.",                                    8, FormatValue(packet.UserFields.NumberOfAntennaIds, 8), "", "01", "4B", true, false));

            // Antenna rows are named Antenna_IDs[0], Antenna_IDs[1] and so on, directly after the
            // five fixed rows.
            for (int i = 0; i < packet.UserFields.AntennaIdsSetList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Antenna_IDs[{0}]", i), "", 8, FormatValue(packet.UserFields.AntennaIdsSetList[i].AntennaIds, 8)));
            }
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetConnectionlessSupplementalTransmitParameters packet = (LeSetConnectionlessSupplementalTransmitParameters)base.packet;
            // fieldIndex starts at -1, so the pre-increments give the fixed fields indices 0 to 4
            // in the order they were added.
            int fieldIndex = -1;

            if (index == ++fieldIndex) { packet.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16); return; }
            // Hex parsing means "10" stores 16, not ten.
            if (index == ++fieldIndex) { packet.UserFields.SupplementalLength = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.SupplementalType = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.CteCount = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.NumberOfAntennaIds = Convert.ToUInt32(value, 16); return; }
            // With two antenna entries, index 5 writes AntennaIdsSetList[0] and index 6 writes
            // AntennaIdsSetList[1]. Index 7 matches nothing and returns silently.
            for (int i = 0; i < packet.UserFields.AntennaIdsSetList.Count; i++)
            {
                // Only the entry's AntennaIds changes; the list keeps its length.
                if (index == ++fieldIndex) { packet.UserFields.AntennaIdsSetList[i].AntennaIds = Convert.ToUInt32(value, 16); return; }
            }
        }
    }

    public class CommandCompleteForLeSetConnectionlessSupplementalTransmitParametersInfo : PacketInfoBase
    {
        public CommandCompleteForLeSetConnectionlessSupplementalTransmitParametersInfo(CommandCompleteForLeSetConnectionlessSupplementalTransmitParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Set Connectionless Supplemental Transmit Parameters"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetConnectionlessSupplementalTransmitParameters packet = (CommandCompleteForLeSetConnectionlessSupplementalTransmitParameters)base.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",  "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status",                          ErrorCodeInfo.ErrorCodeToDescription(),               8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetConnectionlessSupplementalTransmitParameters packet = (CommandCompleteForLeSetConnectionlessSupplementalTransmitParameters)base.packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex) { packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // The opcode row throws a plain Exception, so a bulk write-back must skip index 1.
            // Status stays at index 2.
            if (index == ++fieldIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++fieldIndex) { packet.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }
}
