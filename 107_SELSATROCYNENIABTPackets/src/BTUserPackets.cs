/*
 * Adapts several vendor-specific packet types to an editable list of fields and writes edits back
 * into the packets. Each class wraps one packet type. Its constructor fills the inherited
 * fieldInfoList once, and UpdateFieldInfoFromPacket clears and rebuilds that list from the
 * packet's user fields. UpdatePacketFromFieldInfo takes a list position and hexadecimal text and
 * stores the parsed number in the matching user field; it does not rebuild the list, so shown
 * values and mapped names stay stale until UpdateFieldInfoFromPacket runs again. Each entry's
 * position in the list is the index the switch handles, so both methods must keep the same field
 * order.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows five fields: three fixed-width numbers, a last-block value with a mapped name, and a
    /// byte payload whose shown width follows the current length of DebugDataList.
    /// </summary>
    public class ControllerDebugInfoInfo : PacketInfoBase
    {
        public ControllerDebugInfoInfo(ControllerDebugInfo packet)
            : base(packet)
        {
            // Builds the field list as soon as the object exists. It runs after base(packet)
            // because it reads the packet the base constructor received.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Every class in this file returns the same group text, and each Name is a fixed label.
        /// </summary>
        public override String Name { get { return "Controller Debug Info"; } }
        public override String DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// Rebuilds the list in index order 0 to 4. UpdatePacketFromFieldInfo depends on this
        /// order, so reordering the Add calls also remaps which field each edit index writes.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The constructor accepts only ControllerDebugInfo, and this cast depends on that.
            ControllerDebugInfo debugPacket = (ControllerDebugInfo)packet;
            // The payload width is eight bits per stored element. For example, a list of 6
            // elements gives 48 bits, and an empty list gives 0 bits.
            int debugDataBits = debugPacket.UserFields.DebugDataList.Count * 8;
            // Clearing first stops repeated rebuilds from appending a second copy of every entry.
            fieldInfoList.Clear();
            // Index 0. Its first flag is false, and the matching case below rejects edits with an
            // exception; every read-only entry in this file follows that same pairing.
            fieldInfoList.Add(new PacketFieldInfo("sub_event_code", "Controller Debug Info", 8,
                FormatValue(debugPacket.UserFields.SubEventCode, 8, false),
                "", "", "", false, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("debug_block_byte_offset_start", "Debug block byte offset from start", 16,
                FormatValue(debugPacket.UserFields.DebugBlockByteOffsetStart, 16, false),
                "", "", "", true, false, false, default(DataEntryMode)));
            // Index 2 has two displays. FormatValue shows the raw 8-bit number, and
            // ValueToLastBlock maps that number so LastBlockToString can supply the name shown
            // beside it.
            fieldInfoList.Add(new PacketFieldInfo("last_block",
                ControllerDebugInfo.UserFieldsWrapper.LastBlockInfo.LastBlockToDescription(), 8,
                FormatValue(debugPacket.UserFields.LastBlock, 8, false),
                ControllerDebugInfo.UserFieldsWrapper.LastBlockInfo.LastBlockToString(
                    ControllerDebugInfo.UserFieldsWrapper.LastBlockInfo.ValueToLastBlock(debugPacket.UserFields.LastBlock)),
                "", "", true, false, false, default(DataEntryMode)));
            // Index 3 is an independent 16-bit number. Nothing in this class compares it with the
            // real element count of DebugDataList.
            fieldInfoList.Add(new PacketFieldInfo("cur_pay_load_sz", "binary block size in current event.", 16,
                FormatValue(debugPacket.UserFields.CurPayLoadSz, 16, false),
                "", "", "", true, false, false, default(DataEntryMode)));
            // Index 4 formats the whole list as one value at debugDataBits, so its shown width
            // grows and shrinks with the list.
            fieldInfoList.Add(new PacketFieldInfo("Debug_Data", "Debug data of cur_payload_sz", debugDataBits,
                FormatValue(debugPacket.UserFields.DebugDataList, debugDataBits, false),
                "", "", "", true, false, false, default(DataEntryMode)));
        }

        /// <summary>
        /// Writes one edited entry back into the packet. Index is the entry's position in
        /// fieldInfoList, and value is hexadecimal text.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            ControllerDebugInfo debugPacket = (ControllerDebugInfo)packet;
            // There is no default case, so an index outside 0 to 4 leaves the packet unchanged and
            // raises no error.
            switch (index)
            {
                case 0:
                    // Index 0 cannot be written; this case throws instead of storing a value.
                    throw new Exception("Tried to set non-settable field SubEventCode");
                case 1:
                    // Convert.ToUInt32 with base 16 reads hex text, so "1F" stores 31. It throws
                    // FormatException for non-hex characters and OverflowException for values
                    // above FFFFFFFF. Every numeric case in this file parses the same way.
                    debugPacket.UserFields.DebugBlockByteOffsetStart = Convert.ToUInt32(value, 16);
                    break;
                case 2:
                    debugPacket.UserFields.LastBlock = Convert.ToUInt32(value, 16);
                    break;
                case 3:
                    debugPacket.UserFields.CurPayLoadSz = Convert.ToUInt32(value, 16);
                    break;
                case 4:
                    // The helper receives the current element count. The loop below writes into
                    // existing elements only and never adds any, so it needs text made of whole
                    // two-character pairs, with no more pairs than there are elements.
                    value = AddLeadingZerosAndCheckValueStringLength(value, debugPacket.UserFields.DebugDataList.Count);
                    int listIndex = 0;
                    // Consumes the text from the front, two characters at a time. For example,
                    // "0A1B" stores 0x0A in element 0 and 0x1B in element 1. A single leftover
                    // character makes Substring throw, and more pairs than elements makes the list
                    // indexer throw.
                    while (value.Length > 0)
                    {
                        String byteText = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        debugPacket.UserFields.DebugDataList[listIndex] = Convert.ToUInt32(byteText, 16);
                        listIndex++;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Has one writable entry, the 8-bit loopback mode. It is shown both as hex and as the name its
    /// lookup maps it to.
    /// </summary>
    public class HciVsSsScoLoopbackInfo : PacketInfoBase
    {
        public HciVsSsScoLoopbackInfo(HciVsSsScoLoopback packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Hci Vs Ss Sco Loopback"; } }
        public override String DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            HciVsSsScoLoopback loopbackPacket = (HciVsSsScoLoopback)packet;
            fieldInfoList.Clear();
            // On every rebuild, ValueToLoopbackMode maps the stored value and LoopbackModeToString
            // turns the result into text, so the shown name follows the current number.
            fieldInfoList.Add(new PacketFieldInfo("Loopback_Mode",
                HciVsSsScoLoopback.UserFieldsWrapper.LoopbackModeInfo.LoopbackModeToDescription(), 8,
                FormatValue(loopbackPacket.UserFields.LoopbackMode, 8, false),
                HciVsSsScoLoopback.UserFieldsWrapper.LoopbackModeInfo.LoopbackModeToString(
                    HciVsSsScoLoopback.UserFieldsWrapper.LoopbackModeInfo.ValueToLoopbackMode(loopbackPacket.UserFields.LoopbackMode)),
                "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            HciVsSsScoLoopback loopbackPacket = (HciVsSsScoLoopback)packet;
            switch (index)
            {
                case 0:
                    // Stores the parsed number only. The mapped name in the list changes when
                    // UpdateFieldInfoFromPacket next runs.
                    loopbackPacket.UserFields.LoopbackMode = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// Shows three entries: a command-packet count, a command opcode and a status. The opcode and
    /// status get their names from the shared CommandOpcodeInfo and ErrorCodeInfo lookups, not from
    /// tables nested in this packet type.
    /// </summary>
    public class CommandCompleteForHciVsSsScoLoopbackInfo : PacketInfoBase
    {
        public CommandCompleteForHciVsSsScoLoopbackInfo(CommandCompleteForHciVsSsScoLoopback packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Command Complete For Hci Vs Ss Sco Loopback"; } }
        public override String DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHciVsSsScoLoopback completePacket = (CommandCompleteForHciVsSsScoLoopback)packet;
            fieldInfoList.Clear();
            // Index 0 is an 8-bit count. It has no description text and no mapped name.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(completePacket.UserFields.NumHciCommandPackets, 8, false),
                "", "", "", true, false, false, default(DataEntryMode)));
            // Index 1 is the 16-bit opcode. It is the only entry in this class whose first flag is
            // false and whose second flag is true.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(completePacket.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(completePacket.UserFields.CommandOpcode)),
                "", "", false, true, false, default(DataEntryMode)));
            // Index 2 is the status. ErrorCodeInfo first maps the raw number with
            // ValueToErrorCode, then turns the result into display text.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(completePacket.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(completePacket.UserFields.Status)),
                "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForHciVsSsScoLoopback completePacket = (CommandCompleteForHciVsSsScoLoopback)packet;
            switch (index)
            {
                case 0:
                    completePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                case 1:
                    // Edits to the opcode entry throw. Only the count and the status can be
                    // written.
                    throw new Exception("Tried to set non-settable field CommandOpcode");
                case 2:
                    completePacket.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// Has one entry, the 8-bit sub-opcode, with no description and no lookup. Unlike the other
    /// sub-opcode entries in this file, it can be written.
    /// </summary>
    public class HciVsSsDbfwDebugInfo : PacketInfoBase
    {
        public HciVsSsDbfwDebugInfo(HciVsSsDbfwDebug packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Hci Vs Ss Dbfw Debug"; } }
        public override String DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            HciVsSsDbfwDebug debugPacket = (HciVsSsDbfwDebug)packet;
            fieldInfoList.Clear();
            // The first flag is true here, which matches the writable case 0 below.
            fieldInfoList.Add(new PacketFieldInfo("Sub_OpCode", "", 8,
                FormatValue(debugPacket.UserFields.SubOpcode, 8, false),
                "", "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            HciVsSsDbfwDebug debugPacket = (HciVsSsDbfwDebug)packet;
            switch (index)
            {
                case 0:
                    // Index 0 is writable in this class. In DbfwLinkLossEnableInfo and
                    // DbfwSetScoDataDumpModeInfo, index 0 throws instead.
                    debugPacket.UserFields.SubOpcode = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// Uses the same three-entry layout, flags and write rules as
    /// CommandCompleteForHciVsSsScoLoopbackInfo, applied to its own packet type.
    /// </summary>
    public class CommandCompleteForHciVsSsDbfwDebugInfo : PacketInfoBase
    {
        public CommandCompleteForHciVsSsDbfwDebugInfo(CommandCompleteForHciVsSsDbfwDebug packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Command Complete For Hci Vs Ss Dbfw Debug"; } }
        public override String DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHciVsSsDbfwDebug completePacket = (CommandCompleteForHciVsSsDbfwDebug)packet;
            fieldInfoList.Clear();
            // Index 0 is the 8-bit command-packet count.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(completePacket.UserFields.NumHciCommandPackets, 8, false),
                "", "", "", true, false, false, default(DataEntryMode)));
            // Index 1 is the 16-bit opcode, named through CommandOpcodeInfo. Edits to it are
            // rejected below.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(completePacket.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(completePacket.UserFields.CommandOpcode)),
                "", "", false, true, false, default(DataEntryMode)));
            // Index 2 is the status, named through the shared ErrorCodeInfo lookup.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(completePacket.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(completePacket.UserFields.Status)),
                "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForHciVsSsDbfwDebug completePacket = (CommandCompleteForHciVsSsDbfwDebug)packet;
            switch (index)
            {
                case 0:
                    completePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                    break;
                case 1:
                    // As in the loopback variant, the opcode cannot be edited; only indices 0 and
                    // 2 store values.
                    throw new Exception("Tried to set non-settable field CommandOpcode");
                case 2:
                    completePacket.UserFields.Status = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// Shows three entries: a read-only sub-opcode at index 0, an enable mode named through
    /// EnableModeInfo at index 1, and a 16-bit connection handle at index 2.
    /// </summary>
    public class DbfwLinkLossEnableInfo : PacketInfoBase
    {
        public DbfwLinkLossEnableInfo(DbfwLinkLossEnable packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Dbfw Link Loss Enable"; } }
        public override String DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            DbfwLinkLossEnable linkLossPacket = (DbfwLinkLossEnable)packet;
            fieldInfoList.Clear();
            // The first flag is false here, which matches case 0 below throwing.
            fieldInfoList.Add(new PacketFieldInfo("Sub_OpCode", "", 8,
                FormatValue(linkLossPacket.UserFields.SubOpcode, 8, false),
                "", "", "", false, false, false, default(DataEntryMode)));
            // Index 1 shows the raw number and the mapped name side by side. The name is worked
            // out again on each rebuild from the stored value.
            fieldInfoList.Add(new PacketFieldInfo("Enable_Mode",
                DbfwLinkLossEnable.UserFieldsWrapper.EnableModeInfo.EnableModeToDescription(), 8,
                FormatValue(linkLossPacket.UserFields.EnableMode, 8, false),
                DbfwLinkLossEnable.UserFieldsWrapper.EnableModeInfo.EnableModeToString(
                    DbfwLinkLossEnable.UserFieldsWrapper.EnableModeInfo.ValueToEnableMode(linkLossPacket.UserFields.EnableMode)),
                "", "", true, false, false, default(DataEntryMode)));
            // The connection handle is the only entry here with both the first and the second flag
            // set.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "", 16,
                FormatValue(linkLossPacket.UserFields.ConnectionHandle, 16, false),
                "", "", "", true, true, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            DbfwLinkLossEnable linkLossPacket = (DbfwLinkLossEnable)packet;
            switch (index)
            {
                case 0:
                    // Index 0 cannot be written; an edit throws before any field changes.
                    throw new Exception("Tried to set non-settable field SubOpcode");
                case 1:
                    linkLossPacket.UserFields.EnableMode = Convert.ToUInt32(value, 16);
                    break;
                case 2:
                    linkLossPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// Has the largest layout in this file: two read-only header codes, then four groups of six
    /// fields each, 26 entries in all.
    /// </summary>
    public class DbfwLmpDebugInfoInfo : PacketInfoBase
    {
        public DbfwLmpDebugInfoInfo(DbfwLmpDebugInfo packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Dbfw Lmp Debug Info"; } }
        public override String DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            DbfwLmpDebugInfo lmpPacket = (DbfwLmpDebugInfo)packet;
            // Keeps the user-fields wrapper in a local so all 26 entries below read through one
            // reference.
            DbfwLmpDebugInfo.UserFieldsWrapper fields = lmpPacket.UserFields;
            fieldInfoList.Clear();
            // Indices 0 and 1 are the two header codes. Both have a false first flag, and both are
            // rejected on edit.
            fieldInfoList.Add(new PacketFieldInfo("DBFW_Event_Code", "DBFW debug event", 8,
                FormatValue(fields.DbfwEventCode, 8, false),
                "", "", "", false, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Sub_Event_Code", "DBFW SCO debug info", 8,
                FormatValue(fields.SubEventCode, 8, false),
                "", "", "", false, false, false, default(DataEntryMode)));

            // Group 0 starts at index 2. Payload, first clock and last clock are 32 bits wide;
            // retransmission count, various info and ack information are 8 bits. Group n starts at
            // index 2 + 6n, so group 3 starts at 20.
            fieldInfoList.Add(new PacketFieldInfo("Payload0", "", 32,
                FormatValue(fields.Payload0, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("First_Clock0", "", 32,
                FormatValue(fields.FirstClock0, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Last_Clock0", "", 32,
                FormatValue(fields.LastClock0, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Retransmission_Count0", "", 8,
                FormatValue(fields.RetransmissionCount0, 8, false),
                "", "", "", true, false, false, default(DataEntryMode)));
            // Each group has its own lookup classes for various info and ack information. Group 0
            // uses VariousInfo0Info and AckInfomation0Info, group 1 uses the classes ending in 1,
            // and so on.
            fieldInfoList.Add(new PacketFieldInfo("Various_Info0",
                DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo0Info.VariousInfo0ToDescription(), 8,
                FormatValue(fields.VariousInfo0, 8, false),
                DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo0Info.VariousInfo0ToString(
                    DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo0Info.ValueToVariousInfo0(fields.VariousInfo0)),
                "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Ack_Infomation0",
                DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation0Info.AckInfomation0ToDescription(), 8,
                FormatValue(fields.AckInfomation0, 8, false),
                DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation0Info.AckInfomation0ToString(
                    DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation0Info.ValueToAckInfomation0(fields.AckInfomation0)),
                "", "", true, false, false, default(DataEntryMode)));

            // Group 1 covers indices 8 to 13 and has the same widths and flags as group 0.
            fieldInfoList.Add(new PacketFieldInfo("Payload1", "", 32,
                FormatValue(fields.Payload1, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("First_Clock1", "", 32,
                FormatValue(fields.FirstClock1, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Last_Clock1", "", 32,
                FormatValue(fields.LastClock1, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Retransmission_Count1", "", 8,
                FormatValue(fields.RetransmissionCount1, 8, false),
                "", "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Various_Info1",
                DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo1Info.VariousInfo1ToDescription(), 8,
                FormatValue(fields.VariousInfo1, 8, false),
                DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo1Info.VariousInfo1ToString(
                    DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo1Info.ValueToVariousInfo1(fields.VariousInfo1)),
                "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Ack_Infomation1",
                DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation1Info.AckInfomation1ToDescription(), 8,
                FormatValue(fields.AckInfomation1, 8, false),
                DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation1Info.AckInfomation1ToString(
                    DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation1Info.ValueToAckInfomation1(fields.AckInfomation1)),
                "", "", true, false, false, default(DataEntryMode)));

            // Group 2 covers indices 14 to 19.
            fieldInfoList.Add(new PacketFieldInfo("Payload2", "", 32,
                FormatValue(fields.Payload2, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("First_Clock2", "", 32,
                FormatValue(fields.FirstClock2, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Last_Clock2", "", 32,
                FormatValue(fields.LastClock2, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Retransmission_Count2", "", 8,
                FormatValue(fields.RetransmissionCount2, 8, false),
                "", "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Various_Info2",
                DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo2Info.VariousInfo2ToDescription(), 8,
                FormatValue(fields.VariousInfo2, 8, false),
                DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo2Info.VariousInfo2ToString(
                    DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo2Info.ValueToVariousInfo2(fields.VariousInfo2)),
                "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Ack_Infomation2",
                DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation2Info.AckInfomation2ToDescription(), 8,
                FormatValue(fields.AckInfomation2, 8, false),
                DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation2Info.AckInfomation2ToString(
                    DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation2Info.ValueToAckInfomation2(fields.AckInfomation2)),
                "", "", true, false, false, default(DataEntryMode)));

            // Group 3 covers indices 20 to 25. Adding a field to any group shifts every later
            // index, and the switch below must shift by the same amount.
            fieldInfoList.Add(new PacketFieldInfo("Payload3", "", 32,
                FormatValue(fields.Payload3, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("First_Clock3", "", 32,
                FormatValue(fields.FirstClock3, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Last_Clock3", "", 32,
                FormatValue(fields.LastClock3, 32, false),
                "", "", "", true, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Retransmission_Count3", "", 8,
                FormatValue(fields.RetransmissionCount3, 8, false),
                "", "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Various_Info3",
                DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo3Info.VariousInfo3ToDescription(), 8,
                FormatValue(fields.VariousInfo3, 8, false),
                DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo3Info.VariousInfo3ToString(
                    DbfwLmpDebugInfo.UserFieldsWrapper.VariousInfo3Info.ValueToVariousInfo3(fields.VariousInfo3)),
                "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Ack_Infomation3",
                DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation3Info.AckInfomation3ToDescription(), 8,
                FormatValue(fields.AckInfomation3, 8, false),
                DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation3Info.AckInfomation3ToString(
                    DbfwLmpDebugInfo.UserFieldsWrapper.AckInfomation3Info.ValueToAckInfomation3(fields.AckInfomation3)),
                "", "", true, false, false, default(DataEntryMode)));
        }

        /// <summary>
        /// Writes one edited entry back to the packet. The indices follow the 2 + 6n group layout
        /// built above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            DbfwLmpDebugInfo lmpPacket = (DbfwLmpDebugInfo)packet;
            // Writes go through the wrapper reference taken from UserFields, the same one the
            // rebuild method reads.
            DbfwLmpDebugInfo.UserFieldsWrapper fields = lmpPacket.UserFields;
            // Example: index 17 is 2 + 6×2 + 3, which is offset 3 in group 2, the retransmission
            // count. Indices above 25 match no case and change nothing.
            switch (index)
            {
                case 0:
                    // Both header codes cannot be written, so indices 0 and 1 throw.
                    throw new Exception("Tried to set non-settable field DbfwEventCode");
                case 1:
                    throw new Exception("Tried to set non-settable field SubEventCode");

                case 2:
                    fields.Payload0 = Convert.ToUInt32(value, 16);
                    break;
                case 3:
                    fields.FirstClock0 = Convert.ToUInt32(value, 16);
                    break;
                case 4:
                    fields.LastClock0 = Convert.ToUInt32(value, 16);
                    break;
                case 5:
                    // The retransmission count is shown at 8 bits but parsed into a 32-bit
                    // unsigned value, like every other field here. Width limits come only from how
                    // the field is displayed.
                    fields.RetransmissionCount0 = Convert.ToUInt32(value, 16);
                    break;
                case 6:
                    // Stores the raw various-info number. Its mapped name shows up after the next
                    // rebuild.
                    fields.VariousInfo0 = Convert.ToUInt32(value, 16);
                    break;
                case 7:
                    fields.AckInfomation0 = Convert.ToUInt32(value, 16);
                    break;

                case 8:
                    fields.Payload1 = Convert.ToUInt32(value, 16);
                    break;
                case 9:
                    fields.FirstClock1 = Convert.ToUInt32(value, 16);
                    break;
                case 10:
                    fields.LastClock1 = Convert.ToUInt32(value, 16);
                    break;
                case 11:
                    fields.RetransmissionCount1 = Convert.ToUInt32(value, 16);
                    break;
                case 12:
                    fields.VariousInfo1 = Convert.ToUInt32(value, 16);
                    break;
                case 13:
                    fields.AckInfomation1 = Convert.ToUInt32(value, 16);
                    break;

                case 14:
                    fields.Payload2 = Convert.ToUInt32(value, 16);
                    break;
                case 15:
                    fields.FirstClock2 = Convert.ToUInt32(value, 16);
                    break;
                case 16:
                    fields.LastClock2 = Convert.ToUInt32(value, 16);
                    break;
                case 17:
                    fields.RetransmissionCount2 = Convert.ToUInt32(value, 16);
                    break;
                case 18:
                    fields.VariousInfo2 = Convert.ToUInt32(value, 16);
                    break;
                case 19:
                    fields.AckInfomation2 = Convert.ToUInt32(value, 16);
                    break;

                case 20:
                    fields.Payload3 = Convert.ToUInt32(value, 16);
                    break;
                case 21:
                    fields.FirstClock3 = Convert.ToUInt32(value, 16);
                    break;
                case 22:
                    fields.LastClock3 = Convert.ToUInt32(value, 16);
                    break;
                case 23:
                    fields.RetransmissionCount3 = Convert.ToUInt32(value, 16);
                    break;
                case 24:
                    fields.VariousInfo3 = Convert.ToUInt32(value, 16);
                    break;
                case 25:
                    fields.AckInfomation3 = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }

    /// <summary>
    /// Has the same shape as DbfwLinkLossEnableInfo: a read-only sub-opcode, a mode mapped through
    /// DumpModeInfo, and a 16-bit value, which here is the recording duration.
    /// </summary>
    public class DbfwSetScoDataDumpModeInfo : PacketInfoBase
    {
        public DbfwSetScoDataDumpModeInfo(DbfwSetScoDataDumpMode packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name { get { return "Dbfw Set Sco Data Dump Mode"; } }
        public override String DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            DbfwSetScoDataDumpMode dumpPacket = (DbfwSetScoDataDumpMode)packet;
            fieldInfoList.Clear();
            // The first flag is false, which matches case 0 below rejecting edits.
            fieldInfoList.Add(new PacketFieldInfo("Sub_OpCode", "", 8,
                FormatValue(dumpPacket.UserFields.SubOpcode, 8, false),
                "", "", "", false, false, false, default(DataEntryMode)));
            // Index 1 maps the raw dump mode with ValueToDumpMode, then turns it into text with
            // DumpModeToString.
            fieldInfoList.Add(new PacketFieldInfo("Dump_Mode",
                DbfwSetScoDataDumpMode.UserFieldsWrapper.DumpModeInfo.DumpModeToDescription(), 8,
                FormatValue(dumpPacket.UserFields.DumpMode, 8, false),
                DbfwSetScoDataDumpMode.UserFieldsWrapper.DumpModeInfo.DumpModeToString(
                    DbfwSetScoDataDumpMode.UserFieldsWrapper.DumpModeInfo.ValueToDumpMode(dumpPacket.UserFields.DumpMode)),
                "", "", true, false, false, default(DataEntryMode)));
            // The recording duration has both the first and the second flag set, as the connection
            // handle does in DbfwLinkLossEnableInfo.
            fieldInfoList.Add(new PacketFieldInfo("Dump_Recording_Duration", "", 16,
                FormatValue(dumpPacket.UserFields.DumpRecordingDuration, 16, false),
                "", "", "", true, true, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            DbfwSetScoDataDumpMode dumpPacket = (DbfwSetScoDataDumpMode)packet;
            switch (index)
            {
                case 0:
                    // Index 0 cannot be written, and the exception leaves the packet unchanged.
                    throw new Exception("Tried to set non-settable field SubOpcode");
                case 1:
                    // Stores the mode as a raw number. Its shown name is worked out again on the
                    // next UpdateFieldInfoFromPacket.
                    dumpPacket.UserFields.DumpMode = Convert.ToUInt32(value, 16);
                    break;
                case 2:
                    dumpPacket.UserFields.DumpRecordingDuration = Convert.ToUInt32(value, 16);
                    break;
            }
        }
    }
}
