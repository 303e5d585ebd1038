/*
 * Forwards each WLAN generation call, by member name, to one instance of a driver interop type
 * that is found at run time in the assembly inherited from NIWrapper, so this class has no
 * compile-time reference to that type. Either constructor resolves the type and builds that
 * instance, and every later call shares it through wrapperType and wrapperObject. Each method
 * packs its arguments into an object array in the driver's parameter order and calls
 * Type.InvokeMember. It then unboxes the Int32 status and copies out and by-reference results back
 * from fixed slots of the same array. Complex-number arrays mostly pass through MirrorCopy
 * helpers, and the property enum is translated by member name.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace RALNOZA.TILib.SignalGenerator
{
	/// <summary>
	/// niWLANGWrapper class is used to manage the construction of the WLAN generation interop object and 
	/// to invoke its methods.
	/// This class derives from NIWrapper which is loaded dynamically using reflection for the given platform.
	/// </summary>
    public class niWLANGWrapper: NIWrapper
    {
		/// <summary>
		/// The Underlying C# interop Wrapper and its reference for invoking methods
		/// </summary>
        private Type wrapperType;
        /// <summary>
        /// Instance built by a constructor and the target of every InvokeMember call; neither field
        /// is reassigned after construction, so all calls on one wrapper reach the same driver
        /// instance.
        /// </summary>
        private object wrapperObject;

		/// <summary>
		/// Constructor for niWLANGWrapper: only the toolkitCompatibilityVersion
		/// </summary>
		/// <param name="toolkitCompatibilityVersion">Compatibility with the current instance</param>
        public niWLANGWrapper(int toolkitCompatibilityVersion)
        {
            // The boxed Int32 picks a driver constructor whose single parameter accepts it; boxing
            // a different type here would make Activator.CreateInstance look for another
            // constructor signature.
            object[] args = new object[] { toolkitCompatibilityVersion };
            //Load the Underlying C# interop Wrapper
            wrapperType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANG");
            // An exception thrown inside the driver constructor reaches the caller wrapped in a
            // TargetInvocationException, and the fields stay unassigned.
            wrapperObject = System.Activator.CreateInstance(wrapperType, args);
        }

		/// <summary>
		/// Constructor for niWLANGWrapper: with sessionName, toolkitCompatibilityVersion and isNewSession
		/// </summary>
		/// <param name="sessionName">The waveform session name</param>
		/// <param name="toolkitCompatibilityVersion">Compatibility with the current instance</param>
		/// <param name="isNewSession">Flag to indicate if the session is new</param>
        public niWLANGWrapper(string sessionName, int toolkitCompatibilityVersion, out int isNewSession)
        {isNewSession = 0;
            // An out parameter is unassigned on entry, so it had to be set before it could be read
            // into the array; that 0 is also the result if the constructor leaves slot 2
            // unchanged.
            object[] args = new object[] { sessionName, toolkitCompatibilityVersion, isNewSession };
            //Load the Underlying C# interop Wrapper
            wrapperType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANG");
            // The three boxed values select a constructor whose parameters accept a string and two
            // Int32 values, in this order.
            wrapperObject = System.Activator.CreateInstance(wrapperType,args);
			// Read from args[2], not from the local, because a value written back by the invoked
			// constructor can only appear in the array; the local still holds the 0 set above.
			isNewSession = (int)args[2];
        }
        /// <summary>
        /// The address is boxed as Int64, so the default binder matches a driver overload that
        /// accepts a long; the returned object is unboxed straight to Int32, which throws
        /// InvalidCastException if the status has any other boxed type.
        /// </summary>
        public Int32 SetMacAddress3(string channel, long value)
        {
            // The 0 only gives retVal a definite value; it is always replaced by the invoke
            // result, or the method leaves by exception.
            Int32 retVal = (int)0;
            // InvokeMember binds arguments by position, so this order must match the driver
            // method's parameter list exactly.
            object[] args = new object[] { channel, value };
            // A misspelled or missing member name gives MissingMethodException, and an exception
            // from the driver method arrives wrapped in TargetInvocationException.
            retVal = (Int32)wrapperType.InvokeMember("SetMacAddress3", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Read side of SetMacAddress3; the address travels as a 64-bit integer both ways, and the
        /// return value is only the status.
        /// </summary>
        public Int32 GetMacAddress3(string channel, out long value)
        {
            Int32 retVal = (int)0;
            // An out parameter must be assigned before it is boxed into args; the 0 also reaches
            // the caller if the driver leaves the slot unchanged.
            value = (long)0;
            // args[1] holds a boxed copy of value, so a by-reference write by the driver updates
            // the array slot, never the local.
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacAddress3", BindingFlags.InvokeMethod, null, wrapperObject, args);
            // Unboxing must name the exact boxed type: the slot holds an Int64, so an Int32 cast
            // here would throw InvalidCastException.
            value = (Int64)args[1];
            return retVal;
        }

        /// <summary>
        /// Enable flags cross the interface as Int32, not bool, so the caller supplies whatever
        /// integer the driver method accepts.
        /// </summary>
        public Int32 SetMacAddress3Enabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacAddress3Enabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Same round trip as GetMacAddress3 but with an Int32 slot; reading args[1] after the call
        /// is the only way to see the driver's result.
        /// </summary>
        public Int32 GetMacAddress3Enabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacAddress3Enabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Like every address setter here it takes a long, so an int argument is widened by C#
        /// before boxing and still reaches the driver as Int64.
        /// </summary>
        public Int32 SetMacAddress4(string channel, long value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacAddress4", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The status is returned and the address comes only through value, taken from args[1]
        /// after the call.
        /// </summary>
        public Int32 GetMacAddress4(string channel, out long value)
        {
            Int32 retVal = (int)0;
            value = (long)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacAddress4", BindingFlags.InvokeMethod, null, wrapperObject, args);
            // The driver must leave a boxed long in args[1] for this unbox to succeed.
            value = (Int64)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 flag for the fourth address, forwarded unchanged with the channel string first.
        /// </summary>
        public Int32 SetMacAddress4Enabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacAddress4Enabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Int32 slot read back from args[1]; 0 comes back if the driver writes nothing.
        /// </summary>
        public Int32 GetMacAddress4Enabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacAddress4Enabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Paired with SetMacSequenceControl below; the two forward to separate driver members, one
        /// for the enable flag and one for the value.
        /// </summary>
        public Int32 SetMacSequenceControlEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacSequenceControlEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Returns the enable flag as the driver wrote it into args[1]; the status is the return
        /// value.
        /// </summary>
        public Int32 GetMacSequenceControlEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacSequenceControlEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// The value is boxed as Int32, so the driver member must accept an Int32 in its second
        /// position.
        /// </summary>
        public Int32 SetMacSequenceControl(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacSequenceControl", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The Int32 read back from slot 1 reaches the caller unchanged.
        /// </summary>
        public Int32 GetMacSequenceControl(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacSequenceControl", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Enable flag for QoS control, forwarded as an Int32 with the channel string first.
        /// </summary>
        public Int32 SetMacQosControlEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacQosControlEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Same out-parameter pattern: pre-set to 0, boxed into args, read back from args[1].
        /// </summary>
        public Int32 GetMacQosControlEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacQosControlEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// The QoS control value is boxed as Int32 and forwarded unchanged.
        /// </summary>
        public Int32 SetMacQosControl(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacQosControl", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The value is unboxed as Int32; a driver write of any other boxed type would throw
        /// InvalidCastException here.
        /// </summary>
        public Int32 GetMacQosControl(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacQosControl", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Enable flag for HT control, forwarded as Int32.
        /// </summary>
        public Int32 SetMacHtControlEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacHtControlEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Reads the HT control enable flag back from args[1].
        /// </summary>
        public Int32 GetMacHtControlEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacHtControlEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// HT control value boxed as Int32; the wrapper does no range check and leaves validation
        /// to the driver's status.
        /// </summary>
        public Int32 SetMacHtControl(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacHtControl", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Reads the HT control value from slot 1 after the call.
        /// </summary>
        public Int32 GetMacHtControl(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacHtControl", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Enable flag for sequence number increment; SetMacSequenceNumberIncrementInterval below
        /// sets a separate value.
        /// </summary>
        public Int32 SetMacSequenceNumberIncrementEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacSequenceNumberIncrementEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The flag is returned through value; the status is the return value.
        /// </summary>
        public Int32 GetMacSequenceNumberIncrementEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacSequenceNumberIncrementEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// The interval is an Int32, forwarded without any check.
        /// </summary>
        public Int32 SetMacSequenceNumberIncrementInterval(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacSequenceNumberIncrementInterval", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Interval read back from args[1] as Int32.
        /// </summary>
        public Int32 GetMacSequenceNumberIncrementInterval(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacSequenceNumberIncrementInterval", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Fragment number counterpart of SetMacSequenceNumberIncrementEnabled, same Int32 flag
        /// convention.
        /// </summary>
        public Int32 SetMacFragmentNumberIncrementEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacFragmentNumberIncrementEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The flag the driver writes into slot 1 becomes value.
        /// </summary>
        public Int32 GetMacFragmentNumberIncrementEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacFragmentNumberIncrementEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// This class has no matching setter, so the length is whatever the driver reports for the
        /// channel, unboxed as Int32.
        /// </summary>
        public Int32 GetMpduLength(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMpduLength", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 enable flag forwarded with the channel string first.
        /// </summary>
        public Int32 SetMacFcsEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacFcsEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Read back from slot 1 as Int32.
        /// </summary>
        public Int32 GetMacFcsEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacFcsEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Unlike GetOfdmDataRate, which unboxes an Int32, this unboxes a Double, so the driver
        /// must leave a boxed double in args[1].
        /// </summary>
        public Int32 GetActualOfdmDataRate(string channel, out double value)
        {
            Int32 retVal = (int)0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetActualOfdmDataRate", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 value forwarded unchanged; no bool conversion is done here.
        /// </summary>
        public Int32 SetNotSoundingBit(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetNotSoundingBit", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The value comes back through args[1] because reflection cannot bind directly to the
        /// caller's out variable.
        /// </summary>
        public Int32 GetNotSoundingBit(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetNotSoundingBit", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// One Int32 flag forwarded per channel string; the individual impairment setters below
        /// each take their own value.
        /// </summary>
        public Int32 SetAllIqImpairmentsEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetAllIqImpairmentsEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Reads the combined impairments flag from slot 1.
        /// </summary>
        public Int32 GetAllIqImpairmentsEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetAllIqImpairmentsEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 flag that pairs with SetCarrierToNoiseRatio below, which sends a Double.
        /// </summary>
        public Int32 SetAwgnEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetAwgnEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The flag is read back from args[1].
        /// </summary>
        public Int32 GetAwgnEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetAwgnEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// The ratio is boxed as Double, so the binder needs a driver overload taking a double in
        /// second position.
        /// </summary>
        public Int32 SetCarrierToNoiseRatio(string channel, Double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetCarrierToNoiseRatio", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The 0.0 is the result if the driver leaves the slot untouched; otherwise the boxed
        /// Double from args[1] is returned.
        /// </summary>
        public Int32 GetCarrierToNoiseRatio(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = (Double)0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetCarrierToNoiseRatio", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// msg is a reference type, so any text written into that StringBuilder during the call is
        /// visible to the caller with no copy back; status goes first, matching the driver's
        /// parameter order.
        /// </summary>
        public Int32 GetErrorString(Int32 status, System.Text.StringBuilder msg)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { status, msg };
            retVal = (Int32)wrapperType.InvokeMember("GetErrorString", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Forwards to the driver's Dispose with an empty argument array; wrapperObject is kept, so
        /// any later call still targets the same driver instance.
        /// </summary>
        public void Dispose()
        {
            object[] args = new object[] { };
            wrapperType.InvokeMember("Dispose", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return;
        }

        /// <summary>
        /// A double is boxed, so an int passed by the caller is widened to double before it reaches
        /// the driver.
        /// </summary>
        public Int32 SetIdleInterval(string channel, double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetIdleInterval", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Unboxes a Double from slot 1; a boxed float or int there would throw
        /// InvalidCastException.
        /// </summary>
        public Int32 GetIdleInterval(string channel, out double value)
        {
            Int32 retVal = (int)0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetIdleInterval", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Gain imbalance is sent as a boxed Double.
        /// </summary>
        public Int32 SetIqGainImbalance(string channel, double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetIqGainImbalance", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Reads the gain imbalance back from args[1].
        /// </summary>
        public Int32 GetIqGainImbalance(string channel, out double value)
        {
            Int32 retVal = (int)0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetIqGainImbalance", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// No setter exists in this class, so the size is whatever the driver reports, unboxed as
        /// Int32.
        /// </summary>
        public Int32 GetIqWaveformSize(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetIqWaveformSize", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 flag forwarded with the channel string first.
        /// </summary>
        public Int32 SetLockedClockBitEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetLockedClockBitEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Flag read back from slot 1 after the invoke.
        /// </summary>
        public Int32 GetLockedClockBitEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetLockedClockBitEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 enable flag for the MAC header, forwarded unchanged.
        /// </summary>
        public Int32 SetMacHeaderEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacHeaderEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The header flag comes back through args[1].
        /// </summary>
        public Int32 GetMacHeaderEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacHeaderEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// The matrix type is an Int32 code; setting the matrix values themselves goes through
        /// SetMappingMatrix further down.
        /// </summary>
        public Int32 SetMappingMatrixType(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMappingMatrixType", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Returns the type code from slot 1, not the matrix contents.
        /// </summary>
        public Int32 GetMappingMatrixType(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMappingMatrixType", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// PAPR bound sent as a boxed Double.
        /// </summary>
        public Int32 SetMaxExpectedPapr(string channel, double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMaxExpectedPapr", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Reads the Double back from args[1]; 0.0 stays if the driver writes nothing.
        /// </summary>
        public Int32 GetMaxExpectedPapr(string channel, out double value)
        {
            Int32 retVal = (int)0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMaxExpectedPapr", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Forwards to the member named exactly SetMcsIndex; SetMCSIndex further down reaches a
        /// different name, because member matching is case-sensitive without
        /// BindingFlags.IgnoreCase.
        /// </summary>
        public Int32 SetMcsIndex(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMcsIndex", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// The index is unboxed as Int32 from slot 1.
        /// </summary>
        public Int32 GetMcsIndex(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMcsIndex", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Count forwarded as Int32 with no bounds check in the wrapper.
        /// </summary>
        public Int32 SetNumberOfExtensionSpatialStreams(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetNumberOfExtensionSpatialStreams", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Count read back from args[1].
        /// </summary>
        public Int32 GetNumberOfExtensionSpatialStreams(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetNumberOfExtensionSpatialStreams", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Frame count sent as Int32.
        /// </summary>
        public Int32 SetNumberOfFrames(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetNumberOfFrames", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Frame count returned through slot 1.
        /// </summary>
        public Int32 GetNumberOfFrames(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetNumberOfFrames", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Getter placed before its setter; the read-back works exactly like the other Int32
        /// getters.
        /// </summary>
        public Int32 GetNumberOfTransmitChannels(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetNumberOfTransmitChannels", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 count forwarded; any rejection shows up only in the returned status.
        /// </summary>
        public Int32 SetNumberOfTransmitChannels(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetNumberOfTransmitChannels", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Int32 rate code forwarded to SetOfdmDataRate; SetOFDMDataRate further down is a
        /// separate, differently cased member.
        /// </summary>
        public Int32 SetOfdmDataRate(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetOfdmDataRate", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Returns the Int32 from slot 1; GetActualOfdmDataRate returns a Double instead.
        /// </summary>
        public Int32 GetOfdmDataRate(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetOfdmDataRate", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

		/// <summary>
		/// The factor is boxed as Int32; a caller holding a double must convert it first.
		/// </summary>
		public Int32 SetOversamplingFactor(string  channel, Int32 value)
		{
			Int32 retVal = (int)0;
			object[] args=new object[]{channel,value};
			retVal = (Int32)wrapperType.InvokeMember("SetOversamplingFactor", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

        /// <summary>
        /// Factor read back from args[1] as Int32.
        /// </summary>
        public Int32 GetOversamplingFactor(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetOversamplingFactor", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Length forwarded as Int32 with no check against any buffer here.
        /// </summary>
        public Int32 SetPayloadDataLength(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPayloadDataLength", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Length read back from slot 1.
        /// </summary>
        public Int32 GetPayloadDataLength(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPayloadDataLength", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 type code forwarded; what each code selects is decided by the driver.
        /// </summary>
        public Int32 SetPayloadDataType(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPayloadDataType", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Type code comes back through args[1].
        /// </summary>
        public Int32 GetPayloadDataType(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPayloadDataType", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 flag for the payload encoder.
        /// </summary>
        public Int32 SetPayloadEncoderEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPayloadEncoderEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Encoder flag read from slot 1.
        /// </summary>
        public Int32 GetPayloadEncoderEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPayloadEncoderEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 flag for the payload interleaver.
        /// </summary>
        public Int32 SetPayloadInterleaverEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPayloadInterleaverEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Interleaver flag read from slot 1.
        /// </summary>
        public Int32 GetPayloadInterleaverEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPayloadInterleaverEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// PN order is an Int32 and pairs with SetPayloadPnSeed below.
        /// </summary>
        public Int32 SetPayloadPnOrder(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPayloadPnOrder", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Order read back from args[1].
        /// </summary>
        public Int32 GetPayloadPnOrder(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPayloadPnOrder", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Seed forwarded as Int32.
        /// </summary>
        public Int32 SetPayloadPnSeed(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPayloadPnSeed", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Seed read back from slot 1.
        /// </summary>
        public Int32 GetPayloadPnSeed(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPayloadPnSeed", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 scrambler flag; SetPayloadScramblerSeed below sets the seed separately.
        /// </summary>
        public Int32 SetPayloadScramblerEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPayloadScramblerEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Flag read back from args[1].
        /// </summary>
        public Int32 GetPayloadScramblerEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPayloadScramblerEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Scrambler seed sent as Int32.
        /// </summary>
        public Int32 SetPayloadScramblerSeed(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPayloadScramblerSeed", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Seed returned through slot 1.
        /// </summary>
        public Int32 GetPayloadScramblerSeed(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPayloadScramblerSeed", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// The caller's array and dataArraySize go to the driver as separate arguments; the wrapper
        /// does not compare dataArraySize with data.Length.
        /// </summary>
        public Int32 SetPayloadUserDefinedBits(string channel, Int32[] data, Int32 dataArraySize)
        {
           Int32 retVal = (int)0;
           object[] args = new object[] { channel, data, dataArraySize};
           retVal = (Int32)wrapperType.InvokeMember("SetPayloadUserDefinedBits", BindingFlags.InvokeMethod, null, wrapperObject, args);
           return retVal;
        }

        /// <summary>
        /// data is the caller's array object, so anything written into it during the call is
        /// visible without copying; the element count returns separately through slot 3.
        /// </summary>
        public Int32 GetPayloadUserDefinedBits(string channel, Int32[] data, Int32 dataArraySize, out Int32 actualNumDataElements)
        {
           Int32 retVal = (int)0;
           actualNumDataElements = 0;
           object[] args = new object[] { channel, data, dataArraySize, actualNumDataElements};
           retVal = (Int32)wrapperType.InvokeMember("GetPayloadUserDefinedBits", BindingFlags.InvokeMethod, null, wrapperObject, args);
           // Slot 3 is the fourth argument; moving it in args would require changing this index
           // too.
           actualNumDataElements = (Int32)args[3];
           return retVal;
        }
 
       /// <summary>
       /// Power level boxed as Double.
       /// </summary>
       public Int32 SetPowerLevel(string channel, Double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPowerLevel", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Power level read back as Double from slot 1.
        /// </summary>
        public Int32 GetPowerLevel(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = (Double)0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPowerLevel", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 flag for the pulse shaping filter; the type and parameter setters below are
        /// separate members.
        /// </summary>
        public Int32 SetPulseShapingFilterEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPulseShapingFilterEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Flag read back from args[1].
        /// </summary>
        public Int32 GetPulseShapingFilterEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPulseShapingFilterEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Filter parameter sent as a boxed Double.
        /// </summary>
        public Int32 SetPulseShapingFilterParameter(string channel, Double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPulseShapingFilterParameter", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Parameter returned through slot 1 as Double.
        /// </summary>
        public Int32 GetPulseShapingFilterParameter(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = (Double)0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPulseShapingFilterParameter", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Filter type is an Int32 code.
        /// </summary>
        public Int32 SetPulseShapingFilterType(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetPulseShapingFilterType", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Type code read back from args[1].
        /// </summary>
        public Int32 GetPulseShapingFilterType(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetPulseShapingFilterType", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Offset boxed as Double; pairs with SetIDcOffset at the end of the class.
        /// </summary>
        public Int32 SetQDcOffset(string channel, double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetQDcOffset", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Offset read back from slot 1.
        /// </summary>
        public Int32 GetQDcOffset(string channel, out double value)
        {
            Int32 retVal = (int)0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetQDcOffset", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Skew sent as a boxed Double.
        /// </summary>
        public Int32 SetQuadratureSkew(string channel, Double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetQuadratureSkew", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Skew read back as Double.
        /// </summary>
        public Int32 GetQuadratureSkew(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetQuadratureSkew", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Clock offset boxed as Double; SetSampleClockRateFactor further down is a separate
        /// member.
        /// </summary>
        public Int32 SetSampleClockOffset(string channel, double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetSampleClockOffset", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Clock offset returned through args[1].
        /// </summary>
        public Int32 GetSampleClockOffset(string channel, out double value)
        {
            Int32 retVal = (int)0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetSampleClockOffset", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 standard code forwarded unchanged.
        /// </summary>
        public Int32 SetStandard(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetStandard", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Standard code read back from slot 1.
        /// </summary>
        public Int32 GetStandard(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetStandard", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// The mask is passed as a single Double, not an array.
        /// </summary>
        public Int32 SetSubcarrierMask(string channel, Double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetSubcarrierMask", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Mask value read back from args[1] as Double.
        /// </summary>
        public Int32 GetSubcarrierMask(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = (Double)0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetSubcarrierMask", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Window length boxed as Double.
        /// </summary>
        public Int32 SetWindowLength(string channel, Double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetWindowLength", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Window length returned through slot 1.
        /// </summary>
        public Int32 GetWindowLength(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = (Double)0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetWindowLength", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 coding type code.
        /// </summary>
        public Int32 SetFecCodingType(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetFecCodingType", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Coding type read back from args[1].
        /// </summary>
        public Int32 GetFecCodingType(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetFecCodingType", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Reaches the member named SetStbcIndex; SetSTBCIndex further down differs only in case
        /// and is matched separately.
        /// </summary>
        public Int32 SetStbcIndex(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetStbcIndex", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Index returned as Int32 from slot 1.
        /// </summary>
        public Int32 GetStbcIndex(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetStbcIndex", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 flag; SetHeadroom below sets the headroom value itself.
        /// </summary>
        public Int32 SetAutoHeadroomEnabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetAutoHeadroomEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Flag read back from args[1].
        /// </summary>
        public Int32 GetAutoHeadroomEnabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetAutoHeadroomEnabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Headroom sent as Double.
        /// </summary>
        public Int32 SetHeadroom(string channel, Double value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetHeadroom", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Returns the Double from slot 1; GetActualHeadroom is a distinct driver member.
        /// </summary>
        public Int32 GetHeadroom(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = (Double)0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetHeadroom", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// No setter exists in this class, so the rate is whatever the driver reports, unboxed as
        /// Double.
        /// </summary>
        public Int32 GetIqRate(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = (Double)0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetIqRate", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Distinct member from GetHeadroom; the result is unboxed as Double from args[1].
        /// </summary>
        public Int32 GetActualHeadroom(string channel, out Double value)
        {
            Int32 retVal = (int)0;
            value = (Double)0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetActualHeadroom", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

        /// <summary>
        /// Frame control sent as Int32.
        /// </summary>
        public Int32 SetMacFrameControl(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacFrameControl", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Frame control read back from slot 1.
        /// </summary>
        public Int32 GetMacFrameControl(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacFrameControl", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 value forwarded unchanged.
        /// </summary>
        public Int32 SetMacDurationOrId(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacDurationOrId", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Value read back from args[1].
        /// </summary>
        public Int32 GetMacDurationOrId(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacDurationOrId", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// First address boxed as Int64, matching the other address setters.
        /// </summary>
        public Int32 SetMacAddress1(string channel, long value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacAddress1", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Address returned through slot 1; the unbox needs a boxed long there.
        /// </summary>
        public Int32 GetMacAddress1(string channel, out long value)
        {
            Int32 retVal = (int)0;
            value = (long)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacAddress1", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int64)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 enable flag for the first address.
        /// </summary>
        public Int32 SetMacAddress1Enabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacAddress1Enabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Flag read back as Int32.
        /// </summary>
        public Int32 GetMacAddress1Enabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacAddress1Enabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }

        /// <summary>
        /// Second address boxed as Int64.
        /// </summary>
        public Int32 SetMacAddress2(string channel, long value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacAddress2", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Address read back as Int64 from args[1].
        /// </summary>
        public Int32 GetMacAddress2(string channel, out long value)
        {
            Int32 retVal = (int)0;
            value = (long)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacAddress2", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int64)args[1];
            return retVal;
        }

        /// <summary>
        /// Int32 enable flag for the second address.
        /// </summary>
        public Int32 SetMacAddress2Enabled(string channel, Int32 value)
        {
            Int32 retVal = (int)0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("SetMacAddress2Enabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            return retVal;
        }

        /// <summary>
        /// Flag returned through slot 1.
        /// </summary>
        public Int32 GetMacAddress2Enabled(string channel, out Int32 value)
        {
            Int32 retVal = (int)0;
            value = 0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetMacAddress2Enabled", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Int32)args[1];
            return retVal;
        }
		/// <summary>
		/// The driver property getter is called by its accessor method name, which InvokeMember
		/// resolves like an ordinary method; the result is unboxed as the HandleRef struct.
		/// </summary>
		public HandleRef get_Handle()
		{
            // The default HandleRef only gives retVal a definite value before the call overwrites
            // it.
            HandleRef retVal = new HandleRef();
			// InvokeMember treats a null argument array as no arguments.
			object[] args = null;
			retVal = (HandleRef)wrapperType.InvokeMember("get_Handle", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

        /// <summary>
        /// No status is returned, so a driver failure can only surface as an exception from
        /// InvokeMember.
        /// </summary>
        public void Close()
        {
			object[] args = null;
			wrapperType.InvokeMember("Close", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return ;
        }

		/// <summary>
		/// t0 and dt are arrays, so any timing values written into them during the call land
		/// directly in the caller's arrays; the samples instead go through a driver-typed array.
		/// </summary>
		public Int32 CreateMIMOWaveformsComplexF64(Int32 reset, double[] t0, double[] dt, niComplexNumberMirror[] waveforms, Int32 numberOfTxChains, Int32 individualWaveformSize, out Int32 actualNumSamplesinEachWfm, out Int32 done)
		{
            Int32 retVal = (int)0;
			// The element type is reached by loading the driver array type by name and asking for
			// its element type, because this class cannot name niComplexNumber directly.
			Type niComplexNumber_genArrayType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber[]");
			// The driver array is sized from waveforms.Length alone; for example a 4000-element
			// mirror array gives 4000 driver elements whatever numberOfTxChains and
			// individualWaveformSize are.
			System.Object niComplexNumber_genArray = Array.CreateInstance(niComplexNumber_genArrayType.GetElementType(), waveforms.Length);
            actualNumSamplesinEachWfm = (int)0;
            done = (int)0;
			// The two out results sit in slots 6 and 7, and the reads after the call depend on
			// those positions.
			object[] args=new object[] { reset, t0, dt, niComplexNumber_genArray, numberOfTxChains, individualWaveformSize, actualNumSamplesinEachWfm, done};
			retVal = (Int32)wrapperType.InvokeMember("CreateMIMOWaveformsComplexF64", BindingFlags.InvokeMethod , null, wrapperObject , args);
			// args[3] is read rather than the local so that an array written back by the driver is
			// the one handed over; the caller's waveforms array changes only through
			// MirrorCopy.CopyFields.
			MirrorCopy.CopyFields((Array)args[3], waveforms);
			actualNumSamplesinEachWfm = (Int32)args[6];
			done = (Int32)args[7];
			return retVal;
		}

		/// <summary>
		/// Single-channel counterpart of the MIMO method: t0 and dt here are scalar out values read
		/// back from slots 1 and 2, not caller arrays.
		/// </summary>
		public Int32 CreateWaveformComplexF64(Int32 reset, out double t0, out double dt, niComplexNumberMirror[] waveform, Int32 waveformSize, out Int32 actualNumWaveformSamples, out Int32 done)
		{
            Int32 retVal = (int)0;
            t0 = (double)0.0;
            dt = (double)0.0;
			Type niComplexNumber_genArrayType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber[]");
			// Same sizing rule: waveform.Length elements, independent of waveformSize.
			System.Object niComplexNumber_genArray = Array.CreateInstance(niComplexNumber_genArrayType.GetElementType(), waveform.Length);
            actualNumWaveformSamples = (int)0;
            done = (int)0;
			object[] args=new object[] { reset, t0, dt, niComplexNumber_genArray, waveformSize, actualNumWaveformSamples, done};
			retVal = (Int32)wrapperType.InvokeMember("CreateWaveformComplexF64", BindingFlags.InvokeMethod , null, wrapperObject , args);
			// Timing values are unboxed as double from their slots before the samples are copied.
			t0 = (double)args[1];
			dt = (double)args[2];
			MirrorCopy.CopyFields((Array)args[3], waveform);
			actualNumWaveformSamples = (Int32)args[5];
			done = (Int32)args[6];
			return retVal;
		}

		/// <summary>
		/// The result reaches mappingMatrix only through MirrorCopy.CopyFields, and the driver
		/// array length comes from mappingMatrix.Length, not rows times columns.
		/// </summary>
		public Int32 GetMappingMatrix(string channelString, niComplexNumberMirror[] mappingMatrix, Int32 numMappingMatrixRows, Int32 numMappingMatrixColumns)
		{
            Int32 retVal = (int)0;
			Type niComplexNumber_genArrayType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber[]");
			// For example rows 2 and columns 2 with a 6-element mirror array still allocate 6
			// driver elements.
			System.Object niComplexNumber_genArray = Array.CreateInstance(niComplexNumber_genArrayType.GetElementType(), mappingMatrix.Length);
			object[] args=new object[] { channelString, niComplexNumber_genArray, numMappingMatrixRows, numMappingMatrixColumns};
			retVal = (Int32)wrapperType.InvokeMember("GetMappingMatrix", BindingFlags.InvokeMethod , null, wrapperObject , args);
			MirrorCopy.CopyFields((Array)args[1], mappingMatrix);
			return retVal;
		}

        /// <summary>
        /// Takes no arguments (null args) and returns only the driver status.
        /// </summary>
        public Int32 ResetSession()
        {
            Int32 retVal = (int)0;
			object[] args = null;
			retVal = (Int32)wrapperType.InvokeMember("ResetSession", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
        }
		/// <summary>
		/// The caller's RFSG HandleRef is passed through unchanged between the WLAN channel string
		/// and the hardware channel string, the order the driver member binds them in.
		/// </summary>
		public Int32 RFSGConfigure(string wLANChannelString, HandleRef rFSGSession, string hardwareChannelString)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { wLANChannelString, rFSGSession, hardwareChannelString};
			retVal = (Int32)wrapperType.InvokeMember("RFSGConfigure", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// resetHardware is an Int32 flag, and the waveform size is read back from slot 4, the last
		/// argument.
		/// </summary>
		public Int32 RFSGConfigureWaveform(string wLANChannelString, HandleRef rFSGSession, string hardwareChannelString, Int32 resetHardware, out Int32 waveformSize)
		{
            Int32 retVal = (int)0;
            waveformSize = (int)0;
			object[] args=new object[] { wLANChannelString, rFSGSession, hardwareChannelString, resetHardware, waveformSize};
			retVal = (Int32)wrapperType.InvokeMember("RFSGConfigureWaveform", BindingFlags.InvokeMethod , null, wrapperObject , args);
			waveformSize = (Int32)args[4];
			return retVal;
		}

		/// <summary>
		/// Store and retrieve methods share the order session, channel string, waveform name,
		/// value; this one sends the PAPR as a Double.
		/// </summary>
		public Int32 RFSGStorePAPR(HandleRef rFSGSession, string channelString, string waveformName, Double pAPR)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { rFSGSession, channelString, waveformName, pAPR};
			retVal = (Int32)wrapperType.InvokeMember("RFSGStorePAPR", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Same shape as RFSGStorePAPR with an IQ rate value.
		/// </summary>
		public Int32 RFSGStoreIQRate(HandleRef rFSGSession, string channelString, string waveformName, Double iQRate)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { rFSGSession, channelString, waveformName, iQRate};
			retVal = (Int32)wrapperType.InvokeMember("RFSGStoreIQRate", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Retrieve form of RFSGStorePAPR; the PAPR comes back from slot 3.
		/// </summary>
		public Int32 RFSGRetrievePAPR(HandleRef rFSGSession, string channelString, string waveformName, out Double pAPR)
		{
            Int32 retVal = (int)0;
            pAPR = (Double)0.0;
			object[] args=new object[] { rFSGSession, channelString, waveformName, pAPR};
			retVal = (Int32)wrapperType.InvokeMember("RFSGRetrievePAPR", BindingFlags.InvokeMethod , null, wrapperObject , args);
			pAPR = (Double)args[3];
			return retVal;
		}

		/// <summary>
		/// IQ rate is read back from slot 3 as Double.
		/// </summary>
		public Int32 RFSGRetrieveIQRate(HandleRef rFSGSession, string channelString, string waveformName, out Double iQRate)
		{
            Int32 retVal = (int)0;
            iQRate = (Double)0.0;
			object[] args=new object[] { rFSGSession, channelString, waveformName, iQRate};
			retVal = (Int32)wrapperType.InvokeMember("RFSGRetrieveIQRate", BindingFlags.InvokeMethod , null, wrapperObject , args);
			iQRate = (Double)args[3];
			return retVal;
		}

		/// <summary>
		/// Keyed by a script string instead of a waveform name; the PAPR returns through slot 3.
		/// </summary>
		public Int32 RFSGRetrieveMinimumPAPRAllWaveforms(HandleRef rFSGSession, string channelString, string script, out Double pAPR)
		{
            Int32 retVal = (int)0;
            pAPR = (Double)0.0;
			object[] args=new object[] { rFSGSession, channelString, script, pAPR};
			retVal = (Int32)wrapperType.InvokeMember("RFSGRetrieveMinimumPAPRAllWaveforms", BindingFlags.InvokeMethod , null, wrapperObject , args);
			pAPR = (Double)args[3];
			return retVal;
		}

		/// <summary>
		/// Script-keyed like the method above; the IQ rate is read from slot 3.
		/// </summary>
		public Int32 RFSGRetrieveIQRateAllWaveforms(HandleRef rFSGSession, string channelString, string script, out Double iQRate)
		{
            Int32 retVal = (int)0;
            iQRate = (Double)0.0;
			object[] args=new object[] { rFSGSession, channelString, script, iQRate};
			retVal = (Int32)wrapperType.InvokeMember("RFSGRetrieveIQRateAllWaveforms", BindingFlags.InvokeMethod , null, wrapperObject , args);
			iQRate = (Double)args[3];
			return retVal;
		}

		/// <summary>
		/// Three inputs only; the result is the status.
		/// </summary>
		public Int32 RFSGCreateAndDownloadWaveform(HandleRef rFSGSession, string hardwareChannelString, string waveformName)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { rFSGSession, hardwareChannelString, waveformName};
			retVal = (Int32)wrapperType.InvokeMember("RFSGCreateAndDownloadWaveform", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// The session and channel string arrays each travel as one argument, and numberOfTxChains
		/// is sent separately; the wrapper does not compare it with either array length.
		/// </summary>
		public Int32 RFSGCreateAndDownloadMIMOWaveforms(HandleRef[] rFSGSessions, string[] hardwareChannelStrings, Int32 numberOfTxChains, string waveformName)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { rFSGSessions, hardwareChannelStrings, numberOfTxChains, waveformName};
			retVal = (Int32)wrapperType.InvokeMember("RFSGCreateAndDownloadMIMOWaveforms", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// The power level is a plain double forwarded with the script.
		/// </summary>
		public Int32 RFSGConfigureScript(HandleRef rFSGSession, string channelString, string script, double powerLevel)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { rFSGSession, channelString, script, powerLevel};
			retVal = (Int32)wrapperType.InvokeMember("RFSGConfigureScript", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Same four arguments as RFSGConfigureScript, routed to a different driver member.
		/// </summary>
		public Int32 RFSGConfigurePowerLevel(HandleRef rFSGSession, string channelString, string script, double powerLevel)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { rFSGSession, channelString, script, powerLevel};
			retVal = (Int32)wrapperType.InvokeMember("RFSGConfigurePowerLevel", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Forwards the session, channel string and waveform name; the outcome is in the returned
		/// status.
		/// </summary>
		public Int32 RFSGClearDatabase(HandleRef rFSGSession, string channelString, string waveformName)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { rFSGSession, channelString, waveformName};
			retVal = (Int32)wrapperType.InvokeMember("RFSGClearDatabase", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Input direction of GetMappingMatrix: the driver-typed array is built before the call and
		/// nothing is copied back afterwards.
		/// </summary>
		public Int32 SetMappingMatrix(string channelString, niComplexNumberMirror[] mappingMatrix, Int32 numMappingMatrixRows, Int32 numMappingMatrixColumns)
		{
            Int32 retVal = (int)0;
			Type niComplexNumber_genArrayType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber[]");
			// MirrorCopy.ToDriverArray receives the driver element type, so the matrix is
			// converted from mirror values before the invoke.
			System.Object niComplexNumber_genArray = MirrorCopy.ToDriverArray(niComplexNumber_genArrayType.GetElementType(), mappingMatrix);
			object[] args=new object[] { channelString, niComplexNumber_genArray, numMappingMatrixRows, numMappingMatrixColumns};
			retVal = (Int32)wrapperType.InvokeMember("SetMappingMatrix", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}
		/// <summary>
		/// Matched case-sensitively, so this reaches SetSTBCIndex and not SetStbcIndex, though both
		/// take a channel string and an Int32.
		/// </summary>
		public Int32 SetSTBCIndex(string channelString, Int32 sTBCIndex)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channelString, sTBCIndex};
			retVal = (Int32)wrapperType.InvokeMember("SetSTBCIndex", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// The operation code is an Int32 passed unchanged with the file path.
		/// </summary>
		public Int32 SaveConfigurationToFile(string filePath, Int32 operation)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { filePath, operation};
			retVal = (Int32)wrapperType.InvokeMember("SaveConfigurationToFile", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Int32 reset flag forwarded with the path; whether existing settings are kept is up to
		/// the driver.
		/// </summary>
		public Int32 LoadConfigurationFromFile(string filePath, Int32 reset)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { filePath, reset};
			retVal = (Int32)wrapperType.InvokeMember("LoadConfigurationFromFile", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Same argument pair as SaveConfigurationToFile, sent to a different driver member.
		/// </summary>
		public Int32 CreateAndWriteWaveformsToFile(string filePath, Int32 operation)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { filePath, operation};
			retVal = (Int32)wrapperType.InvokeMember("CreateAndWriteWaveformsToFile", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// offset and count are boxed as Int64, and the scalar results are taken from fixed slots
		/// after the call.
		/// </summary>
		public Int32 ReadWaveformFromFile(string filePath, string waveformName, long offset, long count, out double t0, out double dt, niComplexNumberMirror[] waveform, Int32 waveformSize, out Int32 actualSize, out double iQRate, out double headroom, out Int32 eOF)
		{
            Int32 retVal = (int)0;
            t0 = (double)0.0;
            dt = (double)0.0;
			Type niComplexNumber_genArrayType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber[]");
			System.Object niComplexNumber_genArray = System.Activator.CreateInstance(niComplexNumber_genArrayType);
            actualSize = (int)0;
            iQRate = (double)0.0;
            headroom = (double)0.0;
            eOF = (int)0;
			// The results come from slots 4, 5, 8, 9, 10 and 11, so inserting or reordering an
			// argument would shift every read below.
			object[] args=new object[] { filePath, waveformName, offset, count, t0, dt, niComplexNumber_genArray, waveformSize, actualSize, iQRate, headroom, eOF};
			retVal = (Int32)wrapperType.InvokeMember("ReadWaveformFromFile", BindingFlags.InvokeMethod , null, wrapperObject , args);
			t0 = (double)args[4];
			dt = (double)args[5];
			actualSize = (Int32)args[8];
			iQRate = (double)args[9];
			headroom = (double)args[10];
			eOF = (Int32)args[11];
			return retVal;
		}
		/// <summary>
		/// The attribute is translated by name: attributeID.ToString() yields the mirror member's
		/// name and Enum.Parse finds that name in the driver's niWLANGProperties, so the two enums
		/// need matching names, not matching numbers.
		/// </summary>
		public Int32 SetScalarAttributeI64(string channelString, niWLANGPropertiesMirror attributeID, Int32 attributeValue)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			// A name missing from the driver enum makes Enum.Parse throw ArgumentException; a
			// mirror value with no named member formats as its number, which Enum.Parse accepts as
			// a raw value.
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, attributeValue};
			retVal = (Int32)wrapperType.InvokeMember("SetScalarAttributeI64", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Same name-based enum translation as the setter; the attribute value is read back from
		/// slot 2 as Int32.
		/// </summary>
		public Int32 GetScalarAttributeI64(string channelString, niWLANGPropertiesMirror attributeID, out Int32 attributeValue)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
            attributeValue = (int)0;
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, attributeValue};
			retVal = (Int32)wrapperType.InvokeMember("GetScalarAttributeI64", BindingFlags.InvokeMethod , null, wrapperObject , args);
			attributeValue = (Int32)args[2];
			return retVal;
		}

		/// <summary>
		/// Attribute value unboxed as double from slot 2.
		/// </summary>
		public Int32 GetScalarAttributeF64(string channelString, niWLANGPropertiesMirror attributeID, out double attributeValue)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
            attributeValue = (double)0.0;
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, attributeValue};
			retVal = (Int32)wrapperType.InvokeMember("GetScalarAttributeF64", BindingFlags.InvokeMethod , null, wrapperObject , args);
			attributeValue = (double)args[2];
			return retVal;
		}

		/// <summary>
		/// Integer form of the scalar getters; the result comes from slot 2.
		/// </summary>
		public Int32 GetScalarAttributeI32(string channelString, niWLANGPropertiesMirror attributeID, out Int32 attributeValue)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
            attributeValue = (int)0;
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, attributeValue};
			retVal = (Int32)wrapperType.InvokeMember("GetScalarAttributeI32", BindingFlags.InvokeMethod , null, wrapperObject , args);
			attributeValue = (Int32)args[2];
			return retVal;
		}

		/// <summary>
		/// data is the caller's own array object, so values written into it are visible directly;
		/// dataArraySize is sent as given and the element count returns through slot 4.
		/// </summary>
		public Int32 GetVectorAttributeF64(string channelString, niWLANGPropertiesMirror attributeID, double[] data, Int32 dataArraySize, out Int32 actualNumDataElements)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
            actualNumDataElements = (int)0;
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, data, dataArraySize, actualNumDataElements};
			retVal = (Int32)wrapperType.InvokeMember("GetVectorAttributeF64", BindingFlags.InvokeMethod , null, wrapperObject , args);
			actualNumDataElements = (Int32)args[4];
			return retVal;
		}

		/// <summary>
		/// Int32 version of GetVectorAttributeF64 with the same slot layout.
		/// </summary>
		public Int32 GetVectorAttributeI32(string channelString, niWLANGPropertiesMirror attributeID, int[] data, Int32 dataArraySize, out Int32 actualNumDataElements)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
            actualNumDataElements = (int)0;
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, data, dataArraySize, actualNumDataElements};
			retVal = (Int32)wrapperType.InvokeMember("GetVectorAttributeI32", BindingFlags.InvokeMethod , null, wrapperObject , args);
			actualNumDataElements = (Int32)args[4];
			return retVal;
		}

		/// <summary>
		/// Distinct from Set_80211nPlcpFrameFormat further down; the exact spelling decides which
		/// driver member is reached.
		/// </summary>
		public Int32 Set80211nPLCPFrameFormat(string channelString, Int32 frameFormat)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channelString, frameFormat};
			retVal = (Int32)wrapperType.InvokeMember("Set80211nPLCPFrameFormat", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Differs only in case from SetDsssDataRate further down, so the two reach different
		/// driver members.
		/// </summary>
		public Int32 SetDSSSDataRate(string channelString, Int32 dSSSDataRate)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channelString, dSSSDataRate};
			retVal = (Int32)wrapperType.InvokeMember("SetDSSSDataRate", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Counterpart in casing to SetDsssPreambleType further down.
		/// </summary>
		public Int32 SetDSSSPreambleType(string channelString, Int32 preambleType)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channelString, preambleType};
			retVal = (Int32)wrapperType.InvokeMember("SetDSSSPreambleType", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Differently cased from SetMcsIndex, so a separate member is invoked.
		/// </summary>
		public Int32 SetMCSIndex(string channelString, Int32 mCSIndex)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channelString, mCSIndex};
			retVal = (Int32)wrapperType.InvokeMember("SetMCSIndex", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Differently cased from SetOfdmDataRate, so a separate member is invoked.
		/// </summary>
		public Int32 SetOFDMDataRate(string channelString, Int32 oFDMDataRate)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channelString, oFDMDataRate};
			retVal = (Int32)wrapperType.InvokeMember("SetOFDMDataRate", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Enum translated by name, then the double is forwarded as the attribute value.
		/// </summary>
		public Int32 SetScalarAttributeF64(string channelString, niWLANGPropertiesMirror attributeID, double attributeValue)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, attributeValue};
			retVal = (Int32)wrapperType.InvokeMember("SetScalarAttributeF64", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Int32 attribute value with the same name-based enum lookup.
		/// </summary>
		public Int32 SetScalarAttributeI32(string channelString, niWLANGPropertiesMirror attributeID, int attributeValue)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, attributeValue};
			retVal = (Int32)wrapperType.InvokeMember("SetScalarAttributeI32", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// The caller's array and its declared size are passed after the translated attribute id.
		/// </summary>
		public Int32 SetVectorAttributeF64(string channelString, niWLANGPropertiesMirror attributeID, double[] data, Int32 dataArraySize)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, data, dataArraySize};
			retVal = (Int32)wrapperType.InvokeMember("SetVectorAttributeF64", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Int32 array form of SetVectorAttributeF64.
		/// </summary>
		public Int32 SetVectorAttributeI32(string channelString, niWLANGPropertiesMirror attributeID, int[] data, Int32 dataArraySize)
		{
            Int32 retVal = (int)0;
			Type niWLANGProperties_genEnumType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
			System.Object niWLANGProperties_genEnum = System.Enum.Parse(niWLANGProperties_genEnumType, attributeID.ToString());
			object[] args=new object[] { channelString, niWLANGProperties_genEnum, data, dataArraySize};
			retVal = (Int32)wrapperType.InvokeMember("SetVectorAttributeI32", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// No channel string here: five inputs come first and the carrier frequency is read back
		/// from slot 5.
		/// </summary>
		public Int32 ChannelNumberToCarrierFrequency(Int32 frequencyBand, double channelBandwidth, Int32 channelNumber, Int32 secondaryFactor, double chStartingFactor, out double carrierFrequency)
		{
            Int32 retVal = (int)0;
            carrierFrequency = (double)0.0;
			object[] args=new object[] { frequencyBand, channelBandwidth, channelNumber, secondaryFactor, chStartingFactor, carrierFrequency};
			retVal = (Int32)wrapperType.InvokeMember("ChannelNumberToCarrierFrequency", BindingFlags.InvokeMethod , null, wrapperObject , args);
			carrierFrequency = (double)args[5];
			return retVal;
		}
		/// <summary>
		/// MPDU count forwarded as Int32.
		/// </summary>
		public Int32 SetPayloadNumberOfMpdus(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetPayloadNumberOfMpdus", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Count read back from args[1].
		/// </summary>
		public Int32 GetPayloadNumberOfMpdus(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetPayloadNumberOfMpdus", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Int32 flag for A-MPDU.
		/// </summary>
		public Int32 SetAmpduEnabled(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetAmpduEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Flag returned through slot 1.
		/// </summary>
		public Int32 GetAmpduEnabled(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetAmpduEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Skew boxed as Double.
		/// </summary>
		public Int32 SetTimingSkew(string  channel, double value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetTimingSkew", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

        /// <summary>
        /// Skew read back as Double from slot 1.
        /// </summary>
        public Int32 GetTimingSkew(string channel, out double value)
        {
            Int32 retVal = (int)0;
            value = 0.0;
            object[] args = new object[] { channel, value };
            retVal = (Int32)wrapperType.InvokeMember("GetTimingSkew", BindingFlags.InvokeMethod, null, wrapperObject, args);
            value = (Double)args[1];
            return retVal;
        }

		/// <summary>
		/// Rate cap sent as Double.
		/// </summary>
		public Int32 SetMaximumHardwareIqRate(string  channel, double value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetMaximumHardwareIqRate", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Rate cap returned through args[1].
		/// </summary>
		public Int32 GetMaximumHardwareIqRate(string  channel, out double value)
		{
            Int32 retVal = (int)0;
            value = 0.0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetMaximumHardwareIqRate", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Double)args[1];
			return retVal;
		}

		/// <summary>
		/// Segment count as Int32.
		/// </summary>
		public Int32 SetNumberOfSegments(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetNumberOfSegments", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Segment count read back from slot 1.
		/// </summary>
		public Int32 GetNumberOfSegments(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetNumberOfSegments", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Stream count sent as Int32 without a bounds check.
		/// </summary>
		public Int32 SetNumberOfSpaceTimeStreams(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetNumberOfSpaceTimeStreams", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Stream count read back from args[1].
		/// </summary>
		public Int32 GetNumberOfSpaceTimeStreams(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetNumberOfSpaceTimeStreams", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Int32 flag forwarded per channel.
		/// </summary>
		public Int32 SetStbcAllStreamsEnabled(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetStbcAllStreamsEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Flag returned through slot 1.
		/// </summary>
		public Int32 GetStbcAllStreamsEnabled(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetStbcAllStreamsEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Int32 flag forwarded with the channel string first.
		/// </summary>
		public Int32 SetSwapIAndQEnabled(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetSwapIAndQEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Flag read back from args[1].
		/// </summary>
		public Int32 GetSwapIAndQEnabled(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetSwapIAndQEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Factor boxed as Double; distinct from SetSampleClockOffset.
		/// </summary>
		public Int32 SetSampleClockRateFactor(string  channel, double value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetSampleClockRateFactor", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Factor read back as Double.
		/// </summary>
		public Int32 GetSampleClockRateFactor(string  channel, out double value)
		{
            Int32 retVal = (int)0;
            value = 0.0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetSampleClockRateFactor", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Double)args[1];
			return retVal;
		}

		/// <summary>
		/// Int32 flag forwarded unchanged.
		/// </summary>
		public Int32 SetOfdmLegacyScalingEnabled(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetOfdmLegacyScalingEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Flag returned through slot 1.
		/// </summary>
		public Int32 GetOfdmLegacyScalingEnabled(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetOfdmLegacyScalingEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Underscored name kept exactly, because InvokeMember matches the spelled name;
		/// Set80211nPLCPFrameFormat is a different member.
		/// </summary>
		public Int32 Set_80211nPlcpFrameFormat(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("Set_80211nPlcpFrameFormat", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Frame format read back from args[1] as Int32.
		/// </summary>
		public Int32 Get_80211nPlcpFrameFormat(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("Get_80211nPlcpFrameFormat", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Frequency boxed as Double; ChannelNumberToCarrierFrequency can supply a value for it.
		/// </summary>
		public Int32 SetCarrierFrequency(string  channel, double value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetCarrierFrequency", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Frequency read back from slot 1.
		/// </summary>
		public Int32 GetCarrierFrequency(string  channel, out double value)
		{
            Int32 retVal = (int)0;
            value = 0.0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetCarrierFrequency", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Double)args[1];
			return retVal;
		}

		/// <summary>
		/// Offset boxed as Double.
		/// </summary>
		public Int32 SetCarrierFrequencyOffset(string  channel, double value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetCarrierFrequencyOffset", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Offset returned through args[1].
		/// </summary>
		public Int32 GetCarrierFrequencyOffset(string  channel, out double value)
		{
            Int32 retVal = (int)0;
            value = 0.0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetCarrierFrequencyOffset", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Double)args[1];
			return retVal;
		}

		/// <summary>
		/// Bandwidth sent as a Double.
		/// </summary>
		public Int32 SetChannelBandwidth(string  channel, double value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetChannelBandwidth", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Bandwidth read back as Double.
		/// </summary>
		public Int32 GetChannelBandwidth(string  channel, out double value)
		{
            Int32 retVal = (int)0;
            value = 0.0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetChannelBandwidth", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Double)args[1];
			return retVal;
		}

		/// <summary>
		/// Read-only in this class; the constructors are the only place it supplies a compatibility
		/// version.
		/// </summary>
		public Int32 GetCompatibilityVersion(string channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetCompatibilityVersion", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Differently cased from SetDSSSDataRate, so a separate driver member is reached.
		/// </summary>
		public Int32 SetDsssDataRate(string  channel, int value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetDsssDataRate", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Rate code read back from slot 1 as Int32.
		/// </summary>
		public Int32 GetDsssDataRate(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetDsssDataRate", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Differently cased from SetDSSSPreambleType.
		/// </summary>
		public Int32 SetDsssPreambleType(string  channel, int value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetDsssPreambleType", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Preamble type returned through args[1].
		/// </summary>
		public Int32 GetDsssPreambleType(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetDsssPreambleType", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Guard interval boxed as Double.
		/// </summary>
		public Int32 SetGuardInterval(string  channel, double value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetGuardInterval", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Guard interval read back from slot 1.
		/// </summary>
		public Int32 GetGuardInterval(string  channel, out double value)
		{
            Int32 retVal = (int)0;
            value = 0.0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetGuardInterval", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Double)args[1];
			return retVal;
		}

		/// <summary>
		/// Int32 flag for the header encoder.
		/// </summary>
		public Int32 SetHeaderEncoderEnabled(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetHeaderEncoderEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Flag returned through args[1].
		/// </summary>
		public Int32 GetHeaderEncoderEnabled(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetHeaderEncoderEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Int32 flag for the header interleaver.
		/// </summary>
		public Int32 SetHeaderInterleaverEnabled(string  channel, Int32 value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetHeaderInterleaverEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Flag read back from slot 1.
		/// </summary>
		public Int32 GetHeaderInterleaverEnabled(string  channel, out int value)
		{
            Int32 retVal = (int)0;
            value = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetHeaderInterleaverEnabled", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Int32)args[1];
			return retVal;
		}

		/// <summary>
		/// Pairs with SetQDcOffset; both send one double offset per channel string.
		/// </summary>
		public Int32 SetIDcOffset(string  channel, double value)
		{
            Int32 retVal = (int)0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("SetIDcOffset", BindingFlags.InvokeMethod , null, wrapperObject , args);
			return retVal;
		}

		/// <summary>
		/// Offset read back as Double from args[1].
		/// </summary>
		public Int32 GetIDcOffset(string  channel, out double value)
		{
            Int32 retVal = (int)0;
            value = 0.0;
			object[] args=new object[] { channel, value};
			retVal = (Int32)wrapperType.InvokeMember("GetIDcOffset", BindingFlags.InvokeMethod , null, wrapperObject , args);
			value = (Double)args[1];
			return retVal;
		}

    }
}
