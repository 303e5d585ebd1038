using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the ReadHoldModeActivity packet
    /// </summary>
    public class ReadHoldModeActivityInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an ReadHoldModeActivityInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the ReadHoldModeActivityInfo for</param>
        public ReadHoldModeActivityInfo(ReadHoldModeActivity packet) : base(packet)
        {
            // Refreshes the field list on construction; it stays empty as the command has no
            // parameters.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display name of the type of packet represented
        /// </summary>
        public override string Name
        {
            get { return "Read Hold Mode Activity"; }
        }

        /// <summary>
        /// Gets the display group to which this packet belongs
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the collection of packet fieldInfoList, using values from the containing packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            ReadHoldModeActivity comInfo = (ReadHoldModeActivity)packet;

            // The list is cleared and nothing is added, so there are no rows to edit.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

        }
        #endregion
    }
}
