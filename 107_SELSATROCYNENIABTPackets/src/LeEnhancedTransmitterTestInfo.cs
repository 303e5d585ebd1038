/*
 * Describes the four parameters of the LE enhanced transmitter test command, TX_Channel, Length Of
 * Test Data, Packet Payload and PHY, as display entries, and writes edited values back into the
 * packet. Packet Payload and PHY are decoded to names by lookup classes nested in
 * LeEnhancedTransmitterTest.UserFieldsWrapper, while the channel and length are plain numbers. The
 * list order fixes the indexes used when writing back.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeEnhancedTransmitterTestInfo : SELSATRO.Framework.PacketInfoBase
	{
		public LeEnhancedTransmitterTestInfo(LeEnhancedTransmitterTest packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Le Enhanced Transmitter Test"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			LeEnhancedTransmitterTest currentPacket = (LeEnhancedTransmitterTest)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TX_Channel", "N = (F - 2402) / 2. Range: 0x00 - 0x27. Frequency Range : 2402 MHz to 2480 MHz", 8, FormatValue(currentPacket.UserFields.TxChannel, 8, false), "", "", "27", true));
			// The length is a payload byte count per packet, so entering "25" stores 37 bytes.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length Of Test Data", "Length in bytes of payload data in each packet", 8, FormatValue(currentPacket.UserFields.LengthOfTestData, 8, false), "", "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Packet Payload", LeEnhancedTransmitterTest.UserFieldsWrapper.PacketPayloadInfo.PacketPayloadToDescription(), 8, FormatValue(currentPacket.UserFields.PacketPayload, 8, false), LeEnhancedTransmitterTest.UserFieldsWrapper.PacketPayloadInfo.PacketPayloadToString(LeEnhancedTransmitterTest.UserFieldsWrapper.PacketPayloadInfo.ValueToPacketPayload(currentPacket.UserFields.PacketPayload)), "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PHY", LeEnhancedTransmitterTest.UserFieldsWrapper.PhyInfo.PhyToDescription(), 8, FormatValue(currentPacket.UserFields.Phy, 8, false), LeEnhancedTransmitterTest.UserFieldsWrapper.PhyInfo.PhyToString(LeEnhancedTransmitterTest.UserFieldsWrapper.PhyInfo.ValueToPhy(currentPacket.UserFields.Phy)), "", "", true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeEnhancedTransmitterTest currentPacket = (LeEnhancedTransmitterTest)packet;
			int count = -1;
			if (index == ++count)
			{
				// Channel text is hex: "13" stores 19, which the channel formula maps to 2440 MHz.
				currentPacket.UserFields.TxChannel = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				currentPacket.UserFields.LengthOfTestData = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				currentPacket.UserFields.PacketPayload = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				// PHY is the last entry, index 3, because it follows Packet Payload here. In the
				// enhanced receiver test view the PHY entry sits at index 1 instead.
				currentPacket.UserFields.Phy = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
