/*
 * Gives the rest of the program late-bound access to the RFSA interop class, without a
 * compile-time reference to it. The constructors find the interop type by its full name through
 * the base class's assembly member and create one instance, and nearly every method then packs its
 * arguments into an object array and calls the member of the same name through Type.InvokeMember;
 * GetError and ErrorMessage instead call with no target. Property calls turn the caller's mirror
 * enum into the interop enum by member name. Struct and complex-number arguments are rebuilt as
 * interop instances before the call and copied field by field back into the mirror types
 * afterwards, and out values are read back from the argument array. The two fields set in the
 * constructor are the only state, and every call depends on them.
 */
namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Inherits the assembly member from NIWrapper and uses it only through GetType(string), to
    /// find the interop type, enum and struct names used below. The class checks no call order
    /// itself: every method goes straight to the interop object, so the order the driver needs
    /// (configure, initiate, fetch or read, close) is up to the caller.
    /// </summary>
    public class niRFSAWrapper : NIWrapper
    {
        /// <summary>
        /// Interop type found once in the constructor; every method resolves members on it by name,
        /// and GetError and ErrorMessage use it to call with no target instance.
        /// </summary>
        System.Type wrapperType;
        /// <summary>
        /// The single interop instance that all instance calls target. It is set only in the
        /// constructors and never replaced, and Close and Dispose forward to it without clearing
        /// this reference.
        /// </summary>
        object wrapperObject;

        /// <summary>
        /// Opens a session by building the interop object with the resource name, ID query flag and
        /// reset flag. Activator.CreateInstance picks the interop constructor whose parameter list
        /// matches these three argument types, and any exception that constructor throws reaches
        /// the caller wrapped in a TargetInvocationException.
        /// </summary>
        public niRFSAWrapper(string Resource_Name, bool ID_Query, bool Reset)
        {
            object[] args = new object[] { Resource_Name, ID_Query, Reset };
            // The lookup result is not checked, so if the name does not resolve, the next line's
            // CreateInstance fails with an exception and no instance is created.
            wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA");
            wrapperObject = System.Activator.CreateInstance(wrapperType, args);
        }
        /// <summary>
        /// Same as the three-argument constructor, but the fourth element in the array makes
        /// CreateInstance pick the interop constructor that also takes an option string, which is
        /// passed through unchanged.
        /// </summary>
        public niRFSAWrapper(string Resource_Name, bool ID_Query, bool Reset, string Option_String)
        {
            object[] args = new object[] { Resource_Name, ID_Query, Reset, Option_String };
            wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA");
            wrapperObject = System.Activator.CreateInstance(wrapperType, args);
        }

        /// <summary>
        /// Sets a string property on one channel or repeated capability. The mirror enum value is
        /// turned into its name and parsed into the interop enum, so the two enums are matched by
        /// member name, not by number: a mirror member named X becomes interop member X even if
        /// their numbers differ. The interop SetString gets the enum, the channel string and the
        /// value, in that order.
        /// </summary>
        public void SetString(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel, string val)
        {
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            // Enum.Parse throws ArgumentException when the interop enum has no member with this
            // name; if the mirror value has no name at all, ToString gives its number and Parse
            // maps it by that number instead.
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, repeatedCapabilityOrChannel, val };
            // Any result of the interop call is dropped because this wrapper is void; failures
            // only show up as exceptions, which reflection wraps in TargetInvocationException.
            wrapperType.InvokeMember("SetString", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// The overload without a channel: the two-element argument array makes InvokeMember bind
        /// to the interop SetString overload that takes only the property and the value.
        /// </summary>
        public void SetString(niRFSAPropertiesMirror propertyId, string val)
        {
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, val };
            wrapperType.InvokeMember("SetString", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// Returns the property's value itself, not a status code. The boxed result of the interop
        /// GetString is cast to string, so a null result stays null, and a result of any other type
        /// throws InvalidCastException.
        /// </summary>
        public string GetString(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
        {
            string rc = "";
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, repeatedCapabilityOrChannel };
            rc = (string)wrapperType.InvokeMember("GetString", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Reads a string property with no channel; the single-element array binds to the interop
        /// overload that takes only the property.
        /// </summary>
        public string GetString(niRFSAPropertiesMirror propertyId)
        {
            string rc = "";
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem };
            rc = (string)wrapperType.InvokeMember("GetString", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Reads a 64-bit property for one channel and returns the driver's int status. The
        /// argument order here is channel first, then attribute, unlike the property-first order of
        /// the SetString and GetString family. The value travels back through the argument array
        /// because the out parameter cannot be passed by reference through reflection directly.
        /// </summary>
        public int GetInt64(string Channel_Name, niRFSAPropertiesMirror Attribute_ID, out long Attribute_Value)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, Attribute_ID.ToString());
            // The out parameter must be set before the method returns, and its zero also serves as
            // the placeholder boxed into slot 2 of the argument array.
            Attribute_Value = 0;
            object[] parameters = new object[] { Channel_Name, elem, Attribute_Value };
            // Unboxing the result to int requires the interop method to return exactly int; any
            // other return type throws InvalidCastException here.
            rc = (int)wrapperType.InvokeMember("GetInt64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // Reflection writes by-reference results back into the argument array, so the value is
            // read from slot 2 after the call, not from the local that was boxed before it.
            Attribute_Value = (long)parameters[2];
            return rc;
        }
        /// <summary>
        /// Same as the channel overload, but without a channel, so the out value sits in slot 1
        /// instead of slot 2.
        /// </summary>
        public int GetInt64(niRFSAPropertiesMirror Attribute_ID, out long Attribute_Value)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, Attribute_ID.ToString());
            Attribute_Value = 0;
            object[] parameters = new object[] { elem, Attribute_Value };
            rc = (int)wrapperType.InvokeMember("GetInt64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            Attribute_Value = (long)parameters[1];
            return rc;
        }
        /// <summary>
        /// Reads a session-handle property as an IntPtr for one channel, returns the status code,
        /// and takes the handle from slot 2 after the call, as GetInt64 does.
        /// </summary>
        public int GetSession(string Channel_Name, niRFSAPropertiesMirror Attribute_ID, out System.IntPtr Attribute_Value)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, Attribute_ID.ToString());
            // new IntPtr() is the zero pointer; it only fills the out parameter and the argument
            // slot until the call replaces it.
            Attribute_Value = new System.IntPtr();
            object[] parameters = new object[] { Channel_Name, elem, Attribute_Value };
            rc = (int)wrapperType.InvokeMember("GetSession", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            Attribute_Value = (System.IntPtr)parameters[2];
            return rc;
        }
        /// <summary>
        /// The no-channel form of GetSession; the handle comes back in slot 1.
        /// </summary>
        public int GetSession(niRFSAPropertiesMirror Attribute_ID, out System.IntPtr Attribute_Value)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, Attribute_ID.ToString());
            Attribute_Value = new System.IntPtr();
            object[] parameters = new object[] { elem, Attribute_Value };
            rc = (int)wrapperType.InvokeMember("GetSession", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // Unboxing requires the interop method to have written an IntPtr into slot 1; any
            // other type in that slot throws InvalidCastException.
            Attribute_Value = (System.IntPtr)parameters[1];
            return rc;
        }
        /// <summary>
        /// Writes a 64-bit property on one channel and returns the driver's status code; the
        /// property name is mapped to the interop enum the same way as in SetString.
        /// </summary>
        public int SetInt64(string Channel_Name, niRFSAPropertiesMirror Attribute_ID, long Attribute_Value)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, Attribute_ID.ToString());
            object[] parameters = new object[] { Channel_Name, elem, Attribute_Value };
            rc = (int)wrapperType.InvokeMember("SetInt64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Writes a 64-bit property without a channel; the two-element argument array selects the
        /// matching interop overload.
        /// </summary>
        public int SetInt64(niRFSAPropertiesMirror Attribute_ID, long Attribute_Value)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, Attribute_ID.ToString());
            object[] parameters = new object[] { elem, Attribute_Value };
            rc = (int)wrapperType.InvokeMember("SetInt64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Writes a session-handle property on one channel and returns the status. The IntPtr is
        /// boxed and passed unchanged, so the caller keeps responsibility for whatever it points
        /// to.
        /// </summary>
        public int SetSession(string Channel_Name, niRFSAPropertiesMirror Attribute_ID, System.IntPtr Attribute_Value)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, Attribute_ID.ToString());
            object[] parameters = new object[] { Channel_Name, elem, Attribute_Value };
            rc = (int)wrapperType.InvokeMember("SetSession", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// No-channel form of SetSession.
        /// </summary>
        public int SetSession(niRFSAPropertiesMirror Attribute_ID, System.IntPtr Attribute_Value)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, Attribute_ID.ToString());
            object[] parameters = new object[] { elem, Attribute_Value };
            rc = (int)wrapperType.InvokeMember("SetSession", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Gets the interop object's Handle property by calling its getter under the accessor name
        /// get_Handle, which InvokeMethod can bind like any other method.
        /// </summary>
        public System.Runtime.InteropServices.HandleRef get_Handle()
        {
            // This default HandleRef is always replaced by the call's result on the next line; it
            // never reaches the caller unless the call throws, in which case nothing is returned
            // at all.
            System.Runtime.InteropServices.HandleRef rc = new System.Runtime.InteropServices.HandleRef();

            object[] parameters = null;
            // A null argument array binds to a member with no parameters.
            rc = (System.Runtime.InteropServices.HandleRef)wrapperType.InvokeMember("get_Handle", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);

            return rc;
        }
        /// <summary>
        /// Passes the acquisition type as a raw int with no translation, so the caller must supply
        /// the number the interop method expects.
        /// </summary>
        public int ConfigureAcquisitionType( int Acquisition_Type)
        {
            int rc = 0;
            object[] parameters = new object[] { Acquisition_Type };
            rc = (int)wrapperType.InvokeMember("ConfigureAcquisitionType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards the channel list and reference level to the interop method in that order and
        /// returns its status code unchanged; the Configure methods below follow the same pattern
        /// with their own argument lists.
        /// </summary>
        public int ConfigureReferenceLevel( string Channel_List, double Reference_Level)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_List, Reference_Level };
            rc = (int)wrapperType.InvokeMember("ConfigureReferenceLevel", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Sets the IQ carrier frequency for the listed channels; the double is passed unchanged,
        /// with no range check here.
        /// </summary>
        public int ConfigureIQCarrierFrequency( string Channel_List, double Carrier_Frequency)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_List, Carrier_Frequency };
            rc = (int)wrapperType.InvokeMember("ConfigureIQCarrierFrequency", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Sets the IQ sample rate for the listed channels and returns the driver status.
        /// </summary>
        public int ConfigureIQRate( string Channel_List, double IQ_Rate)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_List, IQ_Rate };
            rc = (int)wrapperType.InvokeMember("ConfigureIQRate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Passes the finite flag and the per-record sample count together, so the driver gets both
        /// in one call; no check is made here on the count.
        /// </summary>
        public int ConfigureNumberOfSamples( string Channel_List, bool Number_of_Samples_Is_Finite, long Samples_Per_Record)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_List, Number_of_Samples_Is_Finite, Samples_Per_Record };
            rc = (int)wrapperType.InvokeMember("ConfigureNumberOfSamples", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Same pattern as ConfigureNumberOfSamples, for the number of records instead of samples
        /// per record.
        /// </summary>
        public int ConfigureNumberOfRecords( string Channel_List, bool Number_of_Records_Is_Finite, long Number_of_Records)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_List, Number_of_Records_Is_Finite, Number_of_Records };
            rc = (int)wrapperType.InvokeMember("ConfigureNumberOfRecords", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Gives the spectrum range as a center frequency and a span;
        /// ConfigureSpectrumFrequencyStartStop below takes the same range as two end points.
        /// </summary>
        public int ConfigureSpectrumFrequencyCenterSpan( string Channel_List, double Center_Frequency, double Span)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_List, Center_Frequency, Span };
            rc = (int)wrapperType.InvokeMember("ConfigureSpectrumFrequencyCenterSpan", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Gives the spectrum range by its start and stop frequencies, passed in that order.
        /// </summary>
        public int ConfigureSpectrumFrequencyStartStop( string Channel_List, double Start_Frequency, double Stop_Frequency)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_List, Start_Frequency, Stop_Frequency };
            rc = (int)wrapperType.InvokeMember("ConfigureSpectrumFrequencyStartStop", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards the resolution bandwidth for the listed channels and returns the status.
        /// </summary>
        public int ConfigureResolutionBandwidth( string Channel_List, double Resolution_Bandwidth)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_List, Resolution_Bandwidth };
            rc = (int)wrapperType.InvokeMember("ConfigureResolutionBandwidth", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Sets a digital-edge start trigger from the named source. The edge is a raw int passed
        /// without translation.
        /// </summary>
        public int ConfigureDigitalEdgeStartTrigger( string Source, int Edge)
        {
            int rc = 0;
            object[] parameters = new object[] { Source, Edge };
            rc = (int)wrapperType.InvokeMember("ConfigureDigitalEdgeStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// A null argument array binds to the parameterless interop overload; the other no-argument
        /// methods in this class use the same form.
        /// </summary>
        public int ConfigureSoftwareEdgeStartTrigger()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("ConfigureSoftwareEdgeStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Turns off the start trigger set by either of the two methods above.
        /// </summary>
        public int DisableStartTrigger()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("DisableStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Reference-trigger form of the digital edge trigger; the extra pretrigger count is passed
        /// as a long, unchanged.
        /// </summary>
        public int ConfigureDigitalEdgeRefTrigger( string Source, int Edge, long Pretrigger_Samples)
        {
            int rc = 0;
            object[] parameters = new object[] { Source, Edge, Pretrigger_Samples };
            rc = (int)wrapperType.InvokeMember("ConfigureDigitalEdgeRefTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Passes the source, power level, slope and pretrigger count to the interop method in that
        /// order; slope is a raw int.
        /// </summary>
        public int ConfigureIQPowerEdgeRefTrigger( string Source, double Level, int Slope, long Pretrigger_Samples)
        {
            int rc = 0;
            object[] parameters = new object[] { Source, Level, Slope, Pretrigger_Samples };
            rc = (int)wrapperType.InvokeMember("ConfigureIQPowerEdgeRefTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Software reference trigger; only the pretrigger sample count is passed.
        /// </summary>
        public int ConfigureSoftwareEdgeRefTrigger( long Pretrigger_Samples)
        {
            int rc = 0;
            object[] parameters = new object[] { Pretrigger_Samples };
            rc = (int)wrapperType.InvokeMember("ConfigureSoftwareEdgeRefTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Turns off whichever reference trigger was set.
        /// </summary>
        public int DisableRefTrigger()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("DisableRefTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Digital-edge form of the advance trigger, with the same source and raw int edge as the
        /// start trigger form.
        /// </summary>
        public int ConfigureDigitalEdgeAdvanceTrigger( string Source, int Edge)
        {
            int rc = 0;
            object[] parameters = new object[] { Source, Edge };
            rc = (int)wrapperType.InvokeMember("ConfigureDigitalEdgeAdvanceTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Software form of the advance trigger; takes no arguments.
        /// </summary>
        public int ConfigureSoftwareEdgeAdvanceTrigger()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("ConfigureSoftwareEdgeAdvanceTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Turns off the advance trigger.
        /// </summary>
        public int DisableAdvanceTrigger()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("DisableAdvanceTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Fires a software trigger. The trigger kind is a raw int, and the identifier string goes
        /// through unchanged.
        /// </summary>
        public int SendSoftwareEdgeTrigger( int Trigger, string Trigger_Identifier)
        {
            int rc = 0;
            object[] parameters = new object[] { Trigger, Trigger_Identifier };
            rc = (int)wrapperType.InvokeMember("SendSoftwareEdgeTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Routes a signal to an output terminal. The signal is a raw int; the identifier and
        /// terminal strings go to the interop method in the order given.
        /// </summary>
        public int ExportSignal( int Signal, string Signal_Identifier, string Output_Terminal)
        {
            int rc = 0;
            object[] parameters = new object[] { Signal, Signal_Identifier, Output_Terminal };
            rc = (int)wrapperType.InvokeMember("ExportSignal", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards the reference clock source and rate in that order and returns the status.
        /// </summary>
        public int ConfigureRefClock( string Ref_Clock_Source, double Ref_Clock_Rate)
        {
            int rc = 0;
            object[] parameters = new object[] { Ref_Clock_Source, Ref_Clock_Rate };
            rc = (int)wrapperType.InvokeMember("ConfigureRefClock", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards the source string for the PXI chassis 10 MHz clock.
        /// </summary>
        public int ConfigurePXIChassisClk10( string PXI_Clk_10_Source)
        {
            int rc = 0;
            object[] parameters = new object[] { PXI_Clk_10_Source };
            rc = (int)wrapperType.InvokeMember("ConfigurePXIChassisClk10", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Unlike the property accessors, the attribute ID here is a plain int and is not mapped
        /// through the mirror enum, so it must already be the interop numeric ID.
        /// </summary>
        public int ResetAttribute( string Channel_Name, int Attribute_ID)
        {
            int rc = 0;
            object[] parameters = new object[] { Channel_Name, Attribute_ID };
            rc = (int)wrapperType.InvokeMember("ResetAttribute", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Starts acquisition with the configuration set so far; the status comes back unchanged.
        /// </summary>
        public int Initiate()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("Initiate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        public int FetchIQSingleRecordComplexI16( string Channel_List, long Record_Number, long Number_of_Samples, double Timeout, short[] Data, out niRFSA_wfmInfoMirror Waveform_Info)
        {
            int rc = 0;
            // Assigning the out parameter first keeps the method valid even though its fields are
            // filled in only after the call.
            Waveform_Info = new niRFSA_wfmInfoMirror();
            System.Type structureType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            // CreateInstance on a struct type with no arguments gives a zeroed boxed value, which
            // acts as the placeholder for the driver's output.
            object refWaveforms_Info = System.Activator.CreateInstance(structureType);
            object[] parameters = new object[] { Channel_List, Record_Number, Number_of_Samples, Timeout, Data, refWaveforms_Info };
            rc = (int)wrapperType.InvokeMember("FetchIQSingleRecordComplexI16", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // Reads from slot 5 of the argument array, where reflection puts the updated struct.
            // Each field name must exist on the interop struct with exactly the unboxed type, or
            // GetField returns null or the cast throws.
            Waveform_Info.absoluteInitialX = (double)structureType.GetField("absoluteInitialX").GetValue(parameters[5]);
            Waveform_Info.relativeInitialX = (double)structureType.GetField("relativeInitialX").GetValue(parameters[5]);
            Waveform_Info.xIncrement = (double)structureType.GetField("xIncrement").GetValue(parameters[5]);
            Waveform_Info.actualSamples = (long)structureType.GetField("actualSamples").GetValue(parameters[5]);
            Waveform_Info.offset = (double)structureType.GetField("offset").GetValue(parameters[5]);
            Waveform_Info.gain = (double)structureType.GetField("gain").GetValue(parameters[5]);
            // The two reserved fields are copied along with the others so that every field of the
            // mirror struct reflects the interop struct.
            Waveform_Info.reserved1 = (double)structureType.GetField("reserved1").GetValue(parameters[5]);
            Waveform_Info.reserved2 = (double)structureType.GetField("reserved2").GetValue(parameters[5]);
            return rc;
        }
        /// <summary>
        /// Fetches one record as double-precision complex numbers. The mirror array cannot be
        /// handed to the interop method, so a parallel array of the interop complex type with the
        /// same length is built, filled from Data, passed in, and then copied back element by
        /// element into Data.
        /// </summary>
        public int FetchIQSingleRecordComplexF64( string Channel_List, long Record_Number, long Number_of_Samples, double Timeout, niComplexNumberMirror[] Data, out niRFSA_wfmInfoMirror Waveform_Info)
        {
            int rc = 0;
            System.Type niComplexNumberMirrorType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The interop array has exactly Data.Length elements; an empty Data gives an empty
            // array and both copy loops are skipped. A null Data throws NullReferenceException
            // here before any call is made.
            System.Array DataInterop = System.Array.CreateInstance(niComplexNumberMirrorType, Data.Length);
            for (int idx = 0; idx < Data.Length; idx++)
            {
                // Each element is a new boxed interop struct; FieldInfo.SetValue changes the box
                // itself, and Array.SetValue then copies the finished value into the array.
                object refData = System.Activator.CreateInstance(niComplexNumberMirrorType);
                niComplexNumberMirrorType.GetField("Real").SetValue(refData, Data[idx].Real);
                niComplexNumberMirrorType.GetField("Imaginary").SetValue(refData, Data[idx].Imaginary);
                DataInterop.SetValue(refData, idx);
            }
            Waveform_Info = new niRFSA_wfmInfoMirror();
            System.Type structureType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            object refWaveform_Info = System.Activator.CreateInstance(structureType);
            // The interop array goes in slot 4 and the waveform info placeholder in slot 5; the
            // order must match the interop method's parameter list.
            object[] parameters = new object[] { Channel_List, Record_Number, Number_of_Samples, Timeout, DataInterop, refWaveform_Info };
            rc = (int)wrapperType.InvokeMember("FetchIQSingleRecordComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // The array is taken back from slot 4 of the argument array after the call; if the
            // interop method wrote to it, those values are what the next loop copies out.
            System.Array DataInteropTranslate = (System.Array)parameters[4];
            for (int idx = 0; idx < Data.Length; idx++)
            {
                // GetValue(idx) returns a boxed copy of the element, and its fields are unboxed to
                // double and stored into the caller's array in place.
                Data[idx].Real = (double)niComplexNumberMirrorType.GetField("Real").GetValue(DataInteropTranslate.GetValue(idx));
                Data[idx].Imaginary = (double)niComplexNumberMirrorType.GetField("Imaginary").GetValue(DataInteropTranslate.GetValue(idx));
            }
            // Same field-by-field copy of the waveform info as in the I16 fetch, read from slot 5.
            Waveform_Info.absoluteInitialX = (double)structureType.GetField("absoluteInitialX").GetValue(parameters[5]);
            Waveform_Info.relativeInitialX = (double)structureType.GetField("relativeInitialX").GetValue(parameters[5]);
            Waveform_Info.xIncrement = (double)structureType.GetField("xIncrement").GetValue(parameters[5]);
            Waveform_Info.actualSamples = (long)structureType.GetField("actualSamples").GetValue(parameters[5]);
            Waveform_Info.offset = (double)structureType.GetField("offset").GetValue(parameters[5]);
            Waveform_Info.gain = (double)structureType.GetField("gain").GetValue(parameters[5]);
            Waveform_Info.reserved1 = (double)structureType.GetField("reserved1").GetValue(parameters[5]);
            Waveform_Info.reserved2 = (double)structureType.GetField("reserved2").GetValue(parameters[5]);
            return rc;
        }
        /// <summary>
        /// The read-style form of the F64 fetch. It takes a timeout and an explicit array size
        /// instead of record and sample numbers, and converts Data to and from the interop complex
        /// type the same way as FetchIQSingleRecordComplexF64.
        /// </summary>
        public int ReadIQSingleRecordComplexF64( string Channel_List, double Timeout, niComplexNumberMirror[] Data, long Data_Array_Size, out niRFSA_wfmInfoMirror Waveform_Info)
        {
            int rc = 0;
            System.Type niComplexNumberMirrorType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // The interop array is sized from Data.Length; Data_Array_Size is passed to the driver
            // separately, and the two are not compared here.
            System.Array DataInterop = System.Array.CreateInstance(niComplexNumberMirrorType, Data.Length);
            for (int idx = 0; idx < Data.Length; idx++)
            {
                object refData = System.Activator.CreateInstance(niComplexNumberMirrorType);
                niComplexNumberMirrorType.GetField("Real").SetValue(refData, Data[idx].Real);
                niComplexNumberMirrorType.GetField("Imaginary").SetValue(refData, Data[idx].Imaginary);
                DataInterop.SetValue(refData, idx);
            }
            Waveform_Info = new niRFSA_wfmInfoMirror();
            System.Type structureType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            object refWaveform_Info = System.Activator.CreateInstance(structureType);
            // In this call the data array sits in slot 2, the size in slot 3 and the info struct
            // in slot 4, so the read-back slots below differ from the fetch method.
            object[] parameters = new object[] { Channel_List, Timeout, DataInterop, Data_Array_Size, refWaveform_Info };
            rc = (int)wrapperType.InvokeMember("ReadIQSingleRecordComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // The converted data is read back from slot 2, matching the position used in the
            // argument array.
            System.Array DataInteropTranslate = (System.Array)parameters[2];
            for (int idx = 0; idx < Data.Length; idx++)
            {
                Data[idx].Real = (double)niComplexNumberMirrorType.GetField("Real").GetValue(DataInteropTranslate.GetValue(idx));
                Data[idx].Imaginary = (double)niComplexNumberMirrorType.GetField("Imaginary").GetValue(DataInteropTranslate.GetValue(idx));
            }
            // The waveform info comes from slot 4 here because this method's argument list is
            // shorter than the fetch form's.
            Waveform_Info.absoluteInitialX = (double)structureType.GetField("absoluteInitialX").GetValue(parameters[4]);
            Waveform_Info.relativeInitialX = (double)structureType.GetField("relativeInitialX").GetValue(parameters[4]);
            Waveform_Info.xIncrement = (double)structureType.GetField("xIncrement").GetValue(parameters[4]);
            Waveform_Info.actualSamples = (long)structureType.GetField("actualSamples").GetValue(parameters[4]);
            Waveform_Info.offset = (double)structureType.GetField("offset").GetValue(parameters[4]);
            Waveform_Info.gain = (double)structureType.GetField("gain").GetValue(parameters[4]);
            Waveform_Info.reserved1 = (double)structureType.GetField("reserved1").GetValue(parameters[4]);
            Waveform_Info.reserved2 = (double)structureType.GetField("reserved2").GetValue(parameters[4]);
            return rc;
        }
        /// <summary>
        /// Fetches several records of 16-bit I/Q data. The caller sizes Waveform_Info, and its
        /// length alone decides how many info structs are exchanged: for example, three elements
        /// give a three-element interop array and three copies back, whatever Number_of_Records
        /// says. The short array is shared directly with the call.
        /// </summary>
        public int FetchIQMultiRecordComplexI16( string Channel_List, long Starting_Record, long Number_of_Records, long Number_of_Samples, double Timeout, short[] Data, niRFSA_wfmInfoMirror[] Waveform_Info)
        {
            int rc = 0;
            System.Type niRFSA_wfmInfoMirrorType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            // The interop array has the same length as Waveform_Info; a null Waveform_Info throws
            // here before the driver is called.
            System.Array Waveform_InfoInterop = System.Array.CreateInstance(niRFSA_wfmInfoMirrorType, Waveform_Info.Length);
            for (int idx = 0; idx < Waveform_Info.Length; idx++)
            {
                // Every element, including any values already in the caller's structs, is copied
                // into a new interop struct before the call, so the driver sees the caller's
                // current contents, not zeros.
                object refWaveform_Info = System.Activator.CreateInstance(niRFSA_wfmInfoMirrorType);
                niRFSA_wfmInfoMirrorType.GetField("absoluteInitialX").SetValue(refWaveform_Info, Waveform_Info[idx].absoluteInitialX);
                niRFSA_wfmInfoMirrorType.GetField("relativeInitialX").SetValue(refWaveform_Info, Waveform_Info[idx].relativeInitialX);
                niRFSA_wfmInfoMirrorType.GetField("xIncrement").SetValue(refWaveform_Info, Waveform_Info[idx].xIncrement);
                niRFSA_wfmInfoMirrorType.GetField("actualSamples").SetValue(refWaveform_Info, Waveform_Info[idx].actualSamples);
                niRFSA_wfmInfoMirrorType.GetField("offset").SetValue(refWaveform_Info, Waveform_Info[idx].offset);
                niRFSA_wfmInfoMirrorType.GetField("gain").SetValue(refWaveform_Info, Waveform_Info[idx].gain);
                niRFSA_wfmInfoMirrorType.GetField("reserved1").SetValue(refWaveform_Info, Waveform_Info[idx].reserved1);
                niRFSA_wfmInfoMirrorType.GetField("reserved2").SetValue(refWaveform_Info, Waveform_Info[idx].reserved2);
                // Array.SetValue copies the boxed struct into the array, so changes to
                // refWaveform_Info after this line would not reach the array.
                Waveform_InfoInterop.SetValue(refWaveform_Info, idx);
            }
            // Data is passed as the caller's own short array, while the info array is the interop
            // copy in slot 6.
            object[] parameters = new object[] { Channel_List, Starting_Record, Number_of_Records, Number_of_Samples, Timeout, Data, Waveform_InfoInterop };
            rc = (int)wrapperType.InvokeMember("FetchIQMultiRecordComplexI16", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // The info array is read back from slot 6 and each element is copied into the matching
            // caller struct.
            System.Array Waveform_InfoInteropTranslate = (System.Array)parameters[6];
            for (int idx = 0; idx < Waveform_Info.Length; idx++)
            {
                // Each GetValue(idx) call gives a fresh boxed copy of the element, so the element
                // is boxed once per field it reads; only values are copied, no reference to the
                // interop array is kept.
                Waveform_Info[idx].absoluteInitialX = (double)niRFSA_wfmInfoMirrorType.GetField("absoluteInitialX").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].relativeInitialX = (double)niRFSA_wfmInfoMirrorType.GetField("relativeInitialX").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].xIncrement = (double)niRFSA_wfmInfoMirrorType.GetField("xIncrement").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].actualSamples = (long)niRFSA_wfmInfoMirrorType.GetField("actualSamples").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].offset = (double)niRFSA_wfmInfoMirrorType.GetField("offset").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].gain = (double)niRFSA_wfmInfoMirrorType.GetField("gain").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].reserved1 = (double)niRFSA_wfmInfoMirrorType.GetField("reserved1").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].reserved2 = (double)niRFSA_wfmInfoMirrorType.GetField("reserved2").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
            }
            return rc;
        }
        /// <summary>
        /// The complex-number form of the multi-record fetch. It combines both conversions: Data
        /// becomes an interop complex array and Waveform_Info an interop info array, both passed
        /// in, and both copied back into the caller's arrays after the call.
        /// </summary>
        public int FetchIQMultiRecordComplexF64( string Channel_List, long Starting_Record, long Number_of_Records, long Number_of_Samples, double Timeout, niComplexNumberMirror[] Data, niRFSA_wfmInfoMirror[] Waveform_Info)
        {
            int rc = 0;
            System.Type niComplexNumberMirrorType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            // As in the single-record F64 fetch, the interop data array has Data.Length elements,
            // and Number_of_Samples and Number_of_Records are passed separately without being
            // checked against it.
            System.Array DataInterop = System.Array.CreateInstance(niComplexNumberMirrorType, Data.Length);
            for (int idx = 0; idx < Data.Length; idx++)
            {
                object refData = System.Activator.CreateInstance(niComplexNumberMirrorType);
                niComplexNumberMirrorType.GetField("Real").SetValue(refData, Data[idx].Real);
                niComplexNumberMirrorType.GetField("Imaginary").SetValue(refData, Data[idx].Imaginary);
                DataInterop.SetValue(refData, idx);
            }
            System.Type niRFSA_wfmInfoMirrorType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            // The info array is sized from Waveform_Info.Length, independent of Data's length.
            System.Array Waveform_InfoInterop = System.Array.CreateInstance(niRFSA_wfmInfoMirrorType, Waveform_Info.Length);
            for (int idx = 0; idx < Waveform_Info.Length; idx++)
            {
                object refWaveform_Info = System.Activator.CreateInstance(niRFSA_wfmInfoMirrorType);
                niRFSA_wfmInfoMirrorType.GetField("absoluteInitialX").SetValue(refWaveform_Info, Waveform_Info[idx].absoluteInitialX);
                niRFSA_wfmInfoMirrorType.GetField("relativeInitialX").SetValue(refWaveform_Info, Waveform_Info[idx].relativeInitialX);
                niRFSA_wfmInfoMirrorType.GetField("xIncrement").SetValue(refWaveform_Info, Waveform_Info[idx].xIncrement);
                niRFSA_wfmInfoMirrorType.GetField("actualSamples").SetValue(refWaveform_Info, Waveform_Info[idx].actualSamples);
                niRFSA_wfmInfoMirrorType.GetField("offset").SetValue(refWaveform_Info, Waveform_Info[idx].offset);
                niRFSA_wfmInfoMirrorType.GetField("gain").SetValue(refWaveform_Info, Waveform_Info[idx].gain);
                niRFSA_wfmInfoMirrorType.GetField("reserved1").SetValue(refWaveform_Info, Waveform_Info[idx].reserved1);
                niRFSA_wfmInfoMirrorType.GetField("reserved2").SetValue(refWaveform_Info, Waveform_Info[idx].reserved2);
                Waveform_InfoInterop.SetValue(refWaveform_Info, idx);
            }
            // The two converted arrays sit in slots 5 and 6, and the read-back code below depends
            // on these positions.
            object[] parameters = new object[] { Channel_List, Starting_Record, Number_of_Records, Number_of_Samples, Timeout, DataInterop, Waveform_InfoInterop };
            rc = (int)wrapperType.InvokeMember("FetchIQMultiRecordComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // Copies the complex samples back from slot 5 into the caller's mirror array.
            System.Array DataInteropTranslate = (System.Array)parameters[5];
            for (int idx = 0; idx < Data.Length; idx++)
            {
                Data[idx].Real = (double)niComplexNumberMirrorType.GetField("Real").GetValue(DataInteropTranslate.GetValue(idx));
                Data[idx].Imaginary = (double)niComplexNumberMirrorType.GetField("Imaginary").GetValue(DataInteropTranslate.GetValue(idx));
            }
            // Copies the per-record waveform info back from slot 6.
            System.Array Waveform_InfoInteropTranslate = (System.Array)parameters[6];
            for (int idx = 0; idx < Waveform_Info.Length; idx++)
            {
                Waveform_Info[idx].absoluteInitialX = (double)niRFSA_wfmInfoMirrorType.GetField("absoluteInitialX").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].relativeInitialX = (double)niRFSA_wfmInfoMirrorType.GetField("relativeInitialX").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].xIncrement = (double)niRFSA_wfmInfoMirrorType.GetField("xIncrement").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].actualSamples = (long)niRFSA_wfmInfoMirrorType.GetField("actualSamples").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].offset = (double)niRFSA_wfmInfoMirrorType.GetField("offset").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].gain = (double)niRFSA_wfmInfoMirrorType.GetField("gain").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].reserved1 = (double)niRFSA_wfmInfoMirrorType.GetField("reserved1").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
                Waveform_Info[idx].reserved2 = (double)niRFSA_wfmInfoMirrorType.GetField("reserved2").GetValue(Waveform_InfoInteropTranslate.GetValue(idx));
            }
            return rc;
        }
        /// <summary>
        /// Stops an acquisition started by Initiate and returns the status.
        /// </summary>
        public int Abort()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("Abort", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Reads a power spectrum into the caller's double array, which is passed as the same
        /// object, so values written by the driver land there directly. Data_Array_Size is
        /// forwarded unchanged and not compared with the array's length. The spectrum info struct
        /// is created, passed in slot 4 and copied into the mirror struct afterwards.
        /// </summary>
        public int ReadPowerSpectrumF64( string Channel_List, double Timeout, double[] Power_Spectrum_Data, int Data_Array_Size, out niRFSA_spectrumInfoMirror Spectrum_Info)
        {
            int rc = 0;
            Spectrum_Info = new niRFSA_spectrumInfoMirror();
            System.Type structureType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_spectrumInfo");
            object refSpectrum_Info = System.Activator.CreateInstance(structureType);
            object[] parameters = new object[] { Channel_List, Timeout, Power_Spectrum_Data, Data_Array_Size, refSpectrum_Info };
            rc = (int)wrapperType.InvokeMember("ReadPowerSpectrumF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // The first two fields describe the frequency axis: initial frequency and step between
            // lines.
            Spectrum_Info.initialFrequency = (double)structureType.GetField("initialFrequency").GetValue(parameters[4]);
            Spectrum_Info.frequencyIncrement = (double)structureType.GetField("frequencyIncrement").GetValue(parameters[4]);
            // numberOfSpectralLines is unboxed as int while every other field here is double; the
            // exact types must match the interop struct or the cast throws.
            Spectrum_Info.numberOfSpectralLines = (int)structureType.GetField("numberOfSpectralLines").GetValue(parameters[4]);
            // The five reserved fields are copied along with the others so the mirror struct
            // matches the interop struct field for field.
            Spectrum_Info.reserved1 = (double)structureType.GetField("reserved1").GetValue(parameters[4]);
            Spectrum_Info.reserved2 = (double)structureType.GetField("reserved2").GetValue(parameters[4]);
            Spectrum_Info.reserved3 = (double)structureType.GetField("reserved3").GetValue(parameters[4]);
            Spectrum_Info.reserved4 = (double)structureType.GetField("reserved4").GetValue(parameters[4]);
            Spectrum_Info.reserved5 = (double)structureType.GetField("reserved5").GetValue(parameters[4]);
            return rc;
        }
        /// <summary>
        /// Returns the status code; the line count comes back through slot 1 of the argument array.
        /// </summary>
        public int GetNumberOfSpectralLines( string Channel_List, out int Number_of_Spectral_Lines)
        {
            int rc = 0;
            Number_of_Spectral_Lines = 0;
            object[] parameters = new object[] { Channel_List, Number_of_Spectral_Lines };
            rc = (int)wrapperType.InvokeMember("GetNumberOfSpectralLines", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            Number_of_Spectral_Lines = (int)parameters[1];
            return rc;
        }
        /// <summary>
        /// Polls whether the acquisition has finished; the flag is passed in slot 0 as false and
        /// read back after the call.
        /// </summary>
        public int CheckAcquisitionStatus( out bool Is_Done)
        {
            int rc = 0;
            Is_Done = false;
            object[] parameters = new object[] { Is_Done };
            rc = (int)wrapperType.InvokeMember("CheckAcquisitionStatus", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            Is_Done = (bool)parameters[0];
            return rc;
        }
        /// <summary>
        /// Member names are matched with case, so this calls the interop member named exactly
        /// reset, which is separate from ResetDevice below.
        /// </summary>
        public int reset()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("reset", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards the commit call with no arguments and returns its status.
        /// </summary>
        public int Commit()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("Commit", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// The test message StringBuilder is passed as the caller's object, so any text the driver
        /// writes lands in it; the numeric result comes back through slot 0.
        /// </summary>
        public int self_test( out short testResult, System.Text.StringBuilder testMessage)
        {
            int rc = 0;
            testResult = 0;
            object[] parameters = new object[] { testResult, testMessage };
            rc = (int)wrapperType.InvokeMember("self_test", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            testResult = (short)parameters[0];
            return rc;
        }
        /// <summary>
        /// Runs self calibration through the interop object and returns the status.
        /// </summary>
        public int SelfCal()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("SelfCal", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards the thermal correction call with no arguments.
        /// </summary>
        public int PerformThermalCorrection()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("PerformThermalCorrection", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Returns the status; the backlog count for the given record is read back from slot 2.
        /// </summary>
        public int GetFetchBacklog( string Channel_List, long Record_Number, out long Backlog)
        {
            int rc = 0;
            Backlog = 0;
            object[] parameters = new object[] { Channel_List, Record_Number, Backlog };
            rc = (int)wrapperType.InvokeMember("GetFetchBacklog", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            Backlog = (long)parameters[2];
            return rc;
        }
        /// <summary>
        /// Both StringBuilders are the caller's own objects, passed through without setting their
        /// capacity, so the caller sizes them for the driver and firmware revision strings.
        /// </summary>
        public int revision_query( System.Text.StringBuilder Instrument_Driver_Revision, System.Text.StringBuilder Firmware_Revision)
        {
            int rc = 0;
            object[] parameters = new object[] { Instrument_Driver_Revision, Firmware_Revision };
            rc = (int)wrapperType.InvokeMember("revision_query", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Builds the interop SMT spectrum info struct, passes it in slot 0 and copies its five
        /// fields back. The first three are unboxed as ushort and the last two as int, so the
        /// interop field types must be exactly these.
        /// </summary>
        public int GetSpectralInfoForSMT( out SmtSpectrumInfoMirror Spectrum_Info)
        {
            int rc = 0;
            Spectrum_Info = new SmtSpectrumInfoMirror();
            System.Type structureType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.SmtSpectrumInfo");
            object refSpectrum_Info = System.Activator.CreateInstance(structureType);
            object[] parameters = new object[] { refSpectrum_Info };
            rc = (int)wrapperType.InvokeMember("GetSpectralInfoForSMT", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            Spectrum_Info.spectrumType = (ushort)structureType.GetField("spectrumType").GetValue(parameters[0]);
            Spectrum_Info.linearDB = (ushort)structureType.GetField("linearDB").GetValue(parameters[0]);
            Spectrum_Info.window = (ushort)structureType.GetField("window").GetValue(parameters[0]);
            Spectrum_Info.windowSize = (int)structureType.GetField("windowSize").GetValue(parameters[0]);
            Spectrum_Info.FFTSize = (int)structureType.GetField("FFTSize").GetValue(parameters[0]);
            return rc;
        }
        /// <summary>
        /// The three double arrays are the caller's own objects and are filled directly;
        /// Buffer_Size is passed through unchecked, and the number of frequencies actually returned
        /// is read from slot 5.
        /// </summary>
        public int GetFrequencyResponse( string Channel_List, int Buffer_Size, double[] Frequencies, double[] Magnitude_Response, double[] Phase_Response, out int Number_of_Frequencies)
        {
            int rc = 0;
            Number_of_Frequencies = 0;
            object[] parameters = new object[] { Channel_List, Buffer_Size, Frequencies, Magnitude_Response, Phase_Response, Number_of_Frequencies };
            rc = (int)wrapperType.InvokeMember("GetFrequencyResponse", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            Number_of_Frequencies = (int)parameters[5];
            return rc;
        }
        /// <summary>
        /// Forwards one IF attenuation calibration measurement. The attenuator settings array and
        /// its count are passed separately, and their agreement is not checked here.
        /// </summary>
        public int CalAdjustIFAttenuationCalibration(string channelList, int iFFilter, int numberofAttenuators, double[] attenuatorSettings, double measurement)
        {
            int rc = 0;
            object[] parameters = new object[] { channelList, iFFilter, numberofAttenuators, attenuatorSettings, measurement };
            rc = (int)wrapperType.InvokeMember("CalAdjustIFAttenuationCalibration", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards IF response calibration data. numberofMeasurements and the measurements array
        /// go to the driver as given.
        /// </summary>
        public int CalAdjustIFResponseCalibration(string channelList, int iFFilter, double rFFrequency, double bandwidth, int numberofMeasurements, double[] measurements)
        {
            int rc = 0;
            object[] parameters = new object[] { channelList, iFFilter, rFFrequency, bandwidth, numberofMeasurements, measurements };
            rc = (int)wrapperType.InvokeMember("CalAdjustIFResponseCalibration", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards a reference level calibration point. The data type, band and attenuator table
        /// are raw ints passed without translation.
        /// </summary>
        public int CalAdjustRefLevelCalibration(string channelList, int referenceLevelCalDataType, int rFBand, int attenuatorTableNumber, double frequency, double measurement)
        {
            int rc = 0;
            object[] parameters = new object[] { channelList, referenceLevelCalDataType, rFBand, attenuatorTableNumber, frequency, measurement };
            rc = (int)wrapperType.InvokeMember("CalAdjustRefLevelCalibration", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Passes the temperature in degrees Celsius unchanged.
        /// </summary>
        public int CalSetTemperature(double temperaturedegreesC)
        {
            int rc = 0;
            object[] parameters = new object[] { temperaturedegreesC };
            rc = (int)wrapperType.InvokeMember("CalSetTemperature", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Passes the old and new password strings straight to the interop method; nothing is kept
        /// in this object.
        /// </summary>
        public int ChangeExtCalPassword(string oldpassword, string newpassword)
        {
            int rc = 0;
            object[] parameters = new object[] { oldpassword, newpassword };
            rc = (int)wrapperType.InvokeMember("ChangeExtCalPassword", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Ends the current calibration step and returns the status.
        /// </summary>
        public int CloseCalibrationStep()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("CloseCalibrationStep", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// The action is a raw int passed unchanged to the interop close call.
        /// </summary>
        public int CloseExtCal(int action)
        {
            int rc = 0;
            object[] parameters = new object[] { action };
            rc = (int)wrapperType.InvokeMember("CloseExtCal", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Builds an array of the interop enum from the caller's mirror enum array by member name,
        /// as the single-property methods do, then creates the list. numberOfListAttributes is
        /// forwarded as given and is not derived from the array length.
        /// </summary>
        public int CreateConfigurationList(string listName, int numberOfListAttributes, niRFSAPropertiesMirror[] listAttributeIDs, bool setAsActiveList)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            // The array is created with the interop enum as its element type, so the interop
            // method receives a typed enum array, not an object array.
            System.Array elem = System.Array.CreateInstance(enumType, listAttributeIDs.Length);
            for (int idx = 0; idx < listAttributeIDs.Length; idx++)
            {
                // For example, a mirror array of two members named A and B becomes an interop
                // array holding interop A at index 0 and B at index 1; any name missing from the
                // interop enum throws ArgumentException before the call.
                elem.SetValue(System.Enum.Parse(enumType, listAttributeIDs[idx].ToString()), idx);
            }
            object[] parameters = new object[] { listName, numberOfListAttributes, elem, setAsActiveList };
            rc = (int)wrapperType.InvokeMember("CreateConfigurationList", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Adds a step to the active configuration list; the flag is forwarded unchanged.
        /// </summary>
        public int CreateConfigurationListStep(bool setAsActiveStep)
        {
            int rc = 0;
            object[] parameters = new object[] { setAsActiveStep };
            rc = (int)wrapperType.InvokeMember("CreateConfigurationListStep", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Deletes the list with the given name and returns the status.
        /// </summary>
        public int DeleteConfigurationList(string listName)
        {
            int rc = 0;
            object[] parameters = new object[] { listName };
            rc = (int)wrapperType.InvokeMember("DeleteConfigurationList", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// The caller's StringBuilder is passed through, and the driver writes the user-defined
        /// info into it.
        /// </summary>
        public int GetCalUserDefinedInfo(System.Text.StringBuilder userdefinedinfo)
        {
            int rc = 0;
            object[] parameters = new object[] { userdefinedinfo };
            rc = (int)wrapperType.InvokeMember("GetCalUserDefinedInfo", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Returns the status; the maximum info size is read back from slot 0.
        /// </summary>
        public int GetCalUserDefinedInfoMaxSize(out int infoSize)
        {
            int rc = 0;
            infoSize = 0;
            object[] parameters = new object[] { infoSize };
            rc = (int)wrapperType.InvokeMember("GetCalUserDefinedInfoMaxSize", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            infoSize = (int)parameters[0];
            return rc;
        }
        /// <summary>
        /// All five date and time parts are placeholders set to zero, passed in slots 0 to 4, and
        /// read back by position after the call.
        /// </summary>
        public int GetExtCalLastDateAndTime(out int year, out int month, out int day, out int hour, out int minute)
        {
            int rc = 0;
            year = 0;
            month = 0;
            day = 0;
            hour = 0;
            minute = 0;
            object[] parameters = new object[] { year, month, day, hour, minute };
            rc = (int)wrapperType.InvokeMember("GetExtCalLastDateAndTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            year = (int)parameters[0];
            month = (int)parameters[1];
            day = (int)parameters[2];
            hour = (int)parameters[3];
            minute = (int)parameters[4];
            return rc;
        }
        /// <summary>
        /// The temperature comes back through slot 0 as a double.
        /// </summary>
        public int GetExtCalLastTemp(out double temperature)
        {
            int rc = 0;
            temperature = 0;
            object[] parameters = new object[] { temperature };
            rc = (int)wrapperType.InvokeMember("GetExtCalLastTemp", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            temperature = (double)parameters[0];
            return rc;
        }
        /// <summary>
        /// Reads the recommended interval, in months, back from slot 0.
        /// </summary>
        public int GetExtCalRecommendedInterval(out int months)
        {
            int rc = 0;
            months = 0;
            object[] parameters = new object[] { months };
            rc = (int)wrapperType.InvokeMember("GetExtCalRecommendedInterval", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            months = (int)parameters[0];
            return rc;
        }
        /// <summary>
        /// Passes a single interop coefficient struct in slot 2 and a count placeholder in slot 3,
        /// then copies the struct's four double fields and the count back. bufferSize is forwarded
        /// as given.
        /// </summary>
        public int GetNormalizationCoefficients(string channelList, int bufferSize, out niRFSA_coefficientInfoMirror coefficientInfo, out int numberofCoefficientSets)
        {
            int rc = 0;
            coefficientInfo = new niRFSA_coefficientInfoMirror();
            System.Type structureType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_coefficientInfo");
            object refcoefficientInfo = System.Activator.CreateInstance(structureType);
            numberofCoefficientSets = 0;
            object[] parameters = new object[] { channelList, bufferSize, refcoefficientInfo, numberofCoefficientSets };
            rc = (int)wrapperType.InvokeMember("GetNormalizationCoefficients", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            // Only this one struct is copied back, so the mirror receives one set of coefficients
            // whatever count the driver reports.
            coefficientInfo.offset = (double)structureType.GetField("offset").GetValue(parameters[2]);
            coefficientInfo.gain = (double)structureType.GetField("gain").GetValue(parameters[2]);
            coefficientInfo.reserved1 = (double)structureType.GetField("reserved1").GetValue(parameters[2]);
            coefficientInfo.reserved2 = (double)structureType.GetField("reserved2").GetValue(parameters[2]);
            numberofCoefficientSets = (int)parameters[3];
            return rc;
        }
        /// <summary>
        /// Same layout and copy-back as GetNormalizationCoefficients: coefficient struct in slot 2,
        /// count in slot 3.
        /// </summary>
        public int GetScalingCoefficients(string channelList, int arraySize, out niRFSA_coefficientInfoMirror coefficientInfo, out int numberOfCoefficientSets)
        {
            int rc = 0;
            coefficientInfo = new niRFSA_coefficientInfoMirror();
            System.Type structureType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_coefficientInfo");
            object refcoefficientInfo = System.Activator.CreateInstance(structureType);
            numberOfCoefficientSets = 0;
            object[] parameters = new object[] { channelList, arraySize, refcoefficientInfo, numberOfCoefficientSets };
            rc = (int)wrapperType.InvokeMember("GetScalingCoefficients", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            coefficientInfo.offset = (double)structureType.GetField("offset").GetValue(parameters[2]);
            coefficientInfo.gain = (double)structureType.GetField("gain").GetValue(parameters[2]);
            coefficientInfo.reserved1 = (double)structureType.GetField("reserved1").GetValue(parameters[2]);
            coefficientInfo.reserved2 = (double)structureType.GetField("reserved2").GetValue(parameters[2]);
            numberOfCoefficientSets = (int)parameters[3];
            return rc;
        }
        /// <summary>
        /// The writer handle comes back as a uint in slot 1; unboxing requires that exact type.
        /// </summary>
        public int GetStreamEndpointHandle(string streamEndpoint, out uint writerHandle)
        {
            int rc = 0;
            writerHandle = 0;
            object[] parameters = new object[] { streamEndpoint, writerHandle };
            rc = (int)wrapperType.InvokeMember("GetStreamEndpointHandle", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            writerHandle = (uint)parameters[1];
            return rc;
        }
        /// <summary>
        /// Opens an external calibration session with the resource, password and option string. The
        /// resulting HandleRef is returned to the caller from slot 3, and wrapperObject is not
        /// changed by it.
        /// </summary>
        public int InitExtCal(string resourceName, string password, string optionstring, out System.Runtime.InteropServices.HandleRef instrumentHandle)
        {
            int rc = 0;
            instrumentHandle = new System.Runtime.InteropServices.HandleRef();
            object[] parameters = new object[] { resourceName, password, optionstring, instrumentHandle };
            rc = (int)wrapperType.InvokeMember("InitExtCal", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            instrumentHandle = (System.Runtime.InteropServices.HandleRef)parameters[3];
            return rc;
        }
        /// <summary>
        /// The calibration step is a raw int passed unchanged.
        /// </summary>
        public int InitializeCalibrationStep(int calibrationstep)
        {
            int rc = 0;
            object[] parameters = new object[] { calibrationstep };
            rc = (int)wrapperType.InvokeMember("InitializeCalibrationStep", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Calls ResetDevice, a separate member from reset above, and returns its status.
        /// </summary>
        public int ResetDevice()
        {
            int rc = 0;
            object[] parameters = null;
            rc = (int)wrapperType.InvokeMember("ResetDevice", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Forwards the user-defined info string unchanged.
        /// </summary>
        public int SetCalUserDefinedInfo(string userdefinedinfo)
        {
            int rc = 0;
            object[] parameters = new object[] { userdefinedinfo };
            rc = (int)wrapperType.InvokeMember("SetCalUserDefinedInfo", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// The target is null, so the call binds to a static GetError on the interop type; it does
        /// not touch wrapperObject, and the handle must be given explicitly. The message text goes
        /// into the caller's StringBuilder.
        /// </summary>
        public int GetError(System.Runtime.InteropServices.HandleRef handle, int code, System.Text.StringBuilder msg)
        {
            int rc = 0;
            object[] parameters = new object[] { handle, code, msg };
            rc = (int)wrapperType.InvokeMember("GetError", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters);
            return rc;
        }
        /// <summary>
        /// Also static and targetless, with the same arguments as GetError, but calls the interop
        /// member named ErrorMessage.
        /// </summary>
        public int ErrorMessage(System.Runtime.InteropServices.HandleRef handle, int code, System.Text.StringBuilder msg)
        {
            int rc = 0;
            object[] parameters = new object[] { handle, code, msg };
            rc = (int)wrapperType.InvokeMember("ErrorMessage", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters);
            return rc;
        }
        /// <summary>
        /// Calls the interop Close and drops any result; wrapperObject still refers to the closed
        /// instance afterwards.
        /// </summary>
        public void Close()
        {
            object[] parameters = null;
            wrapperType.InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// Forwards Dispose to the interop object. The wrapper keeps its reference, so later calls
        /// still go to the disposed instance.
        /// </summary>
        public void Dispose()
        {
            object[] parameters = null;
            wrapperType.InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// Sets a 32-bit integer property on one channel, mapping the mirror property to the
        /// interop enum by name; void, so failures only show up as exceptions.
        /// </summary>
        public void SetInt32(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel, int val)
        {
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, repeatedCapabilityOrChannel, val };
            wrapperType.InvokeMember("SetInt32", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// No-channel form; the two-element array selects the matching interop overload.
        /// </summary>
        public void SetInt32(niRFSAPropertiesMirror propertyId, int val)
        {
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, val };
            wrapperType.InvokeMember("SetInt32", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// Returns the property's value, not a status code, even though rc is named like the status
        /// variables elsewhere.
        /// </summary>
        public int GetInt32(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, repeatedCapabilityOrChannel };
            rc = (int)wrapperType.InvokeMember("GetInt32", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Reads a 32-bit property with no channel; the boxed result must be exactly int.
        /// </summary>
        public int GetInt32(niRFSAPropertiesMirror propertyId)
        {
            int rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem };
            rc = (int)wrapperType.InvokeMember("GetInt32", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Sets a double property on one channel; the value is boxed and passed unchanged.
        /// </summary>
        public void SetDouble(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel, double val)
        {
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, repeatedCapabilityOrChannel, val };
            wrapperType.InvokeMember("SetDouble", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// No-channel form of SetDouble.
        /// </summary>
        public void SetDouble(niRFSAPropertiesMirror propertyId, double val)
        {
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, val };
            wrapperType.InvokeMember("SetDouble", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// Returns the property value unboxed as double; any other result type throws
        /// InvalidCastException.
        /// </summary>
        public double GetDouble(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
        {
            double rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, repeatedCapabilityOrChannel };
            rc = (double)wrapperType.InvokeMember("GetDouble", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// No-channel form of GetDouble.
        /// </summary>
        public double GetDouble(niRFSAPropertiesMirror propertyId)
        {
            double rc = 0;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem };
            rc = (double)wrapperType.InvokeMember("GetDouble", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// Sets a Boolean property on one channel through the same name-based enum mapping.
        /// </summary>
        public void SetBoolean(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel, bool val)
        {
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, repeatedCapabilityOrChannel, val };
            wrapperType.InvokeMember("SetBoolean", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// No-channel form of SetBoolean.
        /// </summary>
        public void SetBoolean(niRFSAPropertiesMirror propertyId, bool val)
        {
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, val };
            wrapperType.InvokeMember("SetBoolean", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
        }
        /// <summary>
        /// Returns the Boolean property value; rc starts as false but is always replaced by the
        /// call's result unless the call throws.
        /// </summary>
        public bool GetBoolean(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
        {
            bool rc = false;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem, repeatedCapabilityOrChannel };
            rc = (bool)wrapperType.InvokeMember("GetBoolean", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
        /// <summary>
        /// No-channel form of GetBoolean, binding to the interop overload that takes only the
        /// property.
        /// </summary>
        public bool GetBoolean(niRFSAPropertiesMirror propertyId)
        {
            bool rc = false;
            System.Type enumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            object elem = System.Enum.Parse(enumType, propertyId.ToString());
            object[] parameters = new object[] { elem };
            rc = (bool)wrapperType.InvokeMember("GetBoolean", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, parameters);
            return rc;
        }
    }
}
