/*
 * Presents the command-complete reply to the LE vendor-capabilities query as a list of display
 * rows, and writes edited hex strings back into the packet. The constructor fills fieldInfoList
 * from the wrapped packet's UserFields straight away. UpdateFieldInfoFromPacket rebuilds that list
 * from scratch. UpdatePacketFromFieldInfo maps a list position back to one UserFields property.
 * The two methods are tied only by the order of the fields, so the row at position n is the
 * property that an edit at index n changes. Coded fields also get a decoded text from their
 * companion Info helper classes.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeGetVendorCapabilitiesInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the list here means a new instance can be displayed without a separate refresh
        /// call. The packet is later read through the inherited packet field and cast back to
        /// CommandCompleteForLeGetVendorCapabilities.
        /// </summary>
        public CommandCompleteForLeGetVendorCapabilitiesInfo(CommandCompleteForLeGetVendorCapabilities packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Fixed display title; it does not depend on the packet's contents.
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Le Get Vendor Capabilities"; }
        }

        /// <summary>
        /// Every info class in these files returns this same group label.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // This cast throws InvalidCastException if the inherited packet is not this reply
            // type.
            CommandCompleteForLeGetVendorCapabilities p = (CommandCompleteForLeGetVendorCapabilities)packet;
            // Clearing first lets the method run again after the packet changes without adding
            // duplicate rows. Each call leaves exactly fourteen rows, at positions 0 to 13.
            fieldInfoList.Clear();
            // Each PacketFieldInfo takes a label, a description, a bit width, the value passed
            // through FormatValue at that same width, an optional decoded text, two empty strings
            // and three flags. In this class the first flag is false only for the opcode row, the
            // one index that UpdatePacketFromFieldInfo refuses to set.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            // The opcode's decoded text is built in two steps: the raw number becomes a
            // CommandOpcode value, and that value becomes its name. Its help text is the shared
            // opcode description, not literal text.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("max_advt_instances", "Num of advertisement instances supported", 8, FormatValue(p.UserFields.MaxAdvtInstances, 8, false), "", "", "", true, false, false));
            // The capability flags at positions 4, 7, 9, 12 and 13 follow the same pattern as
            // Status at position 2. The nested Info class under UserFieldsWrapper converts the
            // value to an enum and the enum to a string for the decoded text, and its
            // ToDescription call supplies the help text.
            fieldInfoList.Add(new PacketFieldInfo("offloaded resolution of private address", CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.OffloadedResolutionOfPrivateAddressInfo.OffloadedResolutionOfPrivateAddressToDescription(), 8, FormatValue(p.UserFields.OffloadedResolutionOfPrivateAddress, 8, false), CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.OffloadedResolutionOfPrivateAddressInfo.OffloadedResolutionOfPrivateAddressToString(CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.OffloadedResolutionOfPrivateAddressInfo.ValueToOffloadedResolutionOfPrivateAddress(p.UserFields.OffloadedResolutionOfPrivateAddress)), "", "", true, false, false));
            // Plain counts and sizes like this one have no decoded text, so the fifth argument is
            // left empty.
            fieldInfoList.Add(new PacketFieldInfo("total_scan_results_storage", "Storage for scan results in bytes", 16, FormatValue(p.UserFields.TotalScanResultsStorage, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("max_irk_list_sz", "Num of IRK entries supported in f/w", 8, FormatValue(p.UserFields.MaxIrkListSz, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Filtering support", CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.FilteringSupportInfo.FilteringSupportToDescription(), 8, FormatValue(p.UserFields.FilteringSupport, 8, false), CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.FilteringSupportInfo.FilteringSupportToString(CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.FilteringSupportInfo.ValueToFilteringSupport(p.UserFields.FilteringSupport)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("max_filter", "Number of filters supported", 8, FormatValue(p.UserFields.MaxFilter, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("activity_energy_info_support", CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.ActivityEnergyInfoSupportInfo.ActivityEnergyInfoSupportToDescription(), 8, FormatValue(p.UserFields.ActivityEnergyInfoSupport, 8, false), CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.ActivityEnergyInfoSupportInfo.ActivityEnergyInfoSupportToString(CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.ActivityEnergyInfoSupportInfo.ValueToActivityEnergyInfoSupport(p.UserFields.ActivityEnergyInfoSupport)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("version_supported", "Specifies the version of the google feature spec supported, byte[0] = major number, byte[1] = minor number", 16, FormatValue(p.UserFields.VersionSupported, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("total_num_of_advt_tracked", "Total number of advertisers tracked for onlost/onfound purposes", 16, FormatValue(p.UserFields.TotalNumOfAdvtTracked, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("extended_scan_support", CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.ExtendedScanSupportInfo.ExtendedScanSupportToDescription(), 8, FormatValue(p.UserFields.ExtendedScanSupport, 8, false), CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.ExtendedScanSupportInfo.ExtendedScanSupportToString(CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.ExtendedScanSupportInfo.ValueToExtendedScanSupport(p.UserFields.ExtendedScanSupport)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("debug_logging_supported", CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.DebugLoggingSupportedInfo.DebugLoggingSupportedToDescription(), 8, FormatValue(p.UserFields.DebugLoggingSupported, 8, false), CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.DebugLoggingSupportedInfo.DebugLoggingSupportedToString(CommandCompleteForLeGetVendorCapabilities.UserFieldsWrapper.DebugLoggingSupportedInfo.ValueToDebugLoggingSupported(p.UserFields.DebugLoggingSupported)), "", "", true, false, false));
        }

        /// <summary>
        /// Parses value as hexadecimal and stores it in the property that sits at list position
        /// index. An index above 13 matches no test, so the method returns without changing
        /// anything.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeGetVendorCapabilities p = (CommandCompleteForLeGetVendorCapabilities)packet;
            // count starts at -1 so that the first ++count compares index with 0. Each later test
            // moves one position on, so these tests must stay in the same order as the Add calls
            // above. For index 3, count runs 0, 1, 2, 3, and the fourth test assigns
            // MaxAdvtInstances; a value of "1A" stores 26.
            int count = -1;
            // Convert.ToUInt32 with base 16 throws FormatException for non-hex text and
            // OverflowException for values above 0xFFFFFFFF. The row's bit width is not used here,
            // so "1FF" is stored in an 8-bit field as 511.
            if (index == (++count)) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            // Position 1 is read-only. The exception is thrown before any assignment, so the
            // packet stays unchanged, and callers receive a plain System.Exception.
            if (index == (++count)) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == (++count)) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.MaxAdvtInstances = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.OffloadedResolutionOfPrivateAddress = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.TotalScanResultsStorage = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.MaxIrkListSz = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.FilteringSupport = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.MaxFilter = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.ActivityEnergyInfoSupport = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.VersionSupported = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.TotalNumOfAdvtTracked = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.ExtendedScanSupport = Convert.ToUInt32(value, 16); return; }
            // This is the last position, 13. When a field is added, this chain and the Add calls
            // must grow together.
            if (index == (++count)) { p.UserFields.DebugLoggingSupported = Convert.ToUInt32(value, 16); return; }
        }
    }
    
}
