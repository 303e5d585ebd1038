/*
 * Presents an LeModifySleepClockAccuracy packet as a single Action entry and writes edited hex
 * text back into Action. The constructor fills the entry, and the setter handles only index 0.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeModifySleepClockAccuracyInfo : Framework.PacketInfoBase
	{

		public LeModifySleepClockAccuracyInfo(LeModifySleepClockAccuracy packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Le Modify Sleep Clock Accuracy" ;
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
			LeModifySleepClockAccuracy leModifySleepClockAccuracy = (LeModifySleepClockAccuracy) packet;
			
			fieldInfoList.Clear();
			// The fixed sentence is placed ahead of the text from the Action helper, separated by
			// a blank line.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Action",
				"Switch to more or less accurate clock.\r\n\r\n" + Packets.LeModifySleepClockAccuracy.UserFieldsWrapper.ActionInfo.ActionToDescription(),
				8,
				FormatValue(leModifySleepClockAccuracy.UserFields.Action, 8),
				Packets.LeModifySleepClockAccuracy.UserFieldsWrapper.ActionInfo.ActionToString(Packets.LeModifySleepClockAccuracy.UserFieldsWrapper.ActionInfo.ValueToAction(leModifySleepClockAccuracy.UserFields.Action)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));   
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	LeModifySleepClockAccuracy leModifySleepClockAccuracy = (LeModifySleepClockAccuracy) packet;
        	
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
				// Parsed as hex, so "01" stores 1. Indexes other than 0 are ignored.
				leModifySleepClockAccuracy.UserFields.Action = Convert.ToUInt32(value, 16);
            }
            
		}

	}
}
