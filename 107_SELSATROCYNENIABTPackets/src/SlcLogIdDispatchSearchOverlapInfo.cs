/*
 * Lets the framework show and edit one SlcLogIdDispatchSearchOverlap packet as nine ordered
 * fields. UpdateFieldInfoFromPacket, which the constructor also runs, replaces fieldInfoList with
 * entries built from the packet's UserFields. UpdatePacketFromFieldInfo maps a list position back
 * to a member and stores a hex-parsed value. The list ends at Opcode, so valid positions run from
 * 0 to 8, and position 7 is refused.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdDispatchSearchOverlapInfo : PacketInfoBase
    {
        /// <summary>
        /// Casting to PacketBase selects the base constructor; later the methods cast the inherited
        /// packet member back to SlcLogIdDispatchSearchOverlap.
        /// </summary>
        public SlcLogIdDispatchSearchOverlapInfo(SlcLogIdDispatchSearchOverlap packet)
            : base((PacketBase)packet)
        {
            // The list is populated during construction, not on first use.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Slc Log Id Dispatch Search Overlap"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Replaces the list with nine entries whose sizes total 96. Each size is also the width
        /// handed to FormatValue for that entry's value.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SlcLogIdDispatchSearchOverlap slcLogIdDispatchSearchOverlapPacket = (SlcLogIdDispatchSearchOverlap)packet;

            // Emptying the list first keeps indexes 0 to 8 pointing at this refresh's entries
            // rather than at older ones.
            fieldInfoList.Clear();
            //                                         Field name  Group  Size                        Value                                                Disp                                            Edit/Combo Values  Embedded Info  Editable?                   Hex?   End Group?
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num",         "",    8,   FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.SeqNum, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop",  "",    8,   FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.LogsLostDrop, 8, false),                              "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID",         "",    8,   FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.ProdId, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // For Log_Id, the Group slot gets the argument-free LogIdToDescription() text, and the
            // Disp slot gets the name from ValueToLogId and LogIdToString. Hex? is true.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",          SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),       16,  FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.LogId, 16, false),          SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.LogIdInfo.ValueToLogId(slcLogIdDispatchSearchOverlapPacket.UserFields.LogId)),         "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",    8,   FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.LogFormatLevel, 8, false),                            "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Timestamp is the other entry with Hex? set.
            fieldInfoList.Add(new PacketFieldInfo("Timestamp",       "",    32,  FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.Timestamp, 32, false),                                "",                                             "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier","",    2,   FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.SlcFmtSpecifier, 2, false),                           "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Index 7 has Editable? false and matches the branch that throws in the edit method.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",      SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToDescription(),  6,   FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.SlcLogId, 6, false),             SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToString(SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.SlcLogIdInfo.ValueToSlcLogId(slcLogIdDispatchSearchOverlapPacket.UserFields.SlcLogId)),            "",                ""    ,   false                     , false, false                                  , DataEntryMode.LogDefault));
            // Index 8, the last entry. Its display text is found with ValueToOpcode and then
            // OpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Opcode",          SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),     8,   FormatValue(slcLogIdDispatchSearchOverlapPacket.UserFields.Opcode, 8, false),             SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.OpcodeInfo.OpcodeToString(SlcLogIdDispatchSearchOverlap.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(slcLogIdDispatchSearchOverlapPacket.UserFields.Opcode)),                               "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
        }

        /// <summary>
        /// Parses value as hexadecimal and assigns it to the member at position index, so index 4
        /// with "3" sets LogFormatLevel to 3. Bad hex text throws FormatException, and values above
        /// FFFFFFFF throw OverflowException. An index above 8 changes nothing. The list is not
        /// refreshed by this call.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SlcLogIdDispatchSearchOverlap slcLogIdDispatchSearchOverlapPacket = (SlcLogIdDispatchSearchOverlap)packet;

            // Pre-incremented in each test, so the chain visits 0, 1, 2 and onward in Add order.
            int i = -1;
            if (index == ++i)
            {
                slcLogIdDispatchSearchOverlapPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchOverlapPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchOverlapPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchOverlapPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchOverlapPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchOverlapPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchOverlapPacket.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Position 7 throws instead of writing, but it must stay in the chain so that
                // Opcode remains at 8.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                // The last branch; any index not matched above falls through silently.
                slcLogIdDispatchSearchOverlapPacket.UserFields.Opcode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
