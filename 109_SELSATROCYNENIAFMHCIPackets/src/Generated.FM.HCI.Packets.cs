/*
 * Builds editable field views for FM HCI transmitter packets. Each class wraps one packet type and
 * flattens its user fields into an ordered list of PacketFieldInfo entries for display. It also
 * writes an edited text value back into the packet by its position in that list. The constructor
 * fills the list at once through UpdateFieldInfoFromPacket, which clears and rebuilds it from the
 * packet's current values, so it can be called again after the packet changes.
 * UpdatePacketFromFieldInfo walks the same order with a counter that starts at -1 and is
 * pre-incremented once per tested entry, so both methods must add and test fields in exactly the
 * same sequence. Edited values are parsed as hexadecimal, and an index past the last entry matches
 * no branch and changes nothing.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    #region Set Transmitter Configuration

    //
    // Information class for Set Transmitter Configuration packets
    // 
    public class SetTransmitterConfigurationInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public SetTransmitterConfigurationInfo(SetTransmitterConfiguration packet)
            : base(packet)
        {
            // Fills the field list as soon as the object exists, so callers can read entries
            // without a separate refresh call first.
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            // The name is fixed text and does not depend on the packet's contents.
            get { return "Set Transmitter Configuration"; }
        }

        public override string DisplayGroup
        {
            // Every class in this file returns this same group string, the command views and their
            // Command Complete views alike.
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast assumes the inherited packet is exactly this type; any other type raises
            // InvalidCastException before the list is touched.
            SetTransmitterConfiguration packetCasted = (SetTransmitterConfiguration)packet;
            // Clearing first makes the method repeatable: a second call replaces the entries
            // instead of appending a copy, which keeps list positions aligned with the indices
            // UpdatePacketFromFieldInfo tests.
            fieldInfoList.Clear();
            // Index 0. For enumerated fields the nested info type supplies the description, and
            // the decoded text takes two steps: the raw value is mapped to its enum value, then to
            // its display string, while the raw number is formatted to 8 bits beside it.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Emphasis", SetTransmitterConfiguration.UserFieldsWrapper.EmphasisInfo.EmphasisToDescription(), 8, FormatValue(packetCasted.UserFields.Emphasis, 8), SetTransmitterConfiguration.UserFieldsWrapper.EmphasisInfo.EmphasisToString(SetTransmitterConfiguration.UserFieldsWrapper.EmphasisInfo.ValueToEmphasis(packetCasted.UserFields.Emphasis)), "", "1", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // Index 1, decoded the same way as Emphasis but through the RDS standard info type.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RDS Standard", SetTransmitterConfiguration.UserFieldsWrapper.RdsStandardInfo.RdsStandardToDescription(), 8, FormatValue(packetCasted.UserFields.RdsStandard, 8), SetTransmitterConfiguration.UserFieldsWrapper.RdsStandardInfo.RdsStandardToString(SetTransmitterConfiguration.UserFieldsWrapper.RdsStandardInfo.ValueToRdsStandard(packetCasted.UserFields.RdsStandard)), "", "2", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // Indices 2 and 3 are the 32-bit fields of this packet; they set the second flag and
            // are the only entries in this file that use HexdecimalValue entry mode.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Band Low Limit", "FM band start", 32, FormatValue(packetCasted.UserFields.BandLowLimit, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.HexdecimalValue));
            // Must stay at position 3, because the setter's fourth tested branch is the one that
            // writes BandHighLimit.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Band High Limit", "FM band end", 32, FormatValue(packetCasted.UserFields.BandHighLimit, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.HexdecimalValue));
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetTransmitterConfiguration packetCasted = (SetTransmitterConfiguration)packet;
            // Starting at -1 makes each ++i in a condition yield 0, 1, 2 and so on in turn, so the
            // n-th tested branch handles list entry n; inserting a field in one method but not the
            // other shifts every later index.
            int i = -1;
            if (index == ++i)
            {
                // Convert.ToUInt32 with base 16 throws FormatException for non-hex characters and
                // OverflowException above 0xFFFFFFFF; any value inside that range is passed on,
                // and the 8-bit width listed for the field is not applied here.
                packetCasted.UserFields.Emphasis = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.RdsStandard = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The band limits take the full 32-bit range of the parse; for example "0001ADB0"
                // becomes 110000.
                packetCasted.UserFields.BandLowLimit = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Indices of 4 or more reach no branch, so the call returns without changing the
                // packet.
                packetCasted.UserFields.BandHighLimit = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region Command Complete For Set Transmitter Configuration

    //
    // Information class for Command Complete For Set Transmitter Configuration packets
    // 
    public class CommandCompleteForSetTransmitterConfigurationInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public CommandCompleteForSetTransmitterConfigurationInfo(CommandCompleteForSetTransmitterConfiguration packet)
            : base(packet)
        {
            // The list is built before the constructor returns, so the opcode and status are
            // decoded from whatever the packet holds at that moment.
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Command Complete For Set Transmitter Configuration"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetTransmitterConfiguration packetCasted = (CommandCompleteForSetTransmitterConfiguration)packet;
            fieldInfoList.Clear();
            // This entry has an empty description and no decoded text, so only the formatted 8-bit
            // value is shown for it.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetCasted.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // The opcode is 16 bits wide and decoded through the shared CommandOpcodeInfo type.
            // Its first flag is false, and across this file only opcode entries have that setting,
            // which matches the setter branch that throws for this position.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetCasted.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetCasted.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.None));
            // Status is decoded through ErrorCodeInfo, so the 8-bit code is shown with the string
            // ErrorCodeToString returns for it.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetCasted.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetCasted.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetTransmitterConfiguration packetCasted = (CommandCompleteForSetTransmitterConfiguration)packet;
            // Same counter scheme: 0 is the packet count, 1 the opcode, 2 the status.
            int i = -1;
            if (index == ++i)
            {
                packetCasted.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 1 always throws a plain Exception and leaves the packet unchanged, so a
                // caller forwarding edits must skip this position or catch the exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                // Status is written as a raw number; its decoded text in the list only changes
                // when UpdateFieldInfoFromPacket runs again.
                packetCasted.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region Tx Rds Raw Groups

    //
    // Information class for Tx Rds Raw Groups packets
    // 
    public class TxRdsRawGroupsInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public TxRdsRawGroupsInfo(TxRdsRawGroups packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Tx Rds Raw Groups"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast fails with InvalidCastException if the inherited packet is not a
            // TxRdsRawGroups.
            TxRdsRawGroups packetCasted = (TxRdsRawGroups)packet;
            fieldInfoList.Clear();
            // Index 0 is the group count. The number of block entries below comes from the list's
            // Count and not from this value, so the two can differ.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number Of RDS Groups", "", 8, FormatValue(packetCasted.UserFields.NumberOfRdsGroups, 8), "", "", "1F", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // Each group adds four entries, so group g's blocks sit at indices 1 + 4g through 4 +
            // 4g; with two groups the list holds 9 entries.
            for (int i = 0; i < packetCasted.UserFields.RdsGroupListList.Count; i++)
            {
                // The bracketed index in names such as "RDS Group Block Info 1[0]" keeps the four
                // blocks of each group distinguishable in the list.
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RDS Group Block Info 1[" + i.ToString() + "]", "", 16, FormatValue(packetCasted.UserFields.RdsGroupListList[i].RdsGroupBlockInfo1, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.None));
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RDS Group Block Info 2[" + i.ToString() + "]", "", 16, FormatValue(packetCasted.UserFields.RdsGroupListList[i].RdsGroupBlockInfo2, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.None));
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RDS Group Block Info 3[" + i.ToString() + "]", "", 16, FormatValue(packetCasted.UserFields.RdsGroupListList[i].RdsGroupBlockInfo3, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.None));
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RDS Group Block Info 4[" + i.ToString() + "]", "", 16, FormatValue(packetCasted.UserFields.RdsGroupListList[i].RdsGroupBlockInfo4, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.None));
            }
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TxRdsRawGroups packetCasted = (TxRdsRawGroups)packet;
            int i = -1;
            // Index 0 is tested before the loop, so it can never be matched as a group block.
            if (index == ++i)
            {
                // Changing the count here does not add or remove groups; RdsGroupListList keeps
                // its length.
                packetCasted.UserFields.NumberOfRdsGroups = Convert.ToUInt32(value, 16);
            }
            else
            {
                // Each group adds up to four increments of i until a match, so for index 6 i runs
                // 1 to 4 through group 0, then 5 and 6 in group 1, and block 2 of group 1 is
                // written. After a match, the later groups only push i past the index, so nothing
                // else is written.
                for (int j = 0; j < packetCasted.UserFields.RdsGroupListList.Count; j++)
                {
                    if (index == ++i)
                    {
                        // Block values are parsed into 32 bits although the entries are listed as
                        // 16 bits wide.
                        packetCasted.UserFields.RdsGroupListList[j].RdsGroupBlockInfo1 = Convert.ToUInt32(value, 16);
                    }
                    else if (index == ++i)
                    {
                        packetCasted.UserFields.RdsGroupListList[j].RdsGroupBlockInfo2 = Convert.ToUInt32(value, 16);
                    }
                    else if (index == ++i)
                    {
                        packetCasted.UserFields.RdsGroupListList[j].RdsGroupBlockInfo3 = Convert.ToUInt32(value, 16);
                    }
                    else if (index == ++i)
                    {
                        // An index greater than 4 × Count matches nothing, and the loop ends
                        // without a write.
                        packetCasted.UserFields.RdsGroupListList[j].RdsGroupBlockInfo4 = Convert.ToUInt32(value, 16);
                    }
                }
            }
        }
    }

    #endregion

    #region Command Complete For Tx Rds Raw Groups

    //
    // Information class for Command Complete For Tx Rds Raw Groups packets
    // 
    public class CommandCompleteForTxRdsRawGroupsInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public CommandCompleteForTxRdsRawGroupsInfo(CommandCompleteForTxRdsRawGroups packet)
            : base(packet)
        {
            // Builds the four-entry list for this completion event before the constructor returns.
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Command Complete For Tx Rds Raw Groups"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForTxRdsRawGroups packetCasted = (CommandCompleteForTxRdsRawGroups)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetCasted.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetCasted.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetCasted.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetCasted.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetCasted.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // The written-group count is an extra 8-bit entry at index 3, after the three fields
            // that every Command Complete view here shares.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number Of Groups Written", "The number of RDS groups written to the buffer", 8, FormatValue(packetCasted.UserFields.NumberOfGroupsWritten, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForTxRdsRawGroups packetCasted = (CommandCompleteForTxRdsRawGroups)packet;
            // Positions follow the list above: 0 packet count, 1 opcode, 2 status, 3 groups
            // written.
            int i = -1;
            if (index == ++i)
            {
                packetCasted.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // As in the other Command Complete views, the opcode position cannot be edited and
                // raises an exception instead.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 3 is the last settable field; higher indices fall through without effect.
                packetCasted.UserFields.NumberOfGroupsWritten = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region Tx Group Control

    //
    // Information class for Tx Group Control packets
    // 
    public class TxGroupControlInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public TxGroupControlInfo(TxGroupControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Tx Group Control"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast requires a TxGroupControl packet and throws otherwise.
            TxGroupControl packetCasted = (TxGroupControl)packet;
            fieldInfoList.Clear();
            // Buffer Control is decoded through its own nested info type, like the enumerated
            // fields of Set Transmitter Configuration.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Buffer Control", TxGroupControl.UserFieldsWrapper.BufferControlInfo.BufferControlToDescription(), 8, FormatValue(packetCasted.UserFields.BufferControl, 8), TxGroupControl.UserFieldsWrapper.BufferControlInfo.BufferControlToString(TxGroupControl.UserFieldsWrapper.BufferControlInfo.ValueToBufferControl(packetCasted.UserFields.BufferControl)), "", "3", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // The long text is passed as the field description only; nothing in this class
            // compares the threshold with the buffer size it mentions.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Buffer Available Threshold", "This value determines the threshold for TX_RDS_GROUPS_AVAILABLE event generation.  The value should be less than maximum groups buffered using TX_RDS_RAW_GROUPS command.  Only valid for one shot transmit.  This event will be generated whenever the firmware has transmitted the specified number of groups.", 8, FormatValue(packetCasted.UserFields.BufferAvailableThreshold, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TxGroupControl packetCasted = (TxGroupControl)packet;
            int i = -1;
            // Index 0 writes Buffer Control and index 1 the threshold; there are no further
            // positions.
            if (index == ++i)
            {
                packetCasted.UserFields.BufferControl = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The threshold is listed as 8 bits, but the parse accepts any 32-bit hex value.
                packetCasted.UserFields.BufferAvailableThreshold = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region Command Complete For Tx Group Control

    //
    // Information class for Command Complete For Tx Group Control packets
    // 
    public class CommandCompleteForTxGroupControlInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public CommandCompleteForTxGroupControlInfo(CommandCompleteForTxGroupControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Command Complete For Tx Group Control"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForTxGroupControl packetCasted = (CommandCompleteForTxGroupControl)packet;
            fieldInfoList.Clear();
            // The three shared completion fields appear in the same order as in every other
            // Command Complete view here, so the setter indices match them.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetCasted.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetCasted.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetCasted.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetCasted.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetCasted.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForTxGroupControl packetCasted = (CommandCompleteForTxGroupControl)packet;
            int i = -1;
            if (index == ++i)
            {
                packetCasted.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 1 throws, so the opcode can only come from the packet itself.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region Tx Rds Get Buffer Size

    //
    // Information class for Tx Rds Get Buffer Size packets
    // 
    public class TxRdsGetBufferSizeInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public TxRdsGetBufferSizeInfo(TxRdsGetBufferSize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Tx Rds Get Buffer Size"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            TxRdsGetBufferSize packetCasted = (TxRdsGetBufferSize)packet;
            // This packet has no user fields, so the list stays empty after clearing, and the
            // update method below has nothing to match.
            fieldInfoList.Clear();
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    #endregion

    #region Command Complete For Tx Rds Get Buffer Size

    //
    // Information class for Command Complete For Tx Rds Get Buffer Size packets
    // 
    public class CommandCompleteForTxRdsGetBufferSizeInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public CommandCompleteForTxRdsGetBufferSizeInfo(CommandCompleteForTxRdsGetBufferSize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Command Complete For Tx Rds Get Buffer Size"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForTxRdsGetBufferSize packetCasted = (CommandCompleteForTxRdsGetBufferSize)packet;
            // Clearing keeps repeated calls from duplicating the four entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetCasted.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetCasted.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetCasted.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetCasted.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetCasted.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // Groups Available is an 8-bit count at index 3, after the shared completion fields.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Groups Available", "The maximum number of RDS/RBDS groups that can be passed to the FM SOC at any a particular instance", 8, FormatValue(packetCasted.UserFields.GroupsAvailable, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForTxRdsGetBufferSize packetCasted = (CommandCompleteForTxRdsGetBufferSize)packet;
            int i = -1;
            if (index == ++i)
            {
                packetCasted.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The opcode position throws here as in the other completion views.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Index 3 writes Groups Available; any higher index does nothing.
                packetCasted.UserFields.GroupsAvailable = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region Tx Rds Radio Text

    //
    // Information class for Tx Rds Radio Text packets
    // 
    public class TxRdsRadioTextInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public TxRdsRadioTextInfo(TxRdsRadioText packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Tx Rds Radio Text"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            TxRdsRadioText packetCasted = (TxRdsRadioText)packet;
            fieldInfoList.Clear();
            // Index 0, decoded through the nested radio text control info type.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Radio Text Control", TxRdsRadioText.UserFieldsWrapper.RadioTextControlInfo.RadioTextControlToDescription(), 8, FormatValue(packetCasted.UserFields.RadioTextControl, 8), TxRdsRadioText.UserFieldsWrapper.RadioTextControlInfo.RadioTextControlToString(TxRdsRadioText.UserFieldsWrapper.RadioTextControlInfo.ValueToRadioTextControl(packetCasted.UserFields.RadioTextControl)), "", "2", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // Program Identification is a 16-bit entry at index 1 and sets the second flag.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Identification", "The RDS/RBDS program identification", 16, FormatValue(packetCasted.UserFields.ProgramIdentification, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Type", "The RDS/RBDS program type", 8, FormatValue(packetCasted.UserFields.ProgramType, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // The length is kept as its own 8-bit value; nothing here ties it to
            // RadioTextList.Count.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Radio Text Length", "The Radio Text Length", 8, FormatValue(packetCasted.UserFields.RadioTextLength, 8), "", "", "40", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // The whole text is one entry whose width is Count × 8 bits, so 64 bytes give 512
            // bits. Its value is the full byte list formatted together, and it uses ArrayOfValues8
            // entry mode.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Radio Text", "Null terminated Radio Text string up to 64 characters, including the null character", packetCasted.UserFields.RadioTextList.Count * 8, FormatValue(packetCasted.UserFields.RadioTextList, packetCasted.UserFields.RadioTextList.Count * 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.ArrayOfValues8));
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TxRdsRadioText packetCasted = (TxRdsRadioText)packet;
            // Positions 0 to 3 are scalar fields and position 4 is the whole text array.
            int i = -1;
            if (index == ++i)
            {
                packetCasted.UserFields.RadioTextControl = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.ProgramType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.RadioTextLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The base helper receives the element count. The loop below needs the result to
                // hold exactly two hex digits per element, since an odd length would make
                // Substring(0, 2) throw and surplus pairs would index past the list.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetCasted.UserFields.RadioTextList.Count);
                // totalCount is the list position to write next, starting at the first byte.
                int totalCount = 0;
                while (value.Length > 0)
                {
                    // Pairs are taken from the left, so "0A0B0C" with three elements gives
                    // RadioTextList[0] = 0x0A, [1] = 0x0B and [2] = 0x0C.
                    string valueToConvert = value.Substring(0, 2);
                    // Removing the consumed pair is what shortens the string and ends the loop
                    // once it is empty.
                    value = value.Remove(0, 2);
                    // Elements are overwritten in place; the list's length does not change.
                    packetCasted.UserFields.RadioTextList[totalCount] = Convert.ToUInt32(valueToConvert, 16);
                    totalCount++;
                }
            }
        }
    }

    #endregion

    #region Command Complete For Tx Rds Radio Text

    //
    // Information class for Command Complete For Tx Rds Radio Text packets
    // 
    public class CommandCompleteForTxRdsRadioTextInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public CommandCompleteForTxRdsRadioTextInfo(CommandCompleteForTxRdsRadioText packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Command Complete For Tx Rds Radio Text"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForTxRdsRadioText packetCasted = (CommandCompleteForTxRdsRadioText)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetCasted.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetCasted.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetCasted.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.None));
            // Same three-entry layout as the other completion views, so index 1 stays the
            // read-only opcode.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetCasted.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetCasted.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForTxRdsRadioText packetCasted = (CommandCompleteForTxRdsRadioText)packet;
            int i = -1;
            if (index == ++i)
            {
                packetCasted.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Editing the opcode position throws and leaves the packet as it was.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region Tx Rds Program Service

    //
    // Information class for Tx Rds Program Service packets
    // 
    public class TxRdsProgramServiceInfo : SELSATRO.Framework.PacketInfoBase
    {
        // 
        // Constructor than initializes field info
        //
        public TxRdsProgramServiceInfo(TxRdsProgramService packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //
        // Overridden properties
        //
        public override string Name
        {
            get { return "Tx Rds Program Service"; }
        }

        public override string DisplayGroup
        {
            get { return "Transmitter Control"; }
        }

        //
        // Updates the field info list
        // 
        public override void UpdateFieldInfoFromPacket()
        {
            TxRdsProgramService packetCasted = (TxRdsProgramService)packet;
            fieldInfoList.Clear();
            // Index 0, decoded through the nested program service control info type.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Service Control", TxRdsProgramService.UserFieldsWrapper.ProgramServiceControlInfo.ProgramServiceControlToDescription(), 8, FormatValue(packetCasted.UserFields.ProgramServiceControl, 8), TxRdsProgramService.UserFieldsWrapper.ProgramServiceControlInfo.ProgramServiceControlToString(TxRdsProgramService.UserFieldsWrapper.ProgramServiceControlInfo.ValueToProgramServiceControl(packetCasted.UserFields.ProgramServiceControl)), "", "1", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Identification", "The RDS/RBDS program identification", 16, FormatValue(packetCasted.UserFields.ProgramIdentification, 16), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.None));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Program Type", "The RDS/RBDS program type", 8, FormatValue(packetCasted.UserFields.ProgramType, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // Index 3 is the repeat count, kept as an 8-bit value.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Repeat Count", "Repeat count for each string to be transmitted", 8, FormatValue(packetCasted.UserFields.RepeatCount, 8), "", "", "F", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // Index 4 is the string count. The name entries below are counted from
            // ProgramServiceNameList.Count and not from this value.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Number Of Valid Program Service Strings", "", 8, FormatValue(packetCasted.UserFields.NumberOfValidProgramServiceStrings, 8), "", "", "C", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            // Each name adds two entries, so name n uses indices 5 + 2n and 6 + 2n.
            for (int i = 0; i < packetCasted.UserFields.ProgramServiceNameList.Count; i++)
            {
                // Each name string is a single 64-bit entry rather than a run of separate bytes.
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Name String[" + i.ToString() + "]", "", 64, FormatValue(packetCasted.UserFields.ProgramServiceNameList[i].NameString, 64), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
                // The terminator is listed as its own 8-bit entry right after its name string.
                fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Null Terminator[" + i.ToString() + "]", "", 8, FormatValue(packetCasted.UserFields.ProgramServiceNameList[i].NullTerminator, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.None));
            }
        }

        //
        // Updates the actual packet information fields from the information list.
        // 
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TxRdsProgramService packetCasted = (TxRdsProgramService)packet;
            int i = -1;
            // Positions 0 to 4 are the fixed fields; the name list starts at 5.
            if (index == ++i)
            {
                packetCasted.UserFields.ProgramServiceControl = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.ProgramType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetCasted.UserFields.RepeatCount = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Writing the count does not resize the name list.
                packetCasted.UserFields.NumberOfValidProgramServiceStrings = Convert.ToUInt32(value, 16);
            }
            else
            {
                // With two names, i reaches 5 and 6 for j = 0, then 7 and 8 for j = 1, so index 8
                // writes NullTerminator[1].
                for (int j = 0; j < packetCasted.UserFields.ProgramServiceNameList.Count; j++)
                {
                    if (index == ++i)
                    {
                        // NameString is parsed with ToUInt64 because its 64-bit width exceeds the
                        // 32-bit parse used elsewhere; values above 64 bits throw
                        // OverflowException.
                        packetCasted.UserFields.ProgramServiceNameList[j].NameString = Convert.ToUInt64(value, 16);
                    }
                    else if (index == ++i)
                    {
                        // The terminator is set on its own and is not derived from NameString.
                        packetCasted.UserFields.ProgramServiceNameList[j].NullTerminator = Convert.ToUInt32(value, 16);
                    }
                }
            }
        }
    }

    #endregion
}
