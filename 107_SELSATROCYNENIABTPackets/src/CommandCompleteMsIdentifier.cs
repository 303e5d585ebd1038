/*
 * Turns Bluetooth HCI command, command-complete and event packets into editable lists of field
 * descriptors, and writes edited values back into the packets. Each PacketInfoBase subclass casts
 * the inherited packet to its own concrete type and rebuilds fieldInfoList from the packet's
 * UserFields in a fixed order. It then maps an edited hex string back to a UserFields member by
 * its list position. Every constructor fills the list straight away, so a new info object already
 * shows the packet's current values. The order of the Add calls and the order of the setter
 * branches must stay in step, because positions are the only link between them.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows the command-complete reply for sniff subrating as four fields: Num HCI Command
    /// Packets, Command OpCode, Status and Connection_Handle; the opcode is shown but cannot be
    /// set.
    /// </summary>
    public class CommandCompleteForSniffSubratingInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the field list after the base constructor has run, so the list reflects
        /// UserFields from the moment of construction.
        /// </summary>
        public CommandCompleteForSniffSubratingInfo(CommandCompleteForSniffSubrating packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Display label for this packet type; it is a fixed string, independent of the packet
        /// contents.
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Sniff Subrating"; }
        }

        /// <summary>
        /// Groups this packet under "Link Policy", while every other class here uses "Host Control
        /// and Baseband".
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Link Policy"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the wrapped packet is another type; the
            // constructor's parameter type is what keeps this from happening.
            CommandCompleteForSniffSubrating cmdPkt = (CommandCompleteForSniffSubrating)packet;

            // Clearing first makes repeated calls rebuild the list instead of appending
            // duplicates, so positions 0 to 3 keep matching the setter branches below.
            fieldInfoList.Clear();

            // An 8-bit field with no decoded text and empty min/max strings, so no range is
            // offered for it.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cmdPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            // The raw value is turned into an opcode by ValueToCommandOpcode and then into
            // readable text by CommandOpcodeToString. The first boolean is false here, and the
            // setter throws for this same position 1.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cmdPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cmdPkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cmdPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cmdPkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            // The bounds "0000" and "0EFF" are four hex digits for this 16-bit field, that is 0 to
            // 3839.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(cmdPkt.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Maps a list position to a UserFields member. Each ++index2 steps through 0, 1, 2, 3 in
        /// the same order as the Add calls above; for example, index 2 writes Status. An index
        /// outside 0 to 3 matches no branch and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSniffSubrating cmdPkt = (CommandCompleteForSniffSubrating)packet;

            // Starting at -1 makes the first pre-increment compare against 0.
            int index2 = -1;

            // The value is parsed as hex, so "1F" gives 31. Non-hex text throws FormatException
            // and more than 32 bits throws OverflowException. Nothing here checks the result
            // against the 8- or 16-bit field width.
            if (index == ++index2)
                cmdPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                cmdPkt.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                cmdPkt.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Shows a sniff subrating event as six fields, all settable, with Status first because this
    /// packet carries no command count or opcode.
    /// </summary>
    public class FlowSubratingInfo : PacketInfoBase
    {
        public FlowSubratingInfo(FlowSubrating packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Flow Subrating"; }
        }

        public override string DisplayGroup
        {
            get { return "Link Policy"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast ties this info object to FlowSubrating packets only.
            FlowSubrating eventPkt = (FlowSubrating)packet;

            fieldInfoList.Clear();

            // Status is at position 0 here, unlike the command-complete classes where it is at
            // position 2.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(eventPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(eventPkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection_Handle. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(eventPkt.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, DataEntryMode.Default));
            // A latency in slots times 0.625 ms gives the time: 0x0640 = 1600 slots is 1000 ms,
            // and the upper bound 0xFFFE = 65534 slots is 40958.75 ms, about 40.9 s.
            fieldInfoList.Add(new PacketFieldInfo("Maximum_Transmit_Latency", "Maximum latency for data being transmitted from the local device to the remote device. Latency = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 - 0xFFFE, Time Range: 0 sec - 40.9 sec", 16, FormatValue(eventPkt.UserFields.MaximumTransmitLatency, 16, false), "", "0000", "FFFE", true, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Maximum_Receive_Latency", "Maximum latency for data being received by the local device from the remote device. Latency = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 - 0xFFFE, Time Range: 0 sec - 40.9 sec)", 16, FormatValue(eventPkt.UserFields.MaximumReceiveLatency, 16, false), "", "0000", "FFFE", true, true, false, DataEntryMode.Default));
            // The two timeout fields allow up to "8000", a lower ceiling than the latency fields'
            // "FFFE".
            fieldInfoList.Add(new PacketFieldInfo("Minimum_Remote_Timeout", "The base sniff subrate timeout in baseband slots that the remote device shall use. Timeout = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 - 0x8000, Time Range: 0 sec - 40.9 sec", 16, FormatValue(eventPkt.UserFields.MinimumRemoteTimeout, 16, false), "", "0000", "8000", true, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Minimum_Local_Timeout", "The base sniff subrate timeout in baseband slots that the local device will use. Timeout = N * 0.625 msec (1 Baseband slot), Range for N: 0x0000 - 0x8000, Time Range: 0 sec - 40.9 sec", 16, FormatValue(eventPkt.UserFields.MinimumLocalTimeout, 16, false), "", "0000", "8000", true, true, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Positions 0 to 5 map in order to Status, ConnectionHandle, MaximumTransmitLatency,
        /// MaximumReceiveLatency, MinimumRemoteTimeout and MinimumLocalTimeout, matching the Add
        /// order above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            FlowSubrating eventPkt = (FlowSubrating)packet;

            int index2 = -1;

            // Every branch parses the same way, as hex into a 32-bit unsigned value.
            if (index == ++index2)
                eventPkt.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                eventPkt.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                eventPkt.UserFields.MaximumTransmitLatency = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                eventPkt.UserFields.MaximumReceiveLatency = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                eventPkt.UserFields.MinimumRemoteTimeout = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                eventPkt.UserFields.MinimumLocalTimeout = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Reset has no parameters, so its field list stays empty and there is nothing to edit.
    /// </summary>
    public class ResetInfo : PacketInfoBase
    {
        public ResetInfo(Reset packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Reset"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            Reset cmdPkt = (Reset)packet;

            // After Clear the list is empty, and every later lookup by position finds no field.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// Does nothing for any index, because the list has no positions to map.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// Shows the command-complete reply for Reset with the same three leading fields as the other
    /// command-complete classes: the packet count, a read-only opcode and Status.
    /// </summary>
    public class CommandCompleteForResetInfo : PacketInfoBase
    {
        public CommandCompleteForResetInfo(CommandCompleteForReset packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Reset"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReset cmdPkt = (CommandCompleteForReset)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cmdPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            // Read-only like every other Command OpCode here; position 1 throws in the setter.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cmdPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cmdPkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cmdPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cmdPkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Position 0 is the packet count, 1 throws for the opcode and 2 is Status; any other index
        /// is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReset cmdPkt = (CommandCompleteForReset)packet;

            int index2 = -1;

            if (index == ++index2)
                cmdPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                cmdPkt.UserFields.Status = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Shows the clear-all form of Set Event Filter, whose only field, Filter Type, is read-only.
    /// </summary>
    public class SetEventFilterClearAllInfo : PacketInfoBase
    {
        public SetEventFilterClearAllInfo(SetEventFilterClearAll packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Set Event Filter Clear All"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetEventFilterClearAll cmdPkt = (SetEventFilterClearAll)packet;

            fieldInfoList.Clear();

            // The first boolean is false, and position 0 throws in the setter.
            fieldInfoList.Add(new PacketFieldInfo("Filter Type", "", 8, FormatValue(cmdPkt.UserFields.FilterType, 8, false), "", "", "", false, false, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Any attempt to set position 0 throws; other indexes do nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetEventFilterClearAll cmdPkt = (SetEventFilterClearAll)packet;

            int index2 = -1;

            // Editing fails for the only field, so the filter type of this packet cannot be
            // changed through this class.
            if (index == ++index2)
                throw new Exception("Tried to set non-settable field FilterType");

        }
    }

    /// <summary>
    /// Shows the inquiry-result form of Set Event Filter: a read-only Filter Type, a settable
    /// Condition Type and a variable-length Condition byte list.
    /// </summary>
    public class SetEventFilterInquiryResultInfo : PacketInfoBase
    {
        public SetEventFilterInquiryResultInfo(SetEventFilterInquiryResult packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Set Event Filter Inquiry Result"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetEventFilterInquiryResult cmdPkt = (SetEventFilterInquiryResult)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Filter Type", "", 8, FormatValue(cmdPkt.UserFields.FilterType, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            // The condition type is decoded to text through FilterConditionTypeInfo, just as
            // opcodes and status codes are decoded above.
            fieldInfoList.Add(new PacketFieldInfo("Condition Type", FilterConditionTypeInfo.FilterConditionTypeToDescription(), 8, FormatValue(cmdPkt.UserFields.ConditionType, 8, false), FilterConditionTypeInfo.FilterConditionTypeToString(FilterConditionTypeInfo.ValueToFilterConditionType(cmdPkt.UserFields.ConditionType)), "", "", true, false, false, DataEntryMode.Default));
            // The width comes from the list length, 8 bits per entry: 6 entries give a 48-bit
            // field, and an empty list gives width 0.
            fieldInfoList.Add(new PacketFieldInfo("Condition", "", cmdPkt.UserFields.ConditionList.Count * 8, FormatValue(cmdPkt.UserFields.ConditionList, cmdPkt.UserFields.ConditionList.Count * 8, false), "", "", "", true, true, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Position 0 throws, 1 sets ConditionType and 2 rewrites the condition bytes in place.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetEventFilterInquiryResult cmdPkt = (SetEventFilterInquiryResult)packet;

            int index2 = -1;

            if (index == ++index2)
                throw new Exception("Tried to set non-settable field FilterType");
            else if (index == ++index2)
                cmdPkt.UserFields.ConditionType = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
            {
                // just pass through as MSB first
                value = AddLeadingZerosAndCheckValueStringLength(value, cmdPkt.UserFields.ConditionList.Count);

                // Counts which list entry receives the next parsed byte, starting at entry 0.
                int index3 = 0;
                // Uses two hex characters per entry, from the front of the string. For example,
                // "0A1B" with two entries sets entry 0 to 0x0A and entry 1 to 0x1B. An odd length
                // or more than 2*Count characters left after the helper call would make Substring
                // or the list indexer throw. An empty string skips the loop and leaves the list
                // unchanged.
                while (value.Length > 0)
                {
                    string numStr = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Writes through the indexer, so the list keeps its length; the number of
                    // condition bytes cannot grow or shrink here.
                    cmdPkt.UserFields.ConditionList[index3] = Convert.ToUInt32(numStr, 16);

                    index3++;
                }
            }

        }
    }

    /// <summary>
    /// Shows the connection-setup form of Set Event Filter, with the same three fields and the same
    /// byte-by-byte condition parsing as the inquiry-result form.
    /// </summary>
    public class SetEventFilterConnectionSetupInfo : PacketInfoBase
    {
        public SetEventFilterConnectionSetupInfo(SetEventFilterConnectionSetup packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Set Event Filter Connection Setup"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetEventFilterConnectionSetup cmdPkt = (SetEventFilterConnectionSetup)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Filter Type", "", 8, FormatValue(cmdPkt.UserFields.FilterType, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Condition Type", FilterConditionTypeInfo.FilterConditionTypeToDescription(), 8, FormatValue(cmdPkt.UserFields.ConditionType, 8, false), FilterConditionTypeInfo.FilterConditionTypeToString(FilterConditionTypeInfo.ValueToFilterConditionType(cmdPkt.UserFields.ConditionType)), "", "", true, false, false, DataEntryMode.Default));
            // As with the inquiry-result form, the field width follows the list, 8 bits per
            // condition byte.
            fieldInfoList.Add(new PacketFieldInfo("Condition", "", cmdPkt.UserFields.ConditionList.Count * 8, FormatValue(cmdPkt.UserFields.ConditionList, cmdPkt.UserFields.ConditionList.Count * 8, false), "", "", "", true, true, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Position 0 throws, 1 sets ConditionType and 2 rewrites ConditionList in place; any other
        /// index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetEventFilterConnectionSetup cmdPkt = (SetEventFilterConnectionSetup)packet;

            int index2 = -1;

            if (index == ++index2)
                throw new Exception("Tried to set non-settable field FilterType");
            else if (index == ++index2)
                cmdPkt.UserFields.ConditionType = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
            {
                // just pass through as MSB first
                value = AddLeadingZerosAndCheckValueStringLength(value, cmdPkt.UserFields.ConditionList.Count);

                // Entry 0 receives the first two characters of the string after the helper call.
                int index3 = 0;
                // Each pass removes two characters, so the loop ends once the string is used up.
                // How many entries it writes depends on the string length, not on Count.
                while (value.Length > 0)
                {
                    string numStr = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Only existing entries are overwritten; ConditionList must already have as
                    // many entries as there are character pairs.
                    cmdPkt.UserFields.ConditionList[index3] = Convert.ToUInt32(numStr, 16);

                    index3++;
                }
            }

        }
    }

    /// <summary>
    /// Shows the command-complete reply for Set Event Filter: packet count, read-only opcode and
    /// Status.
    /// </summary>
    public class CommandCompleteForSetEventFilterInfo : PacketInfoBase
    {
        public CommandCompleteForSetEventFilterInfo(CommandCompleteForSetEventFilter packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Set Event Filter"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetEventFilter cmdPkt = (CommandCompleteForSetEventFilter)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cmdPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cmdPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cmdPkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cmdPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cmdPkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Same three-position mapping as the other command-complete classes, with position 1
        /// throwing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetEventFilter cmdPkt = (CommandCompleteForSetEventFilter)packet;

            int index2 = -1;

            if (index == ++index2)
                cmdPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                cmdPkt.UserFields.Status = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Shows Write Scan Enable as one settable 8-bit field.
    /// </summary>
    public class WriteScanEnableInfo : PacketInfoBase
    {
        public WriteScanEnableInfo(WriteScanEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Write Scan Enable"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WriteScanEnable cmdPkt = (WriteScanEnable)packet;

            fieldInfoList.Clear();

            // The description and decoded text come from the ScanEnableInfo type nested inside
            // WriteScanEnable.UserFieldsWrapper, not from a shared type.
            fieldInfoList.Add(new PacketFieldInfo("Scan Enable", WriteScanEnable.UserFieldsWrapper.ScanEnableInfo.ScanEnableToDescription(), 8, FormatValue(cmdPkt.UserFields.ScanEnable, 8, false), WriteScanEnable.UserFieldsWrapper.ScanEnableInfo.ScanEnableToString(WriteScanEnable.UserFieldsWrapper.ScanEnableInfo.ValueToScanEnable(cmdPkt.UserFields.ScanEnable)), "", "", true, false, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Only position 0 is mapped; the parsed hex goes straight into ScanEnable without a check
        /// against its 8-bit width.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteScanEnable cmdPkt = (WriteScanEnable)packet;

            int index2 = -1;

            if (index == ++index2)
                cmdPkt.UserFields.ScanEnable = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Shows the command-complete reply for Write Scan Enable: packet count, read-only opcode and
    /// Status.
    /// </summary>
    public class CommandCompleteForWriteScanEnableInfo : PacketInfoBase
    {
        public CommandCompleteForWriteScanEnableInfo(CommandCompleteForWriteScanEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Write Scan Enable"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteScanEnable cmdPkt = (CommandCompleteForWriteScanEnable)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cmdPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cmdPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cmdPkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cmdPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cmdPkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Position 0 sets the packet count, 1 throws and 2 sets Status.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteScanEnable cmdPkt = (CommandCompleteForWriteScanEnable)packet;

            int index2 = -1;

            if (index == ++index2)
                cmdPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                cmdPkt.UserFields.Status = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Shows Set Event Mask as one settable 64-bit field.
    /// </summary>
    public class SetEventMaskInfo : PacketInfoBase
    {
        public SetEventMaskInfo(SetEventMask packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Set Event Mask"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SetEventMask cmdPkt = (SetEventMask)packet;

            fieldInfoList.Clear();

            // A 64-bit width, decoded to text through the EventMaskInfo type nested in
            // SetEventMask.UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Event Mask", SetEventMask.UserFieldsWrapper.EventMaskInfo.EventMaskToDescription(), 64, FormatValue(cmdPkt.UserFields.EventMask, 64, false), SetEventMask.UserFieldsWrapper.EventMaskInfo.EventMaskToString(SetEventMask.UserFieldsWrapper.EventMaskInfo.ValueToEventMask(cmdPkt.UserFields.EventMask)), "", "", true, true, false, DataEntryMode.Default));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetEventMask cmdPkt = (SetEventMask)packet;

            int index2 = -1;

            // Uses ToUInt64 because the mask is 64 bits: a value such as "FFFFFFFF00000000" would
            // overflow a 32-bit parse. More than 16 hex digits still throws OverflowException.
            if (index == ++index2)
                cmdPkt.UserFields.EventMask = Convert.ToUInt64(value, 16);

        }
    }

    /// <summary>
    /// Shows the command-complete reply for Set Event Mask: packet count, read-only opcode and
    /// Status.
    /// </summary>
    public class CommandCompleteForSetEventMaskInfo : PacketInfoBase
    {
        public CommandCompleteForSetEventMaskInfo(CommandCompleteForSetEventMask packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Set Event Mask"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetEventMask cmdPkt = (CommandCompleteForSetEventMask)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cmdPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cmdPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cmdPkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cmdPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cmdPkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Positions 0 to 2 follow the Add order above, with the opcode at position 1 throwing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetEventMask cmdPkt = (CommandCompleteForSetEventMask)packet;

            int index2 = -1;

            if (index == ++index2)
                cmdPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                cmdPkt.UserFields.Status = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Read PIN Type carries no parameters, so its field list stays empty.
    /// </summary>
    public class ReadPinTypeInfo : PacketInfoBase
    {
        public ReadPinTypeInfo(ReadPinType packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Pin Type"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadPinType cmdPkt = (ReadPinType)packet;

            fieldInfoList.Clear();

        }

        /// <summary>
        /// Does nothing for any index, since the list has no positions.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// Shows the command-complete reply for Read PIN Type: the three common leading fields,
    /// followed by PIN_Type at position 3.
    /// </summary>
    public class CommandCompleteForReadPinTypeInfo : PacketInfoBase
    {
        public CommandCompleteForReadPinTypeInfo(CommandCompleteForReadPinType packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Pin Type"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadPinType cmdPkt = (CommandCompleteForReadPinType)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(cmdPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(cmdPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(cmdPkt.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(cmdPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(cmdPkt.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            // Decodes through the PinTypeInfo type used directly here, while WritePinTypeInfo uses
            // the one nested in WritePinType.UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("PIN_Type", PinTypeInfo.PinTypeToDescription(), 8, FormatValue(cmdPkt.UserFields.PinType, 8, false), PinTypeInfo.PinTypeToString(PinTypeInfo.ValueToPinType(cmdPkt.UserFields.PinType)), "", "", true, false, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Positions map 0 to the packet count, 1 to a throw, 2 to Status and 3 to PinType.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadPinType cmdPkt = (CommandCompleteForReadPinType)packet;

            int index2 = -1;

            if (index == ++index2)
                cmdPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++index2)
                cmdPkt.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++index2)
                cmdPkt.UserFields.PinType = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Shows Write PIN Type as one settable 8-bit PIN Type field.
    /// </summary>
    public class WritePinTypeInfo : PacketInfoBase
    {
        public WritePinTypeInfo(WritePinType packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Write Pin Type"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WritePinType cmdPkt = (WritePinType)packet;

            fieldInfoList.Clear();

            // The description and decoded text come from the PinTypeInfo type nested in
            // WritePinType.UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("PIN Type", WritePinType.UserFieldsWrapper.PinTypeInfo.PinTypeToDescription(), 8, FormatValue(cmdPkt.UserFields.PinType, 8, false), WritePinType.UserFieldsWrapper.PinTypeInfo.PinTypeToString(WritePinType.UserFieldsWrapper.PinTypeInfo.ValueToPinType(cmdPkt.UserFields.PinType)), "", "", true, false, false, DataEntryMode.Default));

        }

        /// <summary>
        /// Only position 0 is mapped; any other index leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WritePinType cmdPkt = (WritePinType)packet;

            int index2 = -1;

            // The parsed hex value is stored as a 32-bit unsigned number, with no check against
            // the 8-bit width shown in the list.
            if (index == ++index2)
                cmdPkt.UserFields.PinType = Convert.ToUInt32(value, 16);

        }
    }
}
