/*
 * Wraps an interop object that it creates at run time instead of binding to it at compile time. A
 * constructor looks up the interop type by full name in the assembly held by the NIWrapper base
 * class, creates an instance, and stores both in two fields that every other method reads. Each
 * method packs its arguments into an object array in the target's parameter order and calls the
 * member of the same name through Type.InvokeMember. It then copies by-reference slots from that
 * array into its own out parameters and returns the integer status unchanged. Complex-sample
 * arrays and property enums are converted to and from their interop types, so a renamed member or
 * changed signature shows up only as a reflection exception at run time.
 */
using RALNOZA.TILib.SignalGenerator;
using System;
using System.Text;

using RALNOZA.TILib;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// All type lookups go through the base class's assembly member. The only state is the two
    /// reflection fields, so one wrapper instance is tied to exactly one interop object from
    /// construction onward.
    /// </summary>
    public class niWLANGWrapper : NIWrapper
    {
        /// <summary>
        /// Set once by a constructor, then used by every call and by no name lookup other than the
        /// ones for constructors. Assembly.GetType returns null for an unknown name, and the
        /// CreateInstance call that follows then throws, so no wrapper is built with a null type.
        /// </summary>
        private Type wrapperType;
        /// <summary>
        /// Every forwarded call runs against this one object. No method replaces it, so Close,
        /// Dispose, ResetSession and all setters act on the same instance.
        /// </summary>
        private object wrapperObject;

        /// <summary>
        /// Creates a wrapper without a session name. Activator must find a public constructor on
        /// the interop type whose single parameter accepts the boxed int version.
        /// </summary>
        public niWLANGWrapper(int toolkitCompatibilityVersion)
        {
            // Boxing the argument into an object array lets Activator choose the constructor
            // overload from the runtime type of each element.
            object[] constructorArgs = new object[]
            {
                toolkitCompatibilityVersion,
            };
            // The lookup by full name is case-sensitive and returns null rather than throwing when
            // no such type is in the assembly.
            wrapperType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANG");
            // An exception thrown by the interop constructor reaches the caller wrapped in a
            // TargetInvocationException, and no wrapper is produced.
            wrapperObject = Activator.CreateInstance(wrapperType, constructorArgs);
        }

        /// <summary>
        /// Creates a wrapper with a session name. It gives the interop constructor a third,
        /// by-reference slot and reports through isNewSession whatever that slot holds after
        /// construction returns.
        /// </summary>
        public niWLANGWrapper(string sessionName, int toolkitCompatibilityVersion, out int isNewSession)
        {
            // An out parameter has to be assigned before it can be read into the array below. The
            // zero also makes the third slot a boxed int.
            isNewSession = 0;
            
            // The name, version and new-session slot sit at indexes 0, 1 and 2 in constructor
            // order. Index 2 is the one read back afterwards.
            object[] constructorArgs = new object[]
            {
                sessionName,
                toolkitCompatibilityVersion,
                isNewSession,
            };
            // This is the same lookup as the single-argument constructor. The two constructors
            // share no helper, so a change to the type name has to be made in both places.
            wrapperType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANG");
            wrapperObject = Activator.CreateInstance(wrapperType, constructorArgs);
            // Index 2 is unboxed as int. If construction writes nothing there, the caller gets the
            // initial 0, and any non-int value stored there would make this cast throw
            // InvalidCastException.
            isNewSession = (int)constructorArgs[2];
        }

        /// <summary>
        /// Forwards one int for the channel string. Like every plain setter here it has no
        /// by-reference slot, so nothing is read from the array afterwards and the result is only
        /// the status the interop member returned.
        /// </summary>
        public int SetMacAddress2Enabled(string channel, int value)
        {
            int status = 0;

            // The channel comes first and the value second, matching the target's parameter order.
            // The default binder picks the overload from these runtime types, so boxing a
            // different numeric type would bind to a different overload or to none.
            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            // A null binder means the default binder. A member that cannot be found raises
            // MissingMethodException, and an exception inside it arrives as
            // TargetInvocationException, so failures of that kind never show up as a status value.
            status = (int)wrapperType.InvokeMember("SetMacAddress2Enabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads one int for the channel. Reflection passes array slot 1 to the interop member by
        /// reference and writes the member's final value back into that slot, which is why the
        /// result is taken from the array rather than from the local.
        /// </summary>
        public int GetMacAddress2Enabled(string channel, out int value)
        {
            int status = 0;
            // The out parameter must be assigned before it is copied into the array. If the call
            // returns without writing the slot, the caller gets 0.
            value = 0;

            // Slot 1 holds a boxed copy of value. Changes to it do not reach the local variable,
            // so it has to be unboxed explicitly after the call.
            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            // Once the target returns, reflection copies each ref or out parameter's final value
            // back into argsArray at the same index.
            status = (int)wrapperType.InvokeMember("GetMacAddress2Enabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // Unboxing must name the exact runtime type in the slot. int works here because the
            // slot was seeded as a boxed int.
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends the value as a 64-bit long. Because it is boxed as long, the target overload's
        /// second parameter has to accept long.
        /// </summary>
        public int SetMacAddress3(string channel, long value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacAddress3", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Follows the same read-back path as the int getters, except that value is declared long.
        /// The zero seed is therefore a boxed long, and slot 1 must be unboxed as long: an (int)
        /// cast on a boxed long throws InvalidCastException.
        /// </summary>
        public int GetMacAddress3(string channel, out long value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacAddress3", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // The cast matches the long seed. It would still succeed if the interop member stored
            // any other boxed long in the slot.
            value = (long)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards the int value for the channel. This wrapper does not tie it to SetMacAddress3,
        /// and each call is sent on its own.
        /// </summary>
        public int SetMacAddress3Enabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacAddress3Enabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int left in slot 1 for the channel, or 0 when the slot is untouched.
        /// </summary>
        public int GetMacAddress3Enabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacAddress3Enabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a boxed long for the channel, just as SetMacAddress3 does.
        /// </summary>
        public int SetMacAddress4(string channel, long value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacAddress4", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back a long for the channel. Because value is declared long, the initial 0 is
        /// converted to long before boxing, so the slot and the unbox below agree.
        /// </summary>
        public int GetMacAddress4(string channel, out long value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacAddress4", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (long)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. It has the same two-slot layout as the other int
        /// setters.
        /// </summary>
        public int SetMacAddress4Enabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacAddress4Enabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int through slot 1. The caller gets the interop value, or 0 if nothing was
        /// written.
        /// </summary>
        public int GetMacAddress4Enabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacAddress4Enabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. No output is read back.
        /// </summary>
        public int SetMacSequenceControlEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacSequenceControlEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the int at slot 1 after the call. A non-int value there would throw
        /// InvalidCastException at the unbox.
        /// </summary>
        public int GetMacSequenceControlEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacSequenceControlEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int value for the channel. The status is returned unexamined.
        /// </summary>
        public int SetMacSequenceControl(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacSequenceControl", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int from slot 1 and returns the status separately. The caller must check both.
        /// </summary>
        public int GetMacSequenceControl(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacSequenceControl", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards the int for the channel. The wrapper keeps no copy, so the only way to see the
        /// value later is the matching getter.
        /// </summary>
        public int SetMacQosControlEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacQosControlEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Unboxes slot 1 as int after the reflected call returns.
        /// </summary>
        public int GetMacQosControlEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacQosControlEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int with the channel string at index 0 and the value at index 1.
        /// </summary>
        public int SetMacQosControl(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacQosControl", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns through value whatever int the interop member wrote to slot 1.
        /// </summary>
        public int GetMacQosControl(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacQosControl", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. It has no link in this class to SetMacHtControl.
        /// </summary>
        public int SetMacHtControlEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacHtControlEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the int for the channel back through the by-reference slot at index 1.
        /// </summary>
        public int GetMacHtControlEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacHtControlEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel. Only the status comes back.
        /// </summary>
        public int SetMacHtControl(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacHtControl", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int via slot 1. A call that leaves the slot alone yields 0.
        /// </summary>
        public int GetMacHtControl(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacHtControl", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int value for the channel through the usual two-slot array.
        /// </summary>
        public int SetMacSequenceNumberIncrementEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacSequenceNumberIncrementEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int from slot 1 after the interop call.
        /// </summary>
        public int GetMacSequenceNumberIncrementEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacSequenceNumberIncrementEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. Range checking, if any, is left to the interop member,
        /// since the wrapper passes the number through unchanged.
        /// </summary>
        public int SetMacSequenceNumberIncrementInterval(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacSequenceNumberIncrementInterval", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the int value at index 1 once the call returns.
        /// </summary>
        public int GetMacSequenceNumberIncrementInterval(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacSequenceNumberIncrementInterval", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel and returns the interop status.
        /// </summary>
        public int SetMacFragmentNumberIncrementEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacFragmentNumberIncrementEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int through the index-1 slot, seeded with 0.
        /// </summary>
        public int GetMacFragmentNumberIncrementEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacFragmentNumberIncrementEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// There is no matching setter in this class, so this is the only way here to read this
        /// value. The int comes from slot 1.
        /// </summary>
        public int GetMpduLength(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMpduLength", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel through the two-slot array.
        /// </summary>
        public int SetMacFcsEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacFcsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the int from slot 1. The unbox cast requires the interop member to store an int
        /// there.
        /// </summary>
        public int GetMacFcsEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacFcsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// This is read-only here, unlike GetOfdmDataRate, which reads an int. Assigning 0 to a
        /// double out parameter stores 0.0, so the slot is a boxed double and must be unboxed as
        /// double.
        /// </summary>
        public int GetActualOfdmDataRate(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetActualOfdmDataRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // A (double) unbox on a slot that held an int or a float would throw
            // InvalidCastException, so this cast must match what the interop member writes.
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. Nothing is read back.
        /// </summary>
        public int SetNotSoundingBit(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetNotSoundingBit", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int found in slot 1 after the call.
        /// </summary>
        public int GetNotSoundingBit(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetNotSoundingBit", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel. The wrapper adds no ordering with the individual
        /// impairment setters; each call is forwarded as made.
        /// </summary>
        public int SetAllIqImpairmentsEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetAllIqImpairmentsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int through slot 1.
        /// </summary>
        public int GetAllIqImpairmentsEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetAllIqImpairmentsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel string.
        /// </summary>
        public int SetAwgnEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetAwgnEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the int at index 1, which is 0 when the call does not write it.
        /// </summary>
        public int GetAwgnEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetAwgnEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends the value boxed as double. The interop overload must accept a double in second
        /// position for the default binder to match it.
        /// </summary>
        public int SetCarrierToNoiseRatio(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetCarrierToNoiseRatio", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a double: the seed is a boxed 0.0 and slot 1 is unboxed as double.
        /// </summary>
        public int GetCarrierToNoiseRatio(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetCarrierToNoiseRatio", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// A null argument array is how InvokeMember is told there are no arguments, so only a
        /// parameterless overload of the target member can bind.
        /// </summary>
        public int DeallocateMemory()
        {
            int status = 0;

            object[] argsArray = null;
            
            status = (int)wrapperType.InvokeMember("DeallocateMemory", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Passes a status code and a caller-owned StringBuilder. The builder is a reference
        /// object, so text the interop member puts into it reaches the caller without any
        /// copy-back. The returned status is a separate value from the one passed in, which is why
        /// it has its own local.
        /// </summary>
        public int GetErrorString(int status, System.Text.StringBuilder msg)
        {
            int statusOut = 0;

            // Status goes in slot 0 and the builder in slot 1. Neither slot is read back after the
            // call.
            object[] argsArray = new object[]
            {
                
                status,
                
                msg,
            };
            
            statusOut = (int)wrapperType.InvokeMember("GetErrorString", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return statusOut;
        }

        /// <summary>
        /// Forwards to the interop object's parameterless Dispose and discards any return value.
        /// Afterwards wrapperType and wrapperObject still refer to the same object, so later calls
        /// on this wrapper are still sent to it.
        /// </summary>
        public void Dispose()
        {
            object[] argsArray = null;
            
            wrapperType.InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
        }

        /// <summary>
        /// Sends a boxed double for the channel.
        /// </summary>
        public int SetIdleInterval(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetIdleInterval", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a double through slot 1. The 0 seed becomes 0.0 because value is a double.
        /// </summary>
        public int GetIdleInterval(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetIdleInterval", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards a double for the channel. No output is read back.
        /// </summary>
        public int SetIqGainImbalance(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetIqGainImbalance", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the double left in slot 1, unboxed with a matching (double) cast.
        /// </summary>
        public int GetIqGainImbalance(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetIqGainImbalance", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// This is read-only here, since no setter for it exists in this class. The int comes back
        /// through slot 1.
        /// </summary>
        public int GetIqWaveformSize(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetIqWaveformSize", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetLockedClockBitEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetLockedClockBitEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int from the by-reference slot at index 1.
        /// </summary>
        public int GetLockedClockBitEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetLockedClockBitEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel. The wrapper does not relate it to the individual address
        /// or control setters.
        /// </summary>
        public int SetMacHeaderEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacHeaderEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int the interop member wrote to slot 1.
        /// </summary>
        public int GetMacHeaderEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacHeaderEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. Setting this does not change anything in the wrapper,
        /// which keeps no state besides the two reflection fields.
        /// </summary>
        public int SetMappingMatrixType(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMappingMatrixType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int for the channel through slot 1.
        /// </summary>
        public int GetMappingMatrixType(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMappingMatrixType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a boxed double for the channel.
        /// </summary>
        public int SetMaxExpectedPapr(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMaxExpectedPapr", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a double from slot 1. A call that does not write it returns 0.0.
        /// </summary>
        public int GetMaxExpectedPapr(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMaxExpectedPapr", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int through the interop member named SetMcsIndex. This is a different member
        /// name from SetMCSIndex further down, and InvokeMember matches names case-sensitively
        /// here.
        /// </summary>
        public int SetMcsIndex(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMcsIndex", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int for the channel via slot 1.
        /// </summary>
        public int GetMcsIndex(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMcsIndex", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetNumberOfExtensionSpatialStreams(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetNumberOfExtensionSpatialStreams", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int found at index 1 after the call.
        /// </summary>
        public int GetNumberOfExtensionSpatialStreams(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetNumberOfExtensionSpatialStreams", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. Any limits are enforced only by the interop member.
        /// </summary>
        public int SetNumberOfFrames(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetNumberOfFrames", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int through slot 1.
        /// </summary>
        public int GetNumberOfFrames(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetNumberOfFrames", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Reads an int for the channel. It sits before its setter in the class, but the two are
        /// independent calls with no required order.
        /// </summary>
        public int GetNumberOfTransmitChannels(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetNumberOfTransmitChannels", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel through the usual two-slot array.
        /// </summary>
        public int SetNumberOfTransmitChannels(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetNumberOfTransmitChannels", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Sends an int through the member named SetOfdmDataRate, which differs only in letter case
        /// from SetOFDMDataRate below. Each of the two reaches its own interop member.
        /// </summary>
        public int SetOfdmDataRate(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetOfdmDataRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the int for the channel. For the double-valued counterpart, see
        /// GetActualOfdmDataRate.
        /// </summary>
        public int GetOfdmDataRate(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetOfdmDataRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetOversamplingFactor(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetOversamplingFactor", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int from slot 1.
        /// </summary>
        public int GetOversamplingFactor(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetOversamplingFactor", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel. The status is the only result.
        /// </summary>
        public int SetPayloadDataLength(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadDataLength", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int in slot 1, or 0 if nothing was written.
        /// </summary>
        public int GetPayloadDataLength(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadDataLength", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetPayloadDataType(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadDataType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int via the index-1 slot.
        /// </summary>
        public int GetPayloadDataType(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadDataType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel string.
        /// </summary>
        public int SetPayloadEncoderEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadEncoderEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int for the channel.
        /// </summary>
        public int GetPayloadEncoderEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadEncoderEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetPayloadInterleaverEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadInterleaverEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Unboxes slot 1 as int after the call.
        /// </summary>
        public int GetPayloadInterleaverEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadInterleaverEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetPayloadPnOrder(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadPnOrder", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the int at index 1.
        /// </summary>
        public int GetPayloadPnOrder(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadPnOrder", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. It is boxed as int, so an interop overload taking a
        /// different integer width would not be matched by these runtime types.
        /// </summary>
        public int SetPayloadPnSeed(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadPnSeed", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int from slot 1 after the call.
        /// </summary>
        public int GetPayloadPnSeed(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadPnSeed", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetPayloadScramblerEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadScramblerEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int via slot 1.
        /// </summary>
        public int GetPayloadScramblerEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadScramblerEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetPayloadScramblerSeed(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadScramblerSeed", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int written to slot 1.
        /// </summary>
        public int GetPayloadScramblerSeed(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadScramblerSeed", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Passes the caller's int array and a separate size value in slots 1 and 2. The wrapper
        /// forwards both unchanged and does not compare dataArraySize with data.Length.
        /// </summary>
        public int SetPayloadUserDefinedBits(string channel, int[] data, int dataArraySize)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                data,
                dataArraySize,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadUserDefinedBits", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Buffer-style read: the caller provides the array and its size. Because the same array
        /// object is passed, the interop member can fill it in place, and the count it reports
        /// returns through slot 3.
        /// </summary>
        public int GetPayloadUserDefinedBits(string channel, int[] data, int dataArraySize, out int actualNumDataElements)
        {
            int status = 0;
            // Assigned before being read into the array, so slot 3 starts as a boxed int 0.
            actualNumDataElements = 0;

            object[] argsArray = new object[]
            {
                channel,
                data,
                dataArraySize,
                actualNumDataElements,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadUserDefinedBits", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // Only slot 3 is copied out. The caller sees the data only through changes made to the
            // array object it passed, since slot 1 is not read back.
            actualNumDataElements = (int)argsArray[3];
            
            return status;
        }

        /// <summary>
        /// Sends a boxed double for the channel.
        /// </summary>
        public int SetPowerLevel(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPowerLevel", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a double from slot 1, seeded with 0.0.
        /// </summary>
        public int GetPowerLevel(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPowerLevel", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetPulseShapingFilterEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPulseShapingFilterEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int via slot 1.
        /// </summary>
        public int GetPulseShapingFilterEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPulseShapingFilterEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a double for the channel. The value is forwarded as given, with no checks in the
        /// wrapper.
        /// </summary>
        public int SetPulseShapingFilterParameter(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPulseShapingFilterParameter", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the double in slot 1.
        /// </summary>
        public int GetPulseShapingFilterParameter(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPulseShapingFilterParameter", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetPulseShapingFilterType(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPulseShapingFilterType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the int at index 1 after the call.
        /// </summary>
        public int GetPulseShapingFilterType(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPulseShapingFilterType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a double for the channel.
        /// </summary>
        public int SetQDcOffset(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetQDcOffset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back a double via slot 1.
        /// </summary>
        public int GetQDcOffset(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetQDcOffset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards a double for the channel.
        /// </summary>
        public int SetQuadratureSkew(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetQuadratureSkew", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the double the interop member wrote to slot 1.
        /// </summary>
        public int GetQuadratureSkew(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetQuadratureSkew", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a double for the channel.
        /// </summary>
        public int SetSampleClockOffset(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetSampleClockOffset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a double through slot 1.
        /// </summary>
        public int GetSampleClockOffset(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetSampleClockOffset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. The wrapper does not reset or revalidate any other
        /// value when this changes.
        /// </summary>
        public int SetStandard(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetStandard", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int for the channel.
        /// </summary>
        public int GetStandard(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetStandard", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a double for the channel.
        /// </summary>
        public int SetSubcarrierMask(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetSubcarrierMask", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the double at index 1.
        /// </summary>
        public int GetSubcarrierMask(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetSubcarrierMask", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards a double for the channel.
        /// </summary>
        public int SetWindowLength(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetWindowLength", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the double found in slot 1 after the call.
        /// </summary>
        public int GetWindowLength(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetWindowLength", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetWindowingMethod(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetWindowingMethod", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int via slot 1.
        /// </summary>
        public int GetWindowingMethod(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetWindowingMethod", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetFecCodingType(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetFecCodingType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int from slot 1.
        /// </summary>
        public int GetFecCodingType(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetFecCodingType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Calls the member named SetStbcIndex. SetSTBCIndex below invokes a differently cased name
        /// and so reaches a separate interop member.
        /// </summary>
        public int SetStbcIndex(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetStbcIndex", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int for the channel. No getter with the other casing exists in this class.
        /// </summary>
        public int GetStbcIndex(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetStbcIndex", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel. The wrapper does not link it to SetHeadroom; each call
        /// is sent as made.
        /// </summary>
        public int SetAutoHeadroomEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetAutoHeadroomEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int via slot 1.
        /// </summary>
        public int GetAutoHeadroomEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetAutoHeadroomEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a double for the channel.
        /// </summary>
        public int SetHeadroom(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetHeadroom", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the double at index 1. For the value the interop object reports as actual, see
        /// GetActualHeadroom.
        /// </summary>
        public int GetHeadroom(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetHeadroom", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// This is read-only in this class. The double arrives through slot 1 seeded with 0.0.
        /// </summary>
        public int GetIqRate(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetIqRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// This is read-only here and separate from GetHeadroom. It returns the double the interop
        /// member leaves in slot 1.
        /// </summary>
        public int GetActualHeadroom(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetActualHeadroom", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetMacFrameControl(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacFrameControl", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int via slot 1.
        /// </summary>
        public int GetMacFrameControl(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacFrameControl", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetMacDurationOrId(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacDurationOrId", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int left in slot 1.
        /// </summary>
        public int GetMacDurationOrId(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacDurationOrId", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a boxed long for the channel. This follows the same 64-bit path as addresses 2 to
        /// 4.
        /// </summary>
        public int SetMacAddress1(string channel, long value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacAddress1", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a long. The seed is a boxed long 0, so the unbox must stay (long).
        /// </summary>
        public int GetMacAddress1(string channel, out long value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacAddress1", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (long)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetMacAddress1Enabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacAddress1Enabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int through slot 1.
        /// </summary>
        public int GetMacAddress1Enabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacAddress1Enabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a boxed long for the channel.
        /// </summary>
        public int SetMacAddress2(string channel, long value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMacAddress2", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a long from slot 1 for the channel.
        /// </summary>
        public int GetMacAddress2(string channel, out long value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMacAddress2", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (long)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Calls the interop member get_Handle by that method name. Property getters compile to
        /// methods named get_ followed by the property name, which is what lets InvokeMethod reach
        /// it. The result is a HandleRef, the same struct type the RFSG methods below accept as
        /// session arguments.
        /// </summary>
        public System.Runtime.InteropServices.HandleRef get_Handle()
        {
            System.Runtime.InteropServices.HandleRef status = new System.Runtime.InteropServices.HandleRef();
            status = new System.Runtime.InteropServices.HandleRef();

            object[] argsArray = null;
            
            // The call's result replaces the default HandleRef. If the member returned null,
            // unboxing to the struct would throw NullReferenceException.
            status = (System.Runtime.InteropServices.HandleRef)wrapperType.InvokeMember("get_Handle", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Forwards the parameterless Close and discards any return value, so failure is reported
        /// only by exception. The reflection fields are left as they were.
        /// </summary>
        public void Close()
        {
            object[] argsArray = null;
            
            wrapperType.InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
        }

        /// <summary>
        /// Round-trips a caller array of complex samples through the interop complex type. Each
        /// element is copied into a new interop instance, the array goes to the interop member in
        /// slot 3, and every element is copied back afterwards so the caller's array holds what the
        /// interop member left there. t0 and dt are input arrays, and the two counters come back
        /// from slots 6 and 7.
        /// </summary>
        public int CreateMIMOWaveformsComplexF64(int reset, double[] t0, double[] dt, niComplexNumberMirror[] waveforms, int numberOfTxChains, int individualWaveformSize, out int actualNumSamplesinEachWfm, out int done)
        {
            int status = 0;
            // The interop complex type is resolved on each call from the base-class assembly. A
            // null result would make Array.CreateInstance throw ArgumentNullException before
            // anything is invoked.
            Type niComplexNumberMirror_Type = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The interop array gets exactly waveforms.Length elements. numberOfTxChains and
            // individualWaveformSize are only forwarded, so a 4-element caller array yields a
            // 4-element interop array whatever those two are.
            Array waveforms_Interop_Array = Array.CreateInstance( niComplexNumberMirror_Type, waveforms.Length);
            
            for (int i=0; i < waveforms.Length; ++i)
            {
                // Each element gets a fresh default instance. When the interop type is a struct,
                // Activator returns it boxed.
                object niComplexNumberMirror_Obj = Activator.CreateInstance( niComplexNumberMirror_Type);
                // FieldInfo.SetValue writes into that boxed instance itself, so the values survive
                // when it is stored in the array. GetField matches public field names
                // case-sensitively, and a missing field yields null, which makes the SetValue call
                // throw.
                niComplexNumberMirror_Type.GetField("Real").SetValue(niComplexNumberMirror_Obj, waveforms[i].Real);
                niComplexNumberMirror_Type.GetField("Imaginary").SetValue(niComplexNumberMirror_Obj, waveforms[i].Imaginary);
                // Array.SetValue stores the populated instance at index i. For a struct element
                // type this copies the value in.
                waveforms_Interop_Array.SetValue(niComplexNumberMirror_Obj, i);
            }
            
            // The counters must be assigned before they are read into the array below, so both
            // enter as boxed int zeros.
            actualNumSamplesinEachWfm = 0;
            done = 0;

            // The slots are: 0 reset, 1 t0, 2 dt, 3 interop samples, 4 chain count, 5 per-waveform
            // size, and 6 and 7 the two by-reference counters.
            object[] argsArray = new object[]
            {
                reset,
                t0,
                dt,
                waveforms_Interop_Array,
                numberOfTxChains,
                individualWaveformSize,
                actualNumSamplesinEachWfm,
                done,
            };
            
            status = (int)wrapperType.InvokeMember("CreateMIMOWaveformsComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            // Slot 3 is read instead of the local, so if the interop member replaces the array
            // through a by-reference parameter, the new array is still the one copied from.
            Array waveforms_outArray = (Array)argsArray[3];
            
            // Copy-back walks waveforms.Length elements, so the slot-3 array must still have at
            // least that many or GetValue throws IndexOutOfRangeException. With 4 elements,
            // indexes 0 to 3 are read.
            for (int i=0; i < waveforms.Length; ++i)
            {
                // Each field value is unboxed as double, so the interop Real and Imaginary fields
                // must hold doubles.
                waveforms[i].Real = (double)niComplexNumberMirror_Type.GetField("Real").GetValue(waveforms_outArray.GetValue(i));
                waveforms[i].Imaginary = (double)niComplexNumberMirror_Type.GetField("Imaginary").GetValue(waveforms_outArray.GetValue(i));
            }
            
            // The counters are unboxed from slots 6 and 7 as ints, matching their zero seeds.
            actualNumSamplesinEachWfm = (int)argsArray[6];
            done = (int)argsArray[7];

            return status;
        }

        /// <summary>
        /// Single-waveform form of the round trip above. Here t0 and dt are out doubles: they enter
        /// as boxed 0.0 at slots 1 and 2 and are unboxed from those slots afterwards. The samples
        /// sit in slot 3, waveformSize in slot 4, and the counters in slots 5 and 6.
        /// </summary>
        public int CreateWaveformComplexF64(int reset, out double t0, out double dt, niComplexNumberMirror[] waveform, int waveformSize, out int actualNumWaveformSamples, out int done)
        {
            int status = 0;
            // These are zeroed before the conversion loop because they are read into the argument
            // array further down.
            t0 = 0;
            dt = 0;
            Type niComplexNumberMirror_Type = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The interop array is sized from waveform.Length alone. waveformSize is forwarded
            // without being compared to it.
            Array waveform_Interop_Array = Array.CreateInstance( niComplexNumberMirror_Type, waveform.Length);
            
            for (int i=0; i < waveform.Length; ++i)
            {
                // A new interop instance is filled per sample, just as in the multi-waveform
                // method.
                object niComplexNumberMirror_Obj = Activator.CreateInstance( niComplexNumberMirror_Type);
                niComplexNumberMirror_Type.GetField("Real").SetValue(niComplexNumberMirror_Obj, waveform[i].Real);
                niComplexNumberMirror_Type.GetField("Imaginary").SetValue(niComplexNumberMirror_Obj, waveform[i].Imaginary);
                waveform_Interop_Array.SetValue(niComplexNumberMirror_Obj, i);
            }
            
            actualNumWaveformSamples = 0;
            done = 0;

            object[] argsArray = new object[]
            {
                reset,
                t0,
                dt,
                waveform_Interop_Array,
                waveformSize,
                actualNumWaveformSamples,
                done,
            };
            
            status = (int)wrapperType.InvokeMember("CreateWaveformComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // Unboxed as double because slots 1 and 2 started as boxed doubles. The order of these
            // reads has no effect.
            t0 = (double)argsArray[1];
            
            dt = (double)argsArray[2];
            
            // The array is taken from slot 3 so that a replacement array, if the interop member
            // supplies one, is what gets copied from.
            Array waveform_outArray = (Array)argsArray[3];
            
            for (int i=0; i < waveform.Length; ++i)
            {
                // Samples are written into the caller's elements in place. The caller's array
                // object itself is never swapped.
                waveform[i].Real = (double)niComplexNumberMirror_Type.GetField("Real").GetValue(waveform_outArray.GetValue(i));
                waveform[i].Imaginary = (double)niComplexNumberMirror_Type.GetField("Imaginary").GetValue(waveform_outArray.GetValue(i));
            }
            
            // Slots 5 and 6 return the two int counters, each 0 if left unwritten.
            actualNumWaveformSamples = (int)argsArray[5];
            done = (int)argsArray[6];

            return status;
        }

        /// <summary>
        /// Even though this reads data, the caller must pass an array already sized for the result.
        /// The interop array has mappingMatrix.Length elements and is copied back element by
        /// element. numMappingMatrixRows and numMappingMatrixColumns are forwarded without being
        /// compared to that length.
        /// </summary>
        public int GetMappingMatrix(string channelString, niComplexNumberMirror[] mappingMatrix, int numMappingMatrixRows, int numMappingMatrixColumns)
        {
            int status = 0;
            Type niComplexNumberMirror_Type = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The caller's current values are copied in first, so the interop member receives a
            // fully initialised array rather than default elements.
            Array mappingMatrix_Interop_Array = Array.CreateInstance( niComplexNumberMirror_Type, mappingMatrix.Length);
            
            for (int i=0; i < mappingMatrix.Length; ++i)
            {
                object niComplexNumberMirror_Obj = Activator.CreateInstance( niComplexNumberMirror_Type);
                niComplexNumberMirror_Type.GetField("Real").SetValue(niComplexNumberMirror_Obj, mappingMatrix[i].Real);
                niComplexNumberMirror_Type.GetField("Imaginary").SetValue(niComplexNumberMirror_Obj, mappingMatrix[i].Imaginary);
                mappingMatrix_Interop_Array.SetValue(niComplexNumberMirror_Obj, i);
            }
            

            // The channel string is in slot 0, the interop array in slot 1, and the row and column
            // counts in slots 2 and 3.
            object[] argsArray = new object[]
            {
                channelString,
                mappingMatrix_Interop_Array,
                numMappingMatrixRows,
                numMappingMatrixColumns,
            };
            
            status = (int)wrapperType.InvokeMember("GetMappingMatrix", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            // Slot 1 is read after the call so that a replaced array is honoured too.
            Array mappingMatrix_outArray = (Array)argsArray[1];
            
            // Copy-back covers every index of the caller's array, so the returned array must be at
            // least that long.
            for (int i=0; i < mappingMatrix.Length; ++i)
            {
                mappingMatrix[i].Real = (double)niComplexNumberMirror_Type.GetField("Real").GetValue(mappingMatrix_outArray.GetValue(i));
                mappingMatrix[i].Imaginary = (double)niComplexNumberMirror_Type.GetField("Imaginary").GetValue(mappingMatrix_outArray.GetValue(i));
            }
            

            return status;
        }

        /// <summary>
        /// Parameterless call that returns a status. The wrapper's fields are untouched, so the
        /// same interop object stays in use afterwards.
        /// </summary>
        public int ResetSession()
        {
            int status = 0;

            object[] argsArray = null;
            
            status = (int)wrapperType.InvokeMember("ResetSession", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Forwards wLANChannelString, the session HandleRef and hardwareChannelString in that
        /// order. The HandleRef is boxed as it is, and nothing is read back.
        /// </summary>
        public int RFSGConfigure(string wLANChannelString, System.Runtime.InteropServices.HandleRef rFSGSession, string hardwareChannelString)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                wLANChannelString,
                rFSGSession,
                hardwareChannelString,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGConfigure", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Takes the same three leading arguments as RFSGConfigure plus resetHardware. waveformSize
        /// comes back through slot 4, the last slot, seeded with 0.
        /// </summary>
        public int RFSGConfigureWaveform(string wLANChannelString, System.Runtime.InteropServices.HandleRef rFSGSession, string hardwareChannelString, int resetHardware, out int waveformSize)
        {
            int status = 0;
            waveformSize = 0;

            object[] argsArray = new object[]
            {
                wLANChannelString,
                rFSGSession,
                hardwareChannelString,
                resetHardware,
                waveformSize,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGConfigureWaveform", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // Slot 4 is unboxed as int. The caller gets 0 if the interop member leaves it alone.
            waveformSize = (int)argsArray[4];
            
            return status;
        }

        /// <summary>
        /// The session handle comes first, then the channel string, waveform name and pAPR double.
        /// This order differs from the channel-first methods above, and the array must follow it
        /// exactly.
        /// </summary>
        public int RFSGStorePAPR(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string waveformName, double pAPR)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                waveformName,
                pAPR,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGStorePAPR", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Same layout as RFSGStorePAPR, with iQRate as the double in slot 3.
        /// </summary>
        public int RFSGStoreIQRate(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string waveformName, double iQRate)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                waveformName,
                iQRate,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGStoreIQRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Counterpart of RFSGStorePAPR for the same session, channel and waveform name. The double
        /// returns through slot 3, seeded with 0.0.
        /// </summary>
        public int RFSGRetrievePAPR(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string waveformName, out double pAPR)
        {
            int status = 0;
            pAPR = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                waveformName,
                pAPR,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGRetrievePAPR", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            pAPR = (double)argsArray[3];
            
            return status;
        }

        /// <summary>
        /// Counterpart of RFSGStoreIQRate. iQRate is read from slot 3 after the call.
        /// </summary>
        public int RFSGRetrieveIQRate(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string waveformName, out double iQRate)
        {
            int status = 0;
            iQRate = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                waveformName,
                iQRate,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGRetrieveIQRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            iQRate = (double)argsArray[3];
            
            return status;
        }

        /// <summary>
        /// Takes a script string where the single-waveform retrieve takes a waveform name. The
        /// result is still one double, from slot 3.
        /// </summary>
        public int RFSGRetrieveMinimumPAPRAllWaveforms(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string script, out double pAPR)
        {
            int status = 0;
            pAPR = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                script,
                pAPR,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGRetrieveMinimumPAPRAllWaveforms", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            pAPR = (double)argsArray[3];
            
            return status;
        }

        /// <summary>
        /// Same shape as the script-based pAPR retrieve. The double in slot 3 becomes iQRate.
        /// </summary>
        public int RFSGRetrieveIQRateAllWaveforms(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string script, out double iQRate)
        {
            int status = 0;
            iQRate = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                script,
                iQRate,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGRetrieveIQRateAllWaveforms", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            iQRate = (double)argsArray[3];
            
            return status;
        }

        /// <summary>
        /// Passes the session handle, hardware channel string and waveform name. Nothing is read
        /// back.
        /// </summary>
        public int RFSGCreateAndDownloadWaveform(System.Runtime.InteropServices.HandleRef rFSGSession, string hardwareChannelString, string waveformName)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                hardwareChannelString,
                waveformName,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGCreateAndDownloadWaveform", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// HandleRef and string are standard types, so both arrays are passed whole with no
        /// per-element conversion. The wrapper does not compare their lengths with
        /// numberOfTxChains.
        /// </summary>
        public int RFSGCreateAndDownloadMIMOWaveforms(System.Runtime.InteropServices.HandleRef[] rFSGSessions, string[] hardwareChannelStrings, int numberOfTxChains, string waveformName)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                rFSGSessions,
                hardwareChannelStrings,
                numberOfTxChains,
                waveformName,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGCreateAndDownloadMIMOWaveforms", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Forwards the session, channel string, script and powerLevel double. Only the status
        /// returns.
        /// </summary>
        public int RFSGConfigureScript(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string script, double powerLevel)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                script,
                powerLevel,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGConfigureScript", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Has the same argument list and order as RFSGConfigureScript but reaches a different
        /// interop member.
        /// </summary>
        public int RFSGConfigurePowerLevel(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string script, double powerLevel)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                script,
                powerLevel,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGConfigurePowerLevel", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Forwards the session, channel string and waveform name. The wrapper keeps no record of
        /// what was stored, so nothing here changes locally.
        /// </summary>
        public int RFSGClearDatabase(System.Runtime.InteropServices.HandleRef rFSGSession, string channelString, string waveformName)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                rFSGSession,
                channelString,
                waveformName,
            };
            
            status = (int)wrapperType.InvokeMember("RFSGClearDatabase", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Setter form of the mapping-matrix transfer, using the same conversion as
        /// GetMappingMatrix. It still copies every element back from slot 1 afterwards, so the
        /// caller's array ends up holding whatever the interop array holds after the call.
        /// </summary>
        public int SetMappingMatrix(string channelString, niComplexNumberMirror[] mappingMatrix, int numMappingMatrixRows, int numMappingMatrixColumns)
        {
            int status = 0;
            Type niComplexNumberMirror_Type = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The array length again comes only from mappingMatrix.Length. The row and column
            // arguments are not used to size it.
            Array mappingMatrix_Interop_Array = Array.CreateInstance( niComplexNumberMirror_Type, mappingMatrix.Length);
            
            for (int i=0; i < mappingMatrix.Length; ++i)
            {
                object niComplexNumberMirror_Obj = Activator.CreateInstance( niComplexNumberMirror_Type);
                niComplexNumberMirror_Type.GetField("Real").SetValue(niComplexNumberMirror_Obj, mappingMatrix[i].Real);
                niComplexNumberMirror_Type.GetField("Imaginary").SetValue(niComplexNumberMirror_Obj, mappingMatrix[i].Imaginary);
                mappingMatrix_Interop_Array.SetValue(niComplexNumberMirror_Obj, i);
            }
            

            object[] argsArray = new object[]
            {
                channelString,
                mappingMatrix_Interop_Array,
                numMappingMatrixRows,
                numMappingMatrixColumns,
            };
            
            status = (int)wrapperType.InvokeMember("SetMappingMatrix", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            // Reading slot 1 picks up a replaced array if the interop member supplies one.
            Array mappingMatrix_outArray = (Array)argsArray[1];
            // The returned array must have at least as many elements as the caller's, or GetValue
            // throws.
            for (int i=0; i < mappingMatrix.Length; ++i)
            {
                mappingMatrix[i].Real = (double)niComplexNumberMirror_Type.GetField("Real").GetValue(mappingMatrix_outArray.GetValue(i));
                mappingMatrix[i].Imaginary = (double)niComplexNumberMirror_Type.GetField("Imaginary").GetValue(mappingMatrix_outArray.GetValue(i));
            }
            
            return status;
        }

        /// <summary>
        /// Calls the interop member named SetSTBCIndex. InvokeMember as called here matches names
        /// case-sensitively, so this does not reach SetStbcIndex.
        /// </summary>
        public int SetSTBCIndex(string channelString, int sTBCIndex)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channelString,
                sTBCIndex,
            };
            
            status = (int)wrapperType.InvokeMember("SetSTBCIndex", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Forwards a path and an int operation. The wrapper touches no file itself, so the path is
        /// judged only by the interop member.
        /// </summary>
        public int SaveConfigurationToFile(string filePath, int operation)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                filePath,
                operation,
            };
            
            status = (int)wrapperType.InvokeMember("SaveConfigurationToFile", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Forwards the path and the reset int. Any values loaded affect the interop object, which
        /// the getters then read from.
        /// </summary>
        public int LoadConfigurationFromFile(string filePath, int reset)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                filePath,
                reset,
            };
            
            status = (int)wrapperType.InvokeMember("LoadConfigurationFromFile", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Forwards a path and an int operation and returns the status. No waveform data passes
        /// through this wrapper.
        /// </summary>
        public int CreateAndWriteWaveformsToFile(string filePath, int operation)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                filePath,
                operation,
            };
            
            status = (int)wrapperType.InvokeMember("CreateAndWriteWaveformsToFile", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads part of a stored waveform into a caller-sized sample array. The slots are 0 path,
        /// 1 name, 2 offset, 3 count, 4 t0, 5 dt, 6 samples, 7 waveformSize, 8 actualSize, 9
        /// iQRate, 10 headroom, 11 eOF. After the call, the doubles and ints are unboxed from their
        /// slots and the samples are copied back from slot 6.
        /// </summary>
        public int ReadWaveformFromFile(string filePath, string waveformName, long offset, long count, out double t0, out double dt, niComplexNumberMirror[] waveform, int waveformSize, out int actualSize, out double iQRate, out double headroom, out int eOF)
        {
            int status = 0;
            // These are zeroed first because they are read into the array below. The zeros make
            // slots 4 and 5 boxed doubles.
            t0 = 0;
            dt = 0;
            Type niComplexNumberMirror_Type = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The sample buffer is sized by waveform.Length. offset, count and waveformSize are
            // forwarded as given and do not affect these loops.
            Array waveform_Interop_Array = Array.CreateInstance( niComplexNumberMirror_Type, waveform.Length);
            
            for (int i=0; i < waveform.Length; ++i)
            {
                object niComplexNumberMirror_Obj = Activator.CreateInstance( niComplexNumberMirror_Type);
                niComplexNumberMirror_Type.GetField("Real").SetValue(niComplexNumberMirror_Obj, waveform[i].Real);
                niComplexNumberMirror_Type.GetField("Imaginary").SetValue(niComplexNumberMirror_Obj, waveform[i].Imaginary);
                waveform_Interop_Array.SetValue(niComplexNumberMirror_Obj, i);
            }
            
            // Each remaining out parameter gets a zero of its own declared type: actualSize and
            // eOF become boxed ints, and iQRate and headroom boxed doubles. This fixes the cast
            // each slot needs after the call.
            actualSize = 0;
            iQRate = 0;
            headroom = 0;
            eOF = 0;

            object[] argsArray = new object[]
            {
                filePath,
                waveformName,
                offset,
                count,
                t0,
                dt,
                waveform_Interop_Array,
                waveformSize,
                actualSize,
                iQRate,
                headroom,
                eOF,
            };
            
            status = (int)wrapperType.InvokeMember("ReadWaveformFromFile", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // Slots 4 and 5 are unboxed as double to match their seeds.
            t0 = (double)argsArray[4];
            
            dt = (double)argsArray[5];
            
            // The sample array is read back from slot 6, not from the local, so a replacement
            // array is honoured.
            Array waveform_outArray = (Array)argsArray[6];
            
            for (int i=0; i < waveform.Length; ++i)
            {
                // Elements are copied back into the caller's array for every index up to
                // waveform.Length, so slot 6 must hold at least that many.
                waveform[i].Real = (double)niComplexNumberMirror_Type.GetField("Real").GetValue(waveform_outArray.GetValue(i));
                waveform[i].Imaginary = (double)niComplexNumberMirror_Type.GetField("Imaginary").GetValue(waveform_outArray.GetValue(i));
            }
            
            // Slots 8 and 11 are unboxed as int and slots 9 and 10 as double. Swapping any of
            // these casts would throw InvalidCastException.
            actualSize = (int)argsArray[8];
            iQRate = (double)argsArray[9];
            headroom = (double)argsArray[10];
            eOF = (int)argsArray[11];

            return status;
        }

        /// <summary>
        /// Converts the mirror enum to the interop property enum by member name.
        /// attributeID.ToString() gives the name and Enum.Parse finds the interop member with that
        /// name, so the two enums must share names even if their numbers differ. The value is boxed
        /// as int.
        /// </summary>
        public int SetScalarAttributeI64(string channelString, niWLANGPropertiesMirror attributeID, int attributeValue)
        {
            int status = 0;
            // The interop property enum type is looked up on each call. If the lookup returned
            // null, Enum.Parse would throw ArgumentNullException.
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            // This Enum.Parse overload is case-sensitive and throws ArgumentException when no
            // interop member has the name. A mirror value with no name of its own prints as
            // digits, which Enum.Parse reads as that number.
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                attributeValue,
            };
            
            status = (int)wrapperType.InvokeMember("SetScalarAttributeI64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Uses the same name-based enum conversion. The value returns through slot 2, seeded with
        /// a boxed int 0 and unboxed as int.
        /// </summary>
        public int GetScalarAttributeI64(string channelString, niWLANGPropertiesMirror attributeID, out int attributeValue)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());
            attributeValue = 0;

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                attributeValue,
            };
            
            status = (int)wrapperType.InvokeMember("GetScalarAttributeI64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // Slot 2 must hold an int for this cast to succeed.
            attributeValue = (int)argsArray[2];
            
            return status;
        }

        /// <summary>
        /// Same enum conversion, with a double out value. The 0 seed becomes 0.0, so slot 2 is
        /// unboxed as double.
        /// </summary>
        public int GetScalarAttributeF64(string channelString, niWLANGPropertiesMirror attributeID, out double attributeValue)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());
            attributeValue = 0;

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                attributeValue,
            };
            
            status = (int)wrapperType.InvokeMember("GetScalarAttributeF64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            attributeValue = (double)argsArray[2];
            
            return status;
        }

        /// <summary>
        /// Same as GetScalarAttributeI64 in layout and casts, but it invokes the I32 member.
        /// </summary>
        public int GetScalarAttributeI32(string channelString, niWLANGPropertiesMirror attributeID, out int attributeValue)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());
            attributeValue = 0;

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                attributeValue,
            };
            
            status = (int)wrapperType.InvokeMember("GetScalarAttributeI32", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            attributeValue = (int)argsArray[2];
            
            return status;
        }

        /// <summary>
        /// Enum-converted attribute read into a caller-owned double array. The array can be filled
        /// in place, and the reported element count comes back through slot 4.
        /// </summary>
        public int GetVectorAttributeF64(string channelString, niWLANGPropertiesMirror attributeID, double[] data, int dataArraySize, out int actualNumDataElements)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());
            actualNumDataElements = 0;

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                data,
                dataArraySize,
                actualNumDataElements,
            };
            
            status = (int)wrapperType.InvokeMember("GetVectorAttributeF64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // Only slot 4 is unboxed. The data is seen through the caller's own array object,
            // which is not read back from slot 2.
            actualNumDataElements = (int)argsArray[4];
            
            return status;
        }

        /// <summary>
        /// The int-array counterpart of GetVectorAttributeF64, with the same slot layout and count
        /// read-back from slot 4.
        /// </summary>
        public int GetVectorAttributeI32(string channelString, niWLANGPropertiesMirror attributeID, int[] data, int dataArraySize, out int actualNumDataElements)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());
            actualNumDataElements = 0;

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                data,
                dataArraySize,
                actualNumDataElements,
            };
            
            status = (int)wrapperType.InvokeMember("GetVectorAttributeI32", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            actualNumDataElements = (int)argsArray[4];
            
            return status;
        }

        /// <summary>
        /// Invokes Set80211nPLCPFrameFormat, whose name differs from Set_80211nPlcpFrameFormat
        /// below. The two calls go to separate interop members.
        /// </summary>
        public int Set80211nPLCPFrameFormat(string channelString, int frameFormat)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channelString,
                frameFormat,
            };
            
            status = (int)wrapperType.InvokeMember("Set80211nPLCPFrameFormat", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Invokes SetDSSSDataRate. SetDsssDataRate further down reaches a differently cased
        /// member.
        /// </summary>
        public int SetDSSSDataRate(string channelString, int dSSSDataRate)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channelString,
                dSSSDataRate,
            };
            
            status = (int)wrapperType.InvokeMember("SetDSSSDataRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Invokes SetDSSSPreambleType, which is separate from SetDsssPreambleType below.
        /// </summary>
        public int SetDSSSPreambleType(string channelString, int preambleType)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channelString,
                preambleType,
            };
            
            status = (int)wrapperType.InvokeMember("SetDSSSPreambleType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Invokes SetMCSIndex, which is separate from the SetMcsIndex member used earlier.
        /// </summary>
        public int SetMCSIndex(string channelString, int mCSIndex)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channelString,
                mCSIndex,
            };
            
            status = (int)wrapperType.InvokeMember("SetMCSIndex", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Invokes SetOFDMDataRate, which is separate from SetOfdmDataRate above.
        /// </summary>
        public int SetOFDMDataRate(string channelString, int oFDMDataRate)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channelString,
                oFDMDataRate,
            };
            
            status = (int)wrapperType.InvokeMember("SetOFDMDataRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Converts the enum by name, then forwards a boxed double in slot 2. Nothing is read back.
        /// </summary>
        public int SetScalarAttributeF64(string channelString, niWLANGPropertiesMirror attributeID, double attributeValue)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                attributeValue,
            };
            
            status = (int)wrapperType.InvokeMember("SetScalarAttributeF64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Converts the enum by name, then forwards a boxed int in slot 2.
        /// </summary>
        public int SetScalarAttributeI32(string channelString, niWLANGPropertiesMirror attributeID, int attributeValue)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                attributeValue,
            };
            
            status = (int)wrapperType.InvokeMember("SetScalarAttributeI32", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Converts the enum by name and passes the caller's double array and its size unchanged in
        /// slots 2 and 3.
        /// </summary>
        public int SetVectorAttributeF64(string channelString, niWLANGPropertiesMirror attributeID, double[] data, int dataArraySize)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                data,
                dataArraySize,
            };
            
            status = (int)wrapperType.InvokeMember("SetVectorAttributeF64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// The int-array form of SetVectorAttributeF64, with the same layout and no length check in
        /// the wrapper.
        /// </summary>
        public int SetVectorAttributeI32(string channelString, niWLANGPropertiesMirror attributeID, int[] data, int dataArraySize)
        {
            int status = 0;
            Type niWLANGPropertiesMirror_Type = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANGProperties");
            object attributeID_Interop = Enum.Parse(niWLANGPropertiesMirror_Type, attributeID.ToString());

            object[] argsArray = new object[]
            {
                channelString,
                attributeID_Interop,
                data,
                dataArraySize,
            };
            
            status = (int)wrapperType.InvokeMember("SetVectorAttributeI32", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Passes five inputs and reads the computed frequency from slot 5. The calculation happens
        /// entirely in the interop member, and no channel string is involved.
        /// </summary>
        public int ChannelNumberToCarrierFrequency(int frequencyBand, double channelBandwidth, int channelNumber, int secondaryFactor, double chStartingFactor, out double carrierFrequency)
        {
            int status = 0;
            carrierFrequency = 0;

            object[] argsArray = new object[]
            {
                frequencyBand,
                channelBandwidth,
                channelNumber,
                secondaryFactor,
                chStartingFactor,
                carrierFrequency,
            };
            
            status = (int)wrapperType.InvokeMember("ChannelNumberToCarrierFrequency", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            // Slot 5 started as a boxed 0.0 and is unboxed as double.
            carrierFrequency = (double)argsArray[5];
            
            return status;
        }
        
        
        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetPayloadNumberOfMpdus(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetPayloadNumberOfMpdus", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int through slot 1.
        /// </summary>
        public int GetPayloadNumberOfMpdus(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetPayloadNumberOfMpdus", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel. The wrapper does not couple it to SetPayloadNumberOfMpdus.
        /// </summary>
        public int SetAmpduEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetAmpduEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int left in slot 1.
        /// </summary>
        public int GetAmpduEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetAmpduEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards a double for the channel.
        /// </summary>
        public int SetTimingSkew(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetTimingSkew", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a double from slot 1, seeded with 0.0.
        /// </summary>
        public int GetTimingSkew(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetTimingSkew", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a double for the channel.
        /// </summary>
        public int SetMaximumHardwareIqRate(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetMaximumHardwareIqRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the double found in slot 1.
        /// </summary>
        public int GetMaximumHardwareIqRate(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetMaximumHardwareIqRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetNumberOfSegments(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetNumberOfSegments", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int via slot 1.
        /// </summary>
        public int GetNumberOfSegments(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetNumberOfSegments", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetNumberOfSpaceTimeStreams(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetNumberOfSpaceTimeStreams", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int from slot 1 after the call.
        /// </summary>
        public int GetNumberOfSpaceTimeStreams(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetNumberOfSpaceTimeStreams", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetStbcAllStreamsEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetStbcAllStreamsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int via slot 1.
        /// </summary>
        public int GetStbcAllStreamsEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetStbcAllStreamsEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetSwapIAndQEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetSwapIAndQEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int the interop member wrote to slot 1.
        /// </summary>
        public int GetSwapIAndQEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetSwapIAndQEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards a double for the channel.
        /// </summary>
        public int SetSampleClockRateFactor(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetSampleClockRateFactor", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a double through slot 1.
        /// </summary>
        public int GetSampleClockRateFactor(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetSampleClockRateFactor", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetOfdmLegacyScalingEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetOfdmLegacyScalingEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int via slot 1.
        /// </summary>
        public int GetOfdmLegacyScalingEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetOfdmLegacyScalingEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Uses the channel-and-value form of the frame-format setter, invoking
        /// Set_80211nPlcpFrameFormat, which is separate from Set80211nPLCPFrameFormat above.
        /// </summary>
        public int Set_80211nPlcpFrameFormat(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("Set_80211nPlcpFrameFormat", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int through slot 1 from Get_80211nPlcpFrameFormat. This is the only getter for
        /// it in this class.
        /// </summary>
        public int Get_80211nPlcpFrameFormat(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("Get_80211nPlcpFrameFormat", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards a double for the channel. ChannelNumberToCarrierFrequency only returns a
        /// number, so its result reaches the interop object only if passed here.
        /// </summary>
        public int SetCarrierFrequency(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetCarrierFrequency", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the double at index 1.
        /// </summary>
        public int GetCarrierFrequency(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetCarrierFrequency", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a double for the channel. It is independent of SetCarrierFrequency in this
        /// wrapper.
        /// </summary>
        public int SetCarrierFrequencyOffset(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetCarrierFrequencyOffset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the double left in slot 1.
        /// </summary>
        public int GetCarrierFrequencyOffset(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetCarrierFrequencyOffset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards a double for the channel.
        /// </summary>
        public int SetChannelBandwidth(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetChannelBandwidth", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back a double via slot 1.
        /// </summary>
        public int GetChannelBandwidth(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetChannelBandwidth", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Reads an int for the channel. It sits alongside the value given to the constructor, but
        /// the wrapper does not compare the two.
        /// </summary>
        public int GetCompatibilityVersion(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetCompatibilityVersion", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Invokes SetDsssDataRate, which is separate from SetDSSSDataRate above.
        /// </summary>
        public int SetDsssDataRate(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetDsssDataRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads an int through slot 1. This is the only DSSS rate getter in the class.
        /// </summary>
        public int GetDsssDataRate(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetDsssDataRate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Invokes SetDsssPreambleType, which is separate from SetDSSSPreambleType above.
        /// </summary>
        public int SetDsssPreambleType(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetDsssPreambleType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int found in slot 1.
        /// </summary>
        public int GetDsssPreambleType(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetDsssPreambleType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends a double for the channel.
        /// </summary>
        public int SetGuardInterval(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetGuardInterval", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads a double via slot 1, seeded with 0.0.
        /// </summary>
        public int GetGuardInterval(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetGuardInterval", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards an int for the channel.
        /// </summary>
        public int SetHeaderEncoderEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetHeaderEncoderEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads back an int through slot 1.
        /// </summary>
        public int GetHeaderEncoderEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetHeaderEncoderEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Sends an int for the channel.
        /// </summary>
        public int SetHeaderInterleaverEnabled(string channel, int value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetHeaderInterleaverEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Returns the int left in slot 1.
        /// </summary>
        public int GetHeaderInterleaverEnabled(string channel, out int value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetHeaderInterleaverEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (int)argsArray[1];
            
            return status;
        }

        /// <summary>
        /// Forwards a double for the channel. It is the in-phase counterpart to SetQDcOffset, and
        /// each is sent separately.
        /// </summary>
        public int SetIDcOffset(string channel, double value)
        {
            int status = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("SetIDcOffset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            
            return status;
        }

        /// <summary>
        /// Reads the double at index 1 after the call. A call that leaves the slot alone yields
        /// 0.0.
        /// </summary>
        public int GetIDcOffset(string channel, out double value)
        {
            int status = 0;
            value = 0;

            object[] argsArray = new object[]
            {
                channel,
                value,
            };
            
            status = (int)wrapperType.InvokeMember("GetIDcOffset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, argsArray);
            value = (double)argsArray[1];
            
            return status;
        }
    }
}
