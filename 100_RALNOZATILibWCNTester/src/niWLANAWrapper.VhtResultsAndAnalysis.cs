/*
 * Gives typed C# methods over an object that is reached only through reflection. Each method packs
 * its arguments into an object array, calls the member of the same name on wrapperObject through
 * wrapperType.InvokeMember, and returns the int result. Out values come back through that array,
 * because reflection writes a callee's out or ref results into the array slots, not into the
 * caller's locals. So each getter reads its slot after the call. Two types exist only in the
 * reflected assembly: its complex-number type is built at run time from the mirror values and
 * copied back afterwards, and its property enum is parsed from the mirror enum's names. Methods
 * that return a status pass it on without inspecting it.
 */
using RALNOZA.TILib.SignalGenerator;
namespace RALNOZA.TILib.WCNTester
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;

    public partial class niWLANAWrapper : NIWrapper
    {
        /// <summary>
        /// This is the getter shape that every later getter repeats. A zero of the out type is
        /// boxed into args, the member is invoked, and the slot the callee filled is unboxed. The
        /// status is returned as is, and value holds whatever ends up in args[1].
        /// </summary>
        public int GetSwapIAndQEnabled(string channelString, out int value)
        {
            int status = 0;
            // The out parameter has to be assigned before it can be boxed. The zero also makes the
            // slot a boxed Int32, which is the type the unboxing cast below expects.
            value = (int) 0;
            // Putting value into the array boxes a copy. The callee's result therefore lands in
            // args[1], never in value itself, which is why value is reassigned after the call.
            object[] args = new object[] { channelString, value };
            // The member is found by this exact name and by the argument types. An exception
            // thrown inside it reaches the caller wrapped in TargetInvocationException. A return
            // that is not a boxed int makes this cast throw InvalidCastException.
            status = (int) this.wrapperType.InvokeMember("GetSwapIAndQEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            // Unboxing must name the exact type held in the slot. If the callee left a different
            // type there, this cast throws instead of converting.
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// This is the setter shape: the value goes in by position and nothing is read back, so
        /// args is dropped after the call.
        /// </summary>
        public int SetSwapIAndQEnabled(string channelString, int value)
        {
            int status = 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("SetSwapIAndQEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        /// <summary>
        /// The placeholder is 0.0 rather than 0, so the slot starts as a boxed Double. That is the
        /// same type the (double) unbox below requires.
        /// </summary>
        public int GetSampleClockRateFactor(string channelString, out double value)
        {
            int status = 0;
            value = 0.0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetSampleClockRateFactor", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (double) args[1];
            return status;
        }

        /// <summary>
        /// The int-to-double conversion at the call site happens before boxing. An integer argument
        /// therefore still arrives in args as a Double.
        /// </summary>
        public int SetSampleClockRateFactor(string channelString, double value)
        {
            int status = 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("SetSampleClockRateFactor", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        /// <summary>
        /// This is one of the demodulation result getters that share the int out-slot shape. value
        /// is copied out of args[1] only after InvokeMember returns.
        /// </summary>
        public int GetOFDMDemodLSIGPayloadLength(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodLSIGPayloadLength", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetOFDMDemodSTBCAllStreamsEnabled(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodSTBCAllStreamsEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetOfdmDemodNumberOfSpaceTimeStreams(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOfdmDemodNumberOfSpaceTimeStreams", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetOFDMDemodVHTSIGACRCPassed(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodVHTSIGACRCPassed", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetOFDMDemodVHTSIGBCRCPassed(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodVHTSIGBCRCPassed", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// Same shape for a double result: a 0.0 placeholder in args[1], unboxed as double
        /// afterwards.
        /// </summary>
        public int GetOFDMDemodTimingSkew(string channelString, out double value)
        {
            int status = 0;
            value = 0.0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodTimingSkew", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (double) args[1];
            return status;
        }

        public int GetOfdmDemodRmsPhaseError(string channelString, out double value)
        {
            int status = 0;
            value = 0.0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOfdmDemodRmsPhaseError", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (double) args[1];
            return status;
        }

        public int GetOFDMDemodCommonPilotErrorRMS(string channelString, out double value)
        {
            int status = 0;
            value = 0.0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodCommonPilotErrorRMS", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (double) args[1];
            return status;
        }

        /// <summary>
        /// The index is handed back exactly as the callee wrote it into args[1]; nothing here
        /// checks its range.
        /// </summary>
        public int GetOFDMDemodSpectralFlatnessMarginSubcarrierIndex(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodSpectralFlatnessMarginSubcarrierIndex", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetOFDMDemodNumberOfOFDMSymbols(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodNumberOfOFDMSymbols", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetOFDMDemodAggregation(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodAggregation", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetOFDMDemodShortGuardIntervalB1Bit(string channelString, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channelString, value };
            status = (int) this.wrapperType.InvokeMember("GetOFDMDemodShortGuardIntervalB1Bit", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// From here on, the string parameter is named channel instead of channelString. It still
        /// sits in the first position and is forwarded the same way.
        /// </summary>
        public int SetFecCodingType(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetFecCodingType", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        /// <summary>
        /// The name passed to InvokeMember must match the setter's counterpart on the wrapped type
        /// letter for letter. A mismatch surfaces only at run time, as a MissingMethodException.
        /// </summary>
        public int GetFecCodingType(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetFecCodingType", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int SetStbcIndex(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetStbcIndex", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int GetStbcIndex(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetStbcIndex", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// Enable flags travel as int, not bool. Whatever integer the caller gives is boxed and
        /// forwarded unchanged.
        /// </summary>
        public int SetOfdmDemodAllTracesEnabled(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetOfdmDemodAllTracesEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int GetOfdmDemodAllTracesEnabled(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetOfdmDemodAllTracesEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int SetOfdmDemodChannelFrequencyResponseTraceEnabled(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetOfdmDemodChannelFrequencyResponseTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int GetOfdmDemodChannelFrequencyResponseTraceEnabled(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetOfdmDemodChannelFrequencyResponseTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int SetOfdmDemodSpectralFlatnessTraceEnabled(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetOfdmDemodSpectralFlatnessTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int GetOfdmDemodSpectralFlatnessTraceEnabled(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetOfdmDemodSpectralFlatnessTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int SetOfdmDemodDecodedBitsTraceEnabled(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetOfdmDemodDecodedBitsTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int GetOfdmDemodDecodedBitsTraceEnabled(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetOfdmDemodDecodedBitsTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// This is a double setter. The boxed Double in args[1] is what the binder compares against
        /// the callee's parameter type.
        /// </summary>
        public int SetOfdmDemodSymbolTimingAdjustment(string channel, double value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetOfdmDemodSymbolTimingAdjustment", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int GetOfdmDemodSymbolTimingAdjustment(string channel, out double value)
        {
            int status = 0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetOfdmDemodSymbolTimingAdjustment", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (double) args[1];
            return status;
        }

        /// <summary>
        /// The estimation method is chosen by an int code that is passed straight through. This
        /// wrapper does not define or limit the codes.
        /// </summary>
        public int SetOfdmDemodCfoEstimationMethod(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetOfdmDemodCfoEstimationMethod", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int GetOfdmDemodCfoEstimationMethod(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetOfdmDemodCfoEstimationMethod", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int SetDsssDemodDecodedBitsTraceEnabled(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("SetDsssDemodDecodedBitsTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int GetDsssDemodDecodedBitsTraceEnabled(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetDsssDemodDecodedBitsTraceEnabled", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// The digits are part of the member name. InvokeMember matches the string exactly, so this
        /// literal must stay identical to the method name on the wrapped type.
        /// </summary>
        public int GetResultDsssDemod80211bPeakEvm2007(string channel, out double value)
        {
            int status = 0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultDsssDemod80211bPeakEvm2007", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (double) args[1];
            return status;
        }

        public int GetResultOfdmDemodFecCodingType(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodFecCodingType", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetResultOfdmDemodNotSoundingBit(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodNotSoundingBit", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetResultOfdmDemodStbcIndex(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodStbcIndex", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetResultOfdmDemodHeaderParityPassed(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodHeaderParityPassed", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetResultOfdmDemodDsssofdmHeaderCrcPassed(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodDsssofdmHeaderCrcPassed", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// Same double out-slot shape as the other double getters; the rate is read from args[1] as
        /// written by the callee.
        /// </summary>
        public int GetResultOfdmDemodEffectiveDataRate(string channel, out double value)
        {
            int status = 0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodEffectiveDataRate", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (double) args[1];
            return status;
        }

        public int GetResultOfdmDemodMacFrameCheckSequencePassed(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultOfdmDemodMacFrameCheckSequencePassed", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        public int GetResultDsssDemodMacFrameCheckSequencePassed(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("GetResultDsssDemodMacFrameCheckSequencePassed", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// Member names that begin with an underscore and digits are passed verbatim, here and in
        /// the getter below.
        /// </summary>
        public int Set_80211nPlcpFrameFormat(string channel, int value)
        {
            int status = 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("Set_80211nPlcpFrameFormat", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        public int Get_80211nPlcpFrameFormat(string channel, out int value)
        {
            int status = 0;
            value = (int) 0;
            object[] args = new object[] { channel, value };
            status = (int) this.wrapperType.InvokeMember("Get_80211nPlcpFrameFormat", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            value = (int) args[1];
            return status;
        }

        /// <summary>
        /// Returns the wrapped object's handle rather than a status. A failure can therefore reach
        /// the caller only as an exception from InvokeMember or from the cast.
        /// </summary>
        public System.Runtime.InteropServices.HandleRef get_Handle()
        {
            // The default HandleRef only gives the local a value; the call's result replaces it.
            HandleRef value = new HandleRef();
            // A null argument array makes InvokeMember look for a member that takes no parameters.
            object[] args = null;
            // HandleRef is a struct, so this cast unboxes. A null result would throw
            // NullReferenceException here.
            value = (HandleRef) this.wrapperType.InvokeMember("get_Handle", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return value;
        }

        /// <summary>
        /// The callee expects the reflected assembly's own complex type, not niComplexNumberMirror.
        /// This method therefore converts the caller's samples into a new array of that type,
        /// invokes, and then copies the array back over data. After the call, data holds what the
        /// callee left in the array, and averagingDone comes from args[5].
        /// </summary>
        public int AnalyzeIQComplexF64(double t0, double dt, niComplexNumberMirror[] data, int numberofSamples, int reset, out int averagingDone)
        {
            int status = 0;
            // The type is looked up by its full name. Assembly.GetType returns null when the name
            // is not found, and Array.CreateInstance then throws ArgumentNullException.
            System.Type _niComplexNumber = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The array is sized from data.Length, while numberofSamples is forwarded unchanged.
            // An empty data gives an empty array, and both copy loops are skipped.
            Array niComplexNumberArray = Array.CreateInstance(_niComplexNumber, data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                // Each element is created fresh. If the type is a value type, the field SetValue
                // calls update this boxed object, and the array SetValue below copies it into slot
                // i. That is why both fields are set before storing.
                object _value = Activator.CreateInstance(_niComplexNumber);
                _niComplexNumber.GetField("Real").SetValue(_value, data[i].Real);
                _niComplexNumber.GetField("Imaginary").SetValue(_value, data[i].Imaginary);
                niComplexNumberArray.SetValue(_value, i);
            }
            averagingDone = (int) 0;
            // Positions count from zero in the argument list: t0, dt, array, numberofSamples,
            // reset, averagingDone. That puts the samples at index 2 and averagingDone at index 5.
            object[] args = new object[] { t0, dt, niComplexNumberArray, numberofSamples, reset, averagingDone };
            status = (int) this.wrapperType.InvokeMember("AnalyzeIQComplexF64", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            // The array is taken from args[2] rather than the local. The copy-back therefore also
            // reads an array the callee may have stored in that slot.
            Array arrayData = (Array) args[2] ;
            for (int i = 0 ; i < data.Length ; i++)
            {
                // Both parts are read through reflection, because the elements are of a type known
                // only at run time. The loop covers data.Length entries.
                data[i].Real = (double)_niComplexNumber.GetField("Real").GetValue(arrayData.GetValue(i)) ;
                data[i].Imaginary = (double)_niComplexNumber.GetField("Imaginary").GetValue(arrayData.GetValue(i)) ;
            }
            // averagingDone is the sixth argument, so its result is unboxed from index 5.
            averagingDone = (int) args[5];
            return status;
        }

        /// <summary>
        /// This is the multi-chain counterpart of AnalyzeIQComplexF64. t0 and dt are already
        /// double[], so they are forwarded as references without conversion. The complex samples go
        /// through the same convert, invoke and copy-back steps.
        /// </summary>
        public int AnalyzeMIMOIQComplexF64(double[] t0, double[] dt, niComplexNumberMirror[] waveforms, int numberofRxChains, int numberofSamplesInEachWfm, int reset, out int averagingDone)
        {
            int status = 0;
            System.Type _niComplexNumber = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The conversion covers waveforms.Length entries. For example, one array holding 2
            // chains of 1000 samples means 2000 elements are built here and 2000 are read back.
            Array niComplexNumberArray = Array.CreateInstance(_niComplexNumber, waveforms.Length);
            for (int i = 0; i < waveforms.Length; i++)
            {
                object _value = Activator.CreateInstance(_niComplexNumber);
                _niComplexNumber.GetField("Real").SetValue(_value, waveforms[i].Real);
                _niComplexNumber.GetField("Imaginary").SetValue(_value, waveforms[i].Imaginary);
                niComplexNumberArray.SetValue(_value, i);
            }
            averagingDone = (int) 0;
            object[] args = new object[] { t0, dt, niComplexNumberArray, numberofRxChains, numberofSamplesInEachWfm, reset, averagingDone };
            status = (int) this.wrapperType.InvokeMember("AnalyzeMIMOIQComplexF64", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            // As in the single-chain method, the copy-back reads whatever array sits in args[2]
            // after the call.
            Array arrayData = (Array) args[2] ;
            for (int i = 0 ; i < waveforms.Length ; i++)
            {
                waveforms[i].Real = (double)_niComplexNumber.GetField("Real").GetValue(arrayData.GetValue(i)) ;
                waveforms[i].Imaginary = (double)_niComplexNumber.GetField("Imaginary").GetValue(arrayData.GetValue(i)) ;
            }
            // numberofRxChains and numberofSamplesInEachWfm both come before averagingDone, which
            // moves it to index 6.
            averagingDone = (int) args[6];
            return status;
        }

        /// <summary>
        /// All spectrum arrays are double[] on both sides, so nothing is converted. The callee
        /// receives the caller's own array objects, and anything it writes into them is visible to
        /// the caller directly.
        /// </summary>
        public int AnalyzeMIMOPowerSpectrum(double[] f0, double[] df, double[] powerSpectra, int numberofRxChains, int numofSamplesInEachSpectrum)
        {
            int status = 0;
            object[] args = new object[] { f0, df, powerSpectra, numberofRxChains, numofSamplesInEachSpectrum };
            status = (int) this.wrapperType.InvokeMember("AnalyzeMIMOPowerSpectrum", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        /// <summary>
        /// This single-spectrum form passes f0 and df by value and the spectrum buffer by
        /// reference, with dataArraySize forwarded unchanged.
        /// </summary>
        public int AnalyzePowerSpectrum(double f0, double df, double[] powerSpectrumData, int dataArraySize)
        {
            int status = 0;
            object[] args = new object[] { f0, df, powerSpectrumData, dataArraySize };
            status = (int) this.wrapperType.InvokeMember("AnalyzePowerSpectrum", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status;
        }

        /// <summary>
        /// iData and qData are the caller's buffers, and dataArraySize is forwarded alongside them.
        /// The count the callee reports comes back in args[4], the fifth argument.
        /// </summary>
        public int GetCurrentIterationConstellation(string channelString, double[] iData, double[] qData, int dataArraySize, out int actualNumDataArrayElements)
        {
            int status = 0;
            actualNumDataArrayElements = (int) 0;
            object[] args = new object[] { channelString, iData, qData, dataArraySize, actualNumDataArrayElements };
            status = (int) this.wrapperType.InvokeMember("GetCurrentIterationConstellation", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            actualNumDataArrayElements = (int) args[4];
            return status;
        }

        /// <summary>
        /// Same buffer-plus-count shape: eVMperSymbol is handed over by reference, and
        /// actualArraySize is unboxed from args[3].
        /// </summary>
        public int GetCurrentIterationEVMPerSymbol(string channelString, double[] eVMperSymbol, int eVMperSymbolArraySize, out int actualArraySize)
        {
            int status = 0;
            actualArraySize = (int) 0;
            object[] args = new object[] { channelString, eVMperSymbol, eVMperSymbolArraySize, actualArraySize };
            status = (int) this.wrapperType.InvokeMember("GetCurrentIterationEVMPerSymbol", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            actualArraySize = (int) args[3];
            return status;
        }

        /// <summary>
        /// Only a count is returned here, through the usual int slot at index 1.
        /// </summary>
        public int GetCurrentIterationOFDMDemodNumberOfSpatialStreams(string channelString, out int numStreams)
        {
            int status = 0;
            numStreams = (int) 0;
            object[] args = new object[] { channelString, numStreams };
            status = (int) this.wrapperType.InvokeMember("GetCurrentIterationOFDMDemodNumberOfSpatialStreams", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            numStreams = (int) args[1];
            return status;
        }

        /// <summary>
        /// The buffer sits at index 1 and its size at index 2, so the reported size is read from
        /// index 3.
        /// </summary>
        public int GetCurrentIterationOFDMEVMPerSubcarrier(string channelString, double[] eVMperSubcarrier, int eVMperSubcarrierArraySize, out int actualArraySize)
        {
            int status = 0;
            actualArraySize = (int) 0;
            object[] args = new object[] { channelString, eVMperSubcarrier, eVMperSubcarrierArraySize, actualArraySize };
            status = (int) this.wrapperType.InvokeMember("GetCurrentIterationOFDMEVMPerSubcarrier", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            actualArraySize = (int) args[3];
            return status;
        }

        /// <summary>
        /// The trace fills the caller's buffer of numRows * numColumns values in place, and the
        /// actual row and column counts come from args[4] and args[5].
        /// </summary>
        public int GetCurrentIterationOFDMEVMPerSymbolPerSubcarrier(string channelString, double[] eVMTrace, int numRows, int numColumns, out int actualNumRows, out int actualNumColumns)
        {
            int status = 0;
            // Both counts start as boxed Int32 zeros, so each out slot holds the type that the
            // later unboxing expects.
            actualNumRows = (int) 0;
            actualNumColumns = (int) 0;
            object[] args = new object[] { channelString, eVMTrace, numRows, numColumns, actualNumRows, actualNumColumns };
            status = (int) this.wrapperType.InvokeMember("GetCurrentIterationOFDMEVMPerSymbolPerSubcarrier", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            actualNumRows = (int) args[4];
            actualNumColumns = (int) args[5];
            return status;
        }

        /// <summary>
        /// Three results come back through args: t0 from index 1, dt from index 2 and the element
        /// count from index 5. data is an array reference between them in the list, so it is not
        /// read back.
        /// </summary>
        public int GetCurrentIterationPvT(string channelString, out double t0, out double dt, double[] data, int dataArraySize, out int actualNumDataArrayElements)
        {
            int status = 0;
            t0 = 0.0;
            dt = 0.0;
            actualNumDataArrayElements = (int) 0;
            object[] args = new object[] { channelString, t0, dt, data, dataArraySize, actualNumDataArrayElements };
            status = (int) this.wrapperType.InvokeMember("GetCurrentIterationPvT", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            t0 = (double) args[1];
            dt = (double) args[2];
            actualNumDataArrayElements = (int) args[5];
            return status;
        }

        /// <summary>
        /// msg is a StringBuilder, a reference type, so text the callee writes into it is visible
        /// to the caller without reading args. The status parameter is the code being described,
        /// and the lookup's own result is returned as status2.
        /// </summary>
        public int GetErrorString(int status, StringBuilder msg)
        {
            int status2 = 0;
            object[] args = new object[] { status, msg };
            status2 = (int) this.wrapperType.InvokeMember("GetErrorString", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return status2;
        }

        /// <summary>
        /// Reads a double attribute. Its identifier must first be translated from the mirror enum
        /// into the reflected assembly's enum type, because the callee will not accept the mirror
        /// type.
        /// </summary>
        public int GetScalarAttributeF64(string channelString, niWLANAPropertiesMirror attributeID, out double attributeValue)
        {
            int status = 0;
            System.Type _niWLANAProperties = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANAProperties");
            // The translation goes by name: ToString yields the member name, and Enum.Parse finds
            // that name in the target type, so both enums need identical member names. An unknown
            // name throws ArgumentException. A value with no named member turns into digits, which
            // Enum.Parse accepts as a number.
            object _attributeID = Enum.Parse(_niWLANAProperties, attributeID.ToString());
            attributeValue = 0.0;
            object[] args = new object[] { channelString, _attributeID, attributeValue };
            status = (int) this.wrapperType.InvokeMember("GetScalarAttributeF64", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            // The attribute is the third argument, so its double is unboxed from index 2.
            attributeValue = (double) args[2];
            return status;
        }
    }
}
