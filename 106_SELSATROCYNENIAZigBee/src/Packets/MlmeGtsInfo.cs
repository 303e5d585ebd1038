/*
 * Presents an MlmeGts request as an ordered list of editable fields and writes edited text back
 * into the packet. The constructor fills the list at once through UpdateFieldInfoFromPacket, which
 * rebuilds it from the packet's UserFields each time it runs. UpdatePacketFromFieldInfo takes a
 * list position and a hex string and stores the parsed number in the matching user field. Both
 * methods share one convention: the position of each Add call is the index the setter tests, so a
 * field added, removed or reordered in one method must be changed the same way in the other.
 */
using System;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeGtsInfo : SELSATRO.Framework.PacketInfoBase
    {
        public MlmeGtsInfo(MlmeGts packet)
            : base((SELSATRO.Framework.PacketBase)packet)
        {
            // Filled here so that callers can read the fields right after construction without a
            // separate refresh call.
            UpdateFieldInfoFromPacket();
        }

        override public String Name { get { return "Mlme Gts"; } }
        override public String DisplayGroup { get { return "MLME Request Packets"; } }

        override public void UpdateFieldInfoFromPacket()
        {
            MlmeGts userPacket = (MlmeGts)this.packet;

            // Cleared first so that repeated refreshes replace the entries rather than appending a
            // second copy, which keeps positions 0 to 4 lined up with the setter's indices.
            fieldInfoList.Clear();

            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("GTSCharacteristics", "The characteristics of the GTS request, including whether the request is for the allocation of a new GTS or the deallocation of an existing GTS", 8, FormatValue(userPacket.UserFields.Gtscharacteristics, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            // Besides the raw value, this entry carries a readable name, made by converting the
            // number to a SecurityLevelOptions value and then to text. Its help text appends the
            // option descriptions after a blank line.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("SecurityLevel", "The security level to be used" + "\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(), 8, FormatValue(userPacket.UserFields.Securitylevel, 8), SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(userPacket.UserFields.Securitylevel)), "0", "7", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeyIdMode", "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00", 8, FormatValue(userPacket.UserFields.Keyidmode, 8), "", "0", "3", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeySource", "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 64, FormatValue(userPacket.UserFields.Keysource, 64), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeyIndex", "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 8, FormatValue(userPacket.UserFields.Keyindex, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
    
        }

        override public void UpdatePacketFromFieldInfo(int index, String value)
        {
            MlmeGts userPacket = (MlmeGts)this.packet;

            // An index outside 0 to 4 matches no branch and returns without changing the packet.
            if (index == 0)
            {
                // Each value is read as hexadecimal, so "1A" stores 26. Text that is not hex
                // throws FormatException, and a value wider than 32 bits throws OverflowException;
                // in both cases the field is left unchanged.
                userPacket.UserFields.Gtscharacteristics = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 1)
            {
                userPacket.UserFields.Securitylevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 2)
            {
                userPacket.UserFields.Keyidmode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 3)
            {
                // KeySource is the only 64-bit field here, so it is parsed with ToUInt64: a
                // 16-digit hex string fits, and 17 digits overflow.
                userPacket.UserFields.Keysource = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == 4)
            {
                userPacket.UserFields.Keyindex = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
