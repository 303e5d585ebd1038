// Stand-in for QC.QMSLPhone.Conversions, the wrapper's helper that turns NV values between text and
// bytes (called by MFG_Utils.NV_Functions).
using System;
using System.Linq;

namespace QC.QMSLPhone
{
    public class Conversions
    {
        /// <summary>
        /// One element a hex digit of the first length characters, least significant digit first:
        /// "1234" gives 4, 3, 2, 1.
        /// </summary>
        public byte[] ConvertStringToByteArray(string value, int length)
        {
            return value.Substring(0, length).Reverse().Select(c => Convert.ToByte(c.ToString(), 16)).ToArray();
        }

        /// <summary>
        /// Two hex digits for each of the first length bytes, in their order.
        /// </summary>
        public void ConvertByteArrayToHexString(byte[] data, int length, out string hex)
        {
            hex = string.Concat(data.Take(length).Select(b => b.ToString("X2")));
        }
    }
}
