/*
 * Gives the read LE host support command a name and display group but no field entries; the list
 * is cleared and left empty, and the setter does nothing.
 */
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadLeHostSupportInfo : PacketInfoBase
    {
        #region Constructors
        public ReadLeHostSupportInfo( ReadLeHostSupport packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Read Le Host Support"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            ReadLeHostSupport readLeHostSupport = (ReadLeHostSupport)packet;

            // Nothing is added after clearing, so this packet shows no fields.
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
