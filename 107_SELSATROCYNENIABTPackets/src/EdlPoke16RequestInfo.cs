using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes an EDL 16-bit poke request; Data Length comes before Address here, unlike the peek
    /// request.
    /// </summary>
    public class EdlPoke16RequestInfo : PacketInfoBase
    {
        public EdlPoke16RequestInfo(EdlPoke16Request packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Poke16 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPoke16Request edlPoke16Request = (EdlPoke16Request)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_POKE16_REQUEST", 8, FormatValue(edlPoke16Request.UserFields.SubOpcode, 8), "", "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of address and download data", 8, FormatValue(edlPoke16Request.UserFields.DataLength, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(edlPoke16Request.UserFields.Address, 32), "", "", "", true, true));
            // Data width is derived from the list size, e.g. 2 entries give 16 bits.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data value", edlPoke16Request.UserFields.DataList.Count * 8, FormatValue(edlPoke16Request.UserFields.DataList, edlPoke16Request.UserFields.DataList.Count * 8), "", "", "", true, true));       
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPoke16Request edlPoke16Request = (EdlPoke16Request)packet;
            // Starts at -1 so the first ++i matches index 0; branch order must match the Add order
            // above.
            int i = -1;

            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                edlPoke16Request.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                edlPoke16Request.UserFields.Address = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Pads the hex text to DataList.Count bytes so the loop below always sees whole
                // two-digit pairs.
                value = AddLeadingZerosAndCheckValueStringLength(value, edlPoke16Request.UserFields.DataList.Count);

                // Consumes two hex digits per entry, most significant first, so "12AB" stores 0x12
                // then 0xAB.
                for (int j = 0; value.Length > 0; j++)
                {
                    string valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Assigns by position only; DataList keeps its length, so the list is never
                    // grown or shrunk here.
                    edlPoke16Request.UserFields.DataList[j] = Convert.ToUInt32(valueString, 16);
                }
            }
        }
    }
}
