/*
 * Presents the RPA offload remove-IRK command as three ordered entries: sub-opcode, address type
 * and device address. The constructor fills them from the packet. UpdatePacketFromFieldInfo writes
 * a hex string back by position, throwing for the sub-opcode at 0.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRpaOffloadRemoveIrkFromListInfo : PacketInfoBase
    {
        public LeRpaOffloadRemoveIrkFromListInfo(LeRpaOffloadRemoveIrkFromList packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Rpa Offload Remove Irk From List";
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
            LeRpaOffloadRemoveIrkFromList packet = (LeRpaOffloadRemoveIrkFromList)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("RPA_offload_opcode", "Remove IRK from the list", 8, FormatValue(packet.UserFields.RpaOffloadOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.Default));
            // The address type is shown raw and as a name through DeviceAddressTypeInfo's
            // value-to-type and type-to-string lookups.
            fieldInfoList.Add(new PacketFieldInfo("Address_Type", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(), 8, FormatValue(packet.UserFields.AddressType, 8, false), DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(packet.UserFields.AddressType)), "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("LE_Device_Address", "Public or Random address associated to IRK (1st byte LSB)", 48, FormatValue(packet.UserFields.LeDeviceAddress, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRpaOffloadRemoveIrkFromList packet = (LeRpaOffloadRemoveIrkFromList)this.packet;

            // Positions 0, 1 and 2 are reached by pre-incrementing from -1; other indexes change
            // nothing.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                throw new Exception("Tried to set non-settable field RpaOffloadOpcode");
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.AddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // A 64-bit parse holds the 48-bit address, so "A1B2C3D4E5F6" stores
                // 0xA1B2C3D4E5F6.
                packet.UserFields.LeDeviceAddress = Convert.ToUInt64(value, 16);
            }
        }
    }
}
