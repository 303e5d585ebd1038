using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
    /// <summary>
    /// Describes the EDL read PS request: a sub-opcode, a PS type, a 16-bit offset and an 8-bit
    /// data length.
    /// </summary>
    public class EdlReadPsRequestInfo : PacketInfoBase
    {
        public EdlReadPsRequestInfo(EdlReadPsRequest packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Edl Read Ps Request"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        
        #region Implementation of IPacketInfo

        public override void UpdateFieldInfoFromPacket()
        {
         EdlReadPsRequest p = (EdlReadPsRequest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_READ_PS_REQUEST", 8, FormatValue(p.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            // The PS type selects the memory: 0x00 is OTP and 0x01 is flash or EEPROM.
            fieldInfoList.Add(new PacketFieldInfo("PS Type", "0x00 = OTP; 0x01 = flash/eeprom", 8, FormatValue(p.UserFields.PsType, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Offset", "PS offset", 16, FormatValue(p.UserFields.Offset, 16, false), "", "", "", true, true, false));
            // The length is an 8-bit field, so the largest value it can show is 0xFF.
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "Length of read PS data", 8, FormatValue(p.UserFields.DataLength, 8, false), "", "", "", true, false, false));

            
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlReadPsRequest p = (EdlReadPsRequest)packet;
            
            // Indexes 1 to 3 set PsType, Offset and DataLength. Index 0 throws, because the
            // sub-opcode is fixed.
            int fi = -1;
            if (index == ++fi) throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++fi) p.UserFields.PsType = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.Offset = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.DataLength = Convert.ToUInt32(value, 16);
        }

        #endregion
    }
}
