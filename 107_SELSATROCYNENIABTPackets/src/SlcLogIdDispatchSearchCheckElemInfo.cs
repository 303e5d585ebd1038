/*
 * Maps one SlcLogIdDispatchSearchCheckElem packet to an ordered list of eleven named fields for
 * display and editing, and writes edited hex strings back into its UserFields. The constructor
 * builds the list. UpdateFieldInfoFromPacket rebuilds it from the packet, and
 * UpdatePacketFromFieldInfo picks the member to set by the entry's position. The Add order and the
 * else-if order must stay identical, since position is the only link between a list entry and the
 * member it edits.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdDispatchSearchCheckElemInfo : PacketInfoBase
    {
        /// <summary>
        /// Upcasts only to call the PacketBase constructor; both methods read the inherited packet
        /// member back as SlcLogIdDispatchSearchCheckElem.
        /// </summary>
        public SlcLogIdDispatchSearchCheckElemInfo(SlcLogIdDispatchSearchCheckElem packet)
            : base((PacketBase)packet)
        {
            // Builds the list during construction, so it is ready before any caller asks for it.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Slc Log Id Dispatch Search Check Elem"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Clears and refills the list with eleven entries. It ends with Priority and RefTime,
        /// sizes 8 and 16, which bring the total of the Size column to 120.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SlcLogIdDispatchSearchCheckElem slcLogIdDispatchSearchCheckElemPacket = (SlcLogIdDispatchSearchCheckElem)packet;

            // Clearing keeps a repeat call from stacking a second copy of the entries behind the
            // first.
            fieldInfoList.Clear();
            //                                         Field name  Group  Size                        Value                                                Disp                                            Edit/Combo Values  Embedded Info  Editable?                   Hex?   End Group?
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num",         "",    8,   FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.SeqNum, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop",  "",    8,   FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.LogsLostDrop, 8, false),                              "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID",         "",    8,   FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.ProdId, 8, false),                                    "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // The Group slot carries LogIdToDescription(), which is fixed for all packets. The
            // Disp slot gets the raw LogId mapped through ValueToLogId and then LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",          SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),       16,  FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.LogId, 16, false),          SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.LogIdInfo.ValueToLogId(slcLogIdDispatchSearchCheckElemPacket.UserFields.LogId)),         "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",    8,   FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.LogFormatLevel, 8, false),                            "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp",       "",    32,  FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.Timestamp, 32, false),                                "",                                             "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier","",    2,   FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.SlcFmtSpecifier, 2, false),                           "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Index 7 is the one entry with Editable? false; the edit method throws rather than
            // set SlcLogId.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",      SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToDescription(),  6,   FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.SlcLogId, 6, false),             SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.SlcLogIdInfo.SlcLogIdToString(SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.SlcLogIdInfo.ValueToSlcLogId(slcLogIdDispatchSearchCheckElemPacket.UserFields.SlcLogId)),            "",                ""    ,   false                     , false, false                                  , DataEntryMode.LogDefault));
            // Opcode text comes from ValueToOpcode and then OpcodeToString, the same two-step
            // lookup used for Log_Id.
            fieldInfoList.Add(new PacketFieldInfo("Opcode",          SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),     8,   FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.Opcode, 8, false),             SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.OpcodeInfo.OpcodeToString(SlcLogIdDispatchSearchCheckElem.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(slcLogIdDispatchSearchCheckElemPacket.UserFields.Opcode)),                               "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            fieldInfoList.Add(new PacketFieldInfo("Priority",        "",    8,   FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.Priority, 8, false),                                  "",                                             "",                ""    ,   true                      , false, false                                  , DataEntryMode.LogDefault));
            // Index 10, the last entry. Hex? is set here, as it is on Log_Id and Timestamp.
            fieldInfoList.Add(new PacketFieldInfo("RefTime",         "",    16,  FormatValue(slcLogIdDispatchSearchCheckElemPacket.UserFields.Reftime, 16, false),                                 "",                                             "",                ""    ,   true                      , true , false                                  , DataEntryMode.LogDefault));
        }

        /// <summary>
        /// Sets the UserFields member at list position index from value read as base-16, so "A0"
        /// stores 160. Non-hex text throws FormatException, and anything above FFFFFFFF throws
        /// OverflowException, before the member changes. Positions past 10 or below 0 fall through
        /// every branch and are ignored. The list itself stays as it was until
        /// UpdateFieldInfoFromPacket is called again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SlcLogIdDispatchSearchCheckElem slcLogIdDispatchSearchCheckElemPacket = (SlcLogIdDispatchSearchCheckElem)packet;

            // Starts one below the first index. Each ++i in the chain advances to the next
            // position only while earlier tests fail.
            int i = -1;
            if (index == ++i)
            {
                slcLogIdDispatchSearchCheckElemPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchCheckElemPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchCheckElemPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchCheckElemPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchCheckElemPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 5, reached only after the tests against 0 to 4 have failed.
                slcLogIdDispatchSearchCheckElemPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchCheckElemPacket.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Keeps position 7 occupied so that Opcode, Priority and Reftime stay at 8, 9 and
                // 10.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchCheckElemPacket.UserFields.Opcode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                slcLogIdDispatchSearchCheckElemPacket.UserFields.Priority = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 10 writes Reftime, the member shown under the list name RefTime.
                slcLogIdDispatchSearchCheckElemPacket.UserFields.Reftime = Convert.ToUInt32(value, 16);
            }
        }
    }
}
