/*
 * Shows a SlcLogIdA2dpTxBufferSizeError packet as an ordered list of named, formatted field
 * entries, and writes edited hexadecimal text back into the packet's user fields. The constructor
 * fills the list at once, and UpdateFieldInfoFromPacket rebuilds it from the packet's current
 * values each time it runs. UpdatePacketFromFieldInfo finds a field by its position in that list,
 * so the order of the Add calls and the order of its branches must change together. Setting a
 * field leaves the list alone, so the text it shows is out of date until the list is rebuilt.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdA2dpTxBufferSizeErrorInfo : PacketInfoBase
    {
        public SlcLogIdA2dpTxBufferSizeErrorInfo(SlcLogIdA2dpTxBufferSizeError packet)
            :
            base(packet)
        {
            // Filling the list here means a new instance can be displayed without a separate call.
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Slc Log Id A2dp Tx Buffer Size Error"; } }
        public override String DisplayGroup { get { return "Enhanced Logging"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // The as-cast yields null if the stored packet is some other type, and the first
            // p.UserFields access below would then throw NullReferenceException.
            SlcLogIdA2dpTxBufferSizeError p = packet as SlcLogIdA2dpTxBufferSizeError;

            // Clearing first lets this method run any number of times without the ten entries
            // piling up as duplicates.
            fieldInfoList.Clear();

            // Each entry passes the same width number to the entry and to FormatValue, so a width
            // change must be made in both places. This entry is index 0 in
            // UpdatePacketFromFieldInfo.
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
            // Unlike the plain entries, Log_Id gets a description from LogIdToDescription and a
            // label made by mapping the raw value through ValueToLogId and then LogIdToString. Its
            // second flag is true, and Timestamp is the only other entry where it is.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",
                                                  SlcLogIdA2dpTxBufferSizeError.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
                                                  16,
                                                  FormatValue(p.UserFields.LogId, 16, false),
                                                  SlcLogIdA2dpTxBufferSizeError.UserFieldsWrapper.LogIdInfo.LogIdToString(
                                                    SlcLogIdA2dpTxBufferSizeError.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)),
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
            // The widths 2 and 6 of this entry and the next add up to the 8 used by the
            // single-byte entries above.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier",
                                                  "",
                                                  2,
                                                  FormatValue(p.UserFields.SlcFmtSpecifier, 2, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            // The first flag is false here and true on every other entry. This is also index 7,
            // the one field that UpdatePacketFromFieldInfo refuses to set.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",
                                                  "",
                                                  6,
                                                  FormatValue(p.UserFields.SlcLogId, 6, false),
                                                  "",
                                                  "",
                                                  "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Bytes_Needed",
                                                  "",
                                                  16,
                                                  FormatValue(p.UserFields.BytesNeeded, 16, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Bytes_Allocated",
                                                  "",
                                                  16,
                                                  FormatValue(p.UserFields.BytesAllocated, 16, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
        }

        /// <summary>
        /// index is a position in fieldInfoList and value is hexadecimal text. Convert.ToUInt32
        /// with base 16 accepts an optional 0x prefix, throws FormatException on non-hex
        /// characters, and throws OverflowException above 32 bits. An index outside 0 to 9 matches
        /// no branch, so the call returns with nothing changed.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            SlcLogIdA2dpTxBufferSizeError p = packet as SlcLogIdA2dpTxBufferSizeError;
            // Starting at -1 and pre-incrementing in each test makes the first branch match index
            // 0, so each branch's index equals the number of branches before it.
            int i = -1;

            if (index == ++i)
            {
                // For example, value "1F" stores 31. The parsed value is stored as it is, with no
                // limit here to the width used in the list.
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
                // Setting SLC_Log_ID throws instead of writing. The test still uses up an
                // increment, so the fields after it keep indexes 8 and 9.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                // Trace: index 8 is reached after nine pre-increments of i (0 through 8), so value
                // "200" sets BytesNeeded to 512.
                p.UserFields.BytesNeeded = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.BytesAllocated = Convert.ToUInt32(value, 16);
            }
        }
    }
}
