using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows an EDL poke8 request: a fixed sub opcode, the data length, a 32-bit address and the
    /// data bytes.
    /// </summary>
    public class EdlPoke8RequestInfo : PacketInfoBase
    {
        public EdlPoke8RequestInfo(EdlPoke8Request packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Poke8 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlPoke8Request epreq8 = (EdlPoke8Request)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_POKE8_REQUEST", 8, FormatValue(epreq8.UserFields.SubOpcode, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of address and download data", 8, FormatValue(epreq8.UserFields.DataLength, 8), "", "", "", true));
            // The address is 32 bits wide, so it shows as eight hex digits.
            fieldInfoList.Add(new PacketFieldInfo("Address", "Memory address", 32, FormatValue(epreq8.UserFields.Address, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data value", (epreq8.UserFields.DataList.Count * 8), FormatValue(epreq8.UserFields.DataList, (epreq8.UserFields.DataList.Count * 8)), "", "", "", true, true));

        }

        /// <summary>
        /// Only index 0 (sub opcode) throws; 1 sets the length, 2 the address and 3 the data bytes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlPoke8Request epreq8 = (EdlPoke8Request)packet;

            int idx = -1;
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
            if(index == ++idx) { epreq8.UserFields.DataLength = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { epreq8.UserFields.Address = Convert.ToUInt32(value, 16); }
            // The data text is split into byte pairs in order; "FF00" sets entry 0 to 0xFF and
            // entry 1 to 0x00. The data length field is not updated to match.
            if(index == ++idx) { value = AddLeadingZerosAndCheckValueStringLength(value, epreq8.UserFields.DataList.Count); for(int i = 0; value.Length > 0; i++) { string hex = value.Substring(0, 2); value = value.Remove(0, 2); epreq8.UserFields.DataList[i] = Convert.ToUInt32(hex, 16); } }
        }
    }
}
