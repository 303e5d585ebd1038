/*
 * Converts between the single beacon-payload attribute member and its code 69 (0x45), and renders
 * that member as text. Any other input falls back to the invalid member, uint.MaxValue or a fixed
 * invalid string.
 */
using System.Text;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public static class PibattributebeaconpayloadInfo
	{
		public static PibattributebeaconpayloadEnum ValueToPibattributebeaconpayload(uint value)
		{
			// 69 is also the code that PibattributeInfo decodes as WPAN_PIB_BEACON_TABLE, so which
			// converter is called decides the member a 69 becomes.
			if (value == 69u)
			{
				return PibattributebeaconpayloadEnum.WPAN_PIB_MAC_BEACON_PAYLOAD;
			}
			return PibattributebeaconpayloadEnum.InvalidPibattributebeaconpayloadValue;
		}

		public static uint PibattributebeaconpayloadToValue(PibattributebeaconpayloadEnum enumItem)
		{
			if (enumItem == PibattributebeaconpayloadEnum.WPAN_PIB_MAC_BEACON_PAYLOAD)
			{
				return 69u;
			}
			return uint.MaxValue;
		}

		public static string PibattributebeaconpayloadToString(PibattributebeaconpayloadEnum enumItem)
		{
			if (enumItem == PibattributebeaconpayloadEnum.WPAN_PIB_MAC_BEACON_PAYLOAD)
			{
				return "WPAN_PIB_MAC_BEACON_PAYLOAD";
			}
			return "Invalid Pibattributebeaconpayload Value";
		}

		public static string PibattributebeaconpayloadToDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("0x45 = WPAN_PIB_MAC_BEACON_PAYLOAD");
			return stringBuilder.ToString();
		}
	}
}
