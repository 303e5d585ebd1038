/*
 * Forwards WLAN analysis calls by name, through reflection, to a toolkit object held in
 * wrapperObject, whose type is wrapperType. Each method packs its arguments into an object array
 * in the callee's parameter order and calls InvokeMember with the callee's method name. It then
 * copies any out values back from fixed slots of that same array, because reflection writes
 * by-reference results into the argument array. Mirror types on this side are first translated
 * into the loaded assembly's own types: attribute enums by member name, and complex sample arrays
 * through MirrorCopy. The int that the callee returns is handed back to the caller unchanged.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;

    public partial class niWLANAWrapper : RALNOZA.TILib.SignalGenerator.NIWrapper
    {
        public int GetOFDMDemodCommonPilotErrorRMS(string channelString, out double value)
        {
            int num = 0;
            value = 0d;
            // The value boxed into slot 1 is only a placeholder. When the callee declares that
            // parameter by reference, reflection replaces slot 1 after the call, and the unboxing
            // cast reads it back. If the callee leaves a value of any other type there, that cast
            // throws InvalidCastException.
            object[] objArray = new object[] { channelString, value };
            // InvokeMember with a null binder looks for a public instance method of this exact,
            // case-sensitive name whose parameters fit the runtime types in the array. A wrong
            // name or a wrong argument shape throws MissingMethodException instead of returning a
            // code, and an exception inside the callee arrives wrapped in
            // TargetInvocationException.
            num = (int) this.wrapperType.InvokeMember("GetOFDMDemodCommonPilotErrorRMS", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (double) objArray[1];
            return num;
        }

        public int GetOFDMDemodSpectralFlatnessMarginSubcarrierIndex(string channelString, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channelString, value };
            num = (int) this.wrapperType.InvokeMember("GetOFDMDemodSpectralFlatnessMarginSubcarrierIndex", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            // Same single-out pattern as the double getter above, but slot 1 must hold a boxed int
            // for the cast to succeed.
            value = (int) objArray[1];
            return num;
        }

        public int GetOFDMDemodNumberOfOFDMSymbols(string channelString, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channelString, value };
            num = (int) this.wrapperType.InvokeMember("GetOFDMDemodNumberOfOFDMSymbols", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int GetOFDMDemodAggregation(string channelString, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channelString, value };
            num = (int) this.wrapperType.InvokeMember("GetOFDMDemodAggregation", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int GetOFDMDemodShortGuardIntervalB1Bit(string channelString, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channelString, value };
            num = (int) this.wrapperType.InvokeMember("GetOFDMDemodShortGuardIntervalB1Bit", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        /// <summary>
        /// Setters pass their value as input only and read nothing back from the array, so the
        /// returned int is the only sign of whether the callee accepted the value.
        /// </summary>
        public int SetFecCodingType(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetFecCodingType", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        /// <summary>
        /// Counterpart getter of SetFecCodingType. It follows the single-out pattern and reads the
        /// value from slot 1 after the call.
        /// </summary>
        public int GetFecCodingType(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetFecCodingType", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int SetStbcIndex(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetStbcIndex", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetStbcIndex(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetStbcIndex", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        /// <summary>
        /// Trace-enable flags travel as int in both directions. No bool conversion is made here, so
        /// callers pass and receive whatever integer encoding the callee uses.
        /// </summary>
        public int SetOfdmDemodAllTracesEnabled(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetOfdmDemodAllTracesEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetOfdmDemodAllTracesEnabled(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetOfdmDemodAllTracesEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int SetOfdmDemodChannelFrequencyResponseTraceEnabled(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetOfdmDemodChannelFrequencyResponseTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetOfdmDemodChannelFrequencyResponseTraceEnabled(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetOfdmDemodChannelFrequencyResponseTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int SetOfdmDemodSpectralFlatnessTraceEnabled(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetOfdmDemodSpectralFlatnessTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetOfdmDemodSpectralFlatnessTraceEnabled(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetOfdmDemodSpectralFlatnessTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int SetOfdmDemodDecodedBitsTraceEnabled(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetOfdmDemodDecodedBitsTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetOfdmDemodDecodedBitsTraceEnabled(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetOfdmDemodDecodedBitsTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        /// <summary>
        /// The timing adjustment is boxed as a double, unlike the int flags around it. The callee's
        /// parameter must accept a boxed double for the binder to select it.
        /// </summary>
        public int SetOfdmDemodSymbolTimingAdjustment(string channel, double value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetOfdmDemodSymbolTimingAdjustment", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        /// <summary>
        /// Getter for the timing adjustment. Slot 1 starts as boxed 0.0 and is unboxed as double
        /// after the call.
        /// </summary>
        public int GetOfdmDemodSymbolTimingAdjustment(string channel, out double value)
        {
            int num = 0;
            value = 0d;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetOfdmDemodSymbolTimingAdjustment", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (double) objArray[1];
            return num;
        }

        public int SetOfdmDemodCfoEstimationMethod(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetOfdmDemodCfoEstimationMethod", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetOfdmDemodCfoEstimationMethod(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetOfdmDemodCfoEstimationMethod", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int SetDsssDemodDecodedBitsTraceEnabled(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("SetDsssDemodDecodedBitsTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetDsssDemodDecodedBitsTraceEnabled(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetDsssDemodDecodedBitsTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        /// <summary>
        /// Result getters only read. None of them takes a value in, and each depends on the callee
        /// already holding results for the channel string passed.
        /// </summary>
        public int GetResultDsssDemod80211bPeakEvm2007(string channel, out double value)
        {
            int num = 0;
            value = 0d;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultDsssDemod80211bPeakEvm2007", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (double) objArray[1];
            return num;
        }

        public int GetResultOfdmDemodFecCodingType(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodFecCodingType", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int GetResultOfdmDemodNotSoundingBit(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodNotSoundingBit", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int GetResultOfdmDemodStbcIndex(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodStbcIndex", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int GetResultOfdmDemodHeaderParityPassed(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodHeaderParityPassed", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int GetResultOfdmDemodDsssofdmHeaderCrcPassed(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodDsssofdmHeaderCrcPassed", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        /// <summary>
        /// The effective rate comes back as a double, so this is one of the few result getters that
        /// uses the double unboxing cast.
        /// </summary>
        public int GetResultOfdmDemodEffectiveDataRate(string channel, out double value)
        {
            int num = 0;
            value = 0d;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodEffectiveDataRate", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (double) objArray[1];
            return num;
        }

        public int GetResultOfdmDemodMacFrameCheckSequencePassed(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodMacFrameCheckSequencePassed", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int GetResultDsssDemodMacFrameCheckSequencePassed(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetResultDsssDemodMacFrameCheckSequencePassed", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        /// <summary>
        /// The leading underscore is part of the name passed to InvokeMember. The lookup is
        /// case-sensitive and exact, so the string must match the callee's member character for
        /// character.
        /// </summary>
        public int Set_80211nPlcpFrameFormat(string channel, int value)
        {
            int num = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("Set_80211nPlcpFrameFormat", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int Get_80211nPlcpFrameFormat(string channel, out int value)
        {
            int num = 0;
            value = 0;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("Get_80211nPlcpFrameFormat", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (int) objArray[1];
            return num;
        }

        public int GetAcquisitionLength(string channel, out double value)
        {
            int num = 0;
            value = 0d;
            object[] objArray = new object[] { channel, value };
            num = (int) this.wrapperType.InvokeMember("GetAcquisitionLength", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            value = (double) objArray[1];
            return num;
        }

        /// <summary>
        /// Calls the callee's get_Handle accessor as an ordinary method. The null argument array is
        /// treated by reflection as a call with no arguments.
        /// </summary>
        public HandleRef get_Handle()
        {
            // This default HandleRef is overwritten by the unboxed result. If the callee returns
            // anything other than a HandleRef, the cast throws.
            HandleRef ref2 = new HandleRef();
            object[] objArray = null;
            ref2 = (HandleRef) this.wrapperType.InvokeMember("get_Handle", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return ref2;
        }

        /// <summary>
        /// The toolkit array type is found by its full name in the loaded assembly. If the name is
        /// not found, GetType returns null and building the toolkit array throws.
        /// </summary>
        public int AnalyzeIQComplexF64(double t0, double dt, niComplexNumberMirror[] data, int numberofSamples, int reset, out int averagingDone)
        {
            int num = 0;
            Type type = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber[]");
            // GetElementType turns the looked-up array type into its element type.
            // MirrorCopy.ToDriverArray uses that element type to build the driver-side array,
            // which is passed to the callee in place of data.
            object driverArray = MirrorCopy.ToDriverArray(type.GetElementType(), data);
            averagingDone = 0;
            // The arguments run t0, dt, samples, sample count, reset, averagingDone, so the out
            // value sits at index 5. Inserting or moving an argument would shift that index and
            // the read-back below.
            object[] objArray = new object[] { t0, dt, driverArray, numberofSamples, reset, averagingDone };
            num = (int) this.wrapperType.InvokeMember("AnalyzeIQComplexF64", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            averagingDone = (int) objArray[5];
            return num;
        }

        public int AnalyzeMIMOIQComplexF64(double[] t0, double[] dt, niComplexNumberMirror[] waveforms, int numberofRxChains, int numberofSamplesInEachWfm, int reset, out int averagingDone)
        {
            int num = 0;
            Type type = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber[]");
            // The conversion matches the single-chain version: the array type is looked up by
            // name, reduced to its element type, and the mirror waveforms are converted through
            // MirrorCopy.
            object driverArray = MirrorCopy.ToDriverArray(type.GetElementType(), waveforms);
            averagingDone = 0;
            // Here t0 and dt are arrays, and an extra chain-count argument precedes the sample
            // count. That pushes averagingDone to index 6.
            object[] objArray = new object[] { t0, dt, driverArray, numberofRxChains, numberofSamplesInEachWfm, reset, averagingDone };
            num = (int) this.wrapperType.InvokeMember("AnalyzeMIMOIQComplexF64", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            averagingDone = (int) objArray[6];
            return num;
        }

        public int AnalyzeMIMOPowerSpectrum(double[] f0, double[] df, double[] powerSpectra, int numberofRxChains, int numofSamplesInEachSpectrum)
        {
            int num = 0;
            // Every argument is an input, so the array is not read after the call. Only the
            // returned int comes back.
            object[] objArray = new object[] { 
                f0, df, powerSpectra, numberofRxChains, numofSamplesInEachSpectrum
             };
            num = (int) this.wrapperType.InvokeMember("AnalyzeMIMOPowerSpectrum", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int AnalyzePowerSpectrum(double f0, double df, double[] powerSpectrumData, int dataArraySize)
        {
            int num = 0;
            // Like the MIMO spectrum call, nothing is read back. The double array is passed by
            // reference, so the callee works directly on the caller's array.
            object[] objArray = new object[] { f0, df, powerSpectrumData, dataArraySize };
            num = (int) this.wrapperType.InvokeMember("AnalyzePowerSpectrum", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetCurrentIterationConstellation(string channelString, double[] iData, double[] qData, int dataArraySize, out int actualNumDataArrayElements)
        {
            int num = 0;
            actualNumDataArrayElements = 0;
            // iData and qData are caller buffers that the callee fills in place, with
            // dataArraySize giving their capacity. The count written by the callee returns from
            // index 4.
            object[] objArray = new object[] { channelString, iData, qData, dataArraySize, actualNumDataArrayElements };
            num = (int) this.wrapperType.InvokeMember("GetCurrentIterationConstellation", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            actualNumDataArrayElements = (int) objArray[4];
            return num;
        }

        public int GetCurrentIterationEVMPerSymbol(string channelString, double[] eVMperSymbol, int eVMperSymbolArraySize, out int actualArraySize)
        {
            int num = 0;
            actualArraySize = 0;
            // The EVM buffer is filled in place. The actual size comes back from index 3 because
            // the channel string, buffer and capacity take indices 0 to 2.
            object[] objArray = new object[] { channelString, eVMperSymbol, eVMperSymbolArraySize, actualArraySize };
            num = (int) this.wrapperType.InvokeMember("GetCurrentIterationEVMPerSymbol", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            actualArraySize = (int) objArray[3];
            return num;
        }

        public int GetCurrentIterationOFDMDemodNumberOfSpatialStreams(string channelString, out int numStreams)
        {
            int num = 0;
            numStreams = 0;
            // numStreams is a single int out value, boxed as 0 and read back from index 1.
            object[] objArray = new object[] { channelString, numStreams };
            num = (int) this.wrapperType.InvokeMember("GetCurrentIterationOFDMDemodNumberOfSpatialStreams", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            numStreams = (int) objArray[1];
            return num;
        }

        public int GetCurrentIterationOFDMEVMPerSubcarrier(string channelString, double[] eVMperSubcarrier, int eVMperSubcarrierArraySize, out int actualArraySize)
        {
            int num = 0;
            actualArraySize = 0;
            // Same buffer-plus-count layout as the per-symbol call, with the actual size read from
            // index 3.
            object[] objArray = new object[] { channelString, eVMperSubcarrier, eVMperSubcarrierArraySize, actualArraySize };
            num = (int) this.wrapperType.InvokeMember("GetCurrentIterationOFDMEVMPerSubcarrier", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            actualArraySize = (int) objArray[3];
            return num;
        }

        /// <summary>
        /// eVMTrace is a caller buffer of numRows * numColumns values filled in place; two out
        /// values are read back from indices 4 and 5. Each index must follow the argument order
        /// in the array below.
        /// </summary>
        public int GetCurrentIterationOFDMEVMPerSymbolPerSubcarrier(string channelString, double[] eVMTrace, int numRows, int numColumns, out int actualNumRows, out int actualNumColumns)
        {
            int num = 0;
            actualNumRows = 0;
            actualNumColumns = 0;
            // With numRows 3 and numColumns 4, the caller supplies a 12-element eVMTrace. The
            // capacities go in at indices 2 and 3, and the callee's counts replace the zero
            // placeholders at 4 and 5.
            object[] objArray = new object[] { channelString, eVMTrace, numRows, numColumns, actualNumRows, actualNumColumns };
            num = (int) this.wrapperType.InvokeMember("GetCurrentIterationOFDMEVMPerSymbolPerSubcarrier", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            actualNumRows = (int) objArray[4];
            actualNumColumns = (int) objArray[5];
            return num;
        }

        public int GetCurrentIterationPvT(string channelString, out double t0, out double dt, double[] data, int dataArraySize, out int actualNumDataArrayElements)
        {
            int num = 0;
            t0 = 0d;
            dt = 0d;
            actualNumDataArrayElements = 0;
            // Out scalars and a buffer are mixed here. t0 and dt come back from indices 1 and 2,
            // data is filled in place, dataArraySize at index 4 is an input only, and the element
            // count returns from index 5.
            object[] objArray = new object[] { channelString, t0, dt, data, dataArraySize, actualNumDataArrayElements };
            num = (int) this.wrapperType.InvokeMember("GetCurrentIterationPvT", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            t0 = (double) objArray[1];
            dt = (double) objArray[2];
            actualNumDataArrayElements = (int) objArray[5];
            return num;
        }

        public int GetErrorString(int status, StringBuilder msg)
        {
            int num = 0;
            // StringBuilder is a reference type, so the callee writes into the caller's own
            // instance. Nothing is read back from the array.
            object[] objArray = new object[] { status, msg };
            num = (int) this.wrapperType.InvokeMember("GetErrorString", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        public int GetScalarAttributeF64(string channelString, niWLANAPropertiesMirror attributeID, out double attributeValue)
        {
            int num = 0;
            // GetType returns null when the loaded assembly has no type of this name. Enum.Parse
            // then throws ArgumentNullException before the callee is reached.
            Type type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");
            // The mirror enum is matched by member name, not by numeric value. ToString yields the
            // name, and Enum.Parse finds the toolkit member with that name, case-sensitively. A
            // mirror value with no defined name formats as digits, which Enum.Parse takes as a raw
            // number, so a value of 7 becomes toolkit value 7. A name that the toolkit enum lacks
            // throws ArgumentException.
            object toolkitAttributeId = Enum.Parse(type, attributeID.ToString());
            attributeValue = 0d;
            object[] objArray = new object[] { channelString, toolkitAttributeId, attributeValue };
            num = (int) this.wrapperType.InvokeMember("GetScalarAttributeF64", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            attributeValue = (double) objArray[2];
            return num;
        }

        public int GetScalarAttributeI32(string channelString, niWLANAPropertiesMirror attributeID, out int attributeValue)
        {
            int num = 0;
            // Uses the same name-based enum translation as GetScalarAttributeF64, repeated on
            // every call. The result is unboxed from index 2 as an int.
            Type type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");
            object toolkitAttributeId = Enum.Parse(type, attributeID.ToString());
            attributeValue = 0;
            object[] objArray = new object[] { channelString, toolkitAttributeId, attributeValue };
            num = (int) this.wrapperType.InvokeMember("GetScalarAttributeI32", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            attributeValue = (int) objArray[2];
            return num;
        }

        public int GetSpectralMask(string channelString, out double f0, out double df, double[] spectralMask, double[] spectrum, int dataArraySize, out int actualNumDataArrayElements)
        {
            int num = 0;
            f0 = 0d;
            df = 0d;
            actualNumDataArrayElements = 0;
            // f0 and df come back from indices 1 and 2, and both double buffers are filled in
            // place up to dataArraySize. The element count returns from index 6.
            object[] objArray = new object[] { channelString, f0, df, spectralMask, spectrum, dataArraySize, actualNumDataArrayElements };
            num = (int) this.wrapperType.InvokeMember("GetSpectralMask", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            f0 = (double) objArray[1];
            df = (double) objArray[2];
            actualNumDataArrayElements = (int) objArray[6];
            return num;
        }

        public int GetVectorAttributeF64(string channelString, niWLANAPropertiesMirror attributeID, double[] data, int dataArraySize, out int actualNumDataArrayElements)
        {
            int num = 0;
            Type type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");
            // The attribute is translated by name as in the scalar getters. The vector result
            // lands in the caller's data array rather than in the argument array.
            object toolkitAttributeId = Enum.Parse(type, attributeID.ToString());
            actualNumDataArrayElements = 0;
            object[] objArray = new object[] { channelString, toolkitAttributeId, data, dataArraySize, actualNumDataArrayElements };
            num = (int) this.wrapperType.InvokeMember("GetVectorAttributeF64", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            // Only the element count is read back here; the values themselves are already in data.
            actualNumDataArrayElements = (int) objArray[4];
            return num;
        }

        public int ResetSession()
        {
            int num = 0;
            // With a null argument array, reflection looks for a parameterless ResetSession on the
            // callee.
            object[] objArray = null;
            num = (int) this.wrapperType.InvokeMember("ResetSession", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }

        /// <summary>
        /// Two RFSAAutoLevel overloads share one callee name. The binder tells them apart by
        /// argument count: seven here with carrierFrequency, six in the overload below. That is why
        /// this overload reads its out value from index 6 and the other from index 5.
        /// </summary>
        public int RFSAAutoLevel(HandleRef rFSASession, string hardwareChannelString, double carrierFrequency, double bandwidth, double measurementInterval, int maxNumberofIterations, out double resultantReferenceLevel)
        {
            int num = 0;
            resultantReferenceLevel = 0d;
            // HandleRef is a struct, so it travels boxed in the array. The callee gets the wrapper
            // and handle values but cannot replace the caller's variable.
            object[] args = new object[] { rFSASession, hardwareChannelString, carrierFrequency, bandwidth, measurementInterval, maxNumberofIterations, resultantReferenceLevel };
            num = (int) this.wrapperType.InvokeMember("RFSAAutoLevel", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            resultantReferenceLevel = (double) args[6];
            return num;
        }

        public int RFSAAutoLevel(HandleRef rFSASession, string hardwareChannelString, double bandwidth, double measurementInterval, int maxNumberofIterations, out double resultantReferenceLevel)
        {
            int num = 0;
            resultantReferenceLevel = 0d;
            // Without carrierFrequency the argument list is one shorter, so
            // resultantReferenceLevel sits at index 5.
            object[] args = new object[] { rFSASession, hardwareChannelString, bandwidth, measurementInterval, maxNumberofIterations, resultantReferenceLevel };
            num = (int) this.wrapperType.InvokeMember("RFSAAutoLevel", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            resultantReferenceLevel = (double) args[5];
            return num;
        }

        public int RFSAAutoRange(string wLANChannelString, HandleRef rFSASession, string hardwareChannelString)
        {
            int num = 0;
            // Here the WLAN channel string comes before the session, unlike in the auto-level
            // calls. The array must follow the callee's parameter order, or the binder will not
            // match it.
            object[] args = new object[] { wLANChannelString, rFSASession, hardwareChannelString };
            num = (int) this.wrapperType.InvokeMember("RFSAAutoRange", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return num;
        }

        public int RFSAConfigure(string wLANChannelString, HandleRef rFSASession, string hardwareChannelString, int resetHardware, out long samplesPerRecord)
        {
            int num = 0;
            samplesPerRecord = 0L;
            // samplesPerRecord is a long, so slot 4 starts as boxed 0L. The (long) unboxing cast
            // needs the callee to leave a long there; a boxed int would throw.
            object[] args = new object[] { wLANChannelString, rFSASession, hardwareChannelString, resetHardware, samplesPerRecord };
            num = (int) this.wrapperType.InvokeMember("RFSAConfigure", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            samplesPerRecord = (long) args[4];
            return num;
        }

        public int RFSAMeasure(HandleRef rFSASession, string hardwareChannelString, double timeout)
        {
            int num = 0;
            // The timeout goes in as a double and nothing is read back. Completion or failure
            // shows only through the returned int or an exception.
            object[] args = new object[] { rFSASession, hardwareChannelString, timeout };
            num = (int) this.wrapperType.InvokeMember("RFSAMeasure", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return num;
        }

        public int RFSAMIMOMeasure(HandleRef[] rFSASessions, string[] hardwareChannelStrings, int numberofRxChains, double timeout)
        {
            int num = 0;
            object[] objArray;
            // The session and channel string arrays are each passed as a single argument.
            // numberofRxChains travels separately, and this method does not check it against the
            // array lengths.
            object[] args = new object[] { rFSASessions, hardwareChannelStrings, numberofRxChains, timeout };
            objArray = args;
            num = (int) this.wrapperType.InvokeMember("RFSAMIMOMeasure", BindingFlags.InvokeMethod, null, this.wrapperObject, objArray);
            return num;
        }
    }
}
