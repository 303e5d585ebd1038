/*
 * Gives the LE Test End command, which has no parameters, a name and display group with an empty
 * field list, and its update from field info ignores every index and value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeTestEndInfo : SELSATRO.Framework.PacketInfoBase
	{
		public LeTestEndInfo(LeTestEnd packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Le Test End"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			LeTestEnd currentPacket = (LeTestEnd)packet;
			fieldInfoList.Clear();
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}
}
