using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RALNOZA.QTMDotNetKernelInterface;       // QTM API methods for debug message

// Need to add the following references:
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.ResourceManager;

/*
 * Using SDS (Self Discovering Strings) which manages memory for 
 * the passed in strings
 * 
 * Use this function only for string 'parameters'
 */

namespace AASDInterfaceQTMTestDLL_SDS
{
    /// <summary>
    /// Each public step returns true on success. On failure it returns false, and errorMessage
    /// holds a message of at most 255 characters that is also written to the debug window. Steps
    /// never let exceptions escape to the sequencer.
    /// </summary>
    [QTMTestClass]
    public class AASDInterfaceQTMTestDLL_SDS
    {
        #region Boilerplate Variables
        /// <summary>
        /// This stays null until SetDebugWindowName runs. Every error path passes it to
        /// DebugMessage.Write, so that step should run first if error output is wanted.
        /// </summary>
        private string debugWindowName;
        #endregion

        #region Device Interfaces
        //Store/Access this device interface in/from this class
        private RALNOZA.TILib.AgilentAttenuatorSwitchDriver.IAgilentAttenuatorSwitchDriver IAgilentAttenuatorSwitchDriverDevice;
        #endregion

        #region Public Methods
        #region Boilerplate Methods
        #region ConfigFileNamePathChecker
        private string configFilename;
        /// <summary>
        /// Set the Config File in the ResourceManager
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            DisplayHint = DisplayHints.FILE, TestList = "SetConfigFilename")]
        public string ConfigFileName
        {
            // The property is tied to the SetConfigFilename step through the QTMParameter
            // attribute. The value is only stored here and has no effect until SetConfigFilename
            // runs.
            get { return configFilename; }
            set { configFilename = value; }
        }
        /// <summary>
        /// Set the Config File in the ResourceManager
        /// </summary>
        public bool SetConfigFilename(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // The resource name passed to the SetResource steps must match an entry in this
                // file, so this step has to run before any resource is assigned. Exceptions from
                // the ResourceManager setter are returned as a failure, not rethrown.
                ResourceManager.ConfigFileName = ConfigFileName;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetConfigFilename()");
                return false;
            }
            return true;
        }
        #endregion

        #region SetDebugWindowName
        /// <summary>
        /// Save the QTM debug window name that a DebugMessage will be written to when something occurs
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong</param>
        /// <param name="debugWindowName"> string - The name of the window that this module will write debug strings to</param>
        /// <returns>False on error (e.g. device was not able to be configured), otherwise True</returns>
        public bool SetDebugWindowName(out string errorMessage, string debugWindowName)
        {
            // Init the errorMessage
            errorMessage = "";

            // A plain field assignment cannot throw here. The try/catch follows the common step
            // shape so that every step reports errors the same way.
            try
            {
                // Save the debugWindowName as a private variable within this class.
                this.debugWindowName = debugWindowName;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDebugWindowName()");
                return false;
            }

            return true;  // Success
        }
        #endregion
        #endregion

        /// <summary>
        /// Set the device resource for 'IAgilentAttenuatorSwitchDriver' interface 'IAgilentAttenuatorSwitchDriverDevice'
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong</param>
        /// <param name="resourceName"> string - resource name must match a resource name in the selected hardware resource file</param>
        /// <returns>False on error (e.g. device was not able to be configured), otherwise True</returns>
        public bool SetResourceForIAgilentAttenuatorSwitchDriverDevice(out string errorMessage, string resourceName)
        {
            // Init the errorMessage
            errorMessage = "";

            // If GetAnInstrument throws, the field keeps whatever device was assigned before. A
            // failed call does not clear an earlier assignment.
            try
            {
                // Assign a resource to this QTM test dll and verify that the resource
                //     supports the correct interfaces.
                IAgilentAttenuatorSwitchDriverDevice =
                    ResourceManager.GetAnInstrument(resourceName, this) as RALNOZA.TILib.AgilentAttenuatorSwitchDriver.IAgilentAttenuatorSwitchDriver;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForIAgilentAttenuatorSwitchDriverDevice()");
                return false;
            }

            // Validate a resource was successfully assigned
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IAgilentAttenuatorSwitchDriverDevice");
                return false;
            }

            return true;  // Success
        }

        /// <summary>
        /// Set the device resource for all required interfaces defined in this QTM test DLL
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong</param>
        /// <param name="resourceName"> string - resource name must match a resource name in the selected hardware resource file</param>
        /// <returns>False on error (e.g. device was not able to be configured), otherwise True</returns>
        public bool SetResourceForAll(out string errorMessage, string resourceName)
        {
            // Init the errorMessage
            errorMessage = "";

            // There is only one interface in this class, so this does the same work as
            // SetResourceForIAgilentAttenuatorSwitchDriverDevice. Any interface added later must
            // be assigned and null-checked here as well.
            try
            {
                // Assign a resource to this QTM test dll for each interface defined
                // in this dll and verify that each interface is successfully assigned.
                IAgilentAttenuatorSwitchDriverDevice =
                    ResourceManager.GetAnInstrument(resourceName, this) as RALNOZA.TILib.AgilentAttenuatorSwitchDriver.IAgilentAttenuatorSwitchDriver;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForAll()");
                return false;
            }

            // Validate all resources were successfully assigned
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IAgilentAttenuatorSwitchDriverDevice");
                return false;
            }

            return true;  // Success
        }
        #region IAgilentAttenuatorSwitchDriverDevice GenericWrite/ReadString/Double/Integer methods

        /// <summary>
        /// Send a stream of ASCII characters to an instrument via the GPIB bus.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="stringToWrite"> string - the characters that are to be sent out to an instrument on the GPIB bus.</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriverDevice_GenericWriteString(string stringToWrite, out string errorMessage)
        {
            // An out parameter must be assigned on every path, so it is set before any early
            // return.
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                // Every driver step starts with this check, so a missing SetResource step fails
                // without touching the bus.
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate parameter
            // - Empty check is in auto generated WriteString code below.

            // Perform Method(s)
            try
            {
                ((RALNOZA.TILib.Instrument.StreamInstrument)(RALNOZA.TILib.Instrument.IEEE488Instrument)IAgilentAttenuatorSwitchDriverDevice).WriteString(stringToWrite);
            }
            catch (Exception ex)
            {
                // The caller name recorded is the instrument call, not the public step name, so
                // debug output shows which bus operation failed.
                SetAndPrintExceptionError(out errorMessage, ex, "WriteString()");
                return false;
            }

            return true;
        }

        /// <summary> Gets a 256 character (max) block of data from an instrument via the GPIB bus.</summary>
        /// <param name="stringRead"> string - the 256 character (max) block that is read from the GPIB bus </param> 
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriverDevice_GenericReadString(out string stringRead, out string errorMessage)
        {
            // Both outputs are set first so that every failure path returns an empty string, not
            // an unassigned value.
            stringRead = "";
            errorMessage = "";
            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate parameter
            // - No parameters

            // Perform Method(s)
            try
            {
                // This uses the same two-step cast as the write. A device that does not derive
                // from both instrument types fails here with a cast exception, and stringRead
                // stays empty.
                stringRead = ((RALNOZA.TILib.Instrument.StreamInstrument)(RALNOZA.TILib.Instrument.IEEE488Instrument)IAgilentAttenuatorSwitchDriverDevice).ReadString();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadString()");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Reads the next value returned by an instrument over the GPIB bus as a double-precision floating point number.
        /// </summary>
        /// <param name="doubleRead"> double - the next value returned by an instrument over the GPIB bus as a double-precision floating point number </param>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriverDevice_GenericReadDouble(out double doubleRead, out string errorMessage)
        {
            doubleRead = 0;
            errorMessage = "";
            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate parameter
            // - No parameters

            // Perform Method(s)
            try
            {
                // Only the IEEE488Instrument cast is needed for the numeric reads. On any failure,
                // doubleRead keeps the 0 set at entry.
                doubleRead = ((RALNOZA.TILib.Instrument.IEEE488Instrument)IAgilentAttenuatorSwitchDriverDevice).ReadDouble();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadDouble()");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Reads the next value returned by an instrument over the GPIB bus as an integer floating point number.
        /// </summary>
        /// <param name="integerRead"> double - the next value returned by an instrument over the GPIB bus as an integer floating point number </param>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriverDevice_GenericReadInteger(out double integerRead, out string errorMessage)
        {
            integerRead = 0;
            errorMessage = "";
            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate parameter
            // - No parameters

            // Perform Method(s)
            try
            {
                // The integer read is stored in a double out parameter, so callers receive it as a
                // double. On failure it stays 0.
                integerRead = ((RALNOZA.TILib.Instrument.IEEE488Instrument)IAgilentAttenuatorSwitchDriverDevice).ReadInteger();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadInteger()");
                return false;
            }

            return true;
        }
        #endregion

        #region IAgilentAttenuatorSwitchDriver Auto Generated Methods

        /// <summary>
        /// The AttenuatorConfigureType function configures the attenuator at the slot and bank supplied for a specific attenuator type.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="attenuatorLocation"> AttenuatorLocation - The attenuator for which the specified value needs to</param>
        /// <param name="attenuatorType"> AttenuatorType - one of the three attenuator types (auto, electic, mechanical)</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_AttenuatorConfigureType(out string errorMessage, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.AttenuatorLocation attenuatorLocation, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.AttenuatorType attenuatorType)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.
            // - using default range check

            // Perform method(s)
            try
            {
                // The device field already has this interface type, so the cast only copies the
                // reference. An InvalidCastException cannot arise from it.
                RALNOZA.TILib.AgilentAttenuatorSwitchDriver.IAgilentAttenuatorSwitchDriver
                    IAgilentAttenuatorSwitchDriverObj = (RALNOZA.TILib.AgilentAttenuatorSwitchDriver.IAgilentAttenuatorSwitchDriver)IAgilentAttenuatorSwitchDriverDevice;
                
                // Location and type are passed to the driver without checks here. Undefined enum
                // values are left to the driver, and any exception it raises becomes a false
                // return.
                IAgilentAttenuatorSwitchDriverObj.AttenuatorConfigureType( attenuatorLocation, attenuatorType);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "AttenuatorConfigureType()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The AttenuatorGetLevelDB function gets the attenuation level value in dB for a specific attenuator.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="outputValue"> double - The returned attenuation value in dB for the selected attenuator.</param>
        /// <param name="attenuatorLocation"> AttenuatorLocation - The selected attenuator</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_AttenuatorGetLevelDB(out string errorMessage, out double outputValue, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.AttenuatorLocation attenuatorLocation)
        {
            // Init the errorMessage
            errorMessage = "";

            // Init the output
            outputValue = 0;


            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // The attenuator location is not checked here. An out-of-range value only shows up
                // as a driver exception, and outputValue then stays 0.
                outputValue = IAgilentAttenuatorSwitchDriverDevice.AttenuatorGetLevelDB( attenuatorLocation);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "AttenuatorGetLevelDB()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The AttenuatorSetLevelDB function sets the attenuation level value in dB for a specific attenuator.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="attenuatorLocation"> AttenuatorLocation - The attenuator for which the specified value needs to</param>
        /// <param name="attenuationValueDB"> double - The attenuation value in dB for the selected attenuator. Applicable for electric and auto attenuators.</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_AttenuatorSetLevelDB(out string errorMessage, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.AttenuatorLocation attenuatorLocation, double attenuationValueDB)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.
            // - using default numeric check.

            // Perform method(s)
            try
            {
                // The dB value is passed through with no range or NaN check. Limits for each
                // attenuator type are left to the driver.
                IAgilentAttenuatorSwitchDriverDevice.AttenuatorSetLevelDB(  attenuatorLocation,  attenuationValueDB);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "AttenuatorSetLevelDB()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The CommonClearAllRelayCycles function clears the relay cycles count of all relays on the switch or attenuator module
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_CommonClearAllRelayCycles(out string errorMessage)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - No parameters

            // Perform method(s)
            try
            {
                // This clears the cycle counts of every relay on the module, not just one path.
                // There is no confirmation step.
                IAgilentAttenuatorSwitchDriverDevice.CommonClearAllRelayCycles();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "CommonClearAllRelayCycles()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The CommonClearRelayCycles function clears the relay cycle count for the selected path.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="channel"> Integer - Selects the channel (path).</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_CommonClearRelayCycles(out string errorMessage, int channel)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // The channel is passed through unchecked. Zero, negative or out-of-range channels
                // are left to the driver to reject.
                IAgilentAttenuatorSwitchDriverDevice.CommonClearRelayCycles(  channel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "CommonClearRelayCycles()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The CommonGetNumberOfRelayCycles function reports the cumulative count of the path selected
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="outputValue"> double - Number of relay cycles for the path selected is returned.</param>
        /// <param name="channel"> Integer - Selects the channel (path).</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_CommonGetNumberOfRelayCycles(out string errorMessage, out double outputValue, int channel)
        {
            // Init the errorMessage
            errorMessage = "";

            // Init the output
            outputValue = 0;


            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // The count is returned as a double. On failure it stays 0, which a caller cannot
                // tell apart from a freshly cleared counter unless it checks the result.
                outputValue = IAgilentAttenuatorSwitchDriverDevice.CommonGetNumberOfRelayCycles( channel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "CommonGetNumberOfRelayCycles()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The CommonGetSupplyVoltage function determines the value of the external power supply input voltage connected to the specified module(2-wire or 4-wire) switch.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="outputValue"> Integer - nominal voltage connected to connector specified by the bank parameter.</param>
        /// <param name="bank"> Bank - Specifies the module.</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_CommonGetSupplyVoltage(out string errorMessage, out int outputValue, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.Bank bank)
        {
            // Init the errorMessage
            errorMessage = "";

            // Init the output
            outputValue = 0;


            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                // outputValue was already set to 0, so a caller that ignores the false result
                // reads 0 volts.
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // The explicit cast gives the int form of whatever the driver returns. If the
                // driver returns a floating-point value, the fractional part is dropped.
                outputValue = (int)IAgilentAttenuatorSwitchDriverDevice.CommonGetSupplyVoltage(  bank);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "CommonGetSupplyVoltage()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The function sets the switch module input voltage for relay driver control.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="bank"> Bank - Specifies the module.</param>
        /// <param name="supplyVoltage"> Integer - nominal voltage applied to relay driver connector.</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_CommonSetSupplyVoltage(out string errorMessage, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.Bank bank, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.SupplyVoltage supplyVoltage)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // The supply voltage is an enum, not a number, so only values that the type
                // defines are meaningful. Undefined casts are not filtered here.
                IAgilentAttenuatorSwitchDriverDevice.CommonSetSupplyVoltage( bank,  supplyVoltage);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "CommonSetSupplyVoltage()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// Not yet documented.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_Reset(out string errorMessage)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - No parameters

            // Perform method(s)
            try
            {
                // This step has no parameters. Any exception from the driver is reported with the
                // caller name Reset().
                IAgilentAttenuatorSwitchDriverDevice.Reset();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Reset()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The function will close specified signal path. Specific path can be set by using SPath.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_SwitchCloseAllPaths(out string errorMessage)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - No parameters

            // Perform method(s)
            try
            {
                // The summary mentions a specific path, but this call takes no arguments and acts
                // on all paths of the assigned device.
                IAgilentAttenuatorSwitchDriverDevice.SwitchCloseAllPaths();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SwitchCloseAllPaths()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The SwitchClosePath function closes the selected path.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="channel"> Integer - Selects the channel (path).</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_SwitchClosePath(out string errorMessage, int channel)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // The channel is passed through unchecked, the same as for the other channel-based
                // steps.
                IAgilentAttenuatorSwitchDriverDevice.SwitchClosePath(  channel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SwitchClosePath()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// Not yet documented.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="outputValue"> bool - </param>
        /// <param name="bank"> Bank - </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_SwitchGetTtlState(out string errorMessage, out bool outputValue, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.Bank bank)
        {
            // Init the errorMessage
            errorMessage = "";

            // Init the output
            outputValue = false;


            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // On failure, outputValue stays false. That is indistinguishable from a low TTL
                // state unless the caller checks the returned bool.
                outputValue = IAgilentAttenuatorSwitchDriverDevice.SwitchGetTtlState(  bank);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SwitchGetTtlState()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The SwitchIsPathClosed function queries the state of the selected path.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="outputValue"> bool - Returns the state of the path selected. Returns a TRUE if the path is closed.</param>
        /// <param name="channel"> Integer - Selects the channel (path).</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_SwitchIsPathClosed(out string errorMessage, out bool outputValue, int channel)
        {
            // Init the errorMessage
            errorMessage = "";

            // Init the output
            outputValue = false;


            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // On failure, outputValue stays false, which reads as "not closed". Callers must
                // check the returned bool before trusting it.
                outputValue = IAgilentAttenuatorSwitchDriverDevice.SwitchIsPathClosed( channel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SwitchIsPathClosed()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The SwitchIsPathOpen function queries the state of a single path.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="outputValue"> bool - Returns the state of the path selected. Returns a TRUE if the path is open.</param>
        /// <param name="channel"> Integer - Selects the channel (path).</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_SwitchIsPathOpen(out string errorMessage, out bool outputValue, int channel)
        {
            // Init the errorMessage
            errorMessage = "";

            // Init the output
            outputValue = false;


            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // On failure, outputValue stays false, which reads as "not open". Together with
                // the closed query, a failed pair of calls reports neither state.
                outputValue = IAgilentAttenuatorSwitchDriverDevice.SwitchIsPathOpen( channel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SwitchIsPathOpen()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The function will open specified signal path. Specific path can be set by using SPath.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_SwitchOpenAllPaths(out string errorMessage)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - No parameters

            // Perform method(s)
            try
            {
                // This call takes no arguments and acts on all paths of the assigned device.
                IAgilentAttenuatorSwitchDriverDevice.SwitchOpenAllPaths();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SwitchOpenAllPaths()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// The SwitchOpenPath function opens the selected path
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="channel"> Integer - Selects the channel (path).</param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_SwitchOpenPath(out string errorMessage, int channel)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // The channel is passed through unchecked and the driver validates it.
                IAgilentAttenuatorSwitchDriverDevice.SwitchOpenPath(  channel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SwitchOpenPath()");
                return false;
            }

            return true; // Success
        }
        
        /// <summary>
        /// Not yet documented.
        /// </summary>
        /// <param name="errorMessage"> string - error message will be returned if something goes wrong </param>
        /// <param name="bank"> Bank - </param>
        /// <param name="state"> bool - </param>
        /// <returns>False on error (e.g. IAgilentAttenuatorSwitchDriverDevice not assigned), otherwise True</returns>
        public bool IAgilentAttenuatorSwitchDriver_SwitchSetTtlState(out string errorMessage, RALNOZA.TILib.AgilentAttenuatorSwitchDriver.Bank bank, bool state)
        {
            // Init the errorMessage
            errorMessage = "";

            // Validate instrument
            if (IAgilentAttenuatorSwitchDriverDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAgilentAttenuatorSwitchDriverDevice is null.  Was SetResourceForIAgilentAttenuatorSwitchDriverDevice() or SetResourceAll() not previously run?");
                return false;
            }

            // Validate Method parameters
            // - using default enum check.

            // Perform method(s)
            try
            {
                // The bank and state are passed to the driver unchanged.
                IAgilentAttenuatorSwitchDriverDevice.SwitchSetTtlState(  bank,  state);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SwitchSetTtlState()");
                return false;
            }

            return true; // Success
        }
        #endregion
        #endregion

        #region Private Methods

        #region Error Handling Methods

        /// <summary>
        /// Append the callerName and the Exception ex Source and Message to print out to the debug window.
        /// </summary>
        /// <param name="errorMessageParameter">The error message that will be printed at the end of this method.</param>
        private void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            // The message is built as three CRLF-terminated lines: caller name, exception source,
            // exception message. Long exception messages can push it past 255 characters, in which
            // case SetAndPrintError truncates what the test step sees.
            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";

            // And... call SetAndPrintError to pass out through the parameter and print the error out to the debug window.
            SetAndPrintError(out errorMessageParameter, debugWindowName, errorMessage);
        }

        /// <summary>
        /// Pass the errorMessage out through the errorMessageParameter and write the error message out to the debug window
        /// </summary>
        /// <param name="errorMessageParameter">The error message that will be printed</param>
        /// <param name="debugWindowName">The debug window that it will be printed to</param>
        /// <param name="errorMessage">The error message that will be printed</param>
        private void SetAndPrintError(out string errorMessageParameter, string debugWindowName, string errorMessage)
        {
            // The full, untruncated message goes to the debug window first, so the complete
            // exception text is still available there when the returned copy has been cut down.
            DebugMessage.Write(debugWindowName, errorMessage);

            // Restrict errorMessage to 255 chars for labview.
            if (errorMessage.Length > 255)
            {
                // Keep the first 240 characters and append "(Truncated)" (11 characters), so the
                // result is 251 characters, under the 255 limit. For example, a 300-character
                // message comes back as 240 characters plus the marker. Only the returned copy is
                // shortened.
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }

            // Finally write error message to passed out parameter
            errorMessageParameter = errorMessage;
        }

        #endregion

        #endregion
    }
}
