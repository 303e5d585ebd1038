/*
 * Presents an LeReadBufferSizeV2 packet with no field entries, so the list is always empty.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeReadBufferSizeV2Info : Framework.PacketInfoBase
	{

		public LeReadBufferSizeV2Info(LeReadBufferSizeV2 packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Le Read Buffer Size V2" ;
			}
		}
		
		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}
		
		public override void UpdateFieldInfoFromPacket()
		{	
			LeReadBufferSizeV2 leReadBufferSizeV2 = (LeReadBufferSizeV2) packet;
			
			fieldInfoList.Clear();   
		}

		/// <summary>
		/// With no entries there is no valid index, and every call returns without changes.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}

	}
}
