/*
 * Exposes a QlmpNotAccepted packet as eleven hex rows for viewing and editing, and writes an
 * edited row back into the matching user field. The constructor gives the packet to PacketInfoBase
 * and builds the rows immediately. UpdateFieldInfoFromPacket lists the shared header fields
 * followed by Q_opcode and Q_Error_Code. UpdatePacketFromFieldInfo walks the same order with a
 * counter to find the field for an index. Keeping the order identical in both methods is what ties
 * a row to its field.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QlmpNotAcceptedInfo : PacketInfoBase
    {
        public QlmpNotAcceptedInfo(QlmpNotAccepted packet)
            : base(packet)
        {
            // this.packet is set by base(packet) before this call, so the first build can read the
            // packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Qlmp Not Accepted";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Enhanced Logging";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            QlmpNotAccepted p = (QlmpNotAccepted)this.packet;
            // Resetting the list first means each refresh yields exactly eleven rows at indices 0
            // to 10.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, this.FormatValue(p.UserFields.SeqNum, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, this.FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, this.FormatValue(p.UserFields.ProdId, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Log_Id", QlmpNotAccepted.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, this.FormatValue(p.UserFields.LogId, 16, false), QlmpNotAccepted.UserFieldsWrapper.LogIdInfo.LogIdToString(
                                    QlmpNotAccepted.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, this.FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, this.FormatValue(p.UserFields.Timestamp, 32, false), "", "", "", true, true, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, this.FormatValue(p.UserFields.Handle, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            // This row's first flag is false, in step with the setter, which throws for index 7.
            this.fieldInfoList.Add(new PacketFieldInfo("Minor_Type", QlmpNotAccepted.UserFieldsWrapper.MinorTypeInfo.MinorTypeToDescription(), 8, this.FormatValue(p.UserFields.MinorType, 8, false), QlmpNotAccepted.UserFieldsWrapper.MinorTypeInfo.MinorTypeToString(
                                    QlmpNotAccepted.UserFieldsWrapper.MinorTypeInfo.ValueToMinorType(p.UserFields.MinorType)), "", "", false, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, this.FormatValue(p.UserFields.PduLength, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Q_opcode", "", 16, this.FormatValue(p.UserFields.QOpcode, 16, false), "", "", "", true, true, false, DataEntryMode.HEX));
            // Q_Error_Code follows Q_opcode at index 10. Both are plain 16-bit rows with no
            // description and no decoded label.
            this.fieldInfoList.Add(new PacketFieldInfo("Q_Error_Code", "", 16, this.FormatValue(p.UserFields.QErrorCode, 16, false), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QlmpNotAccepted p = (QlmpNotAccepted)this.packet;

            // Because i starts at -1 and each test pre-increments it, the tests compare index with
            // 0 to 10 in row order. Any other index matches nothing.
            int i = -1;

            if (index == ++i) // Seq_Num
            {
                // The value is parsed as hex, so "0C" gives 12. Text that is not hex throws
                // FormatException and no field is written.
                p.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Logs_Lost_Drop
            {
                p.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Prod_ID
            {
                p.UserFields.ProdId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Log_Id
            {
                p.UserFields.LogId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Log_Format_Level
            {
                p.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Timestamp
            {
                p.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Handle
            {
                p.UserFields.Handle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Minor_Type
            {
                // Index 7 always throws, so Minor_Type cannot be edited through this method.
                throw new Exception("Tried to set non-settable field MinorType");
            }
            else if (index == ++i) // PDU_Length
            {
                p.UserFields.PduLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Q_opcode
            {
                p.UserFields.QOpcode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Q_Error_Code
            {
                // This is the last branch, at index 10. The parsed value is stored without being
                // cut to 16 bits, so "1FFFF" gives 131071.
                p.UserFields.QErrorCode = Convert.ToUInt32(value, 16);
            }
        }
    }
}
