/*
 * Gives the read simple pairing mode command a name and display group but no field entries; the
 * list is cleared and left empty, and the setter does nothing.
 */
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadSimplePairingModeInfo : PacketInfoBase
    {
        #region Constructors
        public ReadSimplePairingModeInfo( ReadSimplePairingMode packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Read Simple Pairing Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            ReadSimplePairingMode readSimplePairingMode = (ReadSimplePairingMode)packet;

            // Nothing is added after clearing, so this packet has no fields to show or edit.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// Every call returns at once, whatever index and value are passed.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
        #endregion
    }
}
