/*
 * Presents the RPA offload add-IRK command as four ordered entries: sub-opcode, IRK bytes, address
 * type and device address. The constructor fills them immediately. UpdatePacketFromFieldInfo
 * writes an edited hex string back by entry position and throws for position 0. The IRK entry
 * differs from the rest because its width comes from the length of the packet's byte list, and
 * edits to it are split into bytes.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRpaOffloadAddIrkToListInfo : PacketInfoBase
    {
        public LeRpaOffloadAddIrkToListInfo(LeRpaOffloadAddIrkToList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Rpa Offload Add Irk To List";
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
            LeRpaOffloadAddIrkToList packet = (LeRpaOffloadAddIrkToList)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Add IRK to the list", 8, FormatValue(packet.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            // The width is eight bits per list element, so a 16-element list gives a 128-bit
            // field.
            fieldInfoList.Add(new PacketFieldInfo("LE_IRK", "LE IRK (1st byte LSB)", packet.UserFields.LeIrkList.Count * 8, FormatValue(packet.UserFields.LeIrkList, packet.UserFields.LeIrkList.Count * 8, false), "", "", "", true, true, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Address_Type", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(), 8, FormatValue(packet.UserFields.AddressType, 8, false), DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(packet.UserFields.AddressType)), "", "", true, false, false, DataEntryMode.Default));
            // The address is a 48-bit value, which is why the write path below uses a 64-bit
            // parse.
            fieldInfoList.Add(new PacketFieldInfo("LE_Device_Address", "Public or Random address associated to IRK (1st byte LSB)", 48, FormatValue(packet.UserFields.LeDeviceAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRpaOffloadAddIrkToList packet = (LeRpaOffloadAddIrkToList)this.packet;

            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field RpaOffloadOpcode");
            }
            else if (index == ++currentIndex)
            {
                // The returned string, not the raw input, is what gets split below.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.LeIrkList.Count);
                int i = 0;
                // Consumes the string two hex characters at a time into consecutive list elements
                // from index 0, so "0A1B" sets element 0 to 10 and element 1 to 27.
                while (value.Length > 0)
                {
                    string s = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packet.UserFields.LeIrkList[i] = Convert.ToUInt32(s, 16);
                    i++;
                }
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.AddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // For example, "112233445566" stores 0x112233445566.
                packet.UserFields.LeDeviceAddress = Convert.ToUInt64(value, 16);
            }
        }
    }
}
