using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Info object for ReadSynchronizationTrainParameters
    /// </summary>
    public class ReadSynchronizationTrainParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// Create a Info.
        /// </summary>
        /// <param name="packet">
        /// The packet that this object is wrapping. This object will be empty.
        /// </param>
        public ReadSynchronizationTrainParametersInfo(ReadSynchronizationTrainParameters packet)
            : base(packet)
        {
            // The call keeps construction consistent with the other info types, even though this
            // command has no fields.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name to display for this packet's info object.
        /// </summary>
        public override string Name
        { get { return "Read Synchronization Train Parameters"; } }

        /// <summary>
        /// The group display for this packet's info object.
        /// </summary>
        public override string DisplayGroup
        { get { return "Host Control and Baseband"; } }

        /// <summary>
        /// Populates or updates the fieldInfoList based on the state of the contained packet object.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast still checks the packet type, although no field is read.
            ReadSynchronizationTrainParameters skb = (ReadSynchronizationTrainParameters)packet;

            // The command has no parameters, so the list is left empty.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// Updates the underlying packet from the fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
