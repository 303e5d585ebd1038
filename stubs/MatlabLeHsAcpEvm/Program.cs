// Stand-in for the compiled Matlab program that analyses an LE high-speed Tx IQ capture for
// WCNTester_LPMatlabBT.BLEHS_MeasureEvmAcp (the program named by the config key
// Matlab_LEHS_Tx_ACPEVM_Exe). Written from its caller only:
//   MatlabLeHsAcpEvm <LEHS2..LEHS6> <payload length> <IQ file> <output file>
// (the driver passes these four; its Tx power and sample rate are not passed; the PHY type and payload
// length are checked but the plain figures below do not use them).
// The IQ file is what the driver copied from the tester's MMEM:DATA? reply, as read: a definite-length
// block (#<n><length><bytes>, a line feed after it; a file without the header is taken whole).
// Picked: the block holds I,Q pairs of little-endian 32-bit floats scaled so that I^2+Q^2 is the power
// in mW, sampled at 80 MHz (the rate the driver sets on the analyzer, SRAT 80000000).
// Computed from the samples: a DFT over the capture (bins 80 MHz / N apart) gives the 3 MHz main channel power (-1.5..+1.5 MHz)
// and the adjacent channel powers at -8..+8 MHz, each over 1 MHz about its offset (width picked).
// A full LE demodulator is out of reach of a stand-in, so the demodulation figures are plain values
// derived from the samples, not a demodulation:
//   DEVM (rms, peak, 99%): each sample's magnitude against the capture's rms magnitude, in percent;
//   omega i: the mean instantaneous frequency (phase step between samples) over the capture;
//   omega o: of the capture's 8 equal blocks, the block mean frequency farthest from omega i, less omega i;
//   symbol timing error: omega i + omega o against the sample rate, in ppm.
// A capture with no power gets a warning, which the driver reports as invalid samples.
// The output is the INI file the driver reads: section [QHS_results], "name = value" lines; it is
// written whole to a temporary file and then moved to its name, as the driver reads it once it exists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace MatlabLeHsAcpEvm
{
    public static class Program
    {
        private const double SampleRate = 80e6;   // picked: the driver's SRAT
        private const int AcpOffsets = 8;         // -8..+8 MHz: the driver reads 17 ACP values
        private const int Blocks = 8;             // picked

        public static int Main(string[] args)
        {
            int payload;
            if (args.Length < 4 || !args[0].StartsWith("LEHS") || !int.TryParse(args[1], out payload))
            {
                Console.Error.WriteLine("usage: MatlabLeHsAcpEvm <LEHS2..LEHS6> <payload length> <IQ file> <output file>");
                return 1;
            }
            double[] i, q;
            ReadSamples(File.ReadAllBytes(args[2]), out i, out q);
            int n = i.Length;
            var results = new List<KeyValuePair<string, double>>();
            double meanPower = 0;
            for (int k = 0; k < n; k++) meanPower += (i[k] * i[k] + q[k] * q[k]) / Math.Max(n, 1);
            string warning = n < 2 || meanPower <= 0 ? "No signal in the IQ capture" : "none";

            // spectrum: the capture's DFT (bins fs/N apart) over the bins up to the farthest offset's edge; the
            // power in a band is the sum of its bins' |X|^2 over N^2 (Parseval)
            int top = (int)((AcpOffsets + 0.5) * 1e6 * n / SampleRate);
            double[] binHz = new double[2 * top + 1], binPower = new double[2 * top + 1];
            for (int b = -top; b <= top; b++)
            {
                double re = 0, im = 0, step = -2 * Math.PI * b / n;
                for (int k = 0; k < n; k++)
                {
                    double c = Math.Cos(step * k), s = Math.Sin(step * k);
                    re += i[k] * c - q[k] * s; im += i[k] * s + q[k] * c;
                }
                binHz[b + top] = b * SampleRate / n;
                binPower[b + top] = (re * re + im * im) / ((double)n * n);
            }
            Func<double, double, double> bandDbm = (lo, hi) =>
                Dbm(Enumerable.Range(0, binHz.Length).Where(b => binHz[b] >= lo && binHz[b] < hi).Sum(b => binPower[b]));

            // magnitude deviation from the rms magnitude
            double rms = Math.Sqrt(meanPower);
            double[] dev = new double[n];
            for (int k = 0; k < n; k++) dev[k] = rms > 0 ? Math.Abs(Math.Sqrt(i[k] * i[k] + q[k] * q[k]) / rms - 1) * 100 : 0;
            double[] sorted = dev.OrderBy(d => d).ToArray();
            results.Add(Pair("RMS_DEVM", Math.Sqrt(dev.Sum(d => d * d) / Math.Max(n, 1))));
            results.Add(Pair("Peak_DEVM", n > 0 ? sorted[n - 1] : 0));
            results.Add(Pair("99%_DEVM", n > 0 ? sorted[Math.Min(n - 1, (int)Math.Ceiling(0.99 * n) - 1)] : 0));

            double wi = MeanFrequency(i, q, 0, n), wo = 0;
            for (int b = 0; b < Blocks; b++)
            {
                double f = MeanFrequency(i, q, b * n / Blocks, (b + 1) * n / Blocks) - wi;
                if (Math.Abs(f) > Math.Abs(wo)) wo = f;
            }
            results.Add(Pair("Initial_frequency_error_wi_Hz", wi));
            results.Add(Pair("Block_frequency_error_w0_Hz", wo));
            results.Add(Pair("Total_frequency_error_sum_wi_w0_Hz", wi + wo));
            results.Add(Pair("Symbol_timing_error_ppm", (wi + wo) / SampleRate * 1e6));
            results.Add(Pair("3MHz_main_channel_power_dBm", bandDbm(-1.5e6, 1.5e6)));
            for (int off = -AcpOffsets; off <= AcpOffsets; off++)
                results.Add(Pair("ACP_dBm_" + off + "_MHz", bandDbm((off - 0.5) * 1e6, (off + 0.5) * 1e6)));

            var text = new StringBuilder("[QHS_results]\r\n");
            foreach (var r in results) text.Append(r.Key + " = " + r.Value.ToString("R", CultureInfo.InvariantCulture) + "\r\n");
            text.Append("Warning = " + warning + "\r\n");
            string temp = Path.GetTempFileName();
            File.WriteAllText(temp, text.ToString());
            if (File.Exists(args[3])) File.Delete(args[3]);
            File.Move(temp, args[3]);
            return 0;
        }

        private static KeyValuePair<string, double> Pair(string name, double value)
        {
            return new KeyValuePair<string, double>(name, value);
        }

        private static double Dbm(double mW)
        {
            return 10 * Math.Log10(Math.Max(mW, 1e-20));   // floor picked: -200 dBm
        }

        /// <summary>The samples of the block (or of the whole file when it holds no block header).</summary>
        private static void ReadSamples(byte[] file, out double[] i, out double[] q)
        {
            int start = 0, length = file.Length;
            if (file.Length > 2 && file[0] == '#' && file[1] > '0' && file[1] <= '9')
            {
                int digits = file[1] - '0';
                start = 2 + digits;
                length = Math.Min(int.Parse(Encoding.ASCII.GetString(file, 2, digits)), file.Length - start);
            }
            int n = length / 8;
            i = new double[n]; q = new double[n];
            for (int k = 0; k < n; k++)
            {
                i[k] = BitConverter.ToSingle(file, start + 8 * k);
                q[k] = BitConverter.ToSingle(file, start + 8 * k + 4);
            }
        }

        /// <summary>Mean instantaneous frequency (Hz) over samples [from, to): the phase step to the next sample.</summary>
        private static double MeanFrequency(double[] i, double[] q, int from, int to)
        {
            double sum = 0; int count = 0;
            for (int k = from; k + 1 < to && k + 1 < i.Length; k++, count++)
                sum += Math.Atan2(q[k + 1] * i[k] - i[k + 1] * q[k], i[k + 1] * i[k] + q[k + 1] * q[k]);
            return count > 0 ? sum / count * SampleRate / (2 * Math.PI) : 0;
        }
    }
}
