/*
 * Presents a ProdTestStatsEvent packet's statistics as an ordered list of field entries for
 * display, and writes hex text typed into an entry back into the packet. UpdateFieldInfoFromPacket
 * rebuilds the inherited fieldInfoList with 42 entries. Position 0 is the Command and position 1 a
 * 16-bit received-packet count. Five channels follow, each with the same eight 32-bit counters.
 * UpdatePacketFromFieldInfo walks the same order with a counter, so the two methods must stay
 * aligned; a channel field's position is 2 + 8 × (channel − 1) + its offset within the channel
 * group.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Contains information about a ProdTestStatsEvent packet, used to display 
    /// packet in graphical interface.
    /// </summary>
    public class ProdTestStatsEventInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor for ProdTestStatsEventInfo.
        /// </summary>
        public ProdTestStatsEventInfo(ProdTestStatsEvent packet) : base(packet)
        {
            // Building the list at construction makes all 42 positions available at once; later
            // changes to the packet are shown only after UpdateFieldInfoFromPacket is called
            // again.
            UpdateFieldInfoFromPacket();
        }
        // ************************************************************
        #region PacketInfo Overrides

        /// <summary>
        /// Packet name to display in packet list.
        /// </summary>
        public override string Name { get { return "Prod Test Stats Event"; } }

        /// <summary>
        /// Protocol command group.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Updates UI field information from the Packet based on current
        /// values in Packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast relies on the base holding the ProdTestStatsEvent given to the constructor;
            // another packet type would throw InvalidCastException here.
            ProdTestStatsEvent p = (ProdTestStatsEvent)packet;
            // Clearing keeps exactly 42 entries; without it each refresh would append another full
            // set, and the indexes used for edits would point at old entries.
            fieldInfoList.Clear();
            // Position 0, and the only entry built with false as its eighth argument; the update
            // method throws for this index instead of writing it.
            fieldInfoList.Add(new PacketFieldInfo("Command", "",
                8,
                FormatValue(p.UserFields.Command,
                8),
                "", "", "", false));
            // Position 1 is the only 16-bit entry; every later entry is 32-bit, and each passes
            // its width both as the third argument and to FormatValue.
            fieldInfoList.Add(new PacketFieldInfo("Received Packets", "",
                16,
                FormatValue(p.UserFields.ReceivedPackets,
                16),
                "", "", "", true, true));
            // Channel 1 fills positions 2 to 9 in this order: packets received, access error code,
            // HEC errors, CRC errors, total bit errors, first-half and last-half bit errors, RSSI.
            // Each later channel repeats the order eight positions further on.
            fieldInfoList.Add(new PacketFieldInfo("Ch1 Packets Received", "",
                32,
                FormatValue(p.UserFields.Ch1PacketsReceived,
                32),
                "", "", "", true, true));
            // Position 3: the access error code is at offset 1 of its group, so channel 4's copy
            // sits at 2 + 24 + 1 = 27.
            fieldInfoList.Add(new PacketFieldInfo("Ch1 Packet Access Error Code", "",
                32,
                FormatValue(p.UserFields.Ch1PacketAccessErrorCode,
                32),
                "", "", "", true, true));
            // Position 4, HEC errors at offset 2 of the channel 1 group.
            fieldInfoList.Add(new PacketFieldInfo("Ch1 HEC Errors", "",
                32,
                FormatValue(p.UserFields.Ch1HecErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch1 CRC Errors", "",
                32,
                FormatValue(p.UserFields.Ch1CrcErrors,
                32),
                "", "", "", true, true));
            // Position 6: total bit errors are at offset 4, giving 2 + 0 + 4 = 6 here and 2 + 32 +
            // 4 = 38 for channel 5.
            fieldInfoList.Add(new PacketFieldInfo("Ch1 Total Packet Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch1TotalPacketBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch1 First Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch1FirstHalfBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch1 Last Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch1LastHalfBitErrors,
                32),
                "", "", "", true, true));
            // Position 9 closes the channel 1 group, so the next entry begins channel 2 at
            // position 10.
            fieldInfoList.Add(new PacketFieldInfo("Ch1 RSSI Reading", "",
                32,
                FormatValue(p.UserFields.Ch1RssiReading,
                32),
                "", "", "", true, true));
            // Channel 2 spans positions 10 to 17, since 2 + 8 × 1 = 10 for packets received and
            // RSSI ends the group at 17.
            fieldInfoList.Add(new PacketFieldInfo("Ch2 Packets Received", "",
                32,
                FormatValue(p.UserFields.Ch2PacketsReceived,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch2 Packet Access Error Code", "",
                32,
                FormatValue(p.UserFields.Ch2PacketAccessErrorCode,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch2 HEC Errors", "",
                32,
                FormatValue(p.UserFields.Ch2HecErrors,
                32),
                "", "", "", true, true));
            // Position 13 = 10 + 3, CRC errors at offset 3 of the channel 2 group.
            fieldInfoList.Add(new PacketFieldInfo("Ch2 CRC Errors", "",
                32,
                FormatValue(p.UserFields.Ch2CrcErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch2 Total Packet Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch2TotalPacketBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch2 First Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch2FirstHalfBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch2 Last Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch2LastHalfBitErrors,
                32),
                "", "", "", true, true));
            // Position 17 is the last entry of channel 2; the entry after it starts channel 3.
            fieldInfoList.Add(new PacketFieldInfo("Ch2 RSSI Reading", "",
                32,
                FormatValue(p.UserFields.Ch2RssiReading,
                32),
                "", "", "", true, true));
            // Channel 3 spans positions 18 to 25, starting at 2 + 8 × 2 = 18.
            fieldInfoList.Add(new PacketFieldInfo("Ch3 Packets Received", "",
                32,
                FormatValue(p.UserFields.Ch3PacketsReceived,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch3 Packet Access Error Code", "",
                32,
                FormatValue(p.UserFields.Ch3PacketAccessErrorCode,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch3 HEC Errors", "",
                32,
                FormatValue(p.UserFields.Ch3HecErrors,
                32),
                "", "", "", true, true));
            // Position 21 = 2 + 16 + 3. An edit at index 21 reaches Ch3CrcErrors only after the
            // update chain has compared and passed 0 to 20.
            fieldInfoList.Add(new PacketFieldInfo("Ch3 CRC Errors", "",
                32,
                FormatValue(p.UserFields.Ch3CrcErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch3 Total Packet Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch3TotalPacketBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch3 First Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch3FirstHalfBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch3 Last Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch3LastHalfBitErrors,
                32),
                "", "", "", true, true));
            // Position 25 closes the channel 3 group.
            fieldInfoList.Add(new PacketFieldInfo("Ch3 RSSI Reading", "",
                32,
                FormatValue(p.UserFields.Ch3RssiReading,
                32),
                "", "", "", true, true));
            // Channel 4 spans positions 26 to 33, starting at 2 + 8 × 3 = 26.
            fieldInfoList.Add(new PacketFieldInfo("Ch4 Packets Received", "",
                32,
                FormatValue(p.UserFields.Ch4PacketsReceived,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch4 Packet Access Error Code", "",
                32,
                FormatValue(p.UserFields.Ch4PacketAccessErrorCode,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch4 HEC Errors", "",
                32,
                FormatValue(p.UserFields.Ch4HecErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch4 CRC Errors", "",
                32,
                FormatValue(p.UserFields.Ch4CrcErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch4 Total Packet Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch4TotalPacketBitErrors,
                32),
                "", "", "", true, true));
            // Position 31 = 26 + 5, first-half bit errors at offset 5.
            fieldInfoList.Add(new PacketFieldInfo("Ch4 First Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch4FirstHalfBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch4 Last Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch4LastHalfBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch4 RSSI Reading", "",
                32,
                FormatValue(p.UserFields.Ch4RssiReading,
                32),
                "", "", "", true, true));
            // Channel 5 spans positions 34 to 41, starting at 2 + 8 × 4 = 34.
            fieldInfoList.Add(new PacketFieldInfo("Ch5 Packets Received", "",
                32,
                FormatValue(p.UserFields.Ch5PacketsReceived,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch5 Packet Access Error Code", "",
                32,
                FormatValue(p.UserFields.Ch5PacketAccessErrorCode,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch5 HEC Errors", "",
                32,
                FormatValue(p.UserFields.Ch5HecErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch5 CRC Errors", "",
                32,
                FormatValue(p.UserFields.Ch5CrcErrors,
                32),
                "", "", "", true, true));
            // Position 38, the worked example in the channel 5 group: total bit errors at offset
            // 4.
            fieldInfoList.Add(new PacketFieldInfo("Ch5 Total Packet Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch5TotalPacketBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch5 First Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch5FirstHalfBitErrors,
                32),
                "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Ch5 Last Half Bit Errors", "",
                32,
                FormatValue(p.UserFields.Ch5LastHalfBitErrors,
                32),
                "", "", "", true, true));
            // Position 41 is the last entry. Any entry added after it needs a matching branch at
            // the end of UpdatePacketFromFieldInfo, or edits to it will be ignored.
            fieldInfoList.Add(new PacketFieldInfo("Ch5 RSSI Reading", "",
                32,
                FormatValue(p.UserFields.Ch5RssiReading,
                32),
                "", "", "", true, true));
        }

        /// <summary>
        /// Updates specified UI field information in Packet based on a new value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Writes go directly into the packet's UserFields and the list is not rebuilt here, so
            // displayed values change only after UpdateFieldInfoFromPacket runs again.
            ProdTestStatsEvent p = (ProdTestStatsEvent)packet;
            // This counter advances after every comparison, which keeps the tests in the same
            // order as the 42 list entries without naming each position.
            int fieldIndex = 0;
            // Index 0 is the Command, which cannot be written, so an edit there throws. This test
            // stands apart from the chain below, so the counter is already 1 when the chain
            // begins.
            if (index == fieldIndex++)
                throw new Exception("Tried to set non-settable field " +
                    "Command");
            // Every field is parsed as base-16 text, so "1F" stores 31. Invalid hex throws
            // FormatException, and a value beyond the UInt32 range throws OverflowException,
            // before any assignment. For index 10 the chain passes positions 1 to 9 and sets
            // Ch2PacketsReceived. An index above 41 matches nothing and leaves the packet
            // unchanged.
            if (index == fieldIndex++)
                p.UserFields.ReceivedPackets = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch1PacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch1PacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch1HecErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch1CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch1TotalPacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch1FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch1LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch1RssiReading = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch2PacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch2PacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch2HecErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch2CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch2TotalPacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch2FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch2LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch2RssiReading = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch3PacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch3PacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch3HecErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch3CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch3TotalPacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch3FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch3LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch3RssiReading = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch4PacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch4PacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch4HecErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch4CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch4TotalPacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch4FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch4LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch4RssiReading = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch5PacketsReceived = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch5PacketAccessErrorCode = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch5HecErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch5CrcErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch5TotalPacketBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch5FirstHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch5LastHalfBitErrors = Convert.ToUInt32(value, 16);
            else if (index == fieldIndex++)
                p.UserFields.Ch5RssiReading = Convert.ToUInt32(value, 16);
        }
        // ************************************************************
        #endregion
    }
}
