/*
 * Presents a raw data packet as two editable field entries, its length and its data bytes, and
 * parses edited hex text back into the packet. The constructor fills the entries immediately.
 * UpdatePacketFromFieldInfo picks the target by the entry's position, so index 0 means Length and
 * index 1 means Data, matching the Add order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region Data Info class
    public class RawDataInfo : PacketInfoBase
    {
        #region Constructors

        public RawDataInfo(RawData packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion // Constructors
        #region Properties

        public override string Name
        {
            get { return "Raw Data"; }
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
        /// Clearing first keeps the list at exactly two entries on every rebuild.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            RawData packet = (RawData)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Length",    "Length of the data to write",    8,                      FormatValue(packet.UserFields.Length,    8, false), "", "", "", true, false, true));
            // The data entry's size is the data count times 8; four entries give 32.
            fieldInfoList.Add(new PacketFieldInfo("Data",    "Data to write",    packet.UserFields.DataList.Count * 8,                      FormatValue(packet.UserFields.DataList, packet.UserFields.DataList.Count * 8, false)));
        }
        #endregion // Data Info Updater

        #region Data FieldInfo Packet Updater
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RawData packet = (RawData)this.packet;
            
            // Pre-incremented in each test, so index 0 reaches Length and index 1 reaches Data.
            // Any other index changes nothing.
            int fieldIndex = -1;

            #region Length
            /************************************************
            * Length
            ************************************************/
            if (index == ++fieldIndex)
            {
                // Only the stored number changes; DataList keeps its count in this method.
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            #endregion Length

            #region Data
            /************************************************
            * Data
            ************************************************/
            else if (index == ++fieldIndex)
            {
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.DataList.Count);

                int i = 0;

                // Pairs of hex digits fill DataList from entry 0: "10FF" gives 16 and 255. The
                // text must hold an even number of digits and at most one pair per existing entry.
                while (value.Length > 0)
                {
                    string dataValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    packet.UserFields.DataList[i] = Convert.ToUInt32(dataValue, 16);
                    i++;
                }
            }
            #endregion Data
        }
        #endregion // Data FieldInfo Packet Updater
    }
    #endregion // Data Info class
}
