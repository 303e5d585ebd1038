/*
 * Presents a UserPasskeyRequest packet's single address field under Link Control as an editable
 * 48-bit hex entry, built when the object is created.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class UserPasskeyRequestInfo: PacketInfoBase
    {
        public UserPasskeyRequestInfo(UserPasskeyRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "User Passkey Request";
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
            UserPasskeyRequest user_passkey_request_packet = (UserPasskeyRequest)packet;

            // The list is rebuilt from scratch, so after each refresh it holds just the address at
            // position 0.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of device involved in simple pairing process.", 48, FormatValue(user_passkey_request_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            UserPasskeyRequest user_passkey_request_packet = (UserPasskeyRequest)packet;
            int currentIndex = -1;

            // Only index 0 maps to a field; other values fall through without effect.
            if (index == ++currentIndex)
            {
                // The text is parsed from hex into a 64-bit unsigned value, so "100" stores 256.
                user_passkey_request_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
