/*
 * Exposes the read-stored-link-key command as two editable hex fields, a device address and a
 * read-all flag, and writes edits back. The list is rebuilt from the packet by
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo uses the same order, so position 0 is the
 * address and position 1 is the flag.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadStoredLinkKeyInfo : PacketInfoBase
    {

        public ReadStoredLinkKeyInfo(ReadStoredLinkKey packet)
            : base(packet)
        {
            // Building the list at construction keeps a new instance in step with its packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Read Stored Link Key";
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
            ReadStoredLinkKey packet = (ReadStoredLinkKey)this.packet;

            fieldInfoList.Clear();
            // The 48-wide address does not fit 32 bits, so the setter parses it with ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("BD Address", "BD_ADDR for the link key to be read.", 48, FormatValue(packet.UserFields.BdAddress, 48), "", "", "", true, true, false, DataEntryMode.Hexadecimal ));
            // The flag shows its raw value plus the string decoded by the nested ReadAllFlagInfo
            // helpers.
            fieldInfoList.Add(new PacketFieldInfo("Read All Flag", ReadStoredLinkKey.UserFieldsWrapper.ReadAllFlagInfo.ReadAllFlagToDescription(), 8, FormatValue(packet.UserFields.ReadAllFlag, 8), ReadStoredLinkKey.UserFieldsWrapper.ReadAllFlagInfo.ReadAllFlagToString(ReadStoredLinkKey.UserFieldsWrapper.ReadAllFlagInfo.ValueToReadAllFlag(packet.UserFields.ReadAllFlag)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadStoredLinkKey packet = (ReadStoredLinkKey)this.packet;

            // The pre-increment from -1 checks index 0 and then 1. Other indexes fall through
            // untouched.
            int arrayIndex = -1;
            if (index == ++arrayIndex)
            {
                packet.UserFields.BdAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // "01" parses to 1. Malformed hex throws from Convert.
                packet.UserFields.ReadAllFlag = Convert.ToUInt32(value, 16);
            }
        }
    }
}
