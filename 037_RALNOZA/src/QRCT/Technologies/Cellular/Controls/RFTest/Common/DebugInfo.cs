/*
 * Groups capture debug values as plain strings: the main class holds transmit and receive formats,
 * capture type, sample capture configuration and sample counts, and two smaller classes hold
 * sample offsets and sample rates.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    public class DebugInfo
    {
        public string TxFormat { get; set; }
        public string RxFormat { get; set; }
        public string CaptureType { get; set; }
        public string TxSampleCaptureConfig { get; set; }
        public string RxSampleCaptureConfig { get; set; }
        public string NumOfTxSample { get; set; }
        public string NumOfRxSample { get; set; }
    }

    class DebugInfo1
    {
        public string TxSampleOffset { get; set; }
        public string RxSampleOffset { get; set; }
    }

    class DebugInfo2
    {
        /// <summary>
        /// These two are public fields, unlike the properties used in the other classes.
        /// </summary>
        public string TxSampleRate;
        public string RxSampleRate;
    }
}
