/*
 * Presents a read-over-I2C response as a length entry and a data entry, and lets edited hex text
 * overwrite either one in the packet. The constructor fills the entries immediately. The updater
 * selects its target by position: 0 for Length and 1 for Data, in the same order the entries are
 * added.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region ReadI2cResponse Info class
    public class ReadI2cResponseInfo : PacketInfoBase
    {
        #region Constructors

        public ReadI2cResponseInfo(ReadI2cResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion // Constructors
        #region Properties

        public override string Name
        {
            get { return "Read I2c Response"; }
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

        #region ReadI2cResponse Info Updater
        /// <summary>
        /// Clearing first keeps exactly two entries whenever the view is refreshed from the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ReadI2cResponse packet = (ReadI2cResponse)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Length",    "Length of the data received",    8,                      FormatValue(packet.UserFields.Length,    8, false), "", "", "", true, false, true));
            // The data entry's size is the received data count times 8; two entries give 16.
            fieldInfoList.Add(new PacketFieldInfo("Data",    "Data received",    packet.UserFields.DataList.Count * 8,                      FormatValue(packet.UserFields.DataList, packet.UserFields.DataList.Count * 8, false)));
        }
        #endregion // ReadI2cResponse Info Updater

        #region ReadI2cResponse FieldInfo Packet Updater
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadI2cResponse packet = (ReadI2cResponse)this.packet;

            // The pre-increment in each test aligns index 0 with Length and index 1 with Data;
            // other indexes do nothing.
            int fieldIndex = -1;

            #region Length
            /************************************************
            * Length
            ************************************************/
            if (index == ++fieldIndex)
            {
                // Only the number is stored here; DataList is not resized by this method.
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
                // Writes one entry per pair of hex digits: "7F80" sets DataList[0] to 127 and
                // DataList[1] to 128. An odd digit count or more pairs than entries makes
                // Substring or the list index throw.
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
        #endregion // ReadI2cResponse FieldInfo Packet Updater
    }
    #endregion // ReadI2cResponse Info class
}
