/*
 * Exposes WLAN analyzer OFDM and DSSS demodulation settings and measurement results as typed C#
 * methods that forward each call by reflection to the object held in wrapperObject, looked up
 * through wrapperType. Every method packs the channel string and a value into a new two-element
 * object array and invokes the target member whose name is the same string as the C# method. It
 * then returns the target's int status unchanged. Setters send the value one way. Getters seed a
 * typed default, let InvokeMember write the by-reference argument back into the array, and unbox
 * slot 1 into the out parameter. The argument array is local to each call, so the wrapper object
 * is the only state the methods share.
 */
using System.Reflection;
using System.Windows.Forms;
using RALNOZA.TILib;

namespace RALNOZA.TILib.WCNTester
{
    public partial class niWLANAWrapper : NIWrapper
    {
        /// <summary>
        /// Reads the channel tracking flag. The int returned is the target's own status, passed
        /// through without inspection, so the caller must check it. The value is copied back from
        /// the array even when that status reports a failure.
        /// </summary>
        public int GetOfdmDemodChannelTrackingEnabled(string channel, out int value)
        {

            int ret_val = 0;
            // The out parameter must be assigned before it can be boxed into the array. The boxed
            // int also fixes the argument type the default binder sees when it chooses the target
            // overload, here a string followed by an int.
            value = 0;
            object[] invokeParameters;
            // Slot order matters: slot 0 is the channel and slot 1 the value, matching the
            // target's parameter order. Slot 1 is the one read back after the call.
            invokeParameters = new object[2] { channel, value };
            // InvokeMember throws MissingMethodException if no member of this name fits the
            // argument types. It wraps any exception thrown by the target in
            // TargetInvocationException. The (int) cast throws InvalidCastException if the target
            // returns anything but a boxed int. The name lookup is case-sensitive because
            // IgnoreCase is not passed.
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodChannelTrackingEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            // For a by-reference target parameter, InvokeMember stores the new value back into the
            // args array, which is why the array is kept in a variable and read here. Unboxing
            // throws InvalidCastException if slot 1 holds a non-int, and NullReferenceException if
            // it holds null.
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the constellation trace flag. The array is not read after the call, so anything the
        /// target writes into slot 1 is discarded. Because value is boxed as an int, the target
        /// must accept an int second argument.
        /// </summary>
        public int SetOfdmDemodConstellationTraceEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodConstellationTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the constellation trace flag using the same seed, invoke and unbox steps as the
        /// channel tracking getter. If the target leaves slot 1 untouched, value stays at the
        /// seeded 0. A caller that ignores the status cannot tell that case from a real 0.
        /// </summary>
        public int GetOfdmDemodConstellationTraceEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodConstellationTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Turns OFDM demodulation on or off for the channel. The int is forwarded untouched, so
        /// nothing here limits it to 0 or 1; any range check is the target's.
        /// </summary>
        public int SetOfdmDemodEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads whether OFDM demodulation is enabled on the channel. The status and write-back
        /// rules are the same as for the other int getters.
        /// </summary>
        public int GetOfdmDemodEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the EVM-per-subcarrier trace flag. The literal member name has to change together
        /// with the method name, because renaming only the C# method leaves the old string in the
        /// call.
        /// </summary>
        public int SetOfdmDemodEvmPerSubcarrierTraceEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodEvmPerSubcarrierTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the EVM-per-subcarrier trace flag back as an int through slot 1 of the argument
        /// array.
        /// </summary>
        public int GetOfdmDemodEvmPerSubcarrierTraceEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodEvmPerSubcarrierTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the EVM-per-symbol-per-subcarrier trace flag. The long member string must match the
        /// target's spelling character for character, since the reflection lookup is exact.
        /// </summary>
        public int SetOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the EVM-per-symbol-per-subcarrier trace flag. An exception inside the target
        /// surfaces here as TargetInvocationException rather than as a status code.
        /// </summary>
        public int GetOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodEvmPerSymbolPerSubcarrierTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the EVM-per-symbol trace flag, forwarding the int unchanged.
        /// </summary>
        public int SetOfdmDemodEvmPerSymbolTraceEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodEvmPerSymbolTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the EVM-per-symbol trace flag into value through the by-reference slot.
        /// </summary>
        public int GetOfdmDemodEvmPerSymbolTraceEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodEvmPerSymbolTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Enables or disables gated power for the channel. The timing window is set separately by
        /// the start and stop time setters below.
        /// </summary>
        public int SetOfdmDemodGatedPowerEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodGatedPowerEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the gated power flag. Value is 0 when the target writes nothing back into slot 1.
        /// </summary>
        public int GetOfdmDemodGatedPowerEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodGatedPowerEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the gated power start time as a double. The default binder can widen an int
        /// argument to double, but it does not narrow a boxed double to an int parameter. The
        /// target must therefore take a double here.
        /// </summary>
        public int SetOfdmDemodGatedPowerStartTime(string channel, double value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodGatedPowerStartTime", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the gated power start time as a double.
        /// </summary>
        public int GetOfdmDemodGatedPowerStartTime(string channel, out double value)
        {

            int ret_val = 0;
            // Seeding with 0.0 rather than 0 keeps slot 1 a boxed double for overload matching.
            // The (double) unbox below needs an exact double, so a boxed float or int written back
            // would throw InvalidCastException.
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodGatedPowerStartTime", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the gated power stop time. No check here relates it to the start time; both values
        /// go to the target as given.
        /// </summary>
        public int SetOfdmDemodGatedPowerStopTime(string channel, double value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodGatedPowerStopTime", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the gated power stop time, using the same double seeding and exact-type unbox as
        /// the start time getter.
        /// </summary>
        public int GetOfdmDemodGatedPowerStopTime(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodGatedPowerStopTime", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the OFDM header detection flag as an int.
        /// </summary>
        public int SetOfdmDemodHeaderDetectionEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodHeaderDetectionEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM header detection flag through slot 1.
        /// </summary>
        public int GetOfdmDemodHeaderDetectionEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodHeaderDetectionEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the lowpass filtering flag for OFDM demodulation.
        /// </summary>
        public int SetOfdmDemodLowpassFilteringEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodLowpassFilteringEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the lowpass filtering flag. A null written back would make the int unbox throw
        /// instead of yielding 0.
        /// </summary>
        public int GetOfdmDemodLowpassFilteringEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodLowpassFilteringEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the maximum number of symbols used by OFDM demodulation. The int count is forwarded
        /// without bounds checking, so zero or negative counts reach the target as given.
        /// </summary>
        public int SetOfdmDemodMaximumSymbolsUsed(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodMaximumSymbolsUsed", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM auto-compute acquisition length flag. It is the OFDM counterpart of the
        /// DSSS pair that follows and goes to a separate target member.
        /// </summary>
        public int GetOfdmDemodAutoComputeAcquisitionLengthEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodAutoComputeAcquisitionLengthEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the OFDM auto-compute acquisition length flag.
        /// </summary>
        public int SetOfdmDemodAutoComputeAcquisitionLengthEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodAutoComputeAcquisitionLengthEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }

        /// <summary>
        /// Reads the DSSS auto-compute acquisition length flag. This member name spells DSSS in
        /// capitals, while the result members below use Dsss. Because lookup is case-sensitive,
        /// each string must keep the target's exact casing.
        /// </summary>
        public int GetDSSSDemodAutoComputeAcquisitionLengthEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetDSSSDemodAutoComputeAcquisitionLengthEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the DSSS auto-compute acquisition length flag, with the same capitalised member
        /// name as its getter.
        /// </summary>
        public int SetDSSSDemodAutoComputeAcquisitionLengthEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetDSSSDemodAutoComputeAcquisitionLengthEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }

        /// <summary>
        /// Reads back the maximum symbol count set by SetOfdmDemodMaximumSymbolsUsed, as an int.
        /// </summary>
        public int GetOfdmDemodMaximumSymbolsUsed(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodMaximumSymbolsUsed", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the OFDM measurement start location as an int.
        /// </summary>
        public int SetOfdmDemodMeasurementStartLocation(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodMeasurementStartLocation", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM measurement start location.
        /// </summary>
        public int GetOfdmDemodMeasurementStartLocation(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodMeasurementStartLocation", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the number of OFDM averages. As with the other setters, the count is not validated
        /// here, so 0 or negative values go straight to the target.
        /// </summary>
        public int SetOfdmDemodNumberOfAverages(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the number of OFDM averages back as an int.
        /// </summary>
        public int GetOfdmDemodNumberOfAverages(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets OFDM phase tracking. It takes an int like the flag setters, and any meaning of its
        /// values is defined by the target.
        /// </summary>
        public int SetOfdmDemodPhaseTracking(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodPhaseTracking", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM phase tracking setting.
        /// </summary>
        public int GetOfdmDemodPhaseTracking(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodPhaseTracking", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the OFDM time tracking flag.
        /// </summary>
        public int SetOfdmDemodTimeTrackingEnabled(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmDemodTimeTrackingEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM time tracking flag.
        /// </summary>
        public int GetOfdmDemodTimeTrackingEnabled(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmDemodTimeTrackingEnabled", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the OFDM payload length as an int.
        /// </summary>
        public int SetOfdmPayloadLength(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetOfdmPayloadLength", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM payload length configured for the channel. This is distinct from the DSSS
        /// payload length result further down, which is read from a different member.
        /// </summary>
        public int GetOfdmPayloadLength(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetOfdmPayloadLength", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets the resolution bandwidth as a double, so the target overload must take a double.
        /// </summary>
        public int SetRbw(string channel, double value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetRbw", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the resolution bandwidth back as an exact boxed double.
        /// </summary>
        public int GetRbw(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetRbw", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Sets how the resolution bandwidth is defined, passed as an int, separately from the
        /// bandwidth value itself.
        /// </summary>
        public int SetRbwDefinition(string channel, int value)
        {
            int ret_val = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("SetRbwDefinition", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            return ret_val;
        }
        /// <summary>
        /// Reads the resolution bandwidth definition setting.
        /// </summary>
        public int GetRbwDefinition(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetRbwDefinition", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the acquisition length found by autoranging. This is one of the getters that has
        /// no setter here, so it is read-only through this wrapper.
        /// </summary>
        public int GetResultAutorangeAcquisitionLength(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultAutorangeAcquisitionLength", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the maximum input power found by autoranging, as a double.
        /// </summary>
        public int GetResultAutorangeMaxInputPower(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultAutorangeMaxInputPower", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the 802.11b peak EVM result from DSSS demodulation. It is a separate member from
        /// the general DSSS peak EVM below, though both return a double.
        /// </summary>
        public int GetResultDsssDemod80211bPeakEvm(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemod80211bPeakEvm", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS average gated power result. That result depends on the gated power
        /// settings only as far as the target applies them.
        /// </summary>
        public int GetResultDsssDemodAverageGatedPower(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodAverageGatedPower", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS carrier frequency offset result.
        /// </summary>
        public int GetResultDsssDemodCarrierFrequencyOffset(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodCarrierFrequencyOffset", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS carrier suppression result.
        /// </summary>
        public int GetResultDsssDemodCarrierSuppression(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodCarrierSuppression", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS data rate result as an int, so the unbox needs an exact boxed int in slot
        /// 1.
        /// </summary>
        public int GetResultDsssDemodDataRate(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodDataRate", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads whether the DSSS header checksum passed. It is returned as an int rather than a
        /// bool, so the caller must check it numerically.
        /// </summary>
        public int GetResultDsssDemodHeaderChecksumPassed(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodHeaderChecksumPassed", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS IQ gain imbalance result.
        /// </summary>
        public int GetResultDsssDemodIqGainImbalance(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodIqGainImbalance", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS payload length result as an int.
        /// </summary>
        public int GetResultDsssDemodPayloadLength(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodPayloadLength", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS peak EVM result.
        /// </summary>
        public int GetResultDsssDemodPeakEvm(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodPeakEvm", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS preamble type result as an int code. Its meaning is defined by the
        /// target.
        /// </summary>
        public int GetResultDsssDemodPreambleType(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodPreambleType", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS quadrature skew result.
        /// </summary>
        public int GetResultDsssDemodQuadratureSkew(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodQuadratureSkew", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS RMS EVM result as a double.
        /// </summary>
        public int GetResultDsssDemodRmsEvm(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodRmsEvm", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS sample clock offset result.
        /// </summary>
        public int GetResultDsssDemodSampleClockOffset(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodSampleClockOffset", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads whether the DSSS start frame delimiter was found, as an int.
        /// </summary>
        public int GetResultDsssDemodSfdFound(string channel, out int value)
        {

            int ret_val = 0;
            value = 0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssDemodSfdFound", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (int)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS power ramp-down time. This member name drops the Demod part used by the
        /// other DSSS results, and the string must keep it that way to match.
        /// </summary>
        public int GetResultDsssPowerRampDownTime(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssPowerRampDownTime", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the DSSS power ramp-up time.
        /// </summary>
        public int GetResultDsssPowerRampUpTime(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultDsssPowerRampUpTime", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the maximum spectral density result, as a double.
        /// </summary>
        public int GetResultMaxSpectralDensity(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultMaxSpectralDensity", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the occupied bandwidth result. The two getters that follow read its high and low
        /// frequency edges as separate members.
        /// </summary>
        public int GetResultObw(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultObw", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the high-frequency edge of the occupied bandwidth.
        /// </summary>
        public int GetResultObwHighFrequency(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultObwHighFrequency", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the low-frequency edge of the occupied bandwidth.
        /// </summary>
        public int GetResultObwLowFrequency(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultObwLowFrequency", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the 802.11n PLCP frame format result. It is the only getter here with a string out
        /// parameter.
        /// </summary>
        public int GetResultOfdmDemod80211nPlcpFrameFormat(string channel, out string value)
        {

            int ret_val = 0;
            // The out string must be assigned before it is boxed. Whatever is placed here is
            // replaced by what the target writes into slot 1.
            value = "";
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultOfdmDemod80211nPlcpFrameFormat", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            // A cast to string does not throw on null, so a null written back reaches the caller
            // as null. The int and double getters behave differently, because unboxing null there
            // throws.
            value = (string)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM average gated power result.
        /// </summary>
        public int GetResultOfdmDemodAverageGatedPower(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultOfdmDemodAverageGatedPower", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM carrier frequency leakage result.
        /// </summary>
        public int GetResultOfdmDemodCarrierFrequencyLeakage(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultOfdmDemodCarrierFrequencyLeakage", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM carrier frequency offset result. It goes to a different target member
        /// than the DSSS offset getter above.
        /// </summary>
        public int GetResultOfdmDemodCarrierFrequencyOffset(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultOfdmDemodCarrierFrequencyOffset", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
        /// <summary>
        /// Reads the OFDM cross power result, following the same double getter steps as the other
        /// results.
        /// </summary>
        public int GetResultOfdmDemodCrossPower(string channel, out double value)
        {

            int ret_val = 0;
            value = 0.0;
            object[] invokeParameters;
            invokeParameters = new object[2] { channel, value };
            ret_val = (int)wrapperType.InvokeMember("GetResultOfdmDemodCrossPower", BindingFlags.InvokeMethod, null, wrapperObject, invokeParameters);
            value = (double)(invokeParameters[1]);
            return ret_val;
        }
    }




}
