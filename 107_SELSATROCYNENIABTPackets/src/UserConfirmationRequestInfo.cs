/*
 * Exposes a UserConfirmationRequest packet under Link Control as two editable hex entries: the
 * 48-bit address at position 0 and the 32-bit numeric value at position 1.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public class UserConfirmationRequestInfo: PacketInfoBase
    {
        public UserConfirmationRequestInfo(UserConfirmationRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "User Confirmation Request";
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
            UserConfirmationRequest user_confirmation_request_packet = (UserConfirmationRequest)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of device involved in Simple Pairing process.", 48, FormatValue(user_confirmation_request_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
            // The two hex strings 00000000 and 000F423F span 0 to 999999, since 0xF423F is 999999,
            // matching the decimal range in the description.
            fieldInfoList.Add(new PacketFieldInfo("Numeric_Value", "Numeric value to be displayed. Valid values are decimal 000000 - 999999.", 32, FormatValue(user_confirmation_request_packet.UserFields.NumericValue, 32), "", "00000000", "000F423F", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            UserConfirmationRequest user_confirmation_request_packet = (UserConfirmationRequest)packet;
            // Branches test positions 0 and 1 through the pre-incremented counter; any other index
            // is ignored.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                user_confirmation_request_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // The value is parsed as hex, not decimal, so 999999 must be entered as F423F;
                // typing "999999" would store 10066329.
                user_confirmation_request_packet.UserFields.NumericValue = Convert.ToUInt32(value, 16);
            }
        }
    }
}
