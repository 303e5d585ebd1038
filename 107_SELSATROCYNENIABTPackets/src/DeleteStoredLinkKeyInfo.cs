/*
 * Turns the delete-stored-link-key command into two editable hex fields, a device address and a
 * delete-all flag, and writes edits back. UpdateFieldInfoFromPacket rebuilds the list from the
 * packet. UpdatePacketFromFieldInfo sets the property matching the list position, so position 0 is
 * the address and position 1 is the flag.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class DeleteStoredLinkKeyInfo : PacketInfoBase
    {

        public DeleteStoredLinkKeyInfo(DeleteStoredLinkKey packet)
            : base(packet)
        {
            // Populating the list during construction means it mirrors the packet from the start.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Delete Stored Link Key";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            DeleteStoredLinkKey packet = (DeleteStoredLinkKey)this.packet;

            fieldInfoList.Clear();
            // The address field is 48 wide, wider than a 32-bit value, which is why the setter
            // parses it as a 64-bit number.
            fieldInfoList.Add(new PacketFieldInfo("BD Address", "BD_ADDR for the link key to be deleted.", 48, FormatValue(packet.UserFields.BdAddress, 48), "", "", "", true, true, false, DataEntryMode.Hexadecimal ));
            // The flag is shown raw and as the string decoded by the nested DeleteAllFlagInfo
            // helpers.
            fieldInfoList.Add(new PacketFieldInfo("Delete All Flag", DeleteStoredLinkKey.UserFieldsWrapper.DeleteAllFlagInfo.DeleteAllFlagToDescription(), 8, FormatValue(packet.UserFields.DeleteAllFlag, 8), DeleteStoredLinkKey.UserFieldsWrapper.DeleteAllFlagInfo.DeleteAllFlagToString(DeleteStoredLinkKey.UserFieldsWrapper.DeleteAllFlagInfo.ValueToDeleteAllFlag(packet.UserFields.DeleteAllFlag)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            DeleteStoredLinkKey packet = (DeleteStoredLinkKey)this.packet;

            int arrayIndex = -1;
            // Pre-incrementing from -1 tests index 0 and then 1. Any other index changes nothing.
            if (index == ++arrayIndex)
            {
                // ToUInt64 holds the 48-bit address; "0011223344AA" parses into one value. Text
                // longer than 16 hex digits or not hex throws.
                packet.UserFields.BdAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.DeleteAllFlag = Convert.ToUInt32(value, 16);
            }
        }
    }
}
