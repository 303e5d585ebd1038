/*
 * Exposes the fields of an MLME associate response as an ordered list of hexadecimal entries for
 * display and editing, and copies edited entries back into the packet's user fields. The
 * constructor fills the list at once. UpdateFieldInfoFromPacket rebuilds it from the packet, and
 * UpdatePacketFromFieldInfo takes a list position and the edited text. That position is the only
 * link between the two methods, so the order of the Add calls and the order of the index checks
 * must stay aligned.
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
    public class MlmeAssociateResponseInfo : PacketInfoBase
    {
        public MlmeAssociateResponseInfo(MlmeAssociateResponse packet)
            : base(packet)
        {
            // Builds the entries here so they reflect the packet as soon as the object exists.
            UpdateFieldInfoFromPacket();
        }

        #region property

        public override string Name { get { return "Mlme Associate Response"; } }
        public override string DisplayGroup { get { return "MLME Response Packets"; } }
        #endregion

        #region method


        public override void UpdateFieldInfoFromPacket()
        {
            MlmeAssociateResponse packet = (MlmeAssociateResponse)this.packet;
            // Clearing first means each call rebuilds the list from the packet's current values
            // instead of appending duplicates.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("DeviceAddress", "The address of the device requesting association", 64, FormatValue(packet.UserFields.Deviceaddress, 64, false), "", "", "", true, true, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("AssocShortAddress", "The short device address allocated by the coordinator on successful association. This parameter will be equal to 0xffff if the association attempt was unsuccessful", 16, FormatValue(packet.UserFields.Assocshortaddress, 16, false), "", "0000", "0xFFFF", true, true, false, DataEntryMode.Hexadecimal));
            // For Status, the raw value is also decoded into a name through
            // ValueToAssociationStatus and then AssociationStatusToString, and that name is passed
            // alongside the hex text. The description is extended with the text from
            // AssociationStatusToDescription.
            fieldInfoList.Add(new PacketFieldInfo("Status", "The status of the association attempt\r\n\r\n" + AssociationStatusInfo.AssociationStatusToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false),
                AssociationStatusInfo.AssociationStatusToString(AssociationStatusInfo.ValueToAssociationStatus(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("SecurityLevel", "The security level to be used\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(), 8, FormatValue(packet.UserFields.Securitylevel, 8, false),
                SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(packet.UserFields.Securitylevel)), "0", "7", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeyIdMode", "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00", 8, FormatValue(packet.UserFields.Keyidmode, 8, false), "", "0", "3", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeySource", "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 64, FormatValue(packet.UserFields.Keysource, 64, false), "", "", "", true, true, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeyIndex", "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 8, FormatValue(packet.UserFields.Keyindex, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmeAssociateResponse packet = (MlmeAssociateResponse)this.packet;
            // i starts at -1, so successive ++i checks give 0, 1, 2 and so on, in step with the
            // Add order above. For example, index 2 reaches the third block and sets Status. A
            // negative index or one past 6 matches no block and changes nothing.
            int i = -1;

            if (index == ++i)
            {
                // Addresses and key sources are 64-bit values, so they use ToUInt64, which takes
                // up to 16 hex digits with or without a "0x" prefix. Non-hex text throws
                // FormatException and more digits throw OverflowException, in both cases before
                // anything is assigned.
                packet.UserFields.Deviceaddress = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++i)
            {
                // The short address goes through a 32-bit conversion, so "FFFF" stores 65535. The
                // parse alone bounds the value only to 32 bits.
                packet.UserFields.Assocshortaddress = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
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
