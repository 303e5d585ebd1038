/*
 * Presents a write-over-I2C request as a length entry and a data entry, and parses edited hex text
 * back into the packet. The constructor fills the entries at once. UpdatePacketFromFieldInfo
 * identifies the field only by position, so index 0 is Length and index 1 is Data, exactly as the
 * entries are added.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region WriteI2CInfo
    public class WriteI2cInfo : PacketInfoBase
    {
        #region Constructors

        public WriteI2cInfo(WriteI2c packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion // Constructors
        #region Properties

        public override string Name
        {
            get { return "Write I2c"; }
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

        #region Write I2c Info Updater
        /// <summary>
        /// Clearing before adding leaves exactly two entries after any number of calls.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            WriteI2c packet = (WriteI2c)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Length",    "Length of the data to write",    8,                      FormatValue(packet.UserFields.Length,    8, false), "", "", "", true, false, true));
            // The size of the data entry follows the list: six entries give 6 * 8 = 48.
            fieldInfoList.Add(new PacketFieldInfo("Data",    "Data to write",    packet.UserFields.DataList.Count * 8,                      FormatValue(packet.UserFields.DataList, packet.UserFields.DataList.Count * 8, false)));
        }
        #endregion // Write I2c Info Updater

        #region Write I2c FieldInfo Packet Updater
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteI2c packet = (WriteI2c)this.packet;

            // Branches are matched by pre-incrementing this counter, so the first matches index 0
            // and the second index 1. Any other index falls through untouched.
            int fieldIndex = -1;
            #region Length
            /************************************************
            * Length
            ************************************************/
            if (index == ++fieldIndex)
            {
                // Changing the length here stores the number only; DataList keeps its current
                // count.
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
                // Each pass takes two hex digits for the next entry: "AB" sets DataList[0] to 171.
                // The text must hold an even number of digits and no more pairs than DataList has
                // entries, since the loop assigns by index.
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
        #endregion // Write I2c FieldInfo Packet Updater
    }
    #endregion // WriteI2cInfo
}
