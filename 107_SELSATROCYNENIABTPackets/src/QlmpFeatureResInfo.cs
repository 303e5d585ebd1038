/*
 * Turns a QlmpFeatureRes packet into ten hex rows that can be shown and edited, with Q_features as
 * a byte list whose size follows the packet. PacketInfoBase receives the packet in the
 * constructor, and the rows are then built from it. UpdateFieldInfoFromPacket reads the nine fixed
 * fields and then the feature list. UpdatePacketFromFieldInfo writes a single row back, either
 * parsing one hex number or refilling the list two hex digits per entry. The two methods agree
 * only through row order, so any change to one must be mirrored in the other.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QlmpFeatureResInfo : PacketInfoBase
    {
        public QlmpFeatureResInfo(QlmpFeatureRes packet)
            : base(packet)
        {
            // Building the rows here lets a new instance be displayed without a separate refresh
            // call.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Qlmp Feature Res";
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
            QlmpFeatureRes p = (QlmpFeatureRes)this.packet;
            // The list is reset before refilling, so each row index maps to exactly one fresh
            // entry.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, this.FormatValue(p.UserFields.SeqNum, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, this.FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, this.FormatValue(p.UserFields.ProdId, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Log_Id", QlmpFeatureRes.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, this.FormatValue(p.UserFields.LogId, 16, false), QlmpFeatureRes.UserFieldsWrapper.LogIdInfo.LogIdToString(
                                    QlmpFeatureRes.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, this.FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, this.FormatValue(p.UserFields.Timestamp, 32, false), "", "", "", true, true, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, this.FormatValue(p.UserFields.Handle, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            // Minor_Type is the only row with the first flag false. Its setter branch throws
            // rather than writing.
            this.fieldInfoList.Add(new PacketFieldInfo("Minor_Type", QlmpFeatureRes.UserFieldsWrapper.MinorTypeInfo.MinorTypeToDescription(), 8, this.FormatValue(p.UserFields.MinorType, 8, false), QlmpFeatureRes.UserFieldsWrapper.MinorTypeInfo.MinorTypeToString(
                                    QlmpFeatureRes.UserFieldsWrapper.MinorTypeInfo.ValueToMinorType(p.UserFields.MinorType)), "", "", false, false, false, DataEntryMode.HEX));
            this.fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, this.FormatValue(p.UserFields.PduLength, 8, false), "", "", "", true, false, false, DataEntryMode.HEX));
            // The Q_features width is the list count times eight bits. Two entries give 16 bits,
            // and an empty list gives 0. The description and label come from
            // QFeaturesToDescription and from QFeaturesToString applied to ValueToQFeatures.
            this.fieldInfoList.Add(new PacketFieldInfo("Q_features", QlmpFeatureRes.UserFieldsWrapper.QFeaturesInfo.QFeaturesToDescription(), (p.UserFields.QFeaturesList.Count * 8), this.FormatValue(p.UserFields.QFeaturesList, (p.UserFields.QFeaturesList.Count * 8),
                                    false), QlmpFeatureRes.UserFieldsWrapper.QFeaturesInfo.QFeaturesToString(QlmpFeatureRes.UserFieldsWrapper.QFeaturesInfo.ValueToQFeatures(p.UserFields.QFeaturesList)), "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QlmpFeatureRes p = (QlmpFeatureRes)this.packet;

            // Pre-incrementing from -1 makes the first test compare index with 0 and the last with
            // 9. An index outside that range leaves the packet as it is.
            int i = -1;

            if (index == ++i) // Seq_Num
            {
                // Hex text such as "7F" is parsed to 127. Invalid digits throw FormatException and
                // leave the field untouched.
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
                // An edit aimed at index 7 ends here with an exception.
                throw new Exception("Tried to set non-settable field MinorType");
            }
            else if (index == ++i) // PDU_Length
            {
                p.UserFields.PduLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i) // Q_features
            {
                // Only the string returned by AddLeadingZerosAndCheckValueStringLength, given the
                // list count, is split in the loop.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.QFeaturesList.Count);
                int j = 0;

                // The loop removes two characters per pass until the string is empty. For example,
                // "01FF" writes 1 to entry 0 and 255 to entry 1. An odd-length string makes
                // Substring throw on its last pass.
                while (value.Length > 0)
                {
                    string s = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // j counts up from 0 and assignments are made by position only. More pairs
                    // than list entries would index past the end, because the list is not grown.
                    p.UserFields.QFeaturesList[j++] = Convert.ToUInt32(s, 16);
                }
            }
        }
    }
}
