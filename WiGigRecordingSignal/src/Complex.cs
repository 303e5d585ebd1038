using System;

namespace WiGigRecordingSignal
{
    /// <summary>
    /// A complex sample of a WiGig recording, and the FFTs the spectrum view runs on them.
    /// </summary>
    public class Complex
    {
        public enum TypeFFT
        {
            dB
        }

        public double real;
        public double imaginary;

        public Complex(double real, double imaginary)
        {
            this.real = real;
            this.imaginary = imaginary;
        }

        /// <summary>
        /// Radix-2 FFT (Cooley-Tukey); the length must be a power of two.
        /// </summary>
        public static Complex[] RecursiveFFT(Complex[] x)
        {
            int n = x.Length;
            if (n == 1)
                return new[] { x[0] ?? new Complex(0, 0) };
            if (n % 2 != 0)
                throw new ArgumentException("The FFT length must be a power of two");
            Complex[] even = new Complex[n / 2], odd = new Complex[n / 2];
            for (int k = 0; k < n / 2; k++)
            {
                even[k] = x[2 * k];
                odd[k] = x[2 * k + 1];
            }
            Complex[] e = RecursiveFFT(even), o = RecursiveFFT(odd);
            Complex[] y = new Complex[n];
            for (int k = 0; k < n / 2; k++)
            {
                double angle = -2 * Math.PI * k / n;
                double tr = Math.Cos(angle) * o[k].real - Math.Sin(angle) * o[k].imaginary;
                double ti = Math.Cos(angle) * o[k].imaginary + Math.Sin(angle) * o[k].real;
                y[k] = new Complex(e[k].real + tr, e[k].imaginary + ti);
                y[k + n / 2] = new Complex(e[k].real - tr, e[k].imaginary - ti);
            }
            return y;
        }

        /// <summary>
        /// In-place FFT of the first 2^m points of (re, im); dir 1 forward, -1 inverse (scaled by 1/n).
        /// </summary>
        public static void FFT(TypeFFT type, int dir, int m, ref double[] im, ref double[] re)
        {
            int n = 1 << m;
            for (int i = 0, j = 0; i < n - 1; i++)
            {
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
                int k = n >> 1;
                while (k <= j) { j -= k; k >>= 1; }
                j += k;
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double angle = -dir * 2 * Math.PI / len;
                for (int start = 0; start < n; start += len)
                    for (int k = 0; k < len / 2; k++)
                    {
                        double wr = Math.Cos(angle * k), wi = Math.Sin(angle * k);
                        int a = start + k, b = a + len / 2;
                        double tr = wr * re[b] - wi * im[b], ti = wr * im[b] + wi * re[b];
                        re[b] = re[a] - tr; im[b] = im[a] - ti;
                        re[a] += tr; im[a] += ti;
                    }
            }
            if (dir == -1)
                for (int i = 0; i < n; i++) { re[i] /= n; im[i] /= n; }
        }

        /// <summary>
        /// dB: 10·log10 of each bin's power (re² + im²).
        /// </summary>
        public static void ConvertFFTTo(TypeFFT type, double[] im, double[] re, out double[] result)
        {
            result = new double[re.Length];
            for (int i = 0; i < re.Length; i++)
                result[i] = 10 * Math.Log10(re[i] * re[i] + im[i] * im[i]);
        }
    }
}
