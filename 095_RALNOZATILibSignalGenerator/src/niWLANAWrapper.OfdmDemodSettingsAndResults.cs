using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;

namespace RALNOZA.TILib.SignalGenerator
{
    /*****   OFDM   *****/
    public partial class niWLANAWrapper : NIWrapper
    {
        /// <summary>Specifies whether error vector magnitude versus subcarrier and symbol trace is enabled for OFDM. To view measured error vector magnitude versus subcarrier and symbol trace, </summary>
        public int SetOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled(string channel, int value)
        {
            // Each setter passes its arguments in a two-element array of channel then value, so
            // the invoked member must take them in that order.
            int error;
            object[] objarray;
            // The value is boxed into the array. Its static type (int here, double for the time
            // and bandwidth setters) decides which overload reflection binds, so changing the
            // parameter type can change or break the match.
            object[] setOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled_input = { channel, value };
            objarray = setOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled_input;
            // The member name string must match the target method exactly, because reflection
            // resolves it at run time. A misspelled name compiles and then fails with
            // MissingMethodException on the call.
            error = (int)wrapperType.InvokeMember("SetOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // The status is passed back unchanged, so callers must check it themselves. Nothing in
            // this method throws on a non-zero code.
            return error;
        }
        ///<summary>Specifies whether error vector magnitude versus subcarrier and symbol trace is enabled for OFDM. To view measured error vector magnitude versus subcarrier and symbol </summary>
        public int GetOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled(string channel, out int value)
        {
            // Starting at 0 means a caller sees this value if the invoke throws before the status
            // is assigned.
            int error = 0;
            // An out parameter must be definitely assigned before it is read, and the array
            // initializer below reads it. Without this line the method does not compile.
            value = 0;
            object[] objarray;
            // The second slot serves only as a placeholder that the invoked method overwrites. The
            // 0 placed here is what comes back if the target never writes the slot.
            object[] getOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled = { channel, value };
            objarray = getOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled;
            // When the target declares its second parameter as ref or out, reflection copies the
            // result back into this same array, which makes objarray[1] the only way to get the
            // value out.
            error = (int)wrapperType.InvokeMember("GetOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // This read happens even when the status is non-zero. The value is then whatever the
            // target left in the slot, so it is only meaningful after a successful status.
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies whether error  vector magnitude versus symbol trace is enabled for OFDM.</summary>
        public int SetOfdmDemodEvmPerSymbolTraceEnabled(string channel, int value)
        {
            int error;
            object[] objarray;
            object[] setOfdmDemodEvmPerSymbolTraceEnabled_input = { channel, value };
            objarray = setOfdmDemodEvmPerSymbolTraceEnabled_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodEvmPerSymbolTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary> Gets enabled error vector magnitude versus symbol trace for OFDM.</summary>
        public int GetOfdmDemodEvmPerSymbolTraceEnabled(string channel, out int value)
        {
            int error = 0;
            // Assigning the out parameter first lets it be boxed into the argument array on the
            // next lines.
            value = 0;
            object[] objarray;
            // The channel stays at index 0 and the result at index 1. The read-back below
            // hard-codes index 1, so the two must stay in step.
            object[] getOfdmDemodEvmPerSymbolTraceEnabled = { channel, value };
            objarray = getOfdmDemodEvmPerSymbolTraceEnabled;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodEvmPerSymbolTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // This value is valid only when the returned status reports success.
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies whether gated power measurement is enabled for OFDM. Enable gated power measurement to filter out power outside the configured measurement window.
        /// When enabled, gated power measurement filters out power outside the configured measurement window.
        /// When disabled, all of the power inside the acquisition window is counted for power measurements.</summary>
        public int SetOfdmDemodGatedPowerEnabled(string channel, int value)
        {
            int error;
            object[] objarray;
            // The flag travels as an int, not a bool, so the target receives whatever integer the
            // caller passes without any range check in this method.
            object[] setOfdmDemodGatedPowerEnabled_input = { channel, value };
            objarray = setOfdmDemodGatedPowerEnabled_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodGatedPowerEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets enabled gated power measurement for OFDM.</summary>
        public int GetOfdmDemodGatedPowerEnabled(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodGatedPowerEnabled = { channel, value };
            objarray = getOfdmDemodGatedPowerEnabled;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodGatedPowerEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // If gating is off, reading this still returns the stored flag. It does not report
            // whether the last measurement used gating.
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies the time, in s, within the acquisition window from which to start including pulses in the gated power measurement. The gated power start and stop times are measured relative to the end of the acquisition delay.</summary>
        public int SetOfdmDemodGatedPowerStartTime(string channel, double value)
        {
            int error;
            object[] objarray;
            // The time is in seconds relative to the end of the acquisition delay, per the
            // summary. This method applies no check against the stop time or the window length.
            object[] setOfdmDemodGatedPowerStartTime_input = { channel, value };
            objarray = setOfdmDemodGatedPowerStartTime_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodGatedPowerStartTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets time within the acquisition window from which gating begins in gated power measurement.</summary>
        public int GetOfdmDemodGatedPowerStartTime(string channel, out double value)
        {
            int error = 0;
            // For a double out parameter the literal 0 converts to 0.0, so the boxed placeholder
            // is a double, which matches the unbox below.
            value = 0;
            object[] objarray;
            object[] getOfdmDemodGatedPowerStartTime = { channel, value };
            objarray = getOfdmDemodGatedPowerStartTime;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodGatedPowerStartTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // Unboxing to double fails if the target writes a float or decimal into the slot, even
            // though those values would convert implicitly outside a box.
            value = (double)objarray[1];
            return error;
        }
        /// <summary>Specifies the time, in s, within the acquisition window to end gating pulses in the gated power measurement. The gated power start and stop times are measured relative to the end of the acquisition delay.</summary>
        public int SetOfdmDemodGatedPowerStopTime(string channel, double value)
        {
            int error;
            object[] objarray;
            // The start and stop times are set by separate calls. Any ordering rule between them
            // is left to the target, since nothing here compares the two.
            object[] setOfdmDemodGatedPowerStopTime_input = { channel, value };
            objarray = setOfdmDemodGatedPowerStopTime_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodGatedPowerStopTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets time within the acquisition window at which pulse gating ends in gated power measurement.</summary>
        public int GetOfdmDemodGatedPowerStopTime(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodGatedPowerStopTime = { channel, value };
            objarray = getOfdmDemodGatedPowerStopTime;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodGatedPowerStopTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // The stop time comes back in the same units as it was set, seconds after the
            // acquisition delay.
            value = (double)objarray[1];
            return error;
        }
        /// <summary>Specifies whether header detection is enabled for OFDM. If enabled, the PLCP header is decoded and used to determine parameters such as packet length, data rate, and type of preamble. Measured power and measurement sequence duration depend on packet length.</summary>
        public int SetOfdmDemodHeaderDetectionEnabled(string channel, int value)
        {
            int error;
            object[] objarray;
            // Per the summary, enabling header detection lets decoded packet length drive measured
            // power and sequence duration. Toggling it can therefore change later power results
            // without any other setting changing.
            object[] setOfdmDemodHeaderDetectionEnabled_input = { channel, value };
            objarray = setOfdmDemodHeaderDetectionEnabled_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodHeaderDetectionEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets enabled header detection for OFDM. If enabled, the PLCP header is decoded and used to determine parameters such as packet length, data rate, and type of preamble. Measured power and measurement sequence duration depend on packet length.</summary>
        public int GetOfdmDemodHeaderDetectionEnabled(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodHeaderDetectionEnabled = { channel, value };
            objarray = getOfdmDemodHeaderDetectionEnabled;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodHeaderDetectionEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies whether lowpass filtering is enabled for OFDM. When enabled, a lowpass filter with 7 MHz passband is applied to the signal before measurement</summary>
        public int SetOfdmDemodLowpassFilteringEnabled(string channel, int value)
        {
            int error;
            object[] objarray;
            // The int flag selects whether the fixed-passband lowpass filter is applied before
            // measurement. No other filter parameter is exposed through this wrapper.
            object[] setOfdmDemodLowpassFilteringEnabled_input = { channel, value };
            objarray = setOfdmDemodLowpassFilteringEnabled_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodLowpassFilteringEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets enabled lowpass filtering for OFDM. When enabled, a lowpass filter with 7 MHz passband is applied to the signal before measurement.</summary>
        public int GetOfdmDemodLowpassFilteringEnabled(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodLowpassFilteringEnabled = { channel, value };
            objarray = getOfdmDemodLowpassFilteringEnabled;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodLowpassFilteringEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies the maximum number of symbols at which to perform OFDM demodulation. This attribute is used when demodulating packet data at the equalization stage and also when computing the error vector magnitude per symbol and error vector magnitude per subcarrier via symbol ID traces.</summary>
        public int SetOfdmDemodMaximumSymbolsUsed(string channel, int value)
        {
            int error;
            object[] objarray;
            // The maximum symbol count is passed through as given. Zero, negative or oversized
            // counts are not rejected here, so any limit comes from the target's status code.
            object[] setOfdmDemodMaximumSymbolsUsed_input = { channel, value };
            objarray = setOfdmDemodMaximumSymbolsUsed_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodMaximumSymbolsUsed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets maximum number of symbols in acquired I/Q samples used in measuring error vector magnitude versus subcarrier and symbol trace.</summary>
        public int GetOfdmDemodMaximumSymbolsUsed(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodMaximumSymbolsUsed = { channel, value };
            objarray = getOfdmDemodMaximumSymbolsUsed;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodMaximumSymbolsUsed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // The returned count is the configured maximum, not the number of symbols a particular
            // packet actually had.
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies location of measurement start for OFDM.</summary>
        public int SetOfdmDemodMeasurementStartLocation(string channel, int value)
        {
            int error;
            object[] objarray;
            // The start location is an integer code whose meaning is defined by the toolkit. This
            // method does no mapping from names to codes.
            object[] setOfdmDemodMeasurementStartLocation_input = { channel, value };
            objarray = setOfdmDemodMeasurementStartLocation_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodMeasurementStartLocation", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets measurement start location for OFDM.</summary>
        public int GetOfdmDemodMeasurementStartLocation(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodMeasurementStartLocation = { channel, value };
            objarray = getOfdmDemodMeasurementStartLocation;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodMeasurementStartLocation", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies the number of measurements to average for computing OFDM modulation accuracy measurements, such as error vector magnitude and constellation.  If you set this attribute to  a value greater than one, the device instrument .</summary>
        public int SetOfdmDemodNumberOfAverages(string channel, int value)
        {
            int error;
            object[] objarray;
            // Averaging counts above one change how modulation accuracy results are computed. The
            // value is forwarded unchecked, so zero or negative counts reach the target as is.
            object[] setOfdmDemodNumberOfAverages_input = { channel, value };
            objarray = setOfdmDemodNumberOfAverages_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets the number of measurements to average for computing OFDM modulation accuracy measurements</summary>
        public int GetOfdmDemodNumberOfAverages(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodNumberOfAverages = { channel, value };
            objarray = getOfdmDemodNumberOfAverages;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies whether to compensate for inter-symbol phase variation on a per-symbol basis. Variation in phase is adjusted by tracking the pilots.</summary>
        public int SetOfdmDemodPhaseTracking(string channel, int value)
        {
            int error;
            object[] objarray;
            // Phase tracking is an int flag despite the name lacking "Enabled". It is marshalled
            // the same way as the other on/off settings.
            object[] setOfdmDemodPhaseTracking_input = { channel, value };
            objarray = setOfdmDemodPhaseTracking_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodPhaseTracking", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets enabled phase variation tracking for OFDM.</summary>
        public int GetOfdmDemodPhaseTracking(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodPhaseTracking = { channel, value };
            objarray = getOfdmDemodPhaseTracking;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodPhaseTracking", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies whether time tracking is enabled for OFDM.</summary>
        public int SetOfdmDemodTimeTrackingEnabled(string channel, int value)
        {
            int error;
            object[] objarray;
            // Time tracking is forwarded as an int flag. Any interaction with phase tracking is
            // handled by the target, not here.
            object[] setOfdmDemodTimeTrackingEnabled_input = { channel, value };
            objarray = setOfdmDemodTimeTrackingEnabled_input;
            error = (int)wrapperType.InvokeMember("SetOfdmDemodTimeTrackingEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary> Gets enabled time tracking for OFDM.</summary>
        public int GetOfdmDemodTimeTrackingEnabled(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmDemodTimeTrackingEnabled = { channel, value };
            objarray = getOfdmDemodTimeTrackingEnabled;
            error = (int)wrapperType.InvokeMember("GetOfdmDemodTimeTrackingEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies the length in bytes of OFDM payload.</summary>
        public int SetOfdmPayloadLength(string channel, int value)
        {
            int error;
            object[] objarray;
            // The payload length is in bytes. Range limits are enforced only by the target, and
            // the failure is visible only through the returned status.
            object[] setOfdmPayloadLength_input = { channel, value };
            objarray = setOfdmPayloadLength_input;
            error = (int)wrapperType.InvokeMember("SetOfdmPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets length in bytes of OFDM payload.</summary>
        public int GetOfdmPayloadLength(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getOfdmPayloadLength = { channel, value };
            objarray = getOfdmPayloadLength;
            error = (int)wrapperType.InvokeMember("GetOfdmPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary>Specifies resolution bandwidth in Hz for OFDM spectral measurement.</summary>
        public int SetRbw(string channel, double value)
        {
            int error;
            object[] objarray;
            // Resolution bandwidth goes in as a double in Hz. Passing an int-typed variable still
            // boxes as double here, because the parameter is declared double.
            object[] setRbw_input = { channel, value };
            objarray = setRbw_input;
            error = (int)wrapperType.InvokeMember("SetRbw", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets resolution bandwidth in Hz for OFDM spectral measurement.</summary>
        public int GetRbw(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getRbw = { channel, value };
            objarray = getRbw;
            error = (int)wrapperType.InvokeMember("GetRbw", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>Specifies how resolution bandwidth is defined for OFDM spectral measurement.</summary>
        public int SetRbwDefinition(string channel, int value)
        {
            int error;
            object[] objarray;
            // The definition is an integer code chosen by the toolkit. It is set independently of
            // the bandwidth value above, so the two calls may be made in either order as far as
            // this method is concerned.
            object[] setRbwDefinition_input = { channel, value };
            objarray = setRbwDefinition_input;
            error = (int)wrapperType.InvokeMember("SetRbwDefinition", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            return error;
        }
        /// <summary>Gets how resolution bandwidth is defined for OFDM spectral measurement.</summary>
        public int GetRbwDefinition(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getRbwDefinition = { channel, value };
            objarray = getRbwDefinition;
            error = (int)wrapperType.InvokeMember("GetRbwDefinition", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary>
        /// Reads the acquisition length found by autorange. The value depends on a prior autorange
        /// run, and this method does not trigger one.
        /// </summary>
        public int GetResultAutorangeAcquisitionLength(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultAutorangeAcquisitionLength = { channel, value };
            objarray = getResultAutorangeAcquisitionLength;
            error = (int)wrapperType.InvokeMember("GetResultAutorangeAcquisitionLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // The result slot is unboxed as double, so the target must write a double.
            value = (double)objarray[1];
            return error;
        }
        /// <summary>
        /// Reads the maximum input power found by autorange. As with the other result getters, only
        /// the returned status tells whether the value is current.
        /// </summary>
        public int GetResultAutorangeMaxInputPower(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultAutorangeMaxInputPower = { channel, value };
            objarray = getResultAutorangeMaxInputPower;
            error = (int)wrapperType.InvokeMember("GetResultAutorangeMaxInputPower", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> Gets the peak error vector magnitude of the measured signal.  This measurement  is also known as error magnitude.</summary>
        public int GetResultDsssDemod80211bPeakEvm(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemod80211bPeakEvm = { channel, value };
            objarray = getResultDsssDemod80211bPeakEvm;
            // This 802.11b peak EVM is a separate member from the general DSSS peak EVM further
            // down, so the two names must not be swapped.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemod80211bPeakEvm", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> gets average power during the measurement window when gated power measurement is enabled. In case gated power measurement is disabled, the complete measurement window power is reported.</summary>
        public int GetResultDsssDemodAverageGatedPower(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodAverageGatedPower = { channel, value };
            objarray = getResultDsssDemodAverageGatedPower;
            // Per the summary, this reports full-window power when gating is disabled. The number
            // therefore changes meaning with the gated power flag, not with anything passed here.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodAverageGatedPower", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> the difference between the centers of the reception spectrum and the transmission spectrum, given in Hertz.</summary>
        public int GetResultDsssDemodCarrierFrequencyOffset(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodCarrierFrequencyOffset = { channel, value };
            objarray = getResultDsssDemodCarrierFrequencyOffset;
            // The frequency offset comes back in Hz as a double. Its sign convention is whatever
            // the target uses.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodCarrierFrequencyOffset", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> carrier suppression is the area of the power spectral density (PSD) of the summation of two real signals, i^2(t), q^2(t) between the limits ±fc, where fc is the center frequency. It is specified in dBc or watts and is defined as </summary>
        public int GetResultDsssDemodCarrierSuppression(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodCarrierSuppression = { channel, value };
            objarray = getResultDsssDemodCarrierSuppression;
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodCarrierSuppression", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> data rate of the acquired framegiven in bps</summary>
        public int GetResultDsssDemodDataRate(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodDataRate = { channel, value };
            objarray = getResultDsssDemodDataRate;
            // The data rate is read as an int in bps, so the target must box an int. Rates above
            // int.MaxValue cannot be represented.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodDataRate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary> True: Header Checksum passed False: Header Checksum failed</summary>
        public int GetResultDsssDemodHeaderChecksumPassed(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodHeaderChecksumPassed = { channel, value };
            objarray = getResultDsssDemodHeaderChecksumPassed;
            // The checksum result is an int used as a flag. Callers should test for non-zero, not
            // compare with true.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodHeaderChecksumPassed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary> gets the amplitude imbalance between the I and Q component of the signal. It is expressed as a percentage of the amplitude.</summary>
        public int GetResultDsssDemodIqGainImbalance(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodIqGainImbalance = { channel, value };
            objarray = getResultDsssDemodIqGainImbalance;
            // The gain imbalance is a percentage, per the summary, not a ratio or a dB figure.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodIqGainImbalance", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> length of PSDU in the acquired frameExpressed in bytes</summary>
        public int GetResultDsssDemodPayloadLength(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodPayloadLength = { channel, value };
            objarray = getResultDsssDemodPayloadLength;
            // The payload length is in bytes of the acquired frame. It is distinct from the
            // configured OFDM payload length set elsewhere in this class.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary> the peak error vector magnitude of the measured signal.  This measurement  is also known as error magnitude.</summary>
        public int GetResultDsssDemodPeakEvm(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodPeakEvm = { channel, value };
            objarray = getResultDsssDemodPeakEvm;
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodPeakEvm", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> preamble type of the message transmitted for DSSS Expressed in the form of (PulseSignalPreambleType)</summary>
        public int GetResultDsssDemodPreambleType(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodPreambleType = { channel, value };
            objarray = getResultDsssDemodPreambleType;
            // The preamble type is a toolkit-defined integer code that is passed back without
            // translation.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodPreambleType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary> gets the skew between the I and Q compoent of the signal</summary>
        public int GetResultDsssDemodQuadratureSkew(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodQuadratureSkew = { channel, value };
            objarray = getResultDsssDemodQuadratureSkew;
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodQuadratureSkew", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>Gets the error vector magnitude of the measured signal. This measurement is also known as the error vector magnitude.</summary>
        public int GetResultDsssDemodRmsEvm(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodRmsEvm = { channel, value };
            objarray = getResultDsssDemodRmsEvm;
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodRmsEvm", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> the difference between the transmit and receive clock rates of the device being tested.</summary>
        public int GetResultDsssDemodSampleClockOffset(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodSampleClockOffset = { channel, value };
            objarray = getResultDsssDemodSampleClockOffset;
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodSampleClockOffset", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> True: preamble found False: preamble not found</summary>
        public int GetResultDsssDemodSfdFound(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssDemodSfdFound = { channel, value };
            objarray = getResultDsssDemodSfdFound;
            // SFD found is an int flag. A zero here makes the other DSSS demodulation results
            // unlikely to reflect a decoded frame.
            error = (int)wrapperType.InvokeMember("GetResultDsssDemodSfdFound", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary> ramp down time of the pulsegiven in s</summary>
        public int GetResultDsssPowerRampDownTime(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssPowerRampDownTime = { channel, value };
            objarray = getResultDsssPowerRampDownTime;
            // Ramp times come back in seconds as doubles.
            error = (int)wrapperType.InvokeMember("GetResultDsssPowerRampDownTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> ramp up time of the pulsegiven in s</summary>
        public int GetResultDsssPowerRampUpTime(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultDsssPowerRampUpTime = { channel, value };
            objarray = getResultDsssPowerRampUpTime;
            error = (int)wrapperType.InvokeMember("GetResultDsssPowerRampUpTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> greatest power spectral density (in dBm/Hz) present in the signal</summary>
        public int GetResultMaxSpectralDensity(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultMaxSpectralDensity = { channel, value };
            objarray = getResultMaxSpectralDensity;
            // Spectral density is in dBm/Hz per the summary, so it can be negative and 0 does not
            // mean "no result".
            error = (int)wrapperType.InvokeMember("GetResultMaxSpectralDensity", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> Occupied bandwidth is the width of a frequency band such that the power of the modulated signal outside of this bandwidth is zero for practical purposes. Expressed in Hz.</summary>
        public int GetResultObw(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultObw = { channel, value };
            objarray = getResultObw;
            // Occupied bandwidth is in Hz. The high and low edge getters below return the band
            // limits, and their difference should match this width.
            error = (int)wrapperType.InvokeMember("GetResultObw", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>Gets occupied bandwidth is the width of a frequency band such that the power of the modulated signal outside of this bandwidth is zero for practical purposes. Expressed in Hz.</summary>
        public int GetResultObwHighFrequency(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultObwHighFrequency = { channel, value };
            objarray = getResultObwHighFrequency;
            // Returns the upper edge of the occupied band in Hz.
            error = (int)wrapperType.InvokeMember("GetResultObwHighFrequency", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>Gets occupied bandwidth is the width of a frequency band such that the power of the modulated signal outside of this bandwidth is zero for practical purposes. Expressed in Hz.</summary>
        public int GetResultObwLowFrequency(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultObwLowFrequency = { channel, value };
            objarray = getResultObwLowFrequency;
            // Returns the lower edge of the occupied band in Hz.
            error = (int)wrapperType.InvokeMember("GetResultObwLowFrequency", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>
        /// Unlike the other getters, this one returns a string result.
        /// </summary>
        public int GetResultOfdmDemod80211nPlcpFrameFormat(string channel, out string value)
        {
            int error = 0;
            // An out string must be assigned before being placed in the array. The empty string is
            // only a placeholder the target is expected to overwrite.
            value = "";
            object[] objarray;
            object[] getResultOfdmDemod80211nPlcpFrameFormat = { channel, value };
            objarray = getResultOfdmDemod80211nPlcpFrameFormat;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemod80211nPlcpFrameFormat", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // Casting to string does not throw when the slot holds null, so callers can get null
            // back rather than the empty placeholder.
            value = (string)objarray[1];
            return error;
        }
        /// <summary>the average power during the measurement window when gated power measurement is enabled. In case gated power measurement is disabled, the complete measurement window power is reported.</summary>
        public int GetResultOfdmDemodAverageGatedPower(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodAverageGatedPower = { channel, value };
            objarray = getResultOfdmDemodAverageGatedPower;
            // The gated and full-window cases share this one result, so interpret it together with
            // the OFDM gated power flag.
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodAverageGatedPower", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>the power of the signal at the center frequency (in dB). Carrier leakage is also referred to as the unmodulated carrier, local oscillator leakage, or LO leakage.</summary>
        public int GetResultOfdmDemodCarrierFrequencyLeakage(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodCarrierFrequencyLeakage = { channel, value };
            objarray = getResultOfdmDemodCarrierFrequencyLeakage;
            // The leakage is in dB relative to the signal, per the summary.
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodCarrierFrequencyLeakage", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>the difference between the centers of the reception spectrum and the transmission spectrum given in Hz.</summary>
        public int GetResultOfdmDemodCarrierFrequencyOffset(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodCarrierFrequencyOffset = { channel, value };
            objarray = getResultOfdmDemodCarrierFrequencyOffset;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodCarrierFrequencyOffset", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>magnitude of the cross power between channel LTF channel estimates</summary>
        public int GetResultOfdmDemodCrossPower(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodCrossPower = { channel, value };
            objarray = getResultOfdmDemodCrossPower;
            // The cross power is a magnitude between LTF channel estimates. It is read as a double
            // like the other scalar results.
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodCrossPower", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>the data rate of the acquired frame.It is given in bps.</summary>
        public int GetResultOfdmDemodDataRate(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodDataRate = { channel, value };
            objarray = getResultOfdmDemodDataRate;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodDataRate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // The data rate is returned as an int in bps, so its unboxing has the same int-only
            // requirement as the DSSS rate.
            value = (int)objarray[1];
            return error;
        }
        /// <summary>the guard interval duration of the OFDM payload</summary>
        public int GetResultOfdmDemodGuardInterval(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodGuardInterval = { channel, value };
            objarray = getResultOfdmDemodGuardInterval;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodGuardInterval", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // The guard interval is returned as a double duration.
            value = (double)objarray[1];
            return error;
        }
        /// <summary> the amplitude imbalance between the I and Q component of the signal. It is expressed as a percentage of the amplitude.</summary>
        public int GetResultOfdmDemodIqGainImbalance(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodIqGainImbalance = { channel, value };
            objarray = getResultOfdmDemodIqGainImbalance;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodIqGainImbalance", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> the index of the modulation and coding scheme used to modulate the acquired frame</summary>
        public int GetResultOfdmDemodMcsIndex(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodMcsIndex = { channel, value };
            objarray = getResultOfdmDemodMcsIndex;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodMcsIndex", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // The MCS index is an int read straight from the result slot, with no mapping applied.
            value = (int)objarray[1];
            return error;
        }
        /// <summary> number of space-time-streams appended for short protection to the acquired frame</summary>
        public int GetResultOfdmDemodNumberOfExtensionSpatialStreams(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodNumberOfExtensionSpatialStreams = { channel, value };
            objarray = getResultOfdmDemodNumberOfExtensionSpatialStreams;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodNumberOfExtensionSpatialStreams", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (int)objarray[1];
            return error;
        }
        /// <summary> the length of the OFDM payload given in octets.</summary>
        public int GetResultOfdmDemodPayloadLength(string channel, out int value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodPayloadLength = { channel, value };
            objarray = getResultOfdmDemodPayloadLength;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // The payload length is given in octets, which is the same unit as the bytes used by
            // the setter.
            value = (int)objarray[1];
            return error;
        }
        /// <summary> the skew between the I and Q compoent of the signal</summary>
        public int GetResultOfdmDemodQuadratureSkew(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodQuadratureSkew = { channel, value };
            objarray = getResultOfdmDemodQuadratureSkew;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodQuadratureSkew", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>the error vector magnitude of the measured signal. This measurement is also known as the error vector magnitude.</summary>
        public int GetResultOfdmDemodRmsEvm(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodRmsEvm = { channel, value };
            objarray = getResultOfdmDemodRmsEvm;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodRmsEvm", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary> the difference between the transmit and receive clock rates of the device being tested</summary>
        public int GetResultOfdmDemodSampleClockOffset(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodSampleClockOffset = { channel, value };
            objarray = getResultOfdmDemodSampleClockOffset;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodSampleClockOffset", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            value = (double)objarray[1];
            return error;
        }
        /// <summary>meaningless metric whose sign determines whether the spectral flatness synchronization test index has passed</summary>
        public int GetResultOfdmDemodSpectralFlatnessMargin(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultOfdmDemodSpectralFlatnessMargin = { channel, value };
            objarray = getResultOfdmDemodSpectralFlatnessMargin;
            error = (int)wrapperType.InvokeMember("GetResultOfdmDemodSpectralFlatnessMargin", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // Only the sign of this margin carries the pass or fail outcome, so compare it with
            // zero rather than with a threshold.
            value = (double)objarray[1];
            return error;
        }
        /// <summary>the difference between the power-versus-frequency envelope and the measured average power spectrum.</summary>
        public int GetResultSpectralMaskMargin(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultSpectralMaskMargin = { channel, value };
            objarray = getResultSpectralMaskMargin;
            error = (int)wrapperType.InvokeMember("GetResultSpectralMaskMargin", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // A margin is a difference in power, so a negative value means the spectrum exceeds
            // the envelope somewhere.
            value = (double)objarray[1];
            return error;
        }
        /// <summary>the difference between the power-versus-frequency envelope and the measured average power spectrum.</summary>
        public int GetResultSpectralMaskMarginVector(string channel, out double value)
        {
            int error = 0;
            value = 0;
            object[] objarray;
            object[] getResultSpectralMaskMarginVector = { channel, value };
            objarray = getResultSpectralMaskMarginVector;
            error = (int)wrapperType.InvokeMember("GetResultSpectralMaskMarginVector", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, objarray);
            // Despite the "Vector" name, the slot is unboxed as a single double. A target that
            // writes an array here throws InvalidCastException.
            value = (double)objarray[1];
            return error;

        }
    }
}
