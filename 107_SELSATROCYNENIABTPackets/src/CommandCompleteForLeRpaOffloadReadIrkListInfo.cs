/*
 * Turns the completion event of the read-IRK-list command into nine ordered display fields, and
 * parses edits back into the packet, including a byte list and two 48-bit addresses.
 * UpdateFieldInfoFromPacket rebuilds the list from UserFields. UpdatePacketFromFieldInfo reaches
 * the same position through a chain of pre-incremented comparisons, so the order of the Add calls
 * and the order of the branches must agree. Editing the IRK field only assigns list elements that
 * already exist, by index. The command that asks for an entry is shown by
 * LeRpaOffloadReadIrkListInfo.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeRpaOffloadReadIrkListInfo : PacketInfoBase
    {
        public CommandCompleteForLeRpaOffloadReadIrkListInfo(CommandCompleteForLeRpaOffloadReadIrkList packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Le Rpa Offload Read Irk List"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeRpaOffloadReadIrkList commandcompleteforlerpaoffloadreadirklist = (CommandCompleteForLeRpaOffloadReadIrkList)packet;

            fieldInfoList.Clear();
            // The first three fields share the layout and flags of the other command-complete
            // events in this group.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandcompleteforlerpaoffloadreadirklist.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandcompleteforlerpaoffloadreadirklist.UserFields.Status)), "", "", true, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Read IRK List Entry", 8, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("LE_Read_IRK_List_entry", "Index of the IRK that host want to read back (maximum IRK list size is 32)", 8, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.LeReadIrkListEntry, 8, false), "", "", "", true, false, false, DataEntryMode.Invalid));
            // The width is Count*8 bits, one byte per element. A 16-element list gives 128 bits,
            // and an empty list gives width 0. The same width is passed to FormatValue, so the
            // shown string follows the list length.
            fieldInfoList.Add(new PacketFieldInfo("LE_IRK", "IRK value", commandcompleteforlerpaoffloadreadirklist.UserFields.LeIrkList.Count * 8, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.LeIrkList, commandcompleteforlerpaoffloadreadirklist.UserFields.LeIrkList.Count * 8, false), "", "", "", true, true, false, DataEntryMode.Invalid));
            // Address type is decoded with the shared DeviceAddressTypeInfo helpers, the same ones
            // the batch-scan parameter command uses for its own address type.
            fieldInfoList.Add(new PacketFieldInfo("Address_Type", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(), 8, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.AddressType, 8, false), DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(commandcompleteforlerpaoffloadreadirklist.UserFields.AddressType)), "", "", true, false, false, DataEntryMode.Invalid));
            // Both addresses are 48 bits wide but held in a field that the setter fills with
            // ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("LE_Device_Address", "Public or Random address associated to the IRK", 48, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.LeDeviceAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Invalid));
            fieldInfoList.Add(new PacketFieldInfo("LE_Resolved_Private_Address", "Current resolved Resolvable Private Address of this IRK", 48, base.FormatValue(commandcompleteforlerpaoffloadreadirklist.UserFields.LeResolvedPrivateAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Invalid));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeRpaOffloadReadIrkList commandcompleteforlerpaoffloadreadirklist = (CommandCompleteForLeRpaOffloadReadIrkList)packet;

            // Position 3 throws; positions 0 to 2 and 4 to 8 store values. An index above 8 is
            // ignored.
            int i = -1;
            if (index == ++i) { commandcompleteforlerpaoffloadreadirklist.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { commandcompleteforlerpaoffloadreadirklist.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field RpaOffloadOpcode"); }
            else if (index == ++i) { commandcompleteforlerpaoffloadreadirklist.UserFields.LeReadIrkListEntry = Convert.ToUInt32(value, 16); }
            else if (index == ++i)
            {
                // The call gets the list's element count. The loop below needs its result to hold
                // exactly two hex characters per element.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, commandcompleteforlerpaoffloadreadirklist.UserFields.LeIrkList.Count);

                int arrayIndex = 0;
                // Each pass takes the leftmost two characters, so "0A1B" puts 0x0A in element 0
                // and 0x1B in element 1. An odd-length string would make Substring throw on the
                // last character. A string longer than 2*Count characters would index past the end
                // of the list.
                while (value.Length > 0)
                {
                    string v1 = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // A pair that fails to parse throws, but pairs already written stay in the
                    // list.
                    commandcompleteforlerpaoffloadreadirklist.UserFields.LeIrkList[arrayIndex] = Convert.ToUInt32(v1, 16);
                    arrayIndex++;
                }
            }
            else if (index == ++i) { commandcompleteforlerpaoffloadreadirklist.UserFields.AddressType = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { commandcompleteforlerpaoffloadreadirklist.UserFields.LeDeviceAddress = Convert.ToUInt64(value, 16); }
            else if (index == ++i) { commandcompleteforlerpaoffloadreadirklist.UserFields.LeResolvedPrivateAddress = Convert.ToUInt64(value, 16); }
        }
    }
}
