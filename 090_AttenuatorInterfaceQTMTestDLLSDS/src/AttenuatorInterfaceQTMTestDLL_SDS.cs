/*
 * Exposes an attenuator instrument as bool-returning test steps, each reporting failure through an
 * out error string. The ConfigFileName parameter is stored, and SetConfigFilename passes it to
 * ResourceManager. A SetResource method then resolves a named resource into the single device
 * field. Every device step checks that field first and then calls either the attenuator interface
 * or raw IEEE488Instrument I/O. All errors go through two private helpers, which write the full
 * text to the debug window named by debugWindowName and hand back a length-capped copy.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.AttenuatorInterface;

namespace AttenuatorInterfaceQTMTestDLL_SDS
{
    /// <summary>
    /// Each public step follows the same contract: it clears its out values first, returns false on
    /// any failure with errorMessage filled, and never lets an exception escape.
    /// </summary>
    [QTMTestClass]
    public class AttenuatorInterfaceQTMTestDLL_SDS
    {
        /// <summary>
        /// Stays null until SetDebugWindowName runs, so errors raised before that call are written
        /// with a null window name.
        /// </summary>
        private string debugWindowName;
        /// <summary>
        /// Shared by every device step; it is null until a SetResource method succeeds, and each
        /// step refuses to run while it is null.
        /// </summary>
        private IAttenuatorInterface IAttenuatorInterfaceDevice;

        #region QTM Parameters
        private string configFilename;

        /// <summary>
        /// The TestList names SetConfigFilename; setting this property only stores the value, and
        /// ResourceManager sees it only when that step runs.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, DisplayHint = DisplayHints.FILE, TestList = "SetConfigFilename")]
        public string ConfigFileName
        {
            set { configFilename = value; }
            get { return configFilename; }
        }
        #endregion

        #region QTM Tests

        /// <summary>
        /// Copies the stored file name into ResourceManager, so running this step after the
        /// parameter is set is what makes the configuration take effect.
        /// </summary>
        public bool SetConfigFilename(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                ResourceManager.ConfigFileName = ConfigFileName;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetConfigFilename()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only assigns a field, so the catch path is not expected to be reached in practice.
        /// </summary>
        public bool SetDebugWindowName(out string errorMessage, string debugWindowName)
        {
            errorMessage = "";
            try
            {
                this.debugWindowName = debugWindowName;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDebugWindowName()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// There are two failure paths: GetAnInstrument throws, which leaves the field holding its
        /// previous device, or the `as` cast yields null, which overwrites the field with null.
        /// </summary>
        public bool SetResourceForIAttenuatorInterfaceDevice(out string errorMessage, string resourceName)
        {
            errorMessage = "";
            try
            {
                // The `as` cast turns a resource of the wrong type into null rather than an
                // exception, which the check below reports.
                IAttenuatorInterfaceDevice = ResourceManager.GetAnInstrument(resourceName, this) as IAttenuatorInterface;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForIAttenuatorInterfaceDevice()");
                return false;
            }
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IAttenuatorInterfaceDevice");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Resolves the same single device field in the same way as
        /// SetResourceForIAttenuatorInterfaceDevice, reporting errors under its own name.
        /// </summary>
        public bool SetResourceForAll(out string errorMessage, string resourceName)
        {
            errorMessage = "";
            try
            {
                IAttenuatorInterfaceDevice = ResourceManager.GetAnInstrument(resourceName, this) as IAttenuatorInterface;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForAll()");
                return false;
            }
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IAttenuatorInterfaceDevice");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The generic I/O steps cast the device to IEEE488Instrument; if the resolved object is
        /// not one, the InvalidCastException is caught and reported like an I/O failure.
        /// </summary>
        public bool IAttenuatorInterfaceDevice_GenericWriteString(string stringToWrite, out string errorMessage)
        {
            errorMessage = "";
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAttenuatorInterfaceDevice is null.  Was SetResourceForIAttenuatorInterfaceDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                ((IEEE488Instrument)IAttenuatorInterfaceDevice).WriteString(stringToWrite);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "WriteString()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// stringRead is set to "" up front so it is assigned on every return path, including the
        /// null-device and exception exits.
        /// </summary>
        public bool IAttenuatorInterfaceDevice_GenericReadString(out string stringRead, out string errorMessage)
        {
            stringRead = "";
            errorMessage = "";
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAttenuatorInterfaceDevice is null.  Was SetResourceForIAttenuatorInterfaceDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                stringRead = ((IEEE488Instrument)IAttenuatorInterfaceDevice).ReadString();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadString()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// On failure doubleRead stays 0.0, so callers must check the bool rather than the value.
        /// </summary>
        public bool IAttenuatorInterfaceDevice_GenericReadDouble(out double doubleRead, out string errorMessage)
        {
            doubleRead = 0.0;
            errorMessage = "";
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAttenuatorInterfaceDevice is null.  Was SetResourceForIAttenuatorInterfaceDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                doubleRead = ((IEEE488Instrument)IAttenuatorInterfaceDevice).ReadDouble();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadDouble()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// ReadInteger's result is returned through a double out parameter, which is 0.0 on any
        /// failure.
        /// </summary>
        public bool IAttenuatorInterfaceDevice_GenericReadInteger(out double integerRead, out string errorMessage)
        {
            integerRead = 0.0;
            errorMessage = "";
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAttenuatorInterfaceDevice is null.  Was SetResourceForIAttenuatorInterfaceDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                integerRead = ((IEEE488Instrument)IAttenuatorInterfaceDevice).ReadInteger();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadInteger()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// The channel is passed straight to the device without a range check, so any range limits
        /// are enforced only by the device. On failure outputValue stays 0.0.
        /// </summary>
        public bool IAttenuatorInterface_GetAttenuation(out string errorMessage, out double outputValue, int channel)
        {
            errorMessage = "";
            outputValue = 0.0;
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAttenuatorInterfaceDevice is null.  Was SetResourceForIAttenuatorInterfaceDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                outputValue = IAttenuatorInterfaceDevice.GetAttenuation(channel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetAttenuation()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// outputValue stays "" on any failure path.
        /// </summary>
        public bool IAttenuatorInterface_GetDeviceName(out string errorMessage, out string outputValue)
        {
            errorMessage = "";
            outputValue = "";
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAttenuatorInterfaceDevice is null.  Was SetResourceForIAttenuatorInterfaceDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                outputValue = IAttenuatorInterfaceDevice.GetDeviceName();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetDeviceName()");
                return false;
            }
            return true;
        }
        /// <summary>
        /// The argument order to the device is attenuation first, then channel, which is the
        /// reverse of this step's own parameter list after errorMessage.
        /// </summary>
        public bool IAttenuatorInterface_SetAttenuation(out string errorMessage, double attenuation, int channel)
        {
            errorMessage = "";
            if (IAttenuatorInterfaceDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IAttenuatorInterfaceDevice is null.  Was SetResourceForIAttenuatorInterfaceDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IAttenuatorInterfaceDevice.SetAttenuation(attenuation, channel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetAttenuation()");
                return false;
            }
            return true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds a three-line message from the caller name, the exception Source and its Message,
        /// each ending in CRLF. The stack trace and inner exceptions are not included.
        /// </summary>
        private void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            // callerName is the label the user sees, for example "ReadDouble()", rather than the
            // name of the public step that failed.
            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";
            SetAndPrintError(out errorMessageParameter, debugWindowName, errorMessage);
        }
        /// <summary>
        /// The debugWindowName parameter shadows the field, so the window used is whatever the
        /// caller passes; every call here passes the field.
        /// </summary>
        private void SetAndPrintError(out string errorMessageParameter, string debugWindowName, string errorMessage)
        {
            // The full text is written before truncation, so the debug window keeps the complete
            // message even when the returned copy is shortened.
            DebugMessage.Write(debugWindowName, errorMessage);
            // Messages up to 255 characters pass through unchanged. A 300-character message keeps
            // its first 240 characters and gains "(Truncated)", which makes 251 characters, so the
            // result always stays at or under 255.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }
            errorMessageParameter = errorMessage;
        }
        #endregion
    }
}
