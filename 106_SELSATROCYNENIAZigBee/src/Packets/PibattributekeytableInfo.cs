/*
 * Converts between the single key-table attribute member and code 113 (0x71), and renders that
 * member as text. Other codes and members fall back to the invalid member, uint.MaxValue or a
 * fixed invalid string.
 */
using System.Text;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public static class PibattributekeytableInfo
	{
		public static PibattributekeytableEnum ValueToPibattributekeytable(uint value)
		{
			if (value == 113u)
			{
				return PibattributekeytableEnum.WPAN_PIB_MAC_KEY_TABLE;
			}
			return PibattributekeytableEnum.InvalidPibattributekeytableValue;
		}

		public static uint PibattributekeytableToValue(PibattributekeytableEnum enumItem)
		{
			if (enumItem == PibattributekeytableEnum.WPAN_PIB_MAC_KEY_TABLE)
			{
				return 113u;
			}
			return uint.MaxValue;
		}

		public static string PibattributekeytableToString(PibattributekeytableEnum enumItem)
		{
			if (enumItem == PibattributekeytableEnum.WPAN_PIB_MAC_KEY_TABLE)
			{
				return "WPAN_PIB_MAC_KEY_TABLE";
			}
			return "Invalid Pibattributekeytable Value";
		}

		public static string PibattributekeytableToDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("0x71 = WPAN_PIB_MAC_KEY_TABLE");
			// The listing holds one entry, and AppendLine leaves a trailing line break after it.
			return stringBuilder.ToString();
		}
	}
}
