/*
 * Presents an A2dpStopA2dpMedia packet as two display fields, a read-only sub-opcode at position 0
 * and an editable handle at position 1, and writes edited hex text back. UpdateFieldInfoFromPacket
 * rebuilds the list from the packet on each call, and the constructor runs it once.
 * UpdatePacketFromFieldInfo then identifies a field only by its position in that list.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class A2dpStopA2dpMediaInfo : PacketInfoBase
    {
        public A2dpStopA2dpMediaInfo(A2dpStopA2dpMedia packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "A2dp Stop A2dp Media";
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
            A2dpStopA2dpMedia thisPacket = (A2dpStopA2dpMedia)this.packet;

            // Clearing before adding keeps the list at exactly two entries, which the
            // position-based writes below rely on.
            this.fieldInfoList.Clear();
            
            // Unlike A2dpSinkStopInfo, the sub-opcode here gets neither help text nor decoded
            // text, only its raw 8-bit value. Its first flag is false, matching the branch below
            // that throws for position 0.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                                   "",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.SubOpcode, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "", // Read only, don't show string value
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   false,
                                   false,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("Handle",
                                   "Handle",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.Handle, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   true,
                                   false,
                                   false));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            A2dpStopA2dpMedia thisPacket = (A2dpStopA2dpMedia)this.packet;

            // The pre-increment in each condition makes the branches test 0 and then 1. Any other
            // index falls through and changes nothing.
            int lastIndex = -1;

            if (index == ++lastIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++lastIndex)
            {
                // The value is parsed as hexadecimal ("FF" stores 255). Invalid hex throws before
                // the handle is assigned.
                thisPacket.UserFields.Handle = Convert.ToUInt32(value, 16);
            }
        
        }

    }  
}
