/*
 * Turns a SlcLogIdAlePeriodicSyncInfo packet into eleven named, formatted entries for display, and
 * parses edited hexadecimal text back into its user fields. The constructor builds the entries
 * right away by calling UpdateFieldInfoFromPacket, which clears and refills the list from the
 * packet's current values. UpdatePacketFromFieldInfo picks the target field by its position in
 * that list, so the Add order and the branch order are one shared contract. A write does not
 * refresh the list, so UpdateFieldInfoFromPacket must run again before the new value shows.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdAlePeriodicSyncInfoInfo : PacketInfoBase
    {
        public SlcLogIdAlePeriodicSyncInfoInfo(SlcLogIdAlePeriodicSyncInfo packet)
            :
            base(packet)
        {
            // Builds the field list during construction, so it exists before any caller asks for
            // it.
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Slc Log Id Ale Periodic Sync Info"; } }
        public override String DisplayGroup { get { return "Enhanced Logging"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // If the stored packet is not a SlcLogIdAlePeriodicSyncInfo, the as-cast gives null
            // and the member access that follows throws.
            SlcLogIdAlePeriodicSyncInfo p = packet as SlcLogIdAlePeriodicSyncInfo;

            // Without this Clear, each rebuild would append another eleven entries after the old
            // ones and break the index mapping the setter relies on.
            fieldInfoList.Clear();

            // Position 0 in this list corresponds to the first branch of
            // UpdatePacketFromFieldInfo. The width number is given both to the entry and to
            // FormatValue, and the two must match.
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
            // Log_Id is decoded: its description comes from LogIdToDescription, and its label from
            // turning the raw value into a LogIdInfo value and then into a string.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",
                                                  SlcLogIdAlePeriodicSyncInfo.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
                                                  16,
                                                  FormatValue(p.UserFields.LogId, 16, false),
                                                  SlcLogIdAlePeriodicSyncInfo.UserFieldsWrapper.LogIdInfo.LogIdToString(
                                                    SlcLogIdAlePeriodicSyncInfo.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)),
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
            // SLC_Log_ID is the only entry here with its first flag false. It matches index 7,
            // which the setter rejects with an exception.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",
                                                  "",
                                                  6,
                                                  FormatValue(p.UserFields.SlcLogId, 6, false),
                                                  "",
                                                  "",
                                                  "", false, false, false));
            // SID and State take widths 4 and 4, which split an 8-wide span in the same way as the
            // 2 and 6 of the two entries above.
            fieldInfoList.Add(new PacketFieldInfo("SID",
                                                  "",
                                                  4,
                                                  FormatValue(p.UserFields.Sid, 4, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            // State is decoded like Log_Id, through ValueToState and StateToString, but its second
            // flag is false, unlike Log_Id and Timestamp.
            fieldInfoList.Add(new PacketFieldInfo("State",
                                                  SlcLogIdAlePeriodicSyncInfo.UserFieldsWrapper.StateInfo.StateToDescription(),
                                                  4,
                                                  FormatValue(p.UserFields.State, 4, false),
                                                  SlcLogIdAlePeriodicSyncInfo.UserFieldsWrapper.StateInfo.StateToString(
                                                    SlcLogIdAlePeriodicSyncInfo.UserFieldsWrapper.StateInfo.ValueToState(p.UserFields.State)),
                                                  "",
                                                  "", true, false, false));
            // Event_Counter is the last entry, at index 10.
            fieldInfoList.Add(new PacketFieldInfo("Event_Counter",
                                                  "",
                                                  16,
                                                  FormatValue(p.UserFields.EventCounter, 16, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
        }

        /// <summary>
        /// value is parsed as base 16 text, with an optional 0x prefix; non-hex text throws
        /// FormatException and anything over 32 bits throws OverflowException. An index below 0 or
        /// above 10 passes every test and nothing is written.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            SlcLogIdAlePeriodicSyncInfo p = packet as SlcLogIdAlePeriodicSyncInfo;
            // i begins at -1 so that the first ++i test compares index with 0. Each later test
            // moves to the next list position.
            int i = -1;

            if (index == ++i)
            {
                // For example, value "0x10" stores 16. The parsed value is not checked against the
                // width the list shows for the field.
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
                // Index 7 cannot be written and raises an exception. Because its test still
                // increments i, SID, State and EventCounter stay at 8, 9 and 10.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                p.UserFields.Sid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Trace: index 9 matches on the tenth test (i from 0 to 9), so value "3" sets
                // State to 3. The list label for State changes only after the list is rebuilt.
                p.UserFields.State = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.EventCounter = Convert.ToUInt32(value, 16);
            }
        }
    }
}
