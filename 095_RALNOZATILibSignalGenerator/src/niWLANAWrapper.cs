/*
 * Forwards WLAN analysis settings and result queries to an object whose type is looked up by name
 * in an assembly the base class holds. Because the calls go through reflection, this code compiles
 * without a direct reference to that type. A constructor creates the target object once and stores
 * it together with its Type. Each forwarding method then packs its arguments into an object array,
 * calls InvokeMember with the same member name, and copies any out values back from the array
 * slots that reflection writes into. The int-returning methods pass on the target's status
 * unchanged, and that status can be handed to TestForError. Close and Dispose forward with no
 * arguments.
 */
using System;
using System.Reflection;

namespace RALNOZA.TILib.SignalGenerator
{
    public partial class niWLANAWrapper : NIWrapper
    {
        /// <summary>
        /// Holds the type found by name in a constructor. Every forwarding call resolves its member
        /// on this type, so a constructor must finish before any other method is used. If the name
        /// is not found, Assembly.GetType returns null and the CreateInstance call that follows
        /// throws, so the constructor fails instead of returning a wrapper with no target.
        /// </summary>
        private Type wrapperType;
        /// <summary>
        /// Holds the target instance created from wrapperType, which every InvokeMember call uses
        /// as its receiver. Settings changed through this wrapper live in that object, not here, so
        /// separate wrapper instances do not share settings through these fields.
        /// </summary>
        private object wrapperObject; // use late-binding to NIWrapper.

        // constructors
        public niWLANAWrapper(int toolkitCompatibilityVersion)
        {
            // The default binder chooses a constructor by the runtime types of the array elements,
            // so the single boxed int selects a constructor taking one int.
            object[] constructorArgs = 
                new object[] {toolkitCompatibilityVersion}; 
            // The type name is resolved at run time against the base class's assembly field, so a
            // misspelled or absent type shows up only when this line runs, not at compile time.
            wrapperType = NIWrapper.assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANA");
            // Creates the target through a matching constructor. If no constructor matches the
            // argument types, this throws MissingMethodException. If the target's constructor
            // itself throws, the exception arrives wrapped in TargetInvocationException.
            wrapperObject = Activator.CreateInstance(wrapperType, constructorArgs);
        }
        
        public niWLANAWrapper(string sessionName, int toolkitCompatibilityVersion, out int isNewSession)
        {
            // An out parameter must be assigned before it can be read into the argument array, so
            // it is set to 0 first. That 0 is also what the caller receives if the target
            // constructor leaves the third slot unchanged.
            isNewSession = 0;
            // Three elements select a constructor taking a string, an int and a third parameter
            // that accepts a boxed int. The third slot is where a by-reference constructor
            // parameter would be written back.
            object[] constructorArgs = 
                new object[] {sessionName, toolkitCompatibilityVersion, isNewSession}; 
            wrapperType = NIWrapper.assembly.GetType("NationalInstruments.RFToolkits.Interop.niWLANA");
            wrapperObject = Activator.CreateInstance(wrapperType, constructorArgs);
            // The result is read from the array rather than from isNewSession, because reflection
            // writes by-reference results into the array slot, not into the local variable. The
            // cast throws InvalidCastException if the slot holds anything other than a boxed int.
            isNewSession = (int)constructorArgs[2];
        }
        
        #region tailored wrapper methods to NIWrapper methods
        // Get Spectral Mask Enabled
        public int GetSpectralMaskEnabled(
            string channel, 
            out int value)
        {
            // This getter shape is shared by most methods below. The out value is zeroed and boxed
            // into p[1] so the binder can pick an overload whose second parameter takes an int.
            // After the call, the result is unboxed from p[1]. The initial 0 is what the caller
            // gets if the target leaves the slot untouched.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            // With a null binder, InvokeMember uses the default binder and matches the name
            // case-sensitively. The target's return value arrives as object and is unboxed to int,
            // so a target returning any other type throws InvalidCastException. An exception
            // inside the target arrives as TargetInvocationException.
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMaskEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            // Reading p[1] is the only way the target's result reaches value; the zero assigned
            // before the call is otherwise all the caller would see. For example, if the target
            // writes a boxed 1 into the slot, value becomes 1 and the status is still returned
            // separately.
            value = (int)p[1];
            return _retVal;
        }
        
