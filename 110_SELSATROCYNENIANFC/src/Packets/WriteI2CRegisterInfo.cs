/*
 * Presents a register write over I2C as three ordered field entries: register address, length and
 * data bytes. Edited hex text is parsed back into the packet. The constructor fills the entries
 * immediately. The updater's branch order mirrors the Add order, mapping index 0 to the address, 1
 * to the length and 2 to the data, so adding or moving a field means changing both places
 * together.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region WriteI2cRegisterInfo
    public class WriteI2cRegisterInfo : PacketInfoBase
    {
        #region Constructors

        public WriteI2cRegisterInfo(WriteI2cRegister packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion // Constructors
        #region Properties

        public override string Name
        {
            get { return "Write I2c Register"; }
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

        #region Write I2c Register Info Updater
        /// <summary>
        /// Rebuilds all three entries from the packet; clearing first stops repeated refreshes from
        /// piling up entries.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            WriteI2cRegister packet = (WriteI2cRegister)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Register Address",    "Register address to write",    8,                      FormatValue(packet.UserFields.RegisterAddress,    8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Length",    "Length of the data to write",    8,                      FormatValue(packet.UserFields.Length,    8, false), "", "", "", true, false, true));
            // The data entry's size is the data count times 8; with three entries that is 24.
            fieldInfoList.Add(new PacketFieldInfo("Data",    "Data to write",    packet.UserFields.DataList.Count * 8,                      FormatValue(packet.UserFields.DataList, packet.UserFields.DataList.Count * 8, false)));
        }
        #endregion // Write I2c Register Info Updater

        #region Write I2c Register FieldInfo Packet Updater
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteI2cRegister packet = (WriteI2cRegister)this.packet;

            // Pre-incremented in every test: index 2 compares against 0 and 1 first, then matches
            // the data branch. An index outside 0 to 2 leaves the packet unchanged.
            int fieldIndex = -1;
            #region RegisterAddress
            /************************************************
            * RegisterAddress
            ************************************************/
            if (index == ++fieldIndex)
            {
                // Hex text: "50" stores 80. Non-hex input throws FormatException and the address
                // stays as it was.
                packet.UserFields.RegisterAddress = Convert.ToUInt32(value, 16);
            }
            #endregion RegisterAddress

            #region Length
            /************************************************
            * Length
            ************************************************/
            else if (index == ++fieldIndex)
            {
                // Sets the stored length only; the data list count is not changed by this method.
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
                // Splits the text into two-digit hex pairs and writes them from entry 0 up: "0102"
                // gives 1 and 2. An odd digit count or more pairs than entries makes Substring or
                // the list index throw.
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
        #endregion // Write I2c Register FieldInfo Packet Updater
    }
    #endregion // WriteI2cRegisterInfo
}
