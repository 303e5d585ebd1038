/*
 * Presents the three parameters of the LE transmitter test command, TX Frequency, Length Of Test
 * Data and Packet Payload, for display and editing. It matches the enhanced transmitter test's
 * entries without PHY, and Packet Payload values are named through
 * LeTransmitterTest.UserFieldsWrapper.PacketPayloadInfo.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeTransmitterTestInfo : SELSATRO.Framework.PacketInfoBase
	{
		public LeTransmitterTestInfo(LeTransmitterTest packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Le Transmitter Test"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			LeTransmitterTest currentPacket = (LeTransmitterTest)packet;
			fieldInfoList.Clear();
			// The maximum "27" is the top channel, 2480 MHz. 0x00 is 2402 MHz, and each step adds
			// 2 MHz.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("TX Frequency", "N = (F - 2402) / 2; 0x00 = 2402MHz; 0x27 = 2480MHz", 8, FormatValue(currentPacket.UserFields.TxFrequency, 8, false), "", "", "27", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Length Of Test Data", "Length in bytes of payload data in each packet", 8, FormatValue(currentPacket.UserFields.LengthOfTestData, 8, false), "", "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Packet Payload", LeTransmitterTest.UserFieldsWrapper.PacketPayloadInfo.PacketPayloadToDescription(), 8, FormatValue(currentPacket.UserFields.PacketPayload, 8, false), LeTransmitterTest.UserFieldsWrapper.PacketPayloadInfo.PacketPayloadToString(LeTransmitterTest.UserFieldsWrapper.PacketPayloadInfo.ValueToPacketPayload(currentPacket.UserFields.PacketPayload)), "", "", true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeTransmitterTest currentPacket = (LeTransmitterTest)packet;
			int count = -1;
			if (index == ++count)
			{
				currentPacket.UserFields.TxFrequency = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				// Index 1 stores the payload length. An index of 3 or more matches no branch and
				// leaves the packet as it was.
				currentPacket.UserFields.LengthOfTestData = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				currentPacket.UserFields.PacketPayload = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
