using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;

namespace RALNOZA.TILib.WCNTester
{
    public partial class niWLANAWrapper : NIWrapper
    {

        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Configures all hardware setting per the signal configuration associated with the given the channel to prepare for a measurement.
         * 
         * @param rFSASession The instrument handle you obtain from niRFSA_init or niRFSA_InitWithOptions that identifies a particular instrument session.  
         * 
         * Default Value: None
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param samplesPerRecord Specifies the actual number of samples per record that the device will acquire.
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int RFSAConfigureHardware(HandleRef rFSASession, string hardwareChannelString, out Int64 samplesPerRecord)
        {
            // The toolkit's status code is returned unchanged; no value is checked or translated
            // in this wrapper.
            int result = 0;
            samplesPerRecord = 0;

            // InvokeMember writes by-ref and out results back into this array, not into the local,
            // so the initial zero only fixes the boxed type the target overload is matched
            // against.
            object[] args = { rFSASession, hardwareChannelString, samplesPerRecord };
            // The target is found by name at run time, so a renamed or missing toolkit method only
            // fails here, with an exception rather than a status code.
            result = (int)wrapperType.InvokeMember(
                 "RFSAConfigureHardware",
                 BindingFlags.InvokeMethod,
                 null,
                 wrapperObject,
                 args);

            // Read the output back from the args slot; the local samplesPerRecord still holds the
            // zero it was seeded with.
            samplesPerRecord = (Int64)args[2];
            return result;
        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Returns the margin to the spectral mask. 
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetSpectralMaskMargin(string channelString, out double value)
        {
            int result = 0;
            value = 0;
            // The out parameter must be assigned before it can be boxed, so it is zeroed first;
            // the toolkit's value comes back through args[1].
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "GetSpectralMaskMargin",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            // The unboxing cast requires the toolkit to return a double in this slot; any other
            // boxed type throws InvalidCastException.
            value = (double)args[1];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Returns the frequency offsets that are in the spectral mask, starting with the lowest frequency defined in the mask. 
         * 
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param dataArray [out] 
         * 
         * 
         * Default Value: None
         * @param dataArraySize [in] 
         * 
         * 
         * Default Value: None
         * @param actualNumDataArrayElements [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetSpectralMaskMarginFrequencyVector(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            // The caller's array is passed by reference inside args, so the toolkit fills the same
            // array in place; only the element count is copied back out.
            object[] args = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };
            result = (int)wrapperType.InvokeMember(
                "GetSpectralMaskMarginFrequencyVector",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            // The element count sits in the last slot; the index follows the order of the args
            // array, so reordering args means updating this index too.
            actualNumDataArrayElements = (int)args[3];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Returns the power spectral density vector of the signal under test after correction for the video bandwidth. The frequency offsets are from GetSpectralMaskMarginFrequencyVector. The unit of the power spectral density is in dBm/Hz. The parameters dataArraySize and actualNumDataArrayElements are used as a pair to specify and return the actual number of elements. 
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param dataArray [out] 
         * 
         * 
         * Default Value: None
         * @param dataArraySize [in] 
         * 
         * 
         * Default Value: None
         * @param actualNumDataArrayElements [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetSpectralMaskMarginPowerSpectralDensityVector(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            // dataArray and dataArraySize travel as a pair; the array should hold at least
            // dataArraySize elements for the toolkit to fill.
            object[] args = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };
            result = (int)wrapperType.InvokeMember(
                "GetSpectralMaskMarginPowerSpectralDensityVector",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            // The count returned here is what the caller should use to read dataArray, not the
            // array's own length.
            actualNumDataArrayElements = (int)args[3];
            return result;
        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Returns the frequency offsets that are in the spectral mask, starting with the lowest frequency defined in the mask. 
         * 
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param dataArray [out] 
         * 
         * 
         * Default Value: None
         * @param dataArraySize [in] 
         * 
         * 
         * Default Value: None
         * @param actualNumDataArrayElements [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetSpectralMaskFrequencyOffsetsUsed(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            // Same in-place fill pattern as the other vector getters: array filled by the toolkit,
            // count read from args[3].
            object[] args = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };
            result = (int)wrapperType.InvokeMember(
                "GetSpectralMaskFrequencyOffsetsUsed",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            actualNumDataArrayElements = (int)args[3];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Returns the power offsets of the spectral mask relative to the fundamental component.  
         * 
         * This function should return a negative number for elements in the spectral mask below the fundamental, so the output 
         * power can be plotted on a graph. 
         * 
         * For example, when plotting spectral masks for a standard like 802.11a, the power values are expected to be as follows: 
         * -50 dBr for any frequency below -30 MHz 
         * -28 dBr for any frequency from -20 MHz to -30 MHz 
         * 0 dBr for any frequency from -11 MHz to 11 MHz 
         * -28 dBr for any frequency from 20 MHz to 30 MHz 
         * -50 dBr for any frequency above 30 MHz. 
         * 
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param dataArray [out] 
         * 
         * 
         * Default Value: None
         * @param dataArraySize [in] 
         * 
         * 
         * Default Value: None
         * @param actualNumDataArrayElements [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetSpectralMaskPowerOffsetsUsed(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            // The power offsets returned here line up element by element with the frequency
            // offsets from GetSpectralMaskFrequencyOffsetsUsed when both use the same
            // channelString.
            object[] args = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };
            result = (int)wrapperType.InvokeMember(
                "GetSpectralMaskPowerOffsetsUsed",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            actualNumDataArrayElements = (int)args[3];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Returns the result of the actual spectral mask compliance measurement. The spectral mask for the currently configured wireless signal is 
         * checked. The function returns a -1 if spectral mask is compliant with the current configuration. If the spectral 
         * mask is not compliant with the current configuration the function returns the power in W by which the mask was 
         * exceeded. 
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetResultSpectralMaskViolation(string channelString, out double value)
        {
            int result = 0;
            value = 0;
            // Per the header, the value returned is -1 when the mask is met, otherwise the excess
            // power, so callers should test for -1 before treating it as a power.
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "GetResultSpectralMaskViolation",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            value = (double)args[1];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Returns all margins to the spectral mask. 
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param dataArray [out] 
         * 
         * 
         * Default Value: None
         * @param dataArraySize [in] 
         * 
         * 
         * Default Value: None
         * @param actualNumDataArrayElements [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetSpectralMaskMarginVector(string channelString, double[] dataArray, int dataArraySize, out int actualNumDataArrayElements)
        {
            int result = 0;
            actualNumDataArrayElements = 0;
            // Count comes back in args[3]; the margins are written into the caller's dataArray.
            object[] args = { channelString, dataArray, dataArraySize, actualNumDataArrayElements };
            result = (int)wrapperType.InvokeMember(
                "GetSpectralMaskMarginVector",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            actualNumDataArrayElements = (int)args[3];
            return result;

        }


        /**
         * [C function - FUNCTION MISSING FROM .h] 
         * 
         * 
         * @param channelString 
         * 
         * Default Value: ""
         * @param time [out] 
         * 
         * 
         * Default Value: None
         * @param preambleFrequencyError [out] 
         * 
         * 
         * Default Value: None
         * @param dataArraySize [in] 
         * 
         * 
         * Default Value: None
         * @param actualArraySize [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetCurrentIterationOFDMDemodPreambleFrequencyErrorTrace(string channelString, double[] time, double[] preambleFrequencyError, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            actualArraySize = 0;
            // Two output arrays share one dataArraySize, so both time and preambleFrequencyError
            // should be sized to it.
            object[] args = { channelString, time, preambleFrequencyError, dataArraySize, actualArraySize };
            result = (int)wrapperType.InvokeMember(
                "GetCurrentIterationOFDMDemodPreambleFrequencyErrorTrace",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            // actualArraySize is the fifth argument, hence index 4.
            actualArraySize = (int)args[4];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * 
         * @param channelString Selects the target named signal. For a basic configuration, the recommended default value is "". For a user-defined configuration, 
         * you obtain the value from the Name property. 
         * 
         * Default Value: ""
         * @param index 
         * 
         * 
         * Default Value: None
         * @param CPEMagnitude 
         * 
         * 
         * Default Value: None
         * @param CPEPhase 
         * 
         * 
         * Default Value: None
         * @param dataArraySize The number of elements in the following arrays. By convention, pass in 0 to get the 
         * actual number of samples in the current acquisition and pass that value to the array after your 
         * initial call to the function. By convention, if dataArraySize does not equal the actual number 
         * of samples in the current acqusition, no data is returned and actualArraySize is set to -400. 
         * 
         * Default Value: None
         * @param actualArraySize The number of elements returned in the the following arrays. 
         * actualArraySize is equal to the number of samples in the current acquisition. 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetCurrentIterationOFDMDemodCommonPilotErrorTrace(string channelString, int[] index, double[] CPEMagnitude, double[] CPEPhase, int dataArraySize, out int actualArraySize)
        {
            // Per the header, pass dataArraySize 0 first to learn the sample count, then call
            // again with arrays of that size; a mismatched size returns no data and
            // actualArraySize -400.
            int result = 0;
            actualArraySize = 0;
            // index, CPEMagnitude and CPEPhase are filled in place and all must be sized to
            // dataArraySize.
            object[] args = { channelString, index, CPEMagnitude, CPEPhase, dataArraySize, actualArraySize };
            result = (int)wrapperType.InvokeMember(
                "GetCurrentIterationOFDMDemodCommonPilotErrorTrace",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            // actualArraySize is the sixth argument, hence index 5.
            actualArraySize = (int)args[5];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * 
         * @param channelString Selects the target named signal. For a basic configuration, the recommended default value is "". For a user-defined configuration, 
         * you obtain the value from the Name property. 
         * 
         * Default Value: ""
         * @param f0 
         * 
         * 
         * Default Value: None
         * @param df 
         * 
         * 
         * Default Value: None
         * @param phaseNoisePSD [out] 
         * 
         * 
         * Default Value: None
         * @param dataArraySize The number of elements in the following arrays. By convention, pass in 0 to get the actual number of samples in the current acquisition and pass that value to the array after your initial call to the function. By convention, if dataArraySize does not equal the actual number of samples in the current acqusition, no data is returned and actualArraySize is set to -400. 
         * 
         * Default Value: None
         * @param actualArraySize The number of elements returned in the the following arrays. actualArraySize is equal to the number of samples in the current acquisition. 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetCurrentIterationOFDMDemodPhaseNoisePSDTrace(string channelString, out double f0, out double df, double[] phaseNoisePSD, int dataArraySize, out int actualArraySize)
        {
            int result = 0;
            f0 = 0;
            df = 0;
            actualArraySize = 0;
            // f0 and df are boxed as zeros and replaced from args[1] and args[2]; phaseNoisePSD is
            // filled in place between them.
            object[] args = { channelString, f0, df, phaseNoisePSD, dataArraySize, actualArraySize };
            result = (int)wrapperType.InvokeMember(
                "GetCurrentIterationOFDMDemodPhaseNoisePSDTrace",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            // All three outputs are copied back from their slots, since the locals still hold the
            // zeros they were seeded with.
            f0 = (double)args[1];
            df = (double)args[2];
            actualArraySize = (int)args[5];

            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Specifies whether demodulation of 802.11ac packets with A-MPDU content is enabled or disabled.
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int Get80211AcAmpduEnabled(string channelString, out int value)
        {
            int result = 0;
            value = 0;
            // The flag is a boxed int, not a bool, so the toolkit must return an int in args[1] or
            // the unboxing cast throws.
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "Get80211AcAmpduEnabled",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            value = (int)args[1];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Specifies whether demodulation of 802.11ac packets with A-MPDU content is enabled or disabled.
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int Set80211AcAmpduEnabled(string channelString, int value)
        {
            int result = 0;
            // Setters have no outputs, so nothing is read back from args; only the status code is
            // returned.
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "Set80211AcAmpduEnabled",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Specifies whether the carrier frequency offset is estimated during demodulation.
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetOFDMDemodCarrierFrequencyOffsetEstimationEnabled(string channelString, out int value)
        {
            int result = 0;
            // The estimation flag is an int here, not a bool, to match the toolkit signature being
            // called.
            value = 0;
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "GetOFDMDemodCarrierFrequencyOffsetEstimationEnabled",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            value = (int)args[1];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Specifies whether the carrier frequency offset is estimated during demodulation.
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int SetOFDMDemodCarrierFrequencyOffsetEstimationEnabled(string channelString, int value)
        {
            int result = 0;
            // The int value is passed as given; no range or zero/nonzero check happens in this
            // wrapper.
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "SetOFDMDemodCarrierFrequencyOffsetEstimationEnabled",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Specifies whether the sample clock offset is estimated during demodulation.
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetOFDMDemodSampleClockOffsetEstimationEnabled(string channelString, out int value)
        {
            int result = 0;
            value = 0;
            // The flag is read back from args[1] after the call returns.
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "GetOFDMDemodSampleClockOffsetEstimationEnabled",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            value = (int)args[1];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Specifies whether the sample clock offset is estimated during demodulation.
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int SetOFDMDemodSampleClockOffsetEstimationEnabled(string channelString, int value)
        {
            int result = 0;
            // Only the status code reports whether the setting was accepted.
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "SetOFDMDemodSampleClockOffsetEstimationEnabled",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Specifies whether the IQ Gain imbalance is estimation estimated during OFDM demodulation.
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value [out] 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int GetOFDMDemodIQGainImbalanceEstimationEnabled(string channelString, out int value)
        {
            int result = 0;
            value = 0;
            // The flag is read back from args[1]; the local zero is replaced.
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "GetOFDMDemodIQGainImbalanceEstimationEnabled",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            value = (int)args[1];
            return result;

        }


        /**
         * [C function - MODIFIED SIGNATURE] 
         * 
         * Specifies whether the IQ Gain imbalance is estimation estimated during OFDM demodulation.
         * 
         * @param channelString Selects the target named signal. 
         * 
         * Default Value: ""
         * @param value 
         * 
         * 
         * Default Value: None
         * 
         * @return int 
         */
        public int SetOFDMDemodIQGainImbalanceEstimationEnabled(string channelString, int value)
        {
            int result = 0;
            // The status code is the only feedback from this setter.
            object[] args = { channelString, value };
            result = (int)wrapperType.InvokeMember(
                "SetOFDMDemodIQGainImbalanceEstimationEnabled",
                BindingFlags.InvokeMethod,
                null,
                wrapperObject,
                args);

            return result;

        }

    }
}
