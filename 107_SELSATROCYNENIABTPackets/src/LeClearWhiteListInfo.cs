/*
 * Describes the LE clear-white-list command with no fields: the list is emptied, nothing is added,
 * and edits are ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeClearWhiteListInfo:PacketInfoBase
	{
		public LeClearWhiteListInfo(LeClearWhiteList packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Le Clear White List";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			LeClearWhiteList packet = (LeClearWhiteList)(this.packet);

			fieldInfoList.Clear();

		}

	    /// <summary>
	    /// With no listed fields there is no index to map, so every call returns without change.
	    /// </summary>
	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
		}
        #endregion

	}
}
