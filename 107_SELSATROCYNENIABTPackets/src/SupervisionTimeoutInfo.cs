/*
 * Builds one multi-line text listing each timeout value in hexadecimal beside its duration in
 * milliseconds.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets {
    /// <summary>
    /// 0xA ~ 0xC80
    /// </summary>
    public static partial class SupervisionTimeoutInfo {

        public static String SupervisionTimeoutToDescription() {

            StringBuilder CB = new StringBuilder();

            for (int value = 0xA; value <= 0xC80; value++) {
                // Each unit counts as 10 msec, so 0xA gives "0xA = 100msec" and 0xC80 (3200) gives
                // 32000msec.
                CB.AppendLine(String.Format("0x{0:X} = {1}msec", value, value * 10));
            }

            return CB.ToString();

        }

    }
}
