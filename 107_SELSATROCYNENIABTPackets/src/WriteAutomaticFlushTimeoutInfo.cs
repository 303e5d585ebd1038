/*
 * Describes a write-automatic-flush-timeout command as two editable fields, a connection handle
 * and a flush timeout. Edited hex text is written back by list position. The constructor builds
 * the list. UpdatePacketFromFieldInfo's counter must follow the same order as the Add calls: 0
 * handle, 1 timeout.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteAutomaticFlushTimeoutInfo : PacketInfoBase
    {
        public WriteAutomaticFlushTimeoutInfo(WriteAutomaticFlushTimeout packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Write Automatic Flush Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WriteAutomaticFlushTimeout packet = (WriteAutomaticFlushTimeout)this.packet;
            fieldInfoList.Clear();

            // The "0000" and "0EFF" bounds repeat the description's range.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "Specifies which Connection_Handle's Flush Timeout to write to. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)",
                16,
                FormatValue(packet.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.Hexadecimal));

            // Using the description's formula, 0x0640 (1600) means 1600 × 0.625 = 1000 ms, and
            // 0x0000 disables automatic flush. No bound strings are given, so the ranges exist
            // only in the description text.
            fieldInfoList.Add(new PacketFieldInfo("Flush_Timeout",
                "0x0000: Timeout = ∞; No Automatic Flush (default). Flush Timeout = N * 0.625 msec, Size: 11 bits, Range: 0x0001 - 0x07FF, Mandatory Range for Controller: 0x0002 to 0x07FF",
                16,
                FormatValue(packet.UserFields.FlushTimeout, 16),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Hexadecimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteAutomaticFlushTimeout packet = (WriteAutomaticFlushTimeout)base.packet;
            // The counter yields 0 for the handle and 1 for the timeout. Higher indexes fall
            // through and change nothing.
            int inc = -1;

            if (index == ++inc)
            {
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                // "0640" parses as hex to 1600. Non-hex text throws FormatException.
                packet.UserFields.FlushTimeout = Convert.ToUInt32(value, 16);
            }
        }
    }
}
