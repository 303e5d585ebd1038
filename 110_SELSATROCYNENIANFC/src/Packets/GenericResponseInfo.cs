using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the GenericResponse NCI packet
    /// </summary>
    public class GenericResponseInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the GenericResponseInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public GenericResponseInfo(GenericResponse packet)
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
            get { return "Generic Response"; }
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
            GenericResponse rspPacket = (GenericResponse)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("GID", "Group identifier", 4, FormatValue(rspPacket.UserFields.Gid, 4), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("OID", "Opcode identifier", 6, FormatValue(rspPacket.UserFields.Oid, 6), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // Payload Length is editable apart from the payload itself, so the two can disagree.
            this.fieldInfoList.Add(new PacketFieldInfo("Payload Length", "Payload length", 8, FormatValue(rspPacket.UserFields.PayloadLength, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // The payload row is as wide as the list, e.g. five bytes give a 40-bit field; an
            // empty list gives a zero-width field.
            this.fieldInfoList.Add(new PacketFieldInfo("Payload", "Payload", rspPacket.UserFields.PayloadList.Count * 8, FormatValue(rspPacket.UserFields.PayloadList, rspPacket.UserFields.PayloadList.Count * 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericResponse rspPacket = (GenericResponse)this.packet;

            // Compare then decrement: 0 is GID, 1 OID, 2 Payload Length, 3 Payload; higher indices
            // change nothing.
            if (index-- == 0)
            {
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
                // Setting Payload Length does not resize PayloadList.
                rspPacket.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                // Padding to the list's byte count gives two hex digits per byte, e.g. "7" for one
                // byte becomes "07".
                value = AddLeadingZerosAndCheckValueStringLength(value, rspPacket.UserFields.PayloadList.Count);
                int i = 0;
                while (value.Length > 0)
                {
                    //Convert 2 nibbles at a time
                    string tempValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Writes in place; the list keeps its size, so the payload length in bytes
                    // never changes from here.
                    rspPacket.UserFields.PayloadList[i] = Convert.ToUInt32(tempValue, 16);
                    i++;
                }
            }
        }

    }
}
