/*
 * Builds editable field views for a set of vendor-specific Bluetooth HCI commands and their
 * Command Complete replies, with one PacketInfoBase subclass per packet type. Each constructor
 * fills fieldInfoList at once by calling UpdateFieldInfoFromPacket. That method clears the list
 * and adds one PacketFieldInfo per user field, carrying its name, help text, bit width, formatted
 * value and, for coded fields, a decoded label. UpdatePacketFromFieldInfo goes the other way: it
 * takes a list position and a hex string and writes the parsed number into the matching UserFields
 * member. The two methods stay in step only while the order of Add calls matches the order of the
 * index tests, because the list position is the only key they share.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// View for the warm reset command, which carries no user fields, so its list stays empty and
    /// edits have nothing to change.
    /// </summary>
    public class SystemWarmResetInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the list during construction, so a new view already shows the packet's current
        /// values without a separate call.
        /// </summary>
        public SystemWarmResetInfo(SystemWarmReset packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Fixed caption shown for this packet type; DisplayGroup below files it with the other
        /// vendor-specific entries.
        /// </summary>
        public override string Name
        {
            get { return "System Warm Reset"; }
        }

        /// <summary>
        /// Every class in this file returns this same group label, so all of these packets sort
        /// together.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            SystemWarmReset p = (SystemWarmReset)this.packet;
            // Clearing first makes a repeated call rebuild the list rather than append to it; with
            // nothing added afterwards, the list ends up empty for this packet.
            this.fieldInfoList.Clear();
        }

        /// <summary>
        /// No field exists, so any index is ignored and the packet is left as it is.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// View for the Gigawake configuration command, whose only user field is the 8-bit
    /// Feature_Enable value.
    /// </summary>
    public class GigawakeConfigurationInfo : PacketInfoBase
    {
        public GigawakeConfigurationInfo(GigawakeConfiguration packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Gigawake Configuration"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            GigawakeConfiguration p = (GigawakeConfiguration)this.packet;
            this.fieldInfoList.Clear();

            // The fifth argument is readable text for the raw number: ValueToFeatureEnable maps
            // the stored value to its coded form, and FeatureEnableToString turns that into a
            // label; FeatureEnableToDescription supplies the help text.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Feature_Enable", 
                GigawakeConfiguration.UserFieldsWrapper.FeatureEnableInfo.FeatureEnableToDescription(), 
                8, 
                FormatValue(p.UserFields.FeatureEnable, 8), 
                GigawakeConfiguration.UserFieldsWrapper.FeatureEnableInfo.FeatureEnableToString(GigawakeConfiguration.UserFieldsWrapper.FeatureEnableInfo.ValueToFeatureEnable(p.UserFields.FeatureEnable)), 
                "", 
                "", 
                true, 
                false, 
                false));
        }

        /// <summary>
        /// The counter ind starts at -1 and is pre-incremented in each test, so the first test
        /// compares against 0, the next against 1, and so on. Adding a field means adding a test at
        /// the same position as its Add call.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GigawakeConfiguration p = (GigawakeConfiguration)this.packet;
            int ind = -1;
            // Parsed as base 16, so "1" stores 1 and "FF" stores 255. Convert.ToUInt32 accepts up
            // to eight hex digits and throws FormatException for non-hex text, so nothing in this
            // method holds the value to the field's 8 bits.
            if (index == ++ind)
                { p.UserFields.FeatureEnable = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// View for the Command Complete reply to Gigawake configuration, with three fields in the
    /// fixed order count, opcode, status.
    /// </summary>
    public class CommandCompleteForGigawakeConfigurationInfo : PacketInfoBase
    {
        /// <summary>
        /// The setters in this file never call UpdateFieldInfoFromPacket; rebuilding the list after
        /// an edit is left to the caller.
        /// </summary>
        public CommandCompleteForGigawakeConfigurationInfo(CommandCompleteForGigawakeConfiguration packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Gigawake Configuration"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGigawakeConfiguration p = (CommandCompleteForGigawakeConfiguration)this.packet;
            this.fieldInfoList.Clear();

            // Num_HCI_Command_Packets shows only the number, with an empty decode column, because
            // no code table is applied to it.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Num_HCI_Command_Packets", 
                "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 
                8, 
                FormatValue(p.UserFields.NumHciCommandPackets, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));

            // The opcode entry is 16 bits wide, and its first flag is false; it is the only entry
            // in this file with that flag false, and its setter branch throws. Its label comes
            // from CommandOpcodeInfo in the same map-then-name way as the status below.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", 
                CommandOpcodeInfo.CommandOpcodeToDescription(), 
                16, 
                FormatValue(p.UserFields.CommandOpcode, 16), 
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), 
                "", 
                "", 
                false, 
                true, 
                false));

            // Status is decoded through ErrorCodeInfo, so the raw byte is shown beside its
            // error-code name.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Status", 
                ErrorCodeInfo.ErrorCodeToDescription(), 
                8, 
                FormatValue(p.UserFields.Status, 8), 
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), 
                "", 
                "", 
                true, 
                false, 
                false));
        }

        /// <summary>
        /// Position 0 sets the count, position 1 rejects any edit and position 2 sets the status.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGigawakeConfiguration p = (CommandCompleteForGigawakeConfiguration)this.packet;
            int ind = -1;
            if (index == ++ind)
                { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // The opcode cannot be edited: this branch throws a plain Exception instead of
            // returning, so a caller that writes every position in turn stops here. The ++ind in
            // the test still runs, which keeps Status at position 2.
            if (index == ++ind)
                { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            // Status is stored as the parsed number; ErrorCodeInfo only takes part when the list
            // is rebuilt for display.
            if (index == ++ind)
                { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// View for the command that resets the Gigawake device list; like the warm reset, it has no
    /// fields.
    /// </summary>
    public class GigawakeResetDevicelistInfo : PacketInfoBase
    {
        public GigawakeResetDevicelistInfo(GigawakeResetDevicelist packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Gigawake Reset Devicelist"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            GigawakeResetDevicelist p = (GigawakeResetDevicelist)this.packet;
            this.fieldInfoList.Clear();
        }

        /// <summary>
        /// Left empty because the list built above holds no entries to map a position onto.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// Reply view with the same three-field layout and the same position mapping as the Gigawake
    /// configuration reply.
    /// </summary>
    public class CommandCompleteForGigawakeResetDevicelistInfo : PacketInfoBase
    {
        public CommandCompleteForGigawakeResetDevicelistInfo(CommandCompleteForGigawakeResetDevicelist packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Gigawake Reset Devicelist"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGigawakeResetDevicelist p = (CommandCompleteForGigawakeResetDevicelist)this.packet;
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Num_HCI_Command_Packets", 
                "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 
                8, 
                FormatValue(p.UserFields.NumHciCommandPackets, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", 
                CommandOpcodeInfo.CommandOpcodeToDescription(), 
                16, 
                FormatValue(p.UserFields.CommandOpcode, 16), 
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), 
                "", 
                "", 
                false, 
                true, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Status", 
                ErrorCodeInfo.ErrorCodeToDescription(), 
                8, 
                FormatValue(p.UserFields.Status, 8), 
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), 
                "", 
                "", 
                true, 
                false, 
                false));
        }

        /// <summary>
        /// Same mapping as the other replies: 0 is the count, 1 throws for the opcode and 2 is the
        /// status.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGigawakeResetDevicelist p = (CommandCompleteForGigawakeResetDevicelist)this.packet;
            int ind = -1;
            if (index == ++ind)
                { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++ind)
                { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++ind)
                { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// View for adding a device to the Gigawake list: a 48-bit address, three 16-bit timing fields
    /// in seconds and an 8-bit signal limit, in that order.
    /// </summary>
    public class GigawakeAddDeviceInfo : PacketInfoBase
    {
        public GigawakeAddDeviceInfo(GigawakeAddDevice packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Gigawake Add Device"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            GigawakeAddDevice p = (GigawakeAddDevice)this.packet;
            this.fieldInfoList.Clear();

            // The address is 48 bits, which is too wide for a uint, so the setter parses it into a
            // 64-bit value.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Bd_Address", 
                "Bluetooth Address of Device", 
                48, 
                FormatValue(p.UserFields.BdAddress, 48), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));

            // Start_Interval, Retry_Interval and Confirm_Interval are each 16 bits wide, so a
            // value of up to 65535 seconds fits the stated width.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Start_Interval", 
                "After DUT enter S3, the time (in seconds) DUT starts to page remote device.", 
                16, 
                FormatValue(p.UserFields.StartInterval, 16), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Retry_Interval", 
                "The duration (in seconds) between DUT page scan failed and re-page.", 
                16, 
                FormatValue(p.UserFields.RetryInterval, 16), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Confirm_Interval", 
                "The interval (in seconds) between first and second page. If DUT can page device successfully for two times, DUT will wake up host.", 
                16, 
                FormatValue(p.UserFields.ConfirmInterval, 16), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));

            // Signal_Strength_Limitation is only 8 bits. Like every 8-bit entry in this file, its
            // second flag is false, while every wider entry passes true.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Signal_Strength_Limitation", 
                "When remote device signal achieves this value (in dB), DUT can be waked up.", 
                8, 
                FormatValue(p.UserFields.SignalStrengthLimitation, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));
        }

        /// <summary>
        /// Positions run 0 address, 1 start, 2 retry, 3 confirm and 4 signal limit, matching the
        /// Add calls above.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GigawakeAddDevice p = (GigawakeAddDevice)this.packet;
            int ind = -1;
            // ToUInt64 with base 16 reads the whole address as one number, so "1A2B3C4D5E6F"
            // becomes 0x1A2B3C4D5E6F. Up to sixteen hex digits are accepted, more than the field's
            // twelve.
            if (index == ++ind)
                { p.UserFields.BdAddress = Convert.ToUInt64(value, 16); return; }
            // The value is written in hex, not decimal: "3C" sets a start interval of 60.
            if (index == ++ind)
                { p.UserFields.StartInterval = Convert.ToUInt32(value, 16); return; }
            if (index == ++ind)
                { p.UserFields.RetryInterval = Convert.ToUInt32(value, 16); return; }
            if (index == ++ind)
                { p.UserFields.ConfirmInterval = Convert.ToUInt32(value, 16); return; }
            // Any index above 4 falls through every test and leaves the packet unchanged, without
            // raising an error.
            if (index == ++ind)
                { p.UserFields.SignalStrengthLimitation = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// Reply to Gigawake Add Device, again laid out as count, opcode, status.
    /// </summary>
    public class CommandCompleteForGigawakeAddDeviceInfo : PacketInfoBase
    {
        public CommandCompleteForGigawakeAddDeviceInfo(CommandCompleteForGigawakeAddDevice packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Gigawake Add Device"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGigawakeAddDevice p = (CommandCompleteForGigawakeAddDevice)this.packet;
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Num_HCI_Command_Packets", 
                "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 
                8, 
                FormatValue(p.UserFields.NumHciCommandPackets, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", 
                CommandOpcodeInfo.CommandOpcodeToDescription(), 
                16, 
                FormatValue(p.UserFields.CommandOpcode, 16), 
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), 
                "", 
                "", 
                false, 
                true, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Status", 
                ErrorCodeInfo.ErrorCodeToDescription(), 
                8, 
                FormatValue(p.UserFields.Status, 8), 
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), 
                "", 
                "", 
                true, 
                false, 
                false));
        }

        /// <summary>
        /// Same three-way mapping as the other replies, with the opcode position throwing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGigawakeAddDevice p = (CommandCompleteForGigawakeAddDevice)this.packet;
            int ind = -1;
            if (index == ++ind)
                { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++ind)
                { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++ind)
                { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// View for the host sleep command, which has a single 8-bit Sleep_Level field.
    /// </summary>
    public class HostSleepInfo : PacketInfoBase
    {
        public HostSleepInfo(HostSleep packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Host Sleep"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HostSleep p = (HostSleep)this.packet;
            this.fieldInfoList.Clear();

            // Sleep_Level gets both help text and a decoded label from SleepLevelInfo, which maps
            // the raw number to its coded form before naming it.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Sleep_Level", 
                HostSleep.UserFieldsWrapper.SleepLevelInfo.SleepLevelToDescription(), 
                8, 
                FormatValue(p.UserFields.SleepLevel, 8), 
                HostSleep.UserFieldsWrapper.SleepLevelInfo.SleepLevelToString(HostSleep.UserFieldsWrapper.SleepLevelInfo.ValueToSleepLevel(p.UserFields.SleepLevel)), 
                "", 
                "", 
                true, 
                false, 
                false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HostSleep p = (HostSleep)this.packet;
            int ind = -1;
            // Only position 0 exists. The parsed number is stored as is, and its label is
            // recomputed only when the list is rebuilt.
            if (index == ++ind)
                { p.UserFields.SleepLevel = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// View for the host wakeup command, which has no user fields.
    /// </summary>
    public class HostWakeupInfo : PacketInfoBase
    {
        public HostWakeupInfo(HostWakeup packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Host Wakeup"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HostWakeup p = (HostWakeup)this.packet;
            this.fieldInfoList.Clear();
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// View for the host driver disable command, which also has no user fields.
    /// </summary>
    public class HostDriverDisableInfo : PacketInfoBase
    {
        public HostDriverDisableInfo(HostDriverDisable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Host Driver Disable"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HostDriverDisable p = (HostDriverDisable)this.packet;
            this.fieldInfoList.Clear();
        }

        /// <summary>
        /// With no entries in the list, there is no position to handle.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }

    /// <summary>
    /// View for writing a DDB key entry: an address, a variable-length link key held as a list of
    /// byte values, a key type and a class of device.
    /// </summary>
    public class WriteDdbKeyEntryInfo : PacketInfoBase
    {
        public WriteDdbKeyEntryInfo(WriteDdbKeyEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Write Ddb Key Entry"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WriteDdbKeyEntry p = (WriteDdbKeyEntry)this.packet;
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Bd_Address", 
                "Bluetooth Address of Device", 
                48, 
                FormatValue(p.UserFields.BdAddress, 48), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));

            // The link key width is derived from the list, with each element counting as one byte.
            // A list of 16 elements gives 16 * 8 = 128 bits, and the same width is passed to
            // FormatValue so the whole list is rendered as one value.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Link_Key", 
                "Link key of remote device. Value = Variable", 
                p.UserFields.LinkKeyList.Count * 8, 
                FormatValue(p.UserFields.LinkKeyList, p.UserFields.LinkKeyList.Count * 8), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Key_Type", 
                "Link key type of remote device", 
                8, 
                FormatValue(p.UserFields.KeyType, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));

            // COD is declared 32 bits wide, which matches the uint the setter parses it into.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "COD", 
                "Class of Device", 
                32, 
                FormatValue(p.UserFields.Cod, 32), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));
        }

        /// <summary>
        /// Positions are 0 address, 1 link key, 2 key type and 3 class of device.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteDdbKeyEntry p = (WriteDdbKeyEntry)this.packet;
            int ind = -1;
            if (index == ++ind)
                { p.UserFields.BdAddress = Convert.ToUInt64(value, 16); return; }
            // The link key branch is the only one that rewrites several list elements from one
            // string, and it has no return. After the loop, ind still advances through the
            // remaining tests, none of which can match, so the method ends without further change.
            if (index == ++ind)
            {
                // The helper receives the element count. The loop below relies on its result
                // having an even length with at most two characters per element, because each pass
                // takes two characters and indexes the list directly.
                value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.LinkKeyList.Count); 
                int valueIndex = 0; 
                // Worked case for a two-element key: "0A1B" stores "0A" = 10 at element 0, then
                // "1B" = 27 at element 1. After that, value is empty and the loop stops.
                while (value.Length > 0) 
                { 
                    string subString = value.Substring(0, 2); 
                    value = value.Remove(0, 2); 
                    // Elements are replaced in place, so the list keeps its length and the
                    // Link_Key width shown after a rebuild stays the same.
                    p.UserFields.LinkKeyList[valueIndex] = Convert.ToUInt32(subString, 16); 
                    valueIndex++; 
                }
            
            }
            if (index == ++ind)
                { p.UserFields.KeyType = Convert.ToUInt32(value, 16); return; }
            // Cod is parsed to a uint, so up to eight hex digits fit, matching the 32-bit width
            // listed above.
            if (index == ++ind)
                { p.UserFields.Cod = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// Reply to Write Ddb Key Entry: the common count, opcode and status, followed by Key_Number
    /// and the 16-bit Max_Entries, five positions in all.
    /// </summary>
    public class CommandCompleteForWriteDdbKeyEntryInfo : PacketInfoBase
    {
        public CommandCompleteForWriteDdbKeyEntryInfo(CommandCompleteForWriteDdbKeyEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Write Ddb Key Entry"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteDdbKeyEntry p = (CommandCompleteForWriteDdbKeyEntry)this.packet;
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Num_HCI_Command_Packets", 
                "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 
                8, 
                FormatValue(p.UserFields.NumHciCommandPackets, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", 
                CommandOpcodeInfo.CommandOpcodeToDescription(), 
                16, 
                FormatValue(p.UserFields.CommandOpcode, 16), 
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), 
                "", 
                "", 
                false, 
                true, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Status", 
                ErrorCodeInfo.ErrorCodeToDescription(), 
                8, 
                FormatValue(p.UserFields.Status, 8), 
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), 
                "", 
                "", 
                true, 
                false, 
                false));

            // Key_Number and Max_Entries come after Status, so any field inserted before them
            // shifts their positions in both methods.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Key_Number", 
                "Current key number in DDB", 
                8, 
                FormatValue(p.UserFields.KeyNumber, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Max_Entries", 
                "The ddb max entries", 
                16, 
                FormatValue(p.UserFields.MaxEntries, 16), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));
        }

        /// <summary>
        /// Positions 0 to 4 follow the Add order. Position 1 throws as in the other replies, and
        /// positions 3 and 4 set Key_Number and Max_Entries.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteDdbKeyEntry p = (CommandCompleteForWriteDdbKeyEntry)this.packet;
            int ind = -1;
            if (index == ++ind)
                { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++ind)
                { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++ind)
                { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == ++ind)
                { p.UserFields.KeyNumber = Convert.ToUInt32(value, 16); return; }
            if (index == ++ind)
                { p.UserFields.MaxEntries = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// View for reading a DDB key entry by device address; its single field is the 48-bit address.
    /// </summary>
    public class ReadDdbKeyEntryInfo : PacketInfoBase
    {
        public ReadDdbKeyEntryInfo(ReadDdbKeyEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Ddb Key Entry"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadDdbKeyEntry p = (ReadDdbKeyEntry)this.packet;
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Bd_Address", 
                "Bluetooth Address of Device", 
                48, 
                FormatValue(p.UserFields.BdAddress, 48), 
                "", 
                "", 
                "", 
                true, 
                true, 
                false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadDdbKeyEntry p = (ReadDdbKeyEntry)this.packet;
            int ind = -1;
            // Parsed into 64 bits because the address is wider than 32 bits.
            if (index == ++ind)
                { p.UserFields.BdAddress = Convert.ToUInt64(value, 16); return; }
        }
    }

    /// <summary>
    /// Reply to Read Ddb Key Entry; only the count, opcode and status are listed here.
    /// </summary>
    public class CommandCompleteForReadDdbKeyEntryInfo : PacketInfoBase
    {
        public CommandCompleteForReadDdbKeyEntryInfo(CommandCompleteForReadDdbKeyEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Ddb Key Entry"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadDdbKeyEntry p = (CommandCompleteForReadDdbKeyEntry)this.packet;
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Num_HCI_Command_Packets", 
                "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 
                8, 
                FormatValue(p.UserFields.NumHciCommandPackets, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", 
                CommandOpcodeInfo.CommandOpcodeToDescription(), 
                16, 
                FormatValue(p.UserFields.CommandOpcode, 16), 
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), 
                "", 
                "", 
                false, 
                true, 
                false));

            this.fieldInfoList.Add(new PacketFieldInfo(
                "Status", 
                ErrorCodeInfo.ErrorCodeToDescription(), 
                8, 
                FormatValue(p.UserFields.Status, 8), 
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), 
                "", 
                "", 
                true, 
                false, 
                false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadDdbKeyEntry p = (CommandCompleteForReadDdbKeyEntry)this.packet;
            int ind = -1;
            if (index == ++ind)
                { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++ind)
                { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++ind)
                { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// View for reading a DDB key entry by its position in the DDB rather than by address.
    /// </summary>
    public class ReadDdbKeyEntryByIndexInfo : PacketInfoBase
    {
        public ReadDdbKeyEntryByIndexInfo(ReadDdbKeyEntryByIndex packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Ddb Key Entry By Index"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadDdbKeyEntryByIndex p = (ReadDdbKeyEntryByIndex)this.packet;
            this.fieldInfoList.Clear();

            // Index is a single 8-bit field, so the list holds exactly one entry, at position 0.
            this.fieldInfoList.Add(new PacketFieldInfo(
                "Index", 
                "The index of DDB key entry", 
                8, 
                FormatValue(p.UserFields.Index, 8), 
                "", 
                "", 
                "", 
                true, 
                false, 
                false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadDdbKeyEntryByIndex p = (ReadDdbKeyEntryByIndex)this.packet;
            int ind = -1;
            // "0A" selects entry 10; any position other than 0 leaves the packet untouched.
            if (index == ++ind)
                { p.UserFields.Index = Convert.ToUInt32(value, 16); return; }
        }
    }
}
