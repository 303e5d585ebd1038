using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class ReadLocalSupportedCommandsInfo : PacketInfoBase
    {
        /// <summary>
        /// This command carries no parameters, so the editor has nothing to show or edit.
        /// </summary>
        public ReadLocalSupportedCommandsInfo(ReadLocalSupportedCommands packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Read Local Supported Commands"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadLocalSupportedCommands tPacket = (ReadLocalSupportedCommands)packet;

            // Clearing still runs so a refresh leaves an empty list rather than stale entries.
            fieldInfoList.Clear();

        }
        /// <summary>
        /// With no fields listed, no index can arrive here, so there is nothing to write back.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
