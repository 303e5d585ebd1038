/*
 * Forwards each call to the method of the same name on wrapperObject, found at run time through
 * wrapperType.InvokeMember, so this part of the class needs no compile-time reference to the
 * target type. Every method packs the channel string and a value into a two-slot object array.
 * Setters send the value in. Getters seed the slot with zero, let the invoked member overwrite it,
 * and unbox slot 1 into their out parameter. The int the target returns comes back unchanged as
 * the status, with no checking here, and both fields must be set by the other parts of the class
 * before any call.
 */
using System;

namespace RALNOZA.TILib.SignalGenerator
{
    public partial class niWLANAWrapper : NIWrapper
    {
        /// <summary>
        /// Reads a result back from the target. The boxed 0.0 in slot 1 is only a placeholder for
        /// the invoked member to replace. The unbox below succeeds only when slot 1 then holds a
        /// boxed double; any other boxed type, such as a float, makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public int GetResultSpectralMaskReferenceLevel(string channel,out double value)
        {
            int retVal = 0;
            // An out parameter must be assigned before it can be read into the array, so this zero
            // is required. It also fixes the runtime type of the second argument, which the
            // default binder uses when picking a matching overload.
            value = 0;

            Object[] parameters2 = new Object[]{(String) channel,value};
            // A null binder selects the default binder. With only InvokeMethod given and no lookup
            // flags, reflection searches public instance and static members. A misspelled name
            // raises MissingMethodException, and an exception thrown inside the target arrives
            // wrapped in TargetInvocationException.
            retVal = (int) wrapperType.InvokeMember("GetResultSpectralMaskReferenceLevel", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters2);
            // A by-ref output comes back through the argument array, not through the local value,
            // so the result must be read from parameters2[1] after the call and not before.
            value = (double)parameters2[1];
            // The status is returned exactly as the target produced it; deciding what a nonzero
            // code means is left to the caller.
            return retVal;
        }

        /// <summary>
        /// Follows the same round trip as the spectral mask getter: the channel goes in slot 0
        /// unchanged and the power value comes back in slot 1.
        /// </summary>
        public int GetResultTxpowerMeasurementsAveragePower(string channel,out double value)
        {
            int retVal = 0;
            value = 0;

            Object[] parameters = new Object[]{(String) channel,value};
            // The (int) cast unboxes the return value, so the target must return exactly an int; a
            // boxed long or short would throw InvalidCastException here rather than convert.
            retVal = (int) wrapperType.InvokeMember("GetResultTxpowerMeasurementsAveragePower", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double)parameters[1];
            return retVal;
 
        }

