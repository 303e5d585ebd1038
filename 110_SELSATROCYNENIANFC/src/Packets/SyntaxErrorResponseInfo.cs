using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the SyntaxErrorResponse NCI packet
    /// </summary>
    public class SyntaxErrorResponseInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the SyntaxErrorResponseInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public SyntaxErrorResponseInfo(SyntaxErrorResponse packet)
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
            get { return "Syntax Error Response"; }
        }

        /// <summary>
        /// Gets the packet group name.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Proprietary/Test"; }
        }

        /// <summary>
        /// Pulls all of the fields from the packets and stores them as strings. This method is run whenever a packet is changed.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the base holds a packet of another type.
            SyntaxErrorResponse rspPacket = (SyntaxErrorResponse)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("GID", "Group identifier", 4, FormatValue(rspPacket.UserFields.Gid, 4), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // GID is 4 bits and OID 6 bits wide, so the largest values are F and 3F.
            this.fieldInfoList.Add(new PacketFieldInfo("OID", "Opcode identifier", 6, FormatValue(rspPacket.UserFields.Oid, 6), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // Payload Length and Status are listed as not editable, matching the throws for
            // indices 2 and 3.
            this.fieldInfoList.Add(new PacketFieldInfo("Payload Length", "Payload length", 8, FormatValue(rspPacket.UserFields.PayloadLength, 8), "", "", "", false, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", "Syntax error status code\r\n\r\n" + StatusCodesInfo.StatusCodesToDescription(), 8, FormatValue(rspPacket.UserFields.Status, 8), StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes(rspPacket.UserFields.Status)), "", "", false, false, false, DataEntryMode.RadioButtons));
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SyntaxErrorResponse rspPacket = (SyntaxErrorResponse)this.packet;

            // Only GID (0) and OID (1) can be set; indices 2 and 3 throw, and higher indices
            // change nothing.
            if (index-- == 0)
            {
                // Values wider than the 4 bits shown are not rejected here.
                rspPacket.UserFields.Gid = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                rspPacket.UserFields.Oid = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                // Callers must keep users off this row, since the throw is not caught here.
                throw new Exception("Tried to set non-settable field PayloadLength");
            }
            else if (index-- == 0)
            {
                throw new Exception("Tried to set non-settable field Status");
            }
        }

    }
}
