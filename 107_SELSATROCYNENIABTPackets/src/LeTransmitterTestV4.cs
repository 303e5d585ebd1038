/*
 * Builds editable field lists for the Le Transmitter Test V4 command and its Command Complete
 * event. The command view lists seven fixed rows, then one row per antenna entry, then
 * Transmit_Power_Level. UpdatePacketFromFieldInfo walks the same sequence with a running counter.
 * Because the antenna rows sit between fixed fields, the last row's index depends on how many
 * entries AntennaIdsSetList holds. Both methods must keep that order, including the position of
 * the loop.
 */
using System;
using SELSATRO.Framework;


///////////////////////////////////////////////////////////////
// Packet:        Le Transmitter Test V4
///////////////////////////////////////////////////////////////


namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeTransmitterTestV4Info : PacketInfoBase
    {
        public LeTransmitterTestV4Info(LeTransmitterTestV4 packet) : base(packet)
        {
            // The rows are built at construction; UpdatePacketFromFieldInfo writes the packet but
            // does not rebuild fieldInfoList itself.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Transmitter Test V4"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeTransmitterTestV4 packet = (LeTransmitterTestV4)base.packet;

            fieldInfoList.Clear();

            // The description's formula gives the frequency as 2402 + 2N MHz. For example, 0x13 is
            // 19, so 2402 + 38 = 2440 MHz. The decoded text comes from CteFrequencyValueExpression
            // on the raw value, and "27" fills the position where other rows carry an upper range
            // end.
            fieldInfoList.Add(new PacketFieldInfo("TX_Channel",                          "Channel number. N = (F - 2402) / 2; 0x00 = 2402MHz; 0x27 = 2480MHz",                                    8, FormatValue(packet.UserFields.TxChannel, 8), CteFrequencyValueExpression.CteFrequencyValueToString(packet.UserFields.TxChannel), "", "27", true, false));
            // Test_Data_Length is shown only as an 8-bit hex value.
            fieldInfoList.Add(new PacketFieldInfo("Test_Data_Length",                    "Length in bytes of payload data in each packet",                                                               8, FormatValue(packet.UserFields.TestDataLength, 8)));
            // Each of the next five rows decodes its raw number with a ValueToX then XToString
            // pair nested in this packet's UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Packet_Payload",                      LeTransmitterTestV4.UserFieldsWrapper.PacketPayloadInfo.PacketPayloadToDescription(),                           8, FormatValue(packet.UserFields.PacketPayload, 8), LeTransmitterTestV4.UserFieldsWrapper.PacketPayloadInfo.PacketPayloadToString(LeTransmitterTestV4.UserFieldsWrapper.PacketPayloadInfo.ValueToPacketPayload(packet.UserFields.PacketPayload))));
            fieldInfoList.Add(new PacketFieldInfo("PHY",                                 LeTransmitterTestV4.UserFieldsWrapper.PhyInfo.PhyToDescription(),                                                       8, FormatValue(packet.UserFields.Phy, 8), LeTransmitterTestV4.UserFieldsWrapper.PhyInfo.PhyToString(LeTransmitterTestV4.UserFieldsWrapper.PhyInfo.ValueToPhy(packet.UserFields.Phy))));
            fieldInfoList.Add(new PacketFieldInfo("CTE_Length",                          LeTransmitterTestV4.UserFieldsWrapper.CteLengthInfo.CteLengthToDescription(),                                   8, FormatValue(packet.UserFields.CteLength, 8), LeTransmitterTestV4.UserFieldsWrapper.CteLengthInfo.CteLengthToString(LeTransmitterTestV4.UserFieldsWrapper.CteLengthInfo.ValueToCteLength(packet.UserFields.CteLength))));
            fieldInfoList.Add(new PacketFieldInfo("CTE_Type",                            LeTransmitterTestV4.UserFieldsWrapper.CteTypeInfo.CteTypeToDescription(),                                       8, FormatValue(packet.UserFields.CteType, 8), LeTransmitterTestV4.UserFieldsWrapper.CteTypeInfo.CteTypeToString(LeTransmitterTestV4.UserFieldsWrapper.CteTypeInfo.ValueToCteType(packet.UserFields.CteType))));
            // SwitchingPatternLength is only displayed here. The antenna loop below uses
            // AntennaIdsSetList.Count, so changing this value adds no rows.
            fieldInfoList.Add(new PacketFieldInfo("Switching_Pattern_Length",            LeTransmitterTestV4.UserFieldsWrapper.SwitchingPatternLengthInfo.SwitchingPatternLengthToDescription(),         8, FormatValue(packet.UserFields.SwitchingPatternLength, 8), LeTransmitterTestV4.UserFieldsWrapper.SwitchingPatternLengthInfo.SwitchingPatternLengthToString(LeTransmitterTestV4.UserFieldsWrapper.SwitchingPatternLengthInfo.ValueToSwitchingPatternLength(packet.UserFields.SwitchingPatternLength))));

            // Antenna rows take indices from 7 on, after TxChannel (0) through
            // SwitchingPatternLength (6).
            for (int i = 0; i < packet.UserFields.AntennaIdsSetList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Antenna_IDs[{0}]", i), "", 8, FormatValue(packet.UserFields.AntennaIdsSetList[i].AntennaIds, 8)));
            }
            // This row is added after the loop, so its index is 7 plus the number of antenna
            // entries.
            fieldInfoList.Add(new PacketFieldInfo("Transmit_Power_Level",                LeTransmitterTestV4.UserFieldsWrapper.TransmitPowerLevelInfo.TransmitPowerLevelToDescription(),                 8, FormatValue(packet.UserFields.TransmitPowerLevel, 8), LeTransmitterTestV4.UserFieldsWrapper.TransmitPowerLevelInfo.TransmitPowerLevelToString(LeTransmitterTestV4.UserFieldsWrapper.TransmitPowerLevelInfo.ValueToTransmitPowerLevel(packet.UserFields.TransmitPowerLevel))));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeTransmitterTestV4 packet = (LeTransmitterTestV4)base.packet;
            // Pre-incrementing from -1 gives TxChannel index 0. Each later test takes the next
            // index in the order the rows were added.
            int fieldIndex = -1;

            // Values are parsed as base 16, so "27" stores 39, the top channel in the description.
            if (index == ++fieldIndex) { packet.UserFields.TxChannel = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.TestDataLength = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.PacketPayload = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.Phy = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.CteLength = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.CteType = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.SwitchingPatternLength = Convert.ToUInt32(value, 16); return; }
            // The loop must stay between the fixed fields and the power level, matching where
            // UpdateFieldInfoFromPacket adds the antenna rows.
            for (int i = 0; i < packet.UserFields.AntennaIdsSetList.Count; i++)
            {
                if (index == ++fieldIndex) { packet.UserFields.AntennaIdsSetList[i].AntennaIds = Convert.ToUInt32(value, 16); return; }
            }
            // With two antenna entries, indices 7 and 8 are the antenna rows and index 9 reaches
            // this line. With an empty list, index 7 does. Any higher index returns without a
            // change.
            if (index == ++fieldIndex) { packet.UserFields.TransmitPowerLevel = Convert.ToUInt32(value, 16); return; }
        }
    }

    public class CommandCompleteForLeTransmitterTestV4Info : PacketInfoBase
    {
        public CommandCompleteForLeTransmitterTestV4Info(CommandCompleteForLeTransmitterTestV4 packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Transmitter Test V4"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeTransmitterTestV4 packet = (CommandCompleteForLeTransmitterTestV4)base.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",  "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status",                          ErrorCodeInfo.ErrorCodeToDescription(),               8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeTransmitterTestV4 packet = (CommandCompleteForLeTransmitterTestV4)base.packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex) { packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // Index 1 throws instead of writing, so the opcode row cannot be changed here. Status
            // remains reachable at index 2.
            if (index == ++fieldIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++fieldIndex) { packet.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }
}
