/*
 * Presents a generic notification's group id, opcode id, payload length and payload as four
 * ordered field entries, and parses edited hex text back into the packet. The constructor builds
 * the entries straight away, so the object is ready to display. Edits arrive as a position in that
 * list. UpdatePacketFromFieldInfo walks its branches in the same order the entries are added, and
 * that pairing is the only link between an entry and the packet property it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region GenericNotificationInfo
    public class GenericNotificationInfo : PacketInfoBase
    {
        #region Constructors

        public GenericNotificationInfo(GenericNotification packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion
        #region Properties

        public override string Name
        {
            get { return "Generic Notification"; }
        }

        #region DisplayGroup
        /// <summary>
        /// For display purposes only, a no functional effect
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Proprietary/Test"; }
        }
        #endregion

        #endregion // Properties

        #region Generic Notification Info Updater
        /// <summary>
        /// Clearing before adding keeps exactly four entries, however often this is called after
        /// the packet changes.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            GenericNotification packet = (GenericNotification)this.packet;

            fieldInfoList.Clear();

            // GID and OID get sizes 4 and 6 and the payload length 8, while the payload's size is
            // its entry count times 8: five payload entries give 40.
            fieldInfoList.Add(new PacketFieldInfo("GID",               "Group identifier",          4,                      FormatValue(packet.UserFields.Gid,      4, false)));
            fieldInfoList.Add(new PacketFieldInfo("OID",               "Opcode identifier",         6,                      FormatValue(packet.UserFields.Oid,      6, false)));
            fieldInfoList.Add(new PacketFieldInfo("Payload Length",    "Payload length",            8,                      FormatValue(packet.UserFields.PayloadLength,    8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Payload",           "Payload",                   packet.UserFields.PayloadList.Count * 8,  FormatValue(packet.UserFields.PayloadList, packet.UserFields.PayloadList.Count * 8, false)));
        }
        #endregion // Generic Notification Info Updater

        #region Generic Notification FieldInfo Packet Updater
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericNotification packet = (GenericNotification)this.packet;
            // Each test pre-increments the counter, so the four branches answer indexes 0 to 3 in
            // the order the entries were added. Index 3 fails against 0, 1 and 2 and matches the
            // payload branch. A negative or larger index falls through every test and leaves the
            // packet untouched.
            int fieldIndex = -1;

            #region GID
            /************************************************
            * GID
            ************************************************/
            if (index == ++fieldIndex)
            {
                // Hex parse: "A" stores 10. Non-hex text throws FormatException and the property
                // keeps its old value.
                packet.UserFields.Gid = Convert.ToUInt32(value, 16);
            }
            #endregion GID

            #region OID
            /************************************************
            * OID
            ************************************************/
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Oid = Convert.ToUInt32(value, 16);
            }
            #endregion OID

            #region PayloadLength
            /************************************************
            * Length
            ************************************************/
            else if (index == ++fieldIndex)
            {
                // This stores the number only; the payload list keeps its current count here.
                packet.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
            }
            #endregion PayloadLength

            #region PayloadList
            /************************************************
            * Data
            ************************************************/
            else if (index == ++fieldIndex)
            {
                // The helper receives the current entry count. The loop below then writes into
                // entries 0, 1, 2 and so on of the existing list.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.PayloadList.Count);

                int i = 0;

                // Consumes the text two characters at a time: "FF00" gives PayloadList[0] = 255
                // and PayloadList[1] = 0. An odd leftover character, or more pairs than entries,
                // makes Substring or the list index throw.
                while (value.Length > 0)
                {
                    string dataValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    packet.UserFields.PayloadList[i] = Convert.ToUInt32(dataValue, 16);
                    i++;
                }
            }
            #endregion PayloadList
        }
        #endregion // Generic Notification FieldInfo Packet Updater
    }
    #endregion // GenericNotificationInfo
}
