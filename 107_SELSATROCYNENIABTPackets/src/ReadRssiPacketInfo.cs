/*
 * Turns the vendor debug RSSI commands and their command-complete replies into lists of display
 * rows and applies hex edits back to them. The commands read a link's RSSI, write a lower and an
 * upper RSSI threshold for a link, and read that threshold back. Every class follows one pattern:
 * the constructor fills fieldInfoList from the wrapped packet's UserFields,
 * UpdateFieldInfoFromPacket clears and rebuilds the list, and UpdatePacketFromFieldInfo treats a
 * list position as an index, parses the text as hex, and either assigns the matching property or
 * throws for a read-only position. Each reply starts with the count, opcode and status rows and
 * then repeats the sub-opcode.
 */
using System;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Reply to the RSSI read. It has six rows and ends with the link handle and the RSSI reported
    /// for that link.
    /// </summary>
    public class CommandCompleteForDebugReadRssiInfo : PacketInfoBase
    {
        public CommandCompleteForDebugReadRssiInfo(CommandCompleteForDebugReadRssi packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Debug Read Rssi"; }
        }

        public override string DisplayGroup
        {
            get 
            {
                return "Vendor Specific";
            }
        }

        /// <summary>
        /// Rebuilds the six rows in the order that UpdatePacketFromFieldInfo relies on: count 0,
        /// opcode 1, status 2, sub-opcode 3, handle 4, RSSI 5.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForDebugReadRssi p = (CommandCompleteForDebugReadRssi)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            // Status gets both its help text and its decoded name from ErrorCodeInfo. The raw
            // value is first converted to an error-code value.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_READ_RSSI_LINEAR", 8, FormatValue(p.UserFields.Subopcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("HCI_Handle", "HCI Handle of BT link", 16, FormatValue(p.UserFields.HciHandle, 16, false), "", "", "", true, true, false));
            // The RSSI help text joins the fixed sentence and the RssiInfo description with a
            // blank line, made of two CRLF pairs. The decoded text converts the raw 8-bit value to
            // an Rssi value before naming it.
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "RSSI of BT link" + "\r\n\r\n" + CommandCompleteForDebugReadRssi.UserFieldsWrapper.RssiInfo.RssiToDescription(), 8, FormatValue(p.UserFields.Rssi, 8, false), CommandCompleteForDebugReadRssi.UserFieldsWrapper.RssiInfo.RssiToString(CommandCompleteForDebugReadRssi.UserFieldsWrapper.RssiInfo.ValueToRssi(p.UserFields.Rssi)), "", "", true, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The cast ties this method to CommandCompleteForDebugReadRssi. Any other packet type
            // throws before any field is touched.
            CommandCompleteForDebugReadRssi p = (CommandCompleteForDebugReadRssi)packet;
            // Indices 1 and 3 throw, while 0, 2, 4 and 5 assign. Index 5 with "FF" stores 255 into
            // Rssi; no sign conversion happens here.
            int count = -1;
            if (index == (++count)) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == (++count)) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field Subopcode"); }
            if (index == (++count)) { p.UserFields.HciHandle = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.Rssi = Convert.ToUInt32(value, 16); return; }
        }
    }

    /// <summary>
    /// Request that sets a link's RSSI thresholds. It holds the fixed sub-opcode and three editable
    /// values: the handle and the two limits.
    /// </summary>
    public class DebugWriteRssiThresholdInfo : PacketInfoBase
    {
        public DebugWriteRssiThresholdInfo(DebugWriteRssiThreshold packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Debug Write Rssi Threshold"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DebugWriteRssiThreshold p = (DebugWriteRssiThreshold)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_WRITE_RSSI_THRESHOLD", 8, FormatValue(p.UserFields.Subopcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("HCI_Handle", "HCI Handle of BT link", 16, FormatValue(p.UserFields.HciHandle, 16, false), "", "", "", true, true, false));
            // In this request both limits are shown at 16 bits. The reply to the threshold read
            // shows them at 8 bits, so the same setting appears with different widths in the two
            // lists.
            fieldInfoList.Add(new PacketFieldInfo("RSSI_Threshold_Lower_Limit", "The lower limit of RSSI threshold", 16, FormatValue(p.UserFields.RssiThresholdLowerLimit, 16, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("RSSI_Threshold_Upper_Limit", "The upper limit of RSSI threshold", 16, FormatValue(p.UserFields.RssiThresholdUpperLimit, 16, false), "", "", "", true, false, false));
        }

        /// <summary>
        /// Only index 0 refuses. Index 1 sets the handle, and indices 2 and 3 set the lower and the
        /// upper limit. The two limits are assigned one at a time and are never compared with each
        /// other here.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DebugWriteRssiThreshold p = (DebugWriteRssiThreshold)packet;
            int count = -1;
            // The sub-opcode identifies the command itself, so it is left as built and an attempt
            // to edit it throws.
            if (index == (++count)) { throw new Exception("Tried to set non-settable field Subopcode"); }
            if (index == (++count)) { p.UserFields.HciHandle = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.RssiThresholdLowerLimit = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { p.UserFields.RssiThresholdUpperLimit = Convert.ToUInt32(value, 16); return; }
        }
    }
    
    /// <summary>
    /// Reply to the threshold write. It carries only the four common rows and repeats neither the
    /// handle nor the limits.
    /// </summary>
    public class CommandCompleteForDebugWriteRssiThresholdInfo : PacketInfoBase
    {
        public CommandCompleteForDebugWriteRssiThresholdInfo(CommandCompleteForDebugWriteRssiThreshold packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Debug Write Rssi Threshold"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForDebugWriteRssiThreshold p = (CommandCompleteForDebugWriteRssiThreshold)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            // As in every reply here, the sub-opcode row sits at position 3 with its first flag
            // false.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_WRITE_RSSI_THRESHOLD", 8, FormatValue(p.UserFields.Subopcode, 8, false), "", "", "", false, false, false));
        }

        /// <summary>
        /// Indices 0 and 2 assign, and indices 1 and 3 throw. Index 4 and above match no test, so
        /// the method returns and the packet is unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDebugWriteRssiThreshold p = (CommandCompleteForDebugWriteRssiThreshold)packet;
            int count = -1;
            if (index == (++count)) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == (++count)) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field Subopcode"); }
        }
    }

    /// <summary>
    /// Request that reads back a link's thresholds. Its two rows are the same as the start of the
    /// write request, without the limits.
    /// </summary>
    public class DebugReadRssiThresholdInfo : PacketInfoBase
    {
        public DebugReadRssiThresholdInfo(DebugReadRssiThreshold packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Debug Read Rssi Threshold"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DebugReadRssiThreshold p = (DebugReadRssiThreshold)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_READ_RSSI_THRESHOLD", 8, FormatValue(p.UserFields.Subopcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("HCI_Handle", "HCI Handle of BT link", 16, FormatValue(p.UserFields.HciHandle, 16, false), "", "", "", true, true, false));
        }

        /// <summary>
        /// Index 0 throws and index 1 sets HciHandle; every other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DebugReadRssiThreshold p = (DebugReadRssiThreshold)packet;
            int count = -1;
            if (index == (++count)) { throw new Exception("Tried to set non-settable field Subopcode"); }
            if (index == (++count)) { p.UserFields.HciHandle = Convert.ToUInt32(value, 16); return; }
        }
    }
    
    /// <summary>
    /// Reply carrying the thresholds that were read back. Here the limits are 8 bits wide and
    /// cannot be edited.
    /// </summary>
    public class CommandCompleteForDebugReadRssiThresholdInfo : PacketInfoBase
    {
        public CommandCompleteForDebugReadRssiThresholdInfo(CommandCompleteForDebugReadRssiThreshold packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Debug Read Rssi Threshold"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForDebugReadRssiThreshold p = (CommandCompleteForDebugReadRssiThreshold)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BLUETOOTH_READ_RSSI_THRESHOLD", 8, FormatValue(p.UserFields.Subopcode, 8, false), "", "", "", false, false, false));
            // Both limit rows have the first flag false, which matches the throws at indices 4 and
            // 5. The reported limits can be viewed but not edited.
            fieldInfoList.Add(new PacketFieldInfo("RSSI_Threshold_Lower_Limit", "The lower limit of RSSI threshold", 8, FormatValue(p.UserFields.RssiThresholdLowerLimit, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("RSSI_Threshold_Upper_Limit", "The upper limit of RSSI threshold", 8, FormatValue(p.UserFields.RssiThresholdUpperLimit, 8, false), "", "", "", false, false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDebugReadRssiThreshold p = (CommandCompleteForDebugReadRssiThreshold)packet;
            // Of the six positions, only 0 and 2 can be set. Indices 1, 3, 4 and 5 throw an
            // exception that names the refused field, so an edit to a reported threshold fails and
            // leaves the packet as it was.
            int count = -1;
            if (index == (++count)) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == (++count)) { p.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field Subopcode"); }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field RssiThresholdLowerLimit"); }
            if (index == (++count)) { throw new Exception("Tried to set non-settable field RssiThresholdUpperLimit"); }
        }
    }

}
