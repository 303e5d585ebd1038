/*
 * Converts between the single device-table attribute member and code 115 (0x73), and renders that
 * member as text. Other codes and members fall back to the invalid member, uint.MaxValue or a
 * fixed invalid string.
 */
using System.Text;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public static class PibattributedevicetableInfo
	{
		public static PibattributedevicetableEnum ValueToPibattributedevicetable(uint value)
		{
			if (value == 115u)
			{
				return PibattributedevicetableEnum.WPAN_PIB_MAC_DEVICE_TABLE;
			}
			return PibattributedevicetableEnum.InvalidPibattributedevicetableValue;
		}

		public static uint PibattributedevicetableToValue(PibattributedevicetableEnum enumItem)
		{
			if (enumItem == PibattributedevicetableEnum.WPAN_PIB_MAC_DEVICE_TABLE)
			{
				return 115u;
			}
			// uint.MaxValue cannot collide with the real code 115, so callers can test for it
			// after encoding.
			return uint.MaxValue;
		}

		public static string PibattributedevicetableToString(PibattributedevicetableEnum enumItem)
		{
			if (enumItem == PibattributedevicetableEnum.WPAN_PIB_MAC_DEVICE_TABLE)
			{
				return "WPAN_PIB_MAC_DEVICE_TABLE";
			}
			return "Invalid Pibattributedevicetable Value";
		}

		public static string PibattributedevicetableToDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("0x73 = WPAN_PIB_MAC_DEVICE_TABLE");
			return stringBuilder.ToString();
		}
	}
}
