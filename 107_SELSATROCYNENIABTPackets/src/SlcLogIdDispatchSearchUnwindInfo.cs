/*
 * Exposes one SlcLogIdDispatchSearchUnwind packet as nine ordered field entries that can be shown
 * and edited. UpdateFieldInfoFromPacket, which the constructor runs once, rebuilds fieldInfoList
 * from the packet's UserFields. UpdatePacketFromFieldInfo takes an entry position and a hex string
 * and sets the member at that position. The two methods agree only through order, so positions 0
 * to 8 name the same fields in both, and position 7 cannot be written.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdDispatchSearchUnwindInfo : PacketInfoBase
    {
        /// <summary>
        /// The PacketBase cast just chooses the base constructor; the methods below cast packet
        /// back to SlcLogIdDispatchSearchUnwind.
        /// </summary>
        public SlcLogIdDispatchSearchUnwindInfo(SlcLogIdDispatchSearchUnwind packet)
            : base((PacketBase)packet)
        {
            // Populates the list before the object is handed out.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Slc Log Id Dispatch Search Unwind"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Rebuilds nine entries ending at Opcode, with sizes totalling 96. Each value is formatted
        /// at its own entry's size.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SlcLogIdDispatchSearchUnwind slcLogIdDispatchSearchUnwindPacket = (SlcLogIdDispatchSearchUnwind)packet;

            // Clearing prevents a repeat call from growing the list to eighteen entries with the
            // stale ones first.
            fieldInfoList.Clear();
            //                                         Field name  Group  Size                        Value                                                Disp                                            Edit/Combo Values  Embedded Info  Editable?                   Hex?   End Group?
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num",         "",    8,   FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.SeqNum, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop",  "",    8,   FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.LogsLostDrop, 8, false),                              "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID",         "",    8,   FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.ProdId, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // The Group slot gets the packet-independent LogIdToDescription(), and the Disp slot
            // gets the name looked up by ValueToLogId and LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",          SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),       16,  FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.LogId, 16, false),          SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.LogIdInfo.ValueToLogId(slcLogIdDispatchSearchUnwindPacket.UserFields.LogId)),         "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",    8,   FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.LogFormatLevel, 8, false),                            "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Timestamp, size 32, shares Hex? true only with Log_Id in this list.
            fieldInfoList.Add(new PacketFieldInfo("Timestamp",       "",    32,  FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.Timestamp, 32, false),                                "",                                             "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier","",    2,   FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.SlcFmtSpecifier, 2, false),                           "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Editable? is false here, the only such entry; the edit method throws at this index.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",      SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToDescription(),  6,   FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.SlcLogId, 6, false),             SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToString(SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.SlcLogIdInfo.ValueToSlcLogId(slcLogIdDispatchSearchUnwindPacket.UserFields.SlcLogId)),            "",                ""    ,   false                     , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Opcode",          SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),     8,   FormatValue(slcLogIdDispatchSearchUnwindPacket.UserFields.Opcode, 8, false),             SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.OpcodeInfo.OpcodeToString(SlcLogIdDispatchSearchUnwind.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(slcLogIdDispatchSearchUnwindPacket.UserFields.Opcode)),                               "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
        }

        /// <summary>
        /// Parses value in base 16 and writes the member chosen by index; for example, index 0 with
        /// "FF" sets SeqNum to 255. Non-hex input throws FormatException, and anything above
        /// FFFFFFFF throws OverflowException. Indexes outside 0 to 8 do nothing. The list keeps its
        /// old text until it is rebuilt.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SlcLogIdDispatchSearchUnwind slcLogIdDispatchSearchUnwindPacket = (SlcLogIdDispatchSearchUnwind)packet;

            // Begins at -1 so that the first pre-increment yields 0, the first list position.
            int i = -1;
            if (index == ++i)
            {
                slcLogIdDispatchSearchUnwindPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchUnwindPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchUnwindPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchUnwindPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchUnwindPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchUnwindPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchUnwindPacket.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Throws for SLC_Log_ID but holds position 7, so that Opcode stays at 8.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                // The last handled position; a new field needs a new branch after this one.
                slcLogIdDispatchSearchUnwindPacket.UserFields.Opcode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
