/*
 * Defines plain data holders for IQ sample capture. The first holds a capture configuration with
 * its raw IQ bytes, and another holds a single FFT size. Two more hold frequency-domain and
 * time-domain results as byte arrays alongside a size. The last holds raw bytes together with
 * decoded double arrays and the format and sampling settings.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    public class IQCaptureConfigFFT
    {
        public int MaxSampleSize { get; set; }
        public int CaptureSize { get; set; }
        public int SampleDataFormat { get; set; }
        public double SamplingFrequency { get; set; }
        public int SetCaptureSizeVersion { get; set; }
        public byte[] IqData { get; set; }
    }

    public class IQCaptureFFTRecordSize
    {
        public int FFTSize { get; set; }
    }

    public class IQCaptureGetFDomain
    {
        public int Size { get; set; }
        public byte[] ShiftedFFt { get; set; }
        public byte[] Frequency { get; set; }
        public double C_N { get; set; }
    }

    public class IQCaptureGetTDomain
    {
        public int Size { get; set; }
        public byte[] TimeI { get; set; }
        public byte[] TimeQ { get; set; }
        public byte[] Time { get; set; }
        /// <summary>
        /// Per-channel mean and standard deviation are stored as plain doubles, so they can be read
        /// without unpacking the byte arrays.
        /// </summary>
        public double IMean { get; set; }
        public double IStdDev { get; set; }
        public double QMean { get; set; }
        public double QStdDev { get; set; }
    }

    public class IQSet
    {
        public int MaxSampleSize { get; set; }
        public int NumberOfSamples { get; set; }
        public int SampleDataFormat { get; set; }
        public double SamplingFrequency { get; set; }
        public byte[] IQRaw { get; set; }
        /// <summary>
        /// IQDataF with Frequencies, and IDataT and QDataT with Time, form separate arrays; nothing
        /// in this class ties their lengths together.
        /// </summary>
        public double[] IQDataF { get; set; }
        public double[] Frequencies { get; set; }
        public double[] IDataT { get; set; }
        public double[] QDataT { get; set; }
        public double[] Time { get; set; }
    }

}
