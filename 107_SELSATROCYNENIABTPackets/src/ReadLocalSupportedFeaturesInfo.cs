using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class ReadLocalSupportedFeaturesInfo : PacketInfoBase
    {
        /// <summary>
        /// A command with no parameters, so no fields are listed.
        /// </summary>
        public ReadLocalSupportedFeaturesInfo(ReadLocalSupportedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Read Local Supported Features"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadLocalSupportedFeatures tPacket = (ReadLocalSupportedFeatures)packet;

            // Cleared so a refresh always shows an empty list for this packet.
            fieldInfoList.Clear();

        }
        /// <summary>
        /// There are no listed fields, so no edit can be applied.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
