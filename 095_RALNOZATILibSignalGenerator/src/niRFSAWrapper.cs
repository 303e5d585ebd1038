/*
 * Forwards each call to an instance of a driver interop type that it looks up by name through
 * `assembly`, which is inherited from NIWrapper, and reaches that type only through reflection. A
 * constructor creates the instance once and stores it together with its Type. Every other method
 * then packs its arguments into an object array, calls Type.InvokeMember with the driver method's
 * name, and unboxes the result. For out or ref parameters it reads back the values that reflection
 * wrote into that same array. Enum arguments cross by member name from niRFSAPropertiesMirror to
 * the driver's property enum, and driver structs and arrays are rebuilt into the matching Mirror
 * types, so a constructor must run before any other call.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// This class invokes the NI wrapper dll through reflection.
    /// </summary>
    public class niRFSAWrapper : NIWrapper
    {

        /// <summary>
        /// The driver type that every InvokeMember call in this class is made on. It is assigned
        /// only in the constructors, so no other method works until one of them has run.
        /// </summary>
        private System.Type wrapperType;
        /// <summary>
        /// The driver instance created by a constructor and used as the target of every instance
        /// call. GetError and ErrorMessage pass null instead and do not use it.
        /// </summary>
        private object wrapperObject;

        /// <summary>
        /// The three values are handed to the driver type's constructor in this order.
        /// Activator.CreateInstance chooses the constructor whose parameters match the boxed
        /// argument types (string, bool, bool), so reordering the array would bind a different
        /// constructor or fail to bind.
        /// </summary>
        public niRFSAWrapper(string Resource_Name, bool ID_Query, bool Reset)
        {

            object[] myArgArray = {Resource_Name, ID_Query, Reset};
            wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA");
            wrapperObject = Activator.CreateInstance(wrapperType, myArgArray);
        }


        /// <summary>
        /// Adds Option_String as a fourth argument, so Activator.CreateInstance binds the driver's
        /// four-parameter constructor instead of the three-parameter one.
        /// </summary>
        public niRFSAWrapper(string Resource_Name, bool ID_Query, bool Reset, string Option_String)
        {

            object[] myArgArray = {Resource_Name, ID_Query, Reset, Option_String};
            wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA");
            wrapperObject = Activator.CreateInstance(wrapperType, myArgArray);
        }

        /// <summary>
        /// The mirror enum value is turned into its name and parsed against the driver's property
        /// enum, so the two enums must share member names; their numeric values play no part. A
        /// name that is missing from the driver enum makes Enum.Parse throw ArgumentException
        /// before the driver is called.
        /// </summary>
        public  void SetString(niRFSAPropertiesMirror propertyId,  string repeatedCapabilityOrChannel,  string val )
        {
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);
            object[] myArgArray = {t, repeatedCapabilityOrChannel, val };
            // No result is read back. An exception thrown inside the driver method reaches the
            // caller wrapped in a TargetInvocationException from InvokeMember.
            wrapperType.InvokeMember("SetString", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// With no channel argument the array has two elements, which binds the driver's
        /// two-parameter SetString.
        /// </summary>
        public  void SetString(niRFSAPropertiesMirror propertyId,  string val )
        {
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);
            object[] myArgArray = { t, val };
            wrapperType.InvokeMember("SetString", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Reads a string property for one channel. The result is cast to String: a null return
        /// passes through as null, and a non-string return throws InvalidCastException.
        /// </summary>
        public string GetString(niRFSAPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
        {
            string rtnValue = "";

            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = {t, repeatedCapabilityOrChannel};

            rtnValue = (String) wrapperType.InvokeMember("GetString", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return  rtnValue;
        }

        /// <summary>
        /// Reads the same property without a channel, so a one-element array binds the
        /// one-parameter driver overload.
        /// </summary>
        public string GetString(niRFSAPropertiesMirror propertyId)
        {
            string rtnValue = "";

            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray ={ t};

            rtnValue = (String) wrapperType.InvokeMember("GetString", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// The channel name comes first and the property second here, the reverse of the GetString
        /// and SetString order. The argument array follows the driver's signature, so it must keep
        /// this order.
        /// </summary>
        public  int GetInt64(  string Channel_Name,  niRFSAPropertiesMirror Attribute_ID,  out long Attribute_Value)
        {
            int rtnValue=0; 

            object t= new object();
            string temp = Attribute_ID.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            // C# requires an out parameter to be assigned. The 0 is boxed into the argument array
            // only to fill the driver's out slot.
            Attribute_Value= 0;

            object[] myArgArray = {Channel_Name, t, Attribute_Value};

            // The status is unboxed as int. Unboxing needs the exact type, so a driver return of
            // any other type throws InvalidCastException, and a null return throws
            // NullReferenceException.
            rtnValue = (int) wrapperType.InvokeMember ("GetInt64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            // InvokeMember writes out and ref results back into the argument array, not into
            // Attribute_Value, so the value is read from slot 2 after the call. For example, if
            // the driver sets 1000, myArgArray[2] holds a boxed 1000L and Attribute_Value becomes
            // 1000.
            Attribute_Value = (long) myArgArray[2];

            return rtnValue;
        }

        /// <summary>
        /// Overload without a channel name. The property moves to slot 0 and the out value to slot
        /// 1.
        /// </summary>
        public  int GetInt64(  niRFSAPropertiesMirror Attribute_ID,  out long Attribute_Value)
        {
            int rtnValue=0; 

            object t= new object();
            string temp = Attribute_ID.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            Attribute_Value = 0;

            object[] myArgArray ={ t, Attribute_Value };

            rtnValue = (int) wrapperType.InvokeMember("GetInt64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            // Slot 1 here, because with no channel name the array is one element shorter.
            Attribute_Value = (long) myArgArray[1];

            return rtnValue;
        }

        /// <summary>
        /// Uses the same write-back pattern as GetInt64, with an IntPtr that starts as IntPtr.Zero
        /// until the driver's value is read back from slot 2.
        /// </summary>
        public  int GetSession(  string Channel_Name,  niRFSAPropertiesMirror Attribute_ID,  out System.IntPtr Attribute_Value)
        {
            int rtnValue = 0;

            object t= new object();
            string temp = Attribute_ID.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            Attribute_Value = IntPtr.Zero;

            object[] myArgArray = {Channel_Name, t, Attribute_Value};

            rtnValue = (int) wrapperType.InvokeMember("GetSession", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            // Unboxed as IntPtr, so the driver parameter must be of that exact type for this cast
            // to succeed.
            Attribute_Value = (IntPtr) myArgArray[2];

            return rtnValue;
        }

        /// <summary>
        /// Overload without a channel name, which reads the session value back from slot 1.
        /// </summary>
        public  int  GetSession(  niRFSAPropertiesMirror Attribute_ID,  out System.IntPtr Attribute_Value)
        {
            int rtnValue = 0;

            object t= new object();
            string temp = Attribute_ID.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            Attribute_Value = IntPtr.Zero;

            object[] myArgArray = { t, Attribute_Value};

            rtnValue = (int) wrapperType.InvokeMember("GetSession", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            Attribute_Value = (IntPtr) myArgArray[1];

            return rtnValue;
        }

        /// <summary>
        /// The value is input only, so nothing is read back. It is boxed as long, which steers
        /// binding toward a driver overload with a long parameter.
        /// </summary>
        public  int SetInt64(  string Channel_Name,  niRFSAPropertiesMirror Attribute_ID,  long Attribute_Value)
        {
            int rtnValue = 0;

            object t= new object();
            string temp = Attribute_ID.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = {Channel_Name, t, Attribute_Value};
            rtnValue = (int) wrapperType.InvokeMember("SetInt64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            return rtnValue;
        }

        /// <summary>
        /// Overload without a channel name. The array holds only the parsed property and the value.
        /// </summary>
        public  int SetInt64(  niRFSAPropertiesMirror Attribute_ID,  long Attribute_Value)
        {
            int rtnValue = 0;

            object t= new object();
            string temp = Attribute_ID.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = { t, Attribute_Value};
            rtnValue = (int) wrapperType.InvokeMember("SetInt64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            return rtnValue;
        }

        /// <summary>
        /// The IntPtr is forwarded as given, and only the driver status comes back.
        /// </summary>
        public  int SetSession(  string Channel_Name,  niRFSAPropertiesMirror Attribute_ID,  System.IntPtr Attribute_Value)
        {
            int rtnValue = 0;

            object t= new object();
            string temp = Attribute_ID.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = {Channel_Name, t, Attribute_Value};
            rtnValue = (int) wrapperType.InvokeMember("SetSession", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            return rtnValue;
        }

        /// <summary>
        /// Overload without a channel name, with the same two-element layout as the other
        /// channel-less setters.
        /// </summary>
        public  int SetSession(  niRFSAPropertiesMirror Attribute_ID,  System.IntPtr Attribute_Value)
        {
            int rtnValue = 0;

            object t= new object();
            string temp = Attribute_ID.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = { t, Attribute_Value};
            rtnValue = (int) wrapperType.InvokeMember("SetSession", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            return rtnValue;
        }

 
        /// <summary>
        /// get_Handle is the accessor method behind a Handle property. InvokeMember with
        /// InvokeMethod calls it like an ordinary method, and a null argument array means no
        /// arguments.
        /// </summary>
        public  System.Runtime.InteropServices.HandleRef get_Handle()
        {
            System.Runtime.InteropServices.HandleRef rtnValue= new System.Runtime.InteropServices.HandleRef();
            object[] myArgArray = null;

            // The HandleRef built above is replaced by the unboxed driver result.
            rtnValue = (HandleRef) wrapperType.InvokeMember("get_Handle", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Acquisition_Type is a plain int, not an enum, so the driver receives the number the
        /// caller passes.
        /// </summary>
        public  int ConfigureAcquisitionType(  int Acquisition_Type)
        {
            int rtnValue = 0;
            object[] myArgArray ={Acquisition_Type };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureAcquisitionType", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// This and the Configure methods that follow box their arguments in declared order and
        /// return the driver status. Channel_List is passed through as a string.
        /// </summary>
        public  int ConfigureReferenceLevel(  string Channel_List,  double Reference_Level)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Channel_List, Reference_Level};

            rtnValue = (int) wrapperType.InvokeMember("ConfigureReferenceLevel", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Carrier_Frequency is forwarded as a double, unchanged.
        /// </summary>
        public  int ConfigureIQCarrierFrequency(  string Channel_List,  double Carrier_Frequency)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Channel_List, Carrier_Frequency };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureIQCarrierFrequency", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// IQ_Rate is forwarded as a double, unchanged.
        /// </summary>
        public  int ConfigureIQRate(  string Channel_List,  double IQ_Rate)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Channel_List, IQ_Rate };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureIQRate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Samples_Per_Record is declared long, so even an int passed by the caller reaches the
        /// driver boxed as long.
        /// </summary>
        public  int ConfigureNumberOfSamples(  string Channel_List,  bool Number_of_Samples_Is_Finite,  long Samples_Per_Record)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Channel_List, Number_of_Samples_Is_Finite, Samples_Per_Record };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureNumberOfSamples", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Follows the same pattern as ConfigureNumberOfSamples, with a record count in place of a
        /// sample count.
        /// </summary>
        public  int ConfigureNumberOfRecords(  string Channel_List,  bool Number_of_Records_Is_Finite,  long Number_of_Records)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Channel_List, Number_of_Records_Is_Finite, Number_of_Records };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureNumberOfRecords", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// The center frequency and span go to the driver as two separate doubles, in that order.
        /// </summary>
        public  int ConfigureSpectrumFrequencyCenterSpan(  string Channel_List,  double Center_Frequency,  double Span)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Channel_List, Center_Frequency, Span };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureSpectrumFrequencyCenterSpan", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// The start and stop frequencies are forwarded in this order, and no check is made here
        /// that start lies below stop.
        /// </summary>
        public  int ConfigureSpectrumFrequencyStartStop(  string Channel_List,  double Start_Frequency,  double Stop_Frequency)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Channel_List, Start_Frequency, Stop_Frequency };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureSpectrumFrequencyStartStop", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Resolution_Bandwidth is forwarded unchanged.
        /// </summary>
        public  int ConfigureResolutionBandwidth(  string Channel_List,  double Resolution_Bandwidth)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Channel_List, Resolution_Bandwidth };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureResolutionBandwidth", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Edge is a plain int rather than an enum, so no name mapping takes place. This applies to
        /// every trigger method in this class.
        /// </summary>
        public  int ConfigureDigitalEdgeStartTrigger(  string Source,  int Edge)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Source, Edge };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureDigitalEdgeStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// A null argument array selects the driver's parameterless overload.
        /// </summary>
        public  int ConfigureSoftwareEdgeStartTrigger()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("ConfigureSoftwareEdgeStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments and returns the driver status.
        /// </summary>
        public  int DisableStartTrigger()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("DisableStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Pretrigger_Samples is boxed as long, after Source and Edge.
        /// </summary>
        public  int ConfigureDigitalEdgeRefTrigger(  string Source,  int Edge,  long Pretrigger_Samples)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Source, Edge, Pretrigger_Samples };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureDigitalEdgeRefTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Four arguments in the driver's order: Level as a double, Slope as an int, and the
        /// pretrigger count as a long.
        /// </summary>
        public  int ConfigureIQPowerEdgeRefTrigger(  string Source,  double Level,  int Slope,  long Pretrigger_Samples)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Source, Level, Slope, Pretrigger_Samples };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureIQPowerEdgeRefTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Pretrigger_Samples is the only argument.
        /// </summary>
        public  int ConfigureSoftwareEdgeRefTrigger(  long Pretrigger_Samples)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Pretrigger_Samples };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureSoftwareEdgeRefTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments and returns the driver status.
        /// </summary>
        public  int DisableRefTrigger()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("DisableRefTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Has the same shape as ConfigureDigitalEdgeStartTrigger but calls the driver's
        /// advance-trigger member.
        /// </summary>
        public  int ConfigureDigitalEdgeAdvanceTrigger(  string Source,  int Edge)
        {
            int rtnValue = 0;
            object[] myArgArray ={Source, Edge };

            rtnValue = (int) wrapperType.InvokeMember("ConfigureDigitalEdgeAdvanceTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        public  int ConfigureSoftwareEdgeAdvanceTrigger()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("ConfigureSoftwareEdgeAdvanceTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        public  int DisableAdvanceTrigger()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("DisableAdvanceTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Trigger is a raw int, and Trigger_Identifier is passed as given.
        /// </summary>
        public  int SendSoftwareEdgeTrigger(  int Trigger,  string Trigger_Identifier)
        {
            int rtnValue = 0;
            object[] myArgArray ={Trigger, Trigger_Identifier };

            rtnValue = (int) wrapperType.InvokeMember("SendSoftwareEdgeTrigger", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Signal is a raw int, followed by the two strings in this order.
        /// </summary>
        public  int ExportSignal(  int Signal,  string Signal_Identifier,  string Output_Terminal)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Signal, Signal_Identifier, Output_Terminal };

            rtnValue = (int) wrapperType.InvokeMember("ExportSignal", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// The clock source string and the rate double are forwarded in this order.
        /// </summary>
        public  int ConfigureRefClock(  string Ref_Clock_Source,  double Ref_Clock_Rate)
        {
            int rtnValue = 0;
            object[] myArgArray ={ Ref_Clock_Source, Ref_Clock_Rate};

            rtnValue = (int) wrapperType.InvokeMember("ConfigureRefClock", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes a single string argument.
        /// </summary>
        public  int ConfigurePXIChassisClk10(  string PXI_Clk_10_Source)
        {
            int rtnValue = 0;
            object[] myArgArray ={PXI_Clk_10_Source };

            rtnValue = (int) wrapperType.InvokeMember("ConfigurePXIChassisClk10", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Unlike the property getters and setters, Attribute_ID here is a plain int, so the driver
        /// receives the caller's number directly with no enum-name mapping.
        /// </summary>
        public  int ResetAttribute(  string Channel_Name,  int Attribute_ID)
        {
            int rtnValue = 0;
            object[] myArgArray ={Channel_Name, Attribute_ID };

            rtnValue = (int) wrapperType.InvokeMember("ResetAttribute", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments and returns the driver status.
        /// </summary>
        public  int Initiate()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("Initiate", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Data is a short[], so the caller's own array is passed to the driver and, being a
        /// reference, can be filled in place. Only the waveform info needs an object of a driver
        /// type.
        /// </summary>
        public  int FetchIQSingleRecordComplexI16(  string Channel_List,  long Record_Number,  long Number_of_Samples,  double Timeout,  short[] Data,  out niRFSA_wfmInfoMirror Waveform_Info)
        {
            int rtnValue = 0;

            // The out Mirror is assigned first so it is set on every path that returns; its fields
            // are filled in only after the call.
            Waveform_Info = new niRFSA_wfmInfoMirror();

            Type wi = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            // A default instance of the driver's waveform-info type fills slot 5. After the call
            // that slot holds whatever reflection wrote back for the parameter.
            object wio = Activator.CreateInstance(wi);


            object[] myArgArray ={Channel_List, Record_Number, Number_of_Samples, Timeout, Data, wio };

            rtnValue = (int) wrapperType.InvokeMember("FetchIQSingleRecordComplexI16", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);


            // Fields are read by exact name from myArgArray[5] rather than from wio, because the
            // written-back value lands in the array. If a driver field is renamed, GetField
            // returns null and this read throws NullReferenceException.
            Waveform_Info.absoluteInitialX = (double) wi.GetField("absoluteInitialX").GetValue(myArgArray[5]);
            Waveform_Info.relativeInitialX = (double) wi.GetField("relativeInitialX").GetValue(myArgArray[5]);
            Waveform_Info.xIncrement = (double) wi.GetField("xIncrement").GetValue(myArgArray[5]);

            // actualSamples is unboxed as long and the others as double, so each cast must match
            // the driver field's exact type.
            Waveform_Info.actualSamples = (long) wi.GetField("actualSamples").GetValue(myArgArray[5]);
            Waveform_Info.offset = (double) wi.GetField("offset").GetValue(myArgArray[5]);
            Waveform_Info.gain = (double) wi.GetField("gain").GetValue(myArgArray[5]);

            Waveform_Info.reserved1 = (double) wi.GetField("reserved1").GetValue(myArgArray[5]);
            Waveform_Info.reserved2 = (double) wi.GetField("reserved2").GetValue(myArgArray[5]);

            return rtnValue;
        }

        /// <summary>
        /// Same flow as the I16 fetch, except that Data's element type belongs to this code and not
        /// to the driver, so a driver-typed array stands in for it.
        /// </summary>
        public  int FetchIQSingleRecordComplexF64(  string Channel_List,  long Record_Number,  long Number_of_Samples,  double Timeout,  niComplexNumberMirror[] Data,  out niRFSA_wfmInfoMirror Waveform_Info)
        {
            int rtnValue = 0;

            // X2o is an array of the driver's complex-number type, sized like the caller's Data.
            // Samples the driver writes into it are copied back to Data after the call.
            Type X2 = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            object X2o = Array.CreateInstance(X2, Data.Length);


            Waveform_Info = new niRFSA_wfmInfoMirror();

            Type wi = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            object wio = Activator.CreateInstance(wi);


            object[] myArgArray ={ Channel_List, Record_Number, Number_of_Samples, Timeout, X2o, wio};

            rtnValue = (int) wrapperType.InvokeMember("FetchIQSingleRecordComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            // Data is updated here, after the driver call; up to this point the caller's array has
            // not been touched.
            MirrorCopy.CopyFields((Array) myArgArray[4], Data);


            // The waveform info is read from slot 5, just as in the I16 fetch.
            Waveform_Info.absoluteInitialX = (double) wi.GetField("absoluteInitialX").GetValue(myArgArray[5]);
            Waveform_Info.relativeInitialX = (double) wi.GetField("relativeInitialX").GetValue(myArgArray[5]);
            Waveform_Info.xIncrement = (double) wi.GetField("xIncrement").GetValue(myArgArray[5]);

            Waveform_Info.actualSamples = (long) wi.GetField("actualSamples").GetValue(myArgArray[5]);
            Waveform_Info.offset = (double) wi.GetField("offset").GetValue(myArgArray[5]);
            Waveform_Info.gain = (double) wi.GetField("gain").GetValue(myArgArray[5]);

            Waveform_Info.reserved1 = (double) wi.GetField("reserved1").GetValue(myArgArray[5]);
            Waveform_Info.reserved2 = (double) wi.GetField("reserved2").GetValue(myArgArray[5]);

            return rtnValue;
        }

        /// <summary>
        /// X2o is sized from Data.Length, while Data_Array_Size is forwarded separately. This
        /// method does not check the two against each other.
        /// </summary>
        public  int ReadIQSingleRecordComplexF64(  string Channel_List,  double Timeout,  niComplexNumberMirror[] Data,  long Data_Array_Size,  out niRFSA_wfmInfoMirror Waveform_Info)
        {
            int rtnValue = 0;

            // As in FetchIQSingleRecordComplexF64, the driver receives X2o rather than Data, and
            // the samples are copied back to Data after the call.
            Type X2 = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            object X2o = Array.CreateInstance(X2, Data.Length);

            Waveform_Info = new niRFSA_wfmInfoMirror();

            Type wi = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            object wio = Activator.CreateInstance(wi);

            // The layout differs from the fetch methods: the sample array is in slot 2 and the
            // waveform info in slot 4.
            object[] myArgArray ={ Channel_List, Timeout, X2o, Data_Array_Size, wio };

            rtnValue = (int) wrapperType.InvokeMember("ReadIQSingleRecordComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            MirrorCopy.CopyFields((Array) myArgArray[2], Data);

            // Info fields come from slot 4, matching the position of wio in the array above.
            Waveform_Info.absoluteInitialX = (double) wi.GetField("absoluteInitialX").GetValue(myArgArray[4]);
            Waveform_Info.relativeInitialX = (double) wi.GetField("relativeInitialX").GetValue(myArgArray[4]);
            Waveform_Info.xIncrement = (double) wi.GetField("xIncrement").GetValue(myArgArray[4]);

            Waveform_Info.actualSamples = (long) wi.GetField("actualSamples").GetValue(myArgArray[4]);
            Waveform_Info.offset = (double) wi.GetField("offset").GetValue(myArgArray[4]);
            Waveform_Info.gain = (double) wi.GetField("gain").GetValue(myArgArray[4]);

            Waveform_Info.reserved1 = (double) wi.GetField("reserved1").GetValue(myArgArray[4]);
            Waveform_Info.reserved2 = (double) wi.GetField("reserved2").GetValue(myArgArray[4]);

            return rtnValue;
        }

        /// <summary>
        /// Waveform_Info.Length sets how many driver info entries are allocated. For example, a
        /// caller array of 4 entries gives a 4-element driver array in slot 6.
        /// </summary>
        public  int FetchIQMultiRecordComplexI16(  string Channel_List,  long Starting_Record,  long Number_of_Records,  long Number_of_Samples,  double Timeout,  short[] Data,  niRFSA_wfmInfoMirror[] Waveform_Info)
        {
            int rtnValue = 0;

            // The driver receives a fresh niRFSA_wfmInfo array rather than the caller's
            // Waveform_Info array, and its contents are copied back afterwards. The short[] Data
            // is passed as is.
            Type waveform= assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            object waveform_o = Array.CreateInstance(waveform, Waveform_Info.Length);

            // Data is the caller's short[] and sits in slot 5. The driver-typed info array sits in
            // slot 6.
            object[] myArgArray ={ Channel_List, Starting_Record, Number_of_Records, Number_of_Samples, Timeout, Data, waveform_o};

            rtnValue = (int) wrapperType.InvokeMember("FetchIQMultiRecordComplexI16", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            MirrorCopy.CopyFields((Array) myArgArray[6], Waveform_Info);
            return rtnValue;
        }

        /// <summary>
        /// The sample array goes in slot 5 and the info array in slot 6. Both are allocated with
        /// the caller arrays' lengths.
        /// </summary>
        public  int FetchIQMultiRecordComplexF64(  string Channel_List,  long Starting_Record,  long Number_of_Records,  long Number_of_Samples,  double Timeout,  niComplexNumberMirror[] Data,  niRFSA_wfmInfoMirror[] Waveform_Info)
        {
            int rtnValue = 0;

            // Neither Data nor Waveform_Info is passed to the driver. Both are replaced by fresh
            // arrays of the driver's own types, whose contents are copied back after the call.
            Type X2 = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            object X2o = Array.CreateInstance(X2, Data.Length);

            Type waveform= assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_wfmInfo");
            object waveform_o = Array.CreateInstance(waveform, Waveform_Info.Length);

            object[] myArgArray ={ Channel_List, Starting_Record, Number_of_Records, Number_of_Samples, Timeout, X2o, waveform_o};

            rtnValue = (int) wrapperType.InvokeMember("FetchIQMultiRecordComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            // Data is filled from slot 5 first, then Waveform_Info from slot 6.
            MirrorCopy.CopyFields((Array) myArgArray[5], Data);
            MirrorCopy.CopyFields((Array) myArgArray[6], Waveform_Info);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments and returns the driver status.
        /// </summary>
        public  int Abort()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("Abort", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Power_Spectrum_Data is a double[] and is passed directly. Data_Array_Size is an int
        /// here, whereas the IQ read takes a long.
        /// </summary>
        public  int ReadPowerSpectrumF64(  string Channel_List,  double Timeout,  double[] Power_Spectrum_Data,  int Data_Array_Size,  out niRFSA_spectrumInfoMirror Spectrum_Info)
        {
            int rtnValue = 0;
            Spectrum_Info = new niRFSA_spectrumInfoMirror();

            Type spec = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_spectrumInfo");
            object spec_o = Activator.CreateInstance(spec);

            object[] myArgArray ={Channel_List, Timeout, Power_Spectrum_Data, Data_Array_Size, spec_o };

            rtnValue = (int) wrapperType.InvokeMember("ReadPowerSpectrumF64", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            // Spectrum info is read by field name from slot 4. numberOfSpectralLines is unboxed as
            // int, and the remaining fields as double.
            Spectrum_Info.initialFrequency = (double) spec.GetField("initialFrequency").GetValue(myArgArray[4]);
            Spectrum_Info.frequencyIncrement = (double) spec.GetField("frequencyIncrement").GetValue(myArgArray[4]);
            Spectrum_Info.numberOfSpectralLines = (int) spec.GetField("numberOfSpectralLines").GetValue(myArgArray[4]);
            Spectrum_Info.reserved1 = (double) spec.GetField("reserved1").GetValue(myArgArray[4]);
            Spectrum_Info.reserved2 = (double) spec.GetField("reserved2").GetValue(myArgArray[4]);
            Spectrum_Info.reserved3 = (double) spec.GetField("reserved3").GetValue(myArgArray[4]);
            Spectrum_Info.reserved4 = (double) spec.GetField("reserved4").GetValue(myArgArray[4]);
            Spectrum_Info.reserved5 = (double) spec.GetField("reserved5").GetValue(myArgArray[4]);

            return rtnValue;
        }

        /// <summary>
        /// The count is read back from slot 1 after the call.
        /// </summary>
        public  int GetNumberOfSpectralLines(  string Channel_List,  out int Number_of_Spectral_Lines)
        {
            int rtnValue = 0;
            Number_of_Spectral_Lines = 0;

            object[] myArgArray ={ Channel_List, Number_of_Spectral_Lines };

            rtnValue = (int) wrapperType.InvokeMember("GetNumberOfSpectralLines", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            Number_of_Spectral_Lines = (int) myArgArray[1];

            return rtnValue;
        }

        /// <summary>
        /// Is_Done is the only argument. It is read back from slot 0, so its false starting value
        /// is only a placeholder.
        /// </summary>
        public  int CheckAcquisitionStatus(  out bool Is_Done)
        {
            int rtnValue = 0;
            Is_Done = false;

            object[] myArgArray ={Is_Done };

            rtnValue = (int) wrapperType.InvokeMember("CheckAcquisitionStatus", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            Is_Done = (bool) myArgArray[0];
            
            return rtnValue;
        }

        /// <summary>
        /// The lowercase name must match the driver member exactly, because InvokeMember matches
        /// names case-sensitively unless IgnoreCase is set.
        /// </summary>
        public  int reset()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("reset", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments and returns the driver status.
        /// </summary>
        public  int Commit()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("Commit", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// testResult is read back from slot 0. testMessage is a StringBuilder reference, so text
        /// the driver writes into it is seen by the caller without any read-back.
        /// </summary>
        public  int self_test(  out short testResult,  StringBuilder testMessage)
        {
            int rtnValue = 0;
            testResult = 0;

            object[] myArgArray ={testResult, testMessage };

            rtnValue = (int) wrapperType.InvokeMember("self_test", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            testResult = (short) myArgArray[0];

            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        public  int SelfCal()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("SelfCal", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        public  int PerformThermalCorrection()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("PerformThermalCorrection", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Backlog is read back from slot 2, after the channel list and record number.
        /// </summary>
        public  int GetFetchBacklog(  string Channel_List,  long Record_Number,  out long Backlog)
        {
            int rtnValue = 0;
            Backlog = 0;

            object[] myArgArray ={ Channel_List, Record_Number, Backlog};

            rtnValue = (int) wrapperType.InvokeMember("GetFetchBacklog", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            Backlog = (long) myArgArray[2];

            return rtnValue;
        }

        /// <summary>
        /// Both StringBuilders are passed by reference and filled in place, so only the status is
        /// read from the call.
        /// </summary>
        public  int revision_query(  StringBuilder Instrument_Driver_Revision,  StringBuilder Firmware_Revision)
        {
            int rtnValue = 0;
            object[] myArgArray ={Instrument_Driver_Revision, Firmware_Revision};

            rtnValue = (int) wrapperType.InvokeMember("revision_query", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            return rtnValue;
        }

        /// <summary>
        /// The driver struct is the only argument and is read back from slot 0. The first three
        /// fields are unboxed as ushort, and windowSize and FFTSize as int.
        /// </summary>
        public  int GetSpectralInfoForSMT(  out SmtSpectrumInfoMirror Spectrum_Info)
        {
            int rtnValue = 0;
            Spectrum_Info = new SmtSpectrumInfoMirror();

            Type spec = assembly.GetType("NationalInstruments.ModularInstruments.Interop.SmtSpectrumInfo");
            object spec_o = Activator.CreateInstance(spec);

            object[] myArgArray ={ spec_o };

            rtnValue = (int) wrapperType.InvokeMember("GetSpectralInfoForSMT", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            Spectrum_Info.spectrumType = (ushort)spec.GetField("spectrumType").GetValue(myArgArray[0]);
            Spectrum_Info.linearDB = (ushort)spec.GetField("linearDB").GetValue(myArgArray[0]);
            Spectrum_Info.window = (ushort)spec.GetField("window").GetValue(myArgArray[0]);

            Spectrum_Info.windowSize = (int)spec.GetField("windowSize").GetValue(myArgArray[0]);
            Spectrum_Info.FFTSize = (int)spec.GetField("FFTSize").GetValue(myArgArray[0]);

            return rtnValue;
        }

        /// <summary>
        /// The three double arrays are filled in place. Number_of_Frequencies comes back in slot 5.
        /// Buffer_Size is forwarded as given and is not derived from the array lengths.
        /// </summary>
        public  int GetFrequencyResponse(  string Channel_List,  int Buffer_Size,  double[] Frequencies,  double[] Magnitude_Response,  double[] Phase_Response,  out int Number_of_Frequencies)
        {
            int rtnValue = 0;
            Number_of_Frequencies = 0;
            object[] myArgArray = { Channel_List, Buffer_Size,  Frequencies, Magnitude_Response, Phase_Response,  Number_of_Frequencies };

            rtnValue = (int) wrapperType.InvokeMember("GetFrequencyResponse", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            Number_of_Frequencies = (int) myArgArray[5];

            return rtnValue;
        }

        /// <summary>
        /// numberofAttenuators is forwarded separately from attenuatorSettings.Length; the two are
        /// not compared here.
        /// </summary>
        public  int CalAdjustIFAttenuationCalibration(  string channelList,  int iFFilter,  int numberofAttenuators,  double[] attenuatorSettings,  double measurement)
        {
            int rtnValue = 0;

            object[] myArgArray ={ channelList, iFFilter, numberofAttenuators, attenuatorSettings, measurement };

            rtnValue = (int) wrapperType.InvokeMember("CalAdjustIFAttenuationCalibration", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// numberofMeasurements is forwarded separately from measurements.Length; the two are not
        /// compared here.
        /// </summary>
        public  int CalAdjustIFResponseCalibration(  string channelList,  int iFFilter,  double rFFrequency,  double bandwidth,  int numberofMeasurements,  double[] measurements)
        {
            int rtnValue = 0;
            object[] myArgArray ={ channelList, iFFilter, rFFrequency, bandwidth, numberofMeasurements, measurements };

            rtnValue = (int) wrapperType.InvokeMember("CalAdjustIFResponseCalibration", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Six arguments in the driver's order. The three ints are raw numbers with no enum
        /// mapping.
        /// </summary>
        public  int CalAdjustRefLevelCalibration(  string channelList,  int referenceLevelCalDataType,  int rFBand,  int attenuatorTableNumber,  double frequency,  double measurement)
        {
            int rtnValue = 0;
            object[] myArgArray ={ channelList, referenceLevelCalDataType, rFBand, attenuatorTableNumber, frequency, measurement };

            rtnValue = (int) wrapperType.InvokeMember("CalAdjustRefLevelCalibration", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes a single double argument.
        /// </summary>
        public  int CalSetTemperature(  double temperaturedegreesC)
        {
            int rtnValue = 0;
            object[] myArgArray ={temperaturedegreesC };

            rtnValue = (int) wrapperType.InvokeMember("CalSetTemperature", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// The two strings are forwarded as given, old first and new second.
        /// </summary>
        public  int ChangeExtCalPassword(  string oldpassword,  string newpassword)
        {
            int rtnValue = 0;

            object[] myArgArray ={ oldpassword, newpassword };

            rtnValue = (int) wrapperType.InvokeMember("ChangeExtCalPassword", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        public  int CloseCalibrationStep()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("CloseCalibrationStep", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// action is a raw int.
        /// </summary>
        public  int CloseExtCal(  int action)
        {
            int rtnValue = 0;
            object[] myArgArray ={action };

            rtnValue = (int) wrapperType.InvokeMember("CloseExtCal", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Each mirror value is converted by name into a driver-enum element at the same index, so
        /// a 3-entry listAttributeIDs gives a 3-entry driver array in the same order.
        /// numberOfListAttributes is forwarded separately, and a null listAttributeIDs throws at
        /// .Length.
        /// </summary>
        public  int CreateConfigurationList(  string listName,  int numberOfListAttributes,  niRFSAPropertiesMirror[] listAttributeIDs,  bool setAsActiveList)
        {
            int rtnValue = 0;
            Type propertyType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties");
            // Array.CreateInstance is needed because the driver enum type is known only at run
            // time. A plain object[] would not bind to an enum-array parameter.
            Array t = Array.CreateInstance(propertyType, listAttributeIDs.Length);
            for (int k = 0; k < listAttributeIDs.Length; k++)
                t.SetValue(Enum.Parse(propertyType, listAttributeIDs[k].ToString()), k);

            object[] myArgArray ={listName, numberOfListAttributes, t, setAsActiveList };

            rtnValue = (int) wrapperType.InvokeMember("CreateConfigurationList", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes a single bool argument.
        /// </summary>
        public  int CreateConfigurationListStep(  bool setAsActiveStep)
        {
            int rtnValue = 0;
            object[] myArgArray ={setAsActiveStep };

            rtnValue = (int) wrapperType.InvokeMember("CreateConfigurationListStep", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes a single string argument.
        /// </summary>
        public  int DeleteConfigurationList(  string listName)
        {
            int rtnValue = 0;
            object[] myArgArray ={listName };

            rtnValue = (int) wrapperType.InvokeMember("DeleteConfigurationList", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// The StringBuilder is filled in place by the driver.
        /// </summary>
        public  int GetCalUserDefinedInfo(  StringBuilder userdefinedinfo)
        {
            int rtnValue = 0;
            object[] myArgArray ={userdefinedinfo };

            rtnValue = (int) wrapperType.InvokeMember("GetCalUserDefinedInfo", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);

            return rtnValue;
        }

        /// <summary>
        /// infoSize is read back from slot 0.
        /// </summary>
        public  int GetCalUserDefinedInfoMaxSize(  out int infoSize)
        {
            int rtnValue = 0;
            infoSize = 0;

            object[] myArgArray ={infoSize };

            rtnValue = (int) wrapperType.InvokeMember("GetCalUserDefinedInfoMaxSize", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            infoSize = (int) myArgArray[0];

            return rtnValue;
        }

        /// <summary>
        /// The five out values are read back by position, slots 0 to 4, in declared order.
        /// </summary>
        public  int GetExtCalLastDateAndTime(  out int year,  out int month,  out int day,  out int hour,  out int minute)
        {
            int rtnValue = 0;
            year = 0;
            month = 0;
            day = 0;
            hour = 0;
            minute = 0;

            object[] myArgArray ={year, month, day, hour, minute };

            rtnValue = (int) wrapperType.InvokeMember("GetExtCalLastDateAndTime", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            year = (int) myArgArray[0];
            month = (int) myArgArray[1];
            day = (int) myArgArray[2];

            hour = (int) myArgArray[3];
            minute = (int) myArgArray[4];

            return rtnValue;
        }

        /// <summary>
        /// temperature is read back from slot 0 as a double.
        /// </summary>
        public  int GetExtCalLastTemp(  out double temperature)
        {
            int rtnValue = 0;
            temperature = 0;
            object[] myArgArray ={ temperature };

            rtnValue = (int) wrapperType.InvokeMember("GetExtCalLastTemp", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            temperature = (double) myArgArray[0];

            return rtnValue;
        }

        /// <summary>
        /// months is read back from slot 0 as an int.
        /// </summary>
        public  int GetExtCalRecommendedInterval(  out int months)
        {
            int rtnValue = 0;
            months = 0;
            object[] myArgArray ={months };

            rtnValue = (int) wrapperType.InvokeMember("GetExtCalRecommendedInterval", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            months = (int) myArgArray[0];

            return rtnValue;
        }

        /// <summary>
        /// The coefficient struct is read from slot 2 and the set count from slot 3. Only one
        /// driver struct is passed, while bufferSize is forwarded unchanged.
        /// </summary>
        public  int GetNormalizationCoefficients(  string channelList,  int bufferSize,  out niRFSA_coefficientInfoMirror coefficientInfo,  out int numberofCoefficientSets)
        {
            int rtnValue = 0;

            coefficientInfo = new niRFSA_coefficientInfoMirror();
            Type ci = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_coefficientInfo");
            object ci_o = Activator.CreateInstance(ci);

            numberofCoefficientSets = 0;
            object[] myArgArray ={ channelList, bufferSize, ci_o, numberofCoefficientSets };

            rtnValue = (int) wrapperType.InvokeMember("GetNormalizationCoefficients", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            coefficientInfo.offset = (double)ci.GetField("offset").GetValue(myArgArray[2]);
            coefficientInfo.gain = (double)ci.GetField("gain").GetValue(myArgArray[2]);
            coefficientInfo.reserved1 = (double)ci.GetField("reserved1").GetValue(myArgArray[2]);
            coefficientInfo.reserved2 = (double)ci.GetField("reserved2").GetValue(myArgArray[2]);
            numberofCoefficientSets = (int) myArgArray[3];

            return rtnValue;
        }

        /// <summary>
        /// Same layout as GetNormalizationCoefficients, but for the driver's scaling member: struct
        /// in slot 2, count in slot 3.
        /// </summary>
        public  int GetScalingCoefficients(  string channelList,  int arraySize,  out niRFSA_coefficientInfoMirror coefficientInfo,  out int numberOfCoefficientSets)
        {
            int rtnValue = 0;

            coefficientInfo = new niRFSA_coefficientInfoMirror();

            Type ci = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSA_coefficientInfo");
            object ci_o = Activator.CreateInstance(ci);

            numberOfCoefficientSets = 0;

            object[] myArgArray ={ channelList, arraySize, ci_o, numberOfCoefficientSets };

            rtnValue = (int) wrapperType.InvokeMember("GetScalingCoefficients", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            coefficientInfo.offset = (double)ci.GetField("offset").GetValue(myArgArray[2]);
            coefficientInfo.gain = (double)ci.GetField("gain").GetValue(myArgArray[2]);
            coefficientInfo.reserved1 = (double)ci.GetField("reserved1").GetValue(myArgArray[2]);
            coefficientInfo.reserved2 = (double)ci.GetField("reserved2").GetValue(myArgArray[2]);
            numberOfCoefficientSets = (int) myArgArray[3];

            return rtnValue;
        }

        /// <summary>
        /// writerHandle is unboxed as uint from slot 1.
        /// </summary>
        public  int GetStreamEndpointHandle(  string streamEndpoint,  out uint writerHandle)
        {
            int rtnValue = 0;
            writerHandle = 0;

            object[] myArgArray ={ streamEndpoint, writerHandle};

            rtnValue = (int) wrapperType.InvokeMember("GetStreamEndpointHandle", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            writerHandle = (uint) myArgArray[1];

            return rtnValue;
        }

        /// <summary>
        /// The call runs on this wrapper's existing driver instance, and the resulting HandleRef is
        /// read back from slot 3.
        /// </summary>
        public  int InitExtCal(  string resourceName,  string password,  string optionstring,  out System.Runtime.InteropServices.HandleRef instrumentHandle)
        {
            int rtnValue = 0;

            instrumentHandle = new HandleRef();
            object[] myArgArray ={resourceName, password, optionstring, instrumentHandle };

            rtnValue = (int) wrapperType.InvokeMember("InitExtCal", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            instrumentHandle = (HandleRef) myArgArray[3];

            return rtnValue;
        }

        /// <summary>
        /// calibrationstep is a raw int.
        /// </summary>
        public  int InitializeCalibrationStep(  int calibrationstep)
        {
             int rtnValue = 0;
            object[] myArgArray ={calibrationstep };

            rtnValue = (int) wrapperType.InvokeMember("InitializeCalibrationStep", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        public  int ResetDevice()
        {
            int rtnValue = 0;
            object[] myArgArray = null;

            rtnValue = (int) wrapperType.InvokeMember("ResetDevice", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Takes a single string argument.
        /// </summary>
        public  int SetCalUserDefinedInfo(  string userdefinedinfo)
        {
            int rtnValue = 0;

            object[] myArgArray ={ userdefinedinfo };

            rtnValue = (int) wrapperType.InvokeMember("SetCalUserDefinedInfo", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// The target is null, so the driver's GetError must be a static member for binding to
        /// succeed. The handle comes from the caller, not from this instance.
        /// </summary>
        public  int GetError(  System.Runtime.InteropServices.HandleRef handle,  int code,  StringBuilder msg)
        {
            int rtnValue = 0;

            object[] myArgArray ={handle, code, msg };

            rtnValue = (int) wrapperType.InvokeMember("GetError", System.Reflection.BindingFlags.InvokeMethod, null, null, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Same static-call shape as GetError. msg is filled in place.
        /// </summary>
        public  int ErrorMessage(  System.Runtime.InteropServices.HandleRef handle,  int code,  StringBuilder msg)
        {
            int rtnValue = 0;

            object[] myArgArray ={ handle, code, msg };

            rtnValue = (int) wrapperType.InvokeMember("ErrorMessage", System.Reflection.BindingFlags.InvokeMethod, null, null, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// The driver's return value, if there is one, is discarded.
        /// </summary>
        public  void Close()
        {
            object[] myArgArray = null;

            wrapperType.InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Forwards to the driver's Dispose. Any result is discarded.
        /// </summary>
        public  void Dispose()
        {
            object[] myArgArray = null;

            wrapperType.InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Writes an int property for one channel. Nothing is returned.
        /// </summary>
        public  void SetInt32(  niRFSAPropertiesMirror propertyId,  string repeatedCapabilityOrChannel,  int val)
        {
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = { t, repeatedCapabilityOrChannel, val };

            wrapperType.InvokeMember("SetInt32", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Overload without a channel name.
        /// </summary>
        public  void SetInt32(  niRFSAPropertiesMirror propertyId,  int val)
        {
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = { t, val };
            wrapperType.InvokeMember("SetInt32", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Unlike most int-returning methods here, the int returned is the property value itself,
        /// not a driver status.
        /// </summary>
        public  int GetInt32(  niRFSAPropertiesMirror propertyId,  string repeatedCapabilityOrChannel)
        {
            int rtnValue = 0;

            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = { t, repeatedCapabilityOrChannel};

            rtnValue = (int) wrapperType.InvokeMember("GetInt32", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Overload without a channel name, which also returns the property value.
        /// </summary>
        public  int GetInt32(  niRFSAPropertiesMirror propertyId)
        {
            int rtnValue = 0;

            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray ={t };

            rtnValue = (int) wrapperType.InvokeMember("GetInt32", System.Reflection.BindingFlags.InvokeMethod, null,wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Writes a double property for one channel.
        /// </summary>
        public  void SetDouble(  niRFSAPropertiesMirror propertyId,  string repeatedCapabilityOrChannel,  double val)
        {
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray ={t, repeatedCapabilityOrChannel, val };

            wrapperType.InvokeMember("SetDouble", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Overload without a channel name.
        /// </summary>
        public  void SetDouble(  niRFSAPropertiesMirror propertyId,  double val)
        {
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = { t, val };

            wrapperType.InvokeMember("SetDouble", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Returns the property value unboxed as double, so a driver return of any other type
        /// throws InvalidCastException.
        /// </summary>
        public  double GetDouble(  niRFSAPropertiesMirror propertyId,  string repeatedCapabilityOrChannel)
        {
            double rtnValue = 0;
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = { t, repeatedCapabilityOrChannel };

            rtnValue = (double) wrapperType.InvokeMember("GetDouble", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Overload without a channel name.
        /// </summary>
        public  double GetDouble(  niRFSAPropertiesMirror propertyId)
        {
            double rtnValue = 0;

            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray ={t };

            rtnValue = (double) wrapperType.InvokeMember("GetDouble", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Writes a bool property for one channel.
        /// </summary>
        public  void SetBoolean(  niRFSAPropertiesMirror propertyId,  string repeatedCapabilityOrChannel,  bool val)
        {
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray ={t, repeatedCapabilityOrChannel, val };

            wrapperType.InvokeMember("SetBoolean", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Overload without a channel name.
        /// </summary>
        public  void SetBoolean(  niRFSAPropertiesMirror propertyId,  bool val)
        {
            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = { t, val };
            wrapperType.InvokeMember("SetBoolean", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
        }

        /// <summary>
        /// Returns the property value unboxed as bool.
        /// </summary>
        public  bool GetBoolean(  niRFSAPropertiesMirror propertyId,  string repeatedCapabilityOrChannel)
        {
            bool rtnValue = false;

            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray = {t, repeatedCapabilityOrChannel };

            rtnValue = (bool) wrapperType.InvokeMember("GetBoolean", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

        /// <summary>
        /// Overload without a channel name. It uses the same Enum.Parse name mapping as every
        /// property accessor.
        /// </summary>
        public  bool GetBoolean(  niRFSAPropertiesMirror propertyId)
        {
            bool rtnValue = false;

            object t= new object();
            string temp = propertyId.ToString ();
            t = Enum.Parse (assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSAProperties"), temp);

            object[] myArgArray ={t };

            rtnValue = (bool) wrapperType.InvokeMember("GetBoolean", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, myArgArray);
            return rtnValue;
        }

    }
}
