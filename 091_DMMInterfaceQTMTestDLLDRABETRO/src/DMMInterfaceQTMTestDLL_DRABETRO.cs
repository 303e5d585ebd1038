/*
 * Exposes a digital multimeter to the QTM test kernel as a set of public methods that each return
 * true on success or false with an error text in an out string, instead of throwing. The usual
 * order is: set ConfigFileName and call SetConfigFilename to pass it to the static
 * ResourceManager, call SetDebugWindowName so errors go to a named debug window, then call
 * SetResourceForIDigitalMultiMeterDevice or SetResourceForAll to obtain the instrument. Every
 * instrument method first checks that the stored device is not null, then forwards the call inside
 * a try block. Errors from any method pass through SetAndPrintExceptionError and SetAndPrintError,
 * which log the full text and return a shortened copy to the caller.
 */
using System;

using Instrument = RALNOZA.TILib.Instrument;
using QTMKernelInterface = RALNOZA.QTMDotNetKernelInterface;
using ResMan = RALNOZA.TILib.ResourceManager;
using GenericInterface = RALNOZA.TILib.GenericInterface;
using DMM = RALNOZA.TILib.DigitalMultiMeter;
//--------------------------------------------------------------------------------------------

namespace DMMInterfaceQTMTestDLL_DRABETRO
{
    /// <summary>
    /// The kernel's test-class attribute marks this type; its public methods follow one contract: a
    /// bool result for pass or fail and an out string that is "" on success and holds the error
    /// text on failure.
    /// </summary>
    [RALNOZA.QTMDotNetKernelInterface.QTMTestClass]
    public class DMMInterfaceQTMTestDLL_DRABETRO
    {
        /// <summary>
        /// Window name given to DebugMessage.Write for every error. It stays null until
        /// SetDebugWindowName runs, so errors raised before that call are written with a null
        /// window name.
        /// </summary>
        private string debugWindowName;
        /// <summary>
        /// Backing store for ConfigFileName. Setting the property alone does not reach the resource
        /// manager; SetConfigFilename has to copy it there.
        /// </summary>
        private string configFilename;
        /// <summary>
        /// The one instrument handle shared by every wrapper method. It is null until a SetResource
        /// method succeeds, and each wrapper tests it for null before using it.
        /// </summary>
        private DMM.IDigitalMultiMeter IDigitalMultiMeterDevice;
        /// <summary>
        /// Assigned only in MultiChannel_SetChannel, as a multichannel-typed reference to the same
        /// object held in IDigitalMultiMeterDevice.
        /// </summary>
        DMM.IMultiChannelDMM IMultiChannelDMMDevice;


        /// <summary>
        /// Input parameter shown with a file-picker hint. TestList names SetConfigFilename, the
        /// method that passes this value on.
        /// </summary>
        [RALNOZA.QTMDotNetKernelInterface.QTMParameter(QTMKernelInterface.ParameterIOType.Input,
                                              DisplayHint = QTMKernelInterface.DisplayHints.FILE,
                                              TestList = "SetConfigFilename")]
        public string ConfigFileName { get { return configFilename; } set { configFilename = value; } }


