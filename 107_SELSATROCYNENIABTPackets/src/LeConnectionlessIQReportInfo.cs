using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // Le Connectionless I Q Report Information
    public class LeConnectionlessIQReportInfo : PacketInfoBase
    {
        public LeConnectionlessIQReportInfo(LeConnectionlessIQReport packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Connectionless I Q Report"; } }

        public override string DisplayGroup { get { return "LE Controller"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeConnectionlessIQReport packet = (LeConnectionlessIQReport)this.packet;

            // Clearing before adding keeps the entry count at ten plus twice the current
            // SamplesList length, e.g. 26 entries for 8 samples.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Connectionless I&Q Report event", 8, FormatValue(packet.UserFields.SubeventCode, 8), "", "", "", false, false, false, DataEntryMode.Text));
            // The "0000" and "0EFF" strings repeat, in hex, the range given in the description
            // text.
            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle", "Sync_Handle to be used to identify the periodic advertiser, Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(packet.UserFields.SyncHandle, 16), "", "0000", "0EFF", true, true, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Channel_Index", "The index of the channel on which the AUX_SYNC_IND PDU was received. Range: 0x00-0x24 (Other values are reserved for future use)", 8, FormatValue(packet.UserFields.ChannelIndex, 8), "", "00", "24", true, true, false, DataEntryMode.Text));
            // RSSI here is 16 bits wide, and its readable text comes straight from
            // Rssi2bytesExpression rather than from the value-to-enum lookups used by the other
            // decoded fields.
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "", 16, FormatValue(packet.UserFields.Rssi, 16), Rssi2bytesExpression.Rssi2bytesToString(packet.UserFields.Rssi), "", "", true, true, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("RSSI_Antenna_ID", "", 8, FormatValue(packet.UserFields.RssiAntennaId, 8), "", "", "", true, false, false, DataEntryMode.Text));
            // CTE_Type reuses the AoD supplemental type lookup for both its description and its
            // readable text.
            fieldInfoList.Add(new PacketFieldInfo("CTE_Type", AodSupplementalTypeInfo.AodSupplementalTypeToDescription(), 8, FormatValue(packet.UserFields.CteType, 8), AodSupplementalTypeInfo.AodSupplementalTypeToString(AodSupplementalTypeInfo.ValueToAodSupplementalType(packet.UserFields.CteType)), "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Slot_Durations", SlotDurationsInfo.SlotDurationsToDescription(), 8, FormatValue(packet.UserFields.SlotDurations, 8), SlotDurationsInfo.SlotDurationsToString(SlotDurationsInfo.ValueToSlotDurations(packet.UserFields.SlotDurations)), "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Packet_Status", "Indicates whether the received packet had a valid CRC\r\n\r\n" + LeConnectionlessIQReport.UserFieldsWrapper.PacketStatusInfo.PacketStatusToDescription(), 8, FormatValue(packet.UserFields.PacketStatus, 8), LeConnectionlessIQReport.UserFieldsWrapper.PacketStatusInfo.PacketStatusToString(LeConnectionlessIQReport.UserFieldsWrapper.PacketStatusInfo.ValueToPacketStatus(packet.UserFields.PacketStatus)), "", "", true, false, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("paEventCounter", "", 16, FormatValue(packet.UserFields.Paeventcounter, 16), "", "", "", true, true, false, DataEntryMode.Text));
            fieldInfoList.Add(new PacketFieldInfo("Sample_Count", "Total number of used sampling opportunities included in this report. The number is dependent on the used switch and sample slot durations, see Section 7.8.XX+1 LE Set AoD Tx Parameters Command and [Vol. 6] Part B and Section 2.3.1.5.1.", 8, FormatValue(packet.UserFields.SampleCount, 8), "", "09", "52", true, false, false, DataEntryMode.Text));
            for (int i = 0; i < packet.UserFields.SamplesList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("I_Sample[" + i + "]", "The list of Q samples for the reported PDU. Each sample is in signed integer format. The list begins with the first sample for the PDU.", 8, FormatValue(packet.UserFields.SamplesList[i].ISample, 8), "", "", "", true, false, false, DataEntryMode.Text));
                fieldInfoList.Add(new PacketFieldInfo("Q_Sample[" + i + "]", "", 8, FormatValue(packet.UserFields.SamplesList[i].QSample, 8), "", "", "", true, false, false, DataEntryMode.Text));
            }
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeConnectionlessIQReport packet = (LeConnectionlessIQReport)this.packet;

            // Pre-incrementing from -1 makes the ten fixed tests match positions 0 to 9 in the
            // order the entries were added.
            int fieldIndex = -1;
            /*Subevent_Code*/
            if (index == ++fieldIndex)
            {
                // Subevent_Code cannot be set through this method; its position throws an
                // exception instead.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            /*Sync_Handle*/
            if (index == ++fieldIndex)
            {
                // Values arrive as hex text, so "0EFF" becomes 3839; text that is not hex throws
                // before the field is assigned.
                packet.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
                return;
            }
            /*Channel_Index*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.ChannelIndex = Convert.ToUInt32(value, 16);
                return;
            }
            /*RSSI*/
            if (index == ++fieldIndex)
            {
                // The new value replaces the raw 16-bit field; this method does not touch
                // fieldInfoList, so the shown readable text changes only when
                // UpdateFieldInfoFromPacket runs again.
                packet.UserFields.Rssi = Convert.ToUInt32(value, 16);
                return;
            }
            /*RSSI_Antenna_ID*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.RssiAntennaId = Convert.ToUInt32(value, 16);
                return;
            }
            /*CTE_Type*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.CteType = Convert.ToUInt32(value, 16);
                return;
            }
            /*Slot_Durations*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.SlotDurations = Convert.ToUInt32(value, 16);
                return;
            }
            /*Packet_Status*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.PacketStatus = Convert.ToUInt32(value, 16);
                return;
            }
            /*paEventCounter*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.Paeventcounter = Convert.ToUInt32(value, 16);
                return;
            }
            /*Sample_Count*/
            if (index == ++fieldIndex)
            {
                // Setting Sample_Count stores only the number; SamplesList keeps its length, so
                // the positions of the sample entries do not move.
                packet.UserFields.SampleCount = Convert.ToUInt32(value, 16);
                return;
            }
            for (int i = 0; i < packet.UserFields.SamplesList.Count; i++)
            {
                /*I_Sample[i]*/
                if (index == ++fieldIndex)
                {
                    packet.UserFields.SamplesList[i].ISample = Convert.ToUInt32(value, 16);
                    return;
                }
                /*Q_Sample[i]*/
                if (index == ++fieldIndex)
                {
                    packet.UserFields.SamplesList[i].QSample = Convert.ToUInt32(value, 16);
                    return;
                }
            }
        }
    }
}
