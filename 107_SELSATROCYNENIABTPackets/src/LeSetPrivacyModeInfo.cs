/*
 * Shows a packet with a peer identity address type, a 48-bit peer identity address and a privacy
 * mode as three rows, and writes edited row text back into UserFields. UpdateFieldInfoFromPacket
 * fills the rows, first from the constructor. UpdatePacketFromFieldInfo picks the field by row
 * position in the same order: 0 for the type, 1 for the address and 2 for the mode.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;


namespace SELSATRO.CYNENIA.BT.Packets
{
    ///*******************************************************************************
    public class LeSetPrivacyModeInfo : PacketInfoBase
    {
        ///*******************************************************************************
        public LeSetPrivacyModeInfo(LeSetPrivacyMode packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        ///*******************************************************************************
        public override string Name
        {
            get { return "Le Set Privacy Mode"; }
        }

        ///*******************************************************************************
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        ///*******************************************************************************
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetPrivacyMode tPacket = (LeSetPrivacyMode) packet;
            // Clearing first keeps repeated refreshes from doubling the rows.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Peer_Identity_Address_Type", PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToDescription(), 8, FormatValue(tPacket.UserFields.PeerIdentityAddressType, 8), PeerIdentityAddressTypeInfo.PeerIdentityAddressTypeToString(PeerIdentityAddressTypeInfo.ValueToPeerIdentityAddressType(tPacket.UserFields.PeerIdentityAddressType))));
            // The address is passed with a width of 48 bits, wider than the other two rows here.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Identity_Address", "Public Identity Address, or Random (static) Identity Address of the advertiser", 48, FormatValue(tPacket.UserFields.PeerIdentityAddress, 48), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Privacy_Mode", LeSetPrivacyMode.UserFieldsWrapper.PrivacyModeInfo.PrivacyModeToDescription(), 8, FormatValue(tPacket.UserFields.PrivacyMode, 8), LeSetPrivacyMode.UserFieldsWrapper.PrivacyModeInfo.PrivacyModeToString(LeSetPrivacyMode.UserFieldsWrapper.PrivacyModeInfo.ValueToPrivacyMode(tPacket.UserFields.PrivacyMode))));
        }

        ///*******************************************************************************
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetPrivacyMode tPacket = (LeSetPrivacyMode) packet;
            // Positions are counted with a pre-increment from -1; indexes beyond 2 leave the
            // packet unchanged.
            int fieldInfoCounter = -1;
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.PeerIdentityAddressType = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // The address needs ToUInt64 because 48 bits do not fit a 32-bit value; twelve hex
                // digits, up to FFFFFFFFFFFF, parse without overflow, while more than sixteen
                // digits throw OverflowException.
                tPacket.UserFields.PeerIdentityAddress = Convert.ToUInt64(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // Hex text: "01" stores 1 and "0A" stores 10.
                tPacket.UserFields.PrivacyMode = Convert.ToUInt32(value, 16); 
                return;
            }
        }
    }
}
