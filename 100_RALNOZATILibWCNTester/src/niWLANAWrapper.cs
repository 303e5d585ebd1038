/*
 * Exposes a WLAN analysis toolkit class that is reached only through reflection: each constructor
 * resolves the interop type by its full name from the assembly member, creates one instance, and
 * stores both in fields that every later call depends on. Each other public method forwards to
 * that instance through Type.InvokeMember with its own name as the method name. Getters box their
 * out arguments into an object array, let the call write into that array, then unbox the results.
 * Setters pass the channel string and value straight through. Methods that return a status hand
 * the toolkit's Int32 back unchanged; Close and Dispose discard any result.
 */
#define _DOTNET_REFLECTION

using System;
using System.Windows;
using System.Windows.Forms;
using System.Reflection;

namespace RALNOZA.TILib.WCNTester
{
	public partial class niWLANAWrapper : NIWrapper
	{
		/// <summary>
		/// Resolved once per constructor and used as the target type of every InvokeMember call, so
		/// a constructor must have completed before any member function is usable.
		/// </summary>
		private Type wrapperType;
		/// <summary>
		/// The single toolkit instance all calls run against; each wrapper object owns exactly one,
		/// created in its constructor.
		/// </summary>
		private object wrapperObject;

		#region Constructors
		/// <summary>
		/// Activator.CreateInstance picks the toolkit constructor whose parameters match the
		/// runtime types in the array, here a single Int32 compatibility version.
		/// </summary>
		public niWLANAWrapper(int toolkitCompatibilityVersion)
		{
            object[] parameters = { toolkitCompatibilityVersion };

			// Assembly.GetType returns null for a name it cannot find, and CreateInstance then
			// throws ArgumentNullException, so a missing type makes construction fail instead of
			// leaving wrapperType null.
			wrapperType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANA");
			wrapperObject = Activator.CreateInstance(wrapperType, parameters);
		}
		/// <summary>
		/// Opens the toolkit instance against a named session and reports through isNewSession what
		/// the toolkit constructor wrote into its by-reference argument.
		/// </summary>
		public niWLANAWrapper(string sessionName, int toolkitCompatibilityVersion, out Int32 isNewSession)
		{
			// Besides satisfying the out rule, the boxed Int32 gives the third slot the runtime
			// type the binder compares against the constructor's Int32 parameter.
			isNewSession = 0;  // set out parameters to default values
            object[] parameters = { sessionName, toolkitCompatibilityVersion, isNewSession };

			wrapperType = assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANA");
			wrapperObject = Activator.CreateInstance(wrapperType, parameters);

			// The array holds a boxed copy of isNewSession, so the value the constructor wrote is
			// visible only in parameters[2]; if nothing was written there, the 0 placed above
			// comes back.
			isNewSession = (Int32)parameters[2];
		}
		#endregion

