/*
 * Presents a PlatformDisableUart packet as an editable list of fields and writes edited text back
 * into it. UpdateFieldInfoFromPacket rebuilds fieldInfoList from the packet's UserFields.
 * UpdatePacketFromFieldInfo maps a field position back to the matching UserFields member, so
 * position 0 is Flags and 1 is Time in both methods.
 */
using System;
using SELSATRO.Framework;
using QC;
using QC.QMSL;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>Implements the Platform Disable Uart Info class.</summary>
    public class PlatformDisableUartInfo : PacketInfoBase
    {
        /// <summary>
        /// Platform Disable Uart Info initializer.
        /// </summary>
        /// <param name="packet"></param>
        public PlatformDisableUartInfo(PlatformDisableUart packet) :
            base(packet)
        {
            // Fills fieldInfoList during construction, so the field list shows the packet's
            // current values before any caller reads it.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name
        /// </summary>
        public override String Name
        {
            get { return "Platform Disable Uart"; }
        }

        /// <summary>
        /// Display Group
        /// </summary>
        public override String DisplayGroup
        {
            get { return "Vendor Specific Packets"; }
        }

        /// <summary>
        /// Update Field Info From Packet
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            PlatformDisableUart myPacket = (PlatformDisableUart)packet;
            // Clearing first makes repeated calls rebuild the two entries instead of appending
            // duplicates.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo(
                "Flags", 
                "Flags", 
                32, 
                FormatValue(myPacket.UserFields.Flags, 32), 
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));
            fieldInfoList.Add(new PacketFieldInfo(
                "Time", 
                "Time to turn off UART in milliseconds. 0xFFFFFFFF to turn off indefinitely", 
                32, 
                FormatValue(myPacket.UserFields.Time, 32), 
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Decimal));
        }

        /// <summary>
        /// Update packet from field info.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public override void UpdatePacketFromFieldInfo(Int32 index, String value)
        {
            PlatformDisableUart myPacket = (PlatformDisableUart)packet;
            Int32 i = -1;
            // i starts at -1 and is pre-incremented before each test, so the checks compare index
            // against 0 and then 1, in the same order the fields were added. An index outside that
            // range changes nothing.
            if(index == ++i)
            {
               myPacket.UserFields.Flags = Convert.ToUInt32(value, 16);
               return;
            }
            if(index == ++i)
            {
               // The text is read as hexadecimal, so "FFFFFFFF" gives 0xFFFFFFFF (4294967295).
               // Non-hex text throws FormatException.
               myPacket.UserFields.Time = Convert.ToUInt32(value, 16);
               return;
            }
        }
    }
}
