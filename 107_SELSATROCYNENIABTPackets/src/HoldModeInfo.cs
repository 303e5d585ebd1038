/*
 * Shows the hold-mode command's three parameters, Connection_Handle, Hold_Mode_Max_Interval and
 * Hold_Mode_Min_Interval, as display fields in that order. The setter writes edits back by the
 * same indices. Values are shown and parsed as hex, and the list is rebuilt only through
 * UpdateFieldInfoFromPacket.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HoldModeInfo : PacketInfoBase
    {
        #region Public Members
        public HoldModeInfo(HoldMode packet) : base(packet)
        {   
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Hold Mode"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            HoldMode p = (HoldMode)packet;
            // Clearing keeps positions 0 to 2 fixed across repeated refreshes.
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
            // The interval counts 0.625 ms slots. For example, 0x0014 is 20 slots, or 12.5 ms, and
            // 0xFFFE is 65534 slots, about 40.96 s. The min and max strings 0002 and FFFE bound
            // that count.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Hold_Mode_Max_Interval", 
                    "Maximum acceptable number of Baseband slots to wait in Hold Mode. Time Length of the Hold = N * 0.625 msec (1 Baseband slot), Range for N: 0x0002-0xFFFE; only even values are valid. Time Range: 1.25ms - 40.9 sec, Mandatory Range: 0x0014 to 0x8000", 
                    16,
                    FormatValue(p.UserFields.HoldModeMaxInterval, 16),
                    "",
                    "0002",
                    "FFFE",
                    true,
                    true)); 
            // Shares the max interval's range and unit; the code does not compare the two
            // intervals.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Hold_Mode_Min_Interval", 
                    "Minimum acceptable number of Baseband slots to wait in Hold Mode. Time Length of the Hold = N * 0.625 msec (1 Baseband slot), Range for N: 0x0002-0xFFFE; only even values are valid. Time Range: 1.25ms - 40.9 sec, Mandatory Range: 0x0014 to 0x8000", 
                    16,
                    FormatValue(p.UserFields.HoldModeMinInterval, 16),
                    "",
                    "0002",
                    "FFFE",
                    true,
                    true)); 

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HoldMode p = (HoldMode)packet;

            // Pre-incrementing from -1 lines the checks up with list positions 0, 1, 2.
            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Connection_Handle{LSB.MSB}
            {
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 1) Hold_Mode_Max_Interval{LSB.MSB}
            {
                // Hex text is stored as parsed, so "0015" stores 21; the even-only wording lives
                // only in the description string.
                p.UserFields.HoldModeMaxInterval = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex) // 2) Hold_Mode_Min_Interval{LSB.MSB}
            {
                // Min interval is index 2, matching its position as the third list entry.
                p.UserFields.HoldModeMinInterval = Convert.ToUInt32(value, 16);
                return;
            }

            #endregion
        }
        #endregion
    }
}
