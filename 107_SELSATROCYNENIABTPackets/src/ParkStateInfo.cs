/*
 * Shows the park-state command's Connection_Handle, Beacon_Max_Interval and Beacon_Min_Interval as
 * three display fields in that order. Edits are written back by matching index after hex parsing.
 * The displayed list is refreshed only when UpdateFieldInfoFromPacket runs.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ParkStateInfo : PacketInfoBase
    {
        #region Public Members
        public ParkStateInfo(ParkState packet) : base(packet)
        {   
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Park State"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            ParkState p = (ParkState)packet;
            // Clearing keeps repeated refreshes at exactly three entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                    "Connection_Handle", 
                    "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 
                    16,
                    FormatValue(p.UserFields.ConnectionHandle, 16),
                    "",
                    "0000",
                    "0EFF",
                    true,
                    true)); 
            // The beacon interval counts 0.625 ms slots, bounded by the strings 000E and FFFE. For
            // example, 0x000E is 14 slots, or 8.75 ms, and 0x1000 is 4096 slots, or 2.56 s.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Beacon_Max_Interval", 
                    "Range: 0x000E to 0xFFFE; only even values are valid, Mandatory Range: 0x000E to 0x1000, Time = N * 0.625 msec, Time Range: 8.75 msec to 40.9 sec", 
                    16,
                    FormatValue(p.UserFields.BeaconMaxInterval, 16),
                    "",
                    "000E",
                    "FFFE",
                    true,
                    true)); 
            // Shares the same bounds and unit as the max interval.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Beacon_Min_Interval", 
                    "Range: 0x000E to 0xFFFE; only even values are valid, Mandatory Range: 0x000E to 0x1000, Time = N * 0.625 msec, Time Range: 8.75 msec to 40.9 sec", 
                    16,
                    FormatValue(p.UserFields.BeaconMinInterval, 16),
                    "",
                    "000E",
                    "FFFE",
                    true,
                    true)); 

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ParkState p = (ParkState)packet;

            // Pre-incrementing from -1 gives indices 0, 1, 2 in list order; others do nothing.
            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Connection_Handle{LSB.MSB}
            {
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 1) Beacon_Max_Interval{LSB.MSB}
            {
                // Parsed as hex, so "0020" stores 32; malformed text throws FormatException.
                p.UserFields.BeaconMaxInterval = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 2) Beacon_Min_Interval{LSB.MSB}
            {
                // The min interval is the third entry, hence index 2.
                p.UserFields.BeaconMinInterval = Convert.ToUInt32(value, 16);
                return;
            }

            #endregion
        }
        #endregion
    }
}
