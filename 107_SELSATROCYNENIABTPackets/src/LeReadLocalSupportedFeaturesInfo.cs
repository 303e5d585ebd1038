/*
 * Names the LE read-local-supported-features command and files it under LE Controller. Its field
 * list stays empty and edits are ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeReadLocalSupportedFeaturesInfo:PacketInfoBase
	{
		public LeReadLocalSupportedFeaturesInfo(LeReadLocalSupportedFeatures packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Le Read Local Supported Features";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			LeReadLocalSupportedFeatures packet = (LeReadLocalSupportedFeatures)(this.packet);

			// Clearing without adding leaves the list empty after each refresh, so there is no
			// position for UpdatePacketFromFieldInfo to handle.
			fieldInfoList.Clear();

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
		}
        #endregion

	}
}
