/*
 * Shows the single parameter of the LE receiver test command, RX Frequency, as one editable entry,
 * and writes an edited value back only when the index is 0.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeReceiverTestInfo : SELSATRO.Framework.PacketInfoBase
	{
		public LeReceiverTestInfo(LeReceiverTest packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Le Receiver Test"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			LeReceiverTest currentPacket = (LeReceiverTest)packet;
			fieldInfoList.Clear();
			// The value is a channel number, not MHz: 0x27 (39) gives 2402 + 2 × 39 = 2480 MHz.
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("RX Frequency", "N = (F - 2402) / 2; 0x00 = 2402MHz; 0x27 = 2480MHz", 8, FormatValue(currentPacket.UserFields.RxFrequency, 8, false), "", "", "27", true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeReceiverTest currentPacket = (LeReceiverTest)packet;
			int count = -1;
			if (index == ++count)
			{
				currentPacket.UserFields.RxFrequency = Convert.ToUInt32(value, 16);
				return;
			}
		}
	}
}
