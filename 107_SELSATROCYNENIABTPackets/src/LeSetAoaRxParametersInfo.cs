/*
 * Lays out a packet's fields as rows in this order: connection handle, antenna-ID count, one row
 * per entry of AntennaIdsSetList, then slot durations. Edited rows are written back into the
 * packet. UpdateFieldInfoFromPacket builds the rows in that order and UpdatePacketFromFieldInfo
 * walks the same order with a counter, so the index of the slot-duration row moves with the list
 * length.
 */
using System;
using System.Linq;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;


namespace SELSATRO.CYNENIA.BT.Packets
{
    ///*******************************************************************************
    public class LeSetAoaRxParametersInfo : PacketInfoBase
    {
        ///*******************************************************************************
        public LeSetAoaRxParametersInfo(LeSetAoaRxParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        ///*******************************************************************************
        public override string Name
        {
            get { return "Le Set Aoa Rx Parameters"; }
        }

        ///*******************************************************************************
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        ///*******************************************************************************
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetAoaRxParameters tPacket = (LeSetAoaRxParameters) packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(tPacket.UserFields.ConnectionHandle, 16), "", "0EFF", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Number_Of_Antenna_IDs", "The number of antenna IDs defined in a sequence. The Host shall define the Antenna IDs from 0 to N, where N-1 is equal to the total number of antenna elements.", 8, FormatValue(tPacket.UserFields.NumberOfAntennaIds, 8)));
            // The number of ID rows comes from AntennaIdsSetList.Count rather than from the
            // Number_Of_Antenna_IDs value.
            for (int counter = 0; counter < tPacket.UserFields.AntennaIdsSetList.Count; counter++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Antenna_IDs[" + counter + "]", "", 8, FormatValue(tPacket.UserFields.AntennaIdsSetList[counter].AntennaIds, 8)));
            }
            // Slot durations come after the list, so their row index is 2 plus the number of list
            // entries.
            fieldInfoList.Add(new PacketFieldInfo("Slot_Durations", SlotDurationsInfo.SlotDurationsToDescription(), 8, FormatValue(tPacket.UserFields.SlotDurations, 8), SlotDurationsInfo.SlotDurationsToString(SlotDurationsInfo.ValueToSlotDurations(tPacket.UserFields.SlotDurations))));
        }

        ///*******************************************************************************
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetAoaRxParameters tPacket = (LeSetAoaRxParameters) packet;
            int fieldInfoCounter = -1;
            if (index == ++fieldInfoCounter)
            {
                // "0EFF" parses to 3839, the top of the handle range given in the description.
                tPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // Editing the count here sets only the number field; this method adds no antenna
                // ID rows.
                tPacket.UserFields.NumberOfAntennaIds = Convert.ToUInt32(value, 16); 
                return;
            }
            // This is the same walk as the builder: with three list entries, indexes 2, 3 and 4
            // set AntennaIds for entries 0, 1 and 2, and index 5 reaches Slot_Durations below.
            for (int counter = 0; counter < tPacket.UserFields.AntennaIdsSetList.Count; counter++)
            {
                if (index == ++fieldInfoCounter)
                {
                    tPacket.UserFields.AntennaIdsSetList[counter].AntennaIds = Convert.ToUInt32(value, 16); 
                    return;
                }
            }
            // Reached only after the loop has used one position per list entry; an index past this
            // row changes nothing.
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.SlotDurations = Convert.ToUInt32(value, 16); 
                return;
            }
        }
    }
}
