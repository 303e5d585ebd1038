/*
 * Shows a SlcLogIdQllCisEvtCnt packet as nine ordered, formatted field entries and writes edited
 * hexadecimal text back into its user fields. The constructor fills the list through
 * UpdateFieldInfoFromPacket, which rebuilds it from scratch on every call.
 * UpdatePacketFromFieldInfo finds fields only by list position, so both methods must keep the same
 * order. A write changes the packet alone, and the list shows it after the next rebuild.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdQllCisEvtCntInfo : PacketInfoBase
    {
        public SlcLogIdQllCisEvtCntInfo(SlcLogIdQllCisEvtCnt packet)
            :
            base(packet)
        {
            // Fills the field list during construction, so a new instance is ready to display.
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Slc Log Id Qll Cis Evt Cnt"; } }
        public override String DisplayGroup { get { return "Enhanced Logging"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // The as-cast yields null when the stored packet is not a SlcLogIdQllCisEvtCnt, and
            // the first p.UserFields access then throws.
            SlcLogIdQllCisEvtCnt p = packet as SlcLogIdQllCisEvtCnt;

            // Clearing keeps the list at nine entries no matter how often this method runs.
            fieldInfoList.Clear();

            // Setter index 0. The width given to the entry is passed to FormatValue as well, so
            // the two must agree.
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.SeqNum, 8, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.LogsLostDrop, 8, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.ProdId, 8, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            // Log_Id gets a description from LogIdToDescription and a label made by mapping the
            // raw value through ValueToLogId and then LogIdToString. Only it and Timestamp set the
            // second flag to true.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",
                                                  SlcLogIdQllCisEvtCnt.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
                                                  16,
                                                  FormatValue(p.UserFields.LogId, 16, false),
                                                  SlcLogIdQllCisEvtCnt.UserFieldsWrapper.LogIdInfo.LogIdToString(
                                                    SlcLogIdQllCisEvtCnt.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)),
                                                  "",
                                                  "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.LogFormatLevel, 8, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp",
                                                  "",
                                                  32,
                                                  FormatValue(p.UserFields.Timestamp, 32, false),
                                                  "",
                                                  "",
                                                  "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier",
                                                  "",
                                                  2,
                                                  FormatValue(p.UserFields.SlcFmtSpecifier, 2, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            // This is the only entry with its first flag false. It matches setter index 7, which
            // throws instead of writing.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",
                                                  "",
                                                  6,
                                                  FormatValue(p.UserFields.SlcLogId, 6, false),
                                                  "",
                                                  "",
                                                  "", false, false, false));
            // Event_Counter is the last entry, at index 8.
            fieldInfoList.Add(new PacketFieldInfo("Event_Counter",
                                                  "",
                                                  16,
                                                  FormatValue(p.UserFields.EventCounter, 16, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
        }

        /// <summary>
        /// Parses value as hexadecimal, with an optional 0x prefix, into the field at that list
        /// position. Bad characters throw FormatException and values over 32 bits throw
        /// OverflowException. An index outside 0 to 8 changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            SlcLogIdQllCisEvtCnt p = packet as SlcLogIdQllCisEvtCnt;
            // Beginning at -1 makes the first pre-incremented test compare against 0.
            int i = -1;

            if (index == ++i)
            {
                // For example, "A" stores 10. The value is not checked against the width the list
                // shows.
                p.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.ProdId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // SLC_Log_ID cannot be set. This test still advances i, so EventCounter remains at
                // index 8.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                // Trace: index 8 matches on the ninth test, so "100" sets EventCounter to 256.
                p.UserFields.EventCounter = Convert.ToUInt32(value, 16);
            }
        }
    }
}
