using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Class containing useful information about Advertising Channel Map
    /// </summary>
    public static class AdvertisingChannelMapInfo
    {
        /// <summary>
        /// Convert value into Advertising Channel Map
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static AdvertisingChannelMapEnumCollection ValueToAdvertisingChannelMap(uint value)
        {
            // Bit 0 maps to channel 37, bit 1 to 38 and bit 2 to 39; any higher bits are ignored.
            // For example 0x05 gives channels 37 and 39 on and 38 off.
            return new AdvertisingChannelMapEnumCollection() { Channel37ShallBeUsed = EnableBitInfo.ValueToEnableBit((value & 0x01)), Channel38ShallBeUsed = EnableBitInfo.ValueToEnableBit((value & 0x02) >> 1), Channel39ShallBeUsed = EnableBitInfo.ValueToEnableBit((value & 0x04) >> 2) };
        }

        /// <summary>
        /// Convert Advertising Channel Map into value
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static uint AdvertisingChannelMapToValue(AdvertisingChannelMapEnumCollection enumCollection)
        {
            uint value = 0;
            // Each EnableBitToValue result is shifted into its own bit, so the packed value is the
            // reverse of the parse above, e.g. 37 and 39 on gives 0x05.
            value |= EnableBitInfo.EnableBitToValue(enumCollection.Channel37ShallBeUsed);
            value |= EnableBitInfo.EnableBitToValue(enumCollection.Channel38ShallBeUsed) << 1;
            value |= EnableBitInfo.EnableBitToValue(enumCollection.Channel39ShallBeUsed) << 2;
            return value;
        }

        /// <summary>
        /// Convert Advertising Channel Map into string
        /// </summary>
        /// <param name="enumCollection"></param>
        /// <returns></returns>
        public static string AdvertisingChannelMapToString(AdvertisingChannelMapEnumCollection enumCollection)
        {
            // Each line ends in CRLF and the trailing break is trimmed, so the caller gets three
            // lines with no final newline.
            string text = "";
            text += "Channel 37 shall be used: " + EnableBitInfo.EnableBitToString(enumCollection.Channel37ShallBeUsed) + "\r\n";
            text += "Channel 38 shall be used: " + EnableBitInfo.EnableBitToString(enumCollection.Channel38ShallBeUsed) + "\r\n";
            text += "Channel 39 shall be used: " + EnableBitInfo.EnableBitToString(enumCollection.Channel39ShallBeUsed) + "\r\n";
            return text.TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Convert Advertising Channel Map into a short string for displaying as tooltip
        /// </summary>
        /// <returns></returns>
        public static string AdvertisingChannelMapToDescription()
        {
            // Unlike the ToString method, this text keeps the trailing newline that AppendLine
            // adds.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bit 0: Channel 37 shall be used");
            sb.AppendLine("Bit 1: Channel 38 shall be used");
            sb.AppendLine("Bit 2: Channel 39 shall be used");
            sb.AppendLine("Bits 7-3: Reserved for future use");
            return sb.ToString();
        }
    }
}
