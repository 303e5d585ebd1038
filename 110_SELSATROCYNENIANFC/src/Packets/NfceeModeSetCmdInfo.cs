using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the NfceeModeSetCmd NCI packet
    /// </summary>
    public class NfceeModeSetCmdInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the NfceeModeSetCmdInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public NfceeModeSetCmdInfo(NfceeModeSetCmd packet)
            : base(packet)
        {
            //Misc initialization.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Gets the packet name.
        /// </summary>
        public override string Name
        {
            get { return "Nfcee Mode Set Cmd"; }
        }

        /// <summary>
        /// Gets the packet group name.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "NFCEE Management"; }
        }

        /// <summary>
        /// Pulls all of the fields from the packets and stores them as strings. This method is run whenever a packet is changed.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the base holds a packet of another type.
            NfceeModeSetCmd cmdPacket = (NfceeModeSetCmd)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("NFCEE ID", NfceeIdsInfo.NfceeIdsToDescription(), 8, FormatValue(cmdPacket.UserFields.NfceeId, 8), NfceeIdsInfo.NfceeIdsToString(NfceeIdsInfo.ValueToNfceeIds(cmdPacket.UserFields.NfceeId)), "", "", true, false, false, DataEntryMode.RadioButtons));
            // Field order here fixes the indices used by UpdatePacketFromFieldInfo: 0 is NFCEE ID,
            // 1 is NFCEE Mode.
            this.fieldInfoList.Add(new PacketFieldInfo("NFCEE Mode", NfceeModeSetCmd.UserFieldsWrapper.NfceeModeInfo.NfceeModeToDescription(), 8, FormatValue(cmdPacket.UserFields.NfceeMode, 8), NfceeModeSetCmd.UserFieldsWrapper.NfceeModeInfo.NfceeModeToString(NfceeModeSetCmd.UserFieldsWrapper.NfceeModeInfo.ValueToNfceeMode(cmdPacket.UserFields.NfceeMode)), "", "", true, false, false, DataEntryMode.RadioButtons));
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            NfceeModeSetCmd cmdPacket = (NfceeModeSetCmd)this.packet;

            // Compare then decrement: index 0 hits the first branch, index 1 the second; any other
            // index changes nothing.
            if (index-- == 0)
            {
                // Hex parse throws FormatException on non-hex text; values wider than the 8 bits
                // shown are not rejected here.
                cmdPacket.UserFields.NfceeId = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                cmdPacket.UserFields.NfceeMode = Convert.ToUInt32(value, 16);
                return;
            }
        }

    }
}
