/*
 * Presents an LeReadIsoTxSync packet as a single Connection_Handle entry and writes edited hex
 * text back into it. The constructor fills the entry, and the setter acts on index 0 only.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeReadIsoTxSyncInfo : Framework.PacketInfoBase
	{

		public LeReadIsoTxSyncInfo(LeReadIsoTxSync packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Le Read Iso Tx Sync" ;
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
			LeReadIsoTxSync leReadIsoTxSync = (LeReadIsoTxSync) packet;
			
			fieldInfoList.Clear();
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Connection_Handle",
				"",
				16,
				FormatValue(leReadIsoTxSync.UserFields.ConnectionHandle, 16),
				"",
				"",
				"0EFF",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));    
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	LeReadIsoTxSync leReadIsoTxSync = (LeReadIsoTxSync) packet;
        	
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
				// Hex text such as "0040" stores 64, and indexes other than 0 leave the handle
				// unchanged.
				leReadIsoTxSync.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            
		}

	}
}
