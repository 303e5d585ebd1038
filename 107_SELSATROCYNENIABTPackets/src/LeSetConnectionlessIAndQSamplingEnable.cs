/*
 * Builds editable field lists for the Le Set Connectionless I And Q Sampling Enable command and
 * its Command Complete event. Each class wraps one packet type. UpdateFieldInfoFromPacket turns
 * the packet's UserFields into rows of fieldInfoList, and UpdatePacketFromFieldInfo parses one
 * edited hex string back into the field at the same row. The n-th row added is the n-th index
 * tested, so adding, removing or reordering a field means changing both methods together.
 */
using System;
using SELSATRO.Framework;


///////////////////////////////////////////////////////////////
// Packet:        Le Set Connectionless I And Q Sampling Enable
///////////////////////////////////////////////////////////////


namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetConnectionlessIAndQSamplingEnableInfo : PacketInfoBase
    {
        /// <summary>
        /// The list is filled here, so a new view already shows the packet's current values. The
        /// cast in UpdateFieldInfoFromPacket relies on base(packet) having stored this packet.
        /// </summary>
        public LeSetConnectionlessIAndQSamplingEnableInfo(LeSetConnectionlessIAndQSamplingEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Set Connectionless I And Q Sampling Enable"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // If base.packet held any other type, this cast would throw InvalidCastException.
            LeSetConnectionlessIAndQSamplingEnable packet = (LeSetConnectionlessIAndQSamplingEnable)base.packet;

            // Clearing first lets the method run again after edits without appending a second copy
            // of every row.
            fieldInfoList.Clear();

            // The 16 is the width in bits. The strings "0000" and "0EFF" repeat the ends of the
            // range stated in the description.
            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle",                       "Sync_Handle identifying the periodic advertising. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",           16, FormatValue(packet.UserFields.SyncHandle, 16), "", "0000", "0EFF", true, true));
            // The raw number goes through ValueToSamplingEnable and then SamplingEnableToString to
            // produce the decoded text shown beside the hex value.
            fieldInfoList.Add(new PacketFieldInfo("Sampling_Enable",                     LeSetConnectionlessIAndQSamplingEnable.UserFieldsWrapper.SamplingEnableInfo.SamplingEnableToDescription(),               8, FormatValue(packet.UserFields.SamplingEnable, 8), LeSetConnectionlessIAndQSamplingEnable.UserFieldsWrapper.SamplingEnableInfo.SamplingEnableToString(LeSetConnectionlessIAndQSamplingEnable.UserFieldsWrapper.SamplingEnableInfo.ValueToSamplingEnable(packet.UserFields.SamplingEnable))));
            // Slot-duration text comes from the top-level SlotDurationsInfo type, not from a
            // helper nested in this packet's UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Slot_Durations",                      SlotDurationsInfo.SlotDurationsToDescription(),                                                                 8, FormatValue(packet.UserFields.SlotDurations, 8), SlotDurationsInfo.SlotDurationsToString(SlotDurationsInfo.ValueToSlotDurations(packet.UserFields.SlotDurations))));
            fieldInfoList.Add(new PacketFieldInfo("Max sampled CTEs",                    LeSetConnectionlessIAndQSamplingEnable.UserFieldsWrapper.MaxSampledCtesInfo.MaxSampledCtesToDescription(),            8, FormatValue(packet.UserFields.MaxSampledCtes, 8), LeSetConnectionlessIAndQSamplingEnable.UserFieldsWrapper.MaxSampledCtesInfo.MaxSampledCtesToString(LeSetConnectionlessIAndQSamplingEnable.UserFieldsWrapper.MaxSampledCtesInfo.ValueToMaxSampledCtes(packet.UserFields.MaxSampledCtes))));
            // "01" and "4B" sit where Sync_Handle carries its range ends. This count does not size
            // the loop below, which follows AntennaIdsSetList.Count.
            fieldInfoList.Add(new PacketFieldInfo("Number_Of_Antenna_IDs",               "The number of antenna IDs defined in the pattern. The Host shall define the Antenna IDs from 0 to N, where N-1 is equal to the total number of antenna elements.",                                    8, FormatValue(packet.UserFields.NumberOfAntennaIds, 8), "", "01", "4B", true, false));

            // One Antenna_IDs[i] row follows the five fixed rows for each list entry. An empty
            // list leaves exactly five rows.
            for (int i = 0; i < packet.UserFields.AntennaIdsSetList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo(String.Format("Antenna_IDs[{0}]", i), "", 8, FormatValue(packet.UserFields.AntennaIdsSetList[i].AntennaIds, 8)));
            }
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetConnectionlessIAndQSamplingEnable packet = (LeSetConnectionlessIAndQSamplingEnable)base.packet;
            // Starting at -1 and pre-incrementing makes the first test compare with 0. Each later
            // test then claims the next row in the order UpdateFieldInfoFromPacket added them.
            int fieldIndex = -1;

            // Values are parsed as hexadecimal, so "1A" stores 26. Text that is not hex throws
            // FormatException before the assignment, which leaves the packet unchanged.
            if (index == ++fieldIndex) { packet.UserFields.SyncHandle = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.SamplingEnable = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.SlotDurations = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.MaxSampledCtes = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.NumberOfAntennaIds = Convert.ToUInt32(value, 16); return; }
            // Antenna rows start at index 5. With three entries, index 5 writes
            // AntennaIdsSetList[0] and index 7 writes AntennaIdsSetList[2]. Index 8 matches
            // nothing, and the method returns without a change.
            for (int i = 0; i < packet.UserFields.AntennaIdsSetList.Count; i++)
            {
                if (index == ++fieldIndex) { packet.UserFields.AntennaIdsSetList[i].AntennaIds = Convert.ToUInt32(value, 16); return; }
            }
        }
    }

    public class CommandCompleteForLeSetConnectionlessIAndQSamplingEnableInfo : PacketInfoBase
    {
        public CommandCompleteForLeSetConnectionlessIAndQSamplingEnableInfo(CommandCompleteForLeSetConnectionlessIAndQSamplingEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Set Connectionless I And Q Sampling Enable"; }
        }
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetConnectionlessIAndQSamplingEnable packet = (CommandCompleteForLeSetConnectionlessIAndQSamplingEnable)base.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",  "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8)));
            // The opcode row shows decoded text from CommandOpcodeInfo, but the setter below
            // throws for it.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status",                          ErrorCodeInfo.ErrorCodeToDescription(),               8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle",                     "Sync_Handle to be used to identify the periodic advertiser from which data has been received. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",               16, FormatValue(packet.UserFields.SyncHandle, 16), "", "0000", "0EFF", true, true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetConnectionlessIAndQSamplingEnable packet = (CommandCompleteForLeSetConnectionlessIAndQSamplingEnable)base.packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex) { packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // This throws instead of returning, so a caller that writes every row back must skip
            // index 1. For any other index, fieldIndex has still advanced, which keeps Status at 2
            // and Sync_Handle at 3.
            if (index == ++fieldIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++fieldIndex) { packet.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.SyncHandle = Convert.ToUInt32(value, 16); return; }
        }
    }
}
