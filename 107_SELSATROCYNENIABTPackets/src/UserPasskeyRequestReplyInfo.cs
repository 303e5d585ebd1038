/*
 * Exposes a UserPasskeyRequestReply packet under Link Control as two editable hex entries: the
 * 48-bit address at position 0 and the 32-bit numeric value at position 1.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class UserPasskeyRequestReplyInfo: PacketInfoBase
    {
        public UserPasskeyRequestReplyInfo(UserPasskeyRequestReply packet)
            : base(packet)
        {
            // Filled at construction so both entries exist before any edit arrives.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "User Passkey Request Reply";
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
            UserPasskeyRequestReply user_passkey_request_reply_packet = (UserPasskeyRequestReply)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device involved in simple pairing process.", 48, FormatValue(user_passkey_request_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
            // 00000000 to 000F423F is the hex form of 0 to 999999, the range the description
            // states.
            fieldInfoList.Add(new PacketFieldInfo("Numeric_Value", "Numeric value (passkey) entered by user. Valid values are decimal 000000 - 999999.", 32, FormatValue(user_passkey_request_reply_packet.UserFields.NumericValue, 32), "", "00000000", "000F423F", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            UserPasskeyRequestReply user_passkey_request_reply_packet = (UserPasskeyRequestReply)packet;
            // Positions 0 and 1 are matched in list order by the pre-incremented counter; higher
            // indexes are ignored.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                user_passkey_request_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Entry is in hex, so the passkey 123456 must be given as 1E240; typing "123456"
                // would store 1193046.
                user_passkey_request_reply_packet.UserFields.NumericValue = Convert.ToUInt32(value, 16);
            }
        }
    }
}
