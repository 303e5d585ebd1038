/*
 * Wraps one RF switch instrument, obtained by resource name from the resource manager, as a set of
 * test methods that each return true on success or false with an error message out parameter. The
 * expected order is SetConfigFilename, optionally SetDebugWindowName, then
 * SetResourceForIRFSwitchDevice or SetResourceForAll to fill the IRFSwitchDevice field. Every
 * instrument and switch method first checks that field for null, then makes one device call inside
 * a try block. Failures go through SetAndPrintExceptionError into SetAndPrintError, which writes
 * to the debug window named by the debugWindowName field and shortens the out message to fit a QTM
 * parameter.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.TILib.Instrument;
namespace RFSWInterfaceQTMTestDLL_SDS
{
    [QTMTestClass()]
    public class RFSWInterfaceQTMTestDLL_SDS
    {
        /// <summary>
        /// Target window for SetAndPrintError; it stays null until SetDebugWindowName runs, so
        /// errors raised earlier are written with a null window name.
        /// </summary>
        private string debugWindowName;
        /// <summary>
        /// Null until a SetResource method succeeds. Because it is filled with an "as" cast, a
        /// resource that is not an IRFSwitch also leaves it null, and every device method refuses
        /// to run in that state.
        /// </summary>
        private IRFSwitch IRFSwitchDevice;
        /// <summary>
        /// Backing field for ConfigFileName; it is only read when SetConfigFilename copies it into
        /// the resource manager.
        /// </summary>
        private string configFilename;

        /// <summary>
        /// The attribute makes this property an input parameter of the SetConfigFilename test, so
        /// it should hold a value before that method runs.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, TestList = "SetConfigFilename")]
        //****************************************
        public string ConfigFileName
        //****************************************
        {
            get { return configFilename; }
            set { configFilename = value; }
        }

        //****************************************
        public bool SetConfigFilename(out string errorMessage)
        //****************************************
        {
            // Out parameters must be assigned on every path, and success reports an empty message,
            // so it is cleared before any work.
            errorMessage = "";
            try
            {
                // ResourceManager is addressed through its class name, so this setting applies to
                // the whole class rather than to this instance, and later GetAnInstrument calls
                // run with it.
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = ConfigFileName;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetConfigFilename()");
                return false;
            }
            return true;
        }

        #region Set Resource Methods

        //****************************************
        public bool SetDebugWindowName(out string errorMessage,  string debugWindowName)
        //****************************************
        {
            errorMessage = "";
            try
            {
                // Only stores the name; later error reports from every method use it, so calling
                // this first routes their messages to the intended window.
                this.debugWindowName = debugWindowName;
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDebugWindowName()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool SetResourceForIRFSwitchDevice(out string errorMessage, string resourceName)
        //****************************************
        {
            errorMessage = "";
            try
            {
                // This instance is passed as the requester. If GetAnInstrument throws, the field
                // keeps its previous device; if it returns an object that is not an IRFSwitch, the
                // cast yields null and the previous device is lost, which the check below reports.
                IRFSwitchDevice = RALNOZA.TILib.ResourceManager.ResourceManager.GetAnInstrument(resourceName, this) as IRFSwitch;
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForIRFSwitchDevice()");
                return false;
            }
            if (IRFSwitchDevice == null)
            {
                // Reached both when no instrument was returned and when the returned one failed
                // the IRFSwitch cast; the message does not tell these apart.
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IRFSwitchDevice");
                return false;
            }
            return true;
        }

        //****************************************
        public bool SetResourceForAll(out string errorMessage, string resourceName)
        //****************************************
        {
            errorMessage = "";
            try
            {
                // Same lookup as SetResourceForIRFSwitchDevice; the "All" form fills every device
                // field of this class, and this class has only the one.
                IRFSwitchDevice = RALNOZA.TILib.ResourceManager.ResourceManager.GetAnInstrument(resourceName, this) as IRFSwitch;
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForAll()");
                return false;
            }
            if (IRFSwitchDevice == null)
            {   
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IRFSwitchDevice");
                return false;
            }
            return true;
        }

        #endregion


        #region Instrument Methods

        //*************************************
        //** (IEEE488Instrument) IRFSwitchDevice **
        //*************************************

        //****************************************
        public bool IRFSwitchDevice_GenericWriteString(string stringToWrite, out string errorMessage)
        //****************************************
        {
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            // The device is cast to IEEE488Instrument and then to StreamInstrument; if it is not
            // both, the InvalidCastException is caught below and reported under the name
            // WriteString().
            try
            {
                ((StreamInstrument)(IEEE488Instrument)IRFSwitchDevice).WriteString(stringToWrite);
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "WriteString()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitchDevice_GenericReadString(out string stringRead, out string errorMessage)
        //****************************************
        {
            // On any failure stringRead stays empty, so callers must rely on the return value
            // rather than on an empty string.
            stringRead = "";
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // Uses the same two-step cast as the write method; a device that fails either cast
                // ends up in the catch with stringRead still empty.
                stringRead = ((StreamInstrument)(IEEE488Instrument)IRFSwitchDevice).ReadString();
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadString()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitchDevice_GenericReadDouble(out double doubleRead, out string errorMessage)
        //****************************************
        {
            // Zero is the failure value, but zero can also be a real reading, so only the return
            // value says whether the read worked.
            doubleRead = 0;
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // Only the IEEE488Instrument cast is needed here, since ReadDouble is called on
                // that type directly.
                doubleRead = ((IEEE488Instrument)IRFSwitchDevice).ReadDouble();
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadDouble()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitchDevice_GenericReadInteger(out double integerRead, out string errorMessage)
        //****************************************
        {
            // The integer result is delivered through a double out parameter, and it is 0 whenever
            // the null check or the read fails.
            integerRead = 0;
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                integerRead = ((IEEE488Instrument)IRFSwitchDevice).ReadInteger();
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadInteger()");
                return false;
            }
            return true;
        }

        #endregion


        #region IRFSwitch Methods

        //****************************************
        public bool IRFSwitch_ConnectToSwitch(out string errorMessage)
        //****************************************
        {
            // Each switch method follows one pattern: clear the out values, refuse when no device
            // is set, make one device call, and turn any exception into errorMessage with the
            // device call's name.
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IRFSwitchDevice.ConnectToSwitch();
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ConnectToSwitch()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitch_DisconnectFromSwitch(out string errorMessage)
        //****************************************
        {
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IRFSwitchDevice.DisconnectFromSwitch();
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "DisconnectFromSwitch()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitch_GetSwitchPosition(out string errorMessage, out int outputValue, int switchIndex)
        //****************************************
        {
            errorMessage = "";
            // Zero is returned on failure, which a caller cannot tell from a real position of 0
            // without checking the bool result.
            outputValue = 0;
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                outputValue = IRFSwitchDevice.GetSwitchPosition(switchIndex);
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetSwitchPosition()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitch_GetSwitchType(out string errorMessage, out int outputValue, int switchIndex)
        //****************************************
        {
            errorMessage = "";
            outputValue = 0;
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // The result is cast to int so the test gets a plain number; for an enum type this
                // is its underlying value.
                outputValue = (int)IRFSwitchDevice.GetSwitchType(switchIndex);
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetSwitchType()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitch_SetSwitchConfiguration(out string errorMessage, string configName)
        //****************************************
        {
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // configName is passed through unchanged; whether the name is valid is decided
                // only by the device, and a rejection surfaces here as an exception.
                IRFSwitchDevice.SetSwitchConfiguration(configName);
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetSwitchConfiguration()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitch_SetSwitchPosition(out string errorMessage, int switchIndex, int switchPosition)
        //****************************************
        {
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // No range checks are made here; an index or position the device rejects is
                // reported only through the caught exception.
                IRFSwitchDevice.SetSwitchPosition(switchIndex, switchPosition);
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetSwitchPosition()");
                return false;
            }
            return true;
        }

        //****************************************
        public bool IRFSwitch_SetSwitchsPort(out string errorMessage, byte switchVal)
        //****************************************
        {
            errorMessage = "";
            if (IRFSwitchDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IRFSwitchDevice is null.  Was SetResourceForIRFSwitchDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // The byte type limits switchVal to 0 through 255; the value is sent to the device
                // as is.
                IRFSwitchDevice.SetSwitchsPort(switchVal);
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetSwitchsPort()");
                return false;
            }
            return true;
        }

        #endregion


        #region Private Methods

        //****************************************
        private void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        //****************************************    
        {
            // Builds a three-line CRLF message; for example, a failed read gives "ReadString()
            // threw an exception.", then "Source: " plus ex.Source, then "Message: " plus
            // ex.Message. Stack trace and inner exceptions are not included.
            string errMessage = callerName + " threw an exception." + "\r\n";
            errMessage += "Source: " + ex.Source + "\r\n";
            errMessage += "Message: " + ex.Message + "\r\n";
            // The debugWindowName field is passed explicitly, so exception reports go to the same
            // window as plain errors.
            SetAndPrintError(out errorMessageParameter, debugWindowName, errMessage);
        }

        //****************************************
        private void SetAndPrintError(out string errorMessageParameter, string debugWindowName, string errorMessage)
        //****************************************
        {
            // The debug window receives the full text before any truncation, so it keeps details
            // that the returned parameter may lose.
            DebugMessage.Write(debugWindowName, errorMessage);
            // Since QTMParameters are limited to 255 chars, we may need to truncate them.
            if (errorMessage.Length > 255)
            {
                // Remove(240) keeps the first 240 characters, and the 11-character suffix brings
                // the result to 251, under the limit. For example, a 300-character message becomes
                // 251 characters, while a message of exactly 255 is returned untouched.
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }
            errorMessageParameter = errorMessage;
        }

        #endregion

    }
}
