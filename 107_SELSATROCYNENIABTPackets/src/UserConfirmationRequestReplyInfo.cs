/*
 * Lets the address carried by a UserConfirmationRequestReply packet be viewed and edited as one
 * 48-bit hex entry under Link Control.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class UserConfirmationRequestReplyInfo: PacketInfoBase
    {
        public UserConfirmationRequestReplyInfo(UserConfirmationRequestReply packet)
            : base(packet)
        {
            // Builds the one-entry list during construction, reading the address from the packet
            // just passed in.
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "User Confirmation Request Reply";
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
            UserConfirmationRequestReply user_confirmation_request_reply_packet = (UserConfirmationRequestReply)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device involved in simple pairing process.", 48, FormatValue(user_confirmation_request_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            UserConfirmationRequestReply user_confirmation_request_reply_packet = (UserConfirmationRequestReply)packet;
            // The counter starts at -1 so that the lone test compares index against 0; any other
            // index does nothing.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // This is a base-16 parse, so "FF" stores 255, and a string longer than 16 hex
                // digits throws OverflowException.
                user_confirmation_request_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
