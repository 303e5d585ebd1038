/*
 * Maps an MLME orphan response onto an ordered list of hexadecimal field entries and applies edits
 * from that list back to the packet's user fields. UpdateFieldInfoFromPacket builds the list and
 * runs first from the constructor. Edits arrive in UpdatePacketFromFieldInfo as an index and a
 * text value, and its index counting mirrors the order of the Add calls. Inserting or moving a
 * field in one method and not the other sends edits to the wrong property.
 */
using System;
using System.Windows.Forms;


using SELSATRO.Framework;

/// <summary>
/// The namespace for ZigBee protocol Packets
/// </summary>
namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Binds with PacketBase to enable Packet Info to be presented to the user 
    /// </summary>
    public class MlmeOrphanResponseInfo : PacketInfoBase
    {
        public MlmeOrphanResponseInfo(MlmeOrphanResponse packet)
            : base(packet)
        {
            // Runs once here so the entries are available as soon as the info object is created.
            UpdateFieldInfoFromPacket();
        }

        #region property

        public override string Name { get { return "Mlme Orphan Response"; } }
        public override string DisplayGroup { get { return "MLME Response Packets"; } }
        #endregion

        #region method


        public override void UpdateFieldInfoFromPacket()
        {
            MlmeOrphanResponse packet = (MlmeOrphanResponse)this.packet;
            // Cleared so that repeated refreshes replace the entries rather than stacking them.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("OrphanAddress", "The address of the orphaned device", 64, FormatValue(packet.UserFields.Orphanaddress, 64, false), "", "", "", true, true, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("ShortAddress", "The 16-bit short address allocated to the orphaned device if it is associated with this coordinator. The special short address 0xfffe indicates that no short address was allocated, and the device will use its 64-bit extended address in all communications. If the device was not associated with this coordinator, this field will contain the value 0xffff and be ignored on receipt", 16, FormatValue(packet.UserFields.Shortaddress, 16, false), "", "0000", "0xFFFF", true, true, false, DataEntryMode.Hexadecimal));
            // AssociatedMember is shown as an 8-bit hex number, not a boolean, so TRUE and FALSE
            // are entered as 01 and 00.
            fieldInfoList.Add(new PacketFieldInfo("AssociatedMember", "TRUE if the orphaned device is associated with this coordinator or FALSE otherwise", 8, FormatValue(packet.UserFields.Associatedmember, 8, false), "", "00", "0x01", true, false, false, DataEntryMode.Hexadecimal));
            // The security level is shown as hex and also as a name decoded from the raw value
            // through ValueToSecurityLevelOptions and SecurityLevelOptionsToString. Its
            // description gains the text from SecurityLevelOptionsToDescription.
            fieldInfoList.Add(new PacketFieldInfo("SecurityLevel", "The security level to be used\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(), 8, FormatValue(packet.UserFields.Securitylevel, 8, false),
                SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(packet.UserFields.Securitylevel)), "0", "7", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeyIdMode", "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00", 8, FormatValue(packet.UserFields.Keyidmode, 8, false), "", "0", "3", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeySource", "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 64, FormatValue(packet.UserFields.Keysource, 64, false), "", "", "", true, true, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeyIndex", "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 8, FormatValue(packet.UserFields.Keyindex, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmeOrphanResponse packet = (MlmeOrphanResponse)this.packet;
            // Each check pre-increments i from -1, so index n reaches the block for the (n+1)th
            // Add above. For example, index 1 sets ShortAddress. Indices outside 0 to 6 fall
            // through with no change.
            int i = -1;

            if (index == ++i)
            {
                packet.UserFields.Orphanaddress = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Parsed as 32 bits, so "FFFE" stores 65534. Whatever fits in 32 bits is stored as
                // given.
                packet.UserFields.Shortaddress = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Any hex text that fits in 32 bits is stored. For example, "1" and "0x01" both
                // store 1, because the base-16 conversion accepts the prefix.
                packet.UserFields.Associatedmember = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Securitylevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Keyidmode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Keysource = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Keyindex = Convert.ToUInt32(value, 16);
                return;
            }
        }

        #endregion
    }
}
