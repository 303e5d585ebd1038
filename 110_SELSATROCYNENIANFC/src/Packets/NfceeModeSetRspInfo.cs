using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the NfceeModeSetRsp NCI packet
    /// </summary>
    public class NfceeModeSetRspInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the NfceeModeSetRspInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public NfceeModeSetRspInfo(NfceeModeSetRsp packet)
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
            get { return "Nfcee Mode Set Rsp"; }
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
            NfceeModeSetRsp rspPacket = (NfceeModeSetRsp)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("Status", StatusCodesInfo.StatusCodesToDescription(), 8, FormatValue(rspPacket.UserFields.Status, 8), StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes(rspPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.RadioButtons));
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            NfceeModeSetRsp rspPacket = (NfceeModeSetRsp)this.packet;

            // Only index 0 exists; every other index is ignored without error.
            if (index-- == 0)
            {
                // The status is parsed as hex, so "0A" is 10, not the decimal text; bad text
                // throws FormatException.
                rspPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        }

    }
}
