/*
 * Wraps a UserConfirmationRequestNegativeReply packet so its one field, the remote device address,
 * appears under Link Control as a single editable 48-bit hex entry.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class UserConfirmationRequestNegativeReplyInfo: PacketInfoBase
    {
        public UserConfirmationRequestNegativeReplyInfo(UserConfirmationRequestNegativeReply packet)
            : base(packet)
        {
            // Filled here so a new instance lists the address right away.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "User Confirmation Request Negative Reply";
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
            UserConfirmationRequestNegativeReply user_confirmation_request_negative_reply_packet = (UserConfirmationRequestNegativeReply)packet;

            // Clearing before the single Add keeps the list at one entry however often it is
            // refreshed.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device involved in simple pairing process.", 48, FormatValue(user_confirmation_request_negative_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            UserConfirmationRequestNegativeReply user_confirmation_request_negative_reply_packet = (UserConfirmationRequestNegativeReply)packet;
            // Only position 0 is handled; other indexes leave the packet unchanged.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // Hex text is parsed into a 64-bit unsigned value, so "1F" stores 31; non-hex
                // characters throw FormatException.
                user_confirmation_request_negative_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
