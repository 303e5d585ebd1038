/*
 * Exposes the RF signal generator driver class, found in an assembly held by the NIWrapper base,
 * and reaches it only through reflection. Each constructor resolves the driver type by its full
 * name and creates one driver object from its arguments. Every other method packs its parameters
 * into an object array in the driver's order, calls the same-named driver member through
 * InvokeMember and casts the boxed result back. Out parameters are read back from that array after
 * the call, because reflection writes by-reference results into it. The instance methods all act
 * on that single driver object, while the two error helpers at the end call the driver type
 * without it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using System.Reflection.Emit;

using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.TILib.SignalGenerator
{	
	/// <summary>
	/// Relies on the inherited assembly member: it must already hold the driver assembly when a
	/// constructor runs, because the constructor's first step is a type lookup on it.
	/// </summary>
	public class niRFSGWrapper : NIWrapper
	{
	    /// <summary>
	    /// Driver type resolved by full name; every call below goes through it. A member name the
	    /// driver type lacks is only detected at run time, when InvokeMember throws
	    /// MissingMethodException.
	    /// </summary>
	    Type wrapperType = null;
	    /// <summary>
	    /// The one driver instance created by the constructor and used as the InvokeMember target
	    /// by every instance call. It keeps its value after Dispose.
	    /// </summary>
	    object wrapperObject = null;

		/// <summary>
		/// Activator.CreateInstance picks the driver constructor whose parameter types and order
		/// match allValues, here (string, bool, bool). Reordering the array would match no
		/// constructor and throw MissingMethodException.
		/// </summary>
		public niRFSGWrapper (string Resource_Name, bool ID_Query, bool Reset)
		{    
		    object[] allValues ={Resource_Name, ID_Query, Reset};
		    wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSG");
		    wrapperObject = Activator.CreateInstance(wrapperType, allValues);
		}

		/// <summary>
		/// Same as the three-argument constructor with Option_String appended, so CreateInstance
		/// binds the driver's four-parameter constructor instead.
		/// </summary>
		public niRFSGWrapper (string Resource_Name, bool ID_Query, bool Reset, string Option_String)
		{    
		    object[] allValues ={Resource_Name, ID_Query, Reset, Option_String};
		    wrapperType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSG");
		    wrapperObject = Activator.CreateInstance(wrapperType, allValues);
		}
		
		/// <summary>
		/// Invokes a driver member named get_Handle with no arguments and unboxes the result to
		/// HandleRef. That is the type GetError and ErrorMessage take as their first argument.
		/// </summary>
		public  HandleRef get_Handle()
		{
			// Placeholder only; it is overwritten by the call result before being returned.
			HandleRef resultID=new HandleRef();
		    object[] allValues ={};		
		    resultID = (HandleRef)wrapperType.InvokeMember("get_Handle", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return resultID;
		}
		
		/// <summary>
		/// Pattern for every plain driver call below: arguments go into allValues in the driver's
		/// parameter order, and InvokeMember binds by exact, case-sensitive name and by argument
		/// types. The boxed int status is then unboxed, and the initial 0 is never returned on its
		/// own.
		/// </summary>
		public int ConfigureRF(double  Frequency, double  Power_Level){

		    int result = 0;
		    object[] allValues = {Frequency, Power_Level};		
		    // An exception thrown inside the driver does not come back as a status code;
		    // InvokeMember rethrows it wrapped in TargetInvocationException.
		    result = (int)wrapperType.InvokeMember("ConfigureRF", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Generation_Mode is a plain int, so any numeric value reaches the driver unchecked.
		/// </summary>
		public int ConfigureGenerationMode(int  Generation_Mode){

		    int result = 0;
		    object[] allValues = {Generation_Mode};		
		    result = (int)wrapperType.InvokeMember("ConfigureGenerationMode", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// IData and QData are passed as the same array references. Number_Of_Samples travels as
		/// its own argument, and nothing here ties it to the array lengths.
		/// </summary>
		public int WriteArbWaveform(string  Name, int  Number_Of_Samples, double [] IData, double [] QData, bool  More_Data_Pending){

		    int result = 0;
		    object[] allValues = {Name, Number_Of_Samples, IData, QData, More_Data_Pending};		
		    result = (int)wrapperType.InvokeMember("WriteArbWaveform", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Only the waveform name is sent; ClearArbWaveform and ClearAllArbWaveforms below follow
		/// the same one-string and no-argument shapes.
		/// </summary>
		public int SelectArbWaveform(string  Name){

		    int result = 0;
		    object[] allValues = {Name};		
		    result = (int)wrapperType.InvokeMember("SelectArbWaveform", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ClearArbWaveform(string  Name){

		    int result = 0;
		    object[] allValues = {Name};		
		    result = (int)wrapperType.InvokeMember("ClearArbWaveform", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ClearAllArbWaveforms(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("ClearAllArbWaveforms", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Signal_Bandwidth is forwarded as given, with no range check on this side.
		/// </summary>
		public int ConfigureSignalBandwidth(double  Signal_Bandwidth){

		    int result = 0;
		    object[] allValues = {Signal_Bandwidth};		
		    result = (int)wrapperType.InvokeMember("ConfigureSignalBandwidth", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ConfigureSoftwareStartTrigger(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("ConfigureSoftwareStartTrigger", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Edge is an int code rather than a typed enum, so any value is forwarded along with the
		/// Source string.
		/// </summary>
		public int ConfigureDigitalEdgeStartTrigger(string  Source, int  Edge){

		    int result = 0;
		    object[] allValues = {Source, Edge};		
		    result = (int)wrapperType.InvokeMember("ConfigureDigitalEdgeStartTrigger", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int DisableStartTrigger(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("DisableStartTrigger", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Trigger_Identifier is the string key shared by every script-trigger method here,
		/// including SendSoftwareEdgeTrigger, and it is passed through untouched.
		/// </summary>
		public int ConfigureSoftwareScriptTrigger(string  Trigger_Identifier){

		    int result = 0;
		    object[] allValues = {Trigger_Identifier};		
		    result = (int)wrapperType.InvokeMember("ConfigureSoftwareScriptTrigger", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ConfigureDigitalEdgeScriptTrigger(string  Trigger_Identifier, string  Source, int  Edge){

		    int result = 0;
		    object[] allValues = {Trigger_Identifier, Source, Edge};		
		    result = (int)wrapperType.InvokeMember("ConfigureDigitalEdgeScriptTrigger", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int DisableScriptTrigger(string  Trigger_Identifier){

		    int result = 0;
		    object[] allValues = {Trigger_Identifier};		
		    result = (int)wrapperType.InvokeMember("DisableScriptTrigger", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Trigger comes first and Trigger_Identifier second; the array order must follow the
		/// driver's parameter order for binding to succeed.
		/// </summary>
		public int SendSoftwareEdgeTrigger(int  Trigger, string  Trigger_Identifier){

		    int result = 0;
		    object[] allValues = {Trigger, Trigger_Identifier};		
		    result = (int)wrapperType.InvokeMember("SendSoftwareEdgeTrigger", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Signal is an int code; Signal_Identifier and Output_Terminal are forwarded as plain
		/// strings.
		/// </summary>
		public int ExportSignal(int  Signal, string  Signal_Identifier, string  Output_Terminal){

		    int result = 0;
		    object[] allValues = {Signal, Signal_Identifier, Output_Terminal};		
		    result = (int)wrapperType.InvokeMember("ExportSignal", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Source string first, rate second, matching the driver's parameter order.
		/// </summary>
		public int ConfigureRefClock(string  Ref_Clock_Source, double  Ref_Clock_Rate){

		    int result = 0;
		    object[] allValues = {Ref_Clock_Source, Ref_Clock_Rate};		
		    result = (int)wrapperType.InvokeMember("ConfigureRefClock", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ConfigurePXIChassisClk10(string  PXI_Clk_10_Source){

		    int result = 0;
		    object[] allValues = {PXI_Clk_10_Source};		
		    result = (int)wrapperType.InvokeMember("ConfigurePXIChassisClk10", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// The whole script text goes to the driver in one string argument.
		/// </summary>
		public int WriteScript(string  Script){

		    int result = 0;
		    object[] allValues = {Script};		
		    result = (int)wrapperType.InvokeMember("WriteScript", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ConfigureOutputEnabled(bool Output_Enabled){

		    int result = 0;
		    object[] allValues = {Output_Enabled};		
		    result = (int)wrapperType.InvokeMember("ConfigureOutputEnabled", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int Initiate(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("Initiate", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Wraps a driver member with one by-reference boolean result.
		/// </summary>
		public int CheckGenerationStatus (out bool Is_Done){

		    int result = 0;
		    // An out parameter must be assigned before it can be boxed into allValues, so false is
		    // only a placeholder.
		    Is_Done = false;
		    object[] allValues = {Is_Done};		
		    result = (int)wrapperType.InvokeMember("CheckGenerationStatus", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    // Reflection copies a by-reference result back into the same array slot, so the answer
		    // is read from allValues[0]. If the driver leaves the slot unchanged, the caller sees
		    // false.
		    Is_Done = (bool)allValues[0];
		    return result;
		}
		
		public int Abort(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("Abort", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int Commit(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("Commit", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int PerformThermalCorrection(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("PerformThermalCorrection", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// The millisecond limit is forwarded as an int; any timeout behaviour comes from the
		/// driver's status code or exception.
		/// </summary>
		public int WaitUntilSettled(int  Max_Time_Milliseconds){

		    int result = 0;
		    object[] allValues = {Max_Time_Milliseconds};		
		    result = (int)wrapperType.InvokeMember("WaitUntilSettled", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// The name is passed exactly as "reset"; because lookup is case-sensitive it binds only to
		/// a driver member spelled that way.
		/// </summary>
		public int reset(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("reset", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ResetDevice(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("ResetDevice", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Mixed output: one boxed short written back by reflection, and one StringBuilder.
		/// </summary>
		public int self_test (out short Self_Test_Result, StringBuilder Self_Test_Message){

		    int result = 0;
		    Self_Test_Result = 0;
		    // Self_Test_Message is a reference, so text the driver writes into it is visible to
		    // the caller without any read-back.
		    object[] allValues = {Self_Test_Result, Self_Test_Message};		
		    result = (int)wrapperType.InvokeMember("self_test", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    // Unboxing with (short) requires the slot to hold a boxed Int16 exactly; a boxed int
		    // there would throw InvalidCastException rather than convert.
		    Self_Test_Result = (short)allValues[0];
		    return result;
		}
		
		public int SelfCal(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("SelfCal", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Both StringBuilders are filled in place through their references, which is why nothing
		/// is copied back from allValues before returning.
		/// </summary>
		public int revision_query(StringBuilder Instrument_Driver_Revision, StringBuilder Firmware_Revision){

		    int result = 0;
		    object[] allValues = {Instrument_Driver_Revision, Firmware_Revision};		
		    result = (int)wrapperType.InvokeMember("revision_query", BindingFlags.InvokeMethod, null, wrapperObject, allValues);

			return result;
		}
		
		public int QueryArbWaveformCapabilities (out int Max_Number_Waveforms, out int Waveform_Quantum, out int Min_Waveform_Size, out int Max_Waveform_Size){

		    int result = 0;
		    Max_Number_Waveforms = 0;
		    Waveform_Quantum = 0;
		    Min_Waveform_Size = 0;
		    Max_Waveform_Size = 0;
		    // The four placeholders are boxed in the driver's parameter order.
		    object[] allValues = {Max_Number_Waveforms, Waveform_Quantum, Min_Waveform_Size, Max_Waveform_Size};		
		    result = (int)wrapperType.InvokeMember("QueryArbWaveformCapabilities", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    // They are read back from indices 0 to 3 in that same order; swapping two array
		    // positions would swap the values the caller receives.
		    Max_Number_Waveforms = (int)allValues[0]; 
            Waveform_Quantum = (int)allValues[1]; 
            Min_Waveform_Size = (int)allValues[2]; 
            Max_Waveform_Size = (int)allValues[3]; 
		    return result;
		}
		
		/// <summary>
		/// The name and size are forwarded unchanged; sizeInSamples is not checked against
		/// QueryArbWaveformCapabilities here.
		/// </summary>
		public int AllocateArbWaveform(string name, int sizeInSamples){

		    int result = 0;
		    object[] allValues = {name, sizeInSamples};		
		    result = (int)wrapperType.InvokeMember("AllocateArbWaveform", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Both strings are forwarded unchanged, as the driver's first and second arguments.
		/// </summary>
		public int ChangeExternalCalibrationPassword(string oldPassword, string newPassword){

		    int result = 0;
		    object[] allValues = {oldPassword, newPassword};		
		    result = (int)wrapperType.InvokeMember("ChangeExternalCalibrationPassword", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Same shape as ConfigureDigitalEdgeScriptTrigger, with an int level code in place of the
		/// edge code.
		/// </summary>
		public int ConfigureDigitalLevelScriptTrigger(string triggerIdentifier, string source, int level){

		    int result = 0;
		    object[] allValues = {triggerIdentifier, source, level};		
		    result = (int)wrapperType.InvokeMember("ConfigureDigitalLevelScriptTrigger", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// numberOfSamples is forwarded separately from the sbyte array, and nothing here ties it
		/// to the array length.
		/// </summary>
		public int ConfigureDigitalModulationUserDefinedWaveform(int numberOfSamples, sbyte [] userDefinedWaveform){

		    int result = 0;
		    object[] allValues = {numberOfSamples, userDefinedWaveform};		
		    result = (int)wrapperType.InvokeMember("ConfigureDigitalModulationUserDefinedWaveform", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ConfigureIQEnabled(bool iQEnabled){

		    int result = 0;
		    object[] allValues = {iQEnabled};		
		    result = (int)wrapperType.InvokeMember("ConfigureIQEnabled", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// powerLevelType is a raw int, forwarded without mapping.
		/// </summary>
		public int ConfigurePowerLevelType(int powerLevelType){

		    int result = 0;
		    object[] allValues = {powerLevelType};		
		    result = (int)wrapperType.InvokeMember("ConfigurePowerLevelType", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Callers pass local niRFSGPropertiesMirror values, which are not the driver's type, so
		/// each element is translated before the call.
		/// </summary>
		public int CreateConfigurationList(string listName, int numberOfAttributes, niRFSGPropertiesMirror [] configurationListAttributes, bool setAsActiveList){

		    int result = 0;
		    // The driver's own property enum type is resolved by name from the inherited assembly
		    // on every call.
		    Type _mirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		    Array _argument = null;
		    // A null list skips translation and null is forwarded as the argument;
		    // numberOfAttributes is never checked against the array length.
		    if (configurationListAttributes != null)
		    {
		        // Array.CreateInstance gives an array whose element type is the driver enum, so
		        // the argument carries the driver's own type rather than object[].
		        _argument = Array.CreateInstance(_mirroredEnumType, configurationListAttributes.Length);
		        // Each mirror value is converted by name: ToString gives its member name and
		        // Enum.Parse finds that name in the driver enum. A name the driver enum lacks
		        // makes Enum.Parse throw ArgumentException. A mirror value with no name of its own
		        // prints as digits, e.g. "5", which Enum.Parse accepts as the numeric value 5.
		        for (int index = 0; index < configurationListAttributes.Length; index++)
		            _argument.SetValue(Enum.Parse(_mirroredEnumType, configurationListAttributes[index].ToString()), index);
		    }
		                object[] allValues = {listName, numberOfAttributes, _argument, setAsActiveList};		
		    result = (int)wrapperType.InvokeMember("CreateConfigurationList", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Takes only the boolean flag; the list it applies to is whatever the driver currently
		/// holds.
		/// </summary>
		public int CreateConfigurationListStep(bool setAsActiveStep){

		    int result = 0;
		    object[] allValues = {setAsActiveStep};		
		    result = (int)wrapperType.InvokeMember("CreateConfigurationListStep", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Only the list name is sent.
		/// </summary>
		public int DeleteConfigurationList(string listName){

		    int result = 0;
		    object[] allValues = {listName};		
		    result = (int)wrapperType.InvokeMember("DeleteConfigurationList", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int Disable(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("Disable", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// errorCode gets the same placeholder and write-back treatment as the other out
		/// parameters, while errorMessage is filled in place.
		/// </summary>
		public int error_query (out int errorCode, StringBuilder errorMessage){

		    int result = 0;
		    errorCode = 0;
		    object[] allValues = {errorCode, errorMessage};		
		    result = (int)wrapperType.InvokeMember("error_query", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    // The read-back uses slot 0, so errorCode must remain the first array element.
		    errorCode = (int)allValues[0];
		    return result;
		}
		
		/// <summary>
		/// bufferSize is forwarded on its own; nothing here ties it to channelName's capacity.
		/// </summary>
		public int GetChannelName(int index, int bufferSize, StringBuilder channelName){

		    int result = 0;
		    object[] allValues = {index, bufferSize, channelName};		
		    result = (int)wrapperType.InvokeMember("GetChannelName", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int GetExternalCalibrationLastDateAndTime (out int year, out int month, out int day, out int hour, out int minute, out int second){

		    int result = 0;
		    year = 0;
		    month = 0;
		    day = 0;
		    hour = 0;
		    minute = 0;
		    second = 0;
		    // Six placeholders boxed from year down to second.
		    object[] allValues = {year, month, day, hour, minute, second};		
		    result = (int)wrapperType.InvokeMember("GetExternalCalibrationLastDateAndTime", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    // They are unboxed from slots 0 to 5 in the same order, so year comes from slot 0 and
		    // second from slot 5.
		    year = (int)allValues[0];
		    month = (int)allValues[1];
		    day = (int)allValues[2];
		    hour = (int)allValues[3];
		    minute = (int)allValues[4];
		    second = (int)allValues[5];
		    return result;
		}
		
		/// <summary>
		/// attributeID is a raw int, unlike the property accessors below, which take a mirror enum
		/// and translate it.
		/// </summary>
		public int ResetAttribute(string channelName, int attributeID){

		    int result = 0;
		    object[] allValues = {channelName, attributeID};		
		    result = (int)wrapperType.InvokeMember("ResetAttribute", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		public int ResetWithDefaults(){

		    int result = 0;
		    object[] allValues = {};		
		    result = (int)wrapperType.InvokeMember("ResetWithDefaults", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return result;
		}
		
		/// <summary>
		/// Translates an array of local mirror structs into the driver's complex-number type before
		/// sending it.
		/// </summary>
		public int WriteArbWaveformComplexF64(string name, int numberOfSamples, niComplexNumberMirror [] data, bool moreDataPending)
		{
		    int returnValue = 0;
		                // The array type is resolved by name and GetElementType yields its element
		                // type, which is what MirrorCopy.ToDriverArray receives.
		                Type _mirroredStructType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber[]");
		    // Whatever ToDriverArray returns is sent unchanged as the data argument; the call sits
		    // between name/numberOfSamples and moreDataPending.
		    object _argument = MirrorCopy.ToDriverArray(_mirroredStructType.GetElementType(), data);
		    object[] allValues = {name, numberOfSamples, _argument, moreDataPending};
		    returnValue = (int)wrapperType.InvokeMember("WriteArbWaveformComplexF64", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return returnValue;
		}
		
		
		         
		/// <summary>
		/// Same translation as WriteArbWaveformComplexF64 for 16-bit complex data, but with no
		/// moreDataPending flag, so the driver call has three arguments.
		/// </summary>
		public int WriteArbWaveformComplexI16(string name, int numberOfSamples, RfsgNIComplexI16Mirror [] data)
		{
		    int returnValue = 0;
		                Type _mirroredStructType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.RfsgNIComplexI16[]");
		    object _argument = MirrorCopy.ToDriverArray(_mirroredStructType.GetElementType(), data);
		    object[] allValues = {name, numberOfSamples, _argument};
		    returnValue = (int)wrapperType.InvokeMember("WriteArbWaveformComplexI16", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    return returnValue;
		}
		
		
		         
		    /// <summary>
		    /// Forwards to the driver object's Dispose and returns nothing. wrapperType and
		    /// wrapperObject keep their values, so later calls still target the same driver object.
		    /// </summary>
		    public void Dispose()
		    {
		        object[] allValues = {};
		        wrapperType.InvokeMember("Dispose", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		    
		    // get/set APIs
		    public void SetInt32(niRFSGPropertiesMirror propertyId, string repeatedCapabilityOrChannel, int val)
		    {
		        // Each accessor overload converts the mirror property id to the driver enum by
		        // name, exactly as CreateConfigurationList does per element. It then calls the
		        // driver's same-named accessor. This overload sends repeatedCapabilityOrChannel as
		        // the second argument.
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, repeatedCapabilityOrChannel, val};
		        // Any value the driver member returns is discarded, so a failed set surfaces only
		        // as an exception.
		        wrapperType.InvokeMember("SetInt32", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		
		    /// <summary>
		    /// Omits the channel string, so InvokeMember binds the driver overload with one
		    /// parameter fewer.
		    /// </summary>
		    public void SetInt32(niRFSGPropertiesMirror propertyId, int val)
		    {
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, val};
		        wrapperType.InvokeMember("SetInt32", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		
		    public int GetInt32(niRFSGPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
		    {
		        int ret = 0;
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, repeatedCapabilityOrChannel};
		        // Unboxing with (int) requires the driver getter to return a boxed Int32; any
		        // other numeric type throws InvalidCastException instead of converting.
		        ret = (int)wrapperType.InvokeMember("GetInt32", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		        return ret;
		    }
		
		    public int GetInt32(niRFSGPropertiesMirror propertyId)
		    {
		        int ret = 0;
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry};
		        ret = (int)wrapperType.InvokeMember("GetInt32", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		        return ret;
		    }
		
		    /// <summary>
		    /// Same translation and binding as SetInt32, with a double value.
		    /// </summary>
		    public void SetDouble(niRFSGPropertiesMirror propertyId, string repeatedCapabilityOrChannel, double val)
		    {
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, repeatedCapabilityOrChannel, val};
		        wrapperType.InvokeMember("SetDouble", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		    public void SetDouble(niRFSGPropertiesMirror propertyId, double val)
		    {
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, val};
		        wrapperType.InvokeMember("SetDouble", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		
		    public double GetDouble(niRFSGPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
		    {
		        double ret = 0.0;
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, repeatedCapabilityOrChannel};
		        // As with GetInt32, the result must be a boxed double exactly for this unbox to
		        // succeed.
		        ret = (double)wrapperType.InvokeMember("GetDouble", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		        return ret;
		    }
		
		    public double GetDouble(niRFSGPropertiesMirror propertyId)
		    {
		        double ret = 0.0;
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry};
		        ret = (double)wrapperType.InvokeMember("GetDouble", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		        return ret;
		    }
		
		    /// <summary>
		    /// Same translation and binding as SetInt32, with a bool value.
		    /// </summary>
		    public void SetBoolean(niRFSGPropertiesMirror propertyId, string repeatedCapabilityOrChannel, bool val)
		    {
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, repeatedCapabilityOrChannel, val};
		        wrapperType.InvokeMember("SetBoolean", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		
		    public void SetBoolean(niRFSGPropertiesMirror propertyId, bool val)
		    {
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, val};
		        wrapperType.InvokeMember("SetBoolean", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		
		    public bool GetBoolean(niRFSGPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
		    {
		        bool ret = false;
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, repeatedCapabilityOrChannel};
		        // The bool unbox also throws InvalidCastException if the driver returns null or a
		        // non-bool.
		        ret = (bool)wrapperType.InvokeMember("GetBoolean", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		        return ret;
		    }
		
		    public bool GetBoolean(niRFSGPropertiesMirror propertyId)
		    {
		        bool ret = false;
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry};
		        ret = (bool)wrapperType.InvokeMember("GetBoolean", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		        return ret;
		    }
		
		    /// <summary>
		    /// Same translation and binding as SetInt32, with a string value.
		    /// </summary>
		    public void SetString(niRFSGPropertiesMirror propertyId, string repeatedCapabilityOrChannel, string val)
		    {
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, repeatedCapabilityOrChannel, val};
		        wrapperType.InvokeMember("SetString", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		
		    public void SetString(niRFSGPropertiesMirror propertyId, string val)
		    {
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, val};
		        wrapperType.InvokeMember("SetString", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		    }
		
		    public string GetString(niRFSGPropertiesMirror propertyId, string repeatedCapabilityOrChannel)
		    {
		        string ret = "";
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry, repeatedCapabilityOrChannel};
		        // A string cast lets null through, so a null from the driver reaches the caller as
		        // null despite the empty-string initializer.
		        ret = (string)wrapperType.InvokeMember("GetString", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		        return ret;
		    }
		
		    public string GetString(niRFSGPropertiesMirror propertyId)
		    {
		        string ret = "";
		        Type propertyIdMirroredEnumType = assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
		        object enumToNiry = Enum.Parse(propertyIdMirroredEnumType, propertyId.ToString());
		        object[] allValues =  {enumToNiry};
		        ret = (string)wrapperType.InvokeMember("GetString", BindingFlags.InvokeMethod, null, wrapperObject, allValues);
		        return ret;
		    }
		    
		    // Helper Functions
		    public int GetError(HandleRef handle, int code, StringBuilder msg)
		    {
		        int ret = 0;
				object[] allValues = { handle, code, msg };
		        // The target is null, so the member is invoked without an instance. The session is
		        // identified only by the handle argument, such as the value from get_Handle, and
		        // msg is filled in place.
		        ret = (int)wrapperType.InvokeMember("GetError", BindingFlags.InvokeMethod, null, null, allValues);
		        return ret;
		    }
		
		    public int ErrorMessage(HandleRef handle, int code, StringBuilder msg)
		    {
		        int ret = 0;
				object[] allValues = { handle, code, msg };
		        // Same static-style call as GetError, binding the driver member named ErrorMessage
		        // with the same three arguments.
		        ret = (int)wrapperType.InvokeMember("ErrorMessage", BindingFlags.InvokeMethod, null, null, allValues);
		        return ret;
		    }
	}
}
