namespace SELSATRO.CYNENIA.BT.Packets {
    public static partial class RfPathCompensationInfo {
        /// <summary>
        /// Output is one line per code: both ranges together give 0x501 + 0x500 = 2561 lines, e.g.
        /// "0x1F = 3.1dB" and "0xFFFF = -0.1dB".
        /// </summary>
        public static string RfPathCompensationToDescription() {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            // Positive range: 0x0 .. 0x500 => 0.0dB .. 128.0dB in 0.1dB steps
            for (int code = 0x0; code <= 0x500; code++) {
                b.AppendLine("0x" + code.ToString("X") + " = " + (code / 10m).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "dB");
            }
            // Negative range (16-bit two's complement): 0xFB00 .. 0xFFFF => -128.0dB .. -0.1dB
            for (int code = 0xFB00; code <= 0xFFFF; code++) {
                // Subtracting 0x10000 reads the code as signed 16-bit; decimal division keeps
                // tenths exact, so 0xFB00 gives -1280 / 10 = -128.0.
                b.AppendLine("0x" + code.ToString("X") + " = " + ((code - 0x10000) / 10m).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "dB");
            }
            return b.ToString();
        }
    }
}
