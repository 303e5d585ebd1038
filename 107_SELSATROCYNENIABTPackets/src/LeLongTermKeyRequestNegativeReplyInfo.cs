/*
 * Presents the LE long-term-key negative reply command, which carries only a connection handle, as
 * one editable field. The constructor fills the list, and the setter writes index 0 back to the
 * packet.
 */
using System;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeLongTermKeyRequestNegativeReplyInfo : PacketInfoBase
    {
        public LeLongTermKeyRequestNegativeReplyInfo(LeLongTermKeyRequestNegativeReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Le Long Term Key Request Negative Reply";
            }

        }

        public override string DisplayGroup
        {
            get 
            {
                return "LE Controller";
            }
        } 

        public override void UpdateFieldInfoFromPacket()
        {
            LeLongTermKeyRequestNegativeReply packet = (LeLongTermKeyRequestNegativeReply)base.packet;

            fieldInfoList.Clear();

            // This is the single entry, so it is index 0 for the setter below.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeLongTermKeyRequestNegativeReply packet = (LeLongTermKeyRequestNegativeReply)base.packet;

            // The ++i pattern matches the other classes. Here only index 0 is handled, and any
            // other index is ignored.
            int i = -1; ;

            if (index == ++i)
            {
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