        // Set Spectral Mask Frequency Offsets
        public int SetSpectralMaskFrequencyOffsets(
            string channel, 
            double[] data, 
            int dataSize)
        {
            // This is the array setter shape. data is placed in the array as the same reference,
            // not a copy, and dataSize travels beside it unchanged. Nothing is read back
            // afterwards, so the returned status is the only output.
            int _retVal = 0;
            object[] p = new Object[3];
            p[0] = channel;
            p[1] = data;
            p[2] = dataSize;
            
            // Three elements make the binder look for a member of this name whose parameters
            // accept a string, a double array and an int, in that order. The element types come
            // from the objects actually stored, not from the declared parameter types of this
            // method.
            _retVal = (int)wrapperType.InvokeMember(
                "SetSpectralMaskFrequencyOffsets", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Spectral Mask Frequency Offsets
        public int GetSpectralMaskFrequencyOffsets(
            string channel, 
            double[] data, 
            int dataSize, 
            out int actualNumDataArrayElements)
        {
            // This combines the array and getter shapes. data is handed over as the same array
            // object, so any elements the target writes are visible in the caller's array after
            // the call. The element count is a value type, so it must travel through p[3] and be
            // copied back.
            int _retVal = 0;
            actualNumDataArrayElements = 0;
            object[] p = new Object[4];
            p[0] = channel;
            p[1] = data;
            p[2] = dataSize;
            p[3] = actualNumDataArrayElements;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMaskFrequencyOffsets", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            // The count comes only from the fourth slot. For example, if the target stores 5
            // there, actualNumDataArrayElements becomes 5 whatever dataSize was. data is never
            // resized here, so its length and the reported count can differ.
            actualNumDataArrayElements = (int)p[3];

            return _retVal;
        }
        
        // Get Spectral Mask Number Of Averages
        public int GetSpectralMaskNumberOfAverages(
            string channel, 
            out int value)
        {
            // This has the same int getter shape as GetSpectralMaskEnabled; only the member name
            // string differs. A typo in that string compiles fine and is found only at run time,
            // as MissingMethodException.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMaskNumberOfAverages", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set Spectral Mask Power Offsets
        public int SetSpectralMaskPowerOffsets(
            string channel, 
            double[] data, 
            int dataSize)
        {
            // This mirrors SetSpectralMaskFrequencyOffsets under a different member name. dataSize
            // is forwarded exactly as given and is not checked against data.Length in this
            // wrapper.
            int _retVal = 0;
            object[] p = new Object[3];
            p[0] = channel;
            p[1] = data;
            p[2] = dataSize;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetSpectralMaskPowerOffsets", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Spectral Mask Power Offsets
        public int GetSpectralMaskPowerOffsets(
            string channel, 
            double[] data, 
            int dataSize, 
            out int actualNumDataArrayElements)
        {
            int _retVal = 0;
            actualNumDataArrayElements = 0;
            object[] p = new Object[4];
            p[0] = channel;
            p[1] = data;
            p[2] = dataSize;
            p[3] = actualNumDataArrayElements;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMaskPowerOffsets", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            // Because p[3] was seeded with 0, a target that writes nothing into the count slot
            // yields a count of 0 here, even if data already holds values.
            actualNumDataArrayElements = (int)p[3];

            return _retVal;
        }
        
        // Set Spectral Mask Reference Level
        public int SetSpectralMaskReferenceLevel(
            string channel, 
            double value)
        {
            // value is a double parameter, so p[1] always holds a boxed double and the binder
            // needs an overload whose second parameter accepts a double. A caller passing the int
            // 10 has it converted at the call site, so 10.0 is boxed.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetSpectralMaskReferenceLevel", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Spectral Mask Reference Level
        public int GetSpectralMaskReferenceLevel(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            // Because value is a double, this assignment stores 0.0, so p[1] holds a boxed double
            // and the later cast matches. Seeding the slot with an int would make the binder look
            // for an int parameter instead.
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMaskReferenceLevel", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            // Unboxing needs the exact type. A boxed float or int in p[1] would throw
            // InvalidCastException here, even though the number would fit in a double.
            value = (double)p[1];
            return _retVal;
        }
        
        // Set Spectral Mask Reference Level Type
        public int SetSpectralMaskReferenceLevelType(
            string channel, 
            int value)
        {
            // This is the int setter shape used by the flag and type setters below. The value is
            // boxed into p[1], the call runs, and p[1] is never read back, so a setter reports
            // only through the returned status.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetSpectralMaskReferenceLevelType", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Spectral Mask Reference Level Type
        public int GetSpectralMaskReferenceLevelType(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMaskReferenceLevelType", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            // The type comes back as a raw int. This wrapper passes the number through without
            // mapping it to any named value.
            value = (int)p[1];
            return _retVal;
        }
        
        // Set Spectral Mask Trace Enabled
        public int SetSpectralMaskTraceEnabled(
            string channel, 
            int value)
        {
            // Enabled flags travel as int rather than bool, so the binder matches an int
            // parameter. Any int is forwarded unchecked, not just 0 or 1.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetSpectralMaskTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Spectral Mask Trace Enabled
        public int GetSpectralMaskTraceEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMaskTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            // The status and the unboxed flag are independent: value is read back even when the
            // returned status is nonzero. Check the status before relying on value.
            value = (int)p[1];
            return _retVal;
        }
        
        // Set Spectral Mask Type
        public int SetSpectralMaskType(
            string channel, 
            int value)
        {
            // The type is forwarded as given. No copy is kept on this side, so GetSpectralMaskType
            // has to ask the target again to read it.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetSpectralMaskType", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Spectral Mask Type
        public int GetSpectralMaskType(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMaskType", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set Spectral Measurements All Enabled
        public int SetSpectralMeasurementsAllEnabled(
            string channel, 
            int value)
        {
            // The channel string is forwarded untouched in every method, including when it is
            // null. Any parsing or validation of it happens in the target, not in this wrapper.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetSpectralMeasurementsAllEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Spectral Measurements All Enabled
        public int GetSpectralMeasurementsAllEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetSpectralMeasurementsAllEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Get Standard
        public int GetStandard(
            string channel, 
            out int value)
        {
            // The standard is unboxed from p[1] as an int. For example, a target that writes a
            // boxed 3 gives value 3, while the status comes back separately as the method result.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetStandard", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }

        // Get TX Power Measurements Enabled
        public int GetTxpowerMeasurementsEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetTxpowerMeasurementsEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Get TX Power Measurements Number Of Averages
        public int GetTxpowerMeasurementsNumberOfAverages(
            string channel, 
            out int value)
        {
            // Getters and setters for the same setting are separate reflective calls with no
            // caching here. A read straight after a set reports whatever the target returns at
            // that moment.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetTxpowerMeasurementsNumberOfAverages", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set TX Power Measurements PVT Trace Enabled
        public int SetTxpowerMeasurementsPvtTraceEnabled(
            string channel, 
            int value)
        {
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetTxpowerMeasurementsPvtTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Set Trigger Delay
        public int SetTriggerDelay(
            string channel, 
            double value)
        {
            // value is a double parameter, so an int argument converts at the call site; for
            // example, 2 becomes 2.0. The boxed value therefore always matches a double parameter
            // on the target.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetTriggerDelay", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Trigger Delay
        public int GetTriggerDelay(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetTriggerDelay", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            // As with the other double getters, the unbox to double succeeds only if the target
            // left a boxed double in the slot.
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended Acquisition Type
        public int GetRecommendedAcquisitionType(
            string channel, 
            out int value)
        {
            // The recommended-value getters that follow take only a channel and report through one
            // out value. None of them passes a setting in.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedAcquisitionType", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Get Recommended Acquisition Length
        public int GetRecommendedAcquisitionLength(
            string channel, 
            out double value)
        {
            // Types are mixed within this group. Length, minimum quiet time, sampling rate,
            // trigger delays, span, RBW and VBW seed and unbox double, while acquisition type,
            // record count, RBW definition and window type use int. Swapping a seed or cast type
            // would fail at binding or at the unbox.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedAcquisitionLength", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended Minimum Quiet Time
        public int GetRecommendedMinimumQuietTime(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedMinimumQuietTime", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended Number Of Records
        public int GetRecommendedNumberOfRecords(
            string channel, 
            out int value)
        {
            // The record count comes back as an int, unlike its double neighbours. p[1] is seeded
            // with an int 0 so the binder picks an int parameter.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedNumberOfRecords", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Get Recommended IQ Sampling Rate
        public int GetRecommendedIqSamplingRate(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedIqSamplingRate", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended IQ Pre Trigger Delay
        public int GetRecommendedIqPreTriggerDelay(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedIqPreTriggerDelay", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended IQ Post Trigger Delay
        public int GetRecommendedIqPostTriggerDelay(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedIqPostTriggerDelay", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended Spectrum Span
        public int GetRecommendedSpectrumSpan(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedSpectrumSpan", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended Spectrum RBW Definition
        public int GetRecommendedSpectrumRbwDefinition(
            string channel, 
            out int value)
        {
            // The RBW definition is an int code, while GetRecommendedSpectrumRbw returns the
            // bandwidth itself as a double. They are separate calls, and this wrapper does not
            // combine them.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedSpectrumRbwDefinition", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Get Recommended Spectrum RBW
        public int GetRecommendedSpectrumRbw(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedSpectrumRbw", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended Spectrum VBW
        public int GetRecommendedSpectrumVbw(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedSpectrumVbw", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Recommended Spectrum FFT Window Type
        public int GetRecommendedSpectrumFftWindowType(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetRecommendedSpectrumFftWindowType", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Get Detected Channel Bandwidth
        public int GetDetectedChannelBandwidth(
            string channel, 
            out double value)
        {
            // Detected values are read the same way as recommended ones: one reflective call, then
            // the result is copied back from p[1]. No detection runs inside this wrapper.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetDetectedChannelBandwidth", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }
        
        // Get Detected Standard
        public int GetDetectedStandard(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetDetectedStandard", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set Auto Span Enabled
        public int SetAutoSpanEnabled(
            string channel, 
            int value)
        {
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetAutoSpanEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Auto Span Enabled
        public int GetAutoSpanEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetAutoSpanEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set OFDM Demodulator Pilot EVM Per Symbol Trace Enabled
        public int SetOfdmDemodPilotEvmPerSymbolTraceEnabled(
            string channel, 
            int value)
        {
            // The OFDM and DSSS trace flags below follow the int setter and getter shapes. Each
            // flag has its own member name on the target, so setting one here sets no other.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetOfdmDemodPilotEvmPerSymbolTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get OFDM Demodulator Pilot EVM Per Symbol Trace Enabled
        public int GetOfdmDemodPilotEvmPerSymbolTraceEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetOfdmDemodPilotEvmPerSymbolTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set OFDM Demodulator Data EVM Per Symbol Trace Enabled
        public int SetOfdmDemodDataEvmPerSymbolTraceEnabled(
            string channel, 
            int value)
        {
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetOfdmDemodDataEvmPerSymbolTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get OFDM Demodulator Data EVM Per Symbol Trace Enabled
        public int GetOfdmDemodDataEvmPerSymbolTraceEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetOfdmDemodDataEvmPerSymbolTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set OFDM Demodulator MAC FCS Check Enabled
        public int SetOfdmDemodMacFrameCheckSequenceCheckEnabled(
            string channel, 
            int value)
        {
            // The string passed to InvokeMember must match the target's member name exactly,
            // including case, because no IgnoreCase flag is given. A mismatch appears only at run
            // time.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetOfdmDemodMacFrameCheckSequenceCheckEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get OFDM Demodulator MAC FCS Check Enabled
        public int GetOfdmDemodMacFrameCheckSequenceCheckEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetOfdmDemodMacFrameCheckSequenceCheckEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set DSSS Demodulator All Traces Enabled
        public int SetDsssDemodAllTracesEnabled(
            string channel, 
            int value)
        {
            // A single int flag is forwarded for all DSSS traces. This wrapper does not separately
            // set the per-trace DSSS flags, such as the EVM per chip flag below.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetDsssDemodAllTracesEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get DSSS Demodulator All Traces Enabled
        public int GetDsssDemodAllTracesEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetDsssDemodAllTracesEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set DSSS Demodulator EVM Per Chip Trace Enabled
        public int SetDsssDemodEvmPerChipTraceEnabled(
            string channel, 
            int value)
        {
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetDsssDemodEvmPerChipTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get DSSS Demodulator EVM Per Chip Trace Enabled
        public int GetDsssDemodEvmPerChipTraceEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetDsssDemodEvmPerChipTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Set DSSS Demodulator MAC FCS Check Enabled
        public int SetDsssDemodMacFrameCheckSequenceCheckEnabled(
            string channel, 
            int value)
        {
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetDsssDemodMacFrameCheckSequenceCheckEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get DSSS Demodulator MAC FCS Check Enabled
        public int GetDsssDemodMacFrameCheckSequenceCheckEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetDsssDemodMacFrameCheckSequenceCheckEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        // Get TX Power Measurements PVT Trace Enabled
        public int GetTxpowerMeasurementsPvtTraceEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetTxpowerMeasurementsPvtTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }

        // Set TX Power Measurements Enabled
        public int SetTxpowerMeasurementsEnabled(
            string channel, 
            int value)
        {
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetTxpowerMeasurementsEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Set TX Power Measurements Number Of Averages
        public int SetTxpowerMeasurementsNumberOfAverages(
            string channel, 
            int value)
        {
            // The count is not range-checked here. Zero or negative values are boxed and
            // forwarded, and any rejection comes back from the target as a status or an exception.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetTxpowerMeasurementsNumberOfAverages", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Set Device Instantaneous Bandwidth
        public int SetDeviceInstantaneousBandwidth(
            string channel, 
            double value)
        {
            // The bandwidth is boxed as a double, as in the other double setters. Its getter below
            // seeds 0.0 and unboxes a double, so both directions use the same type.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetDeviceInstantaneousBandwidth", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        // Get Device Instantaneous Bandwidth
        public int GetDeviceInstantaneousBandwidth(
            string channel, 
            out double value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetDeviceInstantaneousBandwidth", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (double)p[1];
            return _retVal;
        }

        // Get OFDM Demodulator - HTSIG CRC Passed
        public int GetResultOfdmDemodHtSigCrcPassed(
            string channel, 
            out int value)
        {
            // This getter reads a result the target produced rather than a setting. It comes back
            // as an int in p[1], and the status is returned separately.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetResultOfdmDemodHtSigCrcPassed", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }
        
        #endregion
        
        #region IDisposable Members

        public void Close()
        {
            // A null argument array tells InvokeMember to look for a member taking no parameters.
            // wrapperObject is kept afterwards, so later forwarded calls still reach the same
            // target, and its own behaviour decides what they do.
            object[] p = null;

            // Whatever the target's Close returns is discarded, because this method is void.
            // Exceptions from the target still arrive as TargetInvocationException.
            wrapperType.InvokeMember(
                "Close", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
        }

        public void Dispose()
        {
            // Close and Dispose are independent here: neither invokes the other, and no field is
            // cleared on this side. Calling both therefore sends two separate calls to the same
            // target.
            object[] p = null;
            
            wrapperType.InvokeMember(
                "Dispose", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
        }

        #endregion
        
        #region Extra IBT-like methods

        public int TestForError(int status)
        {
            // Takes a status code, such as one returned by a forwarding method above, as the only
            // argument and returns the target's int result. The wrapper itself neither inspects
            // the status nor throws on it.
            int _retVal = 0;
            object[] p = new Object[1];
            p[0] = status;

            _retVal = (int)wrapperType.InvokeMember(
                "TestForError", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }
        
        #endregion

        // Get OFDM Demodulator Amplitude Tracking Enabled
        public int GetOfdmDemodAmplitudeTrackingEnabled(
            string channel, 
            out int value)
        {
            // This method sits outside the regions but follows the same int getter shape. Region
            // markers only fold code in the editor and change nothing at run time.
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetOfdmDemodAmplitudeTrackingEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }

        // Set OFDM Demodulator Channel Tracking Enabled
        public int SetOfdmDemodChannelTrackingEnabled(
            string channel, 
            int value)
        {
            // This setter boxes its int flag into p[1] like the others. The getter below reads the
            // flag back through a separate reflective call.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetOfdmDemodChannelTrackingEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }

        // Get OFDM Demodulator Channel Tracking Enabled
        public int GetOfdmDemodChannelTrackingEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetOfdmDemodChannelTrackingEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }

        // Set OFDM Demodulator Constellation Trace Enabled
        public int SetOfdmDemodConstellationTraceEnabled(
            string channel, 
            int value)
        {
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetOfdmDemodConstellationTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }

        // Get OFDM Demodulator Constellation Trace Enabled
        public int GetOfdmDemodConstellationTraceEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetOfdmDemodConstellationTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }

        // Set OFDM Demodulator Enabled
        public int SetOfdmDemodEnabled(
            string channel, 
            int value)
        {
            // Switching the OFDM demodulator on or off is forwarded like any other flag. The
            // wrapper does not change the per-trace OFDM flags alongside it.
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetOfdmDemodEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }

        // Get OFDM Demodulator Enabled
        public int GetOfdmDemodEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetOfdmDemodEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            value = (int)p[1];
            return _retVal;
        }

        // Set OFDM Demodulator EVM Per Subcarrier Trace Enabled
        public int SetOfdmDemodEvmPerSubcarrierTraceEnabled(
            string channel, 
            int value)
        {
            int _retVal = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "SetOfdmDemodEvmPerSubcarrierTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);

            return _retVal;
        }

        // Get OFDM Demodulator EVM Per Subcarrier Trace Enabled
        public int GetOfdmDemodEvmPerSubcarrierTraceEnabled(
            string channel, 
            out int value)
        {
            int _retVal = 0;
            value = 0;
            object[] p = new Object[2];
            p[0] = channel;
            p[1] = value;
            
            _retVal = (int)wrapperType.InvokeMember(
                "GetOfdmDemodEvmPerSubcarrierTraceEnabled", 
                BindingFlags.InvokeMethod, 
                null, 
                wrapperObject, 
                p);
            
            // As in every getter here, this unbox from p[1] is what assigns the caller's value. If
            // no member with this name exists, MissingMethodException is thrown before p[1] is
            // read.
            value = (int)p[1];
            return _retVal;
        }
    }
}
