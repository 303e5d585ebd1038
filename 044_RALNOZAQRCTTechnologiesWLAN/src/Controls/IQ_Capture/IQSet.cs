/*
 * Holds one capture's raw IQ bytes, its sample settings and the frequency-domain and time-domain
 * arrays derived from them, all as plain settable properties.
 */
namespace RALNOZA.QRCT.Technologies.WLAN.Controls.IQ_Capture
{
    public class IQSet
    {
        public int MaxSampleSize      { get; set; }
        public int NumberOfSamples    { get; set; }
        public int SampleDataFormat   { get; set; }
        public double SamplingFrequency   { get; set; }
        public byte[] IQRaw           { get; set; }

        /// <summary>
        /// The spectral scan handler fills only IQDataF and Frequencies, paired index by index.
        /// </summary>
        public double[] IQDataF { get; set; }
        public double[] Frequencies { get; set; }

        public double[] IDataT { get; set; }
        public double[] QDataT { get; set; }
        public double[] Time { get; set; }


    }
}
