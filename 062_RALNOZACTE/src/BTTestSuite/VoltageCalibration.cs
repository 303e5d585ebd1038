/*
 * Looks up register values from a voltage calibration XML file for the QTM sequencer.
 * SetVoltageCalibrationFile checks that the file exists and stores its path in a static property,
 * so every instance shares it. ReadRegisterValue reads that stored path, which means it depends on
 * the file having been set first. Without it the path is null, VoltageMappings fails to open the
 * file, and the step returns false. Each read re-parses the whole file through VoltageMappings and
 * matches address, temperature and voltage as exact strings.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using System.IO;

namespace RALNOZA.CTE.BTTestSuite
{
    [QTMTestClass]
    public class VoltageCalibration
    {
        protected string errorWindowName = "Error";

        private VoltageMappings lossFileClass;
        /// <summary>
        /// Static, so a file set through one instance is seen by every other instance in the
        /// process.
        /// </summary>
        private static string voltageCalibrationFile;
        public static string VoltageCalibrationFile
        {
            get { return voltageCalibrationFile; }
            set { voltageCalibrationFile = value; }
        }

        protected void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            string error;
            error = callerName + " threw an exception.\r\n";
            error += "Source: " + ex.Source + "\r\n";
            error += "Message: " + ex.Message + "\r\n";

            SetAndPrintError(out errorMessageParameter, error);
        }

        protected void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            // display the error message
            DebugMessage.Write(errorWindowName, errorMessage);

            // As in Utilities, messages over 255 characters are cut to 240 characters plus
            // "(Truncated)", but only after the full text is shown.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }

            // assign the error message parameter
            errorMessageParameter = errorMessage;
        }

        #region GetRegisterValue
        /// <summary>
        /// Returns the same value it places in registerValue. Matching is by exact string, so "1.8"
        /// does not match "1.80" and "28" does not match "28.0". When nothing matches, the result
        /// is an empty string. The loops do not stop at a hit, so when several entries match, the
        /// last one in file order wins.
        /// </summary>
        private string GetRegisterValue(String calibrationFile, string registerAddress, String temperature, string voltage, out string registerValue)
        {
            try
            {
                registerValue = "";
                string strVoltage = voltage;
                lossFileClass = new VoltageMappings();
                // The file is opened and deserialized again on every call, so edits to the file
                // between calls take effect at once.
                lossFileClass = lossFileClass.InitializeLossFile(calibrationFile);

                for (int regAddr = 0; regAddr < lossFileClass.XmlPath.Count; regAddr++)
                {
                    if (lossFileClass.XmlPath[regAddr].RegAddr == registerAddress && lossFileClass.XmlPath[regAddr].Temperature == temperature)
                    {
                        int voltageCount = lossFileClass.XmlPath[regAddr].DList.Map.Count;

                        for (int voltCount = 0; voltCount < voltageCount; voltCount++)
                        {
                            if (lossFileClass.XmlPath[regAddr].DList.Map[voltCount].Voltage == strVoltage)
                            {
                                registerValue = lossFileClass.XmlPath[regAddr].DList.Map[voltCount].RegisterMapValue;
                            }
                        }
                    }
                }
                return registerValue;

            }
            catch (Exception e)
            {
                // Source is overwritten with a prefix plus the message, so the formatted error
                // later shows "Source: Error: GetRegisterValue() : ..." followed by the same
                // message again.
                e.Source = "Error: GetRegisterValue() : " + e.Message;
                throw e;
            }
        }
        #endregion end of GetRegisterValue

        #region SetVoltageCalibrationFile
        [QTMParameter(ArgumentName = "VoltageCalibrationFilename",
                        DisplayHint = DisplayHints.FILE,
                        Description = "Voltage Calibration File",
                        DefaultValue = "",
                        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "errorMessage",
                         DisplayHint = DisplayHints.NORMAL,
                         Description = "error message from test",
                         DefaultValue = "",
                         IOType = ParameterIOType.Output)]
        public bool SetVoltageCalibrationFile(out string errorMessage, string VoltageCalibrationFilename)
        {
            errorMessage = "";
            try
            {
                // Existence is checked only here. A file deleted or replaced later is only noticed
                // when a read fails.
                if (!File.Exists(VoltageCalibrationFilename))
                {
                    throw new BTException("Voltage Calibration File not found  @ location: " + VoltageCalibrationFilename);
                }
                VoltageCalibrationFile = VoltageCalibrationFilename;

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetVoltageCalibrationFile()");
                return false;
            }
        }
        #endregion End of SetVoltageCalibrationFile

        #region ReadRegisterValue
        [QTMParameter(ArgumentName = "Register_Value",
                        DisplayHint = DisplayHints.NORMAL,
                        Description = "Register Value corresponding to voltage, register address and temperature",
                        IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "Voltage",
                        DisplayHint = DisplayHints.NORMAL,
                        Description = "Voltage Value",
                        DefaultValue = "1.8",
                        IOType = ParameterIOType.Input)]
        [QTMTest(Description = "Reading Register Value")]
        [QTMParameter(ArgumentName = "Temperature",
                        DisplayHint = DisplayHints.NORMAL,
                        Description = "Temperature value",
                        DefaultValue = "28",
                        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "errorMessage",
                         DisplayHint = DisplayHints.NORMAL,
                         Description = "error message from test",
                         DefaultValue = "",
                         IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "Register_Address",
                        DisplayHint = DisplayHints.NORMAL,
                        Description = "Register Address in Hex Format",
                        DefaultValue = "0x60",
                        IOType = ParameterIOType.Input)]

        public bool ReadRegisterValue(string Register_Address, string Temperature, string Voltage, out string Register_Value, out string errorMessage)
        {
            errorMessage = "";
            Register_Value = "";
            try
            {
                // The value arrives through the out argument, and the return value is not used. A
                // true return with an empty Register_Value means no entry matched.
                GetRegisterValue(VoltageCalibrationFile, Register_Address, Temperature, Voltage, out Register_Value);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ReadRegisterValue()");
                return false;
            }
        }
        #endregion End of ReadRegisterValue
    }//end of class VoltageCalibration
}//end of namespace RALNOZA.CTE.BTTestSuite 
