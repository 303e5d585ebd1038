/*
 * Shows the LE Long Term Key Request event as four fields: the subevent code, the connection
 * handle, a 64-bit random number and a 16-bit encrypted diversifier. It writes edits back into
 * UserFields. The order in which fields are added doubles as the edit index. The subevent code at
 * index 0 rejects edits by throwing.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeLongTermKeyRequestEventInfo : PacketInfoBase
    {
        /// <summary>
        /// Calling the refresh here lets the field list describe the packet as soon as the object
        /// exists.
        /// </summary>
        public LeLongTermKeyRequestEventInfo(LeLongTermKeyRequestEvent packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Long Term Key Request Event";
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
            LeLongTermKeyRequestEvent myPacket = (LeLongTermKeyRequestEvent)packet;

            fieldInfoList.Clear();

            // The subevent code is added with the short PacketFieldInfo form and is the read-only
            // entry at index 0.
            fieldInfoList.Add(new PacketFieldInfo("Subevent Code", @"Subevent code for LE Long Term Key Request event", 8, FormatValue(myPacket.UserFields.SubeventCode, 8)));
            // The handle occupies 16 bits. The remaining arguments are passed as given to
            // PacketFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", @"Connection_Handle to be used to identify a connection between two Bluetooth devices", 16, FormatValue(myPacket.UserFields.ConnectionHandle, 16), "", "", "0EFF", true, true));
            // The random number spans 64 bits, so its edit branch parses it with ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Random Number", @"64-bit random number", 64, FormatValue(myPacket.UserFields.RandomNumber, 64), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Encrypted Diversifier", @"16-bit encrypted diversifier", 16, FormatValue(myPacket.UserFields.EncryptedDiversifier, 16), "", "", "", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeLongTermKeyRequestEvent myPacket = (LeLongTermKeyRequestEvent)packet;
            // The branches get indexes 0 to 3 in add order, and anything else is ignored.
            int index_now = 0 - 1;

            if (index == ++index_now)
            {
                // SubeventCode
                throw new Exception("Tried to set non-settable field SubeventCode");
            }

            else if (index == ++index_now)
            {
                // ConnectionHandle
                myPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // RandomNumber
                myPacket.UserFields.RandomNumber = Convert.ToUInt64(value, 16);
            }

            else if (index == ++index_now)
            {
                // EncryptedDiversifier
                myPacket.UserFields.EncryptedDiversifier = Convert.ToUInt32(value, 16);
            }
        }
    }
}
