/*
 * Forwards settings and results to a late-bound object by name, using reflection on wrapperType
 * and wrapperObject, both of which are set elsewhere in the class. Each method packs the channel
 * string and a value into a two-element object array, calls InvokeMember with a name string, and
 * returns the target's int status unchanged. Setters only send the array. Getters send a zero
 * placeholder in slot 1 and read slot 1 back afterwards, so they depend on the target writing its
 * by-reference argument into that array. No state is kept between calls here, so any ordering rule
 * between settings belongs to the target.
 */
using System;

namespace RALNOZA.TILib.SignalGenerator
{
    public partial class niWLANAWrapper : NIWrapper
    {
        /// <summary>
        /// The invoked member is chosen by the string literal, not by this method's name. Renaming
        /// the C# method leaves the target call unchanged, while editing the literal redirects it.
        /// </summary>
        public int GetMaxInputPower(string channel, out double value)
        {
            // rv starts at 0 but the invocation result always overwrites it. If InvokeMember
            // throws, the method exits by exception and returns no status at all.
            int rv = 0;
            // An out parameter must be definitely assigned before it can be read into callArgs.
            // Assigning 0 here also makes the boxed placeholder a double, so the default binder
            // sees a string and a double when it picks the target overload.
            value = 0;
            // callArgs holds boxed copies, so the target cannot write to value directly. Any
            // by-reference result lands in callArgs[1] instead and has to be copied out
            // afterwards.
            Object[] callArgs = new Object[] { channel, value };
            // With a null binder, the default binder matches the target by name and by the runtime
            // types of callArgs. An exception inside the target arrives wrapped in
            // TargetInvocationException, and an unknown name raises MissingMethodException. The
            // (int) unbox needs the target to return a boxed int exactly.
            rv = (int)wrapperType.InvokeMember("GetMaxInputPower", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            // Reading slot 1 back turns the target's by-reference output into this out parameter.
            // If the target took that argument by value, slot 1 would still hold the 0.0 placed
            // above and the caller would receive 0.
            value = (double)callArgs[1];
            // The status passes through uninterpreted, so callers have to inspect it themselves.
            return (rv);
        }

        /// <summary>
        /// Setters differ from getters only in that callArgs is never read after the call. A value
        /// such as 1 is boxed as an int and handed over with no range check, so any validation
        /// happens in the target.
        /// </summary>
        public int SetMaxSpectralDensityEnabled(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            // Because callArgs is discarded after this call, anything the target writes back into
            // slot 1 is lost.
            rv = (int)wrapperType.InvokeMember("SetMaxSpectralDensityEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// value starts at 0, so a target that leaves the argument untouched yields 0 rather than
        /// whatever the caller's variable held before.
        /// </summary>
        public int GetMaxSpectralDensityEnabled(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetMaxSpectralDensityEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            // The (int) unbox needs the target to have stored a boxed int in slot 1. If it stored
            // any other type, this line throws InvalidCastException after the target call has
            // already run.
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The count is forwarded as given, so zero or negative counts are not rejected here and
        /// the target decides what they mean.
        /// </summary>
        public int SetMaxSpectralDensityNumberOfAverages(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("SetMaxSpectralDensityNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Example: if the target stores 10 in its by-reference argument, callArgs goes from
        /// {channel, 0} to {channel, 10}, and value is 10 on return.
        /// </summary>
        public int GetMaxSpectralDensityNumberOfAverages(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetMaxSpectralDensityNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The index is forwarded without bounds checking. A rejection can only come back through
        /// the returned status or an exception from the invocation, depending on how the target
        /// behaves.
        /// </summary>
        public int SetMcsIndex(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("SetMcsIndex", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Trace: callArgs is {channel, 0} before the call. If the target writes 7, slot 1 becomes
        /// a boxed 7 and value returns 7 alongside the target's status.
        /// </summary>
        public int GetMcsIndex(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetMcsIndex", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The stream count goes out as a plain int; this wrapper does not relate it to any other
        /// stream setting it forwards.
        /// </summary>
        public int SetNumberOfExtensionSpatialStreams(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("SetNumberOfExtensionSpatialStreams", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Same read-back pattern as the other int getters. The result is only as current as the
        /// target's own state when the call runs.
        /// </summary>
        public int GetNumberOfExtensionSpatialStreams(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetNumberOfExtensionSpatialStreams", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The returned status is the only signal this method gives about whether slot 1 was
        /// actually filled. An untouched slot still produces 0.
        /// </summary>
        public int GetNumberOfIterations(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetNumberOfIterations", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The channel string is passed through even for a count like this one. What the target
        /// does with it is not determined here.
        /// </summary>
        public int GetNumberOfReceiveChannels(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetNumberOfReceiveChannels", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The int is forwarded exactly as given, so callers must use whatever encoding the target
        /// expects for on and off. The wrapper does not convert a bool.
        /// </summary>
        public int SetObwEnabled(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("SetObwEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Reads back the same int encoding the matching setter sends, with 0 as the fallback when
        /// the target writes nothing.
        /// </summary>
        public int GetObwEnabled(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetObwEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Any int, including 0, is forwarded unchanged for the target to accept or refuse.
        /// </summary>
        public int SetObwNumberOfAverages(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("SetObwNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        public int GetObwNumberOfAverages(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetObwNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The rate travels as an int, not a double. Both the target overload and any caller values
        /// must fit that type, or the binder will fail to find a match.
        /// </summary>
        public int SetOfdmDataRate(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("SetOfdmDataRate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Uses the same unboxing rule as the other getters: the target has to write an int into
        /// slot 1, or the cast after the call throws.
        /// </summary>
        public int GetOfdmDataRate(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetOfdmDataRate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Lookup is case-sensitive because BindingFlags.IgnoreCase is not set, so this long member
        /// name must match the target's spelling and capitalisation exactly.
        /// </summary>
        public int SetOfdmDemod80211nPlcpFrameDetectionEnabled(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("SetOfdmDemod80211nPlcpFrameDetectionEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        public int GetOfdmDemod80211nPlcpFrameDetectionEnabled(string channel, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("GetOfdmDemod80211nPlcpFrameDetectionEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Behaves like the other setters: one boxed int, no read-back, and the target's status
        /// returned as is.
        /// </summary>
        public int SetOfdmDemodAmplitudeTrackingEnabled(string channel, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channel, value };
            rv = (int)wrapperType.InvokeMember("SetOfdmDemodAmplitudeTrackingEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// The parameter name channelString versus channel makes no difference to the target,
        /// because callArgs is positional. The capitalisation of OFDM versus Ofdm inside the name
        /// string does matter, since lookup is case-sensitive.
        /// </summary>
        public int SetOFDMDemodQuadratureSkewEstimationEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodQuadratureSkewEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Reads the flag that the following setter writes. Each name string is looked up
        /// independently, so a mismatch in one method does not affect the other.
        /// </summary>
        public int GetOFDMDemodTimingSkewEstimationEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodTimingSkewEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Separate from the compensation toggle further down; the two strings address different
        /// target members and are forwarded independently.
        /// </summary>
        public int SetOFDMDemodTimingSkewEstimationEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodTimingSkewEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Defaults value to 0 before the call, so a target fault that leaves slot 1 alone looks
        /// the same as a disabled flag. Only the status tells the two apart.
        /// </summary>
        public int GetOFDMDemodCarrierFrequencyLeakageEstimationEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodCarrierFrequencyLeakageEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// No coupling with the other estimation toggles exists in this wrapper. Setting one never
        /// touches another here.
        /// </summary>
        public int SetOFDMDemodCarrierFrequencyLeakageEstimationEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodCarrierFrequencyLeakageEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        public int GetOFDMDemodCommonPilotErrorEstimationEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodCommonPilotErrorEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Forwards the int directly. A value outside what the target accepts is reported only
        /// through the status or an invocation exception.
        /// </summary>
        public int SetOFDMDemodCommonPilotErrorEstimationEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodCommonPilotErrorEstimationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        public int GetOFDMDemodIQGainImbalanceCompensationEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodIQGainImbalanceCompensationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The compensation toggles pair with the estimation toggles only by name. This file
        /// enforces no rule that estimation is enabled first.
        /// </summary>
        public int SetOFDMDemodIQGainImbalanceCompensationEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodIQGainImbalanceCompensationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        public int GetOFDMDemodQuadratureSkewCompensationEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodQuadratureSkewCompensationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Setter calls like this one can be issued in any order relative to each other as far as
        /// this wrapper is concerned.
        /// </summary>
        public int SetOFDMDemodQuadratureSkewCompensationEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodQuadratureSkewCompensationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        public int GetOFDMDemodTimingSkewCompensationEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodTimingSkewCompensationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetOFDMDemodTimingSkewCompensationEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodTimingSkewCompensationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Reads the combined-demodulation flag through the same pattern, unboxing slot 1 as an
        /// int.
        /// </summary>
        public int GetOfdmDemodCombinedSignalDemodulationEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOfdmDemodCombinedSignalDemodulationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetOfdmDemodCombinedSignalDemodulationEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOfdmDemodCombinedSignalDemodulationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// The model arrives as an int code, and its meaning is defined by the target rather than
        /// by anything in this file.
        /// </summary>
        public int GetOFDMDemodIQMismatchSignalModel(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodIQMismatchSignalModel", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Sends the model code unchanged; the wrapper provides no enumeration or validation for
        /// it.
        /// </summary>
        public int SetOFDMDemodIQMismatchSignalModel(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodIQMismatchSignalModel", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Any nonzero result is passed to the caller exactly as the target wrote it. Nothing here
        /// narrows it to 0 or 1.
        /// </summary>
        public int GetOfdmDemodBurstStartDetectionEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOfdmDemodBurstStartDetectionEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetOfdmDemodBurstStartDetectionEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOfdmDemodBurstStartDetectionEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Trace toggles follow the same get and set pattern as the estimation toggles, each
        /// hitting its own named target member.
        /// </summary>
        public int GetOFDMDemodPreambleFrequencyErrorTraceEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodPreambleFrequencyErrorTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetOFDMDemodPreambleFrequencyErrorTraceEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodPreambleFrequencyErrorTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }
        
        public int GetOFDMDemodCommonPilotErrorTraceEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodCommonPilotErrorTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetOFDMDemodCommonPilotErrorTraceEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodCommonPilotErrorTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Reads the trace flag back into an int, with 0 standing in when slot 1 is left unchanged.
        /// </summary>
        public int GetOFDMDemodPhaseNoisePSDTraceEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodPhaseNoisePSDTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetOFDMDemodPhaseNoisePSDTraceEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMDemodPhaseNoisePSDTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// The averaging type is an int code defined by the target. The getter returns it raw for
        /// the caller to interpret.
        /// </summary>
        public int GetGatedSpectrumAveragingType(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetGatedSpectrumAveragingType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetGatedSpectrumAveragingType(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetGatedSpectrumAveragingType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Slot 1 is read after the call, so the count the target reports replaces the 0
        /// placeholder.
        /// </summary>
        public int GetNumberOfSegments(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetNumberOfSegments", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// A segment count of 0 or less goes through unchecked; whether the target refuses it is
        /// visible only in the status.
        /// </summary>
        public int SetNumberOfSegments(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetNumberOfSegments", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// This name string differs from GetOFDMDemodLSIGPayloadLength further down. The two invoke
        /// distinct target members, and this file does not link their values.
        /// </summary>
        public int GetOFDMLSIGPayloadLength(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMLSIGPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The length is sent as an int, so lengths beyond int range cannot be expressed through
        /// this method.
        /// </summary>
        public int SetOFDMLSIGPayloadLength(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetOFDMLSIGPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Follows the int-flag getter pattern. Distinct from GetOFDMDemodSTBCAllStreamsEnabled,
        /// which uses a different name string.
        /// </summary>
        public int GetSTBCAllStreamsEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetSTBCAllStreamsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetSTBCAllStreamsEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetSTBCAllStreamsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        public int GetNumberOfSpaceTimeStreams(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetNumberOfSpaceTimeStreams", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The stream count is forwarded unchanged; any consistency with the extension stream count
        /// is up to the target.
        /// </summary>
        public int SetNumberOfSpaceTimeStreams(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetNumberOfSpaceTimeStreams", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// The bit is carried in a full int. Values other than 0 and 1 are passed through exactly
        /// as the target writes them.
        /// </summary>
        public int GetShortGuardIntervalB1Bit(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetShortGuardIntervalB1Bit", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetShortGuardIntervalB1Bit(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetShortGuardIntervalB1Bit", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        public int GetAggregationBit(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetAggregationBit", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Forwards the int as given without masking it to a single bit.
        /// </summary>
        public int SetAggregationBit(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetAggregationBit", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Read back as an int like the other flags; the wrapper itself never swaps or alters
        /// sample data.
        /// </summary>
        public int GetSwapIAndQEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetSwapIAndQEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int SetSwapIAndQEnabled(string channelString, int value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetSwapIAndQEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Because value is a double, assigning 0 stores 0.0, so the boxed placeholder is a double
        /// and the binder looks for a string-and-double overload. Reading back uses a (double)
        /// unbox, which throws if the target wrote anything else.
        /// </summary>
        public int GetSampleClockRateFactor(string channelString, out double value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetSampleClockRateFactor", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (double)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// A factor such as 1.0 is boxed as a double and forwarded. Zero, negative or NaN values
        /// are not filtered here.
        /// </summary>
        public int SetSampleClockRateFactor(string channelString, double value)
        {
            int rv = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("SetSampleClockRateFactor", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            return (rv);
        }

        /// <summary>
        /// Calls a different target member from GetOFDMLSIGPayloadLength despite the similar name.
        /// Which one reflects demodulated results depends on the target, not on this wrapper.
        /// </summary>
        public int GetOFDMDemodLSIGPayloadLength(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodLSIGPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int GetOFDMDemodSTBCAllStreamsEnabled(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodSTBCAllStreamsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Uses the Ofdm spelling, unlike the STBC getter above it. Each literal must match its
        /// target member exactly.
        /// </summary>
        public int GetOfdmDemodNumberOfSpaceTimeStreams(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOfdmDemodNumberOfSpaceTimeStreams", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// The CRC outcome comes back as an int. If the target never writes slot 1, the result is
        /// 0, which is indistinguishable here from a written 0.
        /// </summary>
        public int GetOFDMDemodVHTSIGACRCPassed(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodVHTSIGACRCPassed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        public int GetOFDMDemodVHTSIGBCRCPassed(string channelString, out int value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodVHTSIGBCRCPassed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (int)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Reads a double result through a (double) unbox of slot 1, with 0.0 as the fallback when
        /// the target leaves it untouched.
        /// </summary>
        public int GetOFDMDemodTimingSkew(string channelString, out double value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOFDMDemodTimingSkew", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (double)callArgs[1];
            return (rv);
        }

        /// <summary>
        /// Same double read-back as the timing skew getter. The status and the value come from one
        /// invocation, so they describe the same call.
        /// </summary>
        public int GetOfdmDemodRmsPhaseError(string channelString, out double value)
        {
            int rv = 0;
            value = 0;
            Object[] callArgs = new Object[] { channelString, value };
            rv = (int)wrapperType.InvokeMember("GetOfdmDemodRmsPhaseError", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, callArgs);
            value = (double)callArgs[1];
            return (rv);
        }
    }
}
