using RALNOZA.TILib.SignalGenerator;
namespace RALNOZA.TILib.WCNTester
{
    using System;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Reflection;

    /// <summary>
    /// Wraps niRFSG.
    /// All calls are passed by reflection to the niRFSG interop class loaded from the driver assembly.
    /// </summary>
    public class niRFSGWrapper : NIWrapper
    {
        private Type wrapperType;
        private object wrapperObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="niRFSGWrapper"/> class.
        /// <para>
        /// RFSG init function.
        /// </para>
        /// <para>
        /// This function creates a new RFSG instrument driver session 
        /// and performs the following initialization actions:
        /// </para>
        /// <para>
        /// a. Opens a session to the RF Signal Generator
        /// </para>
        /// <para>
        /// b. Configures the instrument based on the  specified
        /// default setup option
        /// </para>
        /// <para>
        /// c. Queries the instrument ID and checks for valid
        /// instrument 
        /// </para>
        /// <para>
        /// d. Places the instrument in a quiescent state 
        /// by aborting the generation and clearing any previously 
        /// configured script or waveforms.
        /// </para>
        /// <para>
        /// This function also returns a new RFSG instrument driver
        /// session, that is the <see cref="get_Handle"/>.
        /// </para>
        /// </summary>
        /// <param name="Resource_Name">Resource_Name</param>
        /// <param name="ID_Query">ID_Query</param>
        /// <param name="Reset">Reset</param>
        public niRFSGWrapper(string Resource_Name ,bool ID_Query ,bool Reset )
        {
            object[] initArgs ={Resource_Name ,ID_Query ,Reset };
            // The driver type is resolved by full name from the assembly loaded at run time; if
            // the name is not found GetType returns null and the next line throws.
            this.wrapperType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSG");
			// The argument count and types select the driver constructor, so this overload binds
			// to the three-parameter constructor of niRFSG.
			this.wrapperObject=Activator.CreateInstance(this.wrapperType, initArgs);

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="niRFSGWrapper"/> class.
        /// <para>
        /// RFSG init function.
        /// </para>
        /// <para>
        /// This function creates a new RFSG instrument driver session 
        /// and performs the following initialization actions:
        /// </para>
        /// <para>
        /// a. Opens a session to the RF Signal Generator
        /// </para>
        /// <para>
        /// b. Configures the instrument based on the  specified
        /// default setup option
        /// </para>
        /// <para>
        /// c. Queries the instrument ID and checks for valid
        /// instrument 
        /// </para>
        /// <para>
        /// d. Places the instrument in a quiescent state 
        /// by aborting the generation and clearing any previously 
        /// configured script or waveforms.
        /// </para>
        /// <para>
        /// This function also returns a new RFSG instrument driver
        /// session, that is the <see cref="get_Handle"/>.
        /// </para>
        /// </summary>
        /// <param name="Resource_Name">Resource_Name</param>
        /// <param name="ID_Query">ID_Query</param>
        /// <param name="Reset">Reset</param>
        /// <param name="Option_String">Option_String</param>
        public niRFSGWrapper(string Resource_Name ,bool ID_Query ,bool Reset ,string Option_String )
        {
            object[] initArgs ={Resource_Name ,ID_Query ,Reset ,Option_String };
            // Same as the three-argument constructor, but the four arguments bind to the driver
            // constructor that also takes an option string.
            this.wrapperType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSG");
			this.wrapperObject=Activator.CreateInstance(this.wrapperType, initArgs);

        }

       public HandleRef get_Handle()
        {
			HandleRef returnValue=default(HandleRef);
			object[] args=null;
            // InvokeMember with InvokeMethod calls the accessor method by name; the result is
            // unboxed as HandleRef, which every handle-taking error call below expects.
            returnValue=(HandleRef)this.wrapperType.InvokeMember("get_Handle", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure RF Attributes  
        /// this function configures the most commonly configured properties
        /// of a vector signal generator.
        /// </summary>
        /// <param name="Frequency">Frequency</param>
        /// <param name="Power_Level">Power_Level</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureRF/</returns>
        public int ConfigureRF(double Frequency ,double Power_Level )
        {
            int returnValue=0;
			object[] args={Frequency ,Power_Level };
            // Every pass-through method follows this pattern: arguments are boxed in the driver's
            // parameter order and the boxed int result is the driver's status code, returned
            // unchanged without checking.
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureRF", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Generation Mode  
        /// this function configures the generation mode attribute.
        /// </summary>
        /// <param name="Generation_Mode">Generation_Mode</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureGenerationMode/</returns>
        public int ConfigureGenerationMode(int Generation_Mode )
        {
            int returnValue=0;
			object[] args={Generation_Mode };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureGenerationMode", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Write Arbitrary Waveform I Q  
        /// this function creates and allocates a named arbitrary waveform
        /// based on the passed in I and Q data.  The I and Q array lengths
        /// must be equal.
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="Number_Of_Samples">Number_Of_Samples</param>
        /// <param name="IData">IData</param>
        /// <param name="QData">QData</param>
        /// <param name="More_Data_Pending">More_Data_Pending</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_WriteArbWaveformI_Q/</returns>
        public int WriteArbWaveform(string Name ,int Number_Of_Samples ,double[] IData ,double[] QData ,
            bool More_Data_Pending )
        {
            int returnValue=0;
			object[] args={Name ,Number_Of_Samples ,IData ,QData ,More_Data_Pending };
            returnValue=(int)this.wrapperType.InvokeMember("WriteArbWaveform", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Select Arbitrary Waveform  
        /// this function configures the generator to generatethe waveform named Name.
        /// </summary>
        /// <param name="Name">Name</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_SelectArbWaveform/</returns>
        public int SelectArbWaveform(string Name )
        {
            int returnValue=0;
			object[] args={Name };
            returnValue=(int)this.wrapperType.InvokeMember("SelectArbWaveform", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Clear Arb Waveform  
        /// this function deallocates the memory for the arb
        /// waveform named Name.
        /// </summary>
        /// <param name="Name">Name</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ClearArbWaveform/</returns>
        public int ClearArbWaveform(string Name )
        {
            int returnValue=0;
			object[] args={Name };
            returnValue=(int)this.wrapperType.InvokeMember("ClearArbWaveform", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Clear All Arb Waveforms  
        /// This function deallocates the memory for all the named
        /// waveforms currently allocated on the instrument.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ClearAllArbWaveforms/</returns>
        public int ClearAllArbWaveforms()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("ClearAllArbWaveforms", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Signal Bandwidth  
        /// this function sets the signal bandwidth attribute.
        /// </summary>
        /// <param name="Signal_Bandwidth">Signal_Bandwidth</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureSignalBandwidth/</returns>
        public int ConfigureSignalBandwidth(double Signal_Bandwidth )
        {
            int returnValue=0;
			object[] args={Signal_Bandwidth };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureSignalBandwidth", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Software Start Trigger  
        /// this function configures the start trigger of the RFSG
        /// session to be a software trigger.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureSoftwareStartTrigger/</returns>
        public int ConfigureSoftwareStartTrigger()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureSoftwareStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Digital Edge Start Trigger  
        /// this function configures the start trigger of the RFSG
        /// session to be either an exported trigger or
        /// any started trigger source.  This trigger is a signal
        /// that is sent to each script during a Start() call.
        /// If the script trigger is desired to be sent twice, just
        /// call this function twice with the same arguments.
        /// </summary>
        /// <param name="Source">Source</param>
        /// <param name="Edge">Edge</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureDigitalEdgeStartTrigger/</returns>
        public int ConfigureDigitalEdgeStartTrigger(string Source ,int Edge )
        {
            int returnValue=0;
			object[] args={Source ,Edge };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureDigitalEdgeStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Disable Start Trigger  
        /// this function disables the start trigger for this session.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_DisableStartTrigger/</returns>
        public int DisableStartTrigger()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("DisableStartTrigger", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Software Script Trigger  
        /// this function configures the script trigger of the RFSG
        /// session to be a software trigger.  Note, a Script
        /// trigger is a trigger received by a script to
        /// advance to the next step in its list.
        /// </summary>
        /// <param name="Trigger_Identifier">Trigger_Identifier</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureSoftwareScriptTrigger/</returns>
        public int ConfigureSoftwareScriptTrigger(string Trigger_Identifier )
        {
            int returnValue=0;
			object[] args={Trigger_Identifier };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureSoftwareScriptTrigger", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Digital Edge Script Trigger  
        /// this function configures the Script trigger of the RFSG
        /// session to be either an exported trigger line or
        /// any started trigger source.  This trigger is a signal
        /// that is sent to each Script during its
        /// current list step, to advance the Script to its
        /// next step.  This function MAY be called twice, for
        /// a particular script trigger, in order to receive two
        /// Script triggers per Start() call.  Use must use
        /// a different trigger identifier each time.
        /// </summary>
        /// <param name="Trigger_Identifier">Trigger_Identifier</param>
        /// <param name="Source">Source</param>
        /// <param name="Edge">Edge</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureDigitalEdgeScriptTrigger/</returns>
        public int ConfigureDigitalEdgeScriptTrigger(string Trigger_Identifier ,string Source ,int Edge )
        {
            int returnValue=0;
			object[] args={Trigger_Identifier ,Source ,Edge };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureDigitalEdgeScriptTrigger", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Disable Script Trigger  
        /// this function disables the script trigger for this session.
        /// </summary>
        /// <param name="Trigger_Identifier">Trigger_Identifier</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_DisableScriptTrigger/</returns>
        public int DisableScriptTrigger(string Trigger_Identifier )
        {
            int returnValue=0;
			object[] args={Trigger_Identifier };
            returnValue=(int)this.wrapperType.InvokeMember("DisableScriptTrigger", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Send Software Edge Trigger  
        /// this function asserts the Software trigger
        /// of the passed in type to occur on the sessions
        /// configured trigger source.
        /// </summary>
        /// <param name="Trigger">Trigger</param>
        /// <param name="Trigger_Identifier">Trigger_Identifier</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_SendSoftwareEdgeTrigger/</returns>
        public int SendSoftwareEdgeTrigger(int Trigger ,string Trigger_Identifier )
        {
            int returnValue=0;
			object[] args={Trigger ,Trigger_Identifier };
            returnValue=(int)this.wrapperType.InvokeMember("SendSoftwareEdgeTrigger", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Export Signal  
        /// this function routes a signal that the RFSG generates to a
        /// specified terminal.
        /// </summary>
        /// <param name="Signal">Signal</param>
        /// <param name="Signal_Identifier">Signal_Identifier</param>
        /// <param name="Output_Terminal">Output_Terminal</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ExportSignal/</returns>
        public int ExportSignal(int Signal ,string Signal_Identifier ,string Output_Terminal )
        {
            int returnValue=0;
			object[] args={Signal ,Signal_Identifier ,Output_Terminal };
            returnValue=(int)this.wrapperType.InvokeMember("ExportSignal", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Reference Clock  
        /// this function configures the reference clock source and conditions 
        /// the circuitry for proper operation.
        /// </summary>
        /// <param name="Ref_Clock_Source">Ref_Clock_Source</param>
        /// <param name="Ref_Clock_Rate">Ref_Clock_Rate</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureRefClock/</returns>
        public int ConfigureRefClock(string Ref_Clock_Source ,double Ref_Clock_Rate )
        {
            int returnValue=0;
			object[] args={Ref_Clock_Source ,Ref_Clock_Rate };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureRefClock", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure PXI Chassis Clk 10  
        /// this function configures the PXI clk 10 backplane source
        /// to be on chassis source or on a common chassis source.
        /// </summary>
        /// <param name="PXI_Clk_10_Source">PXI_Clk_10_Source</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigurePXIChassisClk10/</returns>
        public int ConfigurePXIChassisClk10(string PXI_Clk_10_Source )
        {
            int returnValue=0;
			object[] args={PXI_Clk_10_Source };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigurePXIChassisClk10", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Write Script  
        /// this function creates and allocates a named script
        /// </summary>
        /// <param name="Script">Script</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_WriteScript/</returns>
        public int WriteScript(string Script )
        {
            int returnValue=0;
			object[] args={Script };
            returnValue=(int)this.wrapperType.InvokeMember("WriteScript", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Output Enabled  
        /// this function enables or disables the RF output.
        /// </summary>
        /// <param name="Output_Enabled">Output_Enabled</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureOutputEnabled/</returns>
        public int ConfigureOutputEnabled(bool Output_Enabled )
        {
            int returnValue=0;
			object[] args={Output_Enabled };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureOutputEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Initiate  
        /// this function initiates signal generation.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_Initiate/</returns>
        public int Initiate()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("Initiate", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Check Generation Status  
        /// this function returns the generation status of the instrument.
        /// </summary>
        /// <param name="Is_Done">Check to see if signal generation has finished normally.</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_CheckGenerationStatus/</returns>
        public int CheckGenerationStatus(out bool Is_Done )
        {
            int returnValue=0;
            Is_Done=false;
			// The out parameter is passed in through the args array; InvokeMember writes the
			// by-reference result back into args[0], which is read after the call, so the local
			// initial value is only a placeholder the compiler requires.
			object[] args={Is_Done };
            returnValue=(int)this.wrapperType.InvokeMember("CheckGenerationStatus", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            // Reading from args rather than from Is_Done is required: the boxed copy in args is
            // what the driver updates, and the local variable is never changed by the call.
            Is_Done=(bool)args[0];
            return returnValue;
        }

        /// <summary>
        /// Abort  
        /// this function aborts an RF generation and returns 
        /// the instrument to the Idle state
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_Abort/</returns>
        public int Abort()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("Abort", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Commit  
        /// this function commits the properties configured to the 
        /// the device.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_Commit/</returns>
        public int Commit()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("Commit", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Perform Thermal Correction  
        /// this function does a thermal correction.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_PerformThermalCorrection/</returns>
        public int PerformThermalCorrection()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("PerformThermalCorrection", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Wait Until Settled  
        /// this function blocks until the instrument device is settled or the max_time_ms is exceeded.
        /// </summary>
        /// <param name="Max_Time_Milliseconds">Max_Time_Milliseconds</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_WaitUntilSettled/</returns>
        public int WaitUntilSettled(int Max_Time_Milliseconds )
        {
            int returnValue=0;
			object[] args={Max_Time_Milliseconds };
            returnValue=(int)this.wrapperType.InvokeMember("WaitUntilSettled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// reset attribute values and session properties  
        /// This function resets the inherent capabilities (attribute values and session properties)
        /// for the specified session or individual channel.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_reset/</returns>
        public int reset()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("reset", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Reset Device  
        /// this function returns the instrument to the 
        /// state it was in when it was first initialized.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ResetDevice/</returns>
        public int ResetDevice()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("ResetDevice", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// self test device  
        /// this function runs the instrument's self-test routine and returns
        /// the test result(s)
        /// </summary>
        /// <param name="Self_Test_Result">Self_Test_Result</param>
        /// <param name="Self_Test_Message">Self_Test_Message</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_self_test/</returns>
        public int self_test(out short Self_Test_Result ,System.Text.StringBuilder Self_Test_Message )
        {
            int returnValue=0;
            Self_Test_Result=0;
			// Only Self_Test_Result is copied back from args; Self_Test_Message is a StringBuilder
			// the driver fills in place, so the caller must pass one with enough capacity.
			object[] args={Self_Test_Result ,Self_Test_Message };
            returnValue=(int)this.wrapperType.InvokeMember("self_test", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            Self_Test_Result=(short)args[0];
            return returnValue;
        }

        /// <summary>
        /// self calibration device  
        /// this function runs the instrument's self-calibration routine and returns
        /// the validation result(s)
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_SelfCal/</returns>
        public int SelfCal()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("SelfCal", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Revision query function  
        /// This function returns the driver and instrument firmware revisions.
        /// </summary>
        /// <param name="Instrument_Driver_Revision">Instrument_Driver_Revision</param>
        /// <param name="Firmware_Revision">Firmware_Revision</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_revision_query/</returns>
        public int revision_query(System.Text.StringBuilder Instrument_Driver_Revision ,System.Text.StringBuilder Firmware_Revision )
        {
            int returnValue=0;
			object[] args={Instrument_Driver_Revision ,Firmware_Revision };
            returnValue=(int)this.wrapperType.InvokeMember("revision_query", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Query Arb Waveform Capabilities  
        /// this function returns the arb waveform capabilities of the
        /// device driver session.  The arb capabilities include the waveform
        /// quantum as well as limits and default values for waveform creation.
        /// </summary>
        /// <param name="Max_Number_Waveforms">Max_Number_Waveforms</param>
        /// <param name="Waveform_Quantum">Waveform_Quantum</param>
        /// <param name="Min_Waveform_Size">Min_Waveform_Size</param>
        /// <param name="Max_Waveform_Size">Max_Waveform_Size</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/Query_Arb_Waveform_Capabilities/</returns>
        public int QueryArbWaveformCapabilities(out int Max_Number_Waveforms ,out int Waveform_Quantum ,out int 
            Min_Waveform_Size ,out int Max_Waveform_Size )
        {
            int returnValue=0;
            Max_Number_Waveforms=0;
            Waveform_Quantum=0;
            Min_Waveform_Size=0;
            Max_Waveform_Size=0;
			// The four out values are boxed into args in this order and read back by index below,
			// so the order here must match the driver method's parameter order and the indexes
			// that follow.
			object[] args={Max_Number_Waveforms ,Waveform_Quantum ,Min_Waveform_Size ,Max_Waveform_Size };
            returnValue=(int)this.wrapperType.InvokeMember("QueryArbWaveformCapabilities", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            // Each out value is unboxed from args after the call; the casts assume the driver
            // writes back an int in each slot.
            Max_Number_Waveforms=(int)args[0];
            Waveform_Quantum=(int)args[1];
            Min_Waveform_Size=(int)args[2];
            Max_Waveform_Size=(int)args[3];
            return returnValue;
        }

        /// <summary>
        /// Allocate Arb Waveform  
        /// this function allocates a named arb waveform of the
        /// given size in samples on the device.
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="sizeInSamples">sizeInSamples</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/Allocate_Arb_Waveform/</returns>
        public int AllocateArbWaveform(string name ,int sizeInSamples )
        {
            int returnValue=0;
			object[] args={name ,sizeInSamples };
            returnValue=(int)this.wrapperType.InvokeMember("AllocateArbWaveform", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Change External Calibration Password  
        /// Changes the existing password for external calibration.  New password length must be less than or equal to
        /// RFSG_MAX_PASSWORD_LENGTH.
        /// </summary>
        /// <param name="oldPassword">oldPassword</param>
        /// <param name="newPassword">newPassword</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ChangeExternalCalibrationPassword/</returns>
        public int ChangeExternalCalibrationPassword(string oldPassword ,string newPassword )
        {
            int returnValue=0;
			object[] args={oldPassword ,newPassword };
            returnValue=(int)this.wrapperType.InvokeMember("ChangeExternalCalibrationPassword", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Digital Level Script Trigger  
        /// This function configures the Script trigger of the RFSG session to be either an exported
        /// trigger line or any started trigger source. This trigger is a signal that is sent to each
        /// Script during its current list step, to advance the Script to its next step. 
        /// 
        /// 
        /// This function may be called multiple times for the same script trigger using different
        /// sources in order to register multiple expected script triggers per Start() call. Use a
        /// different trigger identifier each time.
        /// </summary>
        /// <param name="triggerIdentifier">triggerIdentifier</param>
        /// <param name="source">source</param>
        /// <param name="level">level</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureDigitalLevelScriptTrigger/</returns>
        public int ConfigureDigitalLevelScriptTrigger(string triggerIdentifier ,string source ,int level )
        {
            int returnValue=0;
			object[] args={triggerIdentifier ,source ,level };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureDigitalLevelScriptTrigger", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Digital Modulation User Defined Waveform  
        /// This function configures the user-defined digital modulation array for the designated generation path. Use
        /// niRFSG_ConfigureDigitalModulationWaveformType to select this waveform as the digital modulation type.
        /// </summary>
        /// <param name="numberOfSamples">numberOfSamples</param>
        /// <param name="userDefinedWaveform">userDefinedWaveform</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureDigitalModulationUserDefinedWaveform/</returns>
        public int ConfigureDigitalModulationUserDefinedWaveform(int numberOfSamples ,sbyte[] userDefinedWaveform )
        {
            int returnValue=0;
			object[] args={numberOfSamples ,userDefinedWaveform };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureDigitalModulationUserDefinedWaveform", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure IQ Enabled  
        /// This function enables or disables the I and Q data generation.
        /// </summary>
        /// <param name="iQEnabled">iQEnabled</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigureIQEnabled/</returns>
        public int ConfigureIQEnabled(bool iQEnabled )
        {
            int returnValue=0;
			object[] args={iQEnabled };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigureIQEnabled", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Configure Power Level  Type  
        /// This function configures the value of niRFSG_PROPERTY_POWER_LEVEL_TYPE
        /// </summary>
        /// <param name="powerLevelType">powerLevelType</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ConfigurePowerLevelType/</returns>
        public int ConfigurePowerLevelType(int powerLevelType )
        {
            int returnValue=0;
			object[] args={powerLevelType };
            returnValue=(int)this.wrapperType.InvokeMember("ConfigurePowerLevelType", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Create Configuration List  
        /// this function creates a configuration list and optionally sets that
        /// list to be the list used on initiate.  
        /// 
        /// 
        /// Valid Configuration List Attributes
        /// 
        /// 
        /// Frequency
        /// Power Level
        /// Signal Bandwidth
        /// Arb Waveform
        /// Digital Modulation User-Defined Waveform
        /// DUC
        /// DUC Gain Adjustment Type
        /// DUC Custom Gain Adjustment Type
        /// DUC Custom Gain
        /// DUC Frequency Translation Enabled
        /// DUC Oversampling
        /// DUC Frequency Translation Bypass Phase Adjust
        /// DUC Advanced Stream Enabled
        /// DUC Advanced Stream Rate
        /// DUC Advanced Interpolation Rate
        /// DUC Advanced Custom FIR Coefficients
        /// Digital Modulation Type
        /// Modulation Order
        /// Symbol Rate
        /// Data Mapping
        /// Modulation Bit Order
        /// Mapping Array
        /// Pre Filter
        /// Root Raised Cosine Filter Starting Phase
        /// Root Raised Cosine Filter Parameters
        /// FSK Deviation
        /// MSK Type
        /// MSK BT
        /// GMSK BT
        /// 16 SQ Gray Mapping Table
        /// 16 SQ Pre Filter
        /// 16 SQ Root Raised Cosine Filter Starting Phase
        /// 16 SQ Root Raised Cosine Filter Parameters
        /// Override PXIe Chassis Validation
        /// IQ Enabled
        /// Digital Modulation Enabled
        /// PA
        /// Middlestep Domain
        /// Middlestep Transition Time
        /// Lead Time
        /// Lag Time
        /// Multistep Length
        /// Multistep Step DWELLs
        /// Multistep Step Frequency
        /// Multistep Step Power Level
        /// Multistep Step PA Enabled
        /// Multistep Step IQ Rate
        /// Multistep Step RTSA Bandwidth
        /// Multistep Step RF In Power Threshold
        /// Loop Gain
        /// ALC Enabled
        /// ALC Power Level
        /// ALC Step Frequency
        /// ALC Measurement Delay
        /// ALC Pilot Tone Enabled
        /// ALC Pilot Tone Frequency
        /// ALC Pilot Tone Level
        /// Power Level Type
        /// Pad One Control
        /// Pad Two Control
        /// Pad Figure Of Merit
        /// PXIe Clock Out
        /// Power Down Guard Time
        /// RTSA Reference Level
        /// RTSA Maximum Input Frequency
        /// RTSA Selected Port
        /// RTSA RF In Power Threshold
        /// Coupled Usage
        /// Frequency Translation Bypass Mode
        /// pXIe Clk Mix Output Mode
        /// </summary>
        /// <param name="listName">listName</param>
        /// <param name="numberOfAttributes">numberOfAttributes</param>
        /// <param name="configurationListAttributes">configurationListAttributes</param>
        /// <param name="setAsActiveList">setAsActiveList</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_CreateConfigurationList/</returns>
        public int CreateConfigurationList(string listName ,int numberOfAttributes ,
            niRFSGPropertiesMirror[] configurationListAttributes ,bool setAsActiveList )
        {
            int returnValue=0;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            // numberOfAttributes is passed through unchanged and is not checked against this
            // array's length, so the caller must keep the two consistent.
            var configurationListAttributes2=Array.CreateInstance(enumType, configurationListAttributes.Length);
            for(int i=0; i < configurationListAttributes.Length; i++)
                configurationListAttributes2.SetValue(Enum.Parse(enumType, configurationListAttributes[i].ToString()), i);

			object[] args={listName ,numberOfAttributes ,configurationListAttributes2 ,setAsActiveList };
            returnValue=(int)this.wrapperType.InvokeMember("CreateConfigurationList", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Create Configuration List Step  
        /// this function creates a configuration list step and optionally sets that
        /// list step to be the list used on initiate.  
        /// </summary>
        /// <param name="setAsActiveStep">setAsActiveStep</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_CreateConfigurationListStep/</returns>
        public int CreateConfigurationListStep(bool setAsActiveStep )
        {
            int returnValue=0;
			object[] args={setAsActiveStep };
            returnValue=(int)this.wrapperType.InvokeMember("CreateConfigurationListStep", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Delete Configuration List  
        /// this function deletes a configuration list from the instrument.  
        /// </summary>
        /// <param name="listName">listName</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_DeleteConfigurationList/</returns>
        public int DeleteConfigurationList(string listName )
        {
            int returnValue=0;
			object[] args={listName };
            returnValue=(int)this.wrapperType.InvokeMember("DeleteConfigurationList", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Disable  
        /// this function aborts generation disables IQ generation,
        /// and then disables RF output
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_Disable/</returns>
        public int Disable()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("Disable", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// error query function  
        /// This function reads an error code and a message from the instruments error queue.
        /// </summary>
        /// <param name="errorCode">errorCode</param>
        /// <param name="errorMessage">errorMessage</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_error_query/</returns>
        public int error_query(out int errorCode ,System.Text.StringBuilder errorMessage )
        {
            int returnValue=0;
            errorCode=0;
			// errorCode comes back through args[0]; errorMessage is a StringBuilder that the
			// driver fills in place and is not copied back.
			object[] args={errorCode ,errorMessage };
            returnValue=(int)this.wrapperType.InvokeMember("error_query", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            errorCode=(int)args[0];
            return returnValue;
        }

        /// <summary>
        /// Get Channel Name  
        /// Returns the name for the given index.  The instrument is always index 0.  All channel names are concatenated together in
        /// a comma separated list and stored in channelName up to the bufferSize
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="bufferSize">bufferSize</param>
        /// <param name="channelName">channelName</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_GetChannelName/</returns>
        public int GetChannelName(int index ,int bufferSize ,System.Text.StringBuilder channelName )
        {
            int returnValue=0;
			object[] args={index ,bufferSize ,channelName };
            returnValue=(int)this.wrapperType.InvokeMember("GetChannelName", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Get External Calibration Last Date And Time  
        /// Returns the date and time in meaningful units.  Units that are not applicable (say when there's no last date known) will be set to 0.
        /// </summary>
        /// <param name="year">year</param>
        /// <param name="month">month</param>
        /// <param name="day">day</param>
        /// <param name="hour">hour</param>
        /// <param name="minute">minute</param>
        /// <param name="second">second</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_GetExternalCalibrationLastDateAndTime/</returns>
        public int GetExternalCalibrationLastDateAndTime(out int year ,out int month ,out int day ,
            out int hour ,out int minute ,out int second )
        {
            int returnValue=0;
            year=0;
            month=0;
            day=0;
            hour=0;
            minute=0;
            second=0;
			// The six outputs are read back from args by position, so this order must stay year,
			// month, day, hour, minute, second to match the indexes below.
			object[] args={year ,month ,day ,hour ,minute ,second };
            returnValue=(int)this.wrapperType.InvokeMember("GetExternalCalibrationLastDateAndTime", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            year=(int)args[0];
            month=(int)args[1];
            day=(int)args[2];
            hour=(int)args[3];
            minute=(int)args[4];
            second=(int)args[5];
            return returnValue;
        }

        /// <summary>
        /// Reset Attribute  
        /// This function resets the value of an attribute.
        /// </summary>
        /// <param name="channelName">channelName</param>
        /// <param name="attributeID">attributeID</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_ResetAttribute/</returns>
        public int ResetAttribute(string channelName ,int attributeID )
        {
            int returnValue=0;
			object[] args={channelName ,attributeID };
            returnValue=(int)this.wrapperType.InvokeMember("ResetAttribute", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Reset With Defaults Function  
        /// This function performs the following initialization actions:
        /// a.  Resets the instrument to a known state, and sends initialization commands to the instrument.  The initialization commands set instrument settings such as Headers Off, Short Command form, and Data Transfer Binary to the state necessary for the operation of the instrument driver.
        /// b.  Applies default settings for the Frequency, Arb Waveform, Signal Bandwidth, and Power Level Enabled attributes.
        /// </summary>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/Reset_With_Defaults/</returns>
        public int ResetWithDefaults()
        {
            int returnValue=0;
			object[] args=null;
            returnValue=(int)this.wrapperType.InvokeMember("ResetWithDefaults", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Write Arb Waveform Complex F64  
        /// This function creates and allocates a named arbitrary waveform based on the passed in I and Q data.
        /// The I and Q array lengths must be equal.
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="numberOfSamples">numberOfSamples</param>
        /// <param name="data">data</param>
        /// <param name="moreDataPending">moreDataPending</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_WriteArbWaveformComplexF64/</returns>
        public int WriteArbWaveformComplexF64(string name ,int numberOfSamples ,
            niComplexNumberMirror[] data ,bool moreDataPending )
        {
            int returnValue=0;
            // The driver's complex type is only known at run time, so the mirror values are
            // converted element by element into an array of that type; an empty data array yields
            // an empty driver array.
            var numberMirror=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niComplexNumber");
            var enumArray=Array.CreateInstance(numberMirror, data.Length);
            for(int i=0; i < data.Length; i++){
                // niComplexNumber is a value type in the driver assembly, so each element is built
                // through reflection and its Real and Imaginary fields are set by name; renaming
                // either field in the mirror type does not affect this, but the driver's field
                // names must stay "Real" and "Imaginary".
                var instanceOfType=Activator.CreateInstance(numberMirror);
                numberMirror.GetField("Real").SetValue(instanceOfType, data[i].Real);
                numberMirror.GetField("Imaginary").SetValue(instanceOfType, data[i].Imaginary);
                // SetValue boxes a copy of the filled struct into the array, so the fields must be
                // set on instanceOfType before this line; setting them afterwards would change
                // only the local box.
                enumArray.SetValue(instanceOfType, i);
    }

			object[] args={name ,numberOfSamples ,enumArray ,moreDataPending };
            returnValue=(int)this.wrapperType.InvokeMember("WriteArbWaveformComplexF64", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            // InvokeMember copies any by-reference results back into the args array, so the
            // waveform array is read from args[2] rather than from enumArray in case the driver
            // replaced the reference.
            var dataOutput=(Array)args[2];
            for(int i=0; i < data.Length; i++)
                {
                // The samples are copied back into the caller's data array, so after this call
                // data holds whatever the driver left in the marshalled array, not necessarily
                // what the caller passed in.
                data[i].Real=(double)numberMirror.GetField("Real").GetValue(dataOutput.GetValue(i));
                data[i].Imaginary=(double)numberMirror.GetField("Imaginary").GetValue(dataOutput.GetValue(i));
                }
            return returnValue;
        }

        /// <summary>
        /// Write Arb Waveform Complex I16  
        /// This function creates and allocates a named arbitrary waveform based
        /// on the passed in I and Q data.
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="numberOfSamples">numberOfSamples</param>
        /// <param name="data">data</param>
        /// <returns>http://zone.ni.com/reference/en-XX/help/370980E-01/rfsghelp/niRFSG_WriteArbWaveformComplexI16/</returns>
        public int WriteArbWaveformComplexI16(string name ,int numberOfSamples ,RfsgNIComplexI16Mirror[] data )
        {
            int returnValue=0;
            var numberMirror=assembly.GetType("NationalInstruments.ModularInstruments.Interop.RfsgNIComplexI16");
            var enumArray=Array.CreateInstance(numberMirror, data.Length);
            for(int i=0; i < data.Length; i++)
                {
                var instanceOfType=Activator.CreateInstance(numberMirror);
                numberMirror.GetField("Real").SetValue(instanceOfType, data[i].Real);
                numberMirror.GetField("Imaginary").SetValue(instanceOfType, data[i].Imaginary);
                enumArray.SetValue(instanceOfType, i);
                }

			object[] args={name ,numberOfSamples ,enumArray };
            returnValue=(int)this.wrapperType.InvokeMember("WriteArbWaveformComplexI16", System.Reflection.BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Dispose  
        /// in order to clear all the allocated memory for all the channels and free all of the resources used by the driver.
        /// </summary>
        public void Dispose()
        {
			object[] args=null;
			// The return value of the driver's Dispose is ignored; after this call the wrapped
			// session should not be used by any other member of this class.
			wrapperType.InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, wrapperObject, args);
        }

        /// <summary>
        /// SetAttributeInt32  
        /// This function sets the value of a property.
        /// <para>
        /// Use this function to set or change attribute values. 
        /// </para>
        /// <para>
        /// This function can be used in with both the property node and invoke node. 
        /// If the property node specification is used for setting multiple repeated capabilities, 
        /// then the first specified channel is used.   
        /// </para>
        /// <para>
        /// If NULL or empty string is passed in for  
        /// RepeatedCapabilityOrChannel, attribute value is set for the RFSG session, 
        /// you can use the appropriate APIs to set specific channel attribute values.
        /// </para>
        /// </summary>
        /// <param name="propertyId">Specifies which property to set.</param>
        /// <param name="repeatedCapabilityOrChannel">Specifies name of channel to be used to set property.</param>
        /// <param name="val">Indicates the value to which the driver sets the property.</param>
        public void SetInt32(niRFSGPropertiesMirror propertyId ,string repeatedCapabilityOrChannel ,
            int val )
        {
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            // The property is matched by name between the mirror enum and the driver enum; a
            // mirror member with no same-named driver member makes Enum.Parse throw before the
            // driver is called.
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,repeatedCapabilityOrChannel ,val };
            this.wrapperType.InvokeMember("SetInt32", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
        }

        public void SetInt32(niRFSGPropertiesMirror propertyId ,int val )
        {
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,val };
            this.wrapperType.InvokeMember("SetInt32", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
        }

        /// <summary>
        /// GetAttributeInt32  
        /// This function gets the value of a property.
        /// <para>
        /// In the functional invocation syntax, the channel is passed directly into the function. 
        /// Use NULL or empty string for  
        /// RepeatedCapabilityOrChannel to specify no channels.
        /// </para>
        /// </summary>
        /// <param name="propertyId">Specifies which property to get.</param>
        /// <param name="repeatedCapabilityOrChannel">Specifies name of channel to get property value from.</param>
        /// <returns>Returns the current value of the property.</returns>
        public int GetInt32(niRFSGPropertiesMirror propertyId ,string repeatedCapabilityOrChannel )
        {
            var returnValue=0;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,repeatedCapabilityOrChannel };
            // The unbox cast requires the driver to return exactly an int; any other boxed type
            // throws InvalidCastException.
            returnValue=(int)this.wrapperType.InvokeMember("GetInt32", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        public int GetInt32(niRFSGPropertiesMirror propertyId )
        {
            var returnValue=0;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId };
            returnValue=(int)this.wrapperType.InvokeMember("GetInt32", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// SetAttributeFloat64  
        /// This function sets the value of a property.
        /// <para>
        /// Use this function to set or change attribute values. 
        /// </para>
        /// <para>
        /// This function can be used in with both the property node and invoke node. 
        /// If the property node specification is used for setting multiple repeated capabilities, 
        /// then the first specified channel is used.   
        /// </para>
        /// <para>
        /// If NULL or empty string is passed in for  
        /// RepeatedCapabilityOrChannel, attribute value is set for the RFSG session, 
        /// you can use the appropriate APIs to set specific channel attribute values.
        /// </para>
        /// </summary>
        /// <param name="propertyId">Specifies which property to set.</param>
        /// <param name="repeatedCapabilityOrChannel">Specifies name of channel to be used to set property.</param>
        /// <param name="val">Indicates the value to which the driver sets the property.</param>
        public void SetDouble(niRFSGPropertiesMirror propertyId ,string repeatedCapabilityOrChannel ,
            double val )
        {
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,repeatedCapabilityOrChannel ,val };
            this.wrapperType.InvokeMember("SetDouble", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
        }

        public void SetDouble(niRFSGPropertiesMirror propertyId ,double val )
        {
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,val };
            this.wrapperType.InvokeMember("SetDouble", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
        }

        /// <summary>
        /// GetAttributeFloat64  
        /// This function gets the value of a property.
        /// <para>
        /// In the functional invocation syntax, the channel is passed directly into the function. 
        /// Use NULL or empty string for  
        /// RepeatedCapabilityOrChannel to specify no channels.
        /// </para>
        /// </summary>
        /// <param name="propertyId">Specifies which property to get.</param>
        /// <param name="repeatedCapabilityOrChannel">Specifies name of channel to get property value from.</param>
        /// <returns>Returns the current value of the property.</returns>
        public double GetDouble(niRFSGPropertiesMirror propertyId ,
            string repeatedCapabilityOrChannel )
        {
            var returnValue=0.0;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,repeatedCapabilityOrChannel };
            // The driver must return a boxed double here; a differently typed result makes this
            // cast throw.
            returnValue=(double)this.wrapperType.InvokeMember("GetDouble", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        public double GetDouble(niRFSGPropertiesMirror propertyId )
        {
            var returnValue=0.0;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId };
            returnValue=(double)this.wrapperType.InvokeMember("GetDouble", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// SetAttributeViBoolean  
        /// This function sets the value of a property.
        /// <para>
        /// Use this function to set or change attribute values. 
        /// </para>
        /// <para>
        /// This function can be used in with both the property node and invoke node. 
        /// If the property node specification is used for setting multiple repeated capabilities, 
        /// then the first specified channel is used.   
        /// </para>
        /// <para>
        /// If NULL or empty string is passed in for  
        /// RepeatedCapabilityOrChannel, attribute value is set for the RFSG session, 
        /// you can use the appropriate APIs to set specific channel attribute values.
        /// </para>
        /// </summary>
        /// <param name="propertyId">Specifies which property to set.</param>
        /// <param name="repeatedCapabilityOrChannel">Specifies name of channel to be used to set property.</param>
        /// <param name="val">Indicates the value to which the driver sets the property.</param>
        public void SetBoolean(niRFSGPropertiesMirror propertyId ,string repeatedCapabilityOrChannel ,
            bool val )
        {
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,repeatedCapabilityOrChannel ,val };
            this.wrapperType.InvokeMember("SetBoolean", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
        }

        public void SetBoolean(niRFSGPropertiesMirror propertyId ,bool val )
        {
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,val };
            this.wrapperType.InvokeMember("SetBoolean", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
        }

        /// <summary>
        /// GetAttributeViBoolean  
        /// This function gets the value of a property.
        /// <para>
        /// In the functional invocation syntax, the channel is passed directly into the function. 
        /// Use NULL or empty string for  
        /// RepeatedCapabilityOrChannel to specify no channels.
        /// </para>
        /// </summary>
        /// <param name="propertyId">Specifies which property to get.</param>
        /// <param name="repeatedCapabilityOrChannel">Specifies name of channel to get property value from.</param>
        /// <returns>Returns the current value of the property.</returns>
        public bool GetBoolean(niRFSGPropertiesMirror propertyId ,
            string repeatedCapabilityOrChannel )
        {
            var returnValue=false;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,repeatedCapabilityOrChannel };
            returnValue=(bool)this.wrapperType.InvokeMember("GetBoolean", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        public bool GetBoolean(niRFSGPropertiesMirror propertyId )
        {
            var returnValue=false;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId };
            returnValue=(bool)this.wrapperType.InvokeMember("GetBoolean", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// SetAttributeViString  
        /// This function sets the value of a property.
        /// <para>
        /// Use this function to set or change attribute values. 
        /// </para>
        /// <para>
        /// This function can be used in with both the property node and invoke node. 
        /// If the property node specification is used for setting multiple repeated capabilities, 
        /// then the first specified channel is used.   
        /// </para>
        /// <para>
        /// If NULL or empty string is passed in for  
        /// RepeatedCapabilityOrChannel, attribute value is set for the RFSG session, 
        /// you can use the appropriate APIs to set specific channel attribute values.
        /// </para>
        /// </summary>
        /// <param name="propertyId">Specifies which property to set.</param>
        /// <param name="repeatedCapabilityOrChannel">Specifies name of channel to be used to set property.</param>
        /// <param name="val">Indicates the value to which the driver sets the property.</param>
        public void SetString(niRFSGPropertiesMirror propertyId ,string repeatedCapabilityOrChannel ,
            string val )
        {
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,repeatedCapabilityOrChannel ,val };
            this.wrapperType.InvokeMember("SetString", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
        }

        public void SetString(niRFSGPropertiesMirror propertyId ,string val )
        {
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,val };
            this.wrapperType.InvokeMember("SetString", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
        }

        /// <summary>
        /// GetAttributeViString  
        /// This function gets the value of a property.
        /// <para>
        /// In the functional invocation syntax, the channel is passed directly into the function. 
        /// Use NULL or empty string for  
        /// RepeatedCapabilityOrChannel to specify no channels.
        /// </para>
        /// </summary>
        /// <param name="propertyId">Specifies which property to get.</param>
        /// <param name="repeatedCapabilityOrChannel">Specifies name of channel to get property value from.</param>
        /// <returns>Returns the current value of the property.</returns>
        public string GetString(niRFSGPropertiesMirror propertyId ,
            string repeatedCapabilityOrChannel )
        {
            var returnValue=string.Empty;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId ,repeatedCapabilityOrChannel };
            returnValue=(string)this.wrapperType.InvokeMember("GetString", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        public string GetString(niRFSGPropertiesMirror propertyId )
        {
            var returnValue=string.Empty;
            var enumType=assembly.GetType("NationalInstruments.ModularInstruments.Interop.niRFSGProperties");
            var newpropertyId=Enum.Parse(enumType, propertyId.ToString());
            object[] args ={newpropertyId };
            returnValue=(string)this.wrapperType.InvokeMember("GetString", BindingFlags.InvokeMethod, null, this.wrapperObject, args);
            return returnValue;
        }

        /// <summary>
        /// Error Message  
        /// this function retrieves and clears the error description for the
        /// IVI session.
        /// </summary>
        /// <param name="handle">Instruments handle</param>
        /// <param name="code">error code</param>
        /// <param name="msg">Returns the error information formatted into a user-readable string.</param>
        /// <returns>returns the passed in code.</returns>
        new public int GetError(HandleRef handle ,int code ,System.Text.StringBuilder msg )
        {
            int returnValue=0;
			object[] args={handle ,code ,msg };
            // The target object is null, so this calls a static GetError on the driver type; the
            // handle is passed explicitly instead of using this session's instance.
            returnValue=(int)this.wrapperType.InvokeMember("GetError", BindingFlags.InvokeMethod, null, null, args);
            return returnValue;
        }

        /// <summary>
        /// Error Message  
        /// this function converts the supplied ViStatus error code into 
        /// a user-readable string.  This function can produce messages 
        /// for following types of errors:
        /// 
        /// 
        ///     * General niRFSG errors (errors returned by this driver)
        ///     
        /// 
        /// 
        /// 
        /// 
        /// This function does not clear the error code.
        /// This function does not clear the error description.
        /// </summary>
        /// <param name="handle">Instruments handle</param>
        /// <param name="code">error code</param>
        /// <param name="msg">Returns the error information formatted into a user-readable string.</param>
        /// <returns>returns the passed in code.</returns>
        public int ErrorMessage(HandleRef handle ,int code ,System.Text.StringBuilder msg )
        {
            int returnValue=0;
			object[] args={handle ,code ,msg };
            // Like GetError, this invokes a static member with no target object, so it works from
            // a handle alone and does not need wrapperObject.
            returnValue=(int)this.wrapperType.InvokeMember("ErrorMessage", BindingFlags.InvokeMethod, null, null, args);
            return returnValue;
        }

    }
}
