/*
 * Shows a SlcLogIdQllAltPhyRate packet as twelve ordered, formatted field entries and parses
 * edited hexadecimal text back into its user fields. The constructor fills the list through
 * UpdateFieldInfoFromPacket, which clears it and rebuilds it from the packet's current values.
 * UpdatePacketFromFieldInfo picks its target field by list position alone, so the Add order and
 * the branch order must move together when either one changes. Three entries (Log_Id,
 * Current_Tx_Rate and Current_Rx_Rate) carry a decoded description and label alongside the raw
 * formatted value. Writing a field does not update those labels until the list is rebuilt.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdQllAltPhyRateInfo : PacketInfoBase
    {
        public SlcLogIdQllAltPhyRateInfo(SlcLogIdQllAltPhyRate packet)
            :
            base(packet)
        {
            // Building the list here means callers can read it right after construction.
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Slc Log Id Qll Alt Phy Rate"; } }
        public override String DisplayGroup { get { return "Enhanced Logging"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // An as-cast gives null for any other packet type, so the first p.UserFields access
            // would throw NullReferenceException.
            SlcLogIdQllAltPhyRate p = packet as SlcLogIdQllAltPhyRate;

            // Clearing stops a rebuild from appending a second set of twelve entries, which would
            // shift nothing in the setter but would leave stale entries in the list.
            fieldInfoList.Clear();

            // This entry is index 0 for UpdatePacketFromFieldInfo. Its width number is passed both
            // to the entry and to FormatValue, and later entries follow the same pattern.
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
            // Log_Id's label comes from converting the raw value with ValueToLogId and naming it
            // with LogIdToString, and its description comes from LogIdToDescription. Its second
            // flag is true, as is Timestamp's.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",
                                                  SlcLogIdQllAltPhyRate.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
                                                  16,
                                                  FormatValue(p.UserFields.LogId, 16, false),
                                                  SlcLogIdQllAltPhyRate.UserFieldsWrapper.LogIdInfo.LogIdToString(
                                                    SlcLogIdQllAltPhyRate.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)),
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
            // This entry's first flag is false, while every other entry's is true. It matches
            // setter index 7, which throws rather than writes.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",
                                                  "",
                                                  6,
                                                  FormatValue(p.UserFields.SlcLogId, 6, false),
                                                  "",
                                                  "",
                                                  "", false, false, false));
            // CIS_ID and SubEvent take indexes 8 and 9. The list label is spelled SubEvent, but it
            // writes the Subevent property.
            fieldInfoList.Add(new PacketFieldInfo("CIS_ID",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.CisId, 8, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("SubEvent",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.Subevent, 8, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            // Current_Tx_Rate is decoded through CurrentTxRateInfo: ValueToCurrentTxRate maps the
            // raw value, CurrentTxRateToString names it, and CurrentTxRateToDescription supplies
            // the description.
            fieldInfoList.Add(new PacketFieldInfo("Current_Tx_Rate",
                                                  SlcLogIdQllAltPhyRate.UserFieldsWrapper.CurrentTxRateInfo.CurrentTxRateToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.CurrentTxRate, 8, false),
                                                  SlcLogIdQllAltPhyRate.UserFieldsWrapper.CurrentTxRateInfo.CurrentTxRateToString(
                                                    SlcLogIdQllAltPhyRate.UserFieldsWrapper.CurrentTxRateInfo.ValueToCurrentTxRate(p.UserFields.CurrentTxRate)),
                                                  "",
                                                  "", true, false, false));
            // Current_Rx_Rate is decoded the same way through CurrentRxRateInfo and is the last
            // entry, at index 11.
            fieldInfoList.Add(new PacketFieldInfo("Current_Rx_Rate",
                                                  SlcLogIdQllAltPhyRate.UserFieldsWrapper.CurrentRxRateInfo.CurrentRxRateToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.CurrentRxRate, 8, false),
                                                  SlcLogIdQllAltPhyRate.UserFieldsWrapper.CurrentRxRateInfo.CurrentRxRateToString(
                                                    SlcLogIdQllAltPhyRate.UserFieldsWrapper.CurrentRxRateInfo.ValueToCurrentRxRate(p.UserFields.CurrentRxRate)),
                                                  "",
                                                  "", true, false, false));
        }

        /// <summary>
        /// value is parsed as base 16, with an optional 0x prefix; non-hex text throws
        /// FormatException and results over 32 bits throw OverflowException. An index outside 0 to
        /// 11 matches no branch and returns with the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            SlcLogIdQllAltPhyRate p = packet as SlcLogIdQllAltPhyRate;
            // With i at -1, the first ++i test checks index 0, and each further test checks the
            // next position.
            int i = -1;

            if (index == ++i)
            {
                // For example, "7F" stores 127. Nothing here limits the value to the width the
                // list shows.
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
                // Index 7, SLC_Log_ID, is read-only and throws here. The increment in its test
                // still happens, so the four fields after it stay at 8 to 11.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                p.UserFields.CisId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Subevent = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Trace: index 10 matches on the eleventh test, so "2" sets CurrentTxRate to 2.
                // Its decoded label in the list stays the old one until UpdateFieldInfoFromPacket
                // runs.
                p.UserFields.CurrentTxRate = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.CurrentRxRate = Convert.ToUInt32(value, 16);
            }
        }
    }
}
