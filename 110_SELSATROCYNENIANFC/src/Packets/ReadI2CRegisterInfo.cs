/*
 * Presents a register read over I2C as two ordered field entries, register address then length,
 * and parses edited hex text back into the packet. The constructor fills the entries at once. The
 * updater maps index 0 to the address and index 1 to the length, mirroring the Add order, so the
 * two sequences have to change together.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region ReadI2cRegisterInfo
    public class ReadI2cRegisterInfo : PacketInfoBase
    {
        #region Constructors

        public ReadI2cRegisterInfo(ReadI2cRegister packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion // Constructors
        #region Properties

        public override string Name
        {
            get { return "Read I2c Register"; }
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

        #region Read I2c Register Info Updater
        /// <summary>
        /// Clearing before adding means repeated calls always leave exactly two entries.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ReadI2cRegister packet = (ReadI2cRegister)this.packet;

            fieldInfoList.Clear();

            // Both fields are given the same size, 8.
            fieldInfoList.Add(new PacketFieldInfo("Register Address",    "Register address to read",    8,                      FormatValue(packet.UserFields.RegisterAddress,    8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Length",    "Length of the data to read",    8,                      FormatValue(packet.UserFields.Length,    8, false)));
        }
        #endregion // Read I2c Register Info Updater

        #region Read I2c Register FieldInfo Packet Updater
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadI2cRegister packet = (ReadI2cRegister)this.packet;

            // Each test pre-increments: index 0 fails nothing and sets the address, index 1 skips
            // the first test and sets the length, and any other index changes nothing.
            int fieldIndex = -1;
            #region RegisterAddress
            /************************************************
            * RegisterAddress
            ************************************************/
            if (index == ++fieldIndex)
            {
                // Hex text: "3C" stores 60. Text that is not hex throws FormatException and the
                // address keeps its old value.
                packet.UserFields.RegisterAddress = Convert.ToUInt32(value, 16);
            }
            #endregion RegisterAddress

            #region Length
            /************************************************
            * Length
            ************************************************/
            else if (index == ++fieldIndex)
            {
                // Parsed the same way as the address; "10" stores 16.
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            #endregion Length
        }
        #endregion // Read I2c Register FieldInfo Packet Updater
    }
    #endregion // ReadI2cRegisterInfo
}
