/*
 * Shows a Data packet's connection id, payload length and payload as an ordered list of field
 * entries, and writes edited hex text back into the packet. The constructor fills that list at
 * once. UpdatePacketFromFieldInfo picks its target by position in the same list, so the Add calls
 * below and the branch order in the updater must stay in the same sequence.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region Data Info class
    public class DataInfo : PacketInfoBase
    {
        #region Constructors

        public DataInfo(Data packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion // Constructors
        #region Properties

        public override string Name
        {
            get { return "Data"; }
        }

        #region DisplayGroup
        /// <summary>
        /// For display purposes only, a no functional effect
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Data"; }
        }
        #endregion

        #endregion // Properties

        #region Data Info Updater
        /// <summary>
        /// Rebuilds the entries from the packet's current values. Clearing first means a second
        /// call replaces the three entries instead of appending three more.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            Data packet = (Data)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Conn ID",    "The Connection Identifier (Conn ID) SHALL be used to indicate the previously setup Logical Connection to which this data belongs.",    4,      FormatValue(packet.UserFields.ConnId,     4, false)));
            fieldInfoList.Add(new PacketFieldInfo("Payload Length", "Payload length",         8, FormatValue(packet.UserFields.PayloadLength,  8, false)));
            // The payload entry's size grows with the list: a payload of three entries gives 3 * 8
            // = 24.
            fieldInfoList.Add(new PacketFieldInfo("Payload", "Payload",               packet.UserFields.PayloadList.Count * 8, FormatValue(packet.UserFields.PayloadList,  packet.UserFields.PayloadList.Count * 8, false)));
        }
        #endregion // Data Info Updater

        #region Data FieldInfo Packet Updater
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            Data packet = (Data)this.packet;
            // Starting at -1 and pre-incrementing in each test makes the branches match indexes 0,
            // 1 and 2 in turn. For index 1, the first test compares against 0 and fails, and the
            // second compares against 1 and matches. An index with no branch changes nothing.
            int fieldIndex = -1;
            
            #region ConnId
            /************************************************
            * ConnId
            ************************************************/
            if (index == ++fieldIndex)
            {
                // Parsed as hex, so "1F" stores 31. Text that is not hex throws FormatException
                // before anything is assigned.
                packet.UserFields.ConnId = Convert.ToUInt32(value, 16);
            }
            #endregion ConnId

            #region PayloadLength
            /************************************************
            * PayloadLength
            ************************************************/
            else if (index == ++fieldIndex)
            {
                // Only the stored length changes here; this method leaves the count of PayloadList
                // as it is.
                packet.UserFields.PayloadLength = Convert.ToUInt32(value, 16);
            }
            #endregion PayloadLength

            #region PayloadList
            /************************************************
            * Payload
            ************************************************/
            else if (index == ++fieldIndex)
            {
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.PayloadList.Count);

                int i = 0;

                // Two hex digits per entry, in list order: "0A1B" sets PayloadList[0] to 10 and
                // PayloadList[1] to 27. The loop needs an even number of digits and no more pairs
                // than the list has entries, because it assigns by index into the existing list
                // and never adds to it.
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
        #endregion // Data FieldInfo Packet Updater
    }
    #endregion // DataInfo class
}
