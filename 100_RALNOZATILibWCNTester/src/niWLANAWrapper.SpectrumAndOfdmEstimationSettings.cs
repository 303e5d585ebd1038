/*
 * Forwards per-channel spectrum and OFDM measurement settings to a late-bound object through
 * reflection, with one small method per setting, mostly in Get/Set pairs. Every method puts the
 * channel string in slot 0 and the value in slot 1 of a two-element object array, calls the member
 * of the same name through wrapperType.InvokeMember on wrapperObject, and returns that call's
 * Int32 result unchanged. Getters then unbox slot 1 into their out parameter, while setters never
 * read it again. The methods share only wrapperType and wrapperObject, keep no state of their own,
 * and need no particular call order among themselves.
 */
using System;
using System.Reflection;

namespace RALNOZA.TILib.WCNTester
{
    public partial class niWLANAWrapper : NIWrapper
    {
        /// <summary>
        /// Reads an Int32 setting for one channel. A zero placeholder goes out in slot 1, and a new
        /// value comes back only if the invoked member writes to that slot, as InvokeMember does
        /// for a by-reference parameter. The other Int32 getters below follow these same steps.
        /// </summary>
        public Int32 GetFftWindowType(String channel, out Int32 value)
        {
            // This 0 is never returned: either InvokeMember's result replaces it, or an exception
            // leaves the method before the return.
            Int32 err = 0;
            // An out parameter must be definitely assigned before the boxing line below reads it,
            // so it is zeroed here. As a result the invoked member sees a boxed 0 in slot 1, not
            // the caller's earlier value.
            value = 0;
            // InvokeMember binds arguments by position, so slot 0 must hold the channel and slot 1
            // the value, in the invoked member's parameter order.
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            // This is the same array object, not a copy, so values that InvokeMember writes back
            // into by-reference slots are visible through refArray.
            object[] refArray = argArray;
            // If the name or argument list matches no member on wrapperType, this throws
            // MissingMethodException instead of returning a code. Exceptions raised inside the
            // member arrive wrapped in TargetInvocationException. The (Int32) cast is an unbox, so
            // the member must return exactly a boxed Int32.
            err = (Int32)wrapperType.InvokeMember("GetFftWindowType", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            // Unboxing needs an exact Int32 in slot 1, and any other boxed type throws
            // InvalidCastException. If nothing was written back, the slot still holds the boxed 0,
            // so value ends as 0.
            value = (Int32)refArray[1];
            // Nothing here inspects the status, so the caller receives it untouched along with
            // whatever value slot 1 produced.
            return err;
        }

        /// <summary>
        /// Writes an Int32 setting for one channel. Slot 1 carries the value in but is never read
        /// after the call, so anything the invoked member writes back there is discarded. The other
        /// setters share this shape.
        /// </summary>
        public Int32 SetGatedSpectrumEnabled(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            // The dispatch is the same as in the getters; only the returned Int32 leaves this
            // method, and it is passed on as is.
            err = (Int32)wrapperType.InvokeMember("SetGatedSpectrumEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads the gated-spectrum enabled setting as an Int32, not a bool. The code imposes no
        /// range, so any Int32 the member writes back reaches the caller.
        /// </summary>
        public Int32 GetGatedSpectrumEnabled(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetGatedSpectrumEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            // A write-back of a boxed 1 gives value = 1. A boxed Boolean true would throw here
            // instead, because unboxing does not convert between types.
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// The Int32 is passed on without a range check, so any validation happens in the invoked
        /// member, whose status comes back as the return value.
        /// </summary>
        public Int32 SetGatedSpectrumMode(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetGatedSpectrumMode", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter counterpart of SetGatedSpectrumMode. It sends a boxed 0 as the in value of slot
        /// 1, not the previously set mode.
        /// </summary>
        public Int32 GetGatedSpectrumMode(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetGatedSpectrumMode", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Double setter. The boxed value in slot 1 is a Double, so the member that binding finds
        /// must accept a Double as its second argument.
        /// </summary>
        public Int32 SetGuardInterval(String channel, Double value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetGuardInterval", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Unlike the Int32 getters, value is a Double here, so the placeholder is boxed as a
        /// Double and the result is unboxed as a Double.
        /// </summary>
        public Int32 GetGuardInterval(String channel, out Double value)
        {
            Int32 err = 0;
            // The integer literal 0 is implicitly converted to 0.0, so slot 1 holds a boxed Double
            // rather than a boxed Int32.
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetGuardInterval", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            // This needs an exact boxed Double. A written-back 1.5 gives value = 1.5, but a boxed
            // Int32 of 1 would throw InvalidCastException instead of becoming 1.0.
            value = (Double)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets an Int32 for the IQ power edge reference trigger enable. The wrapper does not read
        /// the old value first or confirm the new one afterwards; each of those needs a separate
        /// getter call.
        /// </summary>
        public Int32 SetIqPowerEdgeReferenceTriggerEnabled(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetIqPowerEdgeReferenceTriggerEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads that trigger enable back. Call it after the setter to see what the invoked member
        /// now holds, because the setter returns only the status.
        /// </summary>
        public Int32 GetIqPowerEdgeReferenceTriggerEnabled(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetIqPowerEdgeReferenceTriggerEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Double setter with the same shape as SetGuardInterval. The Double is boxed into slot 1,
        /// and the member's status is the only feedback.
        /// </summary>
        public Int32 SetMaxInputPower(String channel, Double value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetMaxInputPower", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Double getter. If the member returns without writing slot 1, value stays 0.0, so a
        /// result of 0.0 does not by itself show that a value was read.
        /// </summary>
        public Int32 GetMaxInputPower(String channel, out Double value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetMaxInputPower", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            // Unboxes as Double, so the write-back must be a Double and not any other numeric
            // type.
            value = (Double)refArray[1];
            return err;
        }

        /// <summary>
        /// Int32 setter for the max spectral density enable. Only the status from the invoked
        /// member comes back.
        /// </summary>
        public Int32 SetMaxSpectralDensityEnabled(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetMaxSpectralDensityEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Int32 getter paired with the setter above, using the same zero-placeholder, invoke and
        /// unbox sequence.
        /// </summary>
        public Int32 GetMaxSpectralDensityEnabled(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetMaxSpectralDensityEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets an averaging count as an Int32. Zero or negative counts are passed through
        /// untouched, because nothing checks them before the invoke.
        /// </summary>
        public Int32 SetMaxSpectralDensityNumberOfAverages(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetMaxSpectralDensityNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Returns the count through the out parameter. If the member never writes the count back,
        /// it appears as 0.
        /// </summary>
        public Int32 GetMaxSpectralDensityNumberOfAverages(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetMaxSpectralDensityNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Forwards the index unchecked. Whatever the invoked member does with an out-of-range
        /// index, this wrapper simply returns its Int32 result.
        /// </summary>
        public Int32 SetMcsIndex(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetMcsIndex", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the same index; value is unboxed from slot 1 after the call.
        /// </summary>
        public Int32 GetMcsIndex(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetMcsIndex", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Int32 setter for the extension spatial stream count, forwarded as is.
        /// </summary>
        public Int32 SetNumberOfExtensionSpatialStreams(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetNumberOfExtensionSpatialStreams", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for that count. The 0 written into value before the call is what the member sees
        /// in slot 1.
        /// </summary>
        public Int32 GetNumberOfExtensionSpatialStreams(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetNumberOfExtensionSpatialStreams", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Reads the iteration count for a channel. Like the other getters, it returns the member's
        /// status and unboxes slot 1 into value.
        /// </summary>
        public Int32 GetNumberOfIterations(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetNumberOfIterations", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Reads the receive channel count for the given channel. The channel string is passed as
        /// is, so a null reaches the invoked member as a null argument.
        /// </summary>
        public Int32 GetNumberOfReceiveChannels(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetNumberOfReceiveChannels", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Int32 setter for the OBW enable. The value is not restricted to 0 or 1 before it is
        /// forwarded.
        /// </summary>
        public Int32 SetObwEnabled(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetObwEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Int32 getter for the OBW enable, with the same write-back and unboxing rules as
        /// GetFftWindowType.
        /// </summary>
        public Int32 GetObwEnabled(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetObwEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Averaging-count setter for OBW, forwarding the count unchecked just like
        /// SetMaxSpectralDensityNumberOfAverages.
        /// </summary>
        public Int32 SetObwNumberOfAverages(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetObwNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the OBW averaging count.
        /// </summary>
        public Int32 GetObwNumberOfAverages(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetObwNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets the data rate as an Int32. The wrapper does no mapping, so the number must already
        /// be in the form the invoked member accepts.
        /// </summary>
        public Int32 SetOfdmDataRate(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOfdmDataRate", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Returns the data rate exactly as the member writes it into slot 1.
        /// </summary>
        public Int32 GetOfdmDataRate(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOfdmDataRate", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Int32 setter for OfdmDemod80211nPlcpFrameDetectionEnabled, with the same unchecked
        /// forwarding as the other enable setters.
        /// </summary>
        public Int32 SetOfdmDemod80211nPlcpFrameDetectionEnabled(String channel, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOfdmDemod80211nPlcpFrameDetectionEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the same setting. Its name string must stay identical to the setter's apart
        /// from the Get prefix, or the lookup fails.
        /// </summary>
        public Int32 GetOfdmDemod80211nPlcpFrameDetectionEnabled(String channel, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channel;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOfdmDemod80211nPlcpFrameDetectionEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// From here on the parameter is named channelString instead of channel, but it fills slot
        /// 0 exactly as before. This getter reads the quadrature skew estimation enable.
        /// </summary>
        public Int32 GetOFDMDemodQuadratureSkewEstimationEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            // The string must match the member name exactly, including case ("OFDM" here, "Ofdm"
            // in other methods), because InvokeMember without BindingFlags.IgnoreCase matches
            // names case-sensitively.
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodQuadratureSkewEstimationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the quadrature skew estimation enable.
        /// </summary>
        public Int32 SetOFDMDemodQuadratureSkewEstimationEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodQuadratureSkewEstimationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the timing skew estimation enable.
        /// </summary>
        public Int32 GetOFDMDemodTimingSkewEstimationEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodTimingSkewEstimationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the timing skew estimation enable; the Int32 is boxed into slot 1 unchanged.
        /// </summary>
        public Int32 SetOFDMDemodTimingSkewEstimationEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodTimingSkewEstimationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the carrier frequency leakage estimation enable.
        /// </summary>
        public Int32 GetOFDMDemodCarrierFrequencyLeakageEstimationEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodCarrierFrequencyLeakageEstimationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the carrier frequency leakage estimation enable.
        /// </summary>
        public Int32 SetOFDMDemodCarrierFrequencyLeakageEstimationEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodCarrierFrequencyLeakageEstimationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the common pilot error estimation enable.
        /// </summary>
        public Int32 GetOFDMDemodCommonPilotErrorEstimationEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodCommonPilotErrorEstimationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the common pilot error estimation enable.
        /// </summary>
        public Int32 SetOFDMDemodCommonPilotErrorEstimationEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodCommonPilotErrorEstimationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the IQ gain imbalance compensation enable. It is a separate member from the
        /// estimation settings above, so each must be read or written on its own.
        /// </summary>
        public Int32 GetOFDMDemodIQGainImbalanceCompensationEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodIQGainImbalanceCompensationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the IQ gain imbalance compensation enable.
        /// </summary>
        public Int32 SetOFDMDemodIQGainImbalanceCompensationEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodIQGainImbalanceCompensationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the quadrature skew compensation enable.
        /// </summary>
        public Int32 GetOFDMDemodQuadratureSkewCompensationEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodQuadratureSkewCompensationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the quadrature skew compensation enable.
        /// </summary>
        public Int32 SetOFDMDemodQuadratureSkewCompensationEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodQuadratureSkewCompensationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the timing skew compensation enable.
        /// </summary>
        public Int32 GetOFDMDemodTimingSkewCompensationEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodTimingSkewCompensationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the timing skew compensation enable.
        /// </summary>
        public Int32 SetOFDMDemodTimingSkewCompensationEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodTimingSkewCompensationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the combined signal demodulation enable.
        /// </summary>
        public Int32 GetOfdmDemodCombinedSignalDemodulationEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            // The member name is spelled "Ofdm" here and "OFDM" in the neighboring methods, and
            // each string must match its target exactly.
            err = (Int32)wrapperType.InvokeMember("GetOfdmDemodCombinedSignalDemodulationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the combined signal demodulation enable.
        /// </summary>
        public Int32 SetOfdmDemodCombinedSignalDemodulationEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOfdmDemodCombinedSignalDemodulationEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads the IQ mismatch signal model setting as a plain Int32. The wrapper does not map it
        /// to any named choice.
        /// </summary>
        public Int32 GetOFDMDemodIQMismatchSignalModel(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodIQMismatchSignalModel", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets the IQ mismatch signal model setting; the Int32 is forwarded without checking it
        /// against any list of choices.
        /// </summary>
        public Int32 SetOFDMDemodIQMismatchSignalModel(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodIQMismatchSignalModel", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the burst start detection enable.
        /// </summary>
        public Int32 GetOfdmDemodBurstStartDetectionEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOfdmDemodBurstStartDetectionEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the burst start detection enable.
        /// </summary>
        public Int32 SetOfdmDemodBurstStartDetectionEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOfdmDemodBurstStartDetectionEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the preamble frequency error trace enable.
        /// </summary>
        public Int32 GetOFDMDemodPreambleFrequencyErrorTraceEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodPreambleFrequencyErrorTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the preamble frequency error trace enable.
        /// </summary>
        public Int32 SetOFDMDemodPreambleFrequencyErrorTraceEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodPreambleFrequencyErrorTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the common pilot error trace enable.
        /// </summary>
        public Int32 GetOFDMDemodCommonPilotErrorTraceEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodCommonPilotErrorTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the common pilot error trace enable.
        /// </summary>
        public Int32 SetOFDMDemodCommonPilotErrorTraceEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodCommonPilotErrorTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the phase noise PSD trace enable.
        /// </summary>
        public Int32 GetOFDMDemodPhaseNoisePSDTraceEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMDemodPhaseNoisePSDTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the phase noise PSD trace enable.
        /// </summary>
        public Int32 SetOFDMDemodPhaseNoisePSDTraceEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;
            // in/out
            argArray[1] = value;
            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMDemodPhaseNoisePSDTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads the gated spectrum averaging type as an Int32. The blank lines in the body change
        /// nothing; the steps match the other getters.
        /// </summary>
        public Int32 GetGatedSpectrumAveragingType(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];

            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetGatedSpectrumAveragingType", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);

            // Unboxed after the call; a boxed enum value written back here would throw, because
            // only an exact Int32 unboxes to Int32.
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets the gated spectrum averaging type, forwarding the Int32 as is.
        /// </summary>
        public Int32 SetGatedSpectrumAveragingType(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];

            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetGatedSpectrumAveragingType", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads the segment count for the channel.
        /// </summary>
        public Int32 GetNumberOfSegments(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetNumberOfSegments", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets the segment count. Zero or negative values reach the invoked member unchanged.
        /// </summary>
        public Int32 SetNumberOfSegments(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetNumberOfSegments", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads the LSIG payload length as an Int32.
        /// </summary>
        public Int32 GetOFDMLSIGPayloadLength(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetOFDMLSIGPayloadLength", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets the LSIG payload length. No bounds are applied here, so limits are up to the
        /// invoked member.
        /// </summary>
        public Int32 SetOFDMLSIGPayloadLength(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetOFDMLSIGPayloadLength", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Getter for the STBC all-streams enable.
        /// </summary>
        public Int32 GetSTBCAllStreamsEnabled(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetSTBCAllStreamsEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Setter for the STBC all-streams enable.
        /// </summary>
        public Int32 SetSTBCAllStreamsEnabled(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];
            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetSTBCAllStreamsEnabled", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads the space-time stream count.
        /// </summary>
        public Int32 GetNumberOfSpaceTimeStreams(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];

            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetNumberOfSpaceTimeStreams", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);

            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets the space-time stream count; the value is passed on unchecked, like the spatial
        /// stream setter above.
        /// </summary>
        public Int32 SetNumberOfSpaceTimeStreams(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];

            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetNumberOfSpaceTimeStreams", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads the ShortGuardIntervalB1Bit setting as an Int32, whole and not masked to a single
        /// bit.
        /// </summary>
        public Int32 GetShortGuardIntervalB1Bit(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];

            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetShortGuardIntervalB1Bit", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);

            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets the ShortGuardIntervalB1Bit setting. The Int32 is forwarded without masking, so
        /// values other than 0 and 1 reach the invoked member as given.
        /// </summary>
        public Int32 SetShortGuardIntervalB1Bit(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];

            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetShortGuardIntervalB1Bit", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            return err;
        }

        /// <summary>
        /// Reads the AggregationBit setting as a whole Int32.
        /// </summary>
        public Int32 GetAggregationBit(String channelString, out Int32 value)
        {
            Int32 err = 0;
            value = 0;
            object[] argArray = new object[2];

            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("GetAggregationBit", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);

            value = (Int32)refArray[1];
            return err;
        }

        /// <summary>
        /// Sets the AggregationBit setting, forwarding the Int32 without masking.
        /// </summary>
        public Int32 SetAggregationBit(String channelString, Int32 value)
        {
            Int32 err = 0;
            object[] argArray = new object[2];

            // Input
            argArray[0] = channelString;

            // in/out
            argArray[1] = value;

            object[] refArray = argArray;
            err = (Int32)wrapperType.InvokeMember("SetAggregationBit", BindingFlags.InvokeMethod, null, wrapperObject, (Object[])refArray);
            // As in every setter, only the invoked member's status is returned, and slot 1 is left
            // unread.
            return err;
        }
    }
}
