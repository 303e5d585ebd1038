/*
 * Wraps the second local-codecs read command, which has no rows. UpdateFieldInfoFromPacket only
 * empties the list, and UpdatePacketFromFieldInfo ignores every index and value.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadLocalSupportedCodecsV2Info : PacketInfoBase
    {
        public ReadLocalSupportedCodecsV2Info(ReadLocalSupportedCodecsV2 packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Local Supported Codecs V2"; }
        }

		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}

        public override void UpdateFieldInfoFromPacket()
        {
			// The explicit cast throws InvalidCastException if the stored packet has another type.
			ReadLocalSupportedCodecsV2 readLocalSupportedCodecsV2 = (ReadLocalSupportedCodecsV2)packet;

            fieldInfoList.Clear();
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
