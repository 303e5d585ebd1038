/*
 * Builds a text table of 4096 lines pairing hexadecimal values, stepping by 0x10, with
 * milliseconds stepping by 10.
 */
using System.Text;
namespace SELSATRO.CYNENIA.BT.Packets
{
	public static class CeLengthInfo
	{
		public static string CeLengthToDescription()
		{
			StringBuilder sb = new StringBuilder();
			for (int step = 0; step < 0x1000; step++)
			{
				// Step 1 gives "0x10 = 10msec", and the last step, 4095, gives "0xFFF0 =
				// 40950msec".
				sb.AppendLine(string.Format("0x{0:X} = {1}msec", step * 0x10, step * 10));
			}
			return sb.ToString();
		}
	}
}
