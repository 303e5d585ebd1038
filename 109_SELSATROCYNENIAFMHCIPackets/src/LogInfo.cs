/*
 * Turns a Log packet into nine hex field entries and parses edits back into the matching
 * UserFields members. The first five entries are narrow sub-byte fields. They are followed by a
 * sequence number, a 56-bit timestamp, a string length and a variable-length data byte list.
 * Enumerated fields also carry readable names from the nested info helpers on
 * Log.UserFieldsWrapper. UpdatePacketFromFieldInfo matches an index by counting through the same
 * order the entries are added, so both sequences must change together.
 */
namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    using System;
    using System.Collections.Generic;
    using SELSATRO.Framework;

    /// <summary>
    /// SELSATRO.CYNENIA.FMHCI.Packets.LogInfo
    /// class definition
    /// </summary>
    public class LogInfo : PacketInfoBase
    {
        /// <summary>
        /// SELSATRO.CYNENIA.FMHCI.Packets.LogInfo
        /// constructor definition
        /// </summary>
        /// <param name="packet">Packet associated with object instance</param>
        public LogInfo(Log packet) : base(packet)
        {
            // Builds the entries during construction so they match the packet from the start.
            UpdateFieldInfoFromPacket();
        }

        /// <see cref="PacketInfoBase"/>
        public override string Name
        {
            get { return "Log"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override string DisplayGroup
        {
            get { return "Events"; }
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdateFieldInfoFromPacket()
        {
            Log log = (Log)packet;

            fieldInfoList.Clear();
            // Log Type, the three audio fields and Reserved have widths 2, 2, 2, 1 and 1, which
            // total 8.
            fieldInfoList.Add(new PacketFieldInfo("Log Type", "" + Log.UserFieldsWrapper.LogTypeInfo.LogTypeToDescription(), 2, FormatValue(log.UserFields.LogType, 2, false),
                                                  "" + Log.UserFieldsWrapper.LogTypeInfo.LogTypeToString(Log.UserFieldsWrapper.LogTypeInfo.ValueToLogType(log.UserFields.LogType)), "", "3", true, false, false, DataEntryMode.Hex));
            // The audio entries are listed whatever value Log Type holds; only their description
            // says they apply to the AUDIO type.
            fieldInfoList.Add(new PacketFieldInfo("Audio Log Type", "Only used if Log Type is AUDIO (0x02)\r\n\r\n" + Log.UserFieldsWrapper.AudioLogTypeInfo.AudioLogTypeToDescription(), 2, FormatValue(log.UserFields.AudioLogType, 2, false),
                                                  "" + Log.UserFieldsWrapper.AudioLogTypeInfo.AudioLogTypeToString(Log.UserFieldsWrapper.AudioLogTypeInfo.ValueToAudioLogType(log.UserFields.AudioLogType)), "", "3", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Audio Log Sample Rate", "Only used if Log Type is AUDIO (0x02)\r\n\r\n" + Log.UserFieldsWrapper.AudioLogSampleRateInfo.AudioLogSampleRateToDescription(), 2, FormatValue(log.UserFields.AudioLogSampleRate, 2, false),
                                                  "" + Log.UserFieldsWrapper.AudioLogSampleRateInfo.AudioLogSampleRateToString(Log.UserFieldsWrapper.AudioLogSampleRateInfo.ValueToAudioLogSampleRate(log.UserFields.AudioLogSampleRate)), "", "3", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Audio Log Channel Count", "Only used if Log Type is AUDIO (0x02)\r\n\r\n" + Log.UserFieldsWrapper.AudioLogChannelCountInfo.AudioLogChannelCountToDescription(), 1, FormatValue(log.UserFields.AudioLogChannelCount, 1, false),
                                                  "" + Log.UserFieldsWrapper.AudioLogChannelCountInfo.AudioLogChannelCountToString(Log.UserFieldsWrapper.AudioLogChannelCountInfo.ValueToAudioLogChannelCount(log.UserFields.AudioLogChannelCount)), "", "1", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Reserved", "", 1, FormatValue(log.UserFields.Reserved, 1, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Log Sequence Number", "Sequence number is incremented by 1 and goes back to 0 after reaching 0xFF.  Two separate sequence numbers are maintained per Log Type.", 8, FormatValue(log.UserFields.LogSequenceNumber, 8, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            // The timestamp is 56 bits wide, more than a UInt32 can hold, so its parse below uses
            // Convert.ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Log Timestamp", "Timestamp in string format (mmssSSS) not including the terminating null character at the end", 56, FormatValue(log.UserFields.LogTimestamp, 56, false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Log String Length", "Length of log string", 8, FormatValue(log.UserFields.LogStringLength, 8, false),
                                                  "", "", "EB", true, false, false, DataEntryMode.Hex));
            // The data entry's width is LogDataList.Count times 8 and does not depend on the Log
            // String Length value.
            fieldInfoList.Add(new PacketFieldInfo("Log Data", "Either a log message string or raw audio bytes", (log.UserFields.LogDataList.Count * 8), FormatValue(log.UserFields.LogDataList, ((log.UserFields.LogDataList.Count * 8)), false),
                                                  "", "", "", true, false, false, DataEntryMode.Hex));
        }

        /// <see cref="PacketInfoBase"/>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            Log log = (Log)packet;

            var fieldIndex = -1;

            // Pre-incrementing from -1 numbers the entries 0 to 8: index 6 is the timestamp, 8 is
            // the data bytes, and anything above 8 is ignored.
            if (index == ++fieldIndex)
            { log.UserFields.LogType = Convert.ToUInt32(value, 16); return; } //Log Type
            if (index == ++fieldIndex)
            { log.UserFields.AudioLogType = Convert.ToUInt32(value, 16); return; } //Audio Log Type
            if (index == ++fieldIndex)
            { log.UserFields.AudioLogSampleRate = Convert.ToUInt32(value, 16); return; } //Audio Log Sample Rate
            if (index == ++fieldIndex)
            { log.UserFields.AudioLogChannelCount = Convert.ToUInt32(value, 16); return; } //Audio Log Channel Count
            if (index == ++fieldIndex)
            { log.UserFields.Reserved = Convert.ToUInt32(value, 16); return; } //Reserved
            if (index == ++fieldIndex)
            { log.UserFields.LogSequenceNumber = Convert.ToUInt32(value, 16); return; } //Log Sequence Number
            // UInt64 parsing accepts up to 16 hex digits, which covers the 14 needed for 56 bits,
            // so "0123456789ABCD" parses to a single 64-bit number.
            if (index == ++fieldIndex)
            { log.UserFields.LogTimestamp = Convert.ToUInt64(value, 16); return; } //Log Timestamp
            // Changing this value does not resize LogDataList; the data entry keeps its current
            // element count.
            if (index == ++fieldIndex)
            { log.UserFields.LogStringLength = Convert.ToUInt32(value, 16); return; } //Log String Length
            if (index == ++fieldIndex)
            {
                // The helper receives the element count and returns the string that the loop
                // splits into two-character pairs.
                value = AddLeadingZerosAndCheckValueStringLength(value, log.UserFields.LogDataList.Count);

                var i = 0;
                // For "01A2FF" the loop writes 0x01, 0xA2 and 0xFF to elements 0, 1 and 2, then
                // stops when the string is empty.
                while (value.Length > 0)
                {
                    var hexByteValue = value.Substring(0,2);
                    value = value.Remove(0,2);

                    // Elements are replaced in place, so the list keeps its length.
                    log.UserFields.LogDataList[i] = Convert.ToUInt32(hexByteValue, 16);
                    i++;
                }

                return;
            } //Log Data
        }
    }
}
