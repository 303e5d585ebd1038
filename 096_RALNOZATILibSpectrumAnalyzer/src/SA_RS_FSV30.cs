using System;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.SpectrumAnalyzer;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    /// <summary>
    /// Driver for the Rhode and Schwartz FSV30 Spectrum Analyzer
    /// </summary>
    public class SA_RS_FSV30 : SA_RS_FSVxx
    {
        /// <summary>
        /// Returns the Max Frequency Range in MHz for the spectrum analyzer
        /// </summary>
        public override double MaxFreqRange
        {
            // 30E3 MHz is 30 GHz. The unit is MHz, so callers comparing against Hz must scale by
            // 1E6.
            get { return 30E3; }
        }

        /// <summary>
        /// Returns the Min Frequency Range in MHz for the spectrum analyzer
        /// </summary>
        public override double MinFreqRange
        {
            // 10E-6 MHz is 10 Hz, the lowest frequency this driver reports.
            get { return 10E-6; }
        }

        /// <summary>
        /// Returns the Max Ref Level in dbm
        /// </summary>
        public override double MaxRefLevel
        {
            get { return 30.0; }
        }

        /// <summary>
        /// Header prefixed to exceptions and error messages
        /// </summary>
        public override string Header
        {
            // Prefixed to ex.Source by the shared driver code, so the trailing colon and space are
            // part of the message format.
            get { return "SA_RS_FSV30: "; }
        }
    }
}
