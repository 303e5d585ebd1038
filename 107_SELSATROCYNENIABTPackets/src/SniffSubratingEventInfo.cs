/*
 * Shows a Sniff Subrating event packet as six editable display fields and writes hex edits back.
 * UpdateFieldInfoFromPacket adds Status, Connection Handle, the two maximum latencies and the two
 * minimum timeouts in that order. UpdatePacketFromFieldInfo maps indexes 0 to 5 onto the same
 * fields. Only Status is decoded through a helper; the slot-based rows explain their units in
 * fixed description text instead.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SniffSubratingEventInfo : PacketInfoBase
    {
        #region Constructor

        public SniffSubratingEventInfo(SniffSubratingEvent packet)
            :
            base(packet)
        {
            // The list is populated at construction.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region PacketInfoBase Overrides

        /// <summary>
        /// Name of this kind of packet.  This should be the same as the HciLogConverter name for this packet type.
        /// </summary>
        public override string
            Name
        {
            get { return "Sniff Subrating Event"; }
        }

        /// <summary>
        /// Display group name provides a packet classification for grouping packets of similar types in display trees.
        /// </summary>
        public override string
            DisplayGroup
        {
            get { return "Link Policy"; }
        }

        /// <summary>
        /// Rebuild the field information collection based on the current packet contents.
        /// </summary>
        public override void
            UpdateFieldInfoFromPacket()
        {
            // Throws InvalidCastException if the packet held is not a SniffSubratingEvent.
            SniffSubratingEvent sniffSubratingEventPacket = (SniffSubratingEvent)this.packet;

            // Clearing keeps a second rebuild from appending six more rows.
            this.fieldInfoList.Clear();

            // Status is decoded as an error code for every value, zero included.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(sniffSubratingEventPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(sniffSubratingEventPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // Connection Handle has no decoded text, only its formatted 16-bit value.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Connection Handle",
                "Connection_Handle for which the Link Key has been changed for all devices in the same piconet.",
                16,
                FormatValue(sniffSubratingEventPacket.UserFields.ConnectionHandle, 16),
                "",
                "",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.None));

            // The latency rows show raw slot counts with no decoded time, so the reader does the
            // conversion. N = 0x0640 (1600) is 1600 × 0.625 ms = 1000 ms, and the top of the
            // range, 0xFFFE (65534), is about 40.96 s.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Maximum_Transmit_Latency",
                "Unit: Slots (0.625ms) -  Maximum latency for data being transmitted from the local device to the remote device. Latency = N * 0.625 msec (1 Baseband slot)" +
                " Range for N: 0x0000 – 0xFFFE" +
                " Time Range: 0 sec - 40.9 sec",
                16,
                FormatValue(sniffSubratingEventPacket.UserFields.MaximumTransmitLatency, 16),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));

            // This row uses the same units and range as the transmit latency and is stored in its
            // own field at index 3.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Maximum_Receive_Latency",
                "Unit: Slots (0.625ms) -  Maximum latency for data being transmitted by the local device from the remote device. Latency = N * 0.625 msec (1 Baseband slot)" +
                " Range for N: 0x0000 – 0xFFFE" +
                " Time Range: 0 sec - 40.9 sec",
                16,
                FormatValue(sniffSubratingEventPacket.UserFields.MaximumReceiveLatency, 16),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));

            // This row is at index 4 in both methods. For example, N = 0x0320 (800) gives 800 ×
            // 0.625 ms = 500 ms.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Minimum_Remote_Timeout",
                "Unit: Slots (0.625ms) -  The base sniff subrate timeout in baseband slots that the remote device shall use. Timeout = N * 0.625 msec (1 Baseband slot)" +
                " Range for N: 0x0000 – 0x8000" +
                " Time Range: 0 sec – 40.9 sec",
                16,
                FormatValue(sniffSubratingEventPacket.UserFields.MinimumRemoteTimeout, 16),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // The last row, at index 5, is matched by the final branch of the write method.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Minimum_Local_Timeout",
                "Unit: Slots (0.625ms) -  The base sniff subrate timeout in baseband slots that the local device will use. Timeout = N * 0.625 msec (1 Baseband slot)" +
                " Range for N: 0x0000 – 0x8000" +
                " Time Range: 0 sec – 40.9 sec",
                16,
                FormatValue(sniffSubratingEventPacket.UserFields.MinimumLocalTimeout, 16),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));
        }

        /// <summary>
        /// Update the packet from its field information collection.
        /// </summary>
        /// <param name="index">The field index in the packet.</param>
        /// <param name="value">The new value for the field.</param>
        public override void
            UpdatePacketFromFieldInfo(int index, string value)
        {
            SniffSubratingEvent sniffSubratingEventPacket = (SniffSubratingEvent)this.packet;

            // Pre-incrementing from -1 tests 0 to 5 in the order of the Add calls. An index
            // outside that range changes nothing and raises no error.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // Parsed as hex, so "0C" stores 12. FormatException or OverflowException is thrown
                // before assignment, so the field keeps its old value.
                sniffSubratingEventPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                sniffSubratingEventPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Stores a slot count; "0640" stores 1600, which the description reads as 1000 ms.
                sniffSubratingEventPacket.UserFields.MaximumTransmitLatency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                sniffSubratingEventPacket.UserFields.MaximumReceiveLatency = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                sniffSubratingEventPacket.UserFields.MinimumRemoteTimeout = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The list is not rebuilt after a write, so the displayed value updates only on
                // the next UpdateFieldInfoFromPacket.
                sniffSubratingEventPacket.UserFields.MinimumLocalTimeout = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
