/*
 * Presents a DbfwScoDebugInfo packet as an ordered list of 35 field descriptors and writes user
 * edits back into the packet. The constructor fills the list, and UpdateFieldInfoFromPacket
 * rebuilds it from the packet's UserFields. UpdatePacketFromFieldInfo takes a position in that
 * list plus hex text and stores the parsed number in the matching field. The two methods are
 * linked only by position: entry k of the list and the k-th if-branch of the setter must name the
 * same field. Adding, removing or reordering a field therefore means changing both in step.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// packet, fieldInfoList and FormatValue are not declared here and come from PacketInfoBase;
    /// this class only fixes the field layout for one packet type.
    /// </summary>
    public class DbfwScoDebugInfoInfo : PacketInfoBase
    {
        /// <summary>
        /// Building the list here means a freshly created wrapper already shows the packet's values
        /// without a separate refresh call.
        /// </summary>
        public DbfwScoDebugInfoInfo(DbfwScoDebugInfo packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name and DisplayGroup return fixed strings that do not depend on the packet's contents.
        /// </summary>
        public override string Name
        {
            get { return "Dbfw Sco Debug Info"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Each entry carries a name, a description, a bit width, the formatted current value,
        /// decoded text (empty except for enumerated fields) and three flags. The width passed to
        /// the constructor and to FormatValue is the same on every line.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            DbfwScoDebugInfo dbfwscodebuginfo = (DbfwScoDebugInfo)packet;
            // Emptying the list before refilling keeps repeated refreshes from appending a second
            // set of 35 entries.
            fieldInfoList.Clear();

            // Index 0. This entry and index 1 pass false for all three flags, and the setter
            // rejects writes to both.
            fieldInfoList.Add(new PacketFieldInfo("DBFW_Event_Code", "DBFW debug event", 8, FormatValue(dbfwscodebuginfo.UserFields.DbfwEventCode, 8, false), "", "", "", false, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Sub_Event_Code", "DBFW SCO debug info", 8, FormatValue(dbfwscodebuginfo.UserFields.SubEventCode, 8, false), "", "", "", false, false, false, default(DataEntryMode)));
            // Index 2, a 16-bit value. It and every counter below pass true, true, false for the
            // flags, while the two enumerated fields pass true, false, false.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "", 16, FormatValue(dbfwscodebuginfo.UserFields.ConnectionHandle, 16, false), "", "", "", true, true, false, default(DataEntryMode)));
            // Index 3. The raw value is cast to uint, turned into the wrapper's flag type by
            // ValueToFlags, then into display text by FlagsToString. The help text comes from
            // FlagsToDescription rather than a literal.
            fieldInfoList.Add(new PacketFieldInfo("Flags", DbfwScoDebugInfo.UserFieldsWrapper.FlagsInfo.FlagsToDescription(), 8, FormatValue(dbfwscodebuginfo.UserFields.Flags, 8, false), DbfwScoDebugInfo.UserFieldsWrapper.FlagsInfo.FlagsToString(DbfwScoDebugInfo.UserFieldsWrapper.FlagsInfo.ValueToFlags((uint)dbfwscodebuginfo.UserFields.Flags)), "", "", true, false, false, default(DataEntryMode)));
            // Index 4, decoded through the same three-step chain as Flags but with the ScoEscoMode
            // helpers.
            fieldInfoList.Add(new PacketFieldInfo("SCO_ESCO_Mode", DbfwScoDebugInfo.UserFieldsWrapper.ScoEscoModeInfo.ScoEscoModeToDescription(), 8, FormatValue(dbfwscodebuginfo.UserFields.ScoEscoMode, 8, false), DbfwScoDebugInfo.UserFieldsWrapper.ScoEscoModeInfo.ScoEscoModeToString(DbfwScoDebugInfo.UserFieldsWrapper.ScoEscoModeInfo.ValueToScoEscoMode((uint)dbfwscodebuginfo.UserFields.ScoEscoMode)), "", "", true, false, false, default(DataEntryMode)));
            // Indices 5 to 9 hold the Tx dropped groups. Per the description strings each group
            // covers a span of three, so group n covers 3n-2 to 3n; for example, group 4 covers
            // 10~12.
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Dropped_Packet_Group_1", "Tx consecutive dropped packet range 1~3", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup1, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Dropped_Packet_Group_2", "Tx consecutive dropped packet range 4~6", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup2, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Dropped_Packet_Group_3", "Tx consecutive dropped packet range 7~9", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup3, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Dropped_Packet_Group_4", "Tx consecutive dropped packet range 10~12", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup4, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Dropped_Packet_Group_5", "Tx consecutive dropped packet range 13~15", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup5, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            // Indices 10 to 14 hold the Tx missed groups, with the same 32-bit layout and the same
            // spans as the dropped groups.
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Missed_Packet_Group_1", "Tx consecutive missed packet range 1~3", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup1, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Missed_Packet_Group_2", "Tx consecutive missed packet range 4~6", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup2, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Missed_Packet_Group_3", "Tx consecutive missed packet range 7~9", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup3, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Missed_Packet_Group_4", "Tx consecutive missed packet range 10~12", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup4, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Consecutive_Missed_Packet_Group_5", "Tx consecutive missed packet range 13~15", 32, FormatValue(dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup5, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            // Indices 15 to 19 hold the Rx dropped groups.
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Dropped_Packet_Group_1", "Rx consecutive dropped packet range 1~3", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup1, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Dropped_Packet_Group_2", "Rx consecutive dropped packet range 4~6", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup2, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Dropped_Packet_Group_3", "Rx consecutive dropped packet range 7~9", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup3, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Dropped_Packet_Group_4", "Rx consecutive dropped packet range 10~12", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup4, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Dropped_Packet_Group_5", "Rx consecutive dropped packet range 13~15", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup5, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            // Indices 20 to 24 hold the Rx missed groups.
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Missed_Packet_Group_1", "Rx consecutive missed packet range 1~3", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup1, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Missed_Packet_Group_2", "Rx consecutive missed packet range 4~6", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup2, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Missed_Packet_Group_3", "Rx consecutive missed packet range 7~9", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup3, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Missed_Packet_Group_4", "Rx consecutive missed packet range 10~12", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup4, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Consecutive_Missed_Packet_Group_5", "Rx consecutive missed packet range 13~15", 32, FormatValue(dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup5, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            // Indices 25 to 29 hold the Tx retransmission groups. Unlike the consecutive groups,
            // these descriptions give a count number rather than a range.
            fieldInfoList.Add(new PacketFieldInfo("Tx_Retransmitted_Packet_Group_1", "Tx retransmitted packet count 1", 32, FormatValue(dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup1, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Retransmitted_Packet_Group_2", "Tx retransmitted packet count 2", 32, FormatValue(dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup2, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Retransmitted_Packet_Group_3", "Tx retransmitted packet count 3", 32, FormatValue(dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup3, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Retransmitted_Packet_Group_4", "Tx retransmitted packet count 4", 32, FormatValue(dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup4, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Retransmitted_Packet_Group_5", "Tx retransmitted packet count 5", 32, FormatValue(dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup5, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            // Indices 30 to 34 hold the Rx retransmission groups. Index 34 is the last entry and
            // matches the last branch of the setter.
            fieldInfoList.Add(new PacketFieldInfo("Rx_Retransmitted_Packet_Group_1", "Rx retransmitted packet count 1", 32, FormatValue(dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup1, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Retransmitted_Packet_Group_2", "Rx retransmitted packet count 2", 32, FormatValue(dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup2, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Retransmitted_Packet_Group_3", "Rx retransmitted packet count 3", 32, FormatValue(dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup3, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Retransmitted_Packet_Group_4", "Rx retransmitted packet count 4", 32, FormatValue(dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup4, 32, false), "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Rx_Retransmitted_Packet_Group_5", "Rx retransmitted packet count 5", 32, FormatValue(dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup5, 32, false), "", "", "", true, true, false, default(DataEntryMode)));

        }

        /// <summary>
        /// index is a position in fieldInfoList and value is hex text. Convert.ToUInt32 with base
        /// 16 accepts an optional 0x prefix, so "0x1F" and "1F" both store 31. Non-hex text throws
        /// FormatException and more than eight hex digits throws OverflowException, and either
        /// leaves the field unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The constructor only accepts a DbfwScoDebugInfo, which is what this cast expects.
            DbfwScoDebugInfo dbfwscodebuginfo = (DbfwScoDebugInfo)packet;

            // Starting at -1 makes the first pre-increment yield 0, so the k-th branch tests index
            // k. fieldIndex advances even when a branch does not match, and that is what keeps the
            // count aligned with the list.
            int fieldIndex = -1;

            // Indices 0 and 1 are read-only. The plain Exception thrown here carries the field
            // name, so callers need a general catch to recover.
            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field DbfwEventCode");
            }
            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubEventCode");
            }
            // Index 2, the connection handle; for example, "0040" stores 64.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                // The return only skips the remaining comparisons. After a match fieldIndex
                // already equals index and only grows, so no later branch could match anyway.
                return;
            }
            // Index 3 stores the raw flag bits. The decoded text in the list changes only after
            // UpdateFieldInfoFromPacket runs again.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.Flags = Convert.ToUInt32(value, 16);
                return;
            }
            // Index 4 stores the SCO/eSCO mode as a raw number.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.ScoEscoMode = Convert.ToUInt32(value, 16);
                return;
            }
            // Indices 5 to 34 follow the list order: five Tx dropped, five Tx missed, five Rx
            // dropped and five Rx missed groups, then five Tx and five Rx retransmission groups.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup1 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup2 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup3 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup4 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveDroppedPacketGroup5 = Convert.ToUInt32(value, 16);
                return;
            }
            // Index 10 begins the Tx missed groups.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup1 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup2 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup3 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup4 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxConsecutiveMissedPacketGroup5 = Convert.ToUInt32(value, 16);
                return;
            }
            // Index 15 begins the Rx dropped groups.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup1 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup2 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup3 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup4 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveDroppedPacketGroup5 = Convert.ToUInt32(value, 16);
                return;
            }
            // Index 20 begins the Rx missed groups.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup1 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup2 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup3 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup4 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxConsecutiveMissedPacketGroup5 = Convert.ToUInt32(value, 16);
                return;
            }
            // Index 25 begins the Tx retransmission groups.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup1 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup2 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup3 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup4 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.TxRetransmittedPacketGroup5 = Convert.ToUInt32(value, 16);
                return;
            }
            // Index 30 begins the Rx retransmission groups.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup1 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup2 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup3 = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup4 = Convert.ToUInt32(value, 16);
                return;
            }
            // Index 34 is the last branch. A negative index, or one of 35 or more, matches
            // nothing, and the method returns without changing the packet or raising an error.
            if (index == ++fieldIndex)
            {
                dbfwscodebuginfo.UserFields.RxRetransmittedPacketGroup5 = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