		#region Member Functions
		/// <summary>
		/// Every getter follows this pattern: zero the out value, box it into slot 1, invoke, then
		/// unbox slot 1. Reflection writes by-reference results back into the argument array, not
		/// into the local, which is why the read-back after the call is required.
		/// </summary>
		public Int32 GetResultTxpowerMeasurementsPeakPower(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			// InvokeMember throws MissingMethodException when no method of this name accepts
			// (string, double) and wraps anything the toolkit throws in TargetInvocationException;
			// the (Int32) unbox requires the toolkit method to return exactly Int32.
			status = (Int32)wrapperType.InvokeMember("GetResultTxpowerMeasurementsPeakPower", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			// An unbox cast must name the exact boxed type: a boxed double reads back fine, while
			// a boxed float or Int32 here would throw InvalidCastException.
			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Same getter pattern as GetResultTxpowerMeasurementsPeakPower; only the toolkit method
		/// name changes.
		/// </summary>
		public Int32 GetResultOfdmDemodDataRmsEvm(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetResultOfdmDemodDataRmsEvm", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Same getter pattern; the double in slot 1 is the value returned to the caller.
		/// </summary>
		public Int32 GetResultOfdmDemodPilotRmsEvm(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetResultOfdmDemodPilotRmsEvm", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Every setter follows this pattern: channel and value are passed by value, nothing is
		/// read back, and the returned status is the only result.
		/// </summary>
		public Int32 SetSpan(string channel, double value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetSpan", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// Reads back the setting that SetSpan writes, using the double getter pattern.
		/// </summary>
		public Int32 GetSpan(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetSpan", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 getters box an Int32 zero, so slot 1 carries the type the binder needs to match an
		/// Int32 by-reference parameter and the later (Int32) unbox succeeds.
		/// </summary>
		public Int32 GetSpectralMaskEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMaskEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// data is passed as an array reference and dataSize is forwarded as given; this wrapper
		/// does not compare dataSize with data.Length.
		/// </summary>
		public Int32 SetSpectralMaskFrequencyOffsets(string channel, double[] data, Int32 dataSize)
		{
			Int32 status = 0;
			object[] parameters = { channel, data, dataSize };
			status = (Int32)wrapperType.InvokeMember("SetSpectralMaskFrequencyOffsets", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// The caller supplies the buffer and its size; because the array is passed by reference
		/// type, anything the toolkit stores in its elements lands in the caller's own array, and
		/// only the element count comes back through slot 3.
		/// </summary>
		public Int32 GetSpectralMaskFrequencyOffsets(string channel, double[] data, Int32 dataSize, out Int32 actualNumDataArrayElements)
		{
			Int32 status = 0;
			actualNumDataArrayElements = 0;  // out parameter

			object[] parameters = { channel, data, dataSize, actualNumDataArrayElements };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMaskFrequencyOffsets", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			// Slot 3 is the fourth array element, matching actualNumDataArrayElements' position in
			// the argument list; changing the argument order means changing this index too.
			actualNumDataArrayElements = (Int32)parameters[3];
			return status;
		}

		public Int32 GetSpectralMaskNumberOfAverages(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMaskNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Same array setter shape as SetSpectralMaskFrequencyOffsets, forwarding power offsets
		/// instead.
		/// </summary>
		public Int32 SetSpectralMaskPowerOffsets(string channel, double[] data, Int32 dataSize)
		{
			Int32 status = 0;
			object[] parameters = { channel, data, dataSize };
			status = (Int32)wrapperType.InvokeMember("SetSpectralMaskPowerOffsets", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// Same buffer-and-count pattern as GetSpectralMaskFrequencyOffsets: data is filled in
		/// place and the count is read from slot 3.
		/// </summary>
		public Int32 GetSpectralMaskPowerOffsets(string channel, double[] data, Int32 dataSize, out Int32 actualNumDataArrayElements)
		{
			Int32 status = 0;
			actualNumDataArrayElements = 0;  // out parameter

			object[] parameters = { channel, data, dataSize, actualNumDataArrayElements };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMaskPowerOffsets", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			actualNumDataArrayElements = (Int32)parameters[3];
			return status;
		}

		/// <summary>
		/// Double setter; pairs with GetSpectralMaskReferenceLevel below.
		/// </summary>
		public Int32 SetSpectralMaskReferenceLevel(string channel, double value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetSpectralMaskReferenceLevel", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// Reads back the double set by SetSpectralMaskReferenceLevel.
		/// </summary>
		public Int32 GetSpectralMaskReferenceLevel(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMaskReferenceLevel", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; the value is forwarded without range checks, so any rejection shows up
		/// only in the returned status.
		/// </summary>
		public Int32 SetSpectralMaskReferenceLevelType(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetSpectralMaskReferenceLevelType", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetSpectralMaskReferenceLevelType(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMaskReferenceLevelType", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 flag setter; pairs with GetSpectralMaskTraceEnabled.
		/// </summary>
		public Int32 SetSpectralMaskTraceEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetSpectralMaskTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetSpectralMaskTraceEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMaskTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; pairs with GetSpectralMaskType.
		/// </summary>
		public Int32 SetSpectralMaskType(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetSpectralMaskType", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetSpectralMaskType(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMaskType", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; pairs with GetSpectralMeasurementsAllEnabled.
		/// </summary>
		public Int32 SetSpectralMeasurementsAllEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetSpectralMeasurementsAllEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetSpectralMeasurementsAllEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetSpectralMeasurementsAllEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Read-only here: this class has a getter for the standard but no matching setter.
		/// </summary>
		public Int32 GetStandard(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetStandard", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 getter; the matching setter is SetTxpowerMeasurementsEnabled further down.
		/// </summary>
		public Int32 GetTxpowerMeasurementsEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetTxpowerMeasurementsEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		public Int32 GetTxpowerMeasurementsNumberOfAverages(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetTxpowerMeasurementsNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; the matching getter is GetTxpowerMeasurementsPvtTraceEnabled further down.
		/// </summary>
		public Int32 SetTxpowerMeasurementsPvtTraceEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetTxpowerMeasurementsPvtTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// Double setter; pairs with GetTriggerDelay.
		/// </summary>
		public Int32 SetTriggerDelay(string channel, double value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetTriggerDelay", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetTriggerDelay(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetTriggerDelay", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// The GetRecommended methods are getters only; each uses the same box, invoke, unbox
		/// pattern with an Int32 or double out value.
		/// </summary>
		public Int32 GetRecommendedAcquisitionType(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedAcquisitionType", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Double getter; slot 1 must come back as a boxed double for the unbox to succeed.
		/// </summary>
		public Int32 GetRecommendedAcquisitionLength(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedAcquisitionLength", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		public Int32 GetRecommendedMinimumQuietTime(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedMinimumQuietTime", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 getter among the recommended values.
		/// </summary>
		public Int32 GetRecommendedNumberOfRecords(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedNumberOfRecords", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		public Int32 GetRecommendedIqSamplingRate(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedIqSamplingRate", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		public Int32 GetRecommendedIqPreTriggerDelay(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedIqPreTriggerDelay", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		public Int32 GetRecommendedIqPostTriggerDelay(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedIqPostTriggerDelay", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Double getter among the recommended spectrum settings.
		/// </summary>
		public Int32 GetRecommendedSpectrumSpan(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedSpectrumSpan", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		public Int32 GetRecommendedSpectrumRbwDefinition(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedSpectrumRbwDefinition", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		public Int32 GetRecommendedSpectrumRbw(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedSpectrumRbw", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		public Int32 GetRecommendedSpectrumVbw(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedSpectrumVbw", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 getter, unboxed from slot 1 as Int32.
		/// </summary>
		public Int32 GetRecommendedSpectrumFftWindowType(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetRecommendedSpectrumFftWindowType", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// GetDetectedChannelBandwidth and GetDetectedStandard are getters only, with a double and
		/// an Int32 result respectively.
		/// </summary>
		public Int32 GetDetectedChannelBandwidth(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetDetectedChannelBandwidth", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		public Int32 GetDetectedStandard(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetDetectedStandard", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; pairs with GetAutoSpanEnabled.
		/// </summary>
		public Int32 SetAutoSpanEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetAutoSpanEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetAutoSpanEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetAutoSpanEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// The OFDM trace setters and getters come in pairs, each pair sharing a name apart from
		/// the Set or Get prefix.
		/// </summary>
		public Int32 SetOfdmDemodPilotEvmPerSymbolTraceEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetOfdmDemodPilotEvmPerSymbolTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetOfdmDemodPilotEvmPerSymbolTraceEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetOfdmDemodPilotEvmPerSymbolTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		public Int32 SetOfdmDemodDataEvmPerSymbolTraceEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetOfdmDemodDataEvmPerSymbolTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetOfdmDemodDataEvmPerSymbolTraceEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetOfdmDemodDataEvmPerSymbolTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; pairs with GetOfdmDemodMacFrameCheckSequenceCheckEnabled.
		/// </summary>
		public Int32 SetOfdmDemodMacFrameCheckSequenceCheckEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetOfdmDemodMacFrameCheckSequenceCheckEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetOfdmDemodMacFrameCheckSequenceCheckEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetOfdmDemodMacFrameCheckSequenceCheckEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// The DSSS setters and getters come in pairs using the same Int32 pattern as the OFDM
		/// ones.
		/// </summary>
		public Int32 SetDsssDemodAllTracesEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetDsssDemodAllTracesEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetDsssDemodAllTracesEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetDsssDemodAllTracesEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		public Int32 SetDsssDemodEvmPerChipTraceEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetDsssDemodEvmPerChipTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetDsssDemodEvmPerChipTraceEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetDsssDemodEvmPerChipTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; pairs with GetDsssDemodMacFrameCheckSequenceCheckEnabled.
		/// </summary>
		public Int32 SetDsssDemodMacFrameCheckSequenceCheckEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetDsssDemodMacFrameCheckSequenceCheckEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetDsssDemodMacFrameCheckSequenceCheckEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetDsssDemodMacFrameCheckSequenceCheckEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Reads back what SetTxpowerMeasurementsPvtTraceEnabled writes.
		/// </summary>
		public Int32 GetTxpowerMeasurementsPvtTraceEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetTxpowerMeasurementsPvtTraceEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; pairs with GetTxpowerMeasurementsEnabled.
		/// </summary>
		public Int32 SetTxpowerMeasurementsEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetTxpowerMeasurementsEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// Int32 setter; pairs with GetTxpowerMeasurementsNumberOfAverages.
		/// </summary>
		public Int32 SetTxpowerMeasurementsNumberOfAverages(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetTxpowerMeasurementsNumberOfAverages", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// Double setter; pairs with GetDeviceInstantaneousBandwidth.
		/// </summary>
		public Int32 SetDeviceInstantaneousBandwidth(string channel, double value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetDeviceInstantaneousBandwidth", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		public Int32 GetDeviceInstantaneousBandwidth(string channel, out double value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetDeviceInstantaneousBandwidth", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (double)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 getter; no matching setter exists in this class.
		/// </summary>
		public Int32 GetResultOfdmDemodHtSigCrcPassed(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetResultOfdmDemodHtSigCrcPassed", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Forwards to the toolkit's parameterless Close; whatever it returns is discarded, so no
		/// status reaches the caller.
		/// </summary>
		public void Close()
		{
            // InvokeMember treats a null argument array as an empty argument list, so this binds
            // to an overload with no parameters.
            object[] parameters = null;

			wrapperType.InvokeMember("Close", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
		}

		/// <summary>
		/// Unlike Close and Dispose, this parameterless call keeps and returns the toolkit's Int32
		/// status.
		/// </summary>
		public Int32 DeallocateMemory()
		{
			Int32 status = 0;
            object[] parameters = null;

			status = (Int32)wrapperType.InvokeMember("DeallocateMemory", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// Forwards to the toolkit instance's Dispose and discards any result; the wrapperType and
		/// wrapperObject fields are left unchanged.
		/// </summary>
		public void Dispose()
		{
            object[] parameters = null;

			wrapperType.InvokeMember("Dispose", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
		}

		/// <summary>
		/// Passes a status from any other method to the toolkit's TestForError and returns its
		/// Int32 result unchanged.
		/// </summary>
		public Int32 TestForError(Int32 status)
		{
			Int32 error = 0;
			object[] parameters = { status };
			// Any exception the toolkit raises here arrives wrapped in TargetInvocationException,
			// as with every InvokeMember call.
			error = (Int32)wrapperType.InvokeMember("TestForError", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return error;
		}

		/// <summary>
		/// Int32 setter; pairs with GetOfdmDemodAmplitudeTrackingEnabled.
		/// </summary>
		public Int32 SetOfdmDemodAmplitudeTrackingEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetOfdmDemodAmplitudeTrackingEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		/// <summary>
		/// Int32 getter using the same slot 1 read-back as the others.
		/// </summary>
		public Int32 GetOfdmDemodAmplitudeTrackingEnabled(string channel, out Int32 value)
		{
			Int32 status = 0;
			value = 0;  // out parameter

			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("GetOfdmDemodAmplitudeTrackingEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);

			value = (Int32)parameters[1];
			return status;
		}

		/// <summary>
		/// Int32 setter; this class has no matching getter.
		/// </summary>
		public Int32 SetOfdmDemodChannelTrackingEnabled(string channel, Int32 value)
		{
			Int32 status = 0;
			object[] parameters = { channel, value };
			status = (Int32)wrapperType.InvokeMember("SetOfdmDemodChannelTrackingEnabled", BindingFlags.InvokeMethod, null, wrapperObject, parameters);
			return status;
		}

		#endregion
	}
};
