/*
 * Presents the parameters of the LE enhanced receiver test command: receive channel, PHY and
 * modulation index. PHY and Modulation_Index take their descriptions and value names from lookup
 * classes nested in LeEnhancedReceiverTest.UserFieldsWrapper, while RX_Channel is shown only as a
 * number. Edits come back through UpdatePacketFromFieldInfo by position 0 to 2.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeEnhancedReceiverTestInfo : SELSATRO.Framework.PacketInfoBase
	{
		public LeEnhancedReceiverTestInfo(LeEnhancedReceiverTest packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Le Enhanced Receiver Test"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			LeEnhancedReceiverTest currentPacket = (LeEnhancedReceiverTest)packet;
			fieldInfoList.Clear();
			// Channel N covers F = 2402 + 2N MHz, so 0x00 is 2402 MHz, 0x13 (19) is 2440 MHz and
			// the maximum "27" (39) is 2480 MHz. The minimum string is left empty.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RX_Channel", "N = (F - 2402) / 2. Range: 0x00 - 0x27. Frequency Range : 2402 MHz to 2480 MHz", 8, FormatValue(currentPacket.UserFields.RxChannel, 8, false), "", "", "27", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PHY", LeEnhancedReceiverTest.UserFieldsWrapper.PhyInfo.PhyToDescription(), 8, FormatValue(currentPacket.UserFields.Phy, 8, false), LeEnhancedReceiverTest.UserFieldsWrapper.PhyInfo.PhyToString(LeEnhancedReceiverTest.UserFieldsWrapper.PhyInfo.ValueToPhy(currentPacket.UserFields.Phy)), "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Modulation_Index", LeEnhancedReceiverTest.UserFieldsWrapper.ModulationIndexInfo.ModulationIndexToDescription(), 8, FormatValue(currentPacket.UserFields.ModulationIndex, 8, false), LeEnhancedReceiverTest.UserFieldsWrapper.ModulationIndexInfo.ModulationIndexToString(LeEnhancedReceiverTest.UserFieldsWrapper.ModulationIndexInfo.ValueToModulationIndex(currentPacket.UserFields.ModulationIndex)), "", "", true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeEnhancedReceiverTest currentPacket = (LeEnhancedReceiverTest)packet;
			int count = -1;
			if (index == ++count)
			{
				// The "27" limit given for the entry is not applied here, and the parsed number is
				// stored as given.
				currentPacket.UserFields.RxChannel = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				currentPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				currentPacket.UserFields.ModulationIndex = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