        /// <summary>
        /// Differs from the average-power getter only in the member name it invokes. Nothing is
        /// cached on this side, so each call asks the target afresh.
        /// </summary>
        public int GetResultTxpowerMeasurementsPeakPower(string channel,out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetResultTxpowerMeasurementsPeakPower", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Has no setter counterpart in this file. If the target leaves its second argument
        /// untouched, slot 1 still holds the boxed 0.0 seed, so value comes back as 0 along with
        /// whatever status the target returned.
        /// </summary>
        public int GetResultOfdmDemodDataRmsEvm(string channel,out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetResultOfdmDemodDataRmsEvm", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
       }

        /// <summary>
        /// Pilot counterpart of the data EVM getter; the two differ only in the name string, so a
        /// typo in that string shows up only at run time, as MissingMethodException.
        /// </summary>
        public int GetResultOfdmDemodPilotRmsEvm(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[] { (String)channel, value };
            retVal = (int)wrapperType.InvokeMember("GetResultOfdmDemodPilotRmsEvm", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double)parameters[1];
            return retVal;
        }

        /// <summary>
        /// Setters put the double in slot 1 and never read the array back, so anything the target
        /// writes into that slot is discarded and only the status returns.
        /// </summary>
        public int SetSpan(string channel, double value)
        {
            int retVal = 0;
            // The (String) cast has no effect on a string parameter; a null channel simply becomes
            // a null element and reaches the target with no check here.
            Object[] parameters = new Object[]{(String) channel, value};
            retVal = (int) wrapperType.InvokeMember("SetSpan", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads the span from the target rather than from any field here, so the result reflects
        /// whatever the target now reports, not a copy of the last SetSpan argument.
        /// </summary>
        public int GetSpan(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel, value};

            retVal = (int) wrapperType.InvokeMember("GetSpan", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // Example: if the target writes 20e6 into its second argument, parameters[1] holds a
            // boxed 20000000.0 and value becomes 20000000.0.
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The length travels as a double, so fractional values pass through without rounding on
        /// this side; any range limits are the target's to apply.
        /// </summary>
        public int SetAutorangeMaxAcquisitionLength(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel, value};
            retVal = (int) wrapperType.InvokeMember("SetAutorangeMaxAcquisitionLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Getter for the same setting; slot 1 starts as a boxed double, which matches the (double)
        /// unbox done after the call.
        /// </summary>
        public int GetAutorangeMaxAcquisitionLength(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetAutorangeMaxAcquisitionLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The idle time is sent as a double with no range check here; a negative or zero value
        /// reaches the target unchanged.
        /// </summary>
        public int SetAutorangeMaxIdleTime(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetAutorangeMaxIdleTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads the idle time back through slot 1; the status tells the caller whether the value
        /// is meaningful.
        /// </summary>
        public int GetAutorangeMaxIdleTime(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetAutorangeMaxIdleTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Offered only as a getter in this file, so this part of the class does not change the
        /// carrier frequency.
        /// </summary>
        public int GetCarrierFrequency(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetCarrierFrequency", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Getter only, like the carrier frequency; the bandwidth arrives as a double through the
        /// same seeded slot.
        /// </summary>
        public int GetChannelBandwidth(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetChannelBandwidth", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Unlike the double-valued setters above, the value here is boxed as an int, and that
        /// runtime type is what the binder sees when matching the target's parameter.
        /// </summary>
        public int SetCompatibilityVersion(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetCompatibilityVersion", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// The int seed matters: it makes slot 1 a boxed int, and the read-back unboxes with (int),
        /// which throws InvalidCastException if the target stores a different type, such as a
        /// double.
        /// </summary>
        public int GetCompatibilityVersion(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetCompatibilityVersion", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The rate travels as an int code; no translation to a numeric rate happens on this side.
        /// </summary>
        public int SetDsssDataRate(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDataRate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Returns the rate code as the target reports it, unboxed from slot 1 as an int.
        /// </summary>
        public int GetDsssDataRate(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDataRate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Enable flags travel as plain ints with no mapping to bool, so any integer the caller
        /// passes reaches the target unchanged.
        /// </summary>
        public int SetDsssDemodConstellationTraceEnabled(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodConstellationTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads the flag back as an int; a caller testing it should compare against the target's
        /// own values rather than assume a bool.
        /// </summary>
        public int GetDsssDemodConstellationTraceEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodConstellationTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Getter only in this file; whether demodulation is on cannot be changed through this part
        /// of the class.
        /// </summary>
        public int GetDsssDemodEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Another int-valued flag; the same pass-through rules as the other enable setters apply.
        /// </summary>
        public int SetDsssDemodEqualizationEnabled(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodEqualizationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the equalization flag through the seeded int slot.
        /// </summary>
        public int GetDsssDemodEqualizationEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodEqualizationEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Per-symbol trace flag, sent as an int with no validation here.
        /// </summary>
        public int SetDsssDemodEvmPerSymbolTraceEnabled(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodEvmPerSymbolTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the per-symbol trace flag; a zero result may also mean the target left the
        /// seed in place, so check the status first.
        /// </summary>
        public int GetDsssDemodEvmPerSymbolTraceEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodEvmPerSymbolTraceEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Turns gated power on or off in the target; the gate times are set through their own
        /// separate calls.
        /// </summary>
        public int SetDsssDemodGatedPowerEnabled(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodGatedPowerEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the gated power flag as an int.
        /// </summary>
        public int GetDsssDemodGatedPowerEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodGatedPowerEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Start and stop times are sent in separate calls, and nothing here checks that the start
        /// comes before the stop, so any ordering rule is the target's to enforce.
        /// </summary>
        public int SetDsssDemodGatedPowerStartTime(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodGatedPowerStartTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the gate start time as a double.
        /// </summary>
        public int GetDsssDemodGatedPowerStartTime(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodGatedPowerStartTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Sent on its own call, independent of the start time; changing one does not touch the
        /// other on this side.
        /// </summary>
        public int SetDsssDemodGatedPowerStopTime(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodGatedPowerStopTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the gate stop time; the double unbox requires the target to store a boxed
        /// double.
        /// </summary>
        public int GetDsssDemodGatedPowerStopTime(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodGatedPowerStopTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Header detection flag, forwarded as an int.
        /// </summary>
        public int SetDsssDemodHeaderDetectionEnabled(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodHeaderDetectionEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the header detection flag through slot 1.
        /// </summary>
        public int GetDsssDemodHeaderDetectionEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodHeaderDetectionEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Lowpass filtering flag, forwarded as an int without checks.
        /// </summary>
        public int SetDsssDemodLowpassFilteringEnabled(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodLowpassFilteringEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the lowpass filtering flag.
        /// </summary>
        public int GetDsssDemodLowpassFilteringEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodLowpassFilteringEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The chip count is an int; a negative value is not rejected here and goes straight to the
        /// target.
        /// </summary>
        public int SetDsssDemodMaximumChipsUsed(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodMaximumChipsUsed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the chip limit as an int.
        /// </summary>
        public int GetDsssDemodMaximumChipsUsed(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodMaximumChipsUsed", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The start location is an int code or index passed through unchanged; its meaning is
        /// defined by the target.
        /// </summary>
        public int SetDsssDemodMeasurementStartLocation(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodMeasurementStartLocation", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the start location setting.
        /// </summary>
        public int GetDsssDemodMeasurementStartLocation(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodMeasurementStartLocation", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Getter only in this file; the averaging count cannot be set through this part of the
        /// class.
        /// </summary>
        public int GetDsssDemodNumberOfAverages(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Phase tracking is an int setting, forwarded without mapping.
        /// </summary>
        public int SetDsssDemodPhaseTracking(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodPhaseTracking", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the phase tracking setting as an int.
        /// </summary>
        public int GetDsssDemodPhaseTracking(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodPhaseTracking", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The coefficient is a double and travels without rounding; it pairs with the filter type
        /// set below.
        /// </summary>
        public int SetDsssDemodReferencePulseShapingFilterCoefficient(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodReferencePulseShapingFilterCoefficient", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the coefficient through the double-seeded slot.
        /// </summary>
        public int GetDsssDemodReferencePulseShapingFilterCoefficient(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodReferencePulseShapingFilterCoefficient", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The filter type is an int code. Setting it and setting the coefficient are separate
        /// calls, and no combination is checked here.
        /// </summary>
        public int SetDsssDemodReferencePulseShapingFilterType(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssDemodReferencePulseShapingFilterType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the filter type code.
        /// </summary>
        public int GetDsssDemodReferencePulseShapingFilterType(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssDemodReferencePulseShapingFilterType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The payload length is an int; zero or negative values are not screened on this side.
        /// </summary>
        public int SetDsssPayloadLength(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the payload length as an int.
        /// </summary>
        public int GetDsssPayloadLength(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssPayloadLength", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The ramp-down high and low thresholds are separate calls, and nothing here keeps high
        /// above low; the same applies to the ramp-up pair.
        /// </summary>
        public int SetDsssPowerRampDownHighThreshold(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssPowerRampDownHighThreshold", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the ramp-down high threshold as a double.
        /// </summary>
        public int GetDsssPowerRampDownHighThreshold(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssPowerRampDownHighThreshold", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Low threshold of the ramp-down pair, sent independently of the high one.
        /// </summary>
        public int SetDsssPowerRampDownLowThreshold(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssPowerRampDownLowThreshold", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the ramp-down low threshold.
        /// </summary>
        public int GetDsssPowerRampDownLowThreshold(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssPowerRampDownLowThreshold", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Getter only in this file; the ramp measurement flag comes back as an int.
        /// </summary>
        public int GetDsssPowerRampMeasurementEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssPowerRampMeasurementEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Getter only, like the flag above; the averaging count unboxes as an int.
        /// </summary>
        public int GetDsssPowerRampMeasurementNumberOfAverages(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssPowerRampMeasurementNumberOfAverages", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// High threshold of the ramp-up pair, sent independently of the low one.
        /// </summary>
        public int SetDsssPowerRampUpHighThreshold(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssPowerRampUpHighThreshold", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the ramp-up high threshold.
        /// </summary>
        public int GetDsssPowerRampUpHighThreshold(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssPowerRampUpHighThreshold", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Low threshold of the ramp-up pair; no comparison with the high threshold happens here.
        /// </summary>
        public int SetDsssPowerRampUpLowThreshold(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetDsssPowerRampUpLowThreshold", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the ramp-up low threshold as a double.
        /// </summary>
        public int GetDsssPowerRampUpLowThreshold(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetDsssPowerRampUpLowThreshold", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The FFT size is an int sent as given; whether it must be a power of two or fit a range
        /// is left to the target.
        /// </summary>
        public int SetFftSize(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetFftSize", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Example: if the target writes 1024 into its second argument, parameters[1] holds a boxed
        /// 1024 and value becomes 1024.
        /// </summary>
        public int GetFftSize(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetFftSize", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The window size is set separately from the FFT size, and no relation between the two is
        /// enforced here.
        /// </summary>
        public int SetFftWindowSize(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetFftWindowSize", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the window size as an int.
        /// </summary>
        public int GetFftWindowSize(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetFftWindowSize", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The window type is an int code forwarded unchanged.
        /// </summary>
        public int SetFftWindowType(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetFftWindowType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the window type code.
        /// </summary>
        public int GetFftWindowType(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetFftWindowType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Gated spectrum flag, forwarded as an int; the mode is set through its own call.
        /// </summary>
        public int SetGatedSpectrumEnabled(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetGatedSpectrumEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the gated spectrum flag.
        /// </summary>
        public int GetGatedSpectrumEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetGatedSpectrumEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The mode is an int code; setting it does not change the enable flag on this side.
        /// </summary>
        public int SetGatedSpectrumMode(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetGatedSpectrumMode", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the gated spectrum mode code.
        /// </summary>
        public int GetGatedSpectrumMode(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetGatedSpectrumMode", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The guard interval is a double, unlike most of the int-coded settings in this file, so
        /// its getter unboxes with (double).
        /// </summary>
        public int SetGuardInterval(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetGuardInterval", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the guard interval through a double-seeded slot.
        /// </summary>
        public int GetGuardInterval(string channel, out double value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("GetGuardInterval", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (double) parameters[1];
            return retVal;
        }

        /// <summary>
        /// Trigger enable flag, forwarded as an int like the other flags.
        /// </summary>
        public int SetIqPowerEdgeReferenceTriggerEnabled(string channel, int value)
        {
            int retVal = 0;
            Object[] parameters = new Object[] {(String) channel, value};
            retVal = (int ) wrapperType.InvokeMember("SetIqPowerEdgeReferenceTriggerEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }

        /// <summary>
        /// Reads back the trigger flag as an int.
        /// </summary>
        public int GetIqPowerEdgeReferenceTriggerEnabled(string channel, out int value)
        {
            int retVal = 0;
            value = 0;
            Object[] parameters = new Object[] {(String) channel, value};
            retVal = (int ) wrapperType.InvokeMember("GetIqPowerEdgeReferenceTriggerEnabled", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            value = (int) parameters[1];
            return retVal;
        }

        /// <summary>
        /// The maximum input power goes out as a double with no range check here. This file has no
        /// matching getter.
        /// </summary>
        public int SetMaxInputPower(string channel, double value)
        {
            int retVal = 0;
            Object[] parameters = new Object[]{(String) channel,value};
            retVal = (int) wrapperType.InvokeMember("SetMaxInputPower", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return retVal;
        }
   }
}
