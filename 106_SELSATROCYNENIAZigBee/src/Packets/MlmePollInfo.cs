/*
 * Turns an MLME poll request into an ordered set of hexadecimal fields for the user and writes
 * edited values back into the packet's user fields. The constructor builds the set through
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo later receives a field position and text
 * and updates the matching property. Positions are implicit: the nth Add call and the nth index
 * check refer to the same property, so both sequences must change together.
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
    public class MlmePollInfo : PacketInfoBase
    {
        public MlmePollInfo(MlmePoll packet)
            : base(packet)
        {
            // Fills the field list immediately so the info object reflects the packet from the
            // start.
            UpdateFieldInfoFromPacket();
        }

        #region property

        public override string Name { get { return "Mlme Poll"; } }
        public override string DisplayGroup { get { return "MLME Request Packets"; } }
        #endregion

        #region method


        public override void UpdateFieldInfoFromPacket()
        {
            MlmePoll packet = (MlmePoll)this.packet;
            // Clearing keeps the list at exactly seven entries per call, matching the seven index
            // checks in UpdatePacketFromFieldInfo.
            fieldInfoList.Clear();

            // The coordinator addressing mode is also decoded to a name through
            // ValueToDutaddressmode and DutaddressmodeToString. The text from
            // DutaddressmodeToDescription is appended after the 2/3 choices stated in the
            // description.
            fieldInfoList.Add(new PacketFieldInfo("CoordAddrMode", "The addressing mode of the coordinator to which the poll is intended. This parameter can take one of the following values: 2 = 16-bit short address, 3 = 64-bit extended address.\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(), 8, FormatValue(packet.UserFields.Coordaddrmode, 8, false),
                DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(packet.UserFields.Coordaddrmode)), "2", "3", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("CoordPANId", "The PAN identifier of the coordinator to which the poll is intended.", 16, FormatValue(packet.UserFields.Coordpanid, 16, false), "", "0000", "0xFFFE", true, true, false, DataEntryMode.Hexadecimal));
            // CoordAddress always uses the 64-bit width and a ToUInt64 parse, whatever value
            // CoordAddrMode holds.
            fieldInfoList.Add(new PacketFieldInfo("CoordAddress", "The address of the coordinator to which the poll is intended.", 64, FormatValue(packet.UserFields.Coordaddress, 64, false), "", "", "", true, true, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("SecurityLevel", "The security level to be used\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(), 8, FormatValue(packet.UserFields.Securitylevel, 8, false),
                SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(packet.UserFields.Securitylevel)), "0", "7", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeyIdMode", "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00", 8, FormatValue(packet.UserFields.Keyidmode, 8, false), "", "0", "3", true, false, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeySource", "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 64, FormatValue(packet.UserFields.Keysource, 64, false), "", "", "", true, true, false, DataEntryMode.Hexadecimal));
            fieldInfoList.Add(new PacketFieldInfo("KeyIndex", "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 8, FormatValue(packet.UserFields.Keyindex, 8, false), "", "", "", true, false, false, DataEntryMode.Hexadecimal));
        }


        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            MlmePoll packet = (MlmePoll)this.packet;
            // With i starting at -1, index 0 updates CoordAddrMode, 2 updates CoordAddress and 6
            // updates KeyIndex. Any other index returns without touching the packet.
            int i = -1;

            if (index == ++i)
            {
                // Any hex value within 32 bits is stored as given, including values other than the
                // 2 and 3 listed for this field. For example, "1" stores 1.
                packet.UserFields.Coordaddrmode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                packet.UserFields.Coordpanid = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // ToUInt64 takes up to 16 hex digits, such as "FFFFFFFFFFFFFFFF". More digits
                // throw OverflowException and non-hex characters throw FormatException, in both
                // cases before the property is assigned.
                packet.UserFields.Coordaddress = Convert.ToUInt64(value, 16);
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
