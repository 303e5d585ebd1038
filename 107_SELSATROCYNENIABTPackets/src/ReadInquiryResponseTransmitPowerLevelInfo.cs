/*
 * Gives the read inquiry response transmit power level command a name and display group but no
 * field entries: UpdateFieldInfoFromPacket leaves fieldInfoList empty and
 * UpdatePacketFromFieldInfo ignores its arguments.
 */
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadInquiryResponseTransmitPowerLevelInfo : PacketInfoBase
    {
        #region Constructors
        public ReadInquiryResponseTransmitPowerLevelInfo( ReadInquiryResponseTransmitPowerLevel packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Read Inquiry Response Transmit Power Level"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            ReadInquiryResponseTransmitPowerLevel readInquiryResponseTransmitPowerLevel = (ReadInquiryResponseTransmitPowerLevel)packet;

            // After clearing, nothing is added, so the list stays empty even though the
            // constructor calls this method.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// With no entries there is no index to handle, so every call returns without touching the
        /// packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
        #endregion
    }
}
