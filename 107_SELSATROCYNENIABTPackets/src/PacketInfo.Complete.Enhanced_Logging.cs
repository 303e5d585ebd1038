/*
 * Four field views for logging packets turn each packet's UserFields into an ordered list of
 * named, formatted entries, and write edited hex strings back into those same fields. Every class
 * lists the same leading fields, from Seq_Num through Opcode, then its own tail: Operation,
 * Operation_Response, Operation_Response plus Steps, or IVm, with Event_counter last in each.
 * UpdateFieldInfoFromPacket fixes the order of the list. UpdatePacketFromFieldInfo counts its
 * branches in that same order, so the index a caller passes selects the entry at that position.
 * Opcode is shown but cannot be written; a write to its index throws.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows a QllLlPwrCtrlReq as twelve entries at indices 0 to 11, with Operation at 10 and
    /// Event_counter at 11.
    /// </summary>
    public class QllLlPwrCtrlReqInfo : PacketInfoBase
    {
        public QllLlPwrCtrlReqInfo(QllLlPwrCtrlReq packet)
            :
            base(packet)
        {
            // Building the list here means the entries already exist when the object is handed
            // out, before any edit by index is attempted.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Qll Ll Pwr Ctrl Req"; }
        }

        public override string DisplayGroup
        {
            // All four classes return this same group text, so their packets share one group.
            get { return "Enhanced Logging"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast matches the type the constructor accepts, QllLlPwrCtrlReq, which is what
            // was passed on to the base class.
            QllLlPwrCtrlReq p = (QllLlPwrCtrlReq)this.packet;
            // Clearing first makes every rebuild start again at index 0. Without it, repeated
            // calls would append a second copy of each field and the indices used by
            // UpdatePacketFromFieldInfo would no longer line up.
            fieldInfoList.Clear();
            // The arguments are the name, a description, the number 8 (also handed to FormatValue
            // so the two agree), the formatted value, a decoded label, two empty strings, three
            // flags and the entry mode. Plain numeric fields like this one leave the description
            // and the label empty.
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.All));
            // Enumerated fields take their description from LogIdToDescription. Their label comes
            // from passing the raw value through ValueToLogId and then LogIdToString. Log_Id uses
            // 16 instead of 8 and sets the second flag, as every 16 and 32 entry in these lists
            // does while every 8 entry leaves it false.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllLlPwrCtrlReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), QllLlPwrCtrlReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlPwrCtrlReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllLlPwrCtrlReq.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8), QllLlPwrCtrlReq.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlPwrCtrlReq.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel)), "", "", true, false, false, DataEntryMode.All));
            // Opcode is the only entry in each list whose first flag is false, and its write
            // branch below throws instead of storing a value.
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllLlPwrCtrlReq.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8), QllLlPwrCtrlReq.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlPwrCtrlReq.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", false, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Operation", QllLlPwrCtrlReq.UserFieldsWrapper.OperationInfo.OperationToDescription(), 8, FormatValue(p.UserFields.Operation, 8), QllLlPwrCtrlReq.UserFieldsWrapper.OperationInfo.OperationToString(QllLlPwrCtrlReq.UserFieldsWrapper.OperationInfo.ValueToOperation(p.UserFields.Operation)), "", "", true, false, false, DataEntryMode.All));
            // Event_counter is the last entry, so its index moves whenever a field is inserted or
            // removed ahead of it in this list and in the branches below.
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16), "", "", "", true, true, false, DataEntryMode.All));
        }

        /// <summary>
        /// Parses value as base 16 with Convert.ToUInt32, which accepts an optional 0x prefix, and
        /// stores it in the field at list position index. For example, index 4 with "1A" sets
        /// LogFormatLevel to 26. Text that is not hex throws FormatException, a value above
        /// FFFFFFFF throws OverflowException, and an index below 0 or above 11 matches no branch
        /// and changes nothing. Nothing here rebuilds the entry list, so its text keeps the old
        /// value until UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLlPwrCtrlReq p = (QllLlPwrCtrlReq)this.packet;
            // i starts at -1 and each test increments it before comparing, so the first branch
            // checks 0, the next checks 1, and so on. Once a branch matches, the later increments
            // are skipped. Reordering branches without reordering the list entries would write to
            // the wrong field.
            int i = -1;
            if (index == ++i)
            {
                p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.ProdId = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogId = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Handle = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.PduLength = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 9 lands here, and the exception leaves every packet field as it was.
                throw new System.Exception("Tried to set non-settable field Opcode");
            }
            else if (index == ++i)
            {
                // Index 10 writes Operation, the tail field that sets this request view apart from
                // the response and indication views.
                p.UserFields.Operation = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.EventCounter = System.Convert.ToUInt32(value, 16);
            }
        }

    }

    /// <summary>
    /// Shows a QllLlPwrCtrlRsp with the same layout as the request view, except that index 10 holds
    /// Operation_Response and Event_counter stays at 11.
    /// </summary>
    public class QllLlPwrCtrlRspInfo : PacketInfoBase
    {
        public QllLlPwrCtrlRspInfo(QllLlPwrCtrlRsp packet)
            :
            base(packet)
        {
            // Fills the list at construction, just as the request view does, so index-based edits
            // have entries to match.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Qll Ll Pwr Ctrl Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            QllLlPwrCtrlRsp p = (QllLlPwrCtrlRsp)this.packet;
            // Starts the list empty so positions 0 to 11 are rebuilt from scratch on each call.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllLlPwrCtrlRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), QllLlPwrCtrlRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlPwrCtrlRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllLlPwrCtrlRsp.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8), QllLlPwrCtrlRsp.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlPwrCtrlRsp.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel)), "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllLlPwrCtrlRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8), QllLlPwrCtrlRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlPwrCtrlRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", false, false, false, DataEntryMode.All));
            // Operation_Response is decoded like the other enumerated fields: a description from
            // OperationResponseToDescription, and a label from ValueToOperationResponse followed
            // by OperationResponseToString.
            fieldInfoList.Add(new PacketFieldInfo("Operation_Response", QllLlPwrCtrlRsp.UserFieldsWrapper.OperationResponseInfo.OperationResponseToDescription(), 8, FormatValue(p.UserFields.OperationResponse, 8), QllLlPwrCtrlRsp.UserFieldsWrapper.OperationResponseInfo.OperationResponseToString(QllLlPwrCtrlRsp.UserFieldsWrapper.OperationResponseInfo.ValueToOperationResponse(p.UserFields.OperationResponse)), "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16), "", "", "", true, true, false, DataEntryMode.All));
        }

        /// <summary>
        /// Same hex parsing and error behaviour as the request view. Indices 0 to 11 are accepted,
        /// 9 throws, and anything outside that range is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLlPwrCtrlRsp p = (QllLlPwrCtrlRsp)this.packet;
            // The counter walks the branches in the order of the list built above, so both must
            // change together.
            int i = -1;
            if (index == ++i)
            {
                p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.ProdId = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogId = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Handle = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.PduLength = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Opcode at index 9 is refused here, matching the false first flag on its list
                // entry.
                throw new System.Exception("Tried to set non-settable field Opcode");
            }
            else if (index == ++i)
            {
                // Index 10 stores OperationResponse; a string such as "FF" gives 255.
                p.UserFields.OperationResponse = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.EventCounter = System.Convert.ToUInt32(value, 16);
            }
        }

    }

    /// <summary>
    /// Shows a QllLlPwrCtrlInd as thirteen entries at indices 0 to 12: Operation_Response at 10,
    /// Steps at 11 and Event_counter at 12.
    /// </summary>
    public class QllLlPwrCtrlIndInfo : PacketInfoBase
    {
        public QllLlPwrCtrlIndInfo(QllLlPwrCtrlInd packet)
            :
            base(packet)
        {
            // Populates the thirteen entries immediately so the object is usable for edits as soon
            // as it exists.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Qll Ll Pwr Ctrl Ind"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            QllLlPwrCtrlInd p = (QllLlPwrCtrlInd)this.packet;
            // Clearing keeps the thirteen entries at fixed positions across repeated rebuilds.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllLlPwrCtrlInd.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), QllLlPwrCtrlInd.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlPwrCtrlInd.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllLlPwrCtrlInd.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8), QllLlPwrCtrlInd.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlPwrCtrlInd.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel)), "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllLlPwrCtrlInd.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8), QllLlPwrCtrlInd.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlPwrCtrlInd.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", false, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Operation_Response", QllLlPwrCtrlInd.UserFieldsWrapper.OperationResponseInfo.OperationResponseToDescription(), 8, FormatValue(p.UserFields.OperationResponse, 8), QllLlPwrCtrlInd.UserFieldsWrapper.OperationResponseInfo.OperationResponseToString(QllLlPwrCtrlInd.UserFieldsWrapper.OperationResponseInfo.ValueToOperationResponse(p.UserFields.OperationResponse)), "", "", true, false, false, DataEntryMode.All));
            // Steps is a plain 8 entry placed before Event_counter, which pushes Event_counter to
            // index 12 in this view only.
            fieldInfoList.Add(new PacketFieldInfo("Steps", "", 8, FormatValue(p.UserFields.Steps, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16), "", "", "", true, true, false, DataEntryMode.All));
        }

        /// <summary>
        /// Accepts indices 0 to 12. Index 9 throws, a non-hex or oversized string throws from
        /// Convert.ToUInt32, and any other index is silently ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLlPwrCtrlInd p = (QllLlPwrCtrlInd)this.packet;
            // Each else-if advances the counter once, so the thirteenth test compares against 12
            // for Event_counter.
            int i = -1;
            if (index == ++i)
            {
                p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.ProdId = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogId = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Handle = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.PduLength = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Writing Opcode is refused at index 9, as in every view here.
                throw new System.Exception("Tried to set non-settable field Opcode");
            }
            else if (index == ++i)
            {
                p.UserFields.OperationResponse = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 11 writes Steps; it must stay between OperationResponse and EventCounter
                // to match the list order.
                p.UserFields.Steps = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.EventCounter = System.Convert.ToUInt32(value, 16);
            }
        }

    }

    /// <summary>
    /// Shows a QllIvReq as twelve entries. It has no Operation field; instead, IVm sits at index 10
    /// and Event_counter at 11.
    /// </summary>
    public class QllIvReqInfo : PacketInfoBase
    {
        public QllIvReqInfo(QllIvReq packet)
            :
            base(packet)
        {
            // Builds the entry list on creation, like the other three views.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Qll Iv Req"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            QllIvReq p = (QllIvReq)this.packet;
            // Emptying the list first keeps IVm at 10 and Event_counter at 11 on every rebuild.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllIvReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), QllIvReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QllIvReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32), "", "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8), "", "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllIvReq.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8), QllIvReq.UserFieldsWrapper.ChannelInfo.ChannelToString(QllIvReq.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel)), "", "", true, false, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllIvReq.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8), QllIvReq.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllIvReq.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode)), "", "", false, false, false, DataEntryMode.All));
            // IVm is a plain entry with no description or label, using 32 like Timestamp and so
            // also setting the second flag.
            fieldInfoList.Add(new PacketFieldInfo("IVm", "", 32, FormatValue(p.UserFields.Ivm, 32), "", "", "", true, true, false, DataEntryMode.All));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16), "", "", "", true, true, false, DataEntryMode.All));
        }

        /// <summary>
        /// Parses hex into the field at index 0 to 11 and throws at index 9; for example, index 10
        /// with "DEADBEEF" sets Ivm to 3735928559. Out-of-range indices change nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllIvReq p = (QllIvReq)this.packet;
            // The pre-increment counter ties each branch to the list position of the same field.
            int i = -1;
            if (index == ++i)
            {
                p.UserFields.SeqNum = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogsLostDrop = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.ProdId = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogId = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.LogFormatLevel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Timestamp = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Handle = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.PduLength = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                p.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Opcode stays read-only here as well, and the exception stops the call before any
                // field is touched.
                throw new System.Exception("Tried to set non-settable field Opcode");
            }
            else if (index == ++i)
            {
                // Index 10 stores the full 32-bit value into Ivm.
                p.UserFields.Ivm = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 11 is the last branch; an index of 12 or more falls through without
                // effect.
                p.UserFields.EventCounter = System.Convert.ToUInt32(value, 16);
            }
        }

    }

}
