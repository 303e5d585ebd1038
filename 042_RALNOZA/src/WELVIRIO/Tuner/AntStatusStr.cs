/*
 * Holds a set of tuner status fields, each kept as a string, so every value stays as whatever text
 * the caller assigns, with no conversion or validation.
 */
using System;

namespace RALNOZA.QRCT.Tuner
{
    /// <summary>
    /// AntStatus
    /// </summary>
    class AntStatusStr
    {
        public string Index { get; set; }
        public string TunerManagerType { get; set; }
        public string ImpedanceTxAlgoType { get; set; }
        /// <summary>
        /// TunerCodeSize is text too, and nothing here limits how many of the TuneCode fields below
        /// it covers.
        /// </summary>
        public string TunerCodeSize { get; set; }
        /// <summary>
        /// The eight tune-code slots, 0 through 7, match the count in
        /// Constants.FTM_RF_MAX_TUNE_CODE_SIZE_IN_BYTES, but nothing in the code links the two.
        /// </summary>
        public string TuneCode0vsInstanceID { get; set; }
        public string TuneCode1vsInstanceID { get; set; }
        public string TuneCode2vsInstanceID { get; set; }
        public string TuneCode3vsInstanceID { get; set; }
        public string TuneCode4vsInstanceID { get; set; }
        public string TuneCode5vsInstanceID { get; set; }
        public string TuneCode6vsInstanceID { get; set; }
        public string TuneCode7vsInstanceID { get; set; }
        public string DeviceState { get; set; }
        public string ApertureTxAlgoType { get; set; }
        public string RxAlgoType { get; set; }
        public string ChargePumpStatus { get; set; }
        public string ImpedanceScenario { get; set; }
        public string ApertureScenario { get; set; }
        public string AsdivPosition { get; set; }
    }
}
