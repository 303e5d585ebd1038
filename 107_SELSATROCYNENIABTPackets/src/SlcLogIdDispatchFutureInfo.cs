/*
 * Presents one SlcLogIdDispatchFuture packet as an ordered list of named fields and writes edits
 * from that list back into the packet. The constructor fills the list at once.
 * UpdateFieldInfoFromPacket rebuilds fieldInfoList from the packet's UserFields.
 * UpdatePacketFromFieldInfo takes a list position and a hex string and sets the matching member.
 * Both methods rely on one shared order: the position of each Add call is the index the else-if
 * chain tests for, so SLC_Log_ID sits at 7 in both.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdDispatchFutureInfo : PacketInfoBase
    {
        /// <summary>
        /// The packet is upcast only to reach the PacketBase constructor; the methods below read
        /// the inherited packet member and cast it back to SlcLogIdDispatchFuture.
        /// </summary>
        public SlcLogIdDispatchFutureInfo(SlcLogIdDispatchFuture packet)
            : base((PacketBase)packet)
        {
            // Fills the list as soon as the base constructor returns, so a new object needs no
            // separate refresh before it is displayed.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Slc Log Id Dispatch Future"; }
        }

        /// <summary>
        /// Shares this group string with the other SlcLogIdDispatch info classes alongside it.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Rebuilds the list from scratch with fourteen entries, one per UserFields member. Each
        /// entry pairs a name and a size with the value formatted by FormatValue at that same size.
        /// Log_Id, SLC_Log_ID and Opcode also get lookup text.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Throws InvalidCastException if packet holds any other packet type.
            SlcLogIdDispatchFuture slcLogIdDispatchFuturePacket = (SlcLogIdDispatchFuture)packet;

            // Without this, each refresh would append a second set of entries after the old ones
            // instead of replacing them.
            fieldInfoList.Clear();
            //                                         Field name  Group  Size                        Value                                                Disp                                            Edit/Combo Values  Embedded Info  Editable?                   Hex?   End Group?
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num",         "",    8,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.SeqNum, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop",  "",    8,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.LogsLostDrop, 8, false),                              "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID",         "",    8,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.ProdId, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // The second argument, under the header's Group column, is LogIdToDescription(). It
            // takes no argument, so it is the same for every packet. The Disp slot gets the raw
            // value mapped by ValueToLogId and then LogIdToString. Hex? is set here.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",          SlcLogIdDispatchFuture.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),       16,  FormatValue(slcLogIdDispatchFuturePacket.UserFields.LogId, 16, false),          SlcLogIdDispatchFuture.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdDispatchFuture.UserFieldsWrapper.LogIdInfo.ValueToLogId(slcLogIdDispatchFuturePacket.UserFields.LogId)),         "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",    8,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.LogFormatLevel, 8, false),                            "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // The widest entry at 32, and the only entry besides Log_Id with Hex? set.
            fieldInfoList.Add(new PacketFieldInfo("Timestamp",       "",    32,  FormatValue(slcLogIdDispatchFuturePacket.UserFields.Timestamp, 32, false),                                "",                                             "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            // SLC_Fmt_Specifier (2) and SLC_Log_ID (6) together take 8, the same size as the
            // Opcode entry after them.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier","",    2,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.SlcFmtSpecifier, 2, false),                           "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Index 7 is the only entry with Editable? false; the edit method throws for this
            // index instead of writing.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",      SlcLogIdDispatchFuture.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToDescription(),  6,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.SlcLogId, 6, false),             SlcLogIdDispatchFuture.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToString(SlcLogIdDispatchFuture.UserFieldsWrapper.SlcLogIdInfo.ValueToSlcLogId(slcLogIdDispatchFuturePacket.UserFields.SlcLogId)),            "",                ""    ,   false                     , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Opcode",          SlcLogIdDispatchFuture.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),     8,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.Opcode, 8, false),             SlcLogIdDispatchFuture.UserFieldsWrapper.OpcodeInfo.OpcodeToString(SlcLogIdDispatchFuture.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(slcLogIdDispatchFuturePacket.UserFields.Opcode)),                               "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Priority",        "",    8,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.Priority, 8, false),                                  "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Reserved",        "",    8,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.Reserved, 8, false),                                  "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Blackout, Slots and Piconet, with sizes 1, 4 and 3, also add up to 8.
            fieldInfoList.Add(new PacketFieldInfo("Blackout",        "",    1,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.Blackout, 1, false),                                  "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Slots",           "",    4,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.Slots, 4, false),                                     "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Piconet",         "",    3,   FormatValue(slcLogIdDispatchFuturePacket.UserFields.Piconet, 3, false),                                   "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
        }

        /// <summary>
        /// Writes one edited value into the packet. The value is parsed as hexadecimal, so "1F"
        /// stores 31. Text that is not hex makes Convert throw FormatException, and a value above
        /// FFFFFFFF throws OverflowException; in both cases this happens before any member is
        /// assigned. An index outside 0 to 13 matches no branch and changes nothing. fieldInfoList
        /// is not rebuilt here, so the shown text lags until UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SlcLogIdDispatchFuture slcLogIdDispatchFuturePacket = (SlcLogIdDispatchFuture)packet;

            // i starts at -1 and each test pre-increments it, so the branches compare against 0,
            // 1, 2 in turn. With index 2 the first two tests fail and the third sets ProdId.
            int i = -1;
            if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.LogId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // SLC_Log_ID is shown as not editable and throws here. The branch must still exist
                // at this spot so that Opcode and the rest keep their indexes 8 to 13.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.Opcode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.Priority = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.Reserved = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.Blackout = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchFuturePacket.UserFields.Slots = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 13. A field added to the list needs a branch here at the same position.
                slcLogIdDispatchFuturePacket.UserFields.Piconet = Convert.ToUInt32(value, 16);
            }
        }
    }
}
