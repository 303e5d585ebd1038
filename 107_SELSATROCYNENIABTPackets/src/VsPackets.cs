/*
 * Turns Bluetooth HCI vendor-specific packets into an editable list of rows: Ddb key entry
 * commands, voice loopback, test-mode access address and headless device commands, each with its
 * Command Complete reply. Each class takes its typed packet in the constructor and at once fills
 * the inherited fieldInfoList from the packet's UserFields through UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo goes the other way: it takes a row index and a hex string, parses the
 * string and writes the number into the matching UserFields member. The two methods share nothing
 * but row order, so each index tested in the setter must point at the row added at that position
 * by the builder.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
    /* Vendor Specific packets */
    public class CommandCompleteForReadDdbKeyEntryByIndexInfo : PacketInfoBase
    {
        /// <summary>
        /// The build runs inside the constructor, so the rows can be read as soon as the object
        /// exists, with no separate refresh. The parameter type means the packet handed in is of
        /// the type the later casts expect.
        /// </summary>
        public CommandCompleteForReadDdbKeyEntryByIndexInfo(CommandCompleteForReadDdbKeyEntryByIndex packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        /// <summary>
        /// The display title is a fixed string and does not depend on the packet's contents.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Command Complete For Read Ddb Key Entry By Index";
            }
        }
        /// <summary>
        /// All classes in this file return the same group string, so they sort together wherever
        /// this property is used for grouping.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        /// <summary>
        /// Clear comes first so that calling this again replaces the rows instead of appending a
        /// second copy. The Adds that follow fix the row positions 0 to 6 that
        /// UpdatePacketFromFieldInfo switches on, so inserting or moving one shifts every later
        /// edit onto the wrong field.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadDdbKeyEntryByIndex typedPacket = ((CommandCompleteForReadDdbKeyEntryByIndex)packet);
            this.fieldInfoList.Clear();
            // The third argument is the field width in bits and is passed again to FormatValue,
            // here 8 bits for the packet count.
            this.fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, base.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            // The opcode row carries a name decoded by CommandOpcodeInfo beside the raw value. Its
            // first flag is false, and in this file that flag is false for exactly the rows whose
            // index throws in UpdatePacketFromFieldInfo.
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            // The width grows with the list at Count times 8 bits: a 16-entry list shows as one
            // 128-bit field, and an empty list gives width 0. The whole list is formatted as a
            // single value, not one row per entry.
            this.fieldInfoList.Add(new PacketFieldInfo("Link_Key", "Link key of remote device", ((int)typedPacket.UserFields.LinkKeyList.Count * 8), base.FormatValue(typedPacket.UserFields.LinkKeyList, ((int)typedPacket.UserFields.LinkKeyList.Count * 8), false), "", "", "", true, true, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Key_Type", "Link key type of remote device", 8, base.FormatValue(typedPacket.UserFields.KeyType, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("COD", "Class of Device", 32, base.FormatValue(typedPacket.UserFields.Cod, 32, false), "", "", "", true, true, false, DataEntryMode.Default));
            // Max_Entries is read from the reply like the other fields and is editable at row 6.
            // This class does nothing else with it.
            this.fieldInfoList.Add(new PacketFieldInfo("Max_Entries", "The ddb max entries", 16, base.FormatValue(typedPacket.UserFields.MaxEntries, 16, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        /// <summary>
        /// Writes one edited row back into the packet. value is read as hexadecimal by Convert, so
        /// a non-hex string raises FormatException and more than 32 bits raises OverflowException.
        /// An index past the last row reaches the final else and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadDdbKeyEntryByIndex typedPacket = ((CommandCompleteForReadDdbKeyEntryByIndex)packet);
            if (index == 0)
            {
                typedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                // Row 1 is the opcode. Unlike an out-of-range index, which is ignored, this row
                // raises an exception, so a caller sending edits has to skip rows whose first flag
                // is false or catch the exception.
                throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                typedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 3)
            {
                // The base helper receives the string and the list Count before splitting. The
                // loop below then reads the result as two hex characters per list slot.
                value = AddLeadingZerosAndCheckValueStringLength(value, (typedPacket.UserFields.LinkKeyList.Count));
                // Consumes the string two characters at a time, left to right, into slots 0, 1, 2
                // and on. For a two-slot list, "0A1B" stores 0x0A in slot 0 and 0x1B in slot 1.
                // The loop ends only when the string is empty, so it relies on an even length: a
                // single leftover character makes Substring(0, 2) throw.
                for (int i = 0; value.Length > 0; i++)
                {
                    string tempValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Each pair is parsed on its own, so every slot gets a value from 0 to 0xFF.
                    typedPacket.UserFields.LinkKeyList[i] = System.Convert.ToUInt32(tempValue, 16);
                }
            }
            else if (index == 4)
            {
                typedPacket.UserFields.KeyType = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 5)
            {
                typedPacket.UserFields.Cod = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 6)
            {
                typedPacket.UserFields.MaxEntries = System.Convert.ToUInt32(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Wraps the Delete Ddb Key Entry command, whose only row is the 48-bit device address at index
    /// 0.
    /// </summary>
    public class DeleteDdbKeyEntryInfo : PacketInfoBase
    {
        public DeleteDdbKeyEntryInfo(DeleteDdbKeyEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Delete Ddb Key Entry";
            }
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
            DeleteDdbKeyEntry typedPacket = ((DeleteDdbKeyEntry)packet);
            this.fieldInfoList.Clear();
            // Width 48 goes to FormatValue, so the address is shown as a 48-bit value although it
            // is held in a 64-bit field.
            this.fieldInfoList.Add(new PacketFieldInfo("Bd_Address", "Bluetooth Address of Device", 48, base.FormatValue(typedPacket.UserFields.BdAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DeleteDdbKeyEntry typedPacket = ((DeleteDdbKeyEntry)packet);
            if (index == 0)
            {
                // Parsed with ToUInt64 because 48 bits do not fit in the 32-bit type used for the
                // narrower rows. Up to 16 hex digits get past the parse.
                typedPacket.UserFields.BdAddress = System.Convert.ToUInt64(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Reply to Delete Ddb Key Entry. It holds only the three header rows that open every Command
    /// Complete class in this file: packet count at 0, opcode at 1, status at 2.
    /// </summary>
    public class CommandCompleteForDeleteDdbKeyEntryInfo : PacketInfoBase
    {
        public CommandCompleteForDeleteDdbKeyEntryInfo(CommandCompleteForDeleteDdbKeyEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Delete Ddb Key Entry";
            }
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
            CommandCompleteForDeleteDdbKeyEntry typedPacket = ((CommandCompleteForDeleteDdbKeyEntry)packet);
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, base.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            // Status is shown with a name decoded by ErrorCodeInfo beside the raw byte and, unlike
            // the opcode, stays editable at row 2.
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDeleteDdbKeyEntry typedPacket = ((CommandCompleteForDeleteDdbKeyEntry)packet);
            if (index == 0)
            {
                // Header rows use the same index layout in every reply class here, so this branch
                // matches its counterpart in the other replies.
                typedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                typedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Wraps Delete All Ddb Key Entry, a command with no user fields, so its row list is always
    /// empty.
    /// </summary>
    public class DeleteAllDdbKeyEntryInfo : PacketInfoBase
    {
        public DeleteAllDdbKeyEntryInfo(DeleteAllDdbKeyEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Delete All Ddb Key Entry";
            }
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
            DeleteAllDdbKeyEntry typedPacket = ((DeleteAllDdbKeyEntry)packet);
            // Clear leaves zero rows, so there is no row index for an editor to send back.
            this.fieldInfoList.Clear();
        }

        /// <summary>
        /// With no rows there is nothing to write: every index and value, including null, is
        /// ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
    /// <summary>
    /// Reply to Delete All Ddb Key Entry: the three header rows and nothing else.
    /// </summary>
    public class CommandCompleteForDeleteAllDdbKeyEntryInfo : PacketInfoBase
    {
        public CommandCompleteForDeleteAllDdbKeyEntryInfo(CommandCompleteForDeleteAllDdbKeyEntry packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Delete All Ddb Key Entry";
            }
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
            CommandCompleteForDeleteAllDdbKeyEntry typedPacket = ((CommandCompleteForDeleteAllDdbKeyEntry)packet);
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, base.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDeleteAllDdbKeyEntry typedPacket = ((CommandCompleteForDeleteAllDdbKeyEntry)packet);
            if (index == 0)
            {
                typedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                typedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Voice loopback command with an 8-bit mode at row 0 and a 16-bit voice setting at row 1. Both
    /// are editable, and both show a decoded name next to the raw value.
    /// </summary>
    public class VsVoiceLoopbackInfo : PacketInfoBase
    {
        public VsVoiceLoopbackInfo(VsVoiceLoopback packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Vs Voice Loopback";
            }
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
            VsVoiceLoopback typedPacket = ((VsVoiceLoopback)packet);
            this.fieldInfoList.Clear();
            // The mode's description is a fixed "Loopback Mode" heading, a blank line, then the
            // text from VoiceLoopbackModeInfo. The decoded name in the fifth argument is worked
            // out from the current value each time the rows are rebuilt.
            this.fieldInfoList.Add(new PacketFieldInfo("Mode", ("Loopback Mode\r\n\r\n" + VoiceLoopbackModeInfo.VoiceLoopbackModeToDescription()), 8, base.FormatValue(typedPacket.UserFields.Mode, 8, false), VoiceLoopbackModeInfo.VoiceLoopbackModeToString(VoiceLoopbackModeInfo.ValueToVoiceLoopbackMode(typedPacket.UserFields.Mode)), "", "", true, false, false, DataEntryMode.Default));
            // Voice Setting is decoded through VoiceSettingMapInfo, which supplies both the long
            // description and the short name for the current 16-bit value.
            this.fieldInfoList.Add(new PacketFieldInfo("Voice Setting", VoiceSettingMapInfo.VoiceSettingMapToDescription(), 16, base.FormatValue(typedPacket.UserFields.VoiceSetting, 16, false), VoiceSettingMapInfo.VoiceSettingMapToString(VoiceSettingMapInfo.ValueToVoiceSettingMap(typedPacket.UserFields.VoiceSetting)), "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsVoiceLoopback typedPacket = ((VsVoiceLoopback)packet);
            if (index == 0)
            {
                // This method does not rebuild the rows, so the decoded mode name in row 0 changes
                // only on a later UpdateFieldInfoFromPacket call.
                typedPacket.UserFields.Mode = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                typedPacket.UserFields.VoiceSetting = System.Convert.ToUInt32(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Reply to Vs Voice Loopback. Its count row uses a spaced name and an empty description,
    /// unlike the Ddb replies above, but the same three-row layout.
    /// </summary>
    public class CommandCompleteForVsVoiceLoopbackInfo : PacketInfoBase
    {
        public CommandCompleteForVsVoiceLoopbackInfo(CommandCompleteForVsVoiceLoopback packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Vs Voice Loopback";
            }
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
            CommandCompleteForVsVoiceLoopback typedPacket = ((CommandCompleteForVsVoiceLoopback)packet);
            this.fieldInfoList.Clear();
            // The empty second argument leaves this row without description text. Width and
            // editability match the Ddb replies.
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForVsVoiceLoopback typedPacket = ((CommandCompleteForVsVoiceLoopback)packet);
            if (index == 0)
            {
                typedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                typedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Set Test Mode Address has a single editable row, the 32-bit access address at index 0.
    /// </summary>
    public class SetTestModeAddressInfo : PacketInfoBase
    {
        public SetTestModeAddressInfo(SetTestModeAddress packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Set Test Mode Address";
            }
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
            SetTestModeAddress typedPacket = ((SetTestModeAddress)packet);
            this.fieldInfoList.Clear();
            // Width 32 means FormatValue shows the full access address, up to eight hex digits.
            this.fieldInfoList.Add(new PacketFieldInfo("Access Address", "", 32, base.FormatValue(typedPacket.UserFields.AccessAddress, 32, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetTestModeAddress typedPacket = ((SetTestModeAddress)packet);
            if (index == 0)
            {
                // ToUInt32 takes up to eight significant hex digits. A ninth raises
                // OverflowException before anything is stored.
                typedPacket.UserFields.AccessAddress = System.Convert.ToUInt32(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Reply to Set Test Mode Address: the three header rows at indices 0 to 2, with no payload.
    /// </summary>
    public class CommandCompleteForSetTestModeAddressInfo : PacketInfoBase
    {
        public CommandCompleteForSetTestModeAddressInfo(CommandCompleteForSetTestModeAddress packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Set Test Mode Address";
            }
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
            CommandCompleteForSetTestModeAddress typedPacket = ((CommandCompleteForSetTestModeAddress)packet);
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetTestModeAddress typedPacket = ((CommandCompleteForSetTestModeAddress)packet);
            if (index == 0)
            {
                typedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                typedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Headless Get Device List sends only a sub-opcode, and that row is read-only, so nothing in
    /// this class can be edited.
    /// </summary>
    public class HeadlessGetDeviceListInfo : PacketInfoBase
    {
        public HeadlessGetDeviceListInfo(HeadlessGetDeviceList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Headless Get Device List";
            }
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
            HeadlessGetDeviceList typedPacket = ((HeadlessGetDeviceList)packet);
            this.fieldInfoList.Clear();
            // The description holds the symbolic command name instead of prose. The first flag is
            // false, matching the exception its index raises on edit.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_BREDR_DEV_GET_LIST", 8, base.FormatValue(typedPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessGetDeviceList typedPacket = ((HeadlessGetDeviceList)packet);
            if (index == 0)
            {
                // Index 0 is the only row and it is fixed, so any edit reaching here throws. Other
                // indices return with no effect.
                throw new System.Exception("Tried to set non-settable field SubOpcode");
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Reply carrying the headless device list: three header rows, the fixed sub-opcode, a device
    /// count, then one 48-bit address row per entry in DevicesList.
    /// </summary>
    public class CommandCompleteForHeadlessGetDeviceListInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessGetDeviceListInfo(CommandCompleteForHeadlessGetDeviceList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Headless Get Device List";
            }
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
            CommandCompleteForHeadlessGetDeviceList typedPacket = ((CommandCompleteForHeadlessGetDeviceList)packet);
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            // The sub-opcode sits at row 3, after the header, and is read-only here just as in the
            // command that asked for the list.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_BREDR_DEV_GET_LIST", 8, base.FormatValue(typedPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            // Num_Devices is its own editable row at index 4. How many address rows follow is
            // taken from DevicesList.Count, not from this value.
            this.fieldInfoList.Add(new PacketFieldInfo("Num_Devices", "Number of Headless devices in the list", 8, base.FormatValue(typedPacket.UserFields.NumDevices, 8, false), "", "", "", true, false, true, DataEntryMode.Default));
            // Address rows begin at index 5, after the five fixed rows, and are labelled by
            // position: Bd_Addr[0], Bd_Addr[1] and on. An empty list adds none, leaving five rows.
            for (int i = 0; (i < typedPacket.UserFields.DevicesList.Count); i = (i + 1))
            {
                // Each row formats one list entry's BdAddr at 48 bits, like the single-address
                // commands in this file.
                this.fieldInfoList.Add(new PacketFieldInfo(("Bd_Addr[" 
                                + (i + "]")), "Bluetooth address of Headless devices in the list", 48, base.FormatValue(typedPacket.UserFields.DevicesList[i].BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
            }
        }

        /// <summary>
        /// Rows 0 to 4 are matched one by one. Any other index is handed to the loop at the end as
        /// a possible address row.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessGetDeviceList typedPacket = ((CommandCompleteForHeadlessGetDeviceList)packet);
            if (index == 0)
            {
                typedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                typedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 3)
            {
                // Row 3 is the sub-opcode and, like the opcode, rejects edits with an exception.
                throw new System.Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == 4)
            {
                typedPacket.UserFields.NumDevices = System.Convert.ToUInt32(value, 16);
            }
            else
            {
                // Maps the index to a list slot by subtracting the five fixed rows: index 5 writes
                // DevicesList[0], index 7 writes DevicesList[2]. A negative index, or one at or
                // past 5 plus Count, matches no slot and is ignored.
                for (int i = 0; (i < typedPacket.UserFields.DevicesList.Count); i = (i + 1))
                {
                    if (index == (5 + i))
                    {
                        typedPacket.UserFields.DevicesList[i].BdAddr = System.Convert.ToUInt64(value, 16);
                        // Only one slot can match a given index, so the loop stops as soon as it
                        // has written.
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Headless Add Device: the fixed sub-opcode at row 0 and the editable 48-bit remote address at
    /// row 1.
    /// </summary>
    public class HeadlessAddDeviceInfo : PacketInfoBase
    {
        public HeadlessAddDeviceInfo(HeadlessAddDevice packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Headless Add Device";
            }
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
            HeadlessAddDevice typedPacket = ((HeadlessAddDevice)packet);
            this.fieldInfoList.Clear();
            // The sub-opcode's description is its symbolic name, and the row is read-only,
            // matching the throw at index 0 below.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_DEV_ADD", 8, base.FormatValue(typedPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Bd_Addr", "Bluetooth Address of remote device", 48, base.FormatValue(typedPacket.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessAddDevice typedPacket = ((HeadlessAddDevice)packet);
            if (index == 0)
            {
                throw new System.Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == 1)
            {
                // The address is parsed as a 64-bit number, so a value written with or without
                // leading zeros ends up the same.
                typedPacket.UserFields.BdAddr = System.Convert.ToUInt64(value, 16);
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Reply to Headless Add Device: the three header rows plus the fixed sub-opcode at row 3. No
    /// address is carried back.
    /// </summary>
    public class CommandCompleteForHeadlessAddDeviceInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessAddDeviceInfo(CommandCompleteForHeadlessAddDevice packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Headless Add Device";
            }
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
            CommandCompleteForHeadlessAddDevice typedPacket = ((CommandCompleteForHeadlessAddDevice)packet);
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(typedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_DEV_ADD", 8, base.FormatValue(typedPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessAddDevice typedPacket = ((CommandCompleteForHeadlessAddDevice)packet);
            if (index == 0)
            {
                typedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                typedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
            }
            else if (index == 3)
            {
                // Both fixed rows in this reply, opcode and sub-opcode, throw on edit. Only count
                // and status can change.
                throw new System.Exception("Tried to set non-settable field SubOpcode");
            }
            else
            {
                return;
            }
        }
    }
    /// <summary>
    /// Headless Delete Device uses the same row layout as Headless Add Device: fixed sub-opcode at
    /// 0, editable address at 1, each with its own symbolic name.
    /// </summary>
    public class HeadlessDeleteDeviceInfo : PacketInfoBase
    {
        public HeadlessDeleteDeviceInfo(HeadlessDeleteDevice packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Headless Delete Device";
            }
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
            HeadlessDeleteDevice typedPacket = ((HeadlessDeleteDevice)packet);
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_DEV_DEL", 8, base.FormatValue(typedPacket.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            // The description gives an address of zero its own meaning. This class gives zero no
            // special handling when building or parsing the row.
            this.fieldInfoList.Add(new PacketFieldInfo("Bd_Addr", "Bluetooth Address of remote device. If the Bd_Addr is 0x0, then this means delete all of the BR/EDR devices.", 48, base.FormatValue(typedPacket.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessDeleteDevice typedPacket = ((HeadlessDeleteDevice)packet);
            if (index == 0)
            {
                throw new System.Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == 1)
            {
                // "0" parses and is stored like any other address, so entering zero needs nothing
                // beyond an ordinary edit of row 1.
                typedPacket.UserFields.BdAddr = System.Convert.ToUInt64(value, 16);
            }
            else
            {
                return;
            }
        }
    }
}
