using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Package information for the GenericCommand NCI packet
    /// </summary>
    public class GenericCommandInfo : PacketInfoBase
    {
        /// <summary>
        /// Initialize a new instance of the GenericCommandInfo class.
        /// </summary>
        /// <param name="packet">Packet to associate with this packet info class.</param>
        public GenericCommandInfo(GenericCommand packet)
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
            get { return "Generic Command"; }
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
            GenericCommand cmdPacket = (GenericCommand)this.packet;

            //Clear old field info
            this.fieldInfoList.Clear();

            //Create labels for user fields
            this.fieldInfoList.Add(new PacketFieldInfo("GID", "Group identifier", 4, FormatValue(cmdPacket.UserFields.Gid, 4), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            this.fieldInfoList.Add(new PacketFieldInfo("OID", "Opcode identifier", 6, FormatValue(cmdPacket.UserFields.Oid, 6), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // Payload Length is editable apart from the payload itself, so the two can disagree.
            this.fieldInfoList.Add(new PacketFieldInfo("Payload Length", "Payload length", 8, FormatValue(cmdPacket.UserFields.PayloadLength, 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
            // The payload row is as wide as the list, e.g. five bytes give a 40-bit field; an
            // empty list gives a zero-width field.
            this.fieldInfoList.Add(new PacketFieldInfo("Payload", "Payload", cmdPacket.UserFields.PayloadList.Count * 8, FormatValue(cmdPacket.UserFields.PayloadList, cmdPacket.UserFields.PayloadList.Count * 8), "", "", "", true, false, false, DataEntryMode.RadioButtons));
        }

        /// <summary>
        /// Pulls a field from the field list, converts it to the proper form, and puts it into the packet. This method is meant to be called when a user changed a field. It does minimal error checking.
        /// </summary>
        /// <param name="index">Index of the field that has changed.</param>
        /// <param name="value">Value of the changed value.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericCommand cmdPacket = (GenericCommand)this.packet;

            // Compare then decrement: 0 is GID, 1 OID, 2 Payload Length, 3 Payload; higher indices
            // change nothing.
            if (index-- == 0)
            {
                cmdPacket.UserFields.Gid = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                cmdPacket.UserFields.Oid = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                // Setting Payload Length does not resize PayloadList.
                cmdPacket.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index-- == 0)
            {
                // Padding to the list's byte count gives two hex digits per byte, e.g. "ABC" for
                // two bytes becomes "0ABC" giving 0x0A and 0xBC.
                value = AddLeadingZerosAndCheckValueStringLength(value, cmdPacket.UserFields.PayloadList.Count);
                int i = 0;
                while (value.Length > 0)
                {
                    //Convert 2 nibbles at a time
                    string tempValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Writes in place; the list keeps its size, so the payload length in bytes
                    // never changes from here.
                    cmdPacket.UserFields.PayloadList[i] = Convert.ToUInt32(tempValue, 16);
                    i++;
                }
            }
        }

    }
}
