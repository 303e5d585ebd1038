/*
 * Turns one SlcLogIdDispatchSearchPrioElem packet into eleven ordered, named field entries and
 * applies edits made to those entries back to the packet. The constructor calls
 * UpdateFieldInfoFromPacket to fill fieldInfoList from UserFields. UpdatePacketFromFieldInfo
 * receives an entry position and hex text and updates the member that position names. Because
 * positions are all that tie the two methods together, reordering or inserting a field means
 * changing both in step.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdDispatchSearchPrioElemInfo : PacketInfoBase
    {
        /// <summary>
        /// The upcast only satisfies the PacketBase constructor. Both methods later cast the
        /// inherited packet member to SlcLogIdDispatchSearchPrioElem and throw InvalidCastException
        /// on any other type.
        /// </summary>
        public SlcLogIdDispatchSearchPrioElemInfo(SlcLogIdDispatchSearchPrioElem packet)
            : base((PacketBase)packet)
        {
            // Ensures the list exists from construction onward.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Slc Log Id Dispatch Search Prio Elem"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Discards the old list and adds eleven entries whose sizes run from 2 to 32 and sum to
        /// 120. On each line, FormatValue gets the same size as the Size column.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SlcLogIdDispatchSearchPrioElem slcLogIdDispatchSearchPrioElemPacket = (SlcLogIdDispatchSearchPrioElem)packet;

            // Without this clear, a second call would leave the previous entries at indexes 0 to
            // 10 and append the new ones from 11 onward.
            fieldInfoList.Clear();
            //                                         Field name  Group  Size                        Value                                                Disp                                            Edit/Combo Values  Embedded Info  Editable?                   Hex?   End Group?
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num",         "",    8,   FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.SeqNum, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop",  "",    8,   FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.LogsLostDrop, 8, false),                              "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID",         "",    8,   FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.ProdId, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // The Group slot gets LogIdToDescription(), which does not depend on the packet. The
            // Disp slot gets ValueToLogId applied to the raw LogId, then LogIdToString. Hex? is
            // set, as it is only for Log_Id, Timestamp and RefTime.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",          SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),       16,  FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.LogId, 16, false),          SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.LogIdInfo.ValueToLogId(slcLogIdDispatchSearchPrioElemPacket.UserFields.LogId)),         "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",    8,   FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.LogFormatLevel, 8, false),                            "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp",       "",    32,  FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.Timestamp, 32, false),                                "",                                             "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier","",    2,   FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.SlcFmtSpecifier, 2, false),                           "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // SLC_Log_ID is the sole entry with Editable? false, matching the throwing branch at
            // the same position in the edit method.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",      SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToDescription(),  6,   FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.SlcLogId, 6, false),             SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToString(SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.SlcLogIdInfo.ValueToSlcLogId(slcLogIdDispatchSearchPrioElemPacket.UserFields.SlcLogId)),            "",                ""    ,   false                     , false, false                                  , DataEntryMode.LogDefault));
            // Opcode uses the same value-to-name lookup as Log_Id, through ValueToOpcode and
            // OpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Opcode",          SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),     8,   FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.Opcode, 8, false),             SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.OpcodeInfo.OpcodeToString(SlcLogIdDispatchSearchPrioElem.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(slcLogIdDispatchSearchPrioElemPacket.UserFields.Opcode)),                               "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Priority",        "",    8,   FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.Priority, 8, false),                                  "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Entry 10 shows the Reftime member under the name RefTime.
            fieldInfoList.Add(new PacketFieldInfo("RefTime",         "",    16,  FormatValue(slcLogIdDispatchSearchPrioElemPacket.UserFields.Reftime, 16, false),                                 "",                                             "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
        }

        /// <summary>
        /// Reads value as base-16 and stores it in the UserFields member for position index; index
        /// 9 with "7" sets Priority to 7. Invalid hex throws FormatException, values over FFFFFFFF
        /// throw OverflowException, and an index outside 0 to 10 is ignored. The edited entry's
        /// text is refreshed only when UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SlcLogIdDispatchSearchPrioElem slcLogIdDispatchSearchPrioElemPacket = (SlcLogIdDispatchSearchPrioElem)packet;

            // Each ++i in the chain moves one position forward, so the n-th branch tests index n,
            // counting from 0.
            int i = -1;
            if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Position 7 throws. Removing this branch would shift Opcode, Priority and Reftime
                // down by one and make them disagree with the list.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.Opcode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchPrioElemPacket.UserFields.Priority = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 10, the final position handled.
                slcLogIdDispatchSearchPrioElemPacket.UserFields.Reftime = Convert.ToUInt32(value, 16);
            }
        }
    }
}