        /// <summary>
        /// Copies ConfigFileName into the static ResourceManager.ConfigFileName. Because that
        /// member is static, the value is shared by every other user of ResourceManager in the
        /// process, not just this instance. Run it before acquiring instruments so the resource
        /// manager uses this file.
        /// </summary>
        public bool SetConfigFilename(out string errorMessage)
        {
            // The out parameter is assigned first so that a successful call returns "" rather than
            // leaving the caller with an unset value.
            errorMessage = "";
            try
            {
                // If the ResourceManager setter throws, the exception is caught below and reported
                // under the label "SetConfigFilename()".
                ResMan.ResourceManager.ConfigFileName = ConfigFileName;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetConfigFilename()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores the window name that later error reports are written to. Call it early: errors
        /// raised before it runs go to the null window name.
        /// </summary>
        public bool SetDebugWindowName(out string errorMessage, string debugWindowName)
        {
            errorMessage = "";
            try
            {
                // A plain field assignment cannot throw, so in practice this method always returns
                // true. The try block only keeps the same shape as the other methods.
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
        /// Asks ResourceManager for the named resource, passing this object as the second argument,
        /// and keeps the result only if it implements IDigitalMultiMeter.
        /// </summary>
        public bool SetResourceForIDigitalMultiMeterDevice(out string errorMessage, string resourceName)
        {
            errorMessage = "";
            try
            {
                // The "as" cast turns a resource of the wrong type into null instead of an
                // exception, so the null check below catches that case. If GetAnInstrument throws,
                // the assignment never happens and any device acquired earlier stays in the field.
                IDigitalMultiMeterDevice = ResMan.ResourceManager.GetAnInstrument(resourceName, this) as DMM.IDigitalMultiMeter;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForIDigitalMultiMeterDevice()");
                return false;
            }

            // Reached for an unknown resource that returns null and for a wrong-typed one. In both
            // cases the field is now null, so a previously acquired device is lost and the later
            // wrappers will refuse to run.
            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IDigitalMultiMeterDevice");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the same single device field in the same way as
        /// SetResourceForIDigitalMultiMeterDevice, because this class holds only one instrument.
        /// Only the caller label in the exception text differs.
        /// </summary>
        public bool SetResourceForAll(out string errorMessage, string resourceName)
        {
            errorMessage = "";
            try
            {
                // As above, an exception leaves the earlier handle in place, while a wrong-typed
                // resource replaces it with null.
                IDigitalMultiMeterDevice = ResMan.ResourceManager.GetAnInstrument(resourceName, this) as DMM.IDigitalMultiMeter;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResourceForAll()");
                return false;
            }

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "GetAnInstrument() returned null for IDigitalMultiMeterDevice");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Sends a raw string to the instrument without going through the DMM interface, by casting
        /// it to IEEE488Instrument.
        /// </summary>
        public bool IDigitalMultiMeterDevice_GenericWriteString(string stringToWrite, out string errorMessage)
        {
            errorMessage = "";

            // Each wrapper rejects a null device before the try block, so a missing SetResource
            // call shows up as a clear message rather than a NullReferenceException.
            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            // The cast here is a direct cast. A device that is an IDigitalMultiMeter but not an
            // IEEE488Instrument throws InvalidCastException, which is caught and reported under
            // the label "WriteString()".
            try
            {
                ((Instrument.IEEE488Instrument)IDigitalMultiMeterDevice).WriteString(stringToWrite);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "WriteString()");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Reads one string reply from the instrument through the IEEE488Instrument cast, usually
        /// after a query written with IDigitalMultiMeterDevice_GenericWriteString. On any failure
        /// stringRead is left as "".
        /// </summary>
        public bool IDigitalMultiMeterDevice_GenericReadString(out string stringRead, out string errorMessage)
        {
            stringRead = "";
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // The same direct-cast rule as the write method applies: a device without
                // IEEE488Instrument fails here and returns false.
                stringRead = ((Instrument.IEEE488Instrument)IDigitalMultiMeterDevice).ReadString();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadString()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a reply parsed as a double through the IEEE488Instrument cast. doubleRead is 0 on
        /// failure, and 0 can also be a real reading, so callers must check the bool result.
        /// </summary>
        public bool IDigitalMultiMeterDevice_GenericReadDouble(out double doubleRead, out string errorMessage)
        {
            doubleRead = 0;
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // Parsing and I/O errors raised by ReadDouble end up in the catch block and are
                // reported under the label "ReadDouble()".
                doubleRead = ((Instrument.IEEE488Instrument)IDigitalMultiMeterDevice).ReadDouble();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadDouble()");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Reads a reply through ReadInteger but returns it in a double out parameter. integerRead
        /// is 0 on any failure, so the bool result is what tells failure from a reading of 0.
        /// </summary>
        public bool IDigitalMultiMeterDevice_GenericReadInteger(out double integerRead, out string errorMessage)
        {
            integerRead = 0;
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // The value from ReadInteger is stored in the double integerRead.
                integerRead = ((Instrument.IEEE488Instrument)IDigitalMultiMeterDevice).ReadInteger();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadInteger()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Measurement getter: it returns the device's AC current reading in outputValue. On
        /// failure outputValue stays 0, so check the bool result before trusting the number.
        /// </summary>
        public bool IDigitalMultiMeter_GetACCurrentAmps(out string errorMessage, out double outputValue)
        {
            errorMessage = "";
            outputValue = 0;

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // How the reading is configured and taken is up to the device implementation; this
                // method only forwards the call and reports failure.
                outputValue = IDigitalMultiMeterDevice.GetACCurrentAmps();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetACCurrentAmps()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern for AC voltage: outputValue is 0 with a false result if the device is
        /// missing or the call throws.
        /// </summary>
        public bool IDigitalMultiMeter_GetACVoltageVolts(out string errorMessage, out double outputValue)
        {
            errorMessage = "";
            outputValue = 0;

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                outputValue = IDigitalMultiMeterDevice.GetACVoltageVolts();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetACVoltageVolts()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// DC current getter. Failure leaves outputValue at 0 and puts the device's exception text,
        /// truncated if needed, in errorMessage.
        /// </summary>
        public bool IDigitalMultiMeter_GetDCCurrentAmps(out string errorMessage, out double outputValue)
        {
            errorMessage = "";
            outputValue = 0;

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                outputValue = IDigitalMultiMeterDevice.GetDCCurrentAmps();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetDCCurrentAmps()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// DC voltage getter, following the same null-check, forward and catch sequence as the
        /// other getters.
        /// </summary>
        public bool IDigitalMultiMeter_GetDCVoltageVolts(out string errorMessage, out double outputValue)
        {
            errorMessage = "";
            outputValue = 0;

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                outputValue = IDigitalMultiMeterDevice.GetDCVoltageVolts();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetDCVoltageVolts()");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Resistance getter. It returns 0 on failure, so a false result must not be read as a
        /// short circuit.
        /// </summary>
        public bool IDigitalMultiMeter_GetResistanceOhms(out string errorMessage, out double outputValue)
        {
            errorMessage = "";
            outputValue = 0;

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                outputValue = IDigitalMultiMeterDevice.GetResistanceOhms();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetResistanceOhms()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Temperature getter. The unit of the value depends on whatever SetTemperatureUnits last
        /// set on the device; this method does no conversion.
        /// </summary>
        public bool IDigitalMultiMeter_GetTemperatureDegrees(out string errorMessage, out double outputValue)
        {
            errorMessage = "";
            outputValue = 0;

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                outputValue = IDigitalMultiMeterDevice.GetTemperatureDegrees();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetTemperatureDegrees()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Forwards Reset to the device. Any range, probe or unit settings made earlier through
        /// this class may need to be sent again afterwards.
        /// </summary>
        public bool IDigitalMultiMeter_Reset(out string errorMessage)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.Reset();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Reset()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the device to choose its own AC current range, undoing an earlier
        /// SetACCurrentRangeManual call.
        /// </summary>
        public bool IDigitalMultiMeter_SetACCurrentRangeAuto(out string errorMessage)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetACCurrentRangeAuto();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetACCurrentRangeAuto()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes rangeAmps through unchanged. This class does no range checking, so a value the
        /// device rejects comes back only as an exception reported under
        /// "SetACCurrentRangeManual()".
        /// </summary>
        public bool IDigitalMultiMeter_SetACCurrentRangeManual(out string errorMessage, double rangeAmps)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetACCurrentRangeManual(rangeAmps);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetACCurrentRangeManual()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts AC voltage measurement into automatic ranging on the device.
        /// </summary>
        public bool IDigitalMultiMeter_SetACVoltageRangeAuto(out string errorMessage)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetACVoltageRangeAuto();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetACVoltageRangeAuto()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a fixed AC voltage range. rangeVolts is not checked here; zero or negative values
        /// are left to the device.
        /// </summary>
        public bool IDigitalMultiMeter_SetACVoltageRangeManual(out string errorMessage, double rangeVolts)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetACVoltageRangeManual(rangeVolts);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetACVoltageRangeManual()");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Puts DC current measurement into automatic ranging.
        /// </summary>
        public bool IDigitalMultiMeter_SetDCCurrentRangeAuto(out string errorMessage)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetDCCurrentRangeAuto();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDCCurrentRangeAuto()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a fixed DC current range in amps without checking it first.
        /// </summary>
        public bool IDigitalMultiMeter_SetDCCurrentRangeManual(out string errorMessage, double rangeAmps)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetDCCurrentRangeManual(rangeAmps);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDCCurrentRangeManual()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts DC voltage measurement into automatic ranging.
        /// </summary>
        public bool IDigitalMultiMeter_SetDCVoltageRangeAuto(out string errorMessage)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetDCVoltageRangeAuto();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDCVoltageRangeAuto()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a fixed DC voltage range. Errors from an unsupported value arrive as exceptions
        /// and are reported under "SetDCVoltageRangeManual()".
        /// </summary>
        public bool IDigitalMultiMeter_SetDCVoltageRangeManual(out string errorMessage, double rangeVolts)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetDCVoltageRangeManual(rangeVolts);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDCVoltageRangeManual()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forwards the selected DMM.ProbeType to the device, which likely affects how later
        /// temperature readings are taken.
        /// </summary>
        public bool IDigitalMultiMeter_SetProbeType(out string errorMessage, DMM.ProbeType ptype)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetProbeType(ptype);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetProbeType()");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Forwards an enum reference-junction choice to the device's SetReferenceJunction overload
        /// that takes a DMM.ReferenceJunction.
        /// </summary>
        public bool IDigitalMultiMeter_SetReferenceJunction(out string errorMessage, DMM.ReferenceJunction junction)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetReferenceJunction(junction);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetReferenceJunction()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calls the other SetReferenceJunction overload, which takes a double fixedReference. Its
        /// error text uses the same caller label as the enum version, so the log alone does not
        /// tell the two apart.
        /// </summary>
        public bool IDigitalMultiMeter_SetReferenceJunction2(out string errorMessage, double fixedReference)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetReferenceJunction(fixedReference);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetReferenceJunction()");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Puts resistance measurement into automatic ranging.
        /// </summary>
        public bool IDigitalMultiMeter_SetResistanceRangeAuto(out string errorMessage)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetResistanceRangeAuto();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResistanceRangeAuto()");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Sends a fixed resistance range in ohms, passed through unchecked.
        /// </summary>
        public bool IDigitalMultiMeter_SetResistanceRangeManual(out string errorMessage, double rangeOhms)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetResistanceRangeManual(rangeOhms);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetResistanceRangeManual()");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Puts temperature measurement into automatic ranging.
        /// </summary>
        public bool IDigitalMultiMeter_SetTemperatureRangeAuto(out string errorMessage)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetTemperatureRangeAuto();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetTemperatureRangeAuto()");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Sends a fixed temperature range. rangeDegrees is passed as given and is read in whatever
        /// units the device currently uses.
        /// </summary>
        public bool IDigitalMultiMeter_SetTemperatureRangeManual(out string errorMessage, double rangeDegrees)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetTemperatureRangeManual(rangeDegrees);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetTemperatureRangeManual()");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Sets the units that GetTemperatureDegrees readings are reported in.
        /// </summary>
        public bool IDigitalMultiMeter_SetTemperatureUnits(out string errorMessage, DMM.TemperatureUnits units)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetTemperatureUnits(units);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetTemperatureUnits()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forwards the thermistor resistor setting as a DMM.ThermistorResistor value.
        /// </summary>
        public bool IDigitalMultiMeter_SetThermistorResistor(out string errorMessage, DMM.ThermistorResistor tRes)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetThermistorResistor(tRes);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetThermistorResistor()");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forwards the thermocouple type as a DMM.ThermocoupleType value.
        /// </summary>
        public bool IDigitalMultiMeter_SetThermocoupleType(out string errorMessage, DMM.ThermocoupleType ttype)
        {
            errorMessage = "";

            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                IDigitalMultiMeterDevice.SetThermocoupleType(ttype);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetThermocoupleType()");
                return false;
            }

            return true;
        }




        /// <summary>
        /// Formats a caught exception as three CRLF-terminated lines, the caller label, the
        /// exception Source and its Message, then hands the text to SetAndPrintError. For example,
        /// the label "Reset()" gives "Reset() threw an exception." followed by "Source: …" and
        /// "Message: …". The stack trace and inner exceptions are not included.
        /// </summary>
        private void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {

            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";
            SetAndPrintError(out errorMessageParameter, debugWindowName, errorMessage);
        }

        /// <summary>
        /// Writes the full message to the debug window first, then shortens only the copy returned
        /// to the caller. The debugWindowName parameter hides the field of the same name; every
        /// call in this class passes the field.
        /// </summary>
        private void SetAndPrintError(out string errorMessageParameter, string debugWindowName, string errorMessage)
        {
            QTMKernelInterface.DebugMessage.Write(debugWindowName, errorMessage);

            // Messages of 255 characters or fewer are returned unchanged. A longer one, say 300
            // characters, is cut to its first 240 characters by Remove(240), then "(Truncated)"
            // (11 characters) is added, giving 251 characters. The result therefore always stays
            // within the 255-character limit.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }
            errorMessageParameter = errorMessage;
        }


        /// <summary>
        /// Selects a channel, but only on devices that also implement IMultiChannelDMM. For any
        /// other device it returns false without calling it.
        /// </summary>
        public bool MultiChannel_SetChannel(out string errorMessage, int channel)
        {
            errorMessage = "";
            if (IDigitalMultiMeterDevice == null)
            {
                SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is null.  Was SetResourceForIDigitalMultiMeterDevice() or SetResourceAll() not previously run?");
                return false;
            }
            try
            {
                // The type test comes before the cast, so a single-channel device reaches the else
                // branch instead of throwing InvalidCastException.
                if (IDigitalMultiMeterDevice is DMM.IMultiChannelDMM)
                {
                    // The cast reference is kept in the IMultiChannelDMMDevice field. Because it
                    // is the same object, setting Channel changes the device that all the other
                    // wrappers use.
                    IMultiChannelDMMDevice = (DMM.IMultiChannelDMM)IDigitalMultiMeterDevice;
                    // The channel number is not range-checked here. If the Channel setter rejects
                    // the value by throwing, the catch block reports it under
                    // "MultiChannel_SetChannel()".
                    IMultiChannelDMMDevice.Channel = channel;
                }
                else
                {
                    SetAndPrintError(out errorMessage, debugWindowName, "IDigitalMultiMeterDevice is not a multi channel DMM.");
                    return false;
                }
                

            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "MultiChannel_SetChannel()");
                return false;
            }
            return true;
        }
    }
}
