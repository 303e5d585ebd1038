using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
    /// <summary>
    /// Describes the EDL burn syscfg request: a sub-opcode, which cannot be edited, followed by a
    /// 32-bit address and a 32-bit length.
    /// </summary>
    public class EdlBurnSyscfgRequestInfo : PacketInfoBase
    {
        public EdlBurnSyscfgRequestInfo(EdlBurnSyscfgRequest packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Edl Burn Syscfg Request"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        
        #region Implementation of IPacketInfo

        public override void UpdateFieldInfoFromPacket()
        {
         EdlBurnSyscfgRequest p = (EdlBurnSyscfgRequest)packet;
            fieldInfoList.Clear();
            // The sub-opcode identifies the request, so it is shown as read-only and
            // UpdatePacketFromFieldInfo refuses to set it.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "EDL_BURN_SYSCFG_REQUEST", 8, FormatValue(p.UserFields.SubOpcode, 8, false), "", "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Address", "Syscfg memory address", 32, FormatValue(p.UserFields.Address, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Syscfg length", 32, FormatValue(p.UserFields.Length, 32, false), "", "", "", true, true, false));

            
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlBurnSyscfgRequest p = (EdlBurnSyscfgRequest)packet;
            
            // Index 0 is the sub-opcode and always throws. Only indexes 1 and 2 change the packet,
            // and any higher index is ignored without an error.
            int fi = -1;
            if (index == ++fi) throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++fi) p.UserFields.Address = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.Length = Convert.ToUInt32(value, 16);
        }

        #endregion
    }
}
