using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the ReadNumBroadcastRetrans packet
    /// </summary>
    public class ReadNumBroadcastRetransInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an ReadNumBroadcastRetransInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the ReadNumBroadcastRetransInfo for</param>
        public ReadNumBroadcastRetransInfo(ReadNumBroadcastRetrans packet) : base(packet)
        {
            // Refreshes the field list on construction, which leaves it empty because this command
            // carries no parameters.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display name of the type of packet represented
        /// </summary>
        public override string Name
        {
            get { return "Read Num Broadcast Retrans"; }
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
            ReadNumBroadcastRetrans comInfo = (ReadNumBroadcastRetrans)packet;

            // The list is cleared and nothing is added, so the packet shows no editable rows.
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
