/*
 * Shows a SlcLogIdDispatchHandle packet as ten ordered, formatted field entries and writes edited
 * hexadecimal text back into its user fields. The constructor calls UpdateFieldInfoFromPacket,
 * which rebuilds the whole list from the packet each time it runs. UpdatePacketFromFieldInfo finds
 * a field only by its list position, so reordering, adding or removing an entry must be mirrored
 * in its branches. Writes go only to the packet, and the list shows them after the next rebuild.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SlcLogIdDispatchHandleInfo : PacketInfoBase
    {
        public SlcLogIdDispatchHandleInfo(SlcLogIdDispatchHandle packet)
            :
            base(packet)
        {
            // Gives the new instance a filled field list without any further call.
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Slc Log Id Dispatch Handle"; } }
        public override String DisplayGroup { get { return "Enhanced Logging"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // The as-cast returns null for a packet of another type, which would make the next
            // p.UserFields access throw.
            SlcLogIdDispatchHandle p = packet as SlcLogIdDispatchHandle;

            // Clearing keeps repeated rebuilds at exactly ten entries, so positions stay aligned
            // with the setter's branches.
            fieldInfoList.Clear();

            // This entry is index 0 for the setter. Each entry's width number also goes to
            // FormatValue, so the two must be kept the same.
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
            // Log_Id carries a description from LogIdToDescription and a label made by mapping the
            // raw value with ValueToLogId and naming it with LogIdToString. Its second flag is
            // true, as is Timestamp's.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",
                                                  SlcLogIdDispatchHandle.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
                                                  16,
                                                  FormatValue(p.UserFields.LogId, 16, false),
                                                  SlcLogIdDispatchHandle.UserFieldsWrapper.LogIdInfo.LogIdToString(
                                                    SlcLogIdDispatchHandle.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)),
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
            // The first flag is false only on this entry. It lines up with index 7, the setter's
            // single rejected field.
            fieldInfoList.Add(new PacketFieldInfo("SLC_Log_ID",
                                                  "",
                                                  6,
                                                  FormatValue(p.UserFields.SlcLogId, 6, false),
                                                  "",
                                                  "",
                                                  "", false, false, false));
            // Opcode is decoded into a description and a label through OpcodeInfo, with the same
            // value-to-name-to-string chain used for Log_Id.
            fieldInfoList.Add(new PacketFieldInfo("Opcode",
                                                  SlcLogIdDispatchHandle.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Opcode, 8, false),
                                                  SlcLogIdDispatchHandle.UserFieldsWrapper.OpcodeInfo.OpcodeToString(
                                                    SlcLogIdDispatchHandle.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)),
                                                  "",
                                                  "", true, false, false));
            // HCI_Handle closes the list at index 9.
            fieldInfoList.Add(new PacketFieldInfo("HCI_Handle",
                                                  "",
                                                  8,
                                                  FormatValue(p.UserFields.HciHandle, 8, false),
                                                  "",
                                                  "",
                                                  "", true, false, false));
        }

        /// <summary>
        /// Parses value as hexadecimal and stores it in the field at position index of the list. A
        /// 0x prefix is accepted; bad characters throw FormatException and values over 32 bits
        /// throw OverflowException. Indexes outside 0 to 9 fall through every test and change
        /// nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            SlcLogIdDispatchHandle p = packet as SlcLogIdDispatchHandle;
            // Starting at -1 and pre-incrementing makes the branches match indexes 0, 1, 2 and so
            // on, in order.
            int i = -1;

            if (index == ++i)
            {
                // For example, "FF" stores 255. The value is stored without checking it against
                // the list's width for the field.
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
                // SLC_Log_ID cannot be set and throws. Its test still advances i, so Opcode and
                // HciHandle keep indexes 8 and 9.
                throw new Exception("Tried to set non-settable field SlcLogId");
            }
            else if (index == ++i)
            {
                // Trace: index 8 matches on the ninth test, so "2A" sets Opcode to 42. The decoded
                // label refreshes only when UpdateFieldInfoFromPacket runs again.
                p.UserFields.Opcode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.HciHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
