/*
 * Presents an A2dpSinkStop packet as two display fields and writes edited hex text back into it.
 * The constructor builds the list at once, UpdateFieldInfoFromPacket rebuilds it from the packet,
 * and UpdatePacketFromFieldInfo maps a list position back to a packet field. The order of the Add
 * calls and the order of the branches must therefore stay aligned: position 0 is the read-only
 * sub-opcode and position 1 is the stream handle.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class A2dpSinkStopInfo : PacketInfoBase
    {
        public A2dpSinkStopInfo(A2dpSinkStop packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "A2dp Sink Stop";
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
            A2dpSinkStop thisPacket = (A2dpSinkStop)this.packet;

            // Clearing first makes every call rebuild the list from scratch, so repeated refreshes
            // never append duplicates and the positions stay 0 and 1.
            this.fieldInfoList.Clear();
            
            // The raw sub-opcode is mapped to a SubOpcode entry and then to text for the decoded
            // column. Its first flag is false, which matches the branch below that rejects writes
            // to position 0.
            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                                   A2dpSinkStop.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(),
                                   8,
                                   this.FormatValue(thisPacket.UserFields.SubOpcode, 8, false),
                                   ///////////////////////////////////////////////////////////////
                                   A2dpSinkStop.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(A2dpSinkStop.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(thisPacket.UserFields.SubOpcode)),
                                   ///////////////////////////////////////////////////////////////
                                   "",
                                   "",
                                   false,
                                   false,
                                   false));

            this.fieldInfoList.Add(new PacketFieldInfo("Stream_Handle",
                                   "Stream Handle for A2DP sink stream",
                                   8,
                                   this.FormatValue(thisPacket.UserFields.StreamHandle, 8, false),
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
            A2dpSinkStop thisPacket = (A2dpSinkStop)this.packet;

            // Each condition pre-increments the counter before comparing, and evaluation stops at
            // the first match, so the first branch tests 0 and the second tests 1. An index
            // outside 0–1 matches nothing and leaves the packet unchanged.
            int lastIndex = -1;

            if (index == ++lastIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++lastIndex)
            {
                // The text is parsed as hexadecimal, so "1A" stores 26. A non-hex string throws
                // before the assignment, which leaves the handle as it was.
                thisPacket.UserFields.StreamHandle = Convert.ToUInt32(value, 16);
            }
        
        }

    }  
}
