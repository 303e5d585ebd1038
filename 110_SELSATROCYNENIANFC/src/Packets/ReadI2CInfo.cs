/*
 * Presents a read-over-I2C request as one editable field, the requested length, and parses hex
 * text back into it. The constructor builds the entry at once, and the only index the updater acts
 * on is 0.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region ReadI2CInfo
    public class ReadI2cInfo : PacketInfoBase
    {
        #region Constructors

        public ReadI2cInfo(ReadI2c packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion // Constructors
        #region Properties

        public override string Name
        {
            get { return "Read I2c"; }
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

        #region Read I2c Info Updater
        /// <summary>
        /// Rebuilt from the packet on each call; clearing keeps a single entry.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ReadI2c packet = (ReadI2c)this.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Length",    "Length of the data to read",    8,                      FormatValue(packet.UserFields.Length,    8, false)));
        }
        #endregion // Read I2c Info Updater

        #region Read I2c FieldInfo Packet Updater
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadI2c packet = (ReadI2c)this.packet;

            // The pre-increment makes the one branch match index 0; every other index leaves the
            // packet as it was.
            int fieldIndex = -1;
            #region Length
            /************************************************
            * Length
            ************************************************/
            if (index == ++fieldIndex)
            {
                // Hex text: "20" stores 32. Non-hex input throws FormatException before the
                // assignment.
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            #endregion Length
        }
        #endregion // Read I2c FieldInfo Packet Updater
    }
    #endregion // ReadI2CInfo
}
