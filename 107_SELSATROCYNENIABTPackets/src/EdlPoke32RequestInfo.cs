using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes an EDL 32-bit poke request; Data Length precedes Address, unlike the peek
    /// requests.
    /// </summary>
    public class EdlPoke32RequestInfo : PacketInfoBase
    {
        public EdlPoke32RequestInfo(EdlPoke32Request packet)
            : base(packet)
        {
            // Filled at construction so the field list starts populated.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Poke32 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPoke32Request edlPoke32Request = (EdlPoke32Request)packet;

            // Cleared so a refresh rebuilds instead of appending.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_POKE32_REQUEST", 8, FormatValue(edlPoke32Request.UserFields.SubOpcode, 8), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of address and download data", 8, FormatValue(edlPoke32Request.UserFields.DataLength, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(edlPoke32Request.UserFields.Address, 32), "", "", "", true, true));
            // Data width is DataList.Count * 8, so 4 entries show as 32 bits.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data value", edlPoke32Request.UserFields.DataList.Count * 8, FormatValue(edlPoke32Request.UserFields.DataList, edlPoke32Request.UserFields.DataList.Count * 8), "", "", "", true, true));       
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPoke32Request edlPoke32Request = (EdlPoke32Request)packet;
            // Starts at -1 so the first ++i is index 0; branches follow the Add order.
            int i = -1;

            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                edlPoke32Request.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                edlPoke32Request.UserFields.Address = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Pads to DataList.Count bytes so every iteration has two hex digits to take.
                value = AddLeadingZerosAndCheckValueStringLength(value, edlPoke32Request.UserFields.DataList.Count);

                // Two hex digits per entry, most significant first, so "DEADBEEF" fills entries
                // 0xDE, 0xAD, 0xBE, 0xEF.
                for (int j = 0; value.Length > 0; j++)
                {
                    string valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Assigns by position; DataList's length is not changed.
                    edlPoke32Request.UserFields.DataList[j] = Convert.ToUInt32(valueString, 16);
                }
            }
        }
    }
}
