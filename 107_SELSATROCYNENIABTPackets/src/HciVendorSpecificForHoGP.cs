/*
 * Builds editable field views for vendor-specific HCI command packets and their command-complete
 * replies: HoGP add, delete and read device info, HoGP LE scan parameters, page cancel and RSSI
 * read. Each class wraps one packet and turns its UserFields into an ordered list of
 * PacketFieldInfo entries. Each entry holds a name, a description, a bit width and a formatted
 * value. Edited text goes back into the same UserFields by list position.
 * UpdateFieldInfoFromPacket and UpdatePacketFromFieldInfo therefore share one field order, and the
 * position of an entry is the index the setter tests. The setter does not rebuild the list, so the
 * list shows old values until UpdateFieldInfoFromPacket runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Wraps the reply to the HoGP add-device-info command as four fields: NumHciCommandPackets,
    /// CommandOpcode, Status and SubOpcode. Only indices 0 and 2 accept edits.
    /// </summary>
    public class CommandCompleteForHogpAddDeviceInfoInfo : PacketInfoBase
    {
        public CommandCompleteForHogpAddDeviceInfoInfo(CommandCompleteForHogpAddDeviceInfo packet)
            : base(packet)
        {
            // Runs after the base constructor has received the packet, so the list is filled as
            // soon as the object exists and the cast in UpdateFieldInfoFromPacket sees the wrapped
            // instance.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Hogp Add Device Info"; }
        }

        /// <summary>
        /// Every class in this group returns this same group string, so they all share one grouping
        /// value.
        /// </summary>
        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the wrapped packet is of another type. The
            // constructor's parameter type keeps the two aligned.
            CommandCompleteForHogpAddDeviceInfo p = (CommandCompleteForHogpAddDeviceInfo)packet;
            // Clearing first lets the method run again after an edit. The entries are replaced
            // instead of appended as a second copy, which keeps positions 0 to 3 aligned with the
            // setter's indices.
            fieldInfoList.Clear();
            // The third argument is the width in bits, and FormatValue gets the same width, here 8
            // for one byte. In every class, the first boolean flag is true for fields the setter
            // writes and false for the opcode fields whose setter branch throws.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
                8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, 0));

            // The raw 16-bit opcode is shown next to a name derived in two steps.
            // ValueToCommandOpcode maps the number to an opcode value, and CommandOpcodeToString
            // turns that into text. This overload takes two fewer trailing arguments than the
            // other entries.
            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                16, FormatValue(p.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                "", "", false, true));

            // Status is decoded to text the same way, through ErrorCodeInfo. Unlike the opcode
            // beside it, it stays writable at index 2.
            fieldInfoList.Add(new PacketFieldInfo(
                "Status", ErrorCodeInfo.ErrorCodeToDescription(),
                8, FormatValue(p.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                "", "", true, false));
            // The description is the sub-opcode's constant name, while the displayed value is
            // still read from the packet.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HOGP_ADD_DEVICE_INFO",
                8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false, 0));
        }

        /// <summary>
        /// listIndex starts at -1 and is pre-incremented before each comparison, so the branches
        /// test 0, 1, 2 and 3 in the order the entries were added. Adding or moving an entry in
        /// only one of the two methods would shift every later index. An index past the last branch
        /// matches nothing and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForHogpAddDeviceInfo p = (CommandCompleteForHogpAddDeviceInfo)packet;
            int listIndex = -1;

            // Edited text is parsed as hexadecimal, so "0A" stores 10. Convert.ToUInt32 with base
            // 16 throws FormatException on non-hex characters and OverflowException above eight
            // hex digits.
            if (index == ++listIndex)
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++listIndex)
                p.UserFields.Status = Convert.ToUInt32(value, 16);

            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");

        }
    }
    /// <summary>
    /// Wraps the HoGP delete-device-info request: the sub-opcode, a 48-bit remote address and an
    /// address type. Indices 1 and 2 are writable, and index 0 throws.
    /// </summary>
    public class HogpDeleteDeviceInfoInfo : PacketInfoBase
    {
        public HogpDeleteDeviceInfoInfo(HogpDeleteDeviceInfo packet)
            : base(packet)
        {
            // Fills the three-entry list once at construction, using the same order the setter's
            // indices follow.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Hogp Delete Device Info"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HogpDeleteDeviceInfo p = (HogpDeleteDeviceInfo)packet;
            // Rebuilding from scratch keeps SubOpcode, Bd_Addr and AddressType at positions 0, 1
            // and 2.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HOGP_DELETE_DEVICE_INFO",
                8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false, 0));

            // A 48-bit width is six bytes, or twelve hex digits. The value lives in a 64-bit field
            // because 48 bits do not fit in 32.
            fieldInfoList.Add(new PacketFieldInfo("Bd_Addr", "Bluetooth Address of remote device",
                48, FormatValue(p.UserFields.BdAddr, 48),
               "", "", "", true, true, false, 0));


            // AddressType is a one-byte entry and is parsed back into a 32-bit field like the
            // other small values.
            fieldInfoList.Add(new PacketFieldInfo("Address type", "Address Type of remote device",
                8, FormatValue(p.UserFields.AddressType, 8),
         "", "", "", true, false, false, 0));

        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            // Same cast rule as the getter. The packet type is fixed by the constructor.
            HogpDeleteDeviceInfo p = (HogpDeleteDeviceInfo)packet;
            int listIndex = -1;

            // Index 0 is the sub-opcode and always throws, so callers must skip it when writing
            // back edited rows.
            if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++listIndex)
                p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            else if (index == ++listIndex)
                p.UserFields.AddressType = Convert.ToUInt32(value, 16);
        }
    }

    /// <summary>
    /// Wraps the reply to delete-device-info. It has the same four-field layout and index map as
    /// the add-device-info reply and differs only in Name and the sub-opcode description.
    /// </summary>
    public class CommandCompleteForHogpDeleteDeviceInfoInfo : PacketInfoBase
    {
        public CommandCompleteForHogpDeleteDeviceInfoInfo(CommandCompleteForHogpDeleteDeviceInfo packet)
            : base(packet)
        {
            // Fills the list at construction so the reply can be shown before any edit.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Hogp Delete Device Info"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHogpDeleteDeviceInfo p = (CommandCompleteForHogpDeleteDeviceInfo)packet;
            // Clearing keeps a repeat call from duplicating the four entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
                8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, 0));

            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                16, FormatValue(p.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                "", "", false, true));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status", ErrorCodeInfo.ErrorCodeToDescription(),
                8, FormatValue(p.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HOGP_DELETE_DEVICE_INFO",
                8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false, 0));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            // Index 0 writes NumHciCommandPackets, 1 throws, 2 writes Status and 3 throws,
            // matching the getter's order.
            CommandCompleteForHogpDeleteDeviceInfo p = (CommandCompleteForHogpDeleteDeviceInfo)packet;
            int listIndex = -1;

            if (index == ++listIndex)
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++listIndex)
                p.UserFields.Status = Convert.ToUInt32(value, 16);

            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");

        }
    }
    /// <summary>
    /// Wraps the HoGP read-device-info request. Its field layout and index map are identical to the
    /// delete request: sub-opcode at 0 (read-only), Bd_Addr at 1 and Address type at 2.
    /// </summary>
    public class HogpReadDeviceInfoInfo : PacketInfoBase
    {
        public HogpReadDeviceInfoInfo(HogpReadDeviceInfo packet)
            : base(packet)
        {
            // Builds the list immediately, like the other wrappers.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Hogp Read Device Info"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HogpReadDeviceInfo p = (HogpReadDeviceInfo)packet;
            // The three entries are re-added in a fixed order that the setter depends on.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HOGP_READ_DEVICE_INFO",
                8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false, 0));

            fieldInfoList.Add(new PacketFieldInfo("Bd_Addr", "Bluetooth Address of remote device",
                48, FormatValue(p.UserFields.BdAddr, 48),
         "", "", "", true, true, false, 0));

            fieldInfoList.Add(new PacketFieldInfo("Address type", "Address Type of remote device",
           8, FormatValue(p.UserFields.AddressType, 8),
        "", "", "", true, false, false, 0));

        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            // The same cast guards the setter. A mismatched packet type throws before any field is
            // touched.
            HogpReadDeviceInfo p = (HogpReadDeviceInfo)packet;
            int listIndex = -1;

            if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++listIndex)
                p.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            else if (index == ++listIndex)
                p.UserFields.AddressType = Convert.ToUInt32(value, 16);
        }
    }


    /// <summary>
    /// Wraps the reply to read-device-info. It starts with the four common reply fields, then adds
    /// Address, AddrType, LTK, Rand, IRK and Ediv at indices 4 through 9.
    /// </summary>
    public class CommandCompleteForHogpReadDeviceInfoInfo : PacketInfoBase
    {
        public CommandCompleteForHogpReadDeviceInfoInfo(CommandCompleteForHogpReadDeviceInfo packet)
            : base(packet)
        {
            // Builds all ten entries at construction.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Hogp Read Device Info"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHogpReadDeviceInfo p = (CommandCompleteForHogpReadDeviceInfo)packet;
            // The ten entries are re-added in a fixed order. Any change here must be mirrored in
            // the setter's chain of branches.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
				8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, 0));

            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
				16, FormatValue(p.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                "", "", false, true));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status", ErrorCodeInfo.ErrorCodeToDescription(),
				8, FormatValue(p.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HOGP_READ_DEVICE_INFO",
                8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false, 0));

            // Address is 48 bits wide and stored in a 64-bit field, like Bd_Addr in the requests.
            fieldInfoList.Add(new PacketFieldInfo("Address", "", 48,
				FormatValue(p.UserFields.Address, 48), "", "", "", true, true, false, 0));

            fieldInfoList.Add(new PacketFieldInfo("AddrType", "", 8,
				FormatValue(p.UserFields.Addrtype, 8), "", "", "", true, false, false, 0));

            // The width comes from the list length, counting one byte per element. A 16-element
            // list gives 16 * 8 = 128 bits, and an empty list gives a width of 0. The whole list
            // is passed to FormatValue as a single value.
            fieldInfoList.Add(new PacketFieldInfo("LTK", "", p.UserFields.LtkList.Count * 8,
				FormatValue(p.UserFields.LtkList, p.UserFields.LtkList.Count * 8), "", "", "", true, false, false, 0));

            // Rand is a fixed 64-bit entry and is parsed back with Convert.ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Rand", "", 64,
				FormatValue(p.UserFields.Rand, 64), "", "", "", true, false, false, 0));

            // IRK follows the same width rule as LTK, one byte per element of IrkList.
            fieldInfoList.Add(new PacketFieldInfo("IRK", "",p.UserFields.IrkList.Count * 8,
				FormatValue(p.UserFields.IrkList, p.UserFields.IrkList.Count * 8), "", "", "", true, false, false, 0));

            // Ediv is a 16-bit entry and the last one, at index 9.
            fieldInfoList.Add(new PacketFieldInfo("Ediv", "", 16,
				FormatValue(p.UserFields.Ediv, 16), "", "", "", true, false, false, 0));

        }

        /// <summary>
        /// Indices run from 0 to 9 in getter order. The opcode entries at 1 and 3 throw, LTK (6)
        /// and IRK (8) are split byte by byte, and the rest parse as single hex numbers.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForHogpReadDeviceInfo p = (CommandCompleteForHogpReadDeviceInfo)packet;
            int listIndex = -1;

            if (index == ++listIndex)
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++listIndex)
                p.UserFields.Status = Convert.ToUInt32(value, 16);

            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++listIndex)
                p.UserFields.Address = Convert.ToUInt64(value, 16);
            else if (index == ++listIndex)
                p.UserFields.Addrtype = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
            {
                // The helper gets the element count of LtkList. Its returned string is then
                // consumed two hex characters at a time, one pair per element.
                value = AddLeadingZerosAndCheckValueStringLength(value, (int)p.UserFields.LtkList.Count);

                int Count = 0;
                // Each pass takes the first two characters and writes them at the next index. For
                // "0A1B", LtkList[0] becomes 0x0A and LtkList[1] becomes 0x1B, so the leftmost
                // pair lands at index 0. Elements are overwritten by index, not appended, so the
                // count and the width shown stay unchanged.
                while (value.Length > 0)
                {
                    String tempValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.LtkList[Count] = Convert.ToUInt32(tempValue, 16);
                    Count++;
                }
            }
            else if (index == ++listIndex)
                p.UserFields.Rand = Convert.ToUInt64(value, 16);
            else if (index == ++listIndex)
            {
                // IRK is rewritten pair by pair exactly like LTK, sized by IrkList's own element
                // count.
                value = AddLeadingZerosAndCheckValueStringLength(value, (int)p.UserFields.IrkList.Count);
                int Count = 0;
                while (value.Length > 0)
                {
                    String tempValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    p.UserFields.IrkList[Count] = Convert.ToUInt32(tempValue, 16);
                    Count++;
                }
            }
            else if (index == ++listIndex)
                p.UserFields.Ediv = Convert.ToUInt32(value, 16);

        }
    }
    /// <summary>
    /// Wraps the HoGP set-LE-scan-parameters request. The sub-opcode sits at index 0 and is
    /// read-only, followed by writable scan type, interval, window, address type and filter policy
    /// at indices 1 through 5.
    /// </summary>
    public class HogpSetLeScanParametersInfo : PacketInfoBase
    {
        public HogpSetLeScanParametersInfo(HogpSetLeScanParameters packet)
            : base(packet)
        {
            // Builds the six entries at construction.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Hogp Set Le Scan Parameters"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HogpSetLeScanParameters p = (HogpSetLeScanParameters)packet;
            // The six entries are re-added in the order the setter's indices follow.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HOGP_SET_SCAN_PARA",
                8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false, 0));

            fieldInfoList.Add(new PacketFieldInfo("Scan Type", "LE Scan Type",
                8, FormatValue(p.UserFields.ScanType, 8),
               "", "", "", true, false, false, 0));

            // Interval and Window are 16-bit entries, while the other writable fields here are 8
            // bits wide.
            fieldInfoList.Add(new PacketFieldInfo("Scan Interval", "LE Scan Interval",
               16, FormatValue(p.UserFields.ScanInterval, 16),
              "", "", "", true, true, false, 0));

            fieldInfoList.Add(new PacketFieldInfo("Scan Window", "LE Scan Window",
             16, FormatValue(p.UserFields.ScanWindow, 16),
            "", "", "", true, true, false, 0));

            fieldInfoList.Add(new PacketFieldInfo("Addr Type", "Addr Type",
             8, FormatValue(p.UserFields.AddrType, 8),
            "", "", "", true, false, false, 0));

            fieldInfoList.Add(new PacketFieldInfo("Filter Policy", "Filter Policy",
             8, FormatValue(p.UserFields.FilterPolicy, 8),
            "", "", "", true, false, false, 0));

        }

        /// <summary>
        /// Each index from 1 to 5 parses the text as hex into the matching field. For example,
        /// "0010" written at index 2 sets ScanInterval to 16.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            HogpSetLeScanParameters p = (HogpSetLeScanParameters)packet;
            int listIndex = -1;

            if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++listIndex)
                p.UserFields.ScanType = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                p.UserFields.ScanInterval = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                p.UserFields.ScanWindow= Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                p.UserFields.AddrType = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                p.UserFields.FilterPolicy = Convert.ToUInt32(value, 16);

        }
    }

    /// <summary>
    /// Wraps the reply to the scan-parameters command. It has the four common reply fields and
    /// nothing else.
    /// </summary>
    public class CommandCompleteForHogpSetLeScanParametersInfo : PacketInfoBase
    {
        public CommandCompleteForHogpSetLeScanParametersInfo(CommandCompleteForHogpSetLeScanParameters packet)
            : base(packet)
        {
            // Fills the list at construction, like the other reply wrappers.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Hogp Set Le Scan Parameters"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHogpSetLeScanParameters p = (CommandCompleteForHogpSetLeScanParameters)packet;
            // Clearing keeps repeated refreshes from stacking entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
				8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, 0));

            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
				16, FormatValue(p.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                "", "", false, true));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status", ErrorCodeInfo.ErrorCodeToDescription(),
				8, FormatValue(p.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HOGP_SET_SCAN_PARA",
                8, FormatValue(p.UserFields.SubOpcode, 8), "", "", "", false, false, false, 0));


        }

        /// <summary>
        /// Uses the common reply index map: 0 and 2 are writable, while 1 and 3 throw.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForHogpSetLeScanParameters p = (CommandCompleteForHogpSetLeScanParameters)packet;
            int listIndex = -1;

            if (index == ++listIndex)
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++listIndex)
                p.UserFields.Status = Convert.ToUInt32(value, 16);

            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");


        }
    }
    /// <summary>
    /// Wraps the page-cancel request, whose only entry is the sub-opcode. No index accepts an edit:
    /// 0 throws and any other index is ignored.
    /// </summary>
    public class DebugBluetoothPageCancelInfo : PacketInfoBase
    {
        public DebugBluetoothPageCancelInfo(DebugBluetoothPageCancel packet)
            : base(packet)
        {
            // The single-entry list is still built at construction so the packet can be displayed.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Debug Bluetooth Page Cancel"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DebugBluetoothPageCancel p = (DebugBluetoothPageCancel)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_PAGE_CANCEL",
                8, FormatValue(p.UserFields.Subopcode, 8), "", "", "", false, false, false, 0));



        }

        /// <summary>
        /// With one entry there is a single branch, and writing index 0 always throws.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            DebugBluetoothPageCancel p = (DebugBluetoothPageCancel)packet;
            int listIndex = -1;

            if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field Subopcode");


        }
    }

    /// <summary>
    /// Wraps the reply to page cancel. It has the four common reply fields, and the first one
    /// carries a longer description.
    /// </summary>
    public class CommandCompleteForDebugBluetoothPageCancelInfo : PacketInfoBase
    {
        public CommandCompleteForDebugBluetoothPageCancelInfo(CommandCompleteForDebugBluetoothPageCancel packet)
            : base(packet)
        {
            // Builds the four entries right away.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Command Complete For Debug Bluetooth Page Cancel"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForDebugBluetoothPageCancel p = (CommandCompleteForDebugBluetoothPageCancel)packet;
            // Clearing keeps the four entries aligned with the setter's indices 0 to 3.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host",
                8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, 0));

            fieldInfoList.Add(new PacketFieldInfo(
                "Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                16, FormatValue(p.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)),
                "", "", false, true));

            fieldInfoList.Add(new PacketFieldInfo(
                "Status", ErrorCodeInfo.ErrorCodeToDescription(),
                8, FormatValue(p.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)),
                "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_PAGE_CANCEL",
                8, FormatValue(p.UserFields.Subopcode, 8), "", "", "", false, false, false, 0));


        }

        /// <summary>
        /// Uses the same write rules as the other replies: NumHciCommandPackets and Status are
        /// writable, and both opcode fields throw.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CommandCompleteForDebugBluetoothPageCancel p = (CommandCompleteForDebugBluetoothPageCancel)packet;
            int listIndex = -1;

            if (index == ++listIndex)
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++listIndex)
                p.UserFields.Status = Convert.ToUInt32(value, 16);

            else if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field Subopcode");

        }
    }
    /// <summary>
    /// Wraps the RSSI read request: the sub-opcode at index 0 (read-only) and a 16-bit link handle
    /// at index 1.
    /// </summary>
    public class DebugReadRssiInfo : PacketInfoBase
    {
        public DebugReadRssiInfo(DebugReadRssi packet)
            : base(packet)
        {
            // Fills the two entries at construction.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get { return "Debug Read Rssi"; }
        }

        public override String DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DebugReadRssi p = (DebugReadRssi)packet;
            // The two entries are re-added in the order the setter tests.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_READ_RSSI_LINEAR",
                8, FormatValue(p.UserFields.Subopcode, 8), "", "", "", false, false, false, 0));


            // HciHandle is a 16-bit entry, shown with four hex digits' worth of width.
            fieldInfoList.Add(new PacketFieldInfo("HCI_Handle", "HCI Handle of BT link",
                16, FormatValue(p.UserFields.HciHandle, 16),
         "", "", "", true, true, false, 0));


        }

        /// <summary>
        /// Index 0 throws and index 1 parses the handle. "0040" stores 64, and any higher index is
        /// ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            DebugReadRssi p = (DebugReadRssi)packet;
            int listIndex = -1;

            if (index == ++listIndex)
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++listIndex)
                p.UserFields.HciHandle = Convert.ToUInt32(value, 16);

        }
    }
}
