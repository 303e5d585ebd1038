/*
 * Represents the Start Synchronization Train command, which has no editable fields. The list is
 * cleared and left empty, and edits are ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class StartSynchronizationTrainInfo : PacketInfoBase
    {
        public StartSynchronizationTrainInfo(StartSynchronizationTrain packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }//public StartSynchronizationTrainInfo(StartSynchronizationTrain packet)

        public override string Name { get { return "Start Synchronization Train"; } }
        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            StartSynchronizationTrain cc = (StartSynchronizationTrain)packet;

            // Clearing leaves the list empty, so no position exists for an edit to target.
            fieldInfoList.Clear();
        }//public override void UpdateFieldInfoFromPacket()

        /// <summary>
        /// Every index is accepted and ignored, because there is no field to write.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
