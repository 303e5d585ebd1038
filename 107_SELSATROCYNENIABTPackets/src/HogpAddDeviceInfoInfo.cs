/*
 * Maps a packet carrying a device's address, address type, key byte lists, a 64-bit random value
 * and a 16-bit value to six ordered display fields, and applies edits back to it. The constructor
 * builds the list from the packet. UpdatePacketFromFieldInfo finds its target member by list
 * position, so both methods must keep the same field order. Fixed-width values are parsed from hex
 * in one step. The two byte-list fields are split into two-character pairs, and each pair is
 * stored in one list element.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HogpAddDeviceInfoInfo : PacketInfoBase
    {
        public HogpAddDeviceInfoInfo(HogpAddDeviceInfo packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Hogp Add Device Info"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            HogpAddDeviceInfo typedPacket = (HogpAddDeviceInfo)packet;

            // Clearing first stops a rebuild from appending a second set of six fields.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HOGP_ADD_DEVICE_INFO", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Address", "", 48, FormatValue(typedPacket.UserFields.Address, 48), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("AddrType", "", 8, FormatValue(typedPacket.UserFields.Addrtype, 8), "", "", "", true, false, false, DataEntryMode.Normal));
            // The width of a list field depends on how many elements the list holds, at one byte
            // each: a 16-element list is shown as 16 × 8 = 128 bits.
            fieldInfoList.Add(new PacketFieldInfo("LTK", "", typedPacket.UserFields.LtkList.Count * 8, FormatValue(typedPacket.UserFields.LtkList, typedPacket.UserFields.LtkList.Count * 8), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Rand", "", 64, FormatValue(typedPacket.UserFields.Rand, 64), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("IRK", "", typedPacket.UserFields.IrkList.Count * 8, FormatValue(typedPacket.UserFields.IrkList, typedPacket.UserFields.IrkList.Count * 8), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Ediv", "", 16, FormatValue(typedPacket.UserFields.Ediv, 16), "", "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HogpAddDeviceInfo typedPacket = (HogpAddDeviceInfo)packet;

            int fieldIndex = -1;

            // Pre-incrementing from -1 matches positions 0 to 5 in list order. Position 0 refuses
            // edits.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
            if (index == ++fieldIndex)
            {
                // A 48-bit address does not fit in 32 bits, so it is parsed as a 64-bit hex
                // number.
                typedPacket.UserFields.Address = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.Addrtype = Convert.ToUInt32(value, 16);
                return;
            }
            // The hex text is first passed through AddLeadingZerosAndCheckValueStringLength with
            // the list's element count. The loop then takes two characters per pass and writes one
            // element each time, starting at element 0: "0A1B" sets element 0 to 10 and element 1
            // to 27.
            if (index == ++fieldIndex)
            {
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.LtkList.Count);
                int count = 0;
                while (value.Length > 0)
                {
                    string byteValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    typedPacket.UserFields.LtkList[count] = Convert.ToUInt32(byteValue, 16);
                    ++count;
                }
            }
            if (index == ++fieldIndex)
            {
                // Rand is 64 bits wide and so needs the 64-bit parse.
                typedPacket.UserFields.Rand = Convert.ToUInt64(value, 16);
                return;
            }
            // The IRK list is filled the same way as the LTK list, one element per two hex
            // characters, starting at element 0.
            if (index == ++fieldIndex)
            {
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.IrkList.Count);
                int count1 = 0;
                while (value.Length > 0)
                {
                    string byteValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    typedPacket.UserFields.IrkList[count1] = Convert.ToUInt32(byteValue, 16);
                    ++count1;
                }
            }
            // Ediv is the last position, 5. Any larger index matches no test and leaves the packet
            // unchanged.
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.Ediv = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
