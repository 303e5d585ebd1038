/*
 * Shows the address in a UserPasskeyRequestNegativeReply packet as one editable 48-bit hex entry
 * in the Link Control group, and writes edits back into it.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class UserPasskeyRequestNegativeReplyInfo: PacketInfoBase
    {
        public UserPasskeyRequestNegativeReplyInfo(UserPasskeyRequestNegativeReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "User Passkey Request Negative Reply";
            }
        }

        public override String DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast expects this packet type; a packet of any other type makes it throw
            // InvalidCastException.
            UserPasskeyRequestNegativeReply user_passkey_request_negative_reply_packet = (UserPasskeyRequestNegativeReply)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device involved in simple pairing process.", 48, FormatValue(user_passkey_request_negative_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            UserPasskeyRequestNegativeReply user_passkey_request_negative_reply_packet = (UserPasskeyRequestNegativeReply)packet;
            // With one branch, index 0 is the only one that writes; every other index is a no-op.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // The text is parsed from hex into the address field, so "0x2A" and "2A" both
                // store 42.
                user_passkey_request_negative_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
