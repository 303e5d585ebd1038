/*
 * Forwards OFDM result reads and DSSS, FFT, autorange, carrier and compatibility settings to
 * another object, reached only through reflection, by calling the method of the same name on
 * wrapperObject through wrapperType.InvokeMember. Each method packs its channel string and one
 * value into a two-element object array, invokes the target, and returns the target's int result
 * unchanged as a status. Getters then unbox args[1], which reflection refreshes from the target's
 * out or ref parameter. Setters pass the value in and read nothing back. The wrapperType and
 * wrapperObject pair is the only state these methods share, and it must refer to a usable target
 * before any call, since every method dereferences wrapperType.
 */
using System;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using System.Runtime.Remoting;
using System.Reflection;
namespace RALNOZA.TILib.WCNTester
{
    public partial class niWLANAWrapper : NIWrapper
    {
        //Methods wrapper
        public int GetResultOfdmDemodDataRate(String channel, out Int32 value)
        {
        	// ret starts at 0 only to satisfy definite assignment. The cast below always
        	// overwrites it. If InvokeMember throws, the exception propagates and no status is
        	// returned at all.
        	int ret=0;
    		// An out parameter must be assigned before it can be copied into args. This write goes
    		// straight to the caller's variable, so if the call below throws, the caller is left
    		// holding 0. The literal also makes args[1] a boxed Int32, which the reflection binder
    		// matches against the target's second parameter.
    		value=0;
    		// The array holds a boxed copy of value, not a reference to it. Anything the target
    		// writes to its out or ref parameter lands in args[1] and must be copied back after
    		// the call.
    		object[] args={channel,value};
    
    		// The target is found by this string at run time. A misspelt or renamed method
    		// therefore shows up as a MissingMethodException rather than a compile error. An
    		// exception thrown inside the target arrives wrapped in a TargetInvocationException.
    		// The (int) cast requires the target to return a boxed Int32.
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodDataRate",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Unboxing needs the exact stored type: if the target left a Double or an Int64 in
    		// args[1], this line throws InvalidCastException instead of converting. Example: the
    		// target writes 54, args[1] becomes a boxed 54, and value becomes 54.
    		value=(int)args[1];
    		// The status is returned untouched and is not checked here. value holds whatever the
    		// target left in args[1], or 0 if it wrote nothing, even when ret reports an error.
    		return ret;
        }
        public int GetResultOfdmDemodGuardInterval(String channel, out Double value)
        {
        	int ret=0;
    		// For a Double result, the int literal 0 is converted to 0.0 before boxing. args[1] is
    		// therefore a boxed Double, and binding looks for a Double second parameter. The same
    		// zero boxed as an Int32 would not match that parameter.
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodGuardInterval",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// (double) unboxes without any numeric widening, so the target must store a Double. A
    		// boxed Single or Int32 here throws InvalidCastException.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultOfdmDemodIqGainImbalance(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// The boxed 0.0 does two jobs: it selects the target signature, and it is the value
    		// returned if the target never writes args[1].
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodIqGainImbalance",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 0.25, args[1] becomes a boxed 0.25, value becomes 0.25,
    		// and ret carries the target's status.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultOfdmDemodMcsIndex(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		// An Int32 result reuses the integer pattern. The number read this way reaches the
    		// caller with no range check in this wrapper.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodMcsIndex",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// value is refreshed only after InvokeMember returns normally. On an exception, this
    		// line is skipped and the caller keeps the 0 written before the call.
    		value=(int)args[1];
    		return ret;
        }
        public int GetResultOfdmDemodNumberOfExtensionSpatialStreams(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		// Each call builds a fresh args array, so no argument buffer is shared between calls.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodNumberOfExtensionSpatialStreams",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// A stored 0 and an untouched 0 look the same in value. Only ret and the target's
    		// behaviour tell them apart.
    		value=(int)args[1];
    		return ret;
        }
        public int GetResultOfdmDemodPayloadLength(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		// channel is forwarded unchanged, including null or an empty string. This wrapper does
    		// not validate it.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodPayloadLength",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// The length comes back as the raw Int32 the target stored. No unit or scale is
    		// applied here.
    		value=(int)args[1];
    		return ret;
        }
        public int GetResultOfdmDemodQuadratureSkew(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// Binding depends on both arguments: a String first and a boxed Double second must
    		// match the target's parameter types.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodQuadratureSkew",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes -0.5, and value becomes -0.5. The sign and magnitude pass
    		// through unchanged.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultOfdmDemodRmsEvm(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// The getters differ only in the method-name string and in the boxed type of args[1],
    		// so a new getter must keep those two in step.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodRmsEvm",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// If the target's parameter were declared as Single rather than Double, binding or
    		// this unbox would fail at run time. The declared types on both sides must agree.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultOfdmDemodSampleClockOffset(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// Three steps happen in a fixed order: value is zeroed, then boxed into args, then
    		// read back. Reading before the call would just return the 0.0 placed here.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodSampleClockOffset",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 1.0E-6, and value becomes 1.0E-6 with no rounding.
    		// Unboxing copies the stored Double bit for bit.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultOfdmDemodSpectralFlatnessMargin(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// The channel string is the key the target receives. The same string should be used
    		// for related sets and gets so that they address the same settings.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultOfdmDemodSpectralFlatnessMargin",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Whatever the sign or size of the margin the target reports, it is handed back as
    		// stored. No clamping happens here.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultSpectralMaskMargin(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// The method name passed to InvokeMember is the only link to the target. The C# method
    		// name of this wrapper plays no part in the lookup.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultSpectralMaskMargin",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// The result and the status are independent. A caller that ignores ret may read a 0.0
    		// that the target never produced.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultSpectralMaskMarginVector(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// Like every getter here, this one returns one scalar through args[1]. The boxed
    		// Double decides that shape.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultSpectralMaskMarginVector",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// (double) args[1] throws if the target replaced the element with an array or any
    		// other non-Double object.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultSpectralMaskReferenceLevel(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// value is zeroed first so that args[1] has a defined Double even when the target
    		// leaves it untouched.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultSpectralMaskReferenceLevel",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes -10.0, and value becomes -10.0.
    		value=(double)args[1];
    		return ret;
        }
        public int GetResultTxpowerMeasurementsAveragePower(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// Same reflective read pattern. The boxed 0.0 fixes the expected parameter type as
    		// Double.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetResultTxpowerMeasurementsAveragePower",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// No averaging or conversion is applied in this layer. The Double comes back as the
    		// target stored it.
    		value=(double)args[1];
    		return ret;
        }
        public int GetAcquisitionLength(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// Getters and setters of a setting share the same channel argument but call separate
    		// target methods by name.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetAcquisitionLength",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 0.002, and value becomes 0.002.
    		value=(double)args[1];
    		return ret;
        }
        public int SetAutorangeMaxAcquisitionLength(String channel, Double value)
        {
        	int ret=0;
    		// Setters box the caller's value straight into args[1]. Nothing is read back from args
    		// afterwards, so a change the target made to args[1] is ignored.
    		object[] args={channel,value};
    
    		// The setting travels as a boxed Double because value is already Double. Passing a
    		// whole number such as 5 therefore still arrives as 5.0.
    		ret=(int)wrapperType.InvokeMember("SetAutorangeMaxAcquisitionLength",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	// The target's status is the only outcome. Nothing in this class records the value
        	// that was set.
        	return ret;
        }
        public int GetAutorangeMaxAcquisitionLength(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetAutorangeMaxAcquisitionLength",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Reading a value back after setting it goes to the target again, because this wrapper
    		// keeps no cache. The getter returns whatever the target now reports.
    		value=(double)args[1];
    		return ret;
        }
        public int SetAutorangeMaxIdleTime(String channel, Double value)
        {
        	int ret=0;
    		// The idle time is forwarded as given. Zero or negative values are not rejected here.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetAutorangeMaxIdleTime",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetAutorangeMaxIdleTime(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetAutorangeMaxIdleTime",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 0.1, and value becomes 0.1.
    		value=(double)args[1];
    		return ret;
        }
        public int GetCarrierFrequency(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// The frequency is read through the same Double pattern. No unit conversion is done in
    		// this wrapper.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetCarrierFrequency",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 1.5E9, and value becomes 1500000000.0 unchanged.
    		value=(double)args[1];
    		return ret;
        }
        public int GetChannelBandwidth(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		// The bandwidth is read as a Double. The boxed 0.0 selects a Double out parameter on
    		// the target.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetChannelBandwidth",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(double)args[1];
    		return ret;
        }
        public int SetCompatibilityVersion(String channel, Int32 value)
        {
        	int ret=0;
    		// The version number is an Int32 setting. Any integer is passed through, with no range
    		// check here.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetCompatibilityVersion",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetCompatibilityVersion(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetCompatibilityVersion",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// The version comes back as the raw Int32 the target stored.
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDataRate(String channel, Int32 value)
        {
        	int ret=0;
    		// The rate is passed as a raw Int32. No mapping to or from units happens in this
    		// layer.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDataRate",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDataRate(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDataRate",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 11, and value becomes 11.
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodConstellationTraceEnabled(String channel, Int32 value)
        {
        	int ret=0;
    		// Enable flags travel as Int32 rather than bool. The wrapper does not limit them to 0
    		// or 1, and the target's parameter must be Int32 for binding to succeed.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodConstellationTraceEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodConstellationTraceEnabled(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodConstellationTraceEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// A flag read back is the raw Int32 the target stored. It is not normalised to 0 or 1
    		// here.
    		value=(int)args[1];
    		return ret;
        }
        public int GetDsssDemodEnabled(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 1, and value becomes 1.
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodEqualizationEnabled(String channel, Int32 value)
        {
        	int ret=0;
    		// Passing a bool instead of an Int32 is prevented by this method's signature, which
    		// keeps the boxed type aligned with the target.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodEqualizationEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodEqualizationEnabled(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodEqualizationEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodEvmPerSymbolTraceEnabled(String channel, Int32 value)
        {
        	int ret=0;
    		// Each flag setter is independent. Turning one trace on has no effect on any other
    		// flag within this wrapper.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodEvmPerSymbolTraceEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodEvmPerSymbolTraceEnabled(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodEvmPerSymbolTraceEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodGatedPowerEnabled(String channel, Int32 value)
        {
        	int ret=0;
    		// This enable flag is set by its own call, separately from the start and stop times
    		// below.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodGatedPowerEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodGatedPowerEnabled(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodGatedPowerEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodGatedPowerStartTime(String channel, Double value)
        {
        	int ret=0;
    		// Start and stop times are set by separate calls, and nothing here checks that the
    		// start precedes the stop.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodGatedPowerStartTime",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodGatedPowerStartTime(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodGatedPowerStartTime",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 0.00001, and value becomes 0.00001.
    		value=(double)args[1];
    		return ret;
        }
        public int SetDsssDemodGatedPowerStopTime(String channel, Double value)
        {
        	int ret=0;
    		// The stop time is boxed as a Double like the start time. Their order is not compared
    		// in this class.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodGatedPowerStopTime",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodGatedPowerStopTime(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodGatedPowerStopTime",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(double)args[1];
    		return ret;
        }
        public int SetDsssDemodHeaderDetectionEnabled(String channel, Int32 value)
        {
        	int ret=0;
    		// The header detection flag is forwarded as an Int32, with no validation.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodHeaderDetectionEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodHeaderDetectionEnabled(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodHeaderDetectionEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodLowpassFilteringEnabled(String channel, Int32 value)
        {
        	int ret=0;
    		// The filtering flag goes through the same Int32 path as the other enable setters.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodLowpassFilteringEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodLowpassFilteringEnabled(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodLowpassFilteringEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodMaximumChipsUsed(String channel, Int32 value)
        {
        	int ret=0;
    		// The chip count is an Int32 with no range check here. Zero or negative counts reach
    		// the target as given.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodMaximumChipsUsed",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodMaximumChipsUsed(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodMaximumChipsUsed",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodMeasurementStartLocation(String channel, Int32 value)
        {
        	int ret=0;
    		// The start location is an Int32 forwarded unchanged. Its meaning and valid range are
    		// not enforced in this wrapper.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodMeasurementStartLocation",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodMeasurementStartLocation(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodMeasurementStartLocation",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int GetDsssDemodNumberOfAverages(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodNumberOfAverages",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// The count of averages is read back as a raw Int32.
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodPhaseTracking(String channel, Int32 value)
        {
        	int ret=0;
    		// The phase tracking setting is forwarded as an Int32 and not restricted to any set of
    		// values here.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodPhaseTracking",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodPhaseTracking(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodPhaseTracking",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssDemodReferencePulseShapingFilterCoefficient(String channel, Double value)
        {
        	int ret=0;
    		// The coefficient is a Double setting. The caller's exact value is boxed and passed
    		// through.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodReferencePulseShapingFilterCoefficient",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodReferencePulseShapingFilterCoefficient(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodReferencePulseShapingFilterCoefficient",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 0.5, and value becomes 0.5.
    		value=(double)args[1];
    		return ret;
        }
        public int SetDsssDemodReferencePulseShapingFilterType(String channel, Int32 value)
        {
        	int ret=0;
    		// The filter type is a plain Int32. This layer does not map it to any named choice.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssDemodReferencePulseShapingFilterType",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssDemodReferencePulseShapingFilterType(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssDemodReferencePulseShapingFilterType",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssPayloadLength(String channel, Int32 value)
        {
        	int ret=0;
    		// The payload length is forwarded as an Int32. A zero or negative length is not
    		// rejected here.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssPayloadLength",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssPayloadLength(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssPayloadLength",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssPowerRampDownHighThreshold(String channel, Double value)
        {
        	int ret=0;
    		// Nothing here checks that the low threshold stays below the high one. Each threshold
    		// is set by its own call.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssPowerRampDownHighThreshold",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssPowerRampDownHighThreshold(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssPowerRampDownHighThreshold",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(double)args[1];
    		return ret;
        }
        public int SetDsssPowerRampDownLowThreshold(String channel, Double value)
        {
        	int ret=0;
    		// Setting the low threshold does not read or compare the high threshold.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssPowerRampDownLowThreshold",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssPowerRampDownLowThreshold(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssPowerRampDownLowThreshold",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(double)args[1];
    		return ret;
        }
        public int GetDsssPowerRampMeasurementEnabled(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssPowerRampMeasurementEnabled",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// The measurement flag is read through the integer pattern. The target's raw value is
    		// returned.
    		value=(int)args[1];
    		return ret;
        }
        public int GetDsssPowerRampMeasurementNumberOfAverages(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssPowerRampMeasurementNumberOfAverages",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 10, and value becomes 10.
    		value=(int)args[1];
    		return ret;
        }
        public int SetDsssPowerRampUpHighThreshold(String channel, Double value)
        {
        	int ret=0;
    		// The ramp-up thresholds use the same Double setter pattern as the ramp-down ones,
    		// with no ordering check.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssPowerRampUpHighThreshold",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssPowerRampUpHighThreshold(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssPowerRampUpHighThreshold",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(double)args[1];
    		return ret;
        }
        public int SetDsssPowerRampUpLowThreshold(String channel, Double value)
        {
        	int ret=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetDsssPowerRampUpLowThreshold",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetDsssPowerRampUpLowThreshold(String channel, out Double value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetDsssPowerRampUpLowThreshold",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(double)args[1];
    		return ret;
        }
        public int SetFftSize(String channel, Int32 value)
        {
        	int ret=0;
    		// Any Int32 goes to the target, with no range or power-of-two check in this wrapper.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetFftSize",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetFftSize(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetFftSize",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		// Example: the target writes 256, and value becomes 256.
    		value=(int)args[1];
    		return ret;
        }
        public int SetFftWindowSize(String channel, Int32 value)
        {
        	int ret=0;
    		// The window size is forwarded as an Int32. It is not compared with the FFT size set
    		// above.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetFftWindowSize",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	return ret;
        }
        public int GetFftWindowSize(String channel, out Int32 value)
        {
        	int ret=0;
    		value=0;
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("GetFftWindowSize",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
    				
    		value=(int)args[1];
    		return ret;
        }
        public int SetFftWindowType(String channel, Int32 value)
        {
        	int ret=0;
    		// The window type is a plain Int32 forwarded as given, with no mapping to named types.
    		object[] args={channel,value};
    
    		ret=(int)wrapperType.InvokeMember("SetFftWindowType",
    				BindingFlags.InvokeMethod,
    				null, wrapperObject, args);
        	// The status is returned as received, the same as for the other setters.
        	return ret;
        }
    }
}
