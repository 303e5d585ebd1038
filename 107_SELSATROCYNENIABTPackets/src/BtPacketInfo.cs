/*
 * Four PacketInfoBase subclasses each pair one log packet type with an ordered, editable list of
 * field descriptors. Each class rebuilds its PacketFieldInfo list from the packet's UserFields and
 * writes an edited hex string back to the matching field. A field is addressed only by its
 * position, so the list order and the index chain in UpdatePacketFromFieldInfo must stay in step.
 * All four share the first ten entries, Seq_Num through Opcode, and each ends with Event_counter;
 * the entries between Opcode and Event_counter differ per packet. Enumerated fields also carry a
 * readable label decoded by the packet's nested Info helpers.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Class for displaying Packet information and user fields for the QllLlAclPhyReq class.
    /// </summary>
    public class QllLlAclPhyReqInfo : SELSATRO.Framework.PacketInfoBase {

        /// <summary>
        /// Constructor for the PacketInfo.
        /// </summary>
        /// <param name="packet">A packet derived from PacketBase.</param>
        public QllLlAclPhyReqInfo(QllLlAclPhyReq packet) : base(packet) {
            // Fills the field list as soon as the wrapper is built, so the list reflects the
            // wrapped packet from construction onward.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name {
            // Constant label for this packet type; it does not depend on any field value.
            get { return "Qll Ll Acl Phy Req"; }
        }

        /// <summary>
        /// All four classes here return the same group, so these packets share one group.
        /// </summary>
        public override string DisplayGroup {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Update the list of user fields from the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket() {
            // The constructor accepts only QllLlAclPhyReq, so this cast matches the packet passed
            // in. UserFields is read through it below.
            QllLlAclPhyReq p = (QllLlAclPhyReq)packet;
            // Clearing first makes the method a full rebuild. Calling it again after an edit
            // replaces the entries instead of appending a second set, which would shift every
            // index that UpdatePacketFromFieldInfo relies on.
            fieldInfoList.Clear();
            // Position 0. Each entry gives the field name, an optional description, its width in
            // bits, the raw value formatted for that width, and a decoded label. Plain numeric
            // fields leave the description and label empty.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 3. For enumerated fields the raw number is first mapped by ValueToLogId and
            // then named by LogIdToString, so the entry shows both the hex value and a readable
            // label. LogIdToDescription supplies the description.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Id", QllLlAclPhyReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16, false), QllLlAclPhyReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlAclPhyReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Timestamp is the widest field at 32 bits, the full range of the uint that the setter
            // parses. The second flag is true here, as on every 16- and 32-bit entry, and false on
            // the 8-bit ones.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 8, the last settable field before Opcode.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Channel", QllLlAclPhyReq.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8, false), QllLlAclPhyReq.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlAclPhyReq.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 9. This is the only entry whose first flag is false, and it is also the
            // index that UpdatePacketFromFieldInfo rejects with an exception.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Opcode", QllLlAclPhyReq.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8, false), QllLlAclPhyReq.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlAclPhyReq.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // TX_PHY and RX_PHY follow Opcode at positions 10 and 11 and are decoded the same way
            // as Log_Id.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TX_PHY", QllLlAclPhyReq.UserFieldsWrapper.TxPhyInfo.TxPhyToDescription(), 16, FormatValue(p.UserFields.TxPhy, 16, false), QllLlAclPhyReq.UserFieldsWrapper.TxPhyInfo.TxPhyToString(QllLlAclPhyReq.UserFieldsWrapper.TxPhyInfo.ValueToTxPhy(p.UserFields.TxPhy)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RX_PHY", QllLlAclPhyReq.UserFieldsWrapper.RxPhyInfo.RxPhyToDescription(), 16, FormatValue(p.UserFields.RxPhy, 16, false), QllLlAclPhyReq.UserFieldsWrapper.RxPhyInfo.RxPhyToString(QllLlAclPhyReq.UserFieldsWrapper.RxPhyInfo.ValueToRxPhy(p.UserFields.RxPhy)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 12 and the last entry, so this list has 13 fields. The setter ignores any
            // index above 12.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
        }

        /// <summary>
        /// Update the packet with a user field.
        /// </summary>
        /// <param name="index">The user field index to update.</param>
        /// <param name="value">The value update the user field with.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            // Same cast as in the reader; the edit is written straight into the wrapped packet's
            // UserFields.
            QllLlAclPhyReq p = (QllLlAclPhyReq)packet;
            // Starting at -1 and pre-incrementing in each test makes the first comparison against
            // 0, the second against 1, and so on. Each branch's position therefore equals its
            // place in UpdateFieldInfoFromPacket. For example, index 10 fails ten tests (i = 0 to
            // 9), matches on i = 10, and sets TxPhy.
            int i = -1;
            // Every value is parsed as base-16 text into a 32-bit unsigned number, so "3A" becomes
            // 58. Text with non-hex characters throws FormatException, and values beyond 32 bits
            // throw OverflowException. The parse does not check the field's bit width.
            if (index == ++i) p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.ProdId = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogId = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Handle = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.PduLength = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field Opcode");
            else if (index == ++i) p.UserFields.TxPhy = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.RxPhy = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.EventCounter = System.Convert.ToUInt32(value, 16);
        }
    }

    /// <summary>
    /// Class for displaying Packet information and user fields for the QllLlAclPhyRsp class.
    /// </summary>
    public class QllLlAclPhyRspInfo : SELSATRO.Framework.PacketInfoBase {

        /// <summary>
        /// Constructor for the PacketInfo.
        /// </summary>
        /// <param name="packet">A packet derived from PacketBase.</param>
        public QllLlAclPhyRspInfo(QllLlAclPhyRsp packet) : base(packet) {
            // As in the request wrapper, the list is built immediately from the QllLlAclPhyRsp
            // passed in.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name {
            // Constant label for the response packet.
            get { return "Qll Ll Acl Phy Rsp"; }
        }

        /// <summary>
        /// Shares the Enhanced Logging group with the other three wrappers.
        /// </summary>
        public override string DisplayGroup {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Update the list of user fields from the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket() {
            // The constructor accepts only QllLlAclPhyRsp, so this cast matches the wrapped
            // packet.
            QllLlAclPhyRsp p = (QllLlAclPhyRsp)packet;
            // Rebuild rather than append, keeping every position stable across repeated calls.
            fieldInfoList.Clear();
            // Positions 0 to 8 repeat the request layout exactly. These fields are plain hex with
            // no decoded label, except Log_Id and Channel.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Id", QllLlAclPhyRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16, false), QllLlAclPhyRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlAclPhyRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Channel uses the response's own ChannelInfo helpers, nested in QllLlAclPhyRsp rather
            // than taken from the request type.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Channel", QllLlAclPhyRsp.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8, false), QllLlAclPhyRsp.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlAclPhyRsp.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Opcode stays at position 9 and is not settable, as in every class here.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Opcode", QllLlAclPhyRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8, false), QllLlAclPhyRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlAclPhyRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TX_PHY", QllLlAclPhyRsp.UserFieldsWrapper.TxPhyInfo.TxPhyToDescription(), 16, FormatValue(p.UserFields.TxPhy, 16, false), QllLlAclPhyRsp.UserFieldsWrapper.TxPhyInfo.TxPhyToString(QllLlAclPhyRsp.UserFieldsWrapper.TxPhyInfo.ValueToTxPhy(p.UserFields.TxPhy)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RX_PHY", QllLlAclPhyRsp.UserFieldsWrapper.RxPhyInfo.RxPhyToDescription(), 16, FormatValue(p.UserFields.RxPhy, 16, false), QllLlAclPhyRsp.UserFieldsWrapper.RxPhyInfo.RxPhyToString(QllLlAclPhyRsp.UserFieldsWrapper.RxPhyInfo.ValueToRxPhy(p.UserFields.RxPhy)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 12, the last of 13 entries, matching the final branch of
            // UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
        }

        /// <summary>
        /// Update the packet with a user field.
        /// </summary>
        /// <param name="index">The user field index to update.</param>
        /// <param name="value">The value update the user field with.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            // Same cast as the reader; edits go into this packet's UserFields.
            QllLlAclPhyRsp p = (QllLlAclPhyRsp)packet;
            // The counter walks positions 0 to 12 in the order the list was built. An index
            // outside that range, including a negative one, matches no branch, and the method
            // returns without changing the packet.
            int i = -1;
            // Hex parse as in the request wrapper. A failed parse throws before anything is
            // assigned, so the field keeps its old value.
            if (index == ++i) p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.ProdId = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogId = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Handle = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.PduLength = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field Opcode");
            else if (index == ++i) p.UserFields.TxPhy = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.RxPhy = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.EventCounter = System.Convert.ToUInt32(value, 16);
        }
    }

    /// <summary>
    /// Class for displaying Packet information and user fields for the QllLlAclPhyUpdateInd class.
    /// </summary>
    public class QllLlAclPhyUpdateIndInfo : SELSATRO.Framework.PacketInfoBase {

        /// <summary>
        /// Constructor for the PacketInfo.
        /// </summary>
        /// <param name="packet">A packet derived from PacketBase.</param>
        public QllLlAclPhyUpdateIndInfo(QllLlAclPhyUpdateInd packet) : base(packet) {
            // Builds the list at once from the QllLlAclPhyUpdateInd passed in.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name {
            // Constant label for the update indication packet.
            get { return "Qll Ll Acl Phy Update Ind"; }
        }

        /// <summary>
        /// Same group as the other three wrappers.
        /// </summary>
        public override string DisplayGroup {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Update the list of user fields from the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket() {
            // The constructor takes only QllLlAclPhyUpdateInd, so this cast matches the wrapped
            // packet.
            QllLlAclPhyUpdateInd p = (QllLlAclPhyUpdateInd)packet;
            // Clearing keeps a second call from appending duplicates and shifting positions.
            fieldInfoList.Clear();
            // The first ten positions match the other wrappers. This packet then has two PHY
            // fields plus Instant, so its list is longer than the request's.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Id", QllLlAclPhyUpdateInd.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16, false), QllLlAclPhyUpdateInd.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlAclPhyUpdateInd.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Channel", QllLlAclPhyUpdateInd.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8, false), QllLlAclPhyUpdateInd.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlAclPhyUpdateInd.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Opcode", QllLlAclPhyUpdateInd.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8, false), QllLlAclPhyUpdateInd.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlAclPhyUpdateInd.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 10. M_TO_S_PHY and S_TO_M_PHY take the places that TX_PHY and RX_PHY hold
            // in the request and response, each with its own decode helpers.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("M_TO_S_PHY", QllLlAclPhyUpdateInd.UserFieldsWrapper.MToSPhyInfo.MToSPhyToDescription(), 16, FormatValue(p.UserFields.MToSPhy, 16, false), QllLlAclPhyUpdateInd.UserFieldsWrapper.MToSPhyInfo.MToSPhyToString(QllLlAclPhyUpdateInd.UserFieldsWrapper.MToSPhyInfo.ValueToMToSPhy(p.UserFields.MToSPhy)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("S_TO_M_PHY", QllLlAclPhyUpdateInd.UserFieldsWrapper.SToMPhyInfo.SToMPhyToDescription(), 16, FormatValue(p.UserFields.SToMPhy, 16, false), QllLlAclPhyUpdateInd.UserFieldsWrapper.SToMPhyInfo.SToMPhyToString(QllLlAclPhyUpdateInd.UserFieldsWrapper.SToMPhyInfo.ValueToSToMPhy(p.UserFields.SToMPhy)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 12, a plain 16-bit value with no decoded label.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Instant", "", 16, FormatValue(p.UserFields.Instant, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 13, so this list has 14 entries, while the request and response have 13.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
        }

        /// <summary>
        /// Update the packet with a user field.
        /// </summary>
        /// <param name="index">The user field index to update.</param>
        /// <param name="value">The value update the user field with.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            // Cast to the update indication type so its extra fields can be assigned.
            QllLlAclPhyUpdateInd p = (QllLlAclPhyUpdateInd)packet;
            // Because this packet has 14 fields, index 12 sets Instant and 13 sets EventCounter
            // here, whereas in the request 12 already means EventCounter. This chain must be
            // edited together with the list above.
            int i = -1;
            // Index 0 sets SeqNum from the parsed hex. Indexes 0 to 13, except 9, each end in
            // exactly one assignment.
            if (index == ++i) p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.ProdId = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogId = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Handle = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.PduLength = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field Opcode");
            else if (index == ++i) p.UserFields.MToSPhy = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.SToMPhy = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Instant = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.EventCounter = System.Convert.ToUInt32(value, 16);
        }
    }

    /// <summary>
    /// Class for displaying Packet information and user fields for the QllLlPreferredRateInd class.
    /// </summary>
    public class QllLlPreferredRateIndInfo : SELSATRO.Framework.PacketInfoBase {

        /// <summary>
        /// Constructor for the PacketInfo.
        /// </summary>
        /// <param name="packet">A packet derived from PacketBase.</param>
        public QllLlPreferredRateIndInfo(QllLlPreferredRateInd packet) : base(packet) {
            // Builds the list immediately from the QllLlPreferredRateInd passed in.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name {
            // Constant label for the preferred rate packet.
            get { return "Qll Ll Preferred Rate Ind"; }
        }

        /// <summary>
        /// Same group as the other three wrappers.
        /// </summary>
        public override string DisplayGroup {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Update the list of user fields from the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket() {
            // The constructor takes only QllLlPreferredRateInd, so this cast matches the wrapped
            // packet.
            QllLlPreferredRateInd p = (QllLlPreferredRateInd)packet;
            // Rebuild from scratch so positions stay fixed across calls.
            fieldInfoList.Clear();
            // Same shared prefix as the other wrappers. After Opcode this packet has just
            // Data_Rate and Event_counter, giving 12 entries.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Id", QllLlPreferredRateInd.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16, false), QllLlPreferredRateInd.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlPreferredRateInd.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Channel", QllLlPreferredRateInd.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8, false), QllLlPreferredRateInd.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlPreferredRateInd.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Opcode", QllLlPreferredRateInd.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8, false), QllLlPreferredRateInd.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlPreferredRateInd.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", false, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 10. Data_Rate is 8 bits wide but is still decoded to a label through
            // DataRateInfo, like Channel.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Data_Rate", QllLlPreferredRateInd.UserFieldsWrapper.DataRateInfo.DataRateToDescription(), 8, FormatValue(p.UserFields.DataRate, 8, false), QllLlPreferredRateInd.UserFieldsWrapper.DataRateInfo.DataRateToString(QllLlPreferredRateInd.UserFieldsWrapper.DataRateInfo.ValueToDataRate(p.UserFields.DataRate)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Hex));
            // Position 11, the last entry.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Hex));
        }

        /// <summary>
        /// Update the packet with a user field.
        /// </summary>
        /// <param name="index">The user field index to update.</param>
        /// <param name="value">The value update the user field with.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value) {
            // Cast to the preferred rate type so DataRate can be assigned.
            QllLlPreferredRateInd p = (QllLlPreferredRateInd)packet;
            // Index 10 sets DataRate and 11 sets EventCounter. Index 12, which names a field in
            // the other wrappers, falls through every branch here and changes nothing.
            int i = -1;
            // For example, value "FF" at index 0 parses to 255 and is assigned to SeqNum. Any
            // index from 0 to 11, except 9, ends in exactly one assignment.
            if (index == ++i) p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.ProdId = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogId = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Handle = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.PduLength = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field Opcode");
            else if (index == ++i) p.UserFields.DataRate = System.Convert.ToUInt32(value, 16);
            else if (index == ++i) p.UserFields.EventCounter = System.Convert.ToUInt32(value, 16);
        }
    }
}
