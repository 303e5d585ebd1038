using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
    /// <summary>
    /// Describes the EDL burn topcfg request. It has the same address and length as syscfg, plus an
    /// OTP write selector and an OTP offset.
    /// </summary>
    public class EdlBurnTopcfgRequestInfo : PacketInfoBase
    {
        public EdlBurnTopcfgRequestInfo(EdlBurnTopcfgRequest packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Edl Burn Topcfg Request"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        
        #region Implementation of IPacketInfo

        public override void UpdateFieldInfoFromPacket()
        {
         EdlBurnTopcfgRequest p = (EdlBurnTopcfgRequest)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_BURN_TOPCFG_REQUEST", 8, FormatValue(p.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Address", "Topcfg memory address", 32, FormatValue(p.UserFields.Address, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Topcfg length", 32, FormatValue(p.UserFields.Length, 32, false), "", "", "", true, true, false));
            // A value of 0x00 selects flash, and any nonzero value selects OTP, so only zero and
            // nonzero matter when this field is edited.
            fieldInfoList.Add(new PacketFieldInfo("Write OPT Enable", "0x00 = Write to FLASH; Any other value = Write to OTP"+"\r\n\r\n"+EdlBurnTopcfgRequest.UserFieldsWrapper.WriteOptEnableInfo.WriteOptEnableToDescription(), 32, FormatValue(p.UserFields.WriteOptEnable, 32, false), EdlBurnTopcfgRequest.UserFieldsWrapper.WriteOptEnableInfo.WriteOptEnableToString(EdlBurnTopcfgRequest.UserFieldsWrapper.WriteOptEnableInfo.ValueToWriteOptEnable(p.UserFields.WriteOptEnable)), "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("OTP Offset", "OTP offset", 32, FormatValue(p.UserFields.OtpOffset, 32, false), "", "", "", true, true, false));

            
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlBurnTopcfgRequest p = (EdlBurnTopcfgRequest)packet;
            
            // The indexes follow the five list entries in order. Index 0 is the read-only
            // sub-opcode and index 4 is OtpOffset.
            int fi = -1;
            if (index == ++fi) throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++fi) p.UserFields.Address = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.Length = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.WriteOptEnable = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.OtpOffset = Convert.ToUInt32(value, 16);
        }

        #endregion
    }
}
