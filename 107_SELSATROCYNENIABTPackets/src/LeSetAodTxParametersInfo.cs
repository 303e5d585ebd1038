/*
 * Lists the fields of an LE Set AoD Tx Parameters packet, including one entry per element of
 * AntennaIdsSetList, and writes edited hex values back. The layout puts Number_Of_Antenna_IDs at
 * position 0, then one Antenna_IDs entry per list element, then Slot_Durations last.
 * UpdateFieldInfoFromPacket, first run by the constructor, rebuilds this layout, and
 * UpdatePacketFromFieldInfo counts through it the same way, so the two must change together.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // Le Set Aod Tx Parameters Information
    public class LeSetAodTxParametersInfo : PacketInfoBase
    {
        public LeSetAodTxParametersInfo(LeSetAodTxParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Le Set Aod Tx Parameters"; } }

        public override string DisplayGroup { get { return "LE Controller"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetAodTxParameters packet = (LeSetAodTxParameters)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Number_Of_Antenna_IDs", "The number of antenna IDs defined in a sequence", 8, FormatValue(packet.UserFields.NumberOfAntennaIds, 8), "", "", "", true, false, false, DataEntryMode.Text));
            for (int i = 0; i < packet.UserFields.AntennaIdsSetList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Antenna_IDs[" + i + "]", "", 8, FormatValue(packet.UserFields.AntennaIdsSetList[i].AntennaIds, 8), "", "", "", true, false, false, DataEntryMode.Text));
            }
            fieldInfoList.Add(new PacketFieldInfo("Slot_Durations", SlotDurationsInfo.SlotDurationsToDescription(), 8, FormatValue(packet.UserFields.SlotDurations, 8), SlotDurationsInfo.SlotDurationsToString(SlotDurationsInfo.ValueToSlotDurations(packet.UserFields.SlotDurations)), "", "", true, false, false, DataEntryMode.Text));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetAodTxParameters packet = (LeSetAodTxParameters)this.packet;

            int fieldIndex = -1;
            /*Number_Of_Antenna_IDs*/
            if (index == ++fieldIndex)
            {
                // This stores the count only; AntennaIdsSetList keeps its length, so the number of
                // Antenna_IDs entries and the position of Slot_Durations stay as they were.
                packet.UserFields.NumberOfAntennaIds = Convert.ToUInt32(value, 16);
                return;
            }
            // Antenna i sits at position 1 + i, which puts Slot_Durations at 1 + Count: with three
            // antenna IDs, indexes 1 to 3 set them and index 4 reaches the Slot_Durations test
            // below.
            for (int i = 0; i < packet.UserFields.AntennaIdsSetList.Count; i++)
            {
                /*Antenna_IDs[i]*/
                if (index == ++fieldIndex)
                {
                    packet.UserFields.AntennaIdsSetList[i].AntennaIds = Convert.ToUInt32(value, 16);
                    return;
                }
            }
            /*Slot_Durations*/
            if (index == ++fieldIndex)
            {
                packet.UserFields.SlotDurations = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
